/*
 * Lets the player drag this object over an arm sprite and stamps depth-mask copies inside the
 * sprite's bounds, parenting them under "MaskObject". A press plays the sound, sets the drawing
 * order of the scene objects, caches the arm sprite and the mask prefab, and stores the grab
 * offset. Press, drag and release each raise an event.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class soaped : MonoBehaviour
{		
		public static int sop = 0 ;


		Vector3 screenPoint;
		Vector3 offset;

		

		GameObject depthMask ;
		
		GameObject maskObject ;
		tk2dClippedSprite _smask ;
		
		
         public event System.Action ActionDownEvent;
        public event System.Action ActionMoveEvent;
        public event System.Action ActionUpEvent;

		/// <summary>
		/// Each pass calls Find again. Destruction happens at the end of the frame, so indices stay
		/// valid.
		/// </summary>
		public void destroyChilds ()
		{
				int childCount = GameObject.Find ("MaskObject").transform.childCount ;
				print ("MASK COUNTER IS " + childCount) ;
				if (childCount != 0) {
						for (int i = 0; i < childCount; i++) {
		
								GameObject.Destroy (GameObject.Find ("MaskObject").transform.GetChild (i).gameObject);
						}
				}
		}
		
		void OnMouseDown ()
		{
				if (SoundButton.musicon) {
						GetComponent<AudioSource>().Play ();		
				}
		
				// Puts the bubbles below the arm and the button above it.
				GameObject.Find ("Bubles").transform.renderer.sortingOrder = 3;
				GameObject.Find ("Sprite_Button").transform.renderer.sortingOrder = 9;
				GameObject.Find ("arm2").transform.renderer.sortingOrder = 8;
				maskObject = GameObject.Find ("arm2");	
				_smask = maskObject.GetComponent<tk2dClippedSprite> ();
		
				depthMask = GameObject.Find ("DepthMask");
				// The offset keeps the object at the same position relative to the cursor as when
				// it was grabbed.
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				Screen.showCursor = false;
                if (ActionDownEvent != null)
                    ActionDownEvent();
		
		}
	
	
	
		
		void OnMouseDrag ()
		{

				Vector3 pos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPos = Camera.main.ScreenToWorldPoint (pos) + offset;
				
				transform.position = curPos;
				
				// The strict bounds checks stop stamping on or outside the sprite's edges.
				if (curPos.x > _smask.GetBounds ().min.x) {
						if (curPos.x < _smask.GetBounds ().max.x) {
								if (curPos.y > _smask.GetBounds ().min.y) {
										if (curPos.y < _smask.GetBounds ().max.y) {
												GameObject go = Instantiate (depthMask, new Vector3 (curPos.x, curPos.y, 0.0f), Quaternion.identity) as GameObject;

                                                    // Marks go under "MaskObject", the same parent that
                                                    // destroyChilds clears.
                                                    go.transform.parent = GameObject.Find("MaskObject").transform;
										}
								}
						}
				}
                // Unlike the stamping, the move event fires on every drag frame, whether inside
                // the bounds or not.
                if (ActionMoveEvent != null)
                    ActionMoveEvent();
		}
		
		
		
		void OnMouseUp ()
		{
				Screen.showCursor = true;
         
            if (ActionUpEvent != null)
                ActionUpEvent();
				
		} 
		
}
