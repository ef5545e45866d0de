using UnityEngine;

public class Phibonachi {
	/// <summary>
	/// Cards needed to upgrade, indexed by spell level, 0 to the cap of 50.
	/// </summary>
	public static int[] Numbers = {2,2,3,5,8,10,20,30,50,10,10,20,30,50,80,100,200,300,500,100,100,200,300,500,800,1000,2000,3000,5000,
		1000,1000,2000,3000,5000,8000,10000,20000,30000,50000,10000,10000,20000,30000,50000,80000,100000,200000,300000,500000,100000,
		100000};

	public static void Generate() {
	}
}
