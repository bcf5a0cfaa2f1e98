/*
 * Drives one draggable tool whose behaviour is chosen by the per-instance `value`: 0 wipes "tis"
 * objects, 1 removes pimples, 2 animates pores while held, 3 removes hair, 4 stays put and reacts
 * to "air" hits, and 5 shows a particle while pressed. Update clamps the position and caches the
 * mouse, OnMouseDrag moves the tool to that cached point, and OnMouseUp snaps most modes back to
 * "p1". Finishing a step plays the "Particle Systems" effect, activates the next tool object and
 * usually deactivates this one. The static `start` is shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class showers : MonoBehaviour {
	public GameObject waterdrops,tissue,trimmer;
	private float a=-2f;
	/// <summary>
	/// Selects which branch of each handler runs. The code tests 0 to 5, and 4 also turns off
	/// clamping and dragging.
	/// </summary>
	public int value;
	public GameObject facepowder;
	/// <summary>
	/// Counts hits in modes 1, 3 and 4. Mode 1 finishes at 3 pimples, and modes 3 and 4 finish at 2
	/// hits.
	/// </summary>
	private int count;
	public GameObject next;
	/// <summary>
	/// Zero until the first press, so the object's own animation is stopped only on that first
	/// press.
	/// </summary>
	private int stop;
	public GameObject Creams,ointment;
	private int p1,p2,p3,pimple;
	private float x,y;
	public GameObject spray;
	/// <summary>
	/// Shared by all instances and reset to 0 by each Start. Mode 1 writes 1 to 3 into it, and mode
	/// 2 replays the pore animations only while it is 0.
	/// </summary>
	public static int start=0;
	public float m;
	public GameObject particle;

	void Start ()
	{
		start = 0;
		if(value == 3 || value ==0)
		{
			if(SoundButton.musicon)
			{
				gameObject.audio.Play();
			}
		}
	}
	
	void Update () {
		if(value!=4)
		{
			
			// Keeps the tool inside x in [-4.3, 4.3] and y in [-2.7, 2.7]; for example, x = 5
			// becomes 4.3. A drag can move it out for one frame before this pulls it back.
			if(transform.position.x <= -4.3f)
				transform.position = new Vector2(-4.3f,transform.position.y);
			else if(transform.position.x >= 4.3f)
				transform.position = new Vector2(4.3f,transform.position.y);
			
			if(transform.position.y <= -2.7f)
				transform.position = new Vector2(transform.position.x,-2.7f);
			else if(transform.position.y >= 2.7f)
				transform.position = new Vector2(transform.position.x,2.7f);
			
			// Caches the screen position for OnMouseDrag. It is not updated in mode 4, but
			// dragging does nothing there anyway.
			x = Input.mousePosition.x;
			y = Input.mousePosition.y;
		}
		
	}
	/// <summary>
	/// Started by mode 4 after its second "air" hit. It waits 2 seconds, then shows facepowder and
	/// hides "ointment_032" by name while leaving this object active.
	/// </summary>
	IEnumerator FinishCream() {
		
		yield return new WaitForSeconds(2);
		GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
		GameObject.Find ("Particle Systems").particleSystem.Play();
		facepowder.SetActive (true);

		GameObject.Find ("ointment_032").SetActive (false);
		
	}
	
	/// <summary>
	/// Started by mode 3 after its second hair. After 2 seconds it activates ointment and
	/// deactivates this tool.
	/// </summary>
	IEnumerator FinishTrimmer() {
		
		yield return new WaitForSeconds(2);
		GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
		GameObject.Find ("Particle Systems").particleSystem.Play();
		ointment.SetActive (true);
		
		gameObject.SetActive (false);
		
	}
	void OnMouseDown()
	{
		// While the tool is pressed, "rig" is drawn above it (20 against 5); OnMouseUp swaps the
		// two orders back.
		GameObject.Find ("rig").renderer.sortingOrder = 20;
		gameObject.renderer.sortingOrder = 5;
		if(value == 0)
		{
			GameObject.Find ("Particle System").renderer.sortingOrder = 15;
		}

		if (stop == 0) {
			gameObject.animation.Stop ();
			stop = 5;
		}
		if (value == 5)
		{
			particle.SetActive(true);
			if(SoundButton.musicon)
			{
				particle.audio.Play();
			}
		}
		// Resumes the animation of the pimple matching the removal count, so count 1 enables
		// pimple1. At count 0 no pimple animates.
		if(value ==1)
		{
			if(count==1)
				GameObject.Find ("pimple1").animation.enabled = true;
			
			if(count==2)
				GameObject.Find ("pimple2").animation.enabled = true;
			
			if(count==3)
				GameObject.Find ("pimple3").animation.enabled = true;
		}
		if(value == 2)
		{
			
			if(SoundButton.musicon)
			{
				gameObject.audio.Play();
			}
			// The six pore animations restart from the beginning only while the shared start is 0.
			// Later presses just re-enable them, so they continue from where OnMouseUp paused
			// them.
			if(start==0)
			{
				GameObject.Find("pore1").animation.Play();
				GameObject.Find("pore2").animation.Play();
				GameObject.Find("pore3").animation.Play();
				GameObject.Find("pore4").animation.Play();
				GameObject.Find("pore5").animation.Play();
				GameObject.Find("pore6").animation.Play();
				start = 5;
			}
			
			GameObject.Find("pore1").animation.enabled = true;
			GameObject.Find("pore2").animation.enabled = true;
			GameObject.Find("pore3").animation.enabled = true;
			GameObject.Find("pore4").animation.enabled = true;
			GameObject.Find("pore5").animation.enabled = true;
			GameObject.Find("pore6").animation.enabled = true;
			particle.SetActive(true);
			particle.renderer.sortingOrder = 10;
		}
	}
	void OnMouseUp()
	{
		GameObject.Find ("rig").renderer.sortingOrder = 5;
		gameObject.renderer.sortingOrder = 20;
		if(value == 5)
		{
			particle.SetActive (false);
		}
		// Modes 4 and 1 stay where they are released; every other mode returns to the "p1" marker.
		if(value!=4 && value!=1)
		{
			gameObject.transform.position = GameObject.Find("p1").transform.position;
			
		}
		
		if(value==1)
		{
			
			// The nested checks finish mode 1 only when pimple2, pimple3 and pimple1 have all
			// reached an x scale of exactly 0.
			if(GameObject.Find("pimple2").transform.localScale.x==0)
			{
				
				if(GameObject.Find("pimple3").transform.localScale.x==0)
				{
					
					if(GameObject.Find("pimple1").transform.localScale.x==0)
					{
						GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
						GameObject.Find ("Particle Systems").particleSystem.Play();
						spray.SetActive (true);
						
						gameObject.SetActive (false);  
					}
				}
				
			}
			
			// Pauses the pimple animation that OnMouseDown enabled for the same count.
			if(count==1)
				GameObject.Find ("pimple1").animation.enabled = false;
			
			if(count==2)
				GameObject.Find ("pimple2").animation.enabled = false;
			
			// A count of 3 also finishes here, as it does in OnTriggerEnter2D.
			if(count==3)
			{
				spray.SetActive (true);
				
				gameObject.SetActive (false);  
				GameObject.Find ("pimple3").animation.enabled = false;
			}
			
		}
		if(value==2)
		{
			
			if(SoundButton.musicon)
			{
				gameObject.audio.Stop();
			}
			GameObject.Find("pore1").animation.enabled = false;
			GameObject.Find("pore2").animation.enabled = false;
			GameObject.Find("pore3").animation.enabled = false;
			GameObject.Find("pore4").animation.enabled = false;
			GameObject.Find("pore5").animation.enabled = false;
			GameObject.Find("pore6").animation.enabled = false;
			
			// Mode 2 finishes only once pore6's x scale is exactly 0, so the pore animation must
			// end on that value.
			if(GameObject.Find("pore6").transform.localScale.x==0)
			{
				GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
				GameObject.Find ("Particle Systems").particleSystem.Play();
				trimmer.SetActive (true);
				
				gameObject.SetActive (false);  
			}
			Debug.Log (GameObject.Find("pore6").transform.localScale);
			particle.SetActive(false);
		}
		
	}
	void OnMouseDrag () 
	{
		// Converts the cached screen point at a depth of 2 world units in front of the main
		// camera.
		if(value!=4)
			transform.position = Camera.main.ScreenToWorldPoint( new Vector3(x,y,2f));

	}

	void OnTriggerEnter2D (Collider2D other)
		
	{
		// Counts down the total that sponges raised. After sponges stops at 150, it takes 150
		// "tis" contacts to reach 0 and finish.
		if(value == 0 && other.gameObject.tag=="tis")
					{
						sponges.amount--;
						Destroy(other.gameObject);
						
					if(sponges.amount==0)
						{
							GameObject.Find ("Particle Systems").renderer.sortingOrder = 30;
							GameObject.Find ("Particle Systems").particleSystem.Play();
							tissue.SetActive(true);
							waterdrops.SetActive (true);
							gameObject.SetActive (false);
						}
		
					}
		if(value==1)
		{
			if(other.gameObject.tag=="Pimple1")
			{
				// Each pimple hit adds one to count whichever pimple it was. Writing a nonzero
				// start also stops mode 2 from replaying its pore animations.
				count ++;
				if(SoundButton.musicon)
					
				{
					
					GameObject.Find ("pimplesound").audio.Play();
					
				}
				Destroy(other.gameObject);
				start = 1;
			}
			
			if(other.gameObject.tag=="Pimple2")
			{
				count ++;
				if(SoundButton.musicon)
					
				{
					
					GameObject.Find ("pimplesound").audio.Play();
					
				}
				
				Destroy(other.gameObject);
				start = 2;
			}
			
			if(other.gameObject.tag=="Pimple3")
			{
				count ++;
				if(SoundButton.musicon)
					
				{
					
					GameObject.Find ("pimplesound").audio.Play();
					
				}
				Destroy(other.gameObject);
				start = 3;
			}
			// The third pimple removed finishes mode 1 immediately, even without a mouse release.
			if(count==3)
			{
				spray.SetActive (true);
				
				gameObject.SetActive (false);
			}
			
		}
		
		// Each hair contact replays this tool's animation; the second one starts the delayed
		// finish.
		if(value== 3 && other.gameObject.tag=="hair")
		{
			gameObject.animation.Play();
			if(SoundButton.musicon)
			{
				GameObject.Find ("hair33").audio.Play();
			}
			Destroy (other.gameObject);
			count ++;
			
			
			if(count==2)
			{
				StartCoroutine(FinishTrimmer());
			}
			
		}
		
		// Every "air" hit shows Creams and replays its animation. Only the hit that makes count
		// equal 2 starts FinishCream, so later hits do not restart it.
		if(value==4 && other.gameObject.tag=="air")
		{
			if(SoundButton.musicon)
				
			{
				
				GameObject.Find ("mark_033").audio.Play();
				
			}
			
			Destroy (other.gameObject);
			count ++;
			
			Creams.SetActive (true);
			Creams.animation.Play();
			
			if(count==2)
			{
				StartCoroutine(FinishCream());
			}
			
		}
		
		// In mode 5, contact with any collider activates next.
		if (value == 5)
		{
			next.SetActive(true);
		}
		
	}
}
