/*
 * A UIGrid that publishes itself through a static instance in Awake.
 */
using UnityEngine;

public class MagicGrid : UIGrid {
	public	static MagicGrid instance;
	void Awake()
	{
		instance=this;
	}
}
