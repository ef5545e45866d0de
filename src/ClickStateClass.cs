/*
 * Clicking makes this State current; Escape then clicks whichever button's State matches
 * EscapeStateClass.NextState.
 */
using UnityEngine;

public class ClickStateClass : MonoBehaviour {
	public State state;
	public bool ImpossibleClick;

	void OnClick()
	{
		EscapeStateClass.state = state;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			// Reads NextState set by EscapeStateClass.Update on the same key press, so the result
			// depends on the order the two Updates run.
			if(EscapeStateClass.NextState==state)
			{
				Debug.Log(gameObject.name);
				if(!ImpossibleClick)
					UICamera.Notify (gameObject, "OnClick", null);
			}
		}
	}
}
