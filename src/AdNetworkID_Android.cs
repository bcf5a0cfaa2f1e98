using UnityEngine;

public class AdNetworkID_Android
{
	public const string IAP_UNLOCK_CAR_SET = "unlock_car_set";
	public const string IAP_REMOVE_ADS = "remove_ads";
	public const string IAP_TEST_PURCHASED = "android.test.purchased";
	// The store's billing public key is not kept in the source.
	public const string INAPP_ID = "";
	public const string EMAIL_SUBJECT = "Feedback";
	public const string PACKAGE_NAME = "com.example.spasalon";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";

	public static void LoadAdNetworks()
	{
		AdMob.StartAdMob();
	}
}
