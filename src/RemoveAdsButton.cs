using UnityEngine;

/// <summary>
/// Adds its own StoreScript and starts the remove-ads purchase when pressed while no exit dialog is
/// open. On a successful purchase event it sets "showAds" to 1, stops AdMob and hides removeAds. It
/// also hides removeAds whenever "showAds" is 1, checking at start and every frame, so ads turned
/// off by StoreScript's inventory restore show here too.
/// </summary>
public class RemoveAdsButton : MonoBehaviour
{
		public Sprite playButton; 
		public Sprite playButton1;
		public GameObject removeAds;
		
		private StoreScript storeScript;
	
		void Update () {
			if(PlayerPrefs.GetInt("showAds") == 1){
			removeAds.SetActive(false);
			}
		}
	
		void Start ()
		{
			storeScript = gameObject.AddComponent<StoreScript>();
			storeScript.SuccessfullPurchase_Event += StoreSuccessfullEventListener;
			if(PlayerPrefs.GetInt("showAds") == 1){
					removeAds.SetActive(false);
			}
		}
		
		void OnDisable()
		{
			Debug.Log("OnDisable");
			storeScript.SuccessfullPurchase_Event -= StoreSuccessfullEventListener;
		}

		public  void SelectedSetEventListener(int tag)
		{
			Debug.Log("Name is Locked");
			Debug.Log("Preference Value"+PlayerPrefs.GetInt("showAds"));
			// A missing key also reads as 0, so a purchase starts unless ads were already turned
			// off.
			if(PlayerPrefs.GetInt("showAds") == 0){
				storeScript.PurchaseProduct(AdNetworkID_Android.IAP_REMOVE_ADS);
			}
		}
		
		public void StoreSuccessfullEventListener(string sku_Id){
			Debug.Log("Success InApp Purchase Event Called:    "+ sku_Id );
			// Any product id reaching this listener turns ads off.
			PlayerPrefs.SetInt("showAds",1);
			PlayerPrefs.Save();
			AdMob.StopAdMob();
			removeAds.SetActive(false);
		}	
	
	void OnMouseDown()
	{
	if(ExitButton.stop == 0){
	storeScript.PurchaseProduct(AdNetworkID_Android.IAP_REMOVE_ADS);
	if(SoundButton.musicon){audio.Play();}
	Debug.Log ("On Mouse Over Event");
	GetComponent<SpriteRenderer>().sprite = playButton;
	}
	}
	
	void OnMouseUp()
	{
	GetComponent<SpriteRenderer>().sprite = playButton1;
	}
}
