using System;
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

// The engine stand-in's state is static: the tests stay in one class, so they run one at a time.
public class JobTests {

	/// <summary>
	/// Xunit makes a new instance for each test, so each one gets an empty writer.
	/// </summary>
	StringWriter output = new StringWriter ();

	public JobTests () { Console.SetOut (output); }

	static void Step (int steps, params GameObject[] scene) {
		for (int i = 0; i < steps; i++) PlayerLoop.Step (scene);
	}

	[Fact]
	public void PhoneCallOpensItsLinkWhenClicked () {
		GameObject phone = new GameObject ("Phone");
		phone.AddComponent<PhoneCall> ().www = "tel:+34932142576";
		phone.SendMessage ("OnMouseDown");
		Assert.Contains ("Opening tel:+34932142576", output.ToString ());
	}

	[Fact]
	public void SplashLoadsMainAfterThreeToThreeAndAHalfSeconds () {
		GameObject splash = new GameObject ("Splash");
		splash.AddComponent<LoadLevelAsync> ();
		float start = Time.time;
		// At most 250 steps, 5 s of game time, stopping after the first step that prints the load.
		for (int i = 0; i < 250 && !output.ToString ().Contains ("Loaded level Main"); i++) Step (1, splash);
		// The extra two deltaTime cover the printing step itself, since PlayerLoop adds deltaTime
		// after the behaviours run.
		Assert.InRange (Time.time - start, 3f, 3.5f + 2 * Time.deltaTime);
	}

	[Fact]
	public void ObbFileSaverCopiesTheTrackerFilesAndSkipsOnesAlreadySaved () {
		string root = Directory.CreateTempSubdirectory ().FullName;
		// These static paths stay changed for the tests that run later.
		Application.streamingAssetsPath = Path.Combine (root, "StreamingAssets");
		Application.persistentDataPath = Path.Combine (root, "Persistent");
		string[] files = { "AR_MApp.dat", "AR_MApp.xml", "Gay_Mapp.dat", "Gay_Mapp.xml", "Tourist_Check.dat", "Tourist_Check.xml" };
		Directory.CreateDirectory (Path.Combine (Application.streamingAssetsPath, "Vuforia"));
		Directory.CreateDirectory (Path.Combine (Application.persistentDataPath, "Vuforia"));
		// Only the first five files are written, so Tourist_Check.xml has no source to copy.
		foreach (string file in files[..5]) File.WriteAllText (Path.Combine (Application.streamingAssetsPath, "Vuforia", file), "database");
		// A file already saved must keep its contents and not be overwritten.
		File.WriteAllText (Path.Combine (Application.persistentDataPath, "Vuforia", "Gay_Mapp.xml"), "saved before");
		GameObject obb = new GameObject ("Obb");
		obb.AddComponent<ObbFileSaver> ();
		// 20 steps give the copying coroutine 0.4 s of game time.
		Step (20, obb);
		foreach (string file in files[..5]) {
			Assert.Equal (file == "Gay_Mapp.xml" ? "saved before" : "database", File.ReadAllText (Path.Combine (Application.persistentDataPath, "Vuforia", file)));
		}
		Assert.False (File.Exists (Path.Combine (Application.persistentDataPath, "Vuforia", "Tourist_Check.xml")));
	}

	[Fact]
	public void ModelPopsInToItsScaleThenTurnsAndShrinksWhenHidden () {
		GameObject model = new GameObject ("Model");
		model.transform.localScale = new Vector3 (2, 2, 2);
		Renderer renderer = model.AddComponent<Renderer> ();
		// The renderer starts hidden, so the model should stay at its own scale until it is shown.
		renderer.enabled = false;
		model.AddComponent<ScaleGameObjectsAnimationEasing> ().waitFrames = 3;
		Step (1, model);
		renderer.enabled = true;
		Step (1 + 3 + 1, model);
		// Five steps after the renderer turns on, the scale is still expected to be zero.
		Assert.Equal (Vector3.zero, model.transform.localScale);
		Step (14, model);
		// Above 2 is an overshoot past the model's own scale before it settles.
		Assert.True (model.transform.localScale.x > 2);
		Step (1, model);
		Assert.Equal (new Vector3 (2, 2, 2), model.transform.localScale);
		Step (2, model);
		Assert.True (model.transform.eulerAngles.y > 0);
		renderer.enabled = false;
		Step (1, model);
		// Hiding the renderer drops the scale to zero within one step.
		Assert.Equal (Vector3.zero, model.transform.localScale);
	}

	[Fact]
	public void AudioMarkerPlaysTheChosenLanguageWhileItsTargetIsFound () {
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		AudioSource audio = camera.AddComponent<AudioSource> ();
		GameObject target = new GameObject ("Target");
		TrackableBehaviour trackable = target.AddComponent<TrackableBehaviour> ();
		VeldedorAudioMarker marker = target.AddComponent<VeldedorAudioMarker> ();
		marker.english = new AudioClip ();
		marker.spanish = new AudioClip ();
		marker.frame = new GameObject ("Frame");
		marker.text = new GameObject ("Text");
		GameObject model = new GameObject ("Model");
		model.transform.SetParent (target.transform);
		Renderer renderer = model.AddComponent<Renderer> ();
		Collider collider = model.AddComponent<Collider> ();
		renderer.enabled = collider.enabled = false;
		LanguageManager languages = new GameObject ("Languages").AddComponent<LanguageManager> ();
		languages.SetLanguage ("English");
		// One step runs Start first; SetStatus only tells handlers registered so far.
		Step (1, target);
		// DETECTED already counts as found.
		trackable.SetStatus (TrackableBehaviour.Status.DETECTED);
		Assert.Same (marker.english, audio.clip);
		Assert.True (audio.isPlaying && renderer.enabled && collider.enabled);
		Assert.False (marker.frame.activeSelf || marker.text.activeSelf);
		trackable.SetStatus (TrackableBehaviour.Status.NOT_FOUND);
		Assert.False (audio.isPlaying || renderer.enabled || collider.enabled);
		Assert.True (marker.frame.activeSelf && marker.text.activeSelf);
		// German has no clip on this marker, and Spanish is expected in its place.
		languages.SetLanguage ("German");
		trackable.SetStatus (TrackableBehaviour.Status.TRACKED);
		Assert.Same (marker.spanish, audio.clip);
	}

	[Fact]
	public void MarkerCreatorAddsAMarkerForEachPlaceInCoordenadas () {
		// Resources.Load looks under Application.dataPath, so this points it at the test's folder.
		Application.dataPath = Directory.CreateTempSubdirectory ().FullName;
		Directory.CreateDirectory (Path.Combine (Application.dataPath, "Resources"));
		// Each place takes three lines: name, latitude, longitude.
		File.WriteAllText (Path.Combine (Application.dataPath, "Resources", "Coordenadas.txt"), "Camp Nou\n41.38\n2.12\nTibidabo\n41.42\n2.11");
		GameObject map = new GameObject ("Map");
		map.AddComponent<OnlineMaps> ();
		map.AddComponent<MarkerCreator> ();
		Step (1, map);
		// Positions are stored as longitude then latitude, so Camp Nou is (2.12, 41.38).
		Assert.Equal (new[] { ("Camp Nou", new Vector2 (2.12f, 41.38f)), ("Tibidabo", new Vector2 (2.11f, 41.42f)) }, OnlineMaps.instance.markers.ConvertAll (marker => (marker.label, marker.position)));
	}
}
