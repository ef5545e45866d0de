/*
 * Shows State[num] on the UI2DSprite; num must index State.
 */
using UnityEngine;

public class ChangeSprite : Change {
	public Sprite[] State = new Sprite[4];
	
	protected override void Changed (int num)
	{
		gameObject.GetComponent<UI2DSprite>().sprite2D = State[num];
	}
}
