using UnityEngine;

/// <summary>
/// Scene background: plays music when enabled and shows only the character chosen in "set". When a
/// is 1 it shows a LeadBolt alert, and when a is 3 it hides the rate button once rated and shows an
/// interstitial. Both ads run only while "showAds" is not 1.
/// </summary>
public class bgofgp2 : MonoBehaviour {
public int a;
	public GameObject[] character1;
	private int value;
	
// Use this for initialization
void Start () {
		if(MusicButton.background){
			audio.Play();
		}
		if(a==1 && PlayerPrefs.GetInt("showAds") != 1){
			LeadBoltWrapper.LoadAlert();
		}
		value = PlayerPrefs.GetInt("set");
		// Index 0 is never touched, so character1 needs at least 7 entries, numbered like the
		// sets. For set 3, entries 1, 2, 4, 5 and 6 are hidden.
		for (int i= 1;i<7;i++)
		{
			if(i!=value){
				character1[i].SetActive(false);}
		}
		if(a==3){if(PlayerPrefs.GetInt("ratuss")==2){
				GameObject.Find("rateus").SetActive(false);
			}
			if(PlayerPrefs.GetInt("showAds") != 1){
				AdMob.showInterstitial();
			}
		}
	}
	
// Update is called once per frame
void Update () {	
	
}
}
