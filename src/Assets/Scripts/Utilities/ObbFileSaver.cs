/*
 * On startup, copies a fixed list of Vuforia dataset files from StreamingAssets into
 * persistentDataPath. It handles one file per frame and skips any file that already exists at the
 * destination. Each file is read through WWW and written with File.WriteAllBytes. This matters on
 * Android, where StreamingAssets lives inside the compressed package and cannot be opened with
 * File APIs.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObbFileSaver : MonoBehaviour {

	IEnumerator Start ()
	{
		string[] vuforiaFiles = 
			new string[]
		{ 
				"AR_MApp.dat",
				"AR_MApp.xml",
				"Gay_Mapp.dat",
				"Gay_Mapp.xml",
			"Tourist_Check.dat",
			"Tourist_Check.xml",
		};

		// Start waits on this coroutine, so all files are processed in order inside a single
		// coroutine chain.
		yield return SaveFiles(vuforiaFiles, true);
	}
	
	IEnumerator SaveFiles(string[] filesInOBB, bool isVuforiaFile) {

		foreach (string filename in filesInOBB)
		{

			string uri = Application.streamingAssetsPath + (isVuforiaFile ? "/Vuforia/" : string.Empty) + filename;
			// When isVuforiaFile is true, both the source and the destination use a /Vuforia/
			// subfolder.
			string outputFilePath = Application.persistentDataPath + (isVuforiaFile ? "/Vuforia/" : "/") + filename;

			if( !Directory.Exists( Path.GetDirectoryName( outputFilePath ) ) )
			{
				Directory.CreateDirectory( Path.GetDirectoryName( outputFilePath ) );
			}

			// Existing files are never overwritten, so a dataset is copied only when no file is
			// present at that path.
			if( !File.Exists( outputFilePath ) )
			{
				
				Debug.Log ("Processing: " + filename + "\n" + outputFilePath);
				
				WWW www = new WWW(uri);
				// Waits until the download finishes or fails before Save inspects the result.
				yield return www;
				Save (www, outputFilePath); 
			}
			else
			{
				Debug.Log ("Skiping: " + filename + "\n" + outputFilePath);
			}

			// Yields one frame between files so the copies are spread over several frames.
			yield return new WaitForEndOfFrame();
		}

	}

	void Save(WWW www, string outputPath)
	{
		// Writes only when the request reports no error. The existence check below then logs
		// success or failure based on whether the file is now present.
		if (string.IsNullOrEmpty (www.error))
			File.WriteAllBytes(outputPath, www.bytes);
		
		if (File.Exists(outputPath)) {
			Debug.Log( "File successfully saved at: " + outputPath );
		} else {
			Debug.Log( "Failure!! - File does not exist at: " + outputPath );
		}
	}
}
