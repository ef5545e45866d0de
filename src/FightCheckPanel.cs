/*
 * Tutorial panels remain only in fight 0, and all other panels are destroyed in fight 0.
 */
using UnityEngine;

public class FightCheckPanel : MonoBehaviour {
	public bool Tutorial;
	void Awake ()
	{
		if(Tutorial)
		{
						if(GameStats.GetFight() != 0) Destroy(gameObject);
		}
		else
		{
			if (GameStats.GetFight() == 0) Destroy(gameObject);
		}
	}
}
