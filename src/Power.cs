/*
 * Static rating lookups: each method maps a rating through the same sixteen bands, with exclusive
 * upper bounds at 200, 400, 600, 900, 1200, 1500, 1900, 2200, 2500, 3000, 3500, 4000, 4500, 5300
 * and 6000.
 */
using UnityEngine;

public class Power {
	public static float[] coefficient = {5, 5, 6, 8,11,16,24,33,43,55,80,85,90,100,115,135,160,190,240,300,400,420,440,470,510,560,620,700,800,950,1200,
	1250,1300,1400,1550,1750,2000,2300,2700,3200,4200,4400,4600,4900,5300,5800,6400,7100,8100,9300,12000};
	public static float[] unit = {0,0,0,0,1,1,1,2,2,3,3,3,3,3,4,4,4,5,5,6,6,6,6,6,7,7,7,8,8,9,9,
		9,9,9,10,10,10,11,11,12,12,12,12,12,13,13,13,14,14,15};
	
	/// <summary>
	/// The multiplier rises band by band from 1 to 250. A rating of 399 gives 1.2 and 400 gives
	/// 1.6, and any rating below 200, negatives included, gives 1.
	/// </summary>
	public static float change(float rating) {
		float multiplier = 1;
		if (rating<200) {
			multiplier = 1;
		} else if (rating<400) {
			multiplier = 1.2f;
		} else if (rating<600) {
			multiplier =1.6f;
		} else if (rating<900) {
			multiplier = 2.0f;
		} else if (rating<1200) {
			multiplier = 4.8f;
		} else if (rating<1500) {
			multiplier = 6.6f;
		} else if (rating<1900) {
			multiplier = 10.0f;
		} else if (rating<2200) {
			multiplier = 17.0f;
		} else if (rating<2500) {
			multiplier = 20.0f;
		} else if (rating<3000) {
			multiplier = 25.0f;
		} else if (rating<3500) {
			multiplier = 40.0f;
		} else if (rating<4000) {
			multiplier =60.0f;
		} else if (rating<4500) {
			multiplier =80.0f;
		} else if (rating<5300) {
			multiplier =110.0f;
		} else if (rating<6000) {
			multiplier = 190.0f;
		} else {
			multiplier = 250f;
		}
		return multiplier;
	}
	/// <summary>
	/// Returns the band's position inside its group of three, cycling 1, 2, 3 and restarting at 1
	/// from 6000. For example, 1000 falls in 900–1199 and gives 2.
	/// </summary>
	public static float ShieldNum(float rating) {
		float num = 1;
		if (rating<200) {
			num = 1;
		} else if (rating<400) {
			num = 2;
		} else if (rating<600) {
			num = 3;
		} else if (rating<900) {
			num = 1;
		} else if (rating<1200) {
			num = 2;
		} else if (rating<1500) {
			num = 3;
		} else if (rating<1900) {
			num = 1;
		} else if (rating<2200) {
			num = 2;
		} else if (rating<2500) {
			num = 3;
		} else if (rating<3000) {
			num = 1;
		} else if (rating<3500) {
			num = 2;
		} else if (rating<4000) {
			num = 3;
		} else if (rating<4500) {
			num = 1;
		} else if (rating<5300) {
			num = 2;
		} else if (rating<6000) {
			num = 3;
		} else {
			num = 1;
		}
		return num;
	}
	/// <summary>
	/// Returns the same 1, 2, 3 cycle per band as ShieldNum.
	/// </summary>
	public static float LeagueNum(float rating) {
		float num = 1;
		if (rating<200) {
			num = 1;
		} else if (rating<400) {
			num = 2;
		} else if (rating<600) {
			num = 3;
		} else if (rating<900) {
			num = 1;
		} else if (rating<1200) {
			num = 2;
		} else if (rating<1500) {
			num = 3;
		} else if (rating<1900) {
			num = 1;
		} else if (rating<2200) {
			num = 2;
		} else if (rating<2500) {
			num = 3;
		} else if (rating<3000) {
			num = 1;
		} else if (rating<3500) {
			num = 2;
		} else if (rating<4000) {
			num = 3;
		} else if (rating<4500) {
			num = 1;
		} else if (rating<5300) {
			num = 2;
		} else if (rating<6000) {
			num = 3;
		} else {
			num = 1;
		}
		return num;
	}
		/// <summary>
		/// Returns a group number that rises by one every three bands: 1 below 600, 2 below 1500, 3
		/// below 2500, 4 below 4000, 5 below 6000 and 6 from there on. Together with ShieldNum it
		/// names each band uniquely; for example, 2000 gives group 3, position 2.
		/// </summary>
		public static float Shield(float rating) {
		float num = 1;
		if (rating < 200)
			num = 1;
		else if (rating < 400)
			num = 1;
		else if (rating < 600)
			num = 1;
		else if (rating < 900) 
			num = 2;
		else if (rating < 1200)
			num = 2;
		else if (rating < 1500)
			num = 2;
		else if (rating < 1900)
			num = 3;
		else if (rating < 2200)
			num = 3;
		else if (rating < 2500)
			num = 3;
		else if (rating < 3000)
			num = 4;
		else if (rating < 3500)
			num = 4;
		else if (rating < 4000)
			num = 4;
		else if (rating < 4500)
			num = 5;
		else if (rating < 5300)
			num =5;
		else if (rating < 6000)
			num = 5;
		else
			num = 6;
		
		return num;
	}
}
