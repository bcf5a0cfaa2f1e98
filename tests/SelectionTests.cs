/*
 * Builds the car-set selection, story and salon scenes by hand from their scripts. It checks,
 * through clicks, frames and the logged lines, what each scene saves, loads and shows. Purchases
 * and the inventory answer from GoogleIAB.paidInTests. A sku added before Selection is owned when
 * the scene starts; one added later is bought on the next purchase click. Waits are counted in
 * frames of Time.deltaTime through Frames, and PlayerPrefs set before a scene is built are what
 * its scripts find.
 */
using UnityEngine;
using Prime31;
using Xunit;

public class SelectionTests : SceneTest
{
	// The selection scene: set1 to set6, each with its Set1, and the background that runs them.
	static CarSelectionBackground Selection()
	{
		// simpleCarSet is assigned after AddComponent, so Set1's Awake and OnEnable run before it
		// is set. Only Start, in the first Step, sees the number.
		for (int set = 1; set <= 6; set++) Make("set" + set, typeof(AudioSource), typeof(Set1)).GetComponent<Set1>().simpleCarSet = set;
		CarSelectionBackground background = Make("background", typeof(AudioSource), typeof(CarSelectionBackground)).GetComponent<CarSelectionBackground>();
		// The tests read whether Find still sees this object as whether set six is locked.
		background.lockk = Make("lock");
		// Two frames, so every Start has run and each script has had a second Update before a test
		// clicks.
		Engine.Step();
		Engine.Step();
		return background;
	}

	[Fact]
	public void AFreeSetIsStoredAndTheStoryLoads()
	{
		Selection();
		// Expected saved as 1 at start with nothing bought, while set6 stays 0 until paid.
		Assert.Equal(1, PlayerPrefs.GetInt("set5"));
		Assert.NotNull(GameObject.Find("lock"));
		// No frame follows the click, so the chosen set is read from PlayerPrefs and the level by
		// name.
		Click(GameObject.Find("set3"));
		Assert.Equal(3, PlayerPrefs.GetInt("set"));
		Assert.Equal("Gp1", Application.loadedLevelName);
	}

	[Fact]
	public void LockedSetSixStaysLockedUntilItsPurchaseGoesThrough()
	{
		Selection();
		Click(GameObject.Find("set6"));
		Assert.True(Logged("GoogleIAB.purchaseProduct " + AdNetworkID_Android.IAP_UNLOCK_CAR_SET));
		Assert.Equal(0, PlayerPrefs.GetInt("set6"));
		Assert.NotNull(GameObject.Find("lock"));
		Assert.Null(Application.loadedLevelName);

		GoogleIAB.paidInTests.Add(AdNetworkID_Android.IAP_UNLOCK_CAR_SET);
		Click(GameObject.Find("set6"));
		Assert.Equal(1, PlayerPrefs.GetInt("set6"));
		// Buying the car set is expected to remove ads too: showAds becomes 1 and AdMob stops.
		Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
		Assert.False(AdMob.started);
		Assert.Null(GameObject.Find("lock"));
		// Once unlocked, set six is expected to load the story like a free set.
		Click(GameObject.Find("set6"));
		Assert.Equal(6, PlayerPrefs.GetInt("set"));
		Assert.Equal("Gp1", Application.loadedLevelName);
	}

	/// <summary>
	/// Each row gives the sku the inventory owns, then the expected set6 and showAds. The test sku
	/// counts as the car set, remove_ads sets only showAds, and the empty row expects nothing
	/// restored.
	/// </summary>
	[Theory]
	[InlineData(AdNetworkID_Android.IAP_UNLOCK_CAR_SET, 1, 1)]
	[InlineData(AdNetworkID_Android.IAP_TEST_PURCHASED, 1, 1)]
	[InlineData(AdNetworkID_Android.IAP_REMOVE_ADS, 0, 1)]
	[InlineData("", 0, 0)]
	public void StartRestoresWhatTheInventoryOwns(string owned, int set6, int showAds)
	{
		// Added before Selection, so the inventory query made while the scene starts lists it
		// among the purchases.
		GoogleIAB.paidInTests.Add(owned);
		Selection();
		Assert.Equal(set6, PlayerPrefs.GetInt("set6"));
		Assert.Equal(showAds, PlayerPrefs.GetInt("showAds"));
		// AdMob is expected started exactly when ads are not removed.
		Assert.Equal(showAds == 0, AdMob.started);
	}

	[Fact]
	public void InternetIsConnectedOverACarrierOrALocalNetwork()
	{
		StoreScript store = Selection().GetComponent<StoreScript>();
		// internetReachability is a plain static that Engine.Reset leaves alone, so each value
		// holds until it is set again.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(store.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(store.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True(store.isInternetConnected());
	}

