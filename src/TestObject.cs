using UnityEngine;

/// <summary>
/// Pooled test object. Reuse resets none of its state.
/// </summary>
public class TestObject : PoolObject {

	// Update is called once per frame
	void Update () {
	}
	
	public override void OnObjectReuse(){
	}
}
