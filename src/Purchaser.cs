/*
 * Registers six products with Unity IAP, five consumable gold packs and one remove-ads unlock,
 * each mapped to an id per store, and runs the shop's purchase flow. Clicks from PurchaseClick,
 * RestorePurchasesClick and the cross-promo ad reach Buy, RestorePurchases or CrossPurchase, and
 * Buy starts a store purchase and raises showWait and purchaseInProgress. The store answers
 * through ProcessPurchase, which credits gold or removes ads, or through OnPurchaseFailed, which
 * logs a cancel. Both clear the in-progress flag and raise closeWait. The controller and Apple
 * extensions are static and are set only in OnInitialized, so buying, restoring and GetPrice need
 * initialization to have succeeded first.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;
using UnityEngine.UI;

[AddComponentMenu("Unity IAP/Demo")]
public class Purchaser : MonoBehaviour, IStoreListener {
	public static Purchaser instance;
	
	
	public delegate void PurchaseComplete (string idPurchase);
	/// <summary>
	/// These events start with an empty delegate, so they can be raised without a null check.
	/// </summary>
	public static event PurchaseComplete purchaseComplete = delegate{};
	
	public delegate void PurchaseInProgress (bool isProgress);
	public static event PurchaseInProgress purchaseInProgress = delegate{};

	public delegate void PurchaseAdsComplete ();
	public static event PurchaseAdsComplete purchaseAdsComplete = delegate{};
	
	public delegate void Alert ();
	/// <summary>
	/// These three events have no default handler, which is why ShowWait and CloseWait check them
	/// for null before raising them.
	/// </summary>
	public static event Alert showNoInternet;
	public static event Alert showWait;
	public static event Alert closeWait;

	ConfigurationBuilder builder;
	
	/// <summary>
	/// Both fields stay null until OnInitialized stores them.
	/// </summary>
	public static IStoreController m_Controller;
	public static IAppleExtensions m_AppleExtensions;

	public static Action<string> buy;
	public static Action restorePurchases;
	public static Action crossPurchase;

	/// <summary>
	/// Once Buy sets this guard, no second purchase can start until ProcessPurchase or
	/// OnPurchaseFailed clears it.
	/// </summary>
	static bool m_PurchaseInProgress;

	/// <summary>
	/// These are the product ids registered with Unity IAP. The index of each entry is the buyId
	/// used by PurchaseClick and Buy. purchaseTypes and every store id array must keep the same
	/// order and length.
	/// </summary>
	private static readonly string[] purchaseNames = new string[] {"300 Gold", "500 Gold", "1000 Gold","3000 Gold", "6500 Gold", "Remove Ads"};
	/// <summary>
	/// Index of "Remove Ads" in purchaseNames, used by CrossPurchase and OnPurchaseFailed.
	/// </summary>
	private int removeAdsID= 5;
	/// <summary>
	/// The gold packs are consumable, so they can be bought again. Remove Ads is non-consumable and
	/// is bought once.
	/// </summary>
	private ProductType[] purchaseTypes = new ProductType[] {
		ProductType.Consumable,ProductType.Consumable,ProductType.Consumable,ProductType.Consumable,ProductType.Consumable, 
		ProductType.NonConsumable
	};
	
	private string[] googleStoreIds = new string[] {"300gold","500gold","1000gold","3000gold","6500gold", "no_ads"};
	private string[] iosStoreIds = new string[] {"at.evdadex.MagicLeaguefree.pack1", 
		"at.evdadex.MagicLeaguefree.pack2", 
		"at.evdadex.MagicLeaguefree.pack3",
		"at.evdadex.MagicLeaguefree.3000gold", 
		"at.evdadex.MagicLeaguefree.6500gold",
		"at.evdadex.MagicLeaguefree.noads"};

	private string[] macStoreIds = new string[] {"at.evdadex.MagicLeague.300g", 
		"at.evdadex.MagicLeague.500g",
		"at.evdadex.MagicLeague.1000g",
		"at.evdadex.MagicLeague.3000g", 
		"at.evdadex.MagicLeague.6500g",
		"at.evdadex.MagicLeague.noads"};

	private string[] windowsStoreIds = new string[] {"com.akademwp.MagicLeague.gold300", 
		"com.akademwp.MagicLeague.gold500", 
		"com.akademwp.MagicLeague.gold1000",
		"com.akademwp.MagicLeague.gold3000",
		"com.akademwp.MagicLeague.gold6500",
		"com.akademwp.MagicLeague.noads"};

	private string[] amazonStoreIds = new string[] {"com.evdadex.ClashOfMagic.300gold", 
		"com.evdadex.ClashOfMagic.500gold", 
		"com.evdadex.ClashOfMagic.1000gold",
		"com.evdadex.ClashOfMagic.3000gold",
		"com.evdadex.ClashOfMagic.6500gold",
		"com.evdadex.ClashOfMagic.noads"};

	public static bool isInitialized = false;

	/// <summary>
	/// PlayerPrefs key for the remove-ads flag. ProcessPurchase writes the same key by its literal
	/// "NoAds".
	/// </summary>
	static string playerPrefsNoadsKey="NoAds";
	/// <summary>
	/// Set while a restore runs and cleared in OnTransactionsRestored.
	/// </summary>
	public static bool isRestorePurchases=false;

	UnityEngine.UI.Selectable m_InteractableSelectable;
	
	bool isShowMessage;
	bool isInternet;
	
	
	/// <summary>
	/// Builds the product catalog before calling Initialize, because UnityPurchasing reads the
	/// builder when it initializes.
	/// </summary>
	public void Awake () {
		instance = this;
		

		var module = StandardPurchasingModule.Instance();
		// This setting only affects the fake store that Unity IAP uses in the editor.
		module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
		builder = ConfigurationBuilder.Instance(module);
		 
		
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

		// The index i picks the matching entry from every array. For example, i = 5 registers
		// "Remove Ads" as non-consumable, with no_ads as its Google Play id.
		for (int i=0; i<purchaseNames.Length; i++) {
			builder.AddProduct(purchaseNames[i], purchaseTypes[i], new IDs() {
				{ googleStoreIds[i], GooglePlay.Name },
				{ iosStoreIds[i], AppleAppStore.Name },
				{ windowsStoreIds[i], WinRT.Name },
				{ amazonStoreIds[i], AmazonApps.Name },
				{ macStoreIds[i], MacAppStore.Name }
			});
		}

		
		// Initialization is asynchronous, and the result arrives in OnInitialized or
		// OnInitializeFailed.
		Initialize();
	}

	void Start () {
		// Without the saved flag, this calls EnableCross(false). With the flag set, it reapplies
		// ad removal through DisableAd on every launch.
		if (PlayerPrefs.GetInt (playerPrefsNoadsKey, 0) == 0) 
		{
			AMEvents.Ad.EnableCross(false);
		} else {
			DisableAd();
		}
	}

	IEnumerator CrossUpdate () {
		while(true)
		{
			AMEvents.Ad.EnableCross(false);
			yield return new WaitForSeconds(1);
			if (PlayerPrefs.GetInt (playerPrefsNoadsKey, 0) != 0) break;
		}
	}
	
	public void Initialize () {
		UnityPurchasing.Initialize (this, builder);
	}

	/// <summary>
	/// These subscriptions are paired with OnDisable, so a disabled Purchaser gets no clicks.
	/// </summary>
	void OnEnable () {
		AMEvents.Ad.CrossClicked += CrossPurchase;
		PurchaseClick.buyClick += Buy;
		RestorePurchasesClick.restoreClick += RestorePurchases;
	}
	
	void OnDisable () {
		AMEvents.Ad.CrossClicked -= CrossPurchase;
		PurchaseClick.buyClick -= Buy;
		RestorePurchasesClick.restoreClick -= RestorePurchases;
	}

	/// <summary>
	/// id must be 0 to 5, and m_Controller must already be set by OnInitialized.
	/// </summary>
	public void Buy (int id) {	
		string pId = purchaseNames [id];
		// The wait panel is shown before the guard check, so an extra tap during a purchase only
		// shows it again and starts nothing.
		ShowWait ();
		if (m_PurchaseInProgress == true) {
			return;
		}
		// Kept true while the purchase runs; ProcessPurchase sets it back to false.
		BannerRegulation.innapActive = true;
		m_Controller.InitiatePurchase (m_Controller.products.WithID (pId));
		m_PurchaseInProgress = true;
		purchaseInProgress (m_PurchaseInProgress);
	}

	void ShowWait () {
		if (showWait != null)
			showWait ();
	}

	static void CloseWait () {
		if (closeWait != null)
			closeWait ();
	}

#region ABSTRACT METHODS IStoreListener

	// Called when Unity IAP is ready to make purchases.
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		// Storing the controller is what makes Buy and GetPrice usable.
		m_Controller = controller;
		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
		// Deferred purchases go to OnDeferred, which closes the wait panel.
		m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
		isInitialized = true;
		Debug.Log("Initialized OK");
	}
	
	/// <summary>
	/// Each gold branch plays sound 4, logs success to analytics and the state server, and adds the
	/// amount to both gold and the achievement total. It also calls AddGoldVoid and saves when a
	/// SaveServer exists. For example, buying 500 Gold with 120 gold leaves 620.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e){
		Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
		Debug.Log("Receipt: " + e.purchasedProduct.receipt);
		// The guard is cleared first, so another purchase can start even if the steps below throw.
		m_PurchaseInProgress = false;
					purchaseInProgress (m_PurchaseInProgress);
		string pId = e.purchasedProduct.definition.id;
		Debug.Log(pId);

		if (pId == purchaseNames [0])
		{
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[4]);
			Analytics.Purchase ("purchase Success", "300 Golds");
			ShopClickStateServer.Instance.Click("300 GOLDS","Success");
			GameStats.SetGold(GameStats.GetGold() + 300);	
			GameStats.AddGoldVoid(Vector3.zero, 300);
			GameStats.SetAchieveGold(300 + GameStats.GetAchieveGold());
			
			// SaveServer.Instance can be missing, and then the save is skipped.
			if (SaveServer.Instance)
			{
				SaveServer.Instance.Save();
			}
		}
		else if (pId == purchaseNames [1])
		{
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[4]);
			Analytics.Purchase ("purchase Success", "500 Golds");
			ShopClickStateServer.Instance.Click("500 GOLDS","Success");
			GameStats.SetGold(GameStats.GetGold() + 500);	
			GameStats.AddGoldVoid(Vector3.zero, 500);
			GameStats.SetAchieveGold(500 + GameStats.GetAchieveGold());
			
			if (SaveServer.Instance)
			{
				SaveServer.Instance.Save();
			}
		}
		else if (pId == purchaseNames [2])
		{
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[4]);
			Analytics.Purchase ("purchase Success", "1000 Golds");
			ShopClickStateServer.Instance.Click("1000 GOLDS","Success");
			GameStats.SetGold(GameStats.GetGold() + 1000);
			GameStats.AddGoldVoid(Vector3.zero, 1000);
			GameStats.SetAchieveGold(1000 + GameStats.GetAchieveGold());
			
			if (SaveServer.Instance)
			{
				SaveServer.Instance.Save();
			}
		}
		else if (pId == purchaseNames [3])
		{
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[4]);
			Analytics.Purchase ("purchase Success", "3000 Golds");
			ShopClickStateServer.Instance.Click("3000 GOLDS","Success");
			GameStats.SetGold(GameStats.GetGold() + 3000);	
			GameStats.AddGoldVoid(Vector3.zero, 3000);
			GameStats.SetAchieveGold(3000 + GameStats.GetAchieveGold());
			
			if (SaveServer.Instance)
			{
				SaveServer.Instance.Save();
			}
		}
		else if (pId == purchaseNames [4])
		{
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[4]);
			Analytics.Purchase ("purchase Success", "6500 Golds");
			ShopClickStateServer.Instance.Click("6500 GOLDS","Success");
			GameStats.SetGold(GameStats.GetGold() + 6500);	
			GameStats.AddGoldVoid(Vector3.zero, 6500);
			GameStats.SetAchieveGold(6500 + GameStats.GetAchieveGold());
			
			if (SaveServer.Instance)
			{
				SaveServer.Instance.Save();
			}
		}
		else if (pId == purchaseNames [5])
		{
			// Remove-ads moves the ad menus up and out of the way, places NoAds at zero, and sets
			// the NoAds, shallShowBanner and Paid flags to 1.
			MenuAgregator.LocalPosition ("Ads", Vector3.up * 6000); // => Remove All Ads
			MenuAgregator.LocalPosition ("BadAds", Vector3.up * 3000); // => Remove All Ads
			MenuAgregator.LocalPosition ("NoAds", Vector3.zero);
			// This is the same key as playerPrefsNoadsKey, so Start calls DisableAd on later
			// launches.
			PlayerPrefs.SetInt ("NoAds", 1);
			PlayerPrefs.SetInt("shallShowBanner", 1);
			PlayerPrefs.SetInt ("Paid", 1);
			AMEvents.Ad.Banner.DisableAd ();
			purchaseAdsComplete();
			Analytics.Purchase ("purchase Success", "NO ADS");
			ShopClickStateServer.Instance.Click("NO ADS","Success");
			if (PlayerPrefs.GetInt("FirstRestore", 0) == 0)
			{
				PlayerPrefs.SetInt("FirstRestore", 1);
			}
		}
		// This runs for every product, including an id that matches none of the branches.
		// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
		// again.
		BannerRegulation.innapActive = false;
		purchaseComplete(e.purchasedProduct.definition.id);
		
		CloseWait ();
		
		return PurchaseProcessingResult.Complete;
	}
	
	/// <summary>
	/// price is an index into the controller's product list, not an amount. The call needs
	/// OnInitialized to have run first.
	/// </summary>
	public static string GetPrice (int price) {
		return m_Controller.products.all[price].metadata.localizedPriceString;
	}

	/// <summary>
	/// The reason r is only logged. Every failure, whatever its cause, is reported as a Cancel for
	/// the matching product.
	/// </summary>
	public void OnPurchaseFailed (Product item, PurchaseFailureReason r) {
		Debug.Log("Purchase failed: " + item.definition.id);
		Debug.Log(r);
			// A failed remove-ads purchase shows a mandatory interstitial, or a video when
			// ResizeManager.IsMac is set.
			if (item.definition.id == purchaseNames [removeAdsID]) 
			{
				if(!ResizeManager.IsMac)
				{
		AMEvents.Ad.Interstitial.ShowMandatoryInterstitial ();
				}else{
					VideoBannerShow.PlayVideo();
				}
			}
				if (item.definition.id == purchaseNames [0])
				{
					ShopClickStateServer.Instance.Click("300 GOLDS","Cancel");
					Analytics.Purchase("purchase Cancel","300 GOLDS");
				}
				else if (item.definition.id == purchaseNames [1])
				{
					ShopClickStateServer.Instance.Click("500 GOLDS","Cancel");
					Analytics.Purchase("purchase Cancel","500 GOLDS");
				}
				else if (item.definition.id == purchaseNames [2])
				{
					ShopClickStateServer.Instance.Click("1000 GOLDS","Cancel");
					Analytics.Purchase("purchase Cancel","1000 GOLDS");
				}
				else if (item.definition.id == purchaseNames [3])
				{
					ShopClickStateServer.Instance.Click("3000 GOLDS","Cancel");
					Analytics.Purchase("purchase Cancel","3000 GOLDS");
				}
				else if (item.definition.id == purchaseNames [4])
				{
					ShopClickStateServer.Instance.Click("6500 GOLDS","Cancel");
					Analytics.Purchase("purchase Cancel","6500 GOLDS");
				}
				else if (item.definition.id == purchaseNames [5])
				{
					ShopClickStateServer.Instance.Click("NO ADS","Cancel");
					Analytics.Purchase("purchase Cancel","NO ADS");
				}
			// Runs on every failure, whichever product it was for.
			MenuAgregator.LocalPosition ("BadAds", Vector3.up * 3000); // => Remove All Ads

		// Clearing the guard lets the player try again, and closing the wait panel unblocks the
		// shop.
		m_PurchaseInProgress = false;
					purchaseInProgress (m_PurchaseInProgress);
		CloseWait ();
	}
#endregion


/// <summary>
/// isInitialized stays false and m_Controller stays null, so Buy, GetPrice and RestorePurchases
/// cannot work. This method only logs the reason.
/// </summary>
public void OnInitializeFailed (InitializationFailureReason	 error) {
		isInitialized = false;
		Debug.Log("Billing failed to initialize!");
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log("Billing disabled!");
			
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log("No products available for purchase!");
			break;
		}
	}

	/// <summary>
	/// Handles a click on the cross-promo ad by buying remove-ads through the normal Buy path.
	/// </summary>
	public void CrossPurchase () {
		Analytics.Button("crossAdsButton");
		Buy (removeAdsID);
	}

	/// <summary>
	/// Applies ad removal without a purchase: it disables the banner, raises purchaseAdsComplete,
	/// and sets the Paid and NoAds flags.
	/// </summary>
	public static void DisableAd() {
			AMEvents.Ad.Banner.DisableAd ();
			PlayerPrefs.SetInt("Paid", 1);
			purchaseAdsComplete();
			PlayerPrefs.SetInt (playerPrefsNoadsKey, 1);
	}


	/// <summary>
	/// Asks the Apple store to replay earlier transactions. Restored products come back through
	/// ProcessPurchase like new purchases. This needs m_AppleExtensions from OnInitialized.
	/// </summary>
	void RestorePurchases () {
		isRestorePurchases = true;
		m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
		ShowWait ();
	}

	/// <summary>
	/// Clears the flag and closes the wait panel whether success is true or false.
	/// </summary>
	public static void OnTransactionsRestored(bool success) 
	{
		isRestorePurchases = false;
		Debug.Log("Transactions restored.");
		CloseWait ();
	}

	/// <summary>
	/// The purchase is still pending, so only the wait panel is closed and the in-progress guard
	/// stays set.
	/// </summary>
	void OnDeferred(Product item) {
		Debug.Log("Purchase deferred: " + item.definition.id);
		CloseWait ();
	}
	
	
}
