using UnityEngine;

/// <summary>
/// Toggles steamer on press using the static a, shared by all instances. At 0 it shows steamer,
/// plays a sound and sets a to 2, and at 2 it stops the sound, hides steamer and sets a to 0.
/// </summary>
public class steamers : MonoBehaviour
{
	public Sprite steamon;
	public Sprite steamof;
	public static int a;
	public GameObject steamer;
	
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseDown()
	{
		if(a == 0)
		{
			if(SoundButton.musicon){
		audio.Play();
			}
			a=2;
			GetComponent<SpriteRenderer>().sprite = steamof;
			steamer.SetActive(true);
		}
	
		else if(a == 2)
		{
			gameObject.audio.Stop();
			a=0;
			GetComponent<SpriteRenderer>().sprite = steamon;
			steamer.SetActive(false);
		}
	}
}
