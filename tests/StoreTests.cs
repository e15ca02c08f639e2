/*
 * Runs the Store on a 960×540 screen with eight fake buttons and seeded PlayerPrefs. It checks
 * button fitting and sliding, which buy buttons hide, and how refusals, purchases, inventory
 * answers and Exit change the prefs and the loaded level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoreTests {
	const string NoAds = "com.calvivia.jurassichunt3d.noads", Guns = "com.calvivia.jurassichunt3d.unlockallguns", Levels = "com.calvivia.jurassichunt3d.unlockalllevelsandguns";

	[Fact]
	public void ButtonCalculationsFollowTheirFormulas(){
		// For 200, 100, 480 and 960, the four static results are expected to be 2, 400, 2.4 and
		// 4.8; they are read from fields, not returned.
		guiControl.buttoncalculations(200, 100, 480, 960);
		Assert.Equal(new[] { 2, 400, 2.4f, 4.8f }, new[] { guiControl.xval, guiControl.xdashval, guiControl.ydashval, guiControl.zval });
	}

	/// <summary>
	/// Prefs and the screen size are set before the Store is added, because its first frames read
	/// them. Prefs survive open, so each one used is overwritten. Eight half-second frames give 4 s
	/// of game time.
	/// </summary>
	static Dictionary<string, GameObject> openStore(string noAds = "", string guns = "", int levels = 0){
		Host.open("Store");
		PlayerPrefs.SetString(gameEnum.NoAds, noAds);
		foreach(string gun in new[] { gameEnum.GunNumber1, gameEnum.GunNumber2, gameEnum.GunNumber3, gameEnum.GunNumber4, gameEnum.GunNumber5 })
			PlayerPrefs.SetString(gun, guns);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		Screen.width = 960;
		Screen.height = 540;
		Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
		foreach(string name in new[] { "Store_Text", "noads", "unlockguns", "unlockgunslevels", "Exit_BT", "Buy1", "Buy2", "Buy3" }){
			buttons[name] = Host.make(name, -1, -1, 0);
			buttons[name].AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 100);
		}
		new GameObject("Store").AddComponent<Store>();
		Host.frames(8, 0.5f);
		return buttons;
	}

	static bool[] shown(Dictionary<string, GameObject> buttons){
		return new[] { buttons["Buy1"].activeInHierarchy, buttons["Buy2"].activeInHierarchy, buttons["Buy3"].activeInHierarchy };
	}

	/// <summary>
	/// After the slide, Exit_BT sits at (0, 0, 2) with a 225×112.5 inset, so the click lands at
	/// (112.5, 56.25).
	/// </summary>
	static void click(GameObject button){
		Rect r = button.GetComponent<GUITexture>().GetScreenRect();
		Input.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Frame(0.5f);
	}

	/// <summary>
	/// Bought ad removal hides Buy1 and bought guns hide Buy2; Buy3 hides only when guns are bought
	/// and 10 levels are unlocked.
	/// </summary>
	[Theory]
	[InlineData("true", "", 0, false, true, true)]
	[InlineData("", "true", 9, true, false, true)]
	[InlineData("", "true", 10, true, false, false)]
	[InlineData("", "", 10, true, true, true)]
	public void OpeningFitsSlidesAndHidesWhatIsBought(string noAds, string guns, int levels, bool buy1, bool buy2, bool buy3){
		var buttons = openStore(noAds, guns, levels);
		Host.near(new Vector3(0, 0, 2), buttons["Exit_BT"].transform.position);
		// A 200×100 button is fitted to the shorter side, 540: the width is 225 and the height is
		// 225 / 2.
		Assert.Equal(new Rect(0, 0, 225, 112.5f), buttons["Exit_BT"].GetComponent<GUITexture>().pixelInset);
		Assert.Equal(new[] { buy1, buy2, buy3 }, shown(buttons));
	}

	[Fact]
	public void BuyingIsAnsweredUnpaidAndTakesTheNextClick(){
		var buttons = openStore();
		int failed = 0, asked = 0;
		GoogleIABManager.purchaseFailedEvent += error => failed++;
		GoogleIABManager.queryInventorySucceededEvent += (purchases, skus) => asked++;
		click(buttons["Buy1"]);
		// Update runs before the coroutine pass, so this click meets the first purchase still
		// pending and is expected to start none.
		click(buttons["Buy1"]);
		Assert.Equal(1, failed);
		// The inventory answer raised after the refusal arrives one frame later.
		Engine.Frame(0.5f);
		Assert.NotEqual(0, asked);
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.True(buttons["Buy1"].activeInHierarchy);
		click(buttons["Buy2"]);
		Engine.Frame(0.5f);
		Assert.Equal(2, failed);
	}

	[Theory]
	[InlineData(NoAds, "Buy1", "true", "", 0)]
	[InlineData(Guns, "Buy2", "", "true", 0)]
	[InlineData(Levels, "Buy3", "", "true", 10)]
	public void APaidPurchaseUnlocksAndHidesItsButton(string sku, string button, string noAds, string guns, int levels){
		var buttons = openStore();
		// The event is raised directly, so the store's handler runs before the asserts without a
		// frame.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
		Assert.Equal(noAds, PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(guns, PlayerPrefs.GetString(gameEnum.GunNumber5));
		Assert.Equal(levels, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.False(buttons[button].activeInHierarchy);
	}

	[Fact]
	public void RestoringAnInventorySetsItsPurchases(){
		var buttons = openStore();
		List<GooglePurchase> purchases = new List<GooglePurchase> { new GooglePurchase { productId = NoAds }, new GooglePurchase { productId = Guns } };
		GoogleIABManager.queryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.GunNumber3));
		// Levels are still 0, so Buy3 stays shown.
		Assert.Equal(new[] { false, false, true }, shown(buttons));
	}

	[Fact]
	public void ExitLoadsTheMenuUnlessMoreGamesShow(){
		var buttons = openStore();
		WebViewTest.ismoreGamesShowing = true;
		click(buttons["Exit_BT"]);
		// While the flag is set, the click loads nothing, and the level name stays Store from
		// open.
		Assert.Equal("Store", Application.loadedLevelName);
		WebViewTest.ismoreGamesShowing = false;
		click(buttons["Exit_BT"]);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
