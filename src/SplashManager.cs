/*
 * Applies the saved Music preference to the BackgroundMusic AudioSource, where 0 plays, 1 pauses
 * and any other value leaves it alone, then loads build-index scene 1 after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {


	void Start ()
	{
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
		}
		else if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
		}
		StartCoroutine(loadScene());
	}

	IEnumerator loadScene()
	{
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel (1);
	}

	void Update () 
	{
	
	}
		
}
