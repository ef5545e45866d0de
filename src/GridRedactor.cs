/*
 * Holds a grid object, an AMM reference and a deviation offset; Start does nothing.
 */
using UnityEngine;

public class GridRedactor : MonoBehaviour
{
	public GameObject grid;
	public AvailableMagicModification AMM;
	public float deviation = -300;
	void Start () 
	{
	}
}
