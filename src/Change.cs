/*
 * Base for widgets reacting to SelectorClass button selections; Changed receives the element
 * number only when the event's group equals Group. Overrides of Awake or OnDestroy must call base
 * to keep subscription balanced.
 */
using UnityEngine;

public class Change : MonoBehaviour {
	public int Group;
	
	protected virtual void Awake(){
		SelectorClass.OnSelectButton += OnChange;
	}
	
	protected virtual void OnDestroy(){
		SelectorClass.OnSelectButton -= OnChange;
	}

	void OnChange(int group, int numberofelements){
		if(group == Group) {
			Changed(numberofelements);
		}
	}
	
	protected virtual void Changed(int num){
	
	}
}
