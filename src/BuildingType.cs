/*
 * Each frame, makes this building's CharacterStats a player building or a bot building depending
 * on whether Side matches the chosen side, removes some enemy buildings in early fights, and in
 * fight 0 turns Tutorial off for the player's side and on for the enemy's. When the building first
 * reaches the Death state, it disables its collider, hides the Town objects and shows the
 * Destroyer objects.
 */
using UnityEngine;

public class BuildingType : MonoBehaviour
{
	private CharacterStats characterstats; 
	public string Side  = "Light";
	public GameObject[] Town;
	public GameObject[] Destroyer;
	private bool death = false;
	void Start () 
	{
		// Stays null if no CharacterStats is attached, and then none of the logic below does
		// anything.
		if(gameObject.GetComponent<CharacterStats>()) characterstats = gameObject.GetComponent<CharacterStats>();
	}

	void Update () 
	{
		if(GameStats.GetSide() == Side)
		{
			if(characterstats!=null) 
			{
				characterstats.TypeOfHero   = TypeOfHero.Player; 
				characterstats.TypeOfPlayer = TypeOfPlayer.Player;

				if(GameStats.GetFight() == 0) characterstats.Tutorial = false;
			}
		}
		else
		{
			if(characterstats!=null) 
			{
				characterstats.TypeOfHero   = TypeOfHero.Enemy;
				characterstats.TypeOfPlayer = TypeOfPlayer.Bot;

				

				// Fights 2 to 4 pre-kill enemy archer buildings, and fights 0 and 1 also kill
				// swordsman buildings. For example, fight 1 removes both kinds and fight 5 removes
				// neither.
				if(GameStats.GetFight()>1 && GameStats.GetFight()<=4)
				{
					if(characterstats.TypeOfBuilding == TypeOfBuilding.ArcherBuilding) 
					{
						characterstats.SetCurrentHP(0);
						characterstats.StateOfCharacter = StateOfCharacter.Death;
					}
				}
				else
				{
					if(GameStats.GetFight()<=1)
					{
						if(characterstats.TypeOfBuilding == TypeOfBuilding.ArcherBuilding ||
						   characterstats.TypeOfBuilding == TypeOfBuilding.SwordsmanBuilding ) 
						{
							characterstats.SetCurrentHP(0);
							characterstats.StateOfCharacter = StateOfCharacter.Death;
						}
					}
				}

				if(GameStats.GetFight() == 0) characterstats.Tutorial = true;

			}
		}

	



	

		// The death flag makes this swap run once, even though the Death state stays set on later
		// frames.
		if(characterstats && characterstats.StateOfCharacter == StateOfCharacter.Death && !death)
		{
		
			death = true;
			if(gameObject.GetComponent<Collider>() != null) gameObject.GetComponent<Collider>().enabled = false;
		
			if(Town.Length > 0)
			{
				for(int i = 0; i < Town.Length; i++)
				{
					Town[i].SetActive(false);
				}
			}
		
		if(Destroyer.Length > 0)
			{
				for(int i = 0; i < Destroyer.Length; i++)
				{
					Destroyer[i].SetActive(true);
				}
			}
		
		}
		
	}
}
