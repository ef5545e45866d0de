/*
 * Shop button for one chest type. Start fills the price label and coin icon, and for silver chests
 * it also shows how many chests the current silver buys. OnClick notifies MenuAgregator and then
 * handles the type. Silver buys as many chests as it can afford at once. A gold chest takes its
 * price if enough gold is available, and otherwise opens the Bank scene. The bonus chest opens at
 * no cost. A successful open shows the Chest panel, moves the Shop away, reports the click and
 * sets the escape state.
 */
using UnityEngine;

public class ChestCost : MonoBehaviour
{
    public float Price;
    public ChestType Chest;
    public UILabel text;
    public UILabel textSilver;
    public UISprite sprite;
    public int CardsCount = 0;
    void Start()
    {
        switch (Chest)
        {
            case ChestType.SilverChest:
                text.text = Price.ToString();
                sprite.spriteName = "icon_coin_silver";
                // Uses float division and then floors. For example, Price 500 with 1700 silver
                // shows "3 x ".
                textSilver.text = Mathf.FloorToInt(GameStats.GetSilver() / Price) + " x ";
                break;
            case ChestType.AvarageGoldChest:
                text.text = Price.ToString();
                sprite.spriteName = "icon_coin_gold";
                break;
            case ChestType.SmallGoldChest:
                text.text = Price.ToString();
                sprite.spriteName = "icon_coin_gold";
                break;
            case ChestType.LargeGoldChest:
                text.text = Price.ToString();
                sprite.spriteName = "icon_coin_gold";
                break;
            case ChestType.BonusChest:
                break;
        }
    }

    void OnClick()
    {
        Debug.Log(Chest);
        MenuAgregator.CallChestVoid(Chest);
        switch (Chest)
        {
            case ChestType.SilverChest:
                if (GameStats.GetSilver() >= Price)
                {
                    // Example: with 1700 silver and Price 500, CardsCount is 3, silver drops to
                    // 1700 - 500 * 3 = 200, and the label becomes "0 x ".
                    CardsCount = Mathf.FloorToInt(GameStats.GetSilver() / Price);
                    MenuAgregator.ChestVoid(CardsCount, Chest);
                    Analytics.Button("SuccessSilverChest");
                    ChestClickServer.Instance.Click("Silver Chest");
                    // The floored count is taken again from the silver before it is spent, so the
                    // amount charged equals Price times CardsCount.
                    GameStats.SetSilver(GameStats.GetSilver() - (Price * Mathf.FloorToInt(GameStats.GetSilver() / Price)));
                    textSilver.text = Mathf.FloorToInt(GameStats.GetSilver() / Price) + " x ";

                    MenuAgregator.LocalPosition("Chest", Vector3.zero);
                    MenuAgregator.LocalPosition("Shop", Vector3.up * 3000);
                    EscapeStateClass.state = State.OpenChest;

                }
                break;
            case ChestType.SmallGoldChest:
                // The card count is set before the gold check, so it changes even when the
                // purchase fails.
                SetGoldChestCardsCount(Chest);
                if (GameStats.GetGold() >= Price)
                {
                    MenuAgregator.ChestVoid(CardsCount, Chest);
                    GameStats.SetGold(GameStats.GetGold() - Price);
                    GameStats.Rewiew();
                    GameStats.DataRewiewer();
                    MenuAgregator.LocalPosition("Chest", Vector3.zero);
                    MenuAgregator.LocalPosition("Shop", Vector3.up * 3000);
            ChestClickServer.Instance.Click("Small Gold Chest");
                    Analytics.Button("SuccessSmallGoldChest");
                    EscapeStateClass.state = State.OpenChest;

                }
                else
                {//Возрат в банк в pause
                    // The current scene name is saved first so the Bank can return to it. The
                    // lines after LoadLevel still run in this call.
                    BackScene.SceneName = Application.loadedLevelName;
                    Application.LoadLevel("Bank");
                    StartMenuSelect.sel = MenuSelector.Bank;
                    EscapeStateClass.state = State.Bank;
                }
                break;
            case ChestType.AvarageGoldChest:
                 SetGoldChestCardsCount(Chest);
                if (GameStats.GetGold() >= Price)
                {
                    MenuAgregator.ChestVoid(CardsCount, Chest);
                    GameStats.SetGold(GameStats.GetGold() - Price);
                    GameStats.Rewiew();
                    GameStats.DataRewiewer();
                    MenuAgregator.LocalPosition("Chest", Vector3.zero);
                    MenuAgregator.LocalPosition("Shop", Vector3.up * 3000);
            ChestClickServer.Instance.Click("Medium Gold Chest");
                    Analytics.Button("SuccessMediumGoldChest");
                    EscapeStateClass.state = State.OpenChest;

                }
                else
                {//Возрат в банк в pause
                    BackScene.SceneName = Application.loadedLevelName;
                    Application.LoadLevel("Bank");
                    StartMenuSelect.sel = MenuSelector.Bank;
                    EscapeStateClass.state = State.Bank;
                }
                break;
            case ChestType.LargeGoldChest:
                SetGoldChestCardsCount(Chest);
                if (GameStats.GetGold() >= Price)
                {
                    MenuAgregator.ChestVoid(CardsCount, Chest);
                    GameStats.SetGold(GameStats.GetGold() - Price);
                    GameStats.Rewiew();
                    GameStats.DataRewiewer();
                    MenuAgregator.LocalPosition("Chest", Vector3.zero);
                    MenuAgregator.LocalPosition("Shop", Vector3.up * 3000);
            ChestClickServer.Instance.Click("Large Gold Chest");
                    Analytics.Button("SuccessLargeGoldChest");
                       EscapeStateClass.state = State.OpenChest;

                }
                else
                {//Возрат в банк в pause
                    BackScene.SceneName = Application.loadedLevelName;
                    Application.LoadLevel("Bank");
                    StartMenuSelect.sel = MenuSelector.Bank;
                    EscapeStateClass.state = State.Bank;
                }
                break;
            case ChestType.BonusChest:

				// The bonus chest charges nothing. It uses CardsCount as it stands, which is the
				// inspector value or whatever an earlier click left, because
				// SetGoldChestCardsCount has no case for it.
				MenuAgregator.ChestVoid (CardsCount,Chest);
				MenuAgregator.LocalPosition("Chest", Vector3.zero);
				MenuAgregator.LocalPosition("Shop", Vector3.up * 3000);
            ChestClickServer.Instance.Click("Bonus Gold Chest");
					Analytics.Button ("SuccessBonusGoldChest");
					EscapeStateClass.state = State.OpenChest;

                break;
        }
        // Runs after every click, even a silver click that bought nothing. The gold branches that
        // succeed call it twice.
        GameStats.DataRewiewer();
    }
    /// <summary>
    /// Gives 10 cards for the small chest and 5 for the medium and large chests. Other types leave
    /// CardsCount unchanged.
    /// </summary>
    void SetGoldChestCardsCount(ChestType CT)
    {
        switch (CT)
        {
            case ChestType.SmallGoldChest:
                CardsCount = 10;
                break;
            case ChestType.AvarageGoldChest:
                CardsCount = 5;
                break;
            case ChestType.LargeGoldChest:
                CardsCount = 5;
                break;
        }
    }

}
