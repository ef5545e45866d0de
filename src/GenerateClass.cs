using UnityEngine;

/// <summary>
/// A building's unit spawner: while AutoReload is on it sends out PrefabEnemy every Call Rate
/// seconds of the building's UnitParser entry; it ends when the building falls.
/// </summary>
public class GenerateClass : MonoBehaviour {
	public GameObject PrefabEnemy;
	public bool AutoReload;
	public Vector3 Offset = new Vector3(0, 0, 5);
	private CharacterStats CS;
	private float time;

	void Start() {
		CS = GetComponent<CharacterStats>();
	}

	void Update() {
		if (CS.StateOfCharacter == StateOfCharacter.Death) {
			Destroy(this);
		} else if (AutoReload && !WinClass.end) {
			time += Time.deltaTime;
			if (time >= UnitParser.CallRate[CS.Name]) {
				time = 0;
				CreateCharacter();
			}
		}
	}

	/// <summary>
	/// The unit comes out in front of the building, on the building's side.
	/// </summary>
	public void CreateCharacter() {
		string side = GetComponent<BuildingType>().Side;
		GameObject g = (GameObject)Instantiate(PrefabEnemy, transform.position + transform.rotation * Offset, transform.rotation);
		g.transform.parent = transform.parent;
		g.GetComponent<MagicSide>().Side = side;
		g.GetComponent<MagicSide>().Review();
		BarPool.instance.CreateBar(g, GameStats.GetSide() == side ? "green" : "red");
	}
}
