using UnityEngine;

/// <summary>
/// The counterpart of MusicButton. Unless the exit dialog is open, it shows the on icon, sets
/// background back to true and plays music's audio.
/// </summary>
public class MusicOn : MonoBehaviour
{
	
	public GameObject music1;
	public GameObject music2;
	public GameObject music;

	void OnMouseDown ()
	{
		if(ExitButton.stop == 0){
		music1.SetActive(true);
		music2.SetActive(false);
		MusicButton.background = true;
		music.audio.Play();}
	}
}
