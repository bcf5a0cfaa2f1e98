/*
 * Builds the main menu through MainMenu.Build and checks what each button click changes. The
 * checks cover the button scripts' static flags, which objects Find still sees, saved PlayerPrefs,
 * and the lines logged for ads, purchases, URLs, mail and quitting. SceneTest's constructor gives
 * each test a fresh scene and launch-time statics. A test that needs other starting values sets
 * them before OpenMenu. Clicks send OnMouseDown then OnMouseUp with no frame between, so a level
 * load shows in loadedLevelName while the menu objects are still in the scene.
 */
using UnityEngine;
using Prime31;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// The clips the exit dialog is expected to stop and No to restart; the other buttons' clips
	/// are not checked.
	/// </summary>
	static readonly string[] animated = { "exit-1_03", "mm_feedback", "more-apps-1_03", "play-1_03", "Logo" };

	static void OpenMenu()
	{
		MainMenu.Build();
		// One frame runs every Start and Update, so the asserts see the menu as first shown.
		Engine.Step();
	}

	[Fact]
	public void MenuOpensWithAdsAndMusicAndShowsTheButtonsState()
	{
		// Overrides SceneTest's true before the menu starts. The asserts then expect sound-brown
		// (SoundOn) shown and sound-yellow hidden, while music keeps true and shows music-yellow.
		SoundButton.musicon = false;
		OpenMenu();
		Assert.True(AdMob.started);
		Assert.True(GameObject.Find("menu music").audio.isPlaying);
		Assert.NotNull(GameObject.Find("music-yellow"));
		Assert.Null(GameObject.Find("music-brown"));
		Assert.NotNull(GameObject.Find("sound-brown"));
		Assert.Null(GameObject.Find("sound-yellow"));
	}

	[Fact]
	public void MenuWithAdsRemovedStopsAdMobAndHidesRemoveAds()
	{
		PlayerPrefs.SetInt("showAds", 1);
		MusicButton.background = false;
		// Set true first, so the assert shows the menu stopping AdMob rather than merely never
		// starting it.
		AdMob.started = true;
		OpenMenu();
		Assert.False(AdMob.started);
		Assert.False(GameObject.Find("menu music").audio.isPlaying);
		Assert.NotNull(GameObject.Find("music-brown"));
		Assert.Null(GameObject.Find("music-yellow"));
		// A null from Find means the object is inactive or already out of the scene.
		Assert.Null(GameObject.Find("removeAds"));
	}

	[Fact]
	public void PlayClicksAndLoadsTheSelectionScene()
	{
		OpenMenu();
		GameObject play = GameObject.Find("play-1_03");
		Click(play);
		Assert.True(play.audio.isPlaying);
		Assert.Equal("play-2_03", play.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("SelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void ExitOpensTheDialogWhichStopsTheMenuAndNoClosesIt()
	{
		OpenMenu();
		Click(GameObject.Find("exit-1_03"));
		// stop is static and shared by every ExitButton, so it carries across the later clicks on
		// exit_no and exit_yes.
		Assert.Equal(1, ExitButton.stop);
		Assert.True(Logged("AdMob.showInterstitial"));
		Assert.NotNull(GameObject.Find("exit_03"));
		Assert.All(animated, name => Assert.False(GameObject.Find(name).animation.isPlaying));
		// While the dialog is open, play is expected to load nothing.
		Click(GameObject.Find("play-1_03"));
		Assert.Null(Application.loadedLevelName);

		Click(GameObject.Find("exit_no"));
		Assert.Equal(0, ExitButton.stop);
		Assert.Null(GameObject.Find("exit_03"));
		Assert.All(animated, name => Assert.True(GameObject.Find(name).animation.isPlaying));

		Click(GameObject.Find("exit-1_03"));
		// Find would reach exit_yes even with the dialog closed, since hiding exit_03 leaves its
		// children's own flags alone. Only the logged quit line is checked.
		Click(GameObject.Find("exit_yes"));
		Assert.True(Logged("Application.Quit"));
	}

	[Fact]
	public void FeedbackAsksTheMailPluginToSendAnEmail()
	{
		OpenMenu();
		Click(GameObject.Find("mm_feedback"));
		// The expected line is what AndroidJavaObject.Call logs: the class, the method and the
		// four constants joined by ", ".
		Assert.True(Logged("com.oas.emailcompose.EmailActivity.sendEmail(" + string.Join(", ", AdNetworkID_Android.EMAIL_SUBJECT,
			AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, AdNetworkID_Android.EMAIL_ID) + ")"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		OpenMenu();
		Click(GameObject.Find("more-apps-1_03"));
		Assert.True(Logged("Application.OpenURL market://search?q=pub:Example Publisher"));
	}

	[Fact]
	public void MusicOffStopsTheMusicAndOnPlaysItAgain()
	{
		OpenMenu();
		Click(GameObject.Find("music-yellow"));
		Assert.False(MusicButton.background);
		Assert.False(GameObject.Find("menu music").audio.isPlaying);
		Assert.Null(GameObject.Find("music-yellow"));

		Click(GameObject.Find("music-brown"));
		Assert.True(MusicButton.background);
		Assert.True(GameObject.Find("menu music").audio.isPlaying);
		Assert.Null(GameObject.Find("music-brown"));
	}

	[Fact]
	public void SoundOffSilencesTheClicksAndOnTurnsThemBack()
	{
		OpenMenu();
		GameObject sound = GameObject.Find("sound-yellow");
		// Started by hand, so the assert can see the sound-off click stop it.
		sound.audio.Play();
		Click(sound);
		Assert.False(SoundButton.musicon);
		Assert.False(sound.audio.isPlaying);
		Click(GameObject.Find("mm_feedback"));
		Assert.False(GameObject.Find("mm_feedback").audio.isPlaying);

		Click(GameObject.Find("sound-brown"));
		Assert.True(SoundButton.musicon);
		Assert.NotNull(GameObject.Find("sound-yellow"));
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilThePurchaseGoesThrough()
	{
		OpenMenu();
		Click(GameObject.Find("removeAds"));
		Assert.True(Logged("GoogleIAB.purchaseProduct " + AdNetworkID_Android.IAP_REMOVE_ADS));
		// purchaseProduct fails unless the sku is in paidInTests, so the saved flag stays 0 and
		// the button stays.
		Assert.Equal(0, PlayerPrefs.GetInt("showAds"));
		Assert.NotNull(GameObject.Find("removeAds"));

		// From here on, purchaseProduct of this sku succeeds and raises purchaseSucceededEvent.
		GoogleIAB.paidInTests.Add(AdNetworkID_Android.IAP_REMOVE_ADS);
		Click(GameObject.Find("removeAds"));
		// The tests take showAds 1 as ads removed: AdMob is stopped and the button is gone.
		Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
		Assert.False(AdMob.started);
		Assert.Null(GameObject.Find("removeAds"));
	}

	[Fact]
	public void LikeStoresTheRatingAndOpensTheStorePageAndLaterHidesTheDialog()
	{
		OpenMenu();
		Click(GameObject.Find("like"));
		Assert.Null(GameObject.Find("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ratuss"));
		Assert.True(Logged("Application.OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));

		// The like click hid rateus, so it is reached through likeLater's field and shown again
		// before later is tested.
		GameObject rateUs = GameObject.Find("later").GetComponent<likeLater>().rateUs;
		rateUs.SetActive(true);
		Click(GameObject.Find("later"));
		Assert.False(rateUs.activeSelf);
	}
}
