using UnityEngine;

/// <summary>
/// Loads the scene with build index level when pressed. Level 2 loads only after CharactersPref has
/// set tickss to 6, and tickss is reset here first.
/// </summary>
public class levelload : MonoBehaviour
{	public int level;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnMouseDown()
	{
		if(SoundButton.musicon){
			audio.Play();
		}
		if(level == 2 && CharactersPref.tickss ==6){
			CharactersPref.tickss =0;
			Application.LoadLevel(level);
		}
		if(level != 2){
			Application.LoadLevel(level);
		}
	}
}
