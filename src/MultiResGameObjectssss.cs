using UnityEngine;

/// <summary>
/// Once at start, multiplies this object's local x scale and x position by 123 / 184 times the
/// screen's width-to-height ratio. MultiresScale and MultiresPosition each switch one of the two on
/// or off.
/// </summary>
public class MultiResGameObjectssss : MonoBehaviour
{
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	
	// Use this for initialization
	void Start ()
	{
		float xScreen = Screen.width;
		float yScreen = Screen.height;		
		float xscale = transform.localScale.x;
		// xscale * 123 is a float, so the division stays in float arithmetic. Example: scale 1 on
		// a 1920x1080 screen gives 1 * 123 / 184 * 1.778 ≈ 1.19, and on 1840x1230 about 1.0.
		float scaledX = xscale * 123 / 184 * xScreen/yScreen;
		if(MultiresScale)
		{
			transform.localScale = new Vector3(scaledX,transform.localScale.y,transform.localScale.z);
		}
		
		if(MultiresPosition){
			float XPositionScaled = transform.localPosition.x * 123 / 184 * xScreen/yScreen;
		transform.localPosition = new Vector3(XPositionScaled, transform.localPosition.y,transform.localPosition.z);
		}
	}
	
}
