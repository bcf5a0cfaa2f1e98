using UnityEngine;

/// <summary>
/// On press, plays a sound, marks itself locked if its "set" key is 0 or missing, and raises
/// CarSetClickEvent with simpleCarSet for CarSelectionBackground.
/// </summary>
public class Set1 : MonoBehaviour {
	
	public event System.Action<int> CarSetClickEvent;
	public bool isLocked;
	public int simpleCarSet=1;
		
	void OnMouseDown ()
	{
		if(SoundButton.musicon){
		audio.Play();
		}
		if(PlayerPrefs.GetInt("set" + ( simpleCarSet ), 0) == 0){
			isLocked = true;
		}
		
		if(CarSetClickEvent != null){
			CarSetClickEvent(simpleCarSet);
		}
	}
	
}
