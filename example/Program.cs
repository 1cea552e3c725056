// The engine's part: one scene of the project's scripts, stepped by the player loop, and what the user and the device do.
using System;
using UnityEngine;
using Vuforia;

/// <summary>
/// With no argument SetLanguage is never called, so the LanguageManager's own starting state
/// decides which clip the marker plays.
/// </summary>
class Program {

	static void Main (string[] args) {
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		// The stub AudioSource prints the name of each clip it plays, so the console shows which
		// language was chosen.
		camera.AddComponent<AudioSource> ();
		LanguageManager languages = new GameObject ("Languages").AddComponent<LanguageManager> ();
		if (args.Length > 0) {
			languages.SetLanguage (args[0]);
		}

		GameObject target = new GameObject ("ImageTarget");
		TrackableBehaviour trackable = target.AddComponent<TrackableBehaviour> ();
		trackable.TrackableName = "Pedrera";
		// Each clip is named from the matching Pedrera field, so the printed "Playing" line shows
		// which of the four was picked.
		VeldedorAudioMarker marker = target.AddComponent<VeldedorAudioMarker> ();
		marker.english = new AudioClip { name = Pedrera.english };
		marker.spanish = new AudioClip { name = Pedrera.spanish };
		marker.russian = new AudioClip { name = Pedrera.russian };
		marker.catalan = new AudioClip { name = Pedrera.catalan };
		// Frame and Text are not in the scene array or under the target, so they are never
		// stepped; the test expects the marker to hide them while the target is found.
		marker.frame = new GameObject ("Frame");
		marker.text = new GameObject ("Text");
		GameObject model = new GameObject ("Model");
		// Parenting puts the model under the target, so PlayerLoop.Step reaches its animation
		// script through GetComponentsInChildren.
		model.transform.SetParent (target.transform);
		model.AddComponent<Renderer> ().enabled = false;
		model.AddComponent<Collider> ().enabled = false;
		model.AddComponent<ScaleGameObjectsAnimationEasing> ().waitFrames = 5;

		GameObject phone = new GameObject ("Phone");
		phone.AddComponent<PhoneCall> ().www = "https://www.lapedrera.com";
		GameObject splash = new GameObject ("Splash");
		splash.AddComponent<LoadLevelAsync> ();
		GameObject obb = new GameObject ("Obb");
		obb.AddComponent<ObbFileSaver> ();
		GameObject map = new GameObject ("Map");
		map.AddComponent<OnlineMaps> ();
		map.AddComponent<MarkerCreator> ();
		GameObject[] scene = { camera, languages.gameObject, target, phone, splash, obb, map };

		// One step first runs every Start, so handlers can register with the trackable before its
		// status changes.
		PlayerLoop.Step (scene);
		phone.SendMessage ("OnMouseDown");
		trackable.SetStatus (TrackableBehaviour.Status.TRACKED);
		// 200 steps of 0.02 s give 4 s of game time, past the 3 to 3.5 s the splash test allows
		// and long enough for the model's pop-in.
		for (int i = 0; i < 200; i++) {
			PlayerLoop.Step (scene);
		}
		Console.WriteLine ("Model scale " + model.transform.localScale + ", turned to " + model.transform.eulerAngles);
		trackable.SetStatus (TrackableBehaviour.Status.NOT_FOUND);
		PlayerLoop.Step (scene);
		// The markers come from Resources/Coordenadas under Application.dataPath, which is the
		// full path of "Assets" in the working directory.
		foreach (var place in OnlineMaps.instance.markers) {
			Console.WriteLine ("Marker " + place.label + " at " + place.position);
		}
	}
}
