/*
 * Handles in-app purchases. PurchaseAmazonParser reads a JSON resource into PurchasePieceData
 * entries, and the lazily created PurchasesContainer holds them. InappShopPattern turns a store
 * result into static events and into Purchase calls on registered IPurchasable objects whose SKU
 * matches. The handler classes apply a result to gold, banner flags and menus. CrossReaction
 * starts a purchase when the ad cross is clicked while online.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Inapp1Handler : IHandlerInapp
{
	public string PurchaseName;

	public Inapp1Handler ()
	{
	}

	/// <summary>
	/// innapActive is cleared on every outcome, undoing what CrossPurchase set. A failure shows an
	/// interstitial with the cross disabled. A success moves the "Ads" item 6000 units up, out of
	/// view, puts "NoAds" at the origin, and sets shallShowBanner to 1.
	/// </summary>
	public override void Handle (bool success)
	{
		BannerRegulation.innapActive = false;

		if (!success) {
			AMEvents.Ad.EnableCross (false);
			AMEvents.Ad.Interstitial.ShowInterstitial ();

			return;
		}
		MenuAgregator.LocalPosition ("Ads", Vector3.up * 6000);
		MenuAgregator.LocalPosition ("NoAds", Vector3.zero);
		PlayerPrefs.SetInt ("shallShowBanner", 1);
		// GetInt returns 0 for a missing key, so FirstRestore is 1 after any success.
		if (PlayerPrefs.GetInt ("FirstRestore") == 0) {
			PlayerPrefs.SetInt ("FirstRestore", 1);
		}
	}
}

public class Purchase : IHandlerInapp
{
	public int Golds;
	public string PurchaseName;
	public bool DisableBanner;

	public Purchase ()
	{
	}

	/// <summary>
	/// A success adds Golds to both the current and the achievement gold totals, for example 250 +
	/// 100 = 350. It saves only when a SaveServer instance exists.
	/// </summary>
	public override void Handle (bool success)
	{
		BannerRegulation.innapActive = false;

		if (success) {
			SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [4]);
			GameStats.SetGold (GameStats.GetGold () + Golds);
			GameStats.SetAchieveGold (GameStats.GetAchieveGold () + Golds);
			if (SaveServer.Instance) {
				SaveServer.Instance.Save ();
			}
		}

		// A failed purchase shows an interstitial only when DisableBanner is set; otherwise a
		// failure does nothing beyond clearing innapActive.
		if (DisableBanner) {
			if (!success) {
				AMEvents.Ad.EnableCross (false);
				AMEvents.Ad.Interstitial.ShowInterstitial ();

				return;
			}
			PlayerPrefs.SetInt ("FirstRestore", 1);
			PlayerPrefs.SetInt ("shallShowBanner", 1);
			PlayerPrefs.SetInt("FirstRestore", 1);

		}
	}

	 


}

namespace Inapp
{
	public class PurchasePieceData
	{//класс хранящий данные только об одной отдельной покупке.
		public string SKU;
		public string title;
		public string description;
		public string price;
		public bool isConsumable;

		public PurchasePieceData()
		{//дефолтный конструктор
		}
		public PurchasePieceData (string _sku,string _title, string _description, string _price, bool _isConsunable) 
		{
			SKU = _sku;
			title = _title;
			description = _description;
			price = _price;
			isConsumable = _isConsunable;
		}
		/// <summary>
		/// Parsed() is called once per field; for PurchaseAmazonParse each call builds a fresh
		/// PurchasePieceData from the JSON.
		/// </summary>
		public PurchasePieceData(IParseble parsed)
		{
			SKU = parsed.Parsed().SKU;
			title = parsed.Parsed().title;
			description = parsed.Parsed().description;
			price = parsed.Parsed().price;

			isConsumable = parsed.Parsed().isConsumable;
		}

	}
	/// <summary>
	/// 1. класс интерфейса, определяющего паттерн реализации парсеров для разных итем проваидеров
	/// 2. так же классы парсеров для рзных итем проваидеров , парсят данные каждый согласно конфигурационным файлам своего проваидера
	/// </summary>
	public abstract class IPurchaseParser
	{//container for purchase parsers of all itemProviders
		//other parsers to inherit from it

		protected IParseble[] purchases;
		/// <summary>
		/// Filled by subclasses in Construct, index-aligned with purchases.
		/// </summary>
		public PurchasePieceData[] purData;
		/*Constructor*/
		protected IPurchaseParser()
		{
		}

		protected virtual void Construct()
		{

		}
	}

	public class PurchaseAmazonParse : IParseble
	{//data of a single Amazon purchase
		private WebUtils.JSONObject itemJson;
		private string myName;

		public PurchaseAmazonParse(WebUtils.JSONObject json, string name)
		{
			itemJson = json;
			myName = name;
		}

		PurchasePieceData IParseble.Parsed()
		{
			// isConsumable is true for every itemType except "ENTITLED".
			return new PurchasePieceData(myName, itemJson.GetField("title").str, itemJson.GetField("description").str, itemJson.GetField("price").str, itemJson.GetField("itemType").str != "ENTITLED");
		}
	}

	public class PurchaseAmazonParser : IPurchaseParser
	{//parcing Amazon's purchase data
		/*Constructor*/
		public PurchaseAmazonParser()
		{
			Construct();
		}
		/*override Construct*/

		protected override void Construct()
		{
			// Each top-level key of the resource JSON is a SKU whose value holds title,
			// description, price and itemType. The keys keep their JSON order, so two keys give
			// purData[0] and purData[1] in that order.
			string initialString = Resources.Load<TextAsset>(@"amazon.sdktester").ToString();
			WebUtils.JSONObject jobj = new WebUtils.JSONObject(initialString, false);
			purchases = new PurchaseAmazonParse[jobj.list.Count];
			purData = new PurchasePieceData[jobj.list.Count];

			for (int i = 0; i < purchases.Length; i++)
			{
				purchases[i] = new PurchaseAmazonParse(jobj.GetField(jobj.keys[i]), jobj.keys[i]);
				purData[i] = new PurchasePieceData(purchases[i]);

			}

		}
	}


	//класс хранитель всех данных о покупках
	public class PurchasesContainer
	{
		private static PurchasesContainer _pur;
		private IPurchaseParser parser;

		private PurchasesContainer()
		{
			Renew();
		}

		/// <summary>
		/// Built on first access, which loads the resource through Renew. Assigning to this
		/// property has no effect.
		/// </summary>
		public static PurchasesContainer single
		{
			get
			{
				if (_pur == null)
				{
					_pur = new PurchasesContainer();

				}
				return _pur;
			}
			set
			{

			}
		}

		/// <summary>
		/// Indexes directly, so a number outside 0..count-1 throws.
		/// </summary>
		public PurchasePieceData GetPurchase(int num)
		{
			return parser.purData[num];
		}

		public int GetPurchasesCount()
		{
			return parser.purData.Length;

		}

		/// <summary>
		/// Returns the first matching index, or -1 for an unknown SKU; the shop events pass that -1
		/// on unchanged.
		/// </summary>
		public int GetPurchaseNum(string sku)
		{
			for (int i = 0; i < parser.purData.Length; i++)
			{
				if (parser.purData[i].SKU == sku)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// An unknown SKU yields an empty PurchasePieceData with null fields, not null.
		/// </summary>
		public PurchasePieceData GetPurchase(string sku)
		{
			for (int i = 0; i < parser.purData.Length; i++)
			{
				if (parser.purData[i].SKU == sku)
				{
					return parser.purData[i];
				}
			}
			return new PurchasePieceData();
		}

		/// <summary>
		/// Re-reads the resource and replaces the whole parser, so indices from before may change
		/// meaning.
		/// </summary>
		public void Renew()
		{
			parser = new PurchaseAmazonParser();
		}
	}

	[RequireComponent(typeof(InappBuyButton))]
	public class CrossReaction : MonoBehaviour
	{
		InappBuyButton pur;
		bool isInited;
		/// <summary>
		/// Hides the cross ad when online and subscribes to cross clicks; isInited records that the
		/// subscription happened.
		/// </summary>
		void Start()
		{
			pur = GetComponent<InappBuyButton>();

			if (InternetConnection.internetState)
			{
				AMEvents.Ad.EnableCross(false);
			}
			AMEvents.Ad.CrossClicked += CrossPurchase;
			isInited = true;
		}
		void OnLevelWasLoaded(int num)
		{
		}
		void Internet(bool active)
		{
		}

		/// <summary>
		/// Starts the purchase only when online, and flags innapActive until a handler clears it.
		/// </summary>
		void CrossPurchase()
		{
			Debug.Log("Cross click");
			if (pur == null)
				pur = GetComponent<InappBuyButton>();
			if (InternetConnection.internetState)
			{
				pur.InitPurchase();
				BannerRegulation.innapActive = true;
			}
		}

		void OnDestroy()
		{
			// Unsubscribes only if Start subscribed and the banner flag is still 0.
			if (PlayerPrefs.GetInt("shallShowBanner", 0) == 0 && isInited)
				AMEvents.Ad.CrossClicked -= CrossPurchase;
		}

		IEnumerator WaitForBanner()
		{
			yield return 0;
		}
	}

	/// <summary>
	/// абстрактный класс для паттерна Inapp магазинов
	/// </summary>
	public abstract class InappShopPattern
	{
		protected List<IPurchasable> purchases; // хранилище покупок, этот класс не форсит реализацию покупок в магазине
												//т.е. надо ли вообще регистрировать покупки или использовать какой-то другой паттерн

		/*события для покупок*/
		static public event VoidIntEvent onPurchasedInt = (int a) => { };
		/// <summary>
		/// Each event starts with an empty handler, so raising it never meets a null delegate when
		/// nobody subscribed.
		/// </summary>
		static public event VoidStringEvent onPurchasedString = (string a) => { };
		static public event VoidIntEvent onFailedInt = (int a) => { };
		static public event VoidStringEvent onFailedString = (string a) => { };
		/*основные методы для связи с магазином*/
		protected InappShopPattern()
		{

		}

		public virtual void InitShop()
		{

		}

		public virtual void BuyInapp(string purchaseSCU)
		{

		}

		public virtual void BuyInapp(int purchaseNum)
		{

		}

		/// <summary>
		/// Raises both success events, then calls Purchase(true) on every registered purchasable
		/// with a matching SKU. It needs at least one RegisterPurchase since the last
		/// ClearPurchases, because the list is null otherwise.
		/// </summary>
		public virtual void OnPurchase(string purchaseSCU)
		{
			onPurchasedInt(PurchasesContainer.single.GetPurchaseNum(purchaseSCU));
			onPurchasedString(purchaseSCU);
			for (int i = 0; i < purchases.Count; i++)
			{
				if (purchaseSCU == purchases[i].CurrentSKU())
				{
					purchases[i].Purchase(true);
				}
			}
		}

		/// <summary>
		/// Same as OnPurchase, but raises the failure events and calls Purchase(false).
		/// </summary>
		public virtual void OnFailed(string purchaseName)
		{
			onFailedInt(PurchasesContainer.single.GetPurchaseNum(purchaseName));
			onFailedString(purchaseName);
			for (int i = 0; i < purchases.Count; i++)
			{
				if (purchaseName == purchases[i].CurrentSKU())
				{
					purchases[i].Purchase(false);
				}
			}
		}

		/// <summary>
		/// Creates the list on first use. Duplicates are not checked, so a purchasable added twice
		/// is notified twice.
		/// </summary>
		public void RegisterPurchase(IPurchasable purchase)
		{
			if (purchases == null)
			{
				purchases = new List<IPurchasable>();

			}
			purchases.Add(purchase);
		}

		/// <summary>
		/// Drops the list rather than emptying it; the next RegisterPurchase creates a new one.
		/// </summary>
		public void ClearPurchases()
		{
			if (purchases == null)
			{
				return;
			}
			purchases = null;
		}

		public virtual void Restore()
		{

		}
		public delegate void VoidIntEvent(int arg);// делегат события покупки
		public delegate void VoidStringEvent(string arg);// делегат события покупки

	}
}
