/*
 * Sets up in-app purchasing and acts as its store listener. Awake registers the product catalog,
 * with each entry mapping a catalog id to per-store identifiers, and starts initialization;
 * OnInitialized then enables purchases. Other code buys or restores through the static buy,
 * restorePurchases and crossPurchase actions, which an enabled instance wires to its methods. A
 * static in-progress flag allows one purchase at a time and is cleared by ProcessPurchase or
 * OnPurchaseFailed, each of which reports the new state through purchaseInProgress.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[AddComponentMenu("Unity IAP/Unity IAP Button")]
public class IAP : MonoBehaviour, IStoreListener {
	public string removeAdsID = string.Empty;
    /// <summary>
    /// Set by the most recent Awake.
    /// </summary>
    public static IAP instance;
    public static IStoreController m_Controller;
    public static IAppleExtensions m_AppleExtensions;


    public delegate void PurchaseComplete(string idPurchase);

    /// <summary>
    /// Starts with an empty handler so it can be raised with no subscribers; it receives the
    /// catalog id of each finished purchase.
    /// </summary>
    public static event PurchaseComplete purchaseComplete = delegate(string idPurchase) {};

    public delegate void PurchaseInProgress(bool isProgress);

    public static event PurchaseInProgress purchaseInProgress = delegate(bool isProgress) {};


    public static Action<string> buy;
    public static Action restorePurchases;
    public static Action crossPurchase;

    /// <summary>
    /// Static, so the one-purchase-at-a-time rule holds across all instances.
    /// </summary>
    private static bool m_PurchaseInProgress;
    private Selectable m_InteractableSelectable;

    public void Awake() {
        instance = this;

        var module = StandardPurchasingModule.Instance();

        // The FakeStore supports: no-ui (always succeeding), basic ui (purchase pass/fail), and 
        // developer ui (initialization, purchase, failure code setting). These correspond to 
        // the FakeStoreUIMode Enum values passed into StandardPurchasingModule.useFakeStoreUIMode. 
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance(module);

        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        // The first argument is the catalog id that Buy takes and purchaseComplete reports; the
        // IDs map it to each store's own product identifier.
        builder.AddProduct("Get 300 Coins", ProductType.Consumable, new IDs(){
            {"at.evdadex.CrossCountryCart.package1", AppleAppStore.Name },              
            {"300coins", GooglePlay.Name },                       
            {"com.evdadex.ClashOfMagic.500gold", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.package1", WinRT.Name}
        });

        builder.AddProduct("Get 1550 Coins", ProductType.Consumable, new IDs(){
            {"at.evdadex.CrossCountryCart.package2", AppleAppStore.Name },           
            {"1550coins", GooglePlay.Name },                        
            {"com.evdadex.ClashOfMagic.300gold", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.package2", WinRT.Name}
        });

        builder.AddProduct("Get 3500 Coins", ProductType.Consumable, new IDs(){
            {"at.evdadex.CrossCountryCart.package3", AppleAppStore.Name },       
            {"3500coins", GooglePlay.Name },                    
            {"com.evdadex.ClashOfMagic.1000gold", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.package3", WinRT.Name}
        });

        builder.AddProduct("Get 3500 + 1500 Coins", ProductType.Consumable, new IDs(){
            {"at.evdadex.CrossCountryCart.package4", AppleAppStore.Name },      
            {"3500_1500coins", GooglePlay.Name },                  
            {"com.evdadex.CrossCountryCartfr.package4", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.package4", WinRT.Name}
        });

        // Non-consumable entries like this one stay owned once bought and can be restored.
        builder.AddProduct("Disable Ads", ProductType.NonConsumable, new IDs(){
            {"at.evdadex.CrossCountryCart.package5", AppleAppStore.Name },      
            {"no_ads", GooglePlay.Name },              
            {"com.evdadex.CrossCountryCartfr.package5", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.noads", WinRT.Name }
        });
		builder.AddProduct("Get Desert Location", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.package9", AppleAppStore.Name },      
			{"desert_location", GooglePlay.Name },              
			{"com.evdadex.CrossCountryCartfr.package9", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.desert", WinRT.Name }
		});
		builder.AddProduct("Get Jungle Location", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.package10", AppleAppStore.Name },      
			{"jungle_location", GooglePlay.Name },              
			{"com.evdadex.CrossCountryCartfr.package10", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.jungle", WinRT.Name }
		});
		builder.AddProduct("Get Ocean Location", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.package11", AppleAppStore.Name },      
			{"ocean_location", GooglePlay.Name },              
			{"com.evdadex.CrossCountryCartfr.package11", AmazonApps.Name },
			{"com.akademwp.CrossAndCrush.ocean", WinRT.Name }
		});
		// These last entries list an identifier for one store only.
		builder.AddProduct("Winter Police Car", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.winterpolicecar", AppleAppStore.Name },      

		});
		builder.AddProduct("City Police Car", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.citypolicecar", AppleAppStore.Name },      

		});
		builder.AddProduct("City Location", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.package12", AppleAppStore.Name },      

		});
		builder.AddProduct("Halloween Team", ProductType.NonConsumable, new IDs(){
			{"at.evdadex.CrossCountryCart.halloweenteam", AppleAppStore.Name },      
			
		});
        // Initialization is asynchronous; OnInitialized or OnInitializeFailed reports the outcome.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Routes the static actions and the cross-ad click to this instance. OnDisable removes the
    /// same handlers, so a disabled instance stops receiving calls.
    /// </summary>
    void OnEnable()
    {
        AMEvents.Ad.CrossClicked += CrossPurchase;
        buy += Buy;
        restorePurchases += RestorePurchases;
        crossPurchase += CrossPurchase;

    }

 

    void OnDisable()
    {
        AMEvents.Ad.CrossClicked -= CrossPurchase;
        buy -= Buy;
        restorePurchases -= RestorePurchases;
        crossPurchase -= CrossPurchase;
    }

    bool isShowMessage = false;
    bool isInternet = false;
    /// <summary>
    /// Buy, CrossPurchase and RestorePurchases do nothing unless the last value passed here was
    /// true.
    /// </summary>
    void InternetStatus(bool internet)
    {
        isInternet = internet;
    }

    public static bool isInitialized = false;

    public static bool isRestorePurchases = false;

    /// <summary>
    /// idPurchase is a catalog id such as "Get 300 Coins". A call made while another purchase is
    /// pending returns without effect.
    /// </summary>
    public void Buy(string idPurchase)
    {
        if (isInternet && isInitialized)
        {
            if (m_PurchaseInProgress)
            {
                return;
            }

            // The flag is set only after the purchase starts, and it stays true until the store
            // listener reports success or failure.
            m_Controller.InitiatePurchase(m_Controller.products.WithID(idPurchase));
            m_PurchaseInProgress = true;
            if (purchaseInProgress != null)
                purchaseInProgress(m_PurchaseInProgress);
        }
    }
   

    
    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Keeps the controller for Buy and the Apple extensions for restoring transactions and
        // handling deferred purchases.
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        isInitialized = true;
		
        print("isInitialized " + isInitialized);
    }

    /// <summary>
    /// Runs for each completed purchase, including purchases delivered again by a restore.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);


        m_PurchaseInProgress = false;
        if (purchaseInProgress != null)
            purchaseInProgress(m_PurchaseInProgress);

        // Buying the product whose id matches removeAdsID also saves the no-ads setting.
        if (e.purchasedProduct.definition.id == removeAdsID)
        {
            DisableAd();
        }

        purchaseComplete(e.purchasedProduct.definition.id);
        // Complete tells the purchasing system that processing is finished, so the transaction is
        // not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("Purchase failed: " + item.definition.id);
        Debug.Log(r);

        // A failed or cancelled ad-removal purchase shows a mandatory interstitial instead.
        if (item.definition.id == removeAdsID)
        {
            AMEvents.Ad.Interstitial.ShowMandatoryInterstitial();
        }
        m_PurchaseInProgress = false;
        if (purchaseInProgress != null)
            purchaseInProgress(m_PurchaseInProgress);
    }

    /// <summary>
    /// Leaves isInitialized false, so later buy and restore calls do nothing. Only three failure
    /// reasons get a specific message.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        isInitialized = false;
        print("isInitialized " + isInitialized);

        Debug.Log("Billing failed to initialize!");

        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                break;
        }
    }

    public void CrossPurchase()
    {
        if (isInternet && isInitialized)
        {
            // Passes the catalog id of the non-consumable ad-removal entry.
            Buy("Disable Ads");
        }
    }

    public static void DisableAd()
    {
        // PlayerPrefs keeps the No Ads value of 1 across sessions.
        PlayerPrefs.SetInt("No Ads", 1);
    }

    private void RestorePurchases()
    {
        if (isInternet && isInitialized) {
            // Begin the asynchronous process of restoring purchases.    

            isRestorePurchases = true;
            // isRestorePurchases stays true until OnTransactionsRestored runs with the result.
            m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
        }
        
    }

    /// <summary>
    /// Static callback; it clears the restore flag whether or not the restore succeeded.
    /// </summary>
    public static void OnTransactionsRestored(bool success)
    {
        isRestorePurchases = false;

        Debug.Log("Transactions restored: " + success);
    }

    /// <summary>
    /// Only logs a purchase the store marks as deferred. The in-progress flag stays set until a
    /// later success or failure callback.
    /// </summary>
    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }
}
