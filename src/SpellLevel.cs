using UnityEngine;

/// <summary>
/// The spell that a card stands for, set in the Inspector.
/// </summary>
public class SpellLevel : MonoBehaviour
{
	public string Spell;

	public string GetName()
	{
		return Spell;
	}
}
