using UnityEngine;

/// <summary>
/// Builds on the slot that BuildClass handed over: a building button of group 1 picks Houses[number]
/// (BuildClass's own number, -2, only opens the choice). Then the ring shrinks, the dark backdrop
/// goes and the camera is free again.
/// </summary>
public class HouseGenerate : MonoBehaviour {
	public static HouseGenerate instance;
	public GameObject isSelectedGo;
	public GameObject Circle;
	public GameObject[] Houses;
	public float Speed = 0.5f;

	void Awake() {
		instance = this;
		SelectorClass.OnSelectButton += Generate;
	}

	void OnDestroy() {
		SelectorClass.OnSelectButton -= Generate;
	}

	void Generate(int group, int number) {
		if (group != 1 || number < 0 || isSelectedGo == null) {
			return;
		}
		Build(Houses[number], isSelectedGo, GameStats.GetSide());
		isSelectedGo = null;
		LeanTween.scale(Circle, Vector3.zero, Speed).setIgnoreTimeScale(true);
		GameObject.FindGameObjectWithTag("BlackForUpgrade").transform.localPosition = new Vector3(0, 2000, 0);
		BuildClass.selected = false;
		RootForBounds.instance.SetBlock(false);
		CameraZoomClass.instance.SetBlock(false);
	}

	/// <summary>
	/// Puts the house in place of the slot, on the given side; the slot is used up.
	/// </summary>
	public static GameObject Build(GameObject house, GameObject slot, string side) {
		GameObject g = (GameObject)Instantiate(house, slot.transform.position, slot.transform.rotation);
		g.transform.parent = slot.transform.parent;
		g.GetComponent<BuildingType>().Side = side;
		g.GetComponent<MagicSide>().Side = side;
		g.GetComponent<MagicSide>().Review();
		slot.tag = "Untagged";
		slot.SetActive(false);
		return g;
	}
}
