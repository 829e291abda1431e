/*
 * Shows an item's formatted store price, set at once if the store is ready, or else after its
 * StoreInitialized event fires once.
 */
using UnityEngine;

public class DisplayItemPrice : MonoBehaviour {
	public exSpriteFont font;
	public IAP.IAPItemID itemID;

	// Use this for initialization
	void Awake () {
		if (font == null ) {
			font = GetComponent<exSpriteFont>();
		}
	
		if (IAP.StoreManager.Instance.IsInitialized) {
			SetPriceText();
		
		} else {

			IAP.StoreManager.Instance.StoreInitialized+= HandleStoreInitialized;

		}
	}


	void OnDestroy() {
		IAP.StoreManager.Instance.StoreInitialized-= HandleStoreInitialized;
	}

	void HandleStoreInitialized ()
	{
		// Unsubscribe first so the price is set only once.
		IAP.StoreManager.Instance.StoreInitialized-= HandleStoreInitialized;
		SetPriceText();
	}

	void SetPriceText()
	{	

		Label price = GetComponent<Label>();

		if(price != null)
		{
			price.Text = IAP.StoreManager.Instance.GetItemFormattedPrice(itemID);
		} else {
			
			// With no Label on this object, it falls back to the font that Awake found on this
			// object when none was assigned.
			font.text = IAP.StoreManager.Instance.GetItemFormattedPrice(itemID);
		}

	}

}
