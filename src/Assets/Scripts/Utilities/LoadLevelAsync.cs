/*
 * Waits a random 3 to 3.5 seconds, then asynchronously loads the scene "Main" and logs when
 * loading completes.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelAsync : MonoBehaviour {

IEnumerator Start () {

		yield return new WaitForSeconds (Random.Range (3f,3.5f));

		AsyncOperation async = Application.LoadLevelAsync ("Main");
		yield return async;
		Debug.Log ("Loading Complete");
	}
}
