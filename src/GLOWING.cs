using UnityEngine;

/// <summary>
/// On entering a trigger tagged "Finish", shows and animates anim, plays its sound when sound is
/// on, and sets static glow to 1.
/// </summary>
public class GLOWING : MonoBehaviour {

	public static int glow = 0;
	public GameObject anim;
	
void OnTriggerEnter2D(Collider2D other)
{
		if(other.gameObject.tag == "Finish"){
			anim.SetActive(true);
			glow = 1;
		if(SoundButton.musicon){
			anim.audio.Play();
		}
			anim.animation.Play();
			Debug.Log("collision2");
			
		}	
}
}
