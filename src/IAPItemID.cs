/*
 * Store item ids; StoreManager asks the store for each one by its enum name.
 */
namespace IAP
{
	public enum IAPItemID { CoinsSmall, CoinsLarge, UnlockAllCars }
}
