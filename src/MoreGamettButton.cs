/*
 * When no exit dialog is open, plays a click sound, shows the pressed sprite and opens a store
 * search page. Release restores the other sprite.
 */
using UnityEngine;

public class MoreGamettButton : MonoBehaviour
{
public Sprite playButton; 
public Sprite playButton1;
void OnMouseUp()
	{
	GetComponent<SpriteRenderer>().sprite = playButton1;
	}
	void OnMouseDown()
	{if(ExitButton.stop == 0){
	if(SoundButton.musicon){audio.Play();}	
		Debug.Log ("On Mouse Over Event");
		GetComponent<SpriteRenderer>().sprite = playButton;
		Application.OpenURL("market://search?q=pub:Example Publisher");
	}
	}
}
