/*
 * Writes the spell's mana cost from SpellParser.Mana into its UILabel once at Start.
 */
using UnityEngine;

public class ManaInformation : MonoBehaviour
{
    public MagicInformation MI;

    void Start()
    {
        Information();
    }

    void Information()
    {
        gameObject.GetComponent<UILabel>().text = SpellParser.Mana[MI.GetName()] + "";
    }
}
