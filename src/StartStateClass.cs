/*
 * Sets EscapeStateClass.state to this object's State when it starts, marking which screen is
 * active.
 */
using UnityEngine;

public class StartStateClass : MonoBehaviour {
	public State state;

	void Start()
	{
		EscapeStateClass.state = state;
	}
}
