/*
 * Checks three scene behaviours: GUIController visibility by menu, DisableWhenOnOtherFloor hiding
 * a floor mesh by the car's height, and DisplayItemPrice filling in text once StoreManager is
 * initialized. Each test gets its own GameManager.
 */
using IAP;
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

public class MenuFloorAndShopTests : SceneTest
{
	readonly GameManager game = new GameObject("GameManager").AddComponent<GameManager>();

	/// <summary>
	/// The menu names are set after the controller has woken, since the new object is active.
	/// </summary>
	static GameObject Gui(string name, params string[] menus)
	{
		GUIController gui = new GameObject(name).AddComponent<GUIController>();
		gui.menuName = menus;
		return gui.gameObject;
	}

	[Fact]
	public void GuiShowsOnlyInItsMenusAndHidesOnLevelLoad()
	{
		MenuManager menus = new GameObject("MenuManager").AddComponent<MenuManager>();
		GameObject popup = Gui("Popup");
		// With no menu opened yet, the popup, which lists no menus, is expected to stay shown.
		Run(1);
		Assert.True(popup.activeSelf);
		menus.Open(new GameObject("MainMenu").AddComponent<MenuWindow>());
		Assert.False(popup.activeSelf);
		GameObject play = Gui("Play", "MainMenu"), title = Gui("Title", "Shop");
		Run(1);
		Assert.True(play.activeSelf && !title.activeSelf);
		menus.Open(new GameObject("Shop").AddComponent<MenuWindow>());
		Assert.True(!play.activeSelf && title.activeSelf);
		// Loading a level is expected to hide a menu's GUI as well.
		game.LoadLevel(new GameObject("Car"));
		Assert.False(title.activeSelf);
	}

	[Fact]
	public void MeshHidesWhenTheCarIsOnAnotherFloor()
	{
		MeshRenderer mesh = new GameObject("Floor2").AddComponent<MeshRenderer>();
		mesh.gameObject.AddComponent<DisableWhenOnOtherFloor>();
		// The floor sits at y 10; the car is at 0, then at 5, and a new car is at 0 again.
		mesh.transform.position = new Vector3(0f, 10f, 0f);
		Run(1);
		GameObject car = new GameObject("Car");
		game.LoadLevel(car);
		Run(5);
		Assert.False(mesh.enabled);
		car.transform.position = new Vector3(0f, 5f, 0f);
		Run(5);
		Assert.True(mesh.enabled);
		game.LoadLevel(new GameObject("LowCar"));
		Run(5);
		Assert.False(mesh.enabled);
		// After the floor is destroyed, loading another level has to go through without it.
		Object.Destroy(mesh.gameObject);
		game.LoadLevel(new GameObject("NextCar"));
	}

	/// <summary>
	/// Kept inactive while components are added, so DisplayItemPrice gets its itemID before it
	/// wakes; the Label is optional.
	/// </summary>
	static GameObject Price(IAPItemID itemID, bool withLabel)
	{
		GameObject price = new GameObject("Price");
		price.SetActive(false);
		price.AddComponent<exSpriteFont>();
		if (withLabel) price.AddComponent<Label>();
		price.AddComponent<DisplayItemPrice>().itemID = itemID;
		price.SetActive(true);
		return price;
	}

	[Fact]
	public void PriceShowsOnceTheStoreIsInitialized()
	{
		StoreManager store = new GameObject("StoreManager").AddComponent<StoreManager>();
		GameObject early = Price(IAPItemID.CoinsSmall, true);
		AppStore appStore = new AppStore();
		appStore.AddProduct("CoinsSmall", 0.99m, "USD");
		appStore.AddProduct("CoinsLarge", 5m, "EUR");
		store.Initialize(appStore);
		Assert.Equal("0.99 USD", early.GetComponent<Label>().Text);
		// When a Label is present, the sprite font is expected to stay untouched.
		Assert.Null(early.GetComponent<exSpriteFont>().text);
		Assert.Equal("5.00 EUR", Price(IAPItemID.CoinsLarge, false).GetComponent<exSpriteFont>().text);
		Assert.Equal("", Price(IAPItemID.UnlockAllCars, false).GetComponent<exSpriteFont>().text);
	}
}
