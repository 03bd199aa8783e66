/*
 * Drives the level-select scene. It has a category screen with three categories and, for the
 * chosen category, a level screen with ten level buttons. Start syncs saved progress with
 * StaticVariables and paints every button's locked, unlocked, cleared and star state. Category and
 * back buttons switch screens with timed coroutines that add and remove TweenPosition components.
 * StaticVariables.LevelSelectBtnPress records whether the level screen is open, which decides
 * whether back returns to the categories or to the Splash scene. Levels 3, 5 and 8 are gated by
 * star totals, and other levels go straight to loading GamePlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectionScript : MonoBehaviour {

	/// <summary>
	/// Level buttons per category. Each array is indexed 0 to 9 for levels 1 to 10, so it needs at
	/// least ten entries, as do the matching StaticVariables arrays.
	/// </summary>
	public GameObject[] LevelsC1;
	public GameObject[] LevelsC2;
	public GameObject[] LevelsC3;

	public GameObject FAdeObj;

	public GameObject category1Sound;
	public GameObject category2Sound;
	public GameObject category3Sound;
	public GameObject BackBtn;
	public GameObject PopupSound;
	public GameObject TapSound;

	public GameObject babyItemCategory1;
	public GameObject CleaningItemCategory2;
	public GameObject DairyItemCategory3;

	/// <summary>
	/// Sprites indexed by level position: LevelsUnlock for an opened level and LevelsClear for a
	/// level with at least one star.
	/// </summary>
	public Sprite[] LevelsUnlock;
	public Sprite[] LevelsClear;


	public GameObject categoryObj;
	public GameObject LevelScreen;
	public GameObject Particles;
	public GameObject LevelScreenPar;


	public GameObject LevelCategory1;
	public GameObject LevelCategory2;
	public GameObject LevelCategory3;
	public GameObject Scroller1;
	public GameObject Scroller2;
	public GameObject Scroller3;

	public GameObject LoadingScreen;

	/// <summary>
	/// Popup shown when a gated level lacks stars; StarsText shows how many more are needed.
	/// </summary>
	public GameObject NotEnoughtStarsPopup;
	public GameObject StarsText;

	// Use this for initialization
	void Start () {
		// The level screen starts closed, so back from here returns to Splash until a category is
		// chosen.
		StaticVariables.LevelSelectBtnPress = false;
		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();

		// GetInt returns 0 for a missing key, so the first run saves the default StaticVariables
		// arrays; later runs replace those arrays with the saved ones.
		if(PlayerPrefs.GetInt("FirstTimeRun") == 0)
		{
			PlayerPrefs.SetInt("FirstTimeRun", 1);
			PlayerPrefsX.SetIntArray("Catergory1", StaticVariables.CategoryArray1);
			PlayerPrefsX.SetIntArray("Catergory2", StaticVariables.CategoryArray2);
			PlayerPrefsX.SetIntArray("Catergory3", StaticVariables.CategoryArray3);

			PlayerPrefsX.SetIntArray("Catergory1Unlock", StaticVariables.Category1Unlock);
			PlayerPrefsX.SetIntArray("Catergory2Unlock", StaticVariables.Category2Unlock);
			PlayerPrefsX.SetIntArray("Catergory3Unlock", StaticVariables.Category3Unlock);

		}else{
			StaticVariables.CategoryArray1 = PlayerPrefsX.GetIntArray("Catergory1");
			StaticVariables.CategoryArray2 = PlayerPrefsX.GetIntArray("Catergory2");
			StaticVariables.CategoryArray3 = PlayerPrefsX.GetIntArray("Catergory3");

			StaticVariables.Category1Unlock = PlayerPrefsX.GetIntArray("Catergory1Unlock");
			StaticVariables.Category2Unlock = PlayerPrefsX.GetIntArray("Catergory2Unlock");
			StaticVariables.Category3Unlock = PlayerPrefsX.GetIntArray("Catergory3Unlock");

			
		}
		// Categories 2 and 3 become tappable only when their flag was saved as 1.
		if(PlayerPrefs.GetInt("SecondCategory") == 1)
		{
			CleaningItemCategory2.GetComponent<Image>().color = new Color32(255,255,255,255);
			CleaningItemCategory2.GetComponent<Button>().interactable = true;
		}
		if(PlayerPrefs.GetInt("ThirdCategory") == 1)
		{
			DairyItemCategory3.GetComponent<Image>().color = new Color32(255,255,255,255);
			DairyItemCategory3.GetComponent<Button>().interactable = true;
		}

		// An unlock entry of 1 turns the level white, makes it tappable and gives it its unlock
		// sprite; other values leave the button as set in the scene.
		for(int i=0; i<10; i++)
		{
			if(StaticVariables.Category1Unlock[i] == 1){
				LevelsC1[i].GetComponent<Image>().color = new Color32(255,255,255,255);
				LevelsC1[i].GetComponent<Button>().interactable = true;
				LevelsC1[i].GetComponent<Image>().sprite = LevelsUnlock[i];
			}
		}
		for(int i=0; i<10; i++)
		{
			if(StaticVariables.Category2Unlock[i] == 1){
				LevelsC2[i].GetComponent<Image>().color = new Color32(255,255,255,255);
				LevelsC2[i].GetComponent<Button>().interactable = true;
				LevelsC2[i].GetComponent<Image>().sprite = LevelsUnlock[i];
			}
		}
		for(int i=0; i<10; i++)
		{
			if(StaticVariables.Category3Unlock[i] == 1){
				LevelsC3[i].GetComponent<Image>().color = new Color32(255,255,255,255);
				LevelsC3[i].GetComponent<Button>().interactable = true;
				LevelsC3[i].GetComponent<Image>().sprite = LevelsUnlock[i];
			}
		}

		// A star count above 0 swaps in the cleared sprite, and a count of n turns on the first n
		// children of the button. For example, a count of 2 shows children 0 and 1, so each button
		// needs as many children as the largest count it can store.
		for(int i=0; i<10; i++)
		{
			if(StaticVariables.CategoryArray1[i] > 0)
			{
				LevelsC1[i].GetComponent<Image>().sprite = LevelsClear[i];
			}
			if(StaticVariables.CategoryArray2[i] > 0)
			{
				LevelsC2[i].GetComponent<Image>().sprite = LevelsClear[i];
			}
			if(StaticVariables.CategoryArray3[i] > 0)
			{
				LevelsC3[i].GetComponent<Image>().sprite = LevelsClear[i];
			}
			for (int j = 0; j<StaticVariables.CategoryArray1[i]; j++) {
				
				LevelsC1[i].gameObject.transform.GetChild(j).gameObject.SetActive (true);
			}
			for (int j = 0; j<StaticVariables.CategoryArray2[i]; j++) {
				
				LevelsC2[i].gameObject.transform.GetChild(j).gameObject.SetActive (true);
			}
			for (int j = 0; j<StaticVariables.CategoryArray3[i]; j++) {
				
				LevelsC3[i].gameObject.transform.GetChild(j).gameObject.SetActive (true);
			}
			
		}
		
		FlurryAnalyticsCheck.StartFlurry ("Selection");
	}

	/// <summary>
	/// Closes a popup: after 1 s it rises to y = 20 in 0.1 s and then drops to y = -800 in 0.4 s,
	/// finishing about 1.52 s after the start. Each step destroys its TweenPosition before the next
	/// is added. Destroy takes effect at the end of the frame, and the 0.02 s wait lets the old
	/// component go, so GetComponent finds the new one.
	/// </summary>
	IEnumerator PopupReverseAnimation(GameObject image){
		
		yield return new WaitForSeconds(1f);
		
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
		
		yield return new WaitForSeconds(0.02f);
		
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,-800,0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.4f);
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
	}


	/// <summary>
	/// Opens a popup: after 0.5 s it moves to y = 20 in 0.3 s and then settles at y = 0 in 0.1 s,
	/// using the same add, wait and destroy cycle as PopupReverseAnimation.
	/// </summary>
	IEnumerator PopupAnimation(GameObject image){
		
		yield return new WaitForSeconds(0.5f);
		
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
		yield return new WaitForSeconds(0.02f);

		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(0.1f);
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
	}

	/// <summary>
	/// Same motion as PopupAnimation, but once the rise ends it also turns on the scroller of the
	/// selected category.
	/// </summary>
	IEnumerator PopupAnimation2(GameObject image){
		
		yield return new WaitForSeconds(0.5f);
		
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		if(StaticVariables.CatergorySelect == 1)
		{
			Scroller1.SetActive(true);
		}
		else if(StaticVariables.CatergorySelect == 2)
		{
			Scroller2.SetActive(true);
		}
		else if(StaticVariables.CatergorySelect == 3)
		{
			Scroller3.SetActive(true);
		}
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
		yield return new WaitForSeconds(0.02f);
		
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		GameObject.Destroy(image.GetComponent<TweenPosition>());
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Expects Category 1, 2 or 3; any other value only stores the number and swaps the screens.
	/// The level screen pops in through BackAnim, and the category button is locked for 0.3 s by
	/// ClickEnable so a quick second tap is ignored.
	/// </summary>
	public void CategorySelection(int Category)
	{
		StaticVariables.CatergorySelect = Category; 
		StaticVariables.LevelSelectBtnPress = true;

		categoryObj.SetActive(false);
		LevelScreen.SetActive(true);
		print ("Category"+Category);
		StartCoroutine (BackAnim(LevelScreen));
		if(Category == 1)
		{
			Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250, -70);
			babyItemCategory1.GetComponent<Button>().interactable = false;
			LevelCategory1.SetActive(true);
			for(int i=0; i<10; i++)
			{
				LevelsC1[i].gameObject.SetActive(true);
			}
			Scroller1.SetActive(true);
			// A Sound value of 0, which is also the value for a missing key, means sounds play;
			// the same check guards every sound in this class.
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				category1Sound.GetComponent<AudioSource>().Play();
			}
			// On the first visit to a category, a special level number is stored. The int overload
			// of Random.Range excludes the upper bound, so it is 3 to 8, along with starting item
			// counts. Only category 1 also sets TotalCoins to 50.
			if(PlayerPrefs.GetInt("FirstTimeCategory1") == 0)
			{
				int i = UnityEngine.Random.Range (3, 9);
				print ("Special1"+i);
				PlayerPrefs.SetInt("Category1Random",i);
				PlayerPrefs.SetInt("FirstTimeCategory1", 1);
				PlayerPrefs.SetInt("TotalCoins",50);
				PlayerPrefs.SetInt("Bags1",5);
				PlayerPrefs.SetInt("Robot1",1);
				PlayerPrefs.SetInt("Candy1",1);
			}
			StartCoroutine(ClickEnable(babyItemCategory1));

		}else if(Category == 2)
		{
			Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -70);
			CleaningItemCategory2.GetComponent<Button>().interactable = false;
			LevelCategory2.SetActive(true);
			for(int i=0; i<10; i++)
			{
				LevelsC2[i].gameObject.SetActive(true);
			}
			Scroller2.SetActive(true);
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				category2Sound.GetComponent<AudioSource>().Play();
			}
			if(PlayerPrefs.GetInt("FirstTimeCategory2") == 0)
			{

				int l = UnityEngine.Random.Range (3, 9);
				print ("Special2"+l);
				PlayerPrefs.SetInt("Category2Random",l);
				PlayerPrefs.SetInt("FirstTimeCategory2", 1);
				PlayerPrefs.SetInt("Bags2",5);
				PlayerPrefs.SetInt("Robot2",1);
				PlayerPrefs.SetInt("Candy2",1);
			}

			StartCoroutine(ClickEnable(CleaningItemCategory2));
			
		}else if(Category == 3)
		{
			Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(250, -70);
			DairyItemCategory3.GetComponent<Button>().interactable = false;
			LevelCategory3.SetActive(true);
			for(int i=0; i<10; i++)
			{
				LevelsC3[i].gameObject.SetActive(true);
			}
			Scroller3.SetActive(true);
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				category3Sound.GetComponent<AudioSource>().Play();
			}
			if(PlayerPrefs.GetInt("FirstTimeCategory3") == 0)
			{
				int m = UnityEngine.Random.Range (3, 9);
				print ("Special3"+m);
				PlayerPrefs.SetInt("Category3Random",m);
				PlayerPrefs.SetInt("FirstTimeCategory3", 1);
				PlayerPrefs.SetInt("Bags3",5);
				PlayerPrefs.SetInt("Robot3",1);
				PlayerPrefs.SetInt("Candy3",1);
			}

			
			StartCoroutine(ClickEnable(DairyItemCategory3));
		}
	}

	IEnumerator ClickEnable(GameObject obj){
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// Waits 1 s, plays the popup sound and animates the level screen in, which also shows the
	/// category scroller at about 1.8 s.
	/// </summary>
	IEnumerator BackAnim(GameObject image){
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		StartCoroutine (PopupAnimation2(LevelScreen));
	}
	/// <summary>
	/// Brings the category screen back: it appears and pops in at 1 s, and at 2 s all level panels
	/// and scrollers are hidden, after the level screen has finished dropping away.
	/// </summary>
	IEnumerator BackAnim2(GameObject image){
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		categoryObj.SetActive(true);
		StartCoroutine (PopupAnimation(categoryObj));
		yield return new WaitForSeconds(1f);
		LevelCategory1.SetActive(false);
		LevelCategory2.SetActive(false);
		LevelCategory3.SetActive(false);
		Scroller1.SetActive(false);
		Scroller2.SetActive(false);
		Scroller3.SetActive(false);
		
	}

	/// <summary>
	/// Switches from the level screen to the category screen at once, with no animation. It hides
	/// only the selected category's level buttons and leaves LevelSelectBtnPress as it is.
	/// </summary>
	public void LevelScreenBack(){
		if(StaticVariables.CatergorySelect == 1)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC1[i].gameObject.SetActive(false);
			}
		}else if(StaticVariables.CatergorySelect == 2)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC2[i].gameObject.SetActive(false);
			}
		}else if(StaticVariables.CatergorySelect == 3)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC3[i].gameObject.SetActive(false);
			}
		}
		LevelScreen.SetActive(false);
		categoryObj.SetActive(true);

	}
	/// <summary>
	/// The pressed button is disabled and re-enabled 0.3 s later to absorb repeated taps.
	/// </summary>
	public void BackButton(GameObject obj){
		obj.GetComponent<Button>().interactable = false;
		StartCoroutine(ClickEnable(obj.gameObject));
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			BackBtn.GetComponent<AudioSource>().Play();
		}
		



		// With the level screen open, three coroutines run side by side. The screen drops away and
		// is done at about 1.52 s, categories return at 1 s, and the level buttons are hidden at
		// 1.6 s. The flag is cleared first, so the next back press goes to Splash.
		if(StaticVariables.LevelSelectBtnPress)
		{
			StaticVariables.LevelSelectBtnPress = false;
			StartCoroutine (PopupReverseAnimation(LevelScreen));
			StartCoroutine ("OpenCatergoryInActive", categoryObj);
			StartCoroutine (BackAnim2(categoryObj));

		}else
		{
			LoadingScreen.SetActive(true);
			StartCoroutine(LoadSplashScene());
		}




	}
	public void CategoryBack(GameObject obj){
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadSplashScene());
	}
	/// <summary>
	/// Instant version of leaving the level screen: it clears the flag and hides the selected
	/// category's scroller and panel, but leaves the level buttons active.
	/// </summary>
	public void LevelBack(GameObject obj){
		StaticVariables.LevelSelectBtnPress = false;
		if(StaticVariables.CatergorySelect == 1)
		{
			Scroller1.SetActive(false);
			LevelCategory1.SetActive(false);
		}else if(StaticVariables.CatergorySelect == 2)
		{
			Scroller2.SetActive(false);
			LevelCategory2.SetActive(false);
		}else if(StaticVariables.CatergorySelect == 3)
		{
			Scroller3.SetActive(false);
			LevelCategory3.SetActive(false);
		}
		LevelScreen.SetActive(false);
		categoryObj.SetActive(true);
	}

	/// <summary>
	/// After a 1.5 s pause for the loading screen, it loads Splash asynchronously and yields once
	/// per frame until the load completes.
	/// </summary>
	IEnumerator LoadSplashScene(){
		
		yield return new WaitForSeconds(1.5f);
		
		AsyncOperation async = Application.LoadLevelAsync("Splash");
		while (!async.isDone) {
			yield return null;
		}
	}
	/// <summary>
	/// Runs 1.6 s after BackButton starts, just after the level screen's 1.52 s drop, and hides the
	/// ten buttons of the selected category.
	/// </summary>
	IEnumerator OpenCatergoryInActive(GameObject obj){
		yield return new WaitForSeconds(1.6f);
		if(StaticVariables.CatergorySelect == 1)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC1[i].gameObject.SetActive(false);
			}
		}else if(StaticVariables.CatergorySelect == 2)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC2[i].gameObject.SetActive(false);
			}
		}else if(StaticVariables.CatergorySelect == 3)
		{
			for(int i=0; i<10; i++)
			{
				
				LevelsC3[i].gameObject.SetActive(false);
			}
		}
	}

	public void CloseButton(){
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		NotEnoughtStarsPopup.SetActive(false);
	}

	/// <summary>
	/// Levels 3, 5 and 8 need 4, 9 and 15 stars. Every other level, including numbers outside 1 to
	/// 10, loads directly.
	/// </summary>
	public void GamePlayStart(int Level){
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}

		StaticVariables.CurrentLevel = Level;
		if(StaticVariables.CurrentLevel == 3)
		{
			checkStarsFunction(4);
		}else if(StaticVariables.CurrentLevel == 5){
			checkStarsFunction(9);
		}else if(StaticVariables.CurrentLevel == 8){
			checkStarsFunction(15);
		}else{
			setParticlePosition();
			StartCoroutine (LoadScene());
		}

	}

	IEnumerator LoadNewScene(){
		
		yield return new WaitForSeconds(1.5f);
		
		AsyncOperation async = Application.LoadLevelAsync("GamePlay");
		while (!async.isDone) {
			yield return null;
		}
	}

	/// <summary>
	/// Moves the level-screen particles to the column of the chosen level: x = -200, 0 and 200
	/// repeat every three levels. For example, level 4 goes to -200 and level 8 to 0. Level 10
	/// wraps to -200, and other numbers leave the position unchanged.
	/// </summary>
	void setParticlePosition(){
		if(StaticVariables.CurrentLevel == 1)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, -15);
		}else if(StaticVariables.CurrentLevel == 2)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -15);
		}else if(StaticVariables.CurrentLevel == 3)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200, -15);
		}else if(StaticVariables.CurrentLevel == 4)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, -15);
		}else if(StaticVariables.CurrentLevel == 5)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -15);
		}else if(StaticVariables.CurrentLevel == 6)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200, -15);
		}else if(StaticVariables.CurrentLevel == 7)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, -15);
		}else if(StaticVariables.CurrentLevel == 8)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -15);
		}else if(StaticVariables.CurrentLevel == 9)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200, -15);
		}else if(StaticVariables.CurrentLevel == 10)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, -15);
		}
	}

	/// <summary>
	/// Sums the stored stars for levels 1 through CurrentLevel, including the chosen level's own
	/// entry. For example, level 5 with counts 3, 3, 2, 0, 0 gives 8, which is below 9, so the
	/// popup shows 1. A CatergorySelect outside 1 to 3 does nothing.
	/// </summary>
	void checkStarsFunction(int StarsValue){
		

		if(StaticVariables.CatergorySelect == 1)
		{
			int total = 0;
			for(int i=0; i<StaticVariables.CurrentLevel; i++)
			{
				total = total + StaticVariables.CategoryArray1[i];
			}
			if(total < StarsValue){
				NotEnoughtStarsPopup.SetActive(true);
				int Stars = StarsValue - total;
				StarsText.GetComponent<Text>().text = Stars.ToString ();
			}else{
				setParticlePosition();
				StartCoroutine (LoadScene());
			}
				

		}else if(StaticVariables.CatergorySelect == 2)
		{
			int total = 0;
			for(int i=0; i<StaticVariables.CurrentLevel; i++)
			{
				total = total + StaticVariables.CategoryArray2[i];
			}
			if(total < StarsValue){
				NotEnoughtStarsPopup.SetActive(true);
				int Stars = StarsValue - total;
				StarsText.GetComponent<Text>().text = Stars.ToString ();
			}else{
				setParticlePosition();
				StartCoroutine (LoadScene());
			}
		}else if(StaticVariables.CatergorySelect == 3)
		{
			int total = 0;
			for(int i=0; i<StaticVariables.CurrentLevel; i++)
			{
				total = total + StaticVariables.CategoryArray3[i];
			}
			if(total < StarsValue){
				NotEnoughtStarsPopup.SetActive(true);
				int Stars = StarsValue - total;
				StarsText.GetComponent<Text>().text = Stars.ToString ();
			}else{
				setParticlePosition();
				StartCoroutine (LoadScene());
			}
		}
	}
	/// <summary>
	/// Gives 0.5 s before showing the loading screen, then LoadNewScene waits another 1.5 s, so
	/// GamePlay starts loading about 2 s after a level is accepted.
	/// </summary>
	IEnumerator LoadScene(){
		yield return new WaitForSeconds (0.5f);
		LoadingScreen.SetActive(true);
		StartCoroutine (LoadNewScene());
	}

}
