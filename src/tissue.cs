/*
 * Counts "Player"-tagged objects the tissue touches and hides each one. On the sixth, it plays
 * particles, shows the blackhead, and hides the towel tools and itself.
 */
using UnityEngine;

public class tissue : MonoBehaviour {
	
		int value;
		
		
		
		
		public GameObject blackhead;
		
		void OnMouseUp(){
				GameObject.Find("rig").renderer.sortingOrder = 5;
				gameObject.renderer.sortingOrder = 20;
		
		}
		
		void OnMouseDown() {
				
				
				// While the tissue is held, the rig draws above it; releasing it restores the
				// tissue above the rig.
				GameObject.Find("rig").renderer.sortingOrder = 25;
				gameObject.renderer.sortingOrder = 6;
		
				
		
		}
		
		void  OnTriggerEnter2D(Collider2D other) {
				
				if (other.gameObject.tag == "Player") {
					if (SoundButton.musicon)
					{
					GetComponent<AudioSource>().Play();
					}
						// The count belongs to this instance and is never reset.
						value++;
						other.gameObject.SetActive(false);
						if(value == 6)
				{
						GameObject.Find("Particle Systems").renderer.sortingOrder = 30;
						GameObject.Find("Particle Systems").particleSystem.Play();
						blackhead.SetActive(true);
							GameObject.Find("towel_tools").SetActive(false);
							gameObject.SetActive(false);
				}
				}
		}
		
}
