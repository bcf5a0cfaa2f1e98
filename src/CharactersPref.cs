using UnityEngine;

/// <summary>
/// On press, plays a click sound and sets the static tickss to 6 when set 6 is unlocked, which
/// levelload requires for level 2. On release it moves the tick marker beside this object and shows
/// it.
/// </summary>
public class CharactersPref : MonoBehaviour {

public event System.Action<int> CarSetClickEvent;
public GameObject tick;
public static int tickss;

public int Char= 1;	
	void OnMouseDown ()
	{
		if(SoundButton.musicon){
			audio.Play();
		}
		if(PlayerPrefs.GetInt("set6")== 1){
		tickss = 6;
		}
	}
	
	void OnMouseUp()
	{
		tick.transform.position = new Vector3(transform.position.x + 0.37f, transform.position.y - 0.51f, 0);
		tick.SetActive (true);
	}
}
