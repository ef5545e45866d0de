/*
 * On Start, collects the RatingInformation component of each direct child and rebuilds the static
 * RatingInfo list from them. It copies each component's six fields into parallel arrays, sorts
 * those arrays by rating with the highest first, and writes the values back in child order. The
 * components stay where they are; only their field values move, so the first child ends up holding
 * the top rating.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableRating : MonoBehaviour {
	public RatingInformation[] RI;
	private float[] Rating;
	private int[] Level;
	private string[] Name;
	private string[] Sex;
	private string[] Side;

	private bool[] Player;
	/// <summary>
	/// Cleared and refilled on every Start, so it holds the children of whichever TableRating
	/// started last, in child order.
	/// </summary>
	public static List<RatingInformation> RatingInfo = new List<RatingInformation>();
	
	void Start () {		                                
		RI = new RatingInformation[gameObject.transform.childCount];
		RatingInfo.Clear();
		for(int i=0;i<gameObject.transform.childCount;i++){
			RI[i] = gameObject.transform.GetChild(i).gameObject.GetComponent<RatingInformation>();
			RatingInfo.Add(RI[i]);      
		}
		
		Rating = new float[RI.Length];
		Level = new int[RI.Length];
		Name = new string[RI.Length];
		Sex = new string[RI.Length];
		Side = new string[RI.Length];
		Player = new bool[RI.Length];
		for(int i=0;i<RI.Length;i++){
			Rating[i]=RI[i].CharacterRating;
			Level[i]=RI[i].Level;
			Name[i]=RI[i].Name;
			Sex[i]=RI[i].Sex;
			Side[i]=RI[i].Side;
			Player[i]=RI[i].Player;
		}
		
		for(int j=0;j<RI.Length;j++){
			Sort(Rating,Level,Name,Sex,Side,Player);
		}
		
		// Values are written back by index, so three children rated {3, 7, 5} end up holding {7,
		// 5, 3}.
		for(int i=0;i<RI.Length;i++){
			RI[i].CharacterRating=Rating[i];
			RI[i].Level=Level[i];
			RI[i].Name=Name[i];
			RI[i].Sex=Sex[i];
			RI[i].Side=Side[i];    
			RI[i].Player=Player[i];
		}
	}     
	
	/// <summary>
	/// Bubble sort on a, highest first. Each swap in a is repeated in b to f at the same positions,
	/// so every child's fields stay together. Equal ratings never swap, so ties keep their child
	/// order.
	/// </summary>
	private void Sort(float[] a,int[] b,string[] c,string[] d,string[] e,bool[] f){
		for(int x=a.Length-1;x!=0;x--){
			for (int i = 0; i < x; i++){
				if (a[i] < a[i + 1]){       
					float temp = a[i];
					a[i] = a[i+1];
					a[i+1] = temp;

					int tempB = b[i];
					b[i] = b[i+1];
					b[i+1] = tempB;

					string tempC = c[i];
					c[i] = c[i+1];
					c[i+1] = tempC;

					string tempD = d[i];
					d[i] = d[i+1];
					d[i+1] = tempD;

					string tempE = e[i];
					e[i] = e[i+1];
					e[i+1] = tempE;

					bool tempF = f[i];
					f[i] = f[i+1];
					f[i+1] = tempF;
				}
			}
		}
	}
	
}
