using UnityEngine;

/// <summary>
/// On press, hides rateU, stores "ratuss" as 2 so bgofgp2 later hides the rate button, plays
/// sounds, opens the store page and starts a short timer.
/// </summary>
public class likeIt : MonoBehaviour
{
public GameObject liket;
public GameObject rateU;
public float clock_timer;
public float minutes;
public float seconds;
public bool r;

	
	// Update is called once per frame
	void Update ()
	{
		if(r)
		{
			clock_timer +=Time.deltaTime;
			if(seconds<5){
				// Rounds elapsed time to whole seconds, and once it reads 4, r turns off and the
				// timer stops advancing.
				seconds = Mathf.RoundToInt(clock_timer % 60);
				if(seconds ==4){
					r=false;
				}
			}
		}
	}
	
	void OnMouseDown()
	{
		if(SoundButton.musicon){
		audio.Play();	
		}
		rateU.SetActive(false);
		r =true;
		liket.audio.Play();
		PlayerPrefs.SetInt("ratuss",2);
		Debug.Log("hey");
		PlayerPrefs.Save();
		Application.OpenURL("market://details?id=com.example.spasalon");
	
	}
}
