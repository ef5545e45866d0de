/*
 * Heals a target by the healer's CharacterStats Heal value: SetHP changes the target's HP and
 * HPVisualAdder shows the amount through CreateAddLife. Both do nothing when Target is null or
 * either object lacks CharacterStats.
 */
using UnityEngine;

public class AdditionOfLife
{
    public static void SetHP(GameObject Main, Transform Target)
    {
        if(Target != null)
        {
            if (Target.gameObject.GetComponent<CharacterStats>() && Main.GetComponent<CharacterStats>())
            {
                // A healer whose TypeOfCharacter and TypeOfMaking are both Magic restores only a
                // tenth of its Heal to a Building; any other pairing uses the full Heal.
                if (Target.gameObject.GetComponent<CharacterStats>().TypeOfCharacter == TypeOfCharacter.Building && Main.GetComponent<CharacterStats>().TypeOfCharacter == TypeOfCharacter.Magic && Main.GetComponent<CharacterStats>().TypeOfMaking == TypeOfMaking.Magic)
                {
                    // The target's current HP is passed along with the amount, so SetAddCurrentHP
                    // gets both the base and the increase.
                    Target.gameObject.GetComponent<CharacterStats>().SetAddCurrentHP(Target.gameObject.GetComponent<CharacterStats>().GetCurrentHP(), Mathf.CeilToInt(Main.GetComponent<CharacterStats>().Heal / 10));
                }
                else
                {
                    Target.gameObject.GetComponent<CharacterStats>().SetAddCurrentHP(Target.gameObject.GetComponent<CharacterStats>().GetCurrentHP(), Main.GetComponent<CharacterStats>().Heal);
                }
            }
        }
    }

    public static void HPVisualAdder(GameObject Main, Transform Target)
    {
        if(Target != null)
        {
            if (Target.gameObject.GetComponent<CharacterStats>() && Main.GetComponent<CharacterStats>())
            {
                // This must stay in step with SetHP's rule so the amount shown matches the amount
                // applied.
                if (Target.gameObject.GetComponent<CharacterStats>().TypeOfCharacter == TypeOfCharacter.Building && Main.GetComponent<CharacterStats>().TypeOfCharacter == TypeOfCharacter.Magic && Main.GetComponent<CharacterStats>().TypeOfMaking == TypeOfMaking.Magic)
                {
                    Target.gameObject.GetComponent<CharacterStats>().CreateAddLife(Mathf.CeilToInt(Main.GetComponent<CharacterStats>().Heal / 10));
                }
                else
                {
                    Target.gameObject.GetComponent<CharacterStats>().CreateAddLife(Main.GetComponent<CharacterStats>().Heal);
                }
            }
        }
    }
}
