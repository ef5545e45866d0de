/*
 * Blinks a UI widget as a hint while a progress condition holds. Review counts how many chests the
 * silver could buy and how many spells have enough cards to upgrade, then restarts the blink loop;
 * it runs at start and whenever GameStats raises DataRewiewerEvent. The loop hides the widget,
 * then FadeIn and FadeOut tween alpha only when the condition for this widget's Lighter kind is
 * met, so an unmet condition leaves it hidden.
 */
using System.Collections;
using UnityEngine;

public class GreenLight : MonoBehaviour
{
    public int ChestNumber;
    public int UpgradeCount;
    public Lighter Green;
    public float speed = 0.5f;

    private System.Collections.Generic.Dictionary<string, float> MagicCards = new System.Collections.Generic.Dictionary<string, float>();

    /// <summary>
    /// Each pass lasts three times speed: hidden, fading in, then fading out. With speed 0.5, one
    /// cycle takes 1.5 seconds.
    /// </summary>
    private IEnumerator Effect()
    {
        while (true)
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
            yield return new WaitForSeconds(speed);
			FadeIn();
            
            
            yield return new WaitForSeconds(speed);
            FadeOut();
          
			yield return new WaitForSeconds(speed);

        }
    }

    private void Start()
    {
        Review();
        GameStats.DataRewiewerEvent += Review;
        StartCoroutine(Effect());
    }

    /// <summary>
    /// Unsubscribing keeps the static event from calling Review on a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        GameStats.DataRewiewerEvent -= Review;
    }

    private void ClearMagicCards()
    {
        MagicCards.Clear();
    }

    /// <summary>
    /// The Shop kind needs chests, Spells needs upgrades and no chests, and OtherMenu and Battle
    /// need neither. Mostly these apply only before fight 2, and three of the kinds are skipped in
    /// one named scene.
    /// </summary>
    private void FadeIn()
    {
        if (Green == Lighter.Spells)
        {
            if (UpgradeCount != 0 && ChestNumber == 0 && GameStats.GetFight() < 2 && Application.loadedLevelName!="Base") 
			LeanTween.value(gameObject, 0f, 1f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
        }
		else
		{
			if (Green == Lighter.Shop)
			{
				if (ChestNumber != 0 && (WinLabel.lose || GameStats.GetFight() < 2) && Application.loadedLevelName!="Shop")
					LeanTween.value(gameObject, 0f, 1f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
			}
			else
			{
				if (Green == Lighter.OtherMenu)
				{
					if (UpgradeCount == 0 && ChestNumber == 0 && GameStats.GetFight() < 2 && Application.loadedLevelName!="MainMenu") 
					LeanTween.value(gameObject, 0f, 1f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
				}
				else
				{
					if (Green == Lighter.Battle)
					{
						if (UpgradeCount == 0 && ChestNumber == 0 && GameStats.GetFight() < 2) 
							LeanTween.value(gameObject, 0f, 1f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
					}
				
				}

			}
		}
    }

	/// <summary>
	/// Uses the same conditions as FadeIn, but tweens from the current alpha down to 0.
	/// </summary>
	private void FadeOut()
	{
		if (Green == Lighter.Spells)
		{
			if (UpgradeCount != 0 && ChestNumber == 0 && GameStats.GetFight() < 2 && Application.loadedLevelName!="Base")
				LeanTween.value(gameObject, gameObject.GetComponent<UIWidget>().alpha, 0f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
		}
		else
		{
			if (Green == Lighter.Shop)
			{
				if (ChestNumber != 0 && (WinLabel.lose || GameStats.GetFight() < 2) && Application.loadedLevelName!="Shop")
					LeanTween.value(gameObject, gameObject.GetComponent<UIWidget>().alpha, 0f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
			}
			else
			{
				if (Green == Lighter.OtherMenu)
				{
					if (UpgradeCount == 0 && ChestNumber == 0 && GameStats.GetFight() < 2 && Application.loadedLevelName!="MainMenu")
						LeanTween.value(gameObject, gameObject.GetComponent<UIWidget>().alpha, 0f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
				}
				else
				{
					if (Green == Lighter.Battle)
					{
						if (UpgradeCount == 0 && ChestNumber == 0 && GameStats.GetFight() < 2)
							LeanTween.value(gameObject, gameObject.GetComponent<UIWidget>().alpha, 0f, speed).setOnUpdate((float val) => gameObject.GetComponent<UIWidget>().alpha = val);
					}
					
				}
				
			}
		}
	}

    private void Review()
    {
        // Resetting alpha and restarting the loop makes the new counts take effect from a hidden
        // state.
        gameObject.GetComponent<UIWidget>().alpha = 0;
        StopAllCoroutines();
        StartCoroutine(Effect());
        MagicCards.Clear();
        UpgradeCount = 0;
        // One chest for each full 500 silver; for example, 1250 silver gives 2.
        ChestNumber = Mathf.FloorToInt(GameStats.GetSilver() / 500);

        // Stores the cards held minus the cost at the spell's current level. Dictionary.Add
        // requires the spell names to be distinct.
        for (int i = 0; i < PossibleMagic.Magic.Length; i++)
            MagicCards.Add(PossibleMagic.Magic[i], GameStats.GetSpell_Card(PossibleMagic.Magic[i]) - Phibonachi.Numbers[GameStats.GetSpell_Level(PossibleMagic.Magic[i])]);

        // A spell counts as upgradable when the difference is zero or more; for example, 5 cards
        // against a cost of 3 gives 2.
        for (int i = 0; i < PossibleMagic.Magic.Length; i++)
            if (MagicCards[PossibleMagic.Magic[i]] >= 0) UpgradeCount++;
    }
}
