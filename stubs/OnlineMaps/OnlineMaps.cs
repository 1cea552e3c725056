// Stand-in for the Online Maps map: it keeps the markers it is given instead of drawing them.
using System.Collections.Generic;
using UnityEngine;

public class OnlineMaps : MonoBehaviour {
	public static OnlineMaps instance;
	public List<(Vector2 position, Texture2D texture, string label)> markers = new ();

	void Awake () { instance = this; }

	public void AddMarker (Vector2 position, Texture2D texture, string label) { markers.Add ((position, texture, label)); }
}