	[Fact]
	public void TheTickFollowsThePickAndLevelTwoNeedsAPickWithSetSixBought()
	{
		CharactersPref pick = Make("character", typeof(AudioSource), typeof(CharactersPref)).GetComponent<CharactersPref>();
		pick.tick = Hidden("tick");
		// No frame has run yet, so these clicks reach the scripts before any Start; only
		// OnMouseDown and OnMouseUp are sent.
		pick.transform.position = new Vector3(1, 2, 0);
		levelload levelTwo = Make("next", typeof(AudioSource), typeof(levelload)).GetComponent<levelload>();
		levelTwo.level = 2;
		levelload levelThree = Make("other", typeof(AudioSource), typeof(levelload)).GetComponent<levelload>();
		levelThree.level = 3;

		Click(pick.gameObject);
		Assert.True(pick.tick.activeSelf);
		// Worked example: a pick at (1, 2) is expected to put the tick at (1.37, 1.49). Vector3
		// equality is exact here, so the floats must match bit for bit.
		Assert.Equal(new Vector3(1 + 0.37f, 2 - 0.51f, 0), pick.tick.transform.position);
		Click(levelTwo.gameObject);
		// Level two is expected to load nothing while set six is unpaid.
		Assert.False(Logged("Application.LoadLevel 2"));

		GoogleIAB.paidInTests.Add(AdNetworkID_Android.IAP_UNLOCK_CAR_SET);
		// Selection is built into the same scene, so its two frames also run the pick and level
		// scripts' Start and Update for the first time.
		Selection();
		Click(pick.gameObject);
		Click(levelTwo.gameObject);
		Assert.Equal(2, Application.loadedLevel);
		// tickss is static and is expected back at 0 once level two loads; SceneTest also zeroes
		// it before each test.
		Assert.Equal(0, CharactersPref.tickss);
		Click(levelThree.gameObject);
		// Level three is expected to load without the set-six condition.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheStoryShowsTheChosenCharacterAndTheDoorLeadsToTheSalon()
	{
		PlayerPrefs.SetInt("set", 4);
		gp1bg story = Make("story", typeof(AudioSource), typeof(gp1bg)).GetComponent<gp1bg>();
		GameObject[] c = { Make("c1"), Make("c2"), Make("c3"), Make("c4"), Make("c5"), Make("c6") };
		story.C1 = c[0]; story.C2 = c[1]; story.C3 = c[2]; story.C4 = c[3]; story.C5 = c[4]; story.C6 = c[5];
		storybg door = Tool<storybg>("door");
		door.doorchange = new Sprite();
		dooropen opener = Tool<dooropen>("opener");
		opener.lady = Hidden("lady");

		Engine.Step();
		// With set 4 saved, only the fourth object is expected to remain active after the first
		// frame.
		Assert.Equal(new[] { false, false, false, true, false, false }, System.Array.ConvertAll(c, g => g.activeSelf));
		// Frames(2.5f) runs 81 frames: t takes 0, 1/32, and so on up to exactly 2.5, since 1/32
		// adds up without rounding.
		Frames(2.5f);
		Assert.Null(Application.loadedLevelName);
		Click(door.gameObject);
		// Assert.Same: the renderer must hold the very Sprite assigned to doorchange, not a copy.
		Assert.Same(door.doorchange, door.GetComponent<SpriteRenderer>().sprite);
		Click(opener.gameObject);
		Assert.True(opener.lady.activeSelf);
		// Frames(1.5f) runs 49 frames and Frames(0.5f) 17 more, so Gp2 is expected to load after
		// the 49th and by the 66th frame after the opener click.
		Frames(1.5f);
		Assert.Null(Application.loadedLevelName);
		Frames(0.5f);
		Assert.Equal("Gp2", Application.loadedLevelName);
	}

	static bgofgp2 Salon(int a)
	{
		// Made before the salon so its script can find it; the tests check whether it is still
		// active.
		Make("rateus");
		bgofgp2 salon = Make("salon", typeof(AudioSource), typeof(bgofgp2)).GetComponent<bgofgp2>();
		salon.a = a;
		// Seven slots, so set numbers 1 to 6 index directly; slot 0 stays null.
		salon.character1 = new GameObject[7];
		for (int set = 1; set <= 6; set++) salon.character1[set] = Make("character" + set);
		// One frame runs the salon's Start and Update.
		Engine.Step();
		return salon;
	}

	[Fact]
	public void TheSalonKeepsTheChosenCharacterAndLoadsTheAlertUnlessAdsAreRemoved()
	{
		PlayerPrefs.SetInt("set", 2);
		bgofgp2 salon = Salon(1);
		Assert.True(salon.audio.isPlaying);
		Assert.Equal(new[] { true, false }, new[] { salon.character1[2].activeSelf, salon.character1[5].activeSelf });
		Assert.True(Logged("LeadBoltWrapper.LoadAlert"));
		Assert.NotNull(GameObject.Find("rateus"));
		// Reset clears the log and PlayerPrefs, so the second salon has only showAds set and the
		// log holds only its own lines.
		Engine.Reset();
		PlayerPrefs.SetInt("showAds", 1);
		Salon(1);
		Assert.False(Logged("LeadBoltWrapper.LoadAlert"));
	}

	[Fact]
	public void OnceRatedAndWithAdsRemovedTheSalonHidesRateUsAndShowsNoAd()
	{
		PlayerPrefs.SetInt("ratuss", 2);
		PlayerPrefs.SetInt("showAds", 1);
		Salon(3);
		Assert.Null(GameObject.Find("rateus"));
		Assert.False(Logged("AdMob.showInterstitial"));
		Engine.Reset();
		// After Reset, ratuss and showAds are gone, so the same salon is expected to keep rateus
		// and show an interstitial.
		Salon(3);
		Assert.NotNull(GameObject.Find("rateus"));
		Assert.True(Logged("AdMob.showInterstitial"));
	}
}
