/*
 * Start stores the level of the rated player chosen by TableRatingInformation.NumberOfEnemy in
 * LevelEn. Init fills IconMagic with sprite names, and Start does not call it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BestMagic : MonoBehaviour
{

    public List<string> IconMagic = new List<string>();
    private int LevelEn;
	// Use this for initialization
	void Start () {
        LevelEn = TableRating.RatingInfo[TableRatingInformation.NumberOfEnemy].Level;
	}

    void Init()
    {
        IconMagic.Add("icon_fireball");
        IconMagic.Add("icon_golem_earth");
        IconMagic.Add("icon_ice_ball");
        IconMagic.Add("icon_dark_energy");
        IconMagic.Add("icon_ice_hummer");
        IconMagic.Add("icon_ice_hummer");
    }

	
}
