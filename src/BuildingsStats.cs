/*
 * Building stats type adding nothing to CharacteristicClass.
 */
using UnityEngine;

public class BuildingsStats : CharacteristicClass {
	
}
