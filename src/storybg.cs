using UnityEngine;
using System.Collections;

public class storybg : MonoBehaviour {

public GameObject lady;
	public Sprite doorchange;
// Use this for initialization
void Start () {
	
}
	
void OnMouseDown()
{
		if(SoundButton.musicon){
		audio.Play();}
	gameObject.GetComponent<SpriteRenderer>().sprite = doorchange;
	StartCoroutine(LoadSalonAfterDelay());
	
}
	
// Update is called once per frame
void Update () {
}
	
	/// <summary>
	/// Waits 2 seconds so the changed door sprite shows before Gp2 loads; repeated clicks start
	/// more coroutines.
	/// </summary>
	IEnumerator LoadSalonAfterDelay ()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Gp2");
	}
}
