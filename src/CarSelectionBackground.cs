/*
 * Runs the car-set selection screen. On start it plays music if enabled, shows Chartboost and
 * AdMob ads unless "showAds" is 1, marks sets 1 to 5 unlocked in PlayerPrefs and shows the lock
 * overlay while "set6" is not 1. It then adds a StoreScript and listens to its purchase event and
 * to the click event of each of the six Set1 objects.
 */
using UnityEngine;
using Prime31;

public class CarSelectionBackground : MonoBehaviour 
{
	public GameObject tick;
	private StoreScript storeScript;
	public GameObject lockk;
	public static int a;
	
	public string[] skus = new string[] { "", "" };

	public static int tickss=0;
	
	void Start ()
	{	
		tickss = 0;
		lockk.SetActive(false);
		if(MusicButton.background){
			audio.Play();
		}
		if(PlayerPrefs.GetInt("showAds") != 1){
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
			AdMob.StartAdMob();
		}
		PlayerPrefs.SetInt("set1",1);
		PlayerPrefs.SetInt("set2",1);
		PlayerPrefs.SetInt("set3",1);
		PlayerPrefs.SetInt("set4",1);
		PlayerPrefs.SetInt("set5",1);
		if(PlayerPrefs.GetInt("set6") != 1){
			PlayerPrefs.SetInt("set6",0);
			lockk.SetActive(true);
		}
		
		PlayerPrefs.Save();
		// Adding the component starts billing in its OnEnable and queries the inventory in its
		// Start, so this subscription must be in place before any purchase result arrives.
		storeScript = gameObject.AddComponent<StoreScript>();
		storeScript.SuccessfullPurchase_Event += StoreSuccessfullEventListener;
		
		GameObject.Find("set1").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;
		GameObject.Find("set2").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;
		GameObject.Find("set3").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;
		GameObject.Find("set4").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;
		GameObject.Find("set5").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;	
		GameObject.Find("set6").GetComponent<Set1>().CarSetClickEvent += SelectedSetEventListener;	
		
	}
	
	void OnDisable()
	{
		Debug.Log("OnDisable");
		// storeScript is only assigned in Start.
		storeScript.SuccessfullPurchase_Event -= StoreSuccessfullEventListener;
	}
	
	
	
	public  void SelectedSetEventListener(int tag)
	{	
		Debug.Log("Name is "+tag+"Locked");
		Debug.Log("Preference Value  "+PlayerPrefs.GetInt("set"+( tag )));
		
		// A missing key reads as 0 and counts as locked, but Start writes 1 for sets 1 to 5, so
		// only set 6 can reach the purchase. Every locked set buys the same single product.
		if(PlayerPrefs.GetInt("set"+( tag ),0) == 0){
			storeScript.PurchaseProduct(AdNetworkID_Android.IAP_UNLOCK_CAR_SET); // Unlock Set Purchase
		}else{
			Debug.Log("Name is "+tag+"Un-Locked");
			// gp1bg in the "Gp1" scene reads this key to choose which car to show.
			PlayerPrefs.SetInt("set",tag);
			Application.LoadLevel("Gp1");
		}
	}
	
	
	public void StoreSuccessfullEventListener(string sku_Id){
		Debug.Log("Success InApp Purchase Event Called:    "+ sku_Id );
		// Either the unlock product or the test product unlocks set 6 and also turns ads off.
		if(sku_Id == AdNetworkID_Android.IAP_UNLOCK_CAR_SET  || sku_Id == AdNetworkID_Android.IAP_TEST_PURCHASED){
			PlayerPrefs.SetInt("set6",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("showAds",1);
			PlayerPrefs.Save();
			AdMob.StopAdMob();
			lockk.SetActive(false);
		}
	}
	
}
