using UnityEngine;

public class dooropen : MonoBehaviour
{
public GameObject lady;
	void Start ()
	{
	
	}
	
	void OnMouseDown()
	{
		// Shows lady on click; it is never hidden again here.
		lady.SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
		
}
