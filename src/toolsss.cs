/*
 * Pressing the object plays a sound, activates tools, hides "blackheads" when val is 1, lowers
 * "rig" unless val is 5, then hides itself.
 */
using UnityEngine;

public class toolsss : MonoBehaviour {
	public GameObject tools;
	public int val;
	void Start () {
	
	}

	
	void Update () {
	
	}
	void OnMouseDown()
	{
			if(SoundButton.musicon)
			{
				GameObject.Find("toolsound").audio.Play();
			}
			tools.SetActive (true);
			if(val == 1)
				GameObject.Find("blackheads").SetActive(false);
			if(val != 5)
		GameObject.Find ("rig").renderer.sortingOrder = 3;
			
		gameObject.SetActive (false);
		
	}
}
