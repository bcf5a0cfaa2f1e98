/*
 * Drives a draggable sponge that follows the mouse while held and snaps back to "p1" when
 * released. Each "s"-tagged contact raises the shared amount and spawns a bubble near the cursor.
 * At 150 it plays the effect, activates shower and hides itself, leaving amount for showers mode 0
 * to count down.
 */
using UnityEngine;
using System.Collections;

public class sponges : MonoBehaviour {
	public GameObject[] bubbles;
	/// <summary>
	/// Static and shared with showers, which decrements it on "tis" contacts.
	/// </summary>
	public static int amount=0;
	public GameObject shower;
	public static int stop;
	private float x,y;
	public float m;
	private int soundCooldown;
	private float bubbleOffset= 0.02f,a=-2f;

	void Start () {
	
	}
	void OnMouseUp()
	{
		GameObject.Find ("rig").renderer.sortingOrder = 5;	
		gameObject.renderer.sortingOrder = 20;
		gameObject.transform.position = GameObject.Find("p1").transform.position;
	}

	
	void Update () {
		x = Input.mousePosition.x;
		y = Input.mousePosition.y;

	}
	void OnMouseDown()
	{
			GameObject.Find ("rig").renderer.sortingOrder = 25;	
			gameObject.renderer.sortingOrder = 20;
		// Because stop is static, only the first press on any sponge stops the animation.
		if (stop == 0)
			{
				gameObject.animation.Stop ();
				stop = 1;
		}
	}
	void OnMouseDrag () 
	{
		
		transform.position = Camera.main.ScreenToWorldPoint( new Vector3(x,y,2f));
	}
	IEnumerator ClearSoundCooldown() {
		
		yield return new WaitForSeconds(2);
		soundCooldown = 0;
	}
	
	void OnTriggerEnter2D (Collider2D other)
		
	{
		// The sponge sound plays at most once every 2 seconds.
		if(soundCooldown==0 && other.gameObject.tag == "tyr1")
		{
			Debug.Log ("heu");
			if(SoundButton.musicon)
			{
				gameObject.audio.Play();
			}
			// Any nonzero value blocks this branch until ClearSoundCooldown resets it; 25 has no
			// other meaning.
			soundCooldown=25;
			StartCoroutine(ClearSoundCooldown());
		}

		if(other.gameObject.tag =="s")
		{
			amount++;
			// The bubble spawns at the cached mouse point offset by 0.02 screen pixels, 2 units in
			// front of the camera.
			Instantiate(bubbles[0],Camera.main.ScreenToWorldPoint( new Vector3(x+bubbleOffset,y+bubbleOffset,2f)),transform.rotation);

			if(amount==150)
			{
				GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
				GameObject.Find ("Particle Systems").particleSystem.Play();
				shower.SetActive (true);
				gameObject.SetActive (false);
			}
		}
	}
}
