using UnityEngine;

public class PoolObject : MonoBehaviour  {

	/* Put this script along with it's corresponding component */
	
	
	public virtual void OnObjectReuse () {
		// Contains the stuff you want to reset when the object gets reused
		// Otherwise the object will look the way it looked when it was 
		// initially instantiated
	}
	
	/// <summary>
	/// Deactivates instead of destroying, so the pooled object can be reused.
	/// </summary>
	protected void Destroy(){
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Any trigger contact returns the object to the pool.
	/// </summary>
	protected void OnTriggerEnter(Collider Coll){
		Debug.Log ("Destroy");
		Destroy();
	}
}
