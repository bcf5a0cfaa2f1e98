using UnityEngine;

/// <summary>
/// Start hides all six cars and plays music when enabled. Each frame then re-activates the car
/// whose number matches the "set" value stored by CarSelectionBackground.
/// </summary>
public class gp1bg : MonoBehaviour
{
public int getCarValue1;
public GameObject C1;
public GameObject C2;
public GameObject C3;
public GameObject C4;
public GameObject C5;
public GameObject C6;
	void Start ()
	{
		// Values outside 1 to 6, including 0 for a missing key, leave every car hidden.
		getCarValue1=PlayerPrefs.GetInt("set");
		C1.SetActive(false);
		C2.SetActive(false);
		C3.SetActive(false);
		C4.SetActive(false);
		C5.SetActive(false);
		C6.SetActive(false);
		if(MusicButton.background){
			audio.Play();
			}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(getCarValue1==1)
		{
			C1.SetActive(true);
		}
		if(getCarValue1==2)
		{
			C2.SetActive(true);
		}
		if(getCarValue1==3)
		{
			C3.SetActive(true);
		}
		if(getCarValue1==4)
		{
			C4.SetActive(true);
		}
		if(getCarValue1==5)
		{
			C5.SetActive(true);
		}
		if(getCarValue1==6)
		{
			C6.SetActive(true);
		}
	}
}
