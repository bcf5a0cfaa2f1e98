/*
 * Plays the click sound when music is on, logs the stored "ratuss" preference, then hides the
 * rate-us panel.
 */
using UnityEngine;

public class likeLater : MonoBehaviour
{
		public GameObject later;
		public GameObject rateUs;

		void OnMouseDown ()
		{

				if (SoundButton.musicon) {
						GetComponent<AudioSource>().Play ();		
				}

				Debug.Log ("cccclllll" + PlayerPrefs.GetInt ("ratuss"));

				rateUs.SetActive (false);
		}
}
