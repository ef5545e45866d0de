/*
 * Two static helpers that apply one character's hit to another, both using Main's Damage: SetHP
 * changes Target's stored health, and HPVisualRemover has Target show the loss. Each acts only
 * when Target is set and both it and Main carry CharacterStats.
 */
using UnityEngine;

/// <summary>
/// The damage side of AdditionOfLife: Main's Damage is taken from Target's health.
/// </summary>
public class ReductionOfLife
{
    public static void SetHP(GameObject Main, Transform Target)
    {
        if (Target != null && Target.gameObject.GetComponent<CharacterStats>() && Main.GetComponent<CharacterStats>())
        {
            Target.gameObject.GetComponent<CharacterStats>().SetRemoveCurrentHP(Target.gameObject.GetComponent<CharacterStats>().GetCurrentHP(), Main.GetComponent<CharacterStats>().Damage);
        }
    }

    public static void HPVisualRemover(GameObject Main, Transform Target)
    {
        if (Target != null && Target.gameObject.GetComponent<CharacterStats>() && Main.GetComponent<CharacterStats>())
        {
            Target.gameObject.GetComponent<CharacterStats>().CreateRemoveLife(Main.GetComponent<CharacterStats>().Damage);
        }
    }
}
