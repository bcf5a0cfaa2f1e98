using UnityEngine;

/// <summary>
/// Unless the exit dialog is open, clears musicon, which the click handlers check before playing
/// sounds, swaps the icon and stops musics' audio.
/// </summary>
public class SoundButton : MonoBehaviour
{
	public GameObject music1;
	public GameObject music2;
	public GameObject musics;
	public static bool musicon = true;
	void OnMouseDown ()
	{
		if(ExitButton.stop == 0){
	if(musicon) {music1.SetActive(false);
		music2.SetActive(true);
		musicon = false;
		Debug.Log("in stop");
		musics.audio.Stop();
	}
	}
	}
}
