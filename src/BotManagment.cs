/*
 * Places the bot's view rig on the player's opposite end in Awake, then, while enable is set,
 * eases toward Target each frame on X and Z only, keeping its height and adding Deviation.
 */
using UnityEngine;

public class BotManagment : MonoBehaviour {
	public bool enable = false;
	public static BotManagment instance;
	public Transform Target;
	public Vector3 Deviation = new Vector3(0,0,50);
	void Awake(){
		instance = this;
		if(GameStats.GetSide() == "Light"){
			this.transform.localPosition =  new Vector3(0,40,85);
			this.transform.localRotation =  Quaternion.Euler( new Vector3(60,-180,0));
			// Awake overwrites the field's initializer and any inspector value.
			Deviation = new Vector3(0,0,30);
		} else {
			this.transform.localPosition =  new Vector3(0,40,-85);
			this.transform.localRotation =  Quaternion.Euler( new Vector3(60,0,0));
			Deviation = new Vector3(0,0,-30);
		}
	}
	
	
	void Update () {
		if (enable)
			if (Target != null) {
				// Lerp by Time.deltaTime closes about that fraction of the gap per frame; at 60
				// fps roughly 1/60.
				this.transform.position = Vector3.Lerp(this.transform.position , new Vector3(Target.position.x , this.transform.position.y , Target.position.z) + Deviation , Time.deltaTime);
			}
	}
}
