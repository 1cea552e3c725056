// Stand-in for the Vuforia tracker: a target's status, set by a call in place of the camera, told to its handlers.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia {

	public interface ITrackableEventHandler {
		void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour {
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

		public string TrackableName;
		Status status;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler> ();

		public void RegisterTrackableEventHandler (ITrackableEventHandler handler) { handlers.Add (handler); }

		public void SetStatus (Status newStatus) {
			Status previousStatus = status;
			status = newStatus;
			foreach (ITrackableEventHandler handler in handlers) handler.OnTrackableStateChanged (previousStatus, newStatus);
		}
	}
}
