/*
 * Turns a shop button click into a purchase request by raising buyClick with buyId, which
 * Purchaser.Buy handles. It then reports the matching pack to the shop-click server and to
 * analytics.
 */
using UnityEngine;

public class PurchaseClick : MonoBehaviour {
	public int buyId;

	public delegate void BuyClick (int _id);

	public static event BuyClick buyClick;

	void OnClick () {
		// Nothing is raised, sent or logged when there is no subscriber, so the click does nothing
		// unless a Purchaser is enabled.
		if (buyClick != null) 
		{
			buyClick (buyId);
			// Ids 0 to 5 follow Purchaser's product order. Any other id is still raised, but it is
			// not reported.
			switch(buyId)
			{
			case 0:
				ShopClickPurchasesServer.Instance.Click("300 GOLDS");
				Analytics.Purchase("purchase Call","300 GOLDS");
				break;
			case 1:
				ShopClickPurchasesServer.Instance.Click("500 GOLDS");
				Analytics.Purchase("purchase Call","500 GOLDS");
				break;
			case 2:
				ShopClickPurchasesServer.Instance.Click("1000 GOLDS");
				Analytics.Purchase("purchase Call","1000 GOLDS");
				break;
			case 3:
				ShopClickPurchasesServer.Instance.Click("3000 GOLDS");
				Analytics.Purchase("purchase Call","3000 GOLDS");
				break;
			case 4:
				ShopClickPurchasesServer.Instance.Click("6500 GOLDS");
				Analytics.Purchase("purchase Call","6500 GOLDS");
				break;
			case 5:
				ShopClickPurchasesServer.Instance.Click("NO ADS");
				Analytics.Purchase("purchase Call","NO ADS");
				break;
			}
		}
	}
}
