/*
 * Drives the title screen. Start fades in the EasyTween object, applies the Music preference and
 * runs a staggered button intro, which ends by starting Flurry and requesting an interstitial.
 * Each link button plays a click sound only when Sound is 0, then waits 0.3 s before opening its
 * URL so the sound starts before the app is left. Play shows a loading screen, starts three coin
 * animations one after another, then loads SelectionScene asynchronously. The reward popup is only
 * toggled on and off, and Watch Now hands off to ConsoliAds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplashScript : MonoBehaviour {

	public GameObject rateUsBtn;
	public GameObject moreBtn;
	public GameObject FAdeObj;
	public GameObject PlayBtn;
	public GameObject TapSound;
	public GameObject MGAndRate;
	public GameObject LoadingScreen;
	public GameObject LoadingCoin1;
	public GameObject LoadingCoin2;
	public GameObject LoadingCoin3;
	public GameObject RewardPopup;
	public GameObject WatchNow;
	public GameObject rewards_ShowPopup;
	public GameObject ShowWatch;

	bool CallBackBool;
	// Use this for initialization
	void Start () 
	{
		FAdeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
		}
		else if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
		}
		// Started by string name, so it can be stopped by that same name.
		StartCoroutine ("PlayAnimation");
	}

	IEnumerator PlayAnimation()
	{
		// A zero wait still yields, so the tweens begin on a later frame rather than inside Start.
		yield return new WaitForSeconds(0f);
		iTween.ScaleTo (PlayBtn.gameObject, iTween.Hash ("scale", new Vector3 (1.0f, 1.0f, 1.0f),
			"time", 0.7f,
			"easeType", iTween.EaseType.linear,
			"islocal", true
		));
		// Timeline: Play grows from t=0 to 0.7 s, More slides from 0.3 to 0.6 s and Rate from 0.5
		// to 0.8 s, so the three animations overlap.
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo (moreBtn.gameObject, iTween.Hash (
			"x", -250,
			"time", 0.3f,
			"easeType", iTween.EaseType.linear,
			"islocal", true
		));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo (rateUsBtn.gameObject, iTween.Hash (
			"x", -110,
			"time", 0.3f,
			"easeType", iTween.EaseType.linear,
			"islocal", true
		));
		// Reached at about 0.5 s, once all three tweens are scheduled, not when they finish.
		FlurryAnalyticsCheck.StartFlurry("Splash");
		ConsoliAds.Instance.ShowInterstitial(0);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


	public void playClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
	
		// Activated before the coroutine so the screen is already visible while the coins animate.
		LoadingScreen.SetActive (true);
		StartCoroutine(LoadNewScene());
		// Requested right away, in parallel with the loading coroutine rather than after it.
		ConsoliAds.Instance.ShowInterstitial(1);

	}

	IEnumerator LoadNewScene()
	{

		// Coins begin at 0, 0.2 and 0.3 s. The extra 1.5 s wait means the scene load starts at
		// about 1.8 s.
		LoadingCoin1.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(0.2f);	
		LoadingCoin2.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(0.1f);	
		LoadingCoin3.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(1.5f);	
		AsyncOperation async = Application.LoadLevelAsync ("SelectionScene");
		// Yields once per frame until the async load reports completion.
		while (!async.isDone) {
			yield return null;
		}
	}

	public void MoreClicked()
	{
		
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		StartCoroutine ("MoreClickedDelay");

	}

	IEnumerator MoreClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);	
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}

	public void RateUsClicked ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		StartCoroutine ("RateClickedDelay");
	
	}

	IEnumerator RateClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);	
		Application.OpenURL(AdNetworkID_Android.RateApp_URL);
	}

	public void PrivacyClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		
		StartCoroutine ("PrivacyClickedDelay");


	}
	
	IEnumerator PrivacyClickedDelay ()
	{
		yield return new WaitForSeconds(0.3f);	
		Application.OpenURL("http://games-studio.example/privacy.html");
	}


	public void FreeRewardedCoinsClick()
	{
		RewardPopup.SetActive (true);
	}

	public void CloseButtonPress()
	{
		RewardPopup.SetActive (false);
	}

	public void WatchNowPress()
	{
				// Only asks for rewarded video index 3. Nothing in this method changes coins or
				// closes the popup.
				ConsoliAds.Instance.ShowRewardedVideo(3);
	
	}






}
