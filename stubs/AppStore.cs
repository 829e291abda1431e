// Stand-in for the app store: a catalogue of products that its caller fills, as a store's console
// would. Nothing in the game buys, so it sells nothing.
using System.Collections.Generic;

public class AppStore
{
	readonly Dictionary<string, (decimal price, string currency)> products = new Dictionary<string, (decimal, string)>();

	public void AddProduct(string id, decimal price, string currency)
	{
		products[id] = (price, currency);
	}

	public bool TryGetProduct(string id, out (decimal price, string currency) product)
	{
		return products.TryGetValue(id, out product);
	}
}
