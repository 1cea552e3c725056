/*
 * Opens the URL held in www when this object's collider is clicked or tapped.
 */
using UnityEngine;

public class PhoneCall : MonoBehaviour {
	public string www;
	void OnMouseDown()
	{
		Application.OpenURL(www);
	}
}
