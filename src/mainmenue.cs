/*
 * Chooses the ad setup from the "showAds" preference on load, then shows the yellow or brown sound
 * and music objects from static flags and plays the menu audio when the music flag is set.
 */
using UnityEngine;

public class mainmenue : MonoBehaviour  
{
	public GameObject musicBrown, musicyellow, soundBrown, soundyellow,mainMenu;
	void Awake()
	{
		// GetInt returns 0 for a missing key, so a first run loads the ad networks.
		if (PlayerPrefs.GetInt ("showAds") == 1) {
						AdMob.StopAdMob ();
		}
		if (PlayerPrefs.GetInt ("showAds") != 1) {
						AdNetworkID_Android.LoadAdNetworks ();
						Debug.Log ("awake");
				}
	}
	void Start ()  
	{
		if(MusicButton.background)
		{
			mainMenu.audio.Play();
		}
		// Exactly one object of each pair stays active: yellow when the flag is set, brown
		// otherwise.
		if (SoundButton.musicon) {
						soundBrown.SetActive (false);
						soundyellow.SetActive (true);
				} else {
						soundBrown.SetActive (true);
						soundyellow.SetActive (false);
				}
				if(MusicButton.background)
		{
			musicBrown.SetActive(false);
			musicyellow.SetActive(true);
			mainMenu.audio.Play();
		}
		else
		{
			musicBrown.SetActive(true);
			musicyellow.SetActive(false);
			  Debug.Log("in else parttt");
		}

	}
}
