/*
 * Handles items dropped into the shopper bag and drives the checkout loop after each one. When a
 * purchase item clone enters the bag's trigger, it is animated into the bag and
 * NextItemInstantiate runs. That coroutine counts the item in the shared StaticVariables counters,
 * then either ends the customer's order by showing a payment popup or spawns the next item of the
 * selected category on the belt. After spawning, it readies input for the item: the barcode
 * scanner, or, through ResetButtonTouch and HintPositionFindAndSet, the numeric keypad with a hint
 * over the key for the price's first digit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollisionDetection : MonoBehaviour {

	public GameObject ShopperBag,BarCodeScanner;
	/// <summary>
	/// Item prefabs indexed by category minus one: element 0 for category 1, 1 for category 2, 2
	/// for category 3.
	/// </summary>
	public GameObject[] PurchaseItem;
	public GameObject ShopperBagPar;
	public GameObject ItemToBagSound;
	GameObject NextItem;
	public GameObject LevelComplete;
	public GameObject NextCustomer;
	public GameObject TotalButtonObj;
	public GameObject ClearButton;
	/// <summary>
	/// popup2, popup5 and popup6 are the payment prompts for PaymentType 1, 2 and 3; popup1 shows
	/// in keypad mode.
	/// </summary>
	public GameObject popup1, popup2,popup5,popup6,CustomerPoint;
	public GameObject BeltObject;

	/// <summary>
	/// Keypad keys that ResetButtonTouch makes interactable for manual price entry.
	/// </summary>
	public GameObject Button0,Button1,Button2,Button3,Button4,Button5,Button6,Button7,Button8,Button9,ButtonDot;

	public GameObject HintObj,ShopperHint,BarCodeHint;
	
	// Use this for initialization
	void Start () {
		
	}

	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Acts only when this object is named ShopperBag and the other collider is a clone of one of
	/// the five purchase item prefabs; the iTween.Count check skips an item that still has a tween
	/// running. The five branches do the same work.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collisionObject) 
	{
		if(gameObject.name == "ShopperBag" && collisionObject.name == "PurchaseItem1(Clone)" && iTween.Count(collisionObject.gameObject)<=0)
		{
			// GetInt returns 0 for a missing key, so the bagging sound plays unless Sound has been
			// set to a nonzero value.
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				ItemToBagSound.GetComponent<AudioSource>().Play();
			}
			// Disabling the collider removes the item from further trigger checks, and reparenting
			// makes the local tween coordinates relative to the bag.
			collisionObject.tag = "NotMove";
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;
			collisionObject.transform.SetParent(gameObject.transform);
			// Two-step tween: 0.5 s to local (-113,173), then from 0.5 s on it moves to (-6,40) in
			// 0.5 s while shrinking to zero scale over 1 s.
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3 (-113,173), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"time", 1f, "scale", new Vector3 (0, 0,0)));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position", new Vector3 (-6,40), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			// The bagged item is passed so the spawn branch can destroy it once its replacement
			// exists.
			StartCoroutine("NextItemInstantiate",collisionObject.gameObject);
		}
		else if(gameObject.name == "ShopperBag" && collisionObject.name == "PurchaseItem2(Clone)"&& iTween.Count(collisionObject.gameObject)<=0)
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				ItemToBagSound.GetComponent<AudioSource>().Play();
			}
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent(gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;

			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3 (-113,173), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"time", 1f, "scale", new Vector3 (0, 0,0)));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position", new Vector3 (-6,40), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			StartCoroutine("NextItemInstantiate",collisionObject.gameObject);
		}
		else if(gameObject.name == "ShopperBag" && collisionObject.name == "PurchaseItem3(Clone)"&& iTween.Count(collisionObject.gameObject)<=0)
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				ItemToBagSound.GetComponent<AudioSource>().Play();
			}
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent(gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;

			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3 (-113,173), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"time", 1f, "scale", new Vector3 (0, 0,0)));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position", new Vector3 (-6,40), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			StartCoroutine("NextItemInstantiate",collisionObject.gameObject);
		}
		else if(gameObject.name == "ShopperBag" && collisionObject.name == "PurchaseItem4(Clone)"&& iTween.Count(collisionObject.gameObject)<=0)
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				ItemToBagSound.GetComponent<AudioSource>().Play();
			}
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent(gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;

			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3 (-113,173), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"time", 1f, "scale", new Vector3 (0, 0,0)));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position", new Vector3 (-6,40), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			StartCoroutine("NextItemInstantiate",collisionObject.gameObject);
		}
		else if(gameObject.name == "ShopperBag" && collisionObject.name == "PurchaseItem5(Clone)"&& iTween.Count(collisionObject.gameObject)<=0)
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				ItemToBagSound.GetComponent<AudioSource>().Play();
			}
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent(gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled = false;

			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3 (-113,173), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"time", 1f, "scale", new Vector3 (0, 0,0)));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position", new Vector3 (-6,40), "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

			StartCoroutine("NextItemInstantiate",collisionObject.gameObject);
		}
	}

	IEnumerator NextItemInstantiate(GameObject obj)
	{
		yield return new WaitForSeconds(0.1f);

		ShopperHint.SetActive(false);
		// In barcode mode (the BarCode flag for the category equals 1), the scanner hint is hidden
		// as well.
		if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
		{
			BarCodeHint.SetActive(false);
		}
		StaticVariables.CustomerItemsPurchased++;
		
		// Equality check: with a limit of 3, the order ends on the third bagged item.
		if(StaticVariables.restrictNoOfOrdersForCustomer == StaticVariables.CustomerItemsPurchased )
		{
			StaticVariables.CustomerDonePurchasing++;
			
			// PaymentType picks the prompt: 1 shows popup2, 2 shows popup5, 3 shows popup6; any
			// other value shows none.
			if(StaticVariables.PaymentType==1)
			{
				popup2.SetActive(true);
			}
			else if(StaticVariables.PaymentType==2)
			{
				popup5.SetActive(true);
			}
			else if(StaticVariables.PaymentType==3)
			{
				popup6.SetActive(true);
			}
			
			print("Tap On Character For Payment");
			CustomerPoint.SetActive(true);
			// Makes the first child of CustomersList clickable for the payment tap.
			GameObject.Find("CustomersList").transform.GetChild(0).gameObject.GetComponent<Button>().interactable = true;

			// After 1 s the bag's particles play, and 1.2 s later the bag slides to local x 450.
			yield return new WaitForSeconds(1f);
			ShopperBagPar.GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(1.2f);
			iTween.MoveTo(ShopperBag.gameObject, iTween.Hash("x", 450, "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));
			if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
			{
				
			BarCodeScanner.GetComponent<BoxCollider2D>().enabled = true;
			}

		}
		else
		{
			// Category 1 plays the bag particles and moves the bag out before spawning, taking
			// about 2.2 s. Categories 2 and 3 spawn first and move the bag after 1 s, without
			// particles.
			if(StaticVariables.CatergorySelect == 1)
			{
				// Picks an item number different from the current one; it is used in the sprite
				// path and later as the price list index.
				StaticVariables.RandomItem = NewRandomItem();
				yield return new WaitForSeconds(1f);
				ShopperBagPar.GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(1.2f);
				
				iTween.MoveTo(ShopperBag.gameObject, iTween.Hash("x", 450, "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

				
				// Clearing PauseBelt lets BeltMove objects scroll again.
				StaticVariables.PauseBelt = false;
				NextItem = Instantiate(PurchaseItem[0]) as GameObject;
				// The sprite is loaded from Resources as ShoppingItems/Category1/ followed by the
				// item number.
				NextItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("ShoppingItems/Category1/"+ StaticVariables.RandomItem);

				// With worldPositionStays false, the item keeps local values under Items; scale
				// and position are then set to unit scale and local (-700,-130).
				NextItem.transform.SetParent(GameObject.Find("Items").transform,false);
				NextItem.transform.localScale = new Vector3(1,1,1);
				NextItem.transform.localPosition = new Vector3(-700,-130,0);
				// The belt animator runs only through the 3 s wait below.
				BeltObject.GetComponent<Animator>().enabled = true;


				Destroy(obj.gameObject);

				yield return new WaitForSeconds(3f);

				// After 3 s the new item becomes Untagged and the belt animation stops.
				NextItem.tag = "Untagged";
				BeltObject.GetComponent<Animator>().enabled = false;

			}
			else if(StaticVariables.CatergorySelect == 2)
			{
				StaticVariables.RandomItem = NewRandomItem2();
				
				StaticVariables.PauseBelt = false;
				
				// Category 2 uses prefab index 1 and the Category2 sprite folder.
				NextItem = Instantiate(PurchaseItem[1]) as GameObject;
				NextItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("ShoppingItems/Category2/"+ StaticVariables.RandomItem);

				NextItem.transform.SetParent(GameObject.Find("Items").transform,false);
				NextItem.transform.localScale = new Vector3(1,1,1);
				NextItem.transform.localPosition = new Vector3(-700,-130,0);
				BeltObject.GetComponent<Animator>().enabled = true;

				yield return new WaitForSeconds(1f);

				iTween.MoveTo(ShopperBag.gameObject, iTween.Hash("x", 450, "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

				Destroy(obj.gameObject);

				yield return new WaitForSeconds(3f);

				NextItem.tag = "Untagged";
				BeltObject.GetComponent<Animator>().enabled = false;

			}
			else if(StaticVariables.CatergorySelect == 3)
			{
				StaticVariables.RandomItem = NewRandomItem2();
				StaticVariables.PauseBelt = false;
				
				// Category 3 uses prefab index 2 and the Category3 sprite folder; otherwise it
				// matches category 2.
				NextItem = Instantiate(PurchaseItem[2]) as GameObject;
				NextItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("ShoppingItems/Category3/"+ StaticVariables.RandomItem);

				NextItem.transform.SetParent(GameObject.Find("Items").transform,false);
				NextItem.transform.localScale = new Vector3(1,1,1);
				NextItem.transform.localPosition = new Vector3(-700,-130,0);
				BeltObject.GetComponent<Animator>().enabled = true;

				yield return new WaitForSeconds(1f);

				iTween.MoveTo(ShopperBag.gameObject, iTween.Hash("x", 450, "time", 0.5f, "easeType", iTween.EaseType.linear,"islocal",true));

				Destroy(obj.gameObject);

				yield return new WaitForSeconds(3f);

				NextItem.tag = "Untagged";
				BeltObject.GetComponent<Animator>().enabled = false;
			}
			// Readies input for the new item: flag 1 enables the scanner collider and its hint,
			// flag 0 enables the keypad and clear button, and any other value readies neither.
			if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
			{
				BarCodeScanner.GetComponent<BoxCollider2D>().enabled = true;
				BarCodeHint.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==0)
			{
				ResetButtonTouch();
				ClearButton.GetComponent<Button>().interactable =true;
			}
		}
	}

	/// <summary>
	/// Enables all eleven keypad keys (ten digits and the dot), shows the hint only below level 3,
	/// and shows popup1 in keypad mode.
	/// </summary>
	public void ResetButtonTouch()
	{
		Button0.GetComponent<Button>().interactable = true;
		Button1.GetComponent<Button>().interactable = true;
		Button2.GetComponent<Button>().interactable = true;
		Button3.GetComponent<Button>().interactable = true;
		Button4.GetComponent<Button>().interactable = true;
		Button5.GetComponent<Button>().interactable = true;
		Button6.GetComponent<Button>().interactable = true;
		Button7.GetComponent<Button>().interactable = true;
		Button8.GetComponent<Button>().interactable = true;
		Button9.GetComponent<Button>().interactable = true;
		ButtonDot.GetComponent<Button>().interactable = true;
		if(StaticVariables.CurrentLevel < 3)
		{
			HintObj.SetActive(true);
		}
		// The hint is positioned even when it stays hidden.
		HintPositionFindAndSet();
		if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==0)
		{
			popup1.SetActive(true);
		}
	}

	/// <summary>
	/// Moves HintObj over the key for the first character of the current item's price string. The
	/// keys form a 3x3 grid: for digit d, column (d-1)%3 gives x -55, 15 or 85, and row (d-1)/3
	/// gives y -50, 0 or 50. For example, '6' gives column 2 and row 1, so (85,0). Any other first
	/// character, such as '0', leaves the hint where it was.
	/// </summary>
	public void HintPositionFindAndSet()
	{
		if(StaticVariables.CatergorySelect == 1)
		{
			// RandomItem runs from 1 to 16, so the list is read at index 0 to 15.
			string s2 = StaticVariables.HallowenPriceList[StaticVariables.RandomItem - 1] ;
			if(s2[0]=='1')
			{
				HintObj.transform.localPosition = new Vector2(-55,-50);
			}
			else if(s2[0]=='2')
			{
				HintObj.transform.localPosition = new Vector2(15,-50);
			}
			else if(s2[0]=='3')
			{
				HintObj.transform.localPosition = new Vector2(85,-50);
			}
			else if(s2[0]=='4')
			{
				HintObj.transform.localPosition = new Vector2(-55,0);
			}
			else if(s2[0]=='5')
			{
				HintObj.transform.localPosition = new Vector2(15,0);
			}
			else if(s2[0]=='6')
			{
				HintObj.transform.localPosition = new Vector2(85,0);
			}
			else if(s2[0]=='7')
			{
				HintObj.transform.localPosition = new Vector2(-55,50);
			}
			else if(s2[0]=='8')
			{
				HintObj.transform.localPosition = new Vector2(15,50);
			}
			else if(s2[0]=='9')
			{
				HintObj.transform.localPosition = new Vector2(85,50);
			}
		}

		else if(StaticVariables.CatergorySelect == 2)
		{
			// Same mapping as category 1, read from CosmeticsPriceList.
			string s2 = StaticVariables.CosmeticsPriceList[StaticVariables.RandomItem - 1] ;
			if(s2[0]=='1')
			{
				HintObj.transform.localPosition = new Vector2(-55,-50);
			}
			else if(s2[0]=='2')
			{
				HintObj.transform.localPosition = new Vector2(15,-50);
			}
			else if(s2[0]=='3')
			{
				HintObj.transform.localPosition = new Vector2(85,-50);
			}
			else if(s2[0]=='4')
			{
				HintObj.transform.localPosition = new Vector2(-55,0);
			}
			else if(s2[0]=='5')
			{
				HintObj.transform.localPosition = new Vector2(15,0);
			}
			else if(s2[0]=='6')
			{
				HintObj.transform.localPosition = new Vector2(85,0);
			}
			else if(s2[0]=='7')
			{
				HintObj.transform.localPosition = new Vector2(-55,50);
			}
			else if(s2[0]=='8')
			{
				HintObj.transform.localPosition = new Vector2(15,50);
			}
			else if(s2[0]=='9')
			{
				HintObj.transform.localPosition = new Vector2(85,50);
			}

		}
		else if(StaticVariables.CatergorySelect == 3)
	{
		// Same mapping, read from CandiesPriceList.
		string s2 = StaticVariables.CandiesPriceList[StaticVariables.RandomItem - 1] ;
		if(s2[0]=='1')
		{
			HintObj.transform.localPosition = new Vector2(-55,-50);
		}
		else if(s2[0]=='2')
		{
			HintObj.transform.localPosition = new Vector2(15,-50);
		}
		else if(s2[0]=='3')
		{
			HintObj.transform.localPosition = new Vector2(85,-50);
		}
		else if(s2[0]=='4')
		{
			HintObj.transform.localPosition = new Vector2(-55,0);
		}
		else if(s2[0]=='5')
		{
			HintObj.transform.localPosition = new Vector2(15,0);
		}
		else if(s2[0]=='6')
		{
			HintObj.transform.localPosition = new Vector2(85,0);
		}
		else if(s2[0]=='7')
		{
			HintObj.transform.localPosition = new Vector2(-55,50);
		}
		else if(s2[0]=='8')
		{
			HintObj.transform.localPosition = new Vector2(15,50);
		}
		else if(s2[0]=='9')
		{
			HintObj.transform.localPosition = new Vector2(85,50);
		}

	}
}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so r2 is 1 to 16. The recursion retries
	/// until r2 differs from the current RandomItem, so the same item never comes twice in a row;
	/// each try repeats with chance 1/16.
	/// </summary>
	int NewRandomItem()
	{
		int r2 = Random.Range(1,17);
		if(StaticVariables.RandomItem != r2)
		return r2;
		else
		return NewRandomItem();
	}

	/// <summary>
	/// Same draw as NewRandomItem; on a repeat it retries through NewRandomItem, which keeps the
	/// same rule.
	/// </summary>
	int NewRandomItem2()
	{
		int r2 = Random.Range(1,17);
		if(StaticVariables.RandomItem != r2)
		return r2;
		else
		return NewRandomItem();
	}
}
