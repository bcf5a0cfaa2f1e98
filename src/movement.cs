/*
 * Moves this object to follow the cursor while dragged and destroys any "hair"-tagged object it
 * touches.
 */
using UnityEngine;

public class movement : MonoBehaviour {
		
		float x ;
		float y ;
		
		public float m ;
		
		float a = -2.0f;
		
		void Update(){
				
				// Caches the cursor position each frame for use by the drag handler.
				x = Input.mousePosition.x;
				y = Input.mousePosition.y;
		}
	
		void OnTriggerEnter2D (Collider2D other){
				
				if (other.gameObject.tag == "hair") {
						Debug.Log ("fvbdfjbv");
						Destroy (other.gameObject);
				
				}
	}
		
		
				void OnMouseUp(){
		}
		
		
		
	
	void OnMouseDrag(){

			// The object is placed two world units in front of the camera.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 2.0f));
		}
		
}
