using UnityEngine;

/// <summary>
/// Unless the exit dialog is open, sets musicon back to true and swaps the icon.
/// </summary>
public class SoundOn : MonoBehaviour {
	
	public GameObject music1;
	public GameObject music2;
	void OnMouseDown ()
	{if(ExitButton.stop == 0){
	music1.SetActive(true);
	music2.SetActive(false);
	SoundButton.musicon = true;
	}
	}
}
