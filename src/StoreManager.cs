/*
 * Caches a display price for each IAPItemID the store lists, asking for it by the enum name.
 * Unlisted items keep no entry and read as empty. IsInitialized and StoreInitialized follow only
 * after every item has been looked up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace IAP
{
	public class StoreManager : MonoBehaviour
	{
		public static StoreManager Instance { get; private set; }

		public event Action StoreInitialized;

		public bool IsInitialized { get; private set; }

		readonly Dictionary<IAPItemID, string> prices = new Dictionary<IAPItemID, string>();

		void Awake()
		{
			Instance = this;
		}

		public void Initialize(AppStore store)
		{
			foreach (IAPItemID id in Enum.GetValues(typeof(IAPItemID)))
			{
				(decimal price, string currency) product;
				if (store.TryGetProduct(id.ToString(), out product))
				{
					// Two decimals in invariant culture, then the currency, so 5m with EUR gives
					// 5.00 EUR.
					prices[id] = product.price.ToString("0.00", CultureInfo.InvariantCulture) + " " + product.currency;
				}
			}
			IsInitialized = true;
			StoreInitialized?.Invoke();
		}

		// Empty for an item the store does not list.
		public string GetItemFormattedPrice(IAPItemID id)
		{
			string price;
			return prices.TryGetValue(id, out price) ? price : string.Empty;
		}
	}
}
