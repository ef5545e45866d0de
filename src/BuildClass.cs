/*
 * Makes a building clickable for upgrading. A click, when enabled and no building is already
 * selected, marks the shared selection, hands this building and its circle to HouseGenerate,
 * tweens the camera over it and grows the circle, and blocks camera bounds and zoom. After Speed
 * seconds voke moves BlackForUpgrade to the origin and re-enables the collider.
 */
using UnityEngine;

public class BuildClass : MonoBehaviour {
	public float Speed = 0.5f;
	public float YOffSet = 27f;
	public float XOffSet = 0;
	public float MaxScale = 1f;
	public string Upgrade = "Build0";
	private const float StartScale = 0;
	private GameObject camera;
	private GameObject Circle ;
	private GameObject BlackForUpgrade;
	/// <summary>
	/// Static, so one selection blocks clicks on every building; this class only sets it to true.
	/// </summary>
	public static bool selected = false;
	public bool enabled = false;
	
	void Start(){
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		// The circle is found by a tag equal to Upgrade.
		Circle = GameObject.FindGameObjectWithTag(Upgrade);
		BlackForUpgrade = GameObject.FindGameObjectWithTag("BlackForUpgrade");
	}
	
	void OnMouseDown () {
		{
			if (enabled)
			if (!selected) { 
				selected = true;
				// Invoke runs on scaled time, so resetting the scale to 1 makes voke fire after
				// Speed seconds.
				Time.timeScale = 1;
				Invoke ("voke" , Speed);
				SelectorClass.OnSelect (1, -2);
				this.gameObject.GetComponent<Collider> ().enabled = false;
				HouseGenerate.instance.isSelectedGo = this.gameObject;
				HouseGenerate.instance.Circle = Circle;
				LeanTween.cancel (camera);
				// YOffSet shifts the camera on X and XOffSet on Z; the tweens ignore time scale.
				LeanTween.moveX (camera, this.gameObject.transform.position.x + YOffSet, Speed).setIgnoreTimeScale (true);
				LeanTween.moveZ (camera, this.gameObject.transform.position.z + XOffSet, Speed).setIgnoreTimeScale (true);
				// Delayed by Speed so the circle grows after the camera arrives.
				LeanTween.scale (Circle, new Vector3 (MaxScale, MaxScale, MaxScale), Speed).setDelay (Speed).setIgnoreTimeScale (true).setEase (LeanTweenType.easeOutElastic);
				RootForBounds.instance.SetBlock (true);
				CameraZoomClass.instance.SetBlock (true);
			}
		}
	}
	
	void voke(){
		BlackForUpgrade.transform.localPosition = new Vector3 (0,0,0);
		this.gameObject.GetComponent<Collider>().enabled = true;
	}
}
