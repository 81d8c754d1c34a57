/*
 * Covers the currency and purchase flows: coins and gems spawned and collected in the house, the
 * decorating scene that BuildHouse wires, shop purchases, the rating prompt, sharing and links,
 * and the map's place signs. Balances are read through IAPStoreManager and PlayerPrefs and survive
 * a reload of the BuildHouse scene, which is how a bought item is expected to reappear. Effects
 * outside the game, such as ads, URLs, shares and rating pages, are checked as entries in Logs.
 */
using System.Linq;
using Cinemachine;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Coins and gems, house decorating, the shop, rating, sharing and the map.
/// </summary>
public class StoreTests : EngineTest
{
	[Fact]
	public void CoinsAndGemsAreSpawnedAndCollected ()
	{
		Game game = LoadHouse ();
		var coins = Make<CoinsManager> ("Coins");
		coins.CoinsText = Make<Text> ("CoinsText");
		coins.DiamondsText = Make<Text> ("DiamondsText");
		game.CoinsManager = coins;
		game.DiamondParticlePrefab = Host.Prefab (new GameObject ("Sparkle"));
		var spawner = Make<CoinGemSpawner> ("Spawner");
		spawner.CoinPrefab = Host.Prefab (new GameObject ("Coin"));
		spawner.CoinPrefab.AddComponent<Coin> ();
		spawner.DiamondPrefab = Host.Prefab (new GameObject ("Gem"));
		spawner.DiamondPrefab.AddComponent<Diamond> ();
		spawner.CoinSpawnPointsParent = Make ("CoinPoints");
		spawner.DiamondSpawnPointsParent = Make ("GemPoints");
		// There are five coin points and five gem points. Asking for 3 coins fills three separate
		// points and leaves two empty, while asking for 9 gems yields only 5, one per point.
		for (int i = 0; i < 5; i++) {
			Make ("Point", spawner.CoinSpawnPointsParent).transform.position = new Vector3 (i, 0, 0);
			Make ("Point", spawner.DiamondSpawnPointsParent).transform.position = new Vector3 (i, 0, 5);
		}
		spawner.NumCoinsToSpawn = 3;
		spawner.NumDiamondsToSpawn = 9;
		Host.Step ();

		Transform[] coinPoints = spawner.CoinSpawnPointsParent.transform.Cast<Transform> ().ToArray ();
		Assert.Equal (3, coinPoints.Count (p => p.childCount == 1));
		Assert.Equal (2, coinPoints.Count (p => p.childCount == 0));
		Diamond[] gems = Object.FindObjectsOfType<Diamond> ();
		Assert.Equal (5, gems.Length);

		Vector3 gemPosition = gems [0].transform.position;
		// Touching the gem with the vase does nothing; touching it with CharController adds one
		// diamond, shows "1", destroys the gem and puts a Sparkle clone where it was. The step
		// lets Unity's deferred Destroy finish.
		gems [0].gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("Vase").GetComponent<Collider> ());
		gems [0].gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("CharController").GetComponent<Collider> ());
		Host.Step ();
		Assert.Equal (1, IAPStoreManager.GetNumDiamonds ());
		Assert.Equal ("1", coins.DiamondsText.text);
		Assert.False (gems [0]);
		Assert.Equal (gemPosition, GameObject.Find ("Sparkle(Clone)").transform.position);

		Coin coin = Object.FindObjectOfType<Coin> ();
		// The vase again collects nothing, so only CharController's collider counts as a pickup.
		coin.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("Vase").GetComponent<Collider> ());
		Host.Step ();
		Assert.True (coin);
		coin.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("CharController").GetComponent<Collider> ());
		Host.Step ();
		Assert.False (coin);
		// The destroyed coin compares as false under Unity's bool conversion, but its CoinValue
		// field still reads; here it is 25, as the text shows.
		Assert.Equal (coin.CoinValue, IAPStoreManager.GetNumCoins ());
		Assert.Equal ("25", coins.CoinsText.text);
	}

	BuildHouseGame BuildHouse ()
	{
		var root = new GameObject ("House");
		root.SetActive (false);
		var build = Make<BuildHouseGame> ("BuildHouseGame", root);
		build.HouseItemScrollContent = Make ("ScrollContent", root);
		build.ShowItemsPanel = Make ("ItemsPanel", root);
		build.CoinsText = Make<Text> ("CoinsText", root);
		build.DiamondsText = Make<Text> ("DiamondsText", root);
		build.MoreCoinsPanel = Make ("MoreCoinsPanel", root);
		build.MoreCoinsPanel.SetActive (false);
		GameObject tile = build.HouseItemScrollPrefab = Host.Prefab (new GameObject ("ItemTile"));
		var ui = tile.AddComponent<HouseItemUI> ();
		ui.CoinsImage = Make<Image> ("Coins", tile);
		ui.DiamondImage = Make<Image> ("Diamonds", tile);
		ui.VideoImage = Make<Image> ("Video", tile);
		ui.PriceLabel = Make<Text> ("Price", tile);
		Make ("LockDialog", tile);
		Make<AdMediation> ("AdMediation", root);

		var cameras = Make<HouseCameraController> ("Cameras", root);
		cameras.BackButton = Make ("Back", root);
		cameras.TopDownCamera = Make<CinemachineVirtualCamera> ("TopDown", root);
		var lounge = Make<HouseCameraSwitcher> ("Lounge", root);
		lounge.virtualCamera = Make<CinemachineVirtualCamera> ("LoungeCam", root);
		lounge.HideObjects = new[] { Make ("LoungeWall", root) };
		var sofa = Make<HousePurchaseItem> ("Sofa", lounge.gameObject);
		Make ("Item", sofa.gameObject);
		sofa.Placement = Make ("Placement", root).transform;
		// This order sets the tile prices expected later: "100", "5" and an empty label for the
		// video item, which shows its video image instead.
		sofa.HouseItems = new[] {
			new HousePurchaseItem.HouseItem { ItemModel = Host.Prefab (new GameObject ("RedSofa")), NumCoins = 100 },
			new HousePurchaseItem.HouseItem { ItemModel = Host.Prefab (new GameObject ("GoldSofa")), NumDiamonds = 5 },
			new HousePurchaseItem.HouseItem { ItemModel = Host.Prefab (new GameObject ("TvSofa")), VideoUnlock = true }
		};
		root.SetActive (true);
		Host.Step ();
		return build;
	}

	[Fact]
	public void DecoratingARoomBuysWithCoinsRefusesTooFewAndRemembersTheChoice ()
	{
		// Registering the builder under a scene name lets Host.Load rebuild it, and the test
		// relies on that when it reloads.
		Host.Scenes ["BuildHouse"] = () => BuildHouse ();
		Host.Load ("BuildHouse");
		BuildHouseGame build = BuildHouseGame.Instance;

		// Clicking the room switches to its camera and hides its wall; the items panel appears
		// within 2.1 s.
		GameObject.Find ("Lounge").SendMessage ("OnMouseDown");
		Assert.NotNull (GameObject.Find ("LoungeCam"));
		Assert.Null (GameObject.Find ("LoungeWall"));
		Host.Run (2.1f);
		Assert.True (build.ShowItemsPanel.activeSelf);
		HouseItemUI[] tiles = build.HouseItemScrollContent.GetComponentsInChildren<HouseItemUI> ();
		Assert.Equal (new[] { "100", "5", "" }, tiles.Select (t => t.PriceLabel.text));
		Assert.True (tiles [2].VideoImage.enabled);

		var redSofa = build.HouseItemScrollContent.GetComponentsInChildren<HouseItemForPurchase> ().First (p => p.ItemName == "RedSofa");
		// With no coins, buying the 100-coin sofa opens MoreCoinsPanel and leaves it locked.
		redSofa.gameObject.SendMessage ("OnMouseDown");
		Assert.True (build.MoreCoinsPanel.activeSelf);
		Assert.False (IAPStoreManager.CheckUnlocked ("HousePurchaseItem_RedSofa"));

		// With 150 coins, the purchase leaves 150 − 100 = 50, closes the panel and places a
		// RedSofa clone at Placement.
		IAPStoreManager.AddCoins (150);
		redSofa.gameObject.SendMessage ("OnMouseDown");
		Host.Step ();
		Assert.Equal (50, IAPStoreManager.GetNumCoins ());
		Assert.Equal ("50", build.CoinsText.text);
		Assert.False (build.ShowItemsPanel.activeSelf);
		Transform placement = GameObject.Find ("Placement").transform;
		Assert.Equal ("RedSofa(Clone)", placement.GetChild (0).name);

		// After a reload the bought sofa is placed again, exactly once.
		Host.Load ("BuildHouse");
		Host.Step ();
		placement = GameObject.Find ("Placement").transform;
		Assert.Equal (1, placement.childCount);
		Assert.Equal ("RedSofa(Clone)", placement.GetChild (0).name);
	}

	[Fact]
	public void HouseItemsUnlockWithGemsOrAVideo ()
	{
		BuildHouseGame build = BuildHouse ();
		var sofa = Object.FindObjectOfType<HousePurchaseItem> ();

		// With no diamonds, the 5-diamond sofa is refused. Writing 7 to the diamonds PlayerPrefs
		// key sets the balance that the second try spends, leaving 2.
		sofa.BuyItem ("GoldSofa");
		Assert.True (build.MoreCoinsPanel.activeSelf);
		PlayerPrefs.SetInt (CoinsManager.DiamondsPrefsKey, 7);
		sofa.BuyItem ("GoldSofa");
		Assert.Equal (2, IAPStoreManager.GetNumDiamonds ());
		Assert.True (IAPStoreManager.CheckUnlocked ("HousePurchaseItem_GoldSofa"));

		// The video item shows a rewarded video, credits Shop.NumCoinsRewardedVideo coins and
		// unlocks the sofa.
		sofa.BuyItem ("TvSofa");
		Assert.True (Logged ("Appodeal.show REWARDED_VIDEO"));
		Assert.Equal (Shop.NumCoinsRewardedVideo, IAPStoreManager.GetNumCoins ());
		Assert.True (IAPStoreManager.CheckUnlocked ("HousePurchaseItem_TvSofa"));
	}

	[Fact]
	public void TheShopShowsPricesAndAnUnpaidPurchaseCreditsNothing ()
	{
		Shop shop = OpenShop ();
		Assert.Equal ("$1.99", shop.StarterPackText.text);
		Assert.Equal ("$19.99", shop.BossPackText.text);

		// The loading icon shows at once and clears within 0.6 s, closing the shop panel. Billing
		// has not been told the purchase was paid, so no coins are credited and nothing counts as
		// bought.
		shop.PurchaseStarterPack ();
		Assert.True (shop.LoadingIcon.activeSelf);
		Host.Run (0.6f);
		Assert.False (shop.LoadingIcon.activeSelf);
		Assert.False (StartUI.Instance.ShopPanel.activeSelf);
		Assert.Equal (0, IAPStoreManager.GetNumCoins ());
		Assert.False (IAPStoreManager.HasBoughtAnyItems ());
	}

	[Fact]
	public void APaidPurchaseCreditsItsProduct ()
	{
		Shop shop = OpenShop ();
		// Answering paid makes the starter pack credit 5000 coins and 10 diamonds after one step.
		StoreBilling.AnswerPaidForTest (true);

		shop.PurchaseStarterPack ();
		Host.Step ();
		Assert.Equal (5000, IAPStoreManager.GetNumCoins ());
		Assert.Equal (10, IAPStoreManager.GetNumDiamonds ());
		Assert.True (IAPStoreManager.HasBoughtAnyItems ());
	}

	[Fact]
	public void TheRatingPromptRecordsARatingOrSendsFeedback ()
	{
		GameObject g = Asleep ("Rate");
		var rate = g.AddComponent<Rate> ();
		rate.RatePanel = Make ("RatePanel", g);
		rate.BadRatePanel = Make ("BadRatePanel", g);
		rate.RatePanel.SetActive (false);
		rate.BadRatePanel.SetActive (false);
		g.SetActive (true);

		// With Rate enabled, the prompt shows RatePanel. A high rating logs the rating page, sets
		// both the rated and declined flags and hides the panel.
		UniRate.Instance.ShowPrompt ();
		Assert.True (rate.RatePanel.activeSelf);
		rate.RateHigh ();
		Assert.True (Logged ("rating page"));
		Assert.True (UniRate.Instance.ratedThisVersion && UniRate.Instance.declinedThisVersion);
		Assert.False (rate.RatePanel.activeSelf);

		UniRate.Instance.ShowPrompt ();
		// A low rating opens BadRatePanel instead, and sending the email logs it and hides that
		// panel.
		rate.RateLow ();
		Assert.True (rate.BadRatePanel.activeSelf);
		rate.SendBadRateEmail ();
		Assert.True (Logged ("Email to support@"));
		Assert.False (rate.BadRatePanel.activeSelf);

		// With Rate disabled, the prompt no longer shows its panel.
		rate.enabled = false;
		UniRate.Instance.ShowPrompt ();
		Assert.False (rate.RatePanel.activeSelf);
	}

	[Fact]
	public void InGameRatingOpensTheStorePageAndCountsAsRated ()
	{
		// In-game rating opens StartUI.RateURL and marks this version as rated.
		LoadHouse ().DoInGameRating ();

		Assert.True (Logged ("OpenURL " + StartUI.RateURL));
		Assert.True (UniRate.Instance.ratedThisVersion);
	}

	[Fact]
	public void SharingAndLinksHandOnWhatTheySay ()
	{
		ShareUtil.ShowShare ();
		Assert.Single (Logs, l => l.StartsWith ("Share "));

		Game game = LoadHouse ();
		// The tweet reads the static TimeTrialScore, so the share text contains "scored 42".
		Game.TimeTrialScore = 42;
		game.TweetTimeTrialScore ();
		Assert.Contains (Logs, l => l.StartsWith ("Share ") && l.Contains ("scored 42"));
		game.ShowTimeTrialLeaderboard ();
		Assert.True (Logged ("Social.ShowLeaderboardUI"));

		var link = Make<AdvertLink> ("Advert");
		link.gameObject.SendMessage ("OnClick");
		Assert.True (Logged ("OpenURL " + link.AndroidAdLink));
	}

	[Fact]
	public void ClickingAPlaceSignOnTheMapLoadsItsScene ()
	{
		var startUI = Make<StartUI> ("StartUI");
		startUI.LoadLevelText = Make<Text> ("LoadingText");
		startUI.PlaceChoosePanel = Make ("PlaceChoosePanel");
		startUI.MapItems = Make ("MapItems");
		Make ("Main Camera", null, "MainCamera").AddComponent<Camera> ();
		// The two signs are 2-unit boxes, at x 0 and x 10, both at z 10.
		foreach (string sign in new[] { "HousePlaySign", "FarmPlaySign" }) {
			var box = Make<BoxCollider> (sign);
			box.size = new Vector3 (2, 2, 1);
			box.transform.position = new Vector3 (sign == "HousePlaySign" ? 0 : 10, 0, 10);
		}
		Make<MapItemClick> ("Map");
		Host.Step ();

		// A click at x 5 lies between the signs, so the map stays shown.
		Host.Click (new Vector3 (5, 0, 0));
		Host.Step ();
		Assert.True (startUI.MapItems.activeSelf);

		// A click at x 0.5 picks the house sign, which hides the map and panel. After two 1/60 s
		// steps the text reads "Loading 30%", and after three more the Game level is loaded.
		Host.Click (new Vector3 (0.5f, 0, 0));
		Host.Run (2 / 60f);
		Assert.False (startUI.MapItems.activeSelf);
		Assert.False (startUI.PlaceChoosePanel.activeSelf);
		Assert.Equal ("Loading 30%", startUI.LoadLevelText.text);
		Host.Run (3 / 60f);
		Assert.Equal ("Game", Application.loadedLevelName);
	}
}
