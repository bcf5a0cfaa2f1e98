using UnityEngine;

/// <summary>
/// Unless the exit dialog is open, clears the static background flag that scene scripts check
/// before playing music, stops bg's audio and swaps the music icon.
/// </summary>
public class MusicButton : MonoBehaviour
{
	public GameObject music1;
	public GameObject music2;
	public GameObject bg;
	
	public static bool background = true;
	void OnMouseDown ()
	{
		if(ExitButton.stop == 0){
		if(background) {
		background = false;
		bg.audio.Stop();
		}
		music2.SetActive(true);music1.SetActive(false);}
	}
}
