/*
 * Runs the checkout scan: when an item spawned as PurchaseItem1(Clone) through
 * PurchaseItem5(Clone) enters the trigger of the object named BarCodeMachine, the scanner flashes
 * its barcode sprites, slides the shopper bag, and shortly after shows the item's price and adds
 * it to the running total. Prices come from static per-category tables chosen by
 * StaticVariables.CatergorySelect and indexed by StaticVariables.RandomItem, so both must be set
 * before the item reaches the scanner.
 */
using UnityEngine;
using System;
using System.Collections;


using UnityEngine.UI;

public class ScanningCollDetection : MonoBehaviour {
	public GameObject ItemPriceText;
	public GameObject TotalPriceText;
	public GameObject ShopperBag;

	/// <summary>
	/// Two frames of the scanner image: BarCode1 is the resting look and BarCode2 the lit look
	/// shown while scanning.
	/// </summary>
	public Sprite BarCode1;
	public Sprite BarCode2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// All five branches run the same steps. The iTween.Count check ignores an item while any
	/// iTween is still running on it. Disabling this object's BoxCollider2D stops further trigger
	/// events, so one pass adds one price to the total.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collisionObject){
		if(gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem1(Clone)" && iTween.Count (collisionObject.gameObject) <= 0){
			gameObject.GetComponent<Image>().sprite = BarCode2;
			// Slides the bag to local x = -206 over 0.5 s at constant speed.
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("BarCodeAnim", gameObject);
			StartCoroutine ("SetItemPriceAndTotalPrice");
		}else if(gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem2(Clone)" && iTween.Count (collisionObject.gameObject) <= 0){

			gameObject.GetComponent<Image>().sprite = BarCode2;
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine("BarCodeAnim", gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine ("SetItemPriceAndTotalPrice");

		}else if(gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem3(Clone)" && iTween.Count (collisionObject.gameObject) <= 0){

			gameObject.GetComponent<Image>().sprite = BarCode2;
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine("BarCodeAnim", gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine ("SetItemPriceAndTotalPrice");


		}else if(gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem4(Clone)" && iTween.Count (collisionObject.gameObject) <= 0){

			gameObject.GetComponent<Image>().sprite = BarCode2;
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine("BarCodeAnim", gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine ("SetItemPriceAndTotalPrice");
		}else if(gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem5(Clone)" && iTween.Count (collisionObject.gameObject) <= 0){

			gameObject.GetComponent<Image>().sprite = BarCode2;
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine("BarCodeAnim", gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine ("SetItemPriceAndTotalPrice");
		}

	}

	/// <summary>
	/// Flickers the scanner image: lit when the trigger fires, BarCode1 at 0.1 s, BarCode2 at 0.2 s
	/// and BarCode1 again at 0.3 s.
	/// </summary>
	IEnumerator BarCodeAnim(GameObject obj){
		yield return new WaitForSeconds (0.1f);
		obj.GetComponent<Image>().sprite = BarCode1;
		yield return new WaitForSeconds (0.1f);
		obj.GetComponent<Image>().sprite = BarCode2;
		yield return new WaitForSeconds (0.1f);
		obj.GetComponent<Image>().sprite = BarCode1;
	}

	/// <summary>
	/// RandomItem is used as a 1-based position, so RandomItem 1 reads entry 0. The price-list
	/// table supplies the text shown for the item, and the items-price table supplies the number
	/// added to TotalPrice. If CatergorySelect is outside 1 to 3, neither the item text nor the
	/// total changes.
	/// </summary>
	IEnumerator SetItemPriceAndTotalPrice(){
		yield return new WaitForSeconds (0.2f);
		if(StaticVariables.CatergorySelect == 1)
		{
			ItemPriceText.GetComponent<Text>().text = StaticVariables.HallowenPriceList[StaticVariables.RandomItem - 1];
			StaticVariables.TotalPrice += StaticVariables.HallowenItemsPrice[StaticVariables.RandomItem - 1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		}
		else if(StaticVariables.CatergorySelect == 2)
		{
			ItemPriceText.GetComponent<Text>().text = StaticVariables.CosmeticsPriceList[StaticVariables.RandomItem - 1];
			StaticVariables.TotalPrice += StaticVariables.CosmeticsItemsPrice[StaticVariables.RandomItem - 1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		}
		else if(StaticVariables.CatergorySelect == 3)
		{
			ItemPriceText.GetComponent<Text>().text = StaticVariables.CandiesPriceList[StaticVariables.RandomItem - 1];
			StaticVariables.TotalPrice += StaticVariables.CandiesItemsPrice[StaticVariables.RandomItem - 1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		}
		// Ends 0.5 s after the trigger by setting the resting sprite again, after BarCodeAnim has
		// finished at 0.3 s.
		yield return new WaitForSeconds (0.3f);
		gameObject.GetComponent<Image>().sprite = BarCode1;

	}
	
}
