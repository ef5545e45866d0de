/*
 * Chooses which building the bot constructs. A tutorial event number is mapped to a tag, the first
 * PossibleObject with that tag becomes BotHouseGenerate's selection, and SelectNewHouse calls
 * Generate with an argument pair fixed per tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class BotSelectHouse : MonoBehaviour {

	public static BotSelectHouse instance;
	public List<GameObject> PossibleObject = new List<GameObject>();
	
	void Awake(){
		instance = this;
	}
	
	void Start(){
		// Subscribed in Start and removed in OnDestroy so a destroyed selector is not called.
		EventAgregator.OnTutorialBot += SwitchTutorialBuildToTag;
	}
	
	void OnDestroy(){
		EventAgregator.OnTutorialBot -=SwitchTutorialBuildToTag;
	}
	
	private void SwitchTutorialBuildToTag(int NumberOfBuilding){
		// 0 and 4 look for an empty tag, 1, 2 and 5 map to Slot2, and every other number maps to
		// Swamper.
		if(NumberOfBuilding==0 || NumberOfBuilding ==4) {
			TutorialBotSelect(string.Empty);
		} else if (NumberOfBuilding==1 || NumberOfBuilding ==2 || NumberOfBuilding ==5) {
			TutorialBotSelect("Slot2");
		} else {
			TutorialBotSelect("Swamper");
		}
	}
	
	private void TutorialBotSelect(string tag){
		for(int i = 0;i<PossibleObject.Count; i ++){
			if(PossibleObject[i].tag == tag){
				BotHouseGenerate.instance.isSelectedGo = PossibleObject[i];
				SelectNewHouse();
				return; // Вернуться, тогда дальше не идем
			}
		}
	}
	
	/// <summary>
	/// NumberOfSlot must be a valid index into PossibleObject.
	/// </summary>
	public void SelectSlot (int NumberOfSlot){
		BotHouseGenerate.instance.isSelectedGo = PossibleObject[NumberOfSlot];
		SelectNewHouse();
	}

	private void SelectNewHouse(){
		// Tags other than Slot2 and Swamper generate nothing.
		switch(BotHouseGenerate.instance.isSelectedGo.tag) {
		case "Slot2":
			BotHouseGenerate.instance.Generate(1,0);
			break;
		case "Swamper":
			BotHouseGenerate.instance.Generate(1,1);
			break;
		}
	}
}
