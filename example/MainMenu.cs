// The host's part for the first scene: builds the main menu as the engine loads it, runs its frames,
// then clicks the objects named on the command line (default: the play button), a frame between clicks.
using System;
using UnityEngine;

public static class MainMenu
{
	/// <summary>
	/// Creates each object the menu scripts read and wires their fields together by hand.
	/// AddComponent runs a script's Awake and OnEnable at once, while the fields it needs are set
	/// only afterwards. Start waits for the first Engine.Step.
	/// </summary>
	public static void Build()
	{
		// Camera.main looks the camera up by this tag, so without it Camera.main gives null.
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		GameObject music = new GameObject("menu music", typeof(AudioSource));
		// The mainmenue script is attached before any button exists, so its Awake and OnEnable see
		// empty fields; the fields are filled below, before its Start.
		mainmenue menu = new GameObject("mainmenue").AddComponent<mainmenue>();
		MusicButton musicOff = Button<MusicButton>("music-yellow");
		MusicOn musicOn = Button<MusicOn>("music-brown");
		SoundButton soundOff = Button<SoundButton>("sound-yellow");
		SoundOn soundOn = Button<SoundOn>("sound-brown");
		// Chained assignments give one object to several fields: the menu, the music-off and the
		// music-on scripts all hold the same music object.
		menu.mainMenu = musicOff.bg = musicOn.music = music;
		menu.musicyellow = musicOff.music1 = musicOn.music1 = musicOff.gameObject;
		menu.musicBrown = musicOff.music2 = musicOn.music2 = musicOn.gameObject;
		// soundOff.musics also gets the sound-off button's own object, besides both sound scripts'
		// music1.
		menu.soundyellow = soundOff.music1 = soundOn.music1 = soundOff.musics = soundOff.gameObject;
		menu.soundBrown = soundOff.music2 = soundOn.music2 = soundOn.gameObject;

		// The pressed sprite; the tests expect its name on the button's SpriteRenderer after a
		// click.
		Button<PlayButton>("play-1_03").playButton = new Sprite { name = "play-2_03" };
		Button<FeedBackButton>("mm_feedback");
		Button<MoreGamettButton>("more-apps-1_03");
		// The logo has no script, only a playing clip, and the tests count it among the clips the
		// exit dialog stops.
		new GameObject("Logo", typeof(Animation)).animation.Play();
		ExitButton exit = Button<ExitButton>("exit-1_03");
		exit.value = 3;
		exit.exitdialogue = new GameObject("exit_03");
		// Parenting only links the transforms. GameObject.Find checks each object's own active
		// flag, so the answers stay findable while the dialog is hidden.
		Button<ExitButton>("exit_yes").transform.parent = exit.exitdialogue.transform;
		ExitButton no = Button<ExitButton>("exit_no");
		no.value = 2;
		no.transform.parent = exit.exitdialogue.transform;
		// Hidden last, after both answers are attached. SetActive changes only this object, so
		// exit_yes and exit_no stay active.
		exit.exitdialogue.SetActive(false);

		RemoveAdsButton removeAds = Button<RemoveAdsButton>("removeAds");
		removeAds.removeAds = removeAds.gameObject;
		// One rate-us object, shared by the like and later scripts.
		GameObject rateUs = new GameObject("rateus");
		likeIt like = Button<likeIt>("like");
		like.liket = like.gameObject;
		like.rateU = rateUs;
		likeLater later = Button<likeLater>("later");
		later.later = later.gameObject;
		later.rateUs = rateUs;
	}

	// A menu button: its script on a sprite with a click sound and the clip the scene plays from the start.
	static T Button<T>(string name) where T : Component
	{
		// The renderer, audio and clip are added before T, so T's Awake and OnEnable can already
		// reach them through GetComponent.
		GameObject button = new GameObject(name, typeof(SpriteRenderer), typeof(AudioSource), typeof(Animation));
		// Started before any Start runs, so the clip is already playing when the scene begins.
		button.animation.Play();
		return button.AddComponent<T>();
	}

	public static void Main(string[] args)
	{
		Build();
		// The first frame runs every Start and then every Update; the second frame gives each
		// script one more Update before the first report.
		Engine.Step();
		Engine.Step();
		PrintState();
		// With no arguments, only the play button is clicked. Each click is followed by one frame,
		// so Destroys and level loads queued by the click take effect before the report.
		foreach (string name in args.Length > 0 ? args : new[] { "play-1_03" })
		{
			// Find skips inactive objects, so a button hidden by an earlier click is reported as
			// absent rather than clicked.
			GameObject clicked = GameObject.Find(name);
			Console.WriteLine("> click " + name + (clicked == null ? ": no active object of that name" : ""));
			if (clicked != null)
			{
				// Down, then up, as a tap gives. Components without a handler for the message are
				// passed over.
				clicked.SendMessage("OnMouseDown");
				clicked.SendMessage("OnMouseUp");
			}
			Engine.Step();
			PrintState();
		}
	}

	static void PrintState()
	{
		GameObject music = GameObject.Find("menu music");
		// stop and musicon are static, so the line shows what any ExitButton or SoundButton last
		// set. The level stays "none" until LoadLevel(string) sets a name; LoadLevel(int) leaves
		// the name unset.
		Console.WriteLine("> exit dialog " + (ExitButton.stop == 1 ? "open" : "closed") + ", sound " + (SoundButton.musicon ? "on" : "off")
			+ ", music " + (music != null && music.audio.isPlaying ? "playing" : "silent") + ", level loaded: " + (Application.loadedLevelName ?? "none"));
	}
}
