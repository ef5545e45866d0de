using UnityEngine;

namespace Inapp
{
	/// <summary>
	/// Buys the in-app item SKU through the IAP store.
	/// </summary>
	public class InappBuyButton : MonoBehaviour
	{
		public string SKU;

		public void InitPurchase()
		{
			if (IAP.buy != null)
			{
				IAP.buy(SKU);
			}
		}
	}
}
