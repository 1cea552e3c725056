/*
 * Places one map marker for each client listed in the Resources text asset "Coordenadas". Start
 * reads the whole file, splits it into lines and treats each group of three lines as name,
 * latitude and longitude. It collects these into three parallel lists and gives each marker the
 * texture at the same index in l_textures. The markers are then added to OnlineMaps.instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MarkerCreator : MonoBehaviour {

	private TextAsset coord;
	private string theWholeFileAsOneLongString;

	[SerializeField]
	private string clientName;
	[SerializeField]
	private float latitude;
	[SerializeField]
	private float longitude;

	public Texture2D clientLogo;

	public List<string> l_names;
	private List<float> l_latitude;
	private List<float> l_longitude;

	public List <Texture2D> l_textures;

	public Texture2D[] a_textures;
	string[] lines;
	public string markerTexture;

	// Use this for initialization
	void Start () {

		coord = Resources.Load ("Coordenadas") as TextAsset;

		// Fills l_textures with 27 references to the same texture. The marker loop below indexes
		// this list by entry position, so entry x gets l_textures[x].
		for (int i = 0; i < 27; i++) {
			
			l_textures.Add(Resources.Load ("Textures/bagdad") as Texture2D);
		}

		// Read the file as one string.
		theWholeFileAsOneLongString = coord.text;

		l_names = new List<string> ();
		l_longitude = new List<float> ();
		l_latitude = new List<float> ();

		// Splits on the newline character only. For example, the lines "A", "41.39", "2.16" become
		// name A, latitude 41.39 and longitude 2.16.
		lines = theWholeFileAsOneLongString.Split("\n"[0]);

		// The break at the end means the body runs at most once. It runs zero times when the file
		// has fewer than three lines, because lines.Length/3 is then 0.
		for (int y = 0; y < (lines.Length/3); y++) {
		
			// Read the coordinates line by line.
			for (int k =0; k < lines.Length; k+=3)
			{		
				Debug.Log (lines[k]);
				clientName = lines [k];	
				l_names.Add (clientName);
			}
			for (int k =1; k < lines.Length; k+=3)
			{		
				Debug.Log (lines[k]);
				latitude = float.Parse(lines[k]);		
				l_latitude.Add (latitude);
			}
			for (int k =2; k < lines.Length; k+=3)
			{		
				Debug.Log (lines[k]);
				longitude = float.Parse(lines[k]);		
				l_longitude.Add (longitude);
			}
			for (int x = 0; x < l_names.Count; x++) {
				clientLogo = l_textures [x];
				Debug.Log ("IIII"+l_names[x]+"IIIII"); 
				// The position's x is the longitude and its y is the latitude.
				OnlineMaps.instance.AddMarker (new Vector2 (l_longitude [x], l_latitude [x]),clientLogo,l_names[x]); 
			}
		break;	
		}

	}


}
