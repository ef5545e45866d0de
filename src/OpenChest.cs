/*
 * Runs a chest opening. When MenuAgregator reports a chest of type CT2, this object shuffles the
 * spell list, keeps up to MaxNumber names as cards and makes the first click. Each later OnClick
 * reveals one more card and updates the remaining-count label. The click after the last card
 * closes the chest and switches the menu back to the shop.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenChest : MonoBehaviour {
	public ChestAnimation CA;
    public GameObject MagicObject;
    public UILabel CardsCountLabel;
    private int MaxNumber = 5;
    /// <summary>
    /// Clicks so far in the current opening; 0 means no opening is in progress.
    /// </summary>
    private int Number;
    private int rand;

    private List<string> Possible_Magic = new List<string>();
    private List<string> Available_Magic = new List<string>();

    public ChestType CT2;
    private ChestType CT;

    void Start()
    {
        CopyPossibleMagic();
        MenuAgregator.ChestEvent += ChestInform;
    }

    void OnDestroy()
    {
        MenuAgregator.ChestEvent -= ChestInform;
    }

    private void ChestInform(int maxNumber, ChestType chesttype)
    {
        if (CT2 == chesttype)
        {
            MaxNumber = maxNumber;
            CardsCountLabel.text = (MaxNumber - Number).ToString();
            RandomiseDictinary(50);
            Available_Magic.Clear();
            // Takes the first MaxNumber shuffled names, or all of them when fewer exist; for
            // example, 5 cards from 20 spells gives 5 names, and 5 from 3 gives 3.
            if (MaxNumber < Possible_Magic.Count)
            {
                for (int i = 0; i < MaxNumber; i++)
                {
                    Available_Magic.Add(Possible_Magic[i]);
                }
            }
            else
            {
                for (int i = 0; i < Possible_Magic.Count; i++)
                {
                    Available_Magic.Add(Possible_Magic[i]);
                }
            }
            CT = chesttype;
            OnClick();
        }
    }

    public void OnClick()
    {
        Number++;
        // With MaxNumber 5, clicks one to five open or tap the chest and the sixth closes it. The
        // label reads 4, 3, 2, 1, 0 and then 5 again.
        if (Number - 1 < MaxNumber)
        {
            if (Number == 1)
            {
                SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[5]);
                CA.Open();
            }
            else
            {
                CA.Tap();
            }
        }
        else
        {
            Number = 0;
            CA.BeforeOpen();
            Close();
            MenuAgregator.LocalPosition("Chest", Vector3.up * 3000f);
            MenuAgregator.LocalPosition("Shop", Vector3.zero);
            EscapeStateClass.state = State.Shop;
        }
        CardsCountLabel.text = (MaxNumber - Number).ToString();
        GameStats.DataRewiewer();
    }
    public void Open()
    {
        MagicObject.GetComponent<Animator>().SetTrigger("Open");
        Change();
    }

    public void Close()
    {
        MagicObject.GetComponent<Animator>().SetTrigger("Close");
    }

    public void Tap()
    {
        MagicObject.GetComponent<Animator>().SetTrigger("Tap");
    }

    public void Change()
    {
        SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
        // The modulo repeats names when there are fewer names than cards; for example, with 3
        // names, Number 4 picks the first name again. The list needs at least one entry.
        MenuAgregator.MagicVoid(Available_Magic[(Number - 1) % Available_Magic.Count],CT2);
    }



    private void CopyPossibleMagic()
    {
        for (int i = 0; i < PossibleMagic.Magic.Length; i++)
        {
            Possible_Magic.Add(PossibleMagic.Magic[i]);
        }
    }

    private void RandomiseDictinary(int randomQuality)
    {
        string swap = string.Empty;
        // Shuffles in place by randomQuality random pair swaps. Random.Range excludes its upper
        // bound, so both indices stay in range, and a pair may name the same index.
        for (int i = 0; i < randomQuality; i++)
        {
            int index_01 = Random.Range(0, Possible_Magic.Count);
            int index_02 = Random.Range(0, Possible_Magic.Count);
            swap = Possible_Magic[index_01];
            Possible_Magic[index_01] = Possible_Magic[index_02];
            Possible_Magic[index_02] = swap;
        }
    }
}
