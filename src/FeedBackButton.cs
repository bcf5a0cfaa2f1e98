/*
 * When no exit dialog is open, plays a click sound, shows the pressed sprite and asks an Android
 * Java plugin to compose a feedback email.
 */
using UnityEngine;
using Prime31;

public class FeedBackButton : MonoBehaviour
{
	public Sprite playButton; 
	public Sprite playButton1;
	
	void OnMouseUp()
	{GetComponent<SpriteRenderer>().sprite = playButton1;}
	
	void OnMouseDown()
	{
		if(ExitButton.stop == 0){
		if(SoundButton.musicon)	{audio.Play();}
		Debug.Log ("On Mouse Over Event");
		GetComponent<SpriteRenderer>().sprite = playButton;
		SendFeedbackMail();
		}
	}
	public void SendFeedbackMail()
	{
		// Gets the plugin's singleton through its static instance method, then passes subject,
		// package name, version and address from AdNetworkID_Android.
		AndroidJavaClass javaClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject androidObj = javaClass.CallStatic<AndroidJavaObject>("instance");
		androidObj.Call("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT,AdNetworkID_Android.PACKAGE_NAME ,AdNetworkID_Android.EMAIL_VERSION,AdNetworkID_Android.EMAIL_ID);
		
	}
}
