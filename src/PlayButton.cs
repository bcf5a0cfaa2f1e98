using UnityEngine;

/// <summary>
/// When no exit dialog is open, plays a click sound if sound is on, shows the pressed sprite and
/// loads the selection scene.
/// </summary>
public class PlayButton : MonoBehaviour
{
	public Sprite playButton; 
	public GameObject playMusic;
	
	void Start ()
	{
		Debug.Log("started");
	}
	
	void OnMouseDown()
	{if(ExitButton.stop == 0){
	if(SoundButton.musicon){
		audio.Play();}
		Debug.Log ("On Mouse Over Event");
		GetComponent<SpriteRenderer>().sprite = playButton;
		Application.LoadLevel("SelectionScene");
	}
}
}
