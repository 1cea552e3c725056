// The engine's part: one scene of the project's scripts, stepped by the player loop, and what the user and the device do.
using System;
using UnityEngine;

class Program {

	static void Main (string[] args) {
		GameObject model = new GameObject ("Model");
		Renderer renderer = model.AddComponent<Renderer> ();
		renderer.enabled = false;
		model.AddComponent<ScaleGameObjectsAnimationEasing> ().waitFrames = 5;

		GameObject phone = new GameObject ("Phone");
		phone.AddComponent<PhoneCall> ().www = "https://www.lapedrera.com";
		GameObject splash = new GameObject ("Splash");
		splash.AddComponent<LoadLevelAsync> ();
		GameObject obb = new GameObject ("Obb");
		obb.AddComponent<ObbFileSaver> ();
		GameObject[] scene = { model, phone, splash, obb };

		PlayerLoop.Step (scene);
		phone.SendMessage ("OnMouseDown");
		renderer.enabled = true;
		for (int i = 0; i < 200; i++) {
			PlayerLoop.Step (scene);
		}
		Console.WriteLine ("Model scale " + model.transform.localScale + ", turned to " + model.transform.eulerAngles);
	}
}
