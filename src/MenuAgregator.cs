/*
 * Static event hub that lets menu components talk to each other without holding references to one
 * another. Each entry pairs a delegate type and a static event with a static method that raises
 * that event using the arguments it was given. Senders, such as click handlers, call the static
 * method, and receivers subscribe in Start and unsubscribe in OnDestroy. Because the events are
 * static, subscriptions outlive scene objects: a receiver that never unsubscribes keeps being
 * called and stays referenced.
 */
using UnityEngine;


public class MenuAgregator 
{
	public delegate void LabelUpgradeDelegate(MagicInformation Mi);
	/// <summary>
	/// Every event starts with an empty anonymous delegate, so it is never null and the raise
	/// methods below can invoke it without a null check, even when nobody has subscribed.
	/// </summary>
	public static event LabelUpgradeDelegate LabelUpgradeEvent = delegate { };

	public delegate void CardsDelegate (string Name);
	public static event CardsDelegate CardsEvent = delegate { };

	public delegate void PhrasesDelegate ();
	public static event PhrasesDelegate PhrasesEvent = delegate { };

	/// <summary>
	/// Carries a target key along with the position; every subscriber receives each call and must
	/// compare the key itself.
	/// </summary>
	public delegate void LocalPositionDelegate (string Key, Vector3 NewLocalPosition);
	public static event LocalPositionDelegate LocalPositionEvent = delegate { };

	public delegate void LocalScaleDelegate (string Key);
	public static event LocalScaleDelegate LocalScaleEvent = delegate { };

	public delegate void ReviewDelegate ();
	public static event ReviewDelegate ReviewEvent = delegate { };

	public delegate void OnlineDelegate (int value);
	public static event OnlineDelegate OnlineEvent = delegate { };

	public delegate void SideAndSexDelegate (string NewSide, string NewSex);
	public static event SideAndSexDelegate SideAndSexEvent = delegate { };

	public delegate void UpgradeDelegate (string Name);
	public static event UpgradeDelegate UpgradeEvent = delegate { };
	
	public delegate void UpgradeEffectDelegate ();
	public static event UpgradeEffectDelegate UpgradeEffectEvent = delegate { };

	public delegate void ChestDelegate (int maxnumber, ChestType chesttype);
	public static event ChestDelegate ChestEvent = delegate { };

	public delegate void MagicDelegate (string Name, ChestType CT);
	public static event MagicDelegate MagicEvent = delegate { };

	public delegate void ManaDelegate ();
	public static event ManaDelegate ManaEvent = delegate { };

	public delegate void AlphaDelegate ();
	public static event AlphaDelegate AlphaEvent = delegate { };

	public delegate void StatsDelegate (bool Player);
	public static event StatsDelegate StatsEvent = delegate { };

	public delegate void StatsTopDelegate (int Player);
	public static event StatsTopDelegate StatsTopEvent = delegate { };

	public delegate void CallStarDelegate (bool You);
	public static event CallStarDelegate CallStarEvent = delegate { };

	public delegate void CallAchievementDelegate (string value);
	public static event CallAchievementDelegate CallAchievementEvent = delegate { };

	public delegate void CallLeagueDelegate (Leagues League);
	public static event CallLeagueDelegate CallLeagueEvent = delegate { };

	public delegate void CallAchieveDelegate ();
	public static event CallAchieveDelegate CallAchieveEvent = delegate { };

	public delegate void CallChestDelegate (ChestType NumberOfChest);
	public static event CallChestDelegate CallChestEvent = delegate { };

	/// <summary>
	/// Each raise method invokes its event synchronously on the caller's thread. Handlers run in
	/// subscription order, and an exception in one skips the rest and propagates to the caller.
	/// </summary>
	public static void CallChestVoid (ChestType NumberOfChest) {
		CallChestEvent (NumberOfChest);
	}
	public static void PhrasesVoid () {
		PhrasesEvent ();
	}
	public static void CallAchieveVoid () {
		CallAchieveEvent ();
	}
	public static void CallLeagueVoid (Leagues League) {
		CallLeagueEvent (League);
	}
	public static void CallAchievementVoid (string value) {
		CallAchievementEvent (value);
	}
	public static void CallStarVoid (bool You) {
		CallStarEvent (You);
	}
	public static void StatsVoid (bool Player) {
		StatsEvent (Player);
	}
	public static void StatsTopVoid (int Player) {
		StatsTopEvent (Player);
	}
	public static void ChestVoid (int maxnumber, ChestType chesttype) {
		ChestEvent (maxnumber, chesttype);
	}
	public static void MagicVoid (string Name, ChestType CT) {
		MagicEvent (Name, CT);
	}
	public static void Review () {
		ReviewEvent ();
	}
	public static void Online (int value) {
		OnlineEvent (value);
	}
	public static void AlphaVoid () {
		AlphaEvent ();
	}
	public static void upgradeeffect () {
		UpgradeEffectEvent ();
	}
	public static void Mana () {
		ManaEvent ();
	}
	public static void labelupgrade (MagicInformation Mi)
	{
		LabelUpgradeEvent(Mi);
	}
	public static void cards (string Name)
	{
		CardsEvent(Name);
	}
	/// <summary>
	/// Any NewLocalPosition whose key equals Key moves to NewLocalPosition, so objects that share a
	/// key all end up at the same spot.
	/// </summary>
	public static void LocalPosition (string Key, Vector3 NewLocalPosition)
	{
		LocalPositionEvent(Key, NewLocalPosition);
	}
	/// <summary>
	/// Only a string crosses the hub; each NewLocalScale with a matching key supplies its own start
	/// size, end size and timing values.
	/// </summary>
	public static void LocalScale (string Key)
	{
		LocalScaleEvent(Key);
	}
	public static void SideAndSex (string NewSide, string NewSex) 
	{
		SideAndSexEvent(NewSide, NewSex);
	}
	public static void upgrade (string Name)
	{
		UpgradeEvent(Name);
	}
}
