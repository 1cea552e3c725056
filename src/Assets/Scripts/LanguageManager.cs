/*
 * Saves the chosen language under the PlayerPrefs key "Language", which VeldedorAudioMarker reads
 * to pick a clip.
 */
using UnityEngine;
public class LanguageManager : MonoBehaviour {

	public void SetLanguage (string language) {
		PlayerPrefs.SetString ("Language", language);
	}
}
