// The start: does Unity's part, builds a scene from the game's components and runs frames.
using System;
using System.Linq;
using IAP;
using ParkingGame.GameConfiguration;
using ParkingGame.Gameplay;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Makes a named object and adds one component; the object starts active, so a behaviour's
	/// Awake and OnEnable run inside AddComponent, before the caller sets any of its fields.
	/// </summary>
	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Builds a price display. The object is kept inactive while its components go on, so
	/// DisplayItemPrice has its itemID before it wakes and the exSpriteFont is already on the
	/// object. Reactivating then wakes both. The returned font is where the price text is read.
	/// </summary>
	static exSpriteFont Price(IAPItemID itemID)
	{
		GameObject price = new GameObject(itemID.ToString());
		price.SetActive(false);
		exSpriteFont font = price.AddComponent<exSpriteFont>();
		price.AddComponent<DisplayItemPrice>().itemID = itemID;
		price.SetActive(true);
		return font;
	}

	/// <summary>
	/// Each frame is 0.25 s, so four frames make one game second; Run(20) covers 5 s.
	/// </summary>
	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.RunFrame(0.25f);
	}

	static void Main()
	{
		// The shared config; the changes made to it below reach GameManager and Score, which read
		// it through this same instance on every access.
		GameConfig config = GameConfigDataManager.Instance.Config;
		Add<Camera>("Main Camera").aspect = 16f / 9f;
		GameManager game = Add<GameManager>("GameManager");
		MenuManager menus = Add<MenuManager>("MenuManager");
		StoreManager store = Add<StoreManager>("StoreManager");
		// This Label is added after DisplayItemPrice has woken but before the store is
		// initialized; its Text is what the price line prints for the small coins.
		Label coins = Price(IAPItemID.CoinsSmall).gameObject.AddComponent<Label>();
		// Add has already woken each GUIController, so the menuName lists below arrive afterwards;
		// the popup gets none.
		GUIController[] guis = { Add<GUIController>("PlayButton"), Add<GUIController>("ShopTitle"), Add<GUIController>("Popup") };
		guis[0].menuName = new[] { "MainMenu" };
		guis[1].menuName = new[] { "Shop" };
		guis[2].menuName = new string[0];
		StarsBar bar = Add<StarsBar>("StarsBar");
		bar.elapsedTime = bar.gameObject.AddComponent<exSpriteFont>();
		// Add has already woken the bar, so its timer font and three stars are set only
		// afterwards, though before the first frame runs.
		bar.stars = Enumerable.Range(1, 3).Select(i => new StarsBar.Star { starAnimation = Add<GameObjectAnimation>("Star" + i), starOn = new GameObject("On"), starOff = new GameObject("Off") }).ToArray();
		MeshRenderer floor = Add<MeshRenderer>("Floor2");
		floor.gameObject.AddComponent<DisableWhenOnOtherFloor>();
		floor.transform.position = new Vector3(0f, 10f, 0f);
		AspectMoveController sign = Add<AspectMoveController>("Sign");
		sign.iphoneWide = true;
		sign.offset = new Vector3(0f, 1f, 0f);
		CollidersGenerator crate = Add<CollidersGenerator>("Crate");
		Rigidbody bumper = Add<Rigidbody>("Bumper");
		bumper.gameObject.AddComponent<BoxCollider>();
		bumper.gameObject.AddComponent<DetachedPart>();
		Run(1);
		Console.WriteLine("Aspect 16:9: sign raised to y " + sign.transform.position.y + "; crate got a BoxCollider: " + (crate.GetComponent<BoxCollider>() != null));

		AppStore appStore = new AppStore();
		appStore.AddProduct("CoinsSmall", 0.99m, "USD");
		appStore.AddProduct("CoinsLarge", 4.99m, "USD");
		// Only two of the three items are listed, so UnlockAllCars reads as an empty price; 0.99m
		// becomes 0.99 USD.
		store.Initialize(appStore);
		Console.WriteLine("Prices: coins '" + coins.Text + "', big coins '" + Price(IAPItemID.CoinsLarge).text + "', all cars '" + Price(IAPItemID.UnlockAllCars).text + "'");

		Action<string> show = what => Console.WriteLine(what + " GUI shown: [" + string.Join(", ", guis.Where(g => g.gameObject.activeSelf).Select(g => g.name)) + "]");
		foreach (string menu in new[] { "MainMenu", "Shop" })
		{
			menus.Open(Add<MenuWindow>(menu));
			show(menu + " opened:");
		}

		GameObject car = new GameObject("Car");
		Action<string> hud = what => Console.WriteLine(string.Format("{0,-29} timer {1,-8}  stars {2}  floor {3}", what, bar.elapsedTime.text,
			string.Join(" ", bar.stars.Select(s => s.starOn.activeSelf ? (s.starAnimation.IsPlaying ? "blink" : "on") : "off")), floor.enabled ? "shown" : "hidden"));
		game.LoadLevel(car);
		show("Level loaded (120 s, stars lost past 30/60/90 s):");
		game.StartGame();
		foreach (int second in new[] { 26, 31, 56, 61, 91 })
		{
			// Frames needed to reach the given second: from 0, (26 − 0) × 4 = 104 frames, then (31
			// − 26) × 4 = 20. Sums of 0.25 are exact in float, so the cast loses nothing.
			Run((int)((second - game.ElapsedTime) * 4));
			hud("after " + second + " s:");
		}
		car.transform.position = new Vector3(0f, 5f, 0f);
		Run(5);
		hud("car driven up to y 5:");
		config.TimeSettings.TimeFlow = TimeFlow.Increase;
		game.LoadLevel(car = new GameObject("LowCar"));
		game.StartGame();
		game.AddPenalty(10f);
		// Five seconds of frames plus the 10 s penalty make 15 s used, counting up.
		Run(20);
		hud("counting up, +10 s, car at 0:");
		car.transform.position = new Vector3(0f, 3f, 0f);
		Performance.DevicePerformance.Instance.PerformanceClass = Performance.PerformanceClass.Low;
		Run(5);
		hud("car at y 3, performance low:");
		config.TimeSettings.TimeFlow = TimeFlow.Decrease;
		config.TimeSettings.TimeLimit = 0f;
		// Loaded without StartGame, so the clock stays at zero, and no frame runs before the
		// printout.
		game.LoadLevel(car);
		hud("no time limit:");
		config.ScoringMode = ScoringMode.Comfort;
		game.LoadLevel(car);
		Console.WriteLine("Comfort mode: star bar shown " + bar.gameObject.activeSelf);

		bumper.Sleep();
		Run(1);
		bumper.GetComponent<DetachedPart>().Pause(true);
		Console.WriteLine("Bumper asleep: collides " + bumper.detectCollisions + ", gravity " + bumper.useGravity + "; paused: kinematic " + bumper.isKinematic);

		BarrierTriggerState barrier = new BarrierTriggerState(3);
		barrier.inZone.Record(1f, 1);
		barrier.records[0].SetRecordValue(1f);
		barrier.Clear();
		Console.WriteLine("Barrier replay cleared: changes " + barrier.inZone.times.Count + ", frame times " + string.Join(" ", barrier.records.Select(r => r.FrameTime)));
	}
}
