/*
 * Runs on an object that carries a Vuforia TrackableBehaviour and registers itself for that
 * object's tracking-state callbacks. When the target is found, it enables all child renderers and
 * colliders and picks a clip from the PlayerPrefs "Language" value, falling back to Spanish. It
 * then plays that clip on the main camera's AudioSource and hides the optional frame and text
 * objects. When the target is lost, it reverses these steps: it disables the children, pauses the
 * audio and shows frame and text again. A child that carries ScaleGameObjectsAnimationEasing
 * reacts to these renderer toggles by replaying its scale-in.
 */
using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// A custom handler that implements the ITrackableEventHandler interface.
	/// </summary>
	public class VeldedorAudioMarker : MonoBehaviour,
	ITrackableEventHandler
	{
		#region PUBLIC_MEMBER_VARIABLES

		public GameObject frame;
		public GameObject text;

		public AudioClip english;
		public AudioClip spanish;
		public AudioClip russian;
		public AudioClip catalan;


		#endregion // PUBLIC_MEMBER_VARIABLES

		#region PRIVATE_MEMBER_VARIABLES
		/// <summary>
		/// Every instance takes the same AudioSource from Camera.main, so the most recently found
		/// marker decides which clip is loaded.
		/// </summary>
		AudioSource audio;
		private TrackableBehaviour mTrackableBehaviour;

		#endregion // PRIVATE_MEMBER_VARIABLES



		#region UNTIY_MONOBEHAVIOUR_METHODS

		void Start()
		{
			audio = Camera.main.GetComponent<AudioSource> ();
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			// Without a TrackableBehaviour on this object, the handler is never registered and no
			// callbacks arrive.
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}

		#endregion // UNTIY_MONOBEHAVIOUR_METHODS



		#region PUBLIC_METHODS

		/// <summary>
		/// Implementation of the ITrackableEventHandler function called when the
		/// tracking state changes.
		/// </summary>
		public void OnTrackableStateChanged(
			TrackableBehaviour.Status previousStatus,
			TrackableBehaviour.Status newStatus)
		{
			// DETECTED, TRACKED and EXTENDED_TRACKED count as found. Every other status goes to
			// OnTrackingLost.
			if (newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingFound();
			}
			else
			{
				OnTrackingLost();
			}
		}

		#endregion // PUBLIC_METHODS



		#region PRIVATE_METHODS


		private void OnTrackingFound()
		{
			// The true argument includes components on inactive children, so these are toggled as
			// well.
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

			// Enable rendering:
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = true;
			}

			// Enable colliders:
			foreach (Collider component in colliderComponents)
			{
				component.enabled = true;
			}

			// An unset key, or any value not listed here, falls to the default case, which selects
			// the Spanish clip.
			switch(PlayerPrefs.GetString("Language")) {
			case "Russian":
				{
					// Each case assigns the clip only when it differs from the current one.
					if (audio.clip != russian) {
						audio.clip = russian; 
					}
					break;
				}case "Spanish":
				{
					if (audio.clip != spanish) {
						audio.clip = spanish; 
					}
					break;
				}case "English":
				{
					if (audio.clip != english) {
						audio.clip = english; 
					}
					break;
				}case "Catalan":
				{ 
					if (audio.clip != catalan) {
						audio.clip = catalan; 
					}
					break;
				}
			default: 
				{
					if (audio.clip != spanish) {
						audio.clip = spanish; 
					}
					break;
				}
			};

			// Skips Play when the chosen language's AudioClip field is unassigned.
			if (audio.clip != null) {

				audio.Play ();


			}
			// Frame and text stay hidden while the target is tracked and reappear in
			// OnTrackingLost. Either may be left unassigned.
			if (frame != null) { 
				if (frame.activeSelf) {
					frame.SetActive (false); 
				}
			}
			if (text != null) {
				if (text.activeSelf) {
					text.SetActive (false); 
				}
			}
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		}
		 

		private void OnTrackingLost()
		{
			// Mirrors OnTrackingFound, including inactive children, so every renderer and collider
			// enabled there is turned off here.
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

			// Disable rendering:
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = false;
			}

			// Disable colliders:
			foreach (Collider component in colliderComponents)
			{
				component.enabled = false;
			}

			if (audio != null) {

				// Pauses rather than stops. OnTrackingFound calls Play again when the target is
				// found once more.
				audio.Pause ();
			}
				// Shows frame and text again while no target is tracked, checking activeSelf so
				// that SetActive is called only when the state actually changes.
				if (frame != null) {
					if (!frame.activeSelf) {
						frame.SetActive (true);
					}
				}
				if (text != null) {
					if (!text.activeSelf) {
						text.SetActive (true);
					}
				}
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		}

		#endregion // PRIVATE_METHODS
	}
}
