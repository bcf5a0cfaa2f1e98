/*
 * Lets the player drag this object over an arm sprite and stamps depth-mask copies wherever the
 * drag point falls inside that sprite's bounds. A press looks up the scene objects and sets their
 * drawing order, caches the arm sprite and the mask prefab, and records the grab offset. Drags
 * then move the object and stamp marks. Press, drag and release each raise an event for outside
 * listeners, and the drag sound is rate-limited by a cooldown that a coroutine clears.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class maskedobject : MonoBehaviour
{
	private int soundCooldown ;
		
		public static int darkblue = 0 ;


		Vector3 screenPoint;
		Vector3 offset;
	
		
		GameObject depthMask ;
		
		GameObject maskObject ;
		tk2dClippedSprite _smask ;
		
		
		public event System.Action ActionDownEvent;
		public event System.Action ActionMoveEvent;
		public event System.Action ActionUpEvent;
		
		public void destroyChilds ()
		{
				// Destroy is deferred to the end of the frame, so child indices stay stable while
				// this loop runs.
				int childCount = GameObject.Find ("MaskObject").transform.childCount ;
				print ("MASK COUNTER IS " + childCount) ;
				if (childCount != 0) {
						for (int i = 0; i < childCount; i++) {
		
								GameObject.Destroy (GameObject.Find ("MaskObject").transform.GetChild (i).gameObject);
						}
				}
		}
		
		
		
		/// <summary>
		/// Resets the cooldown one second after a drag sound starts.
		/// </summary>
		IEnumerator ClearSoundCooldown ( )
		{
				yield return new WaitForSeconds (1f);
				soundCooldown= 0;
		}
		
		
		void OnMouseDown ()
		{
				// Puts the bubbles below the arm; both objects must exist in the scene, or Find
				// returns null and this throws.
				GameObject.Find ("Bubles").transform.renderer.sortingOrder = 2;
				GameObject.Find ("arm2").transform.renderer.sortingOrder = 8;
				maskObject = GameObject.Find ("arm2");	
				_smask = maskObject.GetComponent<tk2dClippedSprite> ();
		
				depthMask = GameObject.Find ("DepthMask");
				// The offset keeps the grab point fixed relative to the object. For example, with
				// the object at x=1 and a click at x=0.5, the offset is 0.5, so moving the cursor
				// to x=2 places the object at x=2.5.
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				Screen.showCursor = false;
                // The events are null when no handlers are attached.
                if (ActionDownEvent != null)
                    ActionDownEvent();
				
		}
	
	
	

		
		void OnMouseDrag ()
		{
				// The cooldown stays nonzero until the coroutine clears it, so the drag
				// sound plays at most once per second.
				if (soundCooldown == 0) {
						if (SoundButton.musicon) {
								GetComponent<AudioSource>().Play ();		
						}
						soundCooldown = 25;
						StartCoroutine (ClearSoundCooldown ());
						
				}
		

				Vector3 pos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPos = Camera.main.ScreenToWorldPoint (pos) + offset;
		
		
				
				transform.position = curPos;

				// The bounds checks are strict, so a point exactly on an edge of the arm sprite
				// stamps nothing.
				if (curPos.x > _smask.GetBounds ().min.x) {
						if (curPos.x < _smask.GetBounds ().max.x) {
								if (curPos.y > _smask.GetBounds ().min.y) {
										if (curPos.y < _smask.GetBounds ().max.y) {
												// Each stamp is a copy of the DepthMask object
												// placed at z=0 at the drag point.
												GameObject go = Instantiate (depthMask, new Vector3 (curPos.x, curPos.y, 0.0f), Quaternion.identity) as GameObject;

														go.transform.parent = GameObject.Find ("abs").transform;

                                                // Move listeners run only when a mark is stamped,
                                                // not on every drag frame.
                                                if (ActionMoveEvent != null)
                                                    ActionMoveEvent();
                                                    

										}
								}
						}
				}
		} 

		    
		void OnMouseUp ()
		{
				// Shows the cursor again, since the press hid it.
				Screen.showCursor = true;
            if (ActionUpEvent != null)
                ActionUpEvent();
		   }
		
}
