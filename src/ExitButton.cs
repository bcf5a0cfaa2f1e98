using UnityEngine;

/// <summary>
/// The value field picks the button's role: 1 quits, 2 closes the exit dialog and restarts the menu
/// animations, and 3 opens it, halts those animations and shows an interstitial unless ads are off.
/// </summary>
public class ExitButton : MonoBehaviour
{

	public Sprite playButton; public Sprite playButton1;
	public GameObject exitdialogue;
	/// <summary>
	/// Shared with the other menu buttons, which ignore presses while this is 1, so only the exit
	/// dialog responds.
	/// </summary>
	public static int stop = 0;
	public int value = 1;

	void OnMouseUp()
	{GetComponent<SpriteRenderer>().sprite = playButton1;
	}
	
	
	void OnMouseDown()
	{
	GetComponent<SpriteRenderer>().sprite = playButton;
	if(SoundButton.musicon){audio.Play();}
		if(value == 1){
		Application.Quit();
		}
		if(value == 2){
			stop = 0;
			GameObject.Find("exit-1_03").animation.Play();
			GameObject.Find("mm_feedback").animation.Play();
			GameObject.Find("more-apps-1_03").animation.Play();
			GameObject.Find("play-1_03").animation.Play();
			GameObject.Find("Logo").animation.Play();
			GameObject.Find("exit_03").SetActive(false);

		}
		if(value == 3){
			stop = 1;
			if(PlayerPrefs.GetInt("showAds") != 1){
			AdMob.showInterstitial();
			}
			GameObject.Find("exit-1_03").animation.Stop();
			GameObject.Find("mm_feedback").animation.Stop();
			GameObject.Find("more-apps-1_03").animation.Stop();
			GameObject.Find("play-1_03").animation.Stop();
			GameObject.Find("Logo").animation.Stop();
			exitdialogue.SetActive(true);}
		Debug.Log ("On Mouse Over Event");
	}
	
}
