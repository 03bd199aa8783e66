using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs the checkout: brings each customer with the first item of their order, empties their
/// patience bar, takes their payment when they are tapped, and ends the level with its stars.
/// </summary>
public class CalculationScript : MonoBehaviour {

	public GameObject CustomersList;
	public GameObject Items;
	public GameObject[] PurchaseItem;
	public GameObject BeltObject;
	public GameObject ShopperBag,BarCodeScanner;
	public GameObject Button0,Button1,Button2,Button3,Button4,Button5,Button6,Button7,Button8,Button9,ButtonDot,ClearButton;
	public GameObject HintObj,BarCodeHint;
	public GameObject popup1,popup2,popup5,popup6,CustomerPoint;
	public GameObject ItemPriceText,TotalPriceText;
	public GameObject Wallet,CashSlip,CreditSlip2,CashBox;
	public GameObject TextObject,ReturnTextCal,ReturnTextCalShow,ReturnBarText,ReturnTextObj;
	public GameObject Dollar1,Dollar2,Dollar5,Dollar10,Dollar20;
	public GameObject CashCollectHint,CashCollectHint2;
	public GameObject CreditCard,CreditCardHint,NFCMobile,nfcMobileHint;
	public GameObject atmCalculator,atmCalculatorText,ATMScannerMachine,CreditCard3,CreditCardReturnHint;
	public GameObject LevelComplete,LoadingScreen;

	GameObject Customer;
	int LevelStars = 3;
	string PriceEntry = "";
	string AtmEntry = "";
	Transform CashSlipParent,CreditSlipParent;
	Vector3 CashSlipPos,CreditSlipPos,CreditCardPos;

	// Use this for initialization
	void Start () {
		Customer = CustomersList.transform.GetChild(0).gameObject;
		// Where the slips and the card start, so each customer finds them there again.
		CashSlipParent = CashSlip.transform.parent;
		CashSlipPos = CashSlip.transform.localPosition;
		CreditSlipParent = CreditSlip2.transform.parent;
		CreditSlipPos = CreditSlip2.transform.localPosition;
		CreditCardPos = CreditCard.transform.localPosition;

		StaticVariables.resetAllVariables();
		CustomerCome();
	}

	// Update is called once per frame
	void Update () {
		// The patience bar empties over the level's time and stops at 0.
		if(StaticVariables.PauseGamePlay == false)
		{
			Image Bar = Customer.transform.GetChild(1).GetComponent<Image>();
			Bar.fillAmount -= Time.deltaTime / StaticVariables.timeArray[StaticVariables.CurrentLevel - 1];
			if(Bar.fillAmount < 0)
			{
				Bar.fillAmount = 0;
			}
		}
	}

	void CustomerCome()
	{
		StaticVariables.CustomerItemsPurchased = 0;
		StaticVariables.TotalPrice = 0;
		StaticVariables.AmountCalculationForCustomer = 0;
		StaticVariables.ReturnAmout = 0;
		StaticVariables.CustomerHaveRupees = 0;
		StaticVariables.CustomerAmountCount = 0;
		StaticVariables.restrictNoOfOrdersForCustomer = StaticVariables.TotalOrdersByCusomterInLevel[StaticVariables.CurrentLevel - 1];
		// The int overload of Random.Range excludes the max: art is shipped for characters 1 and 2,
		// and PaymentType is 1 cash, 2 card or 3 phone.
		StaticVariables.RandomCustomer = Random.Range(1,3);
		StaticVariables.PaymentType = Random.Range(1,4);

		Customer.GetComponent<Button>().interactable = false;
		Customer.transform.GetChild(1).GetComponent<Image>().fillAmount = 1;
		Customer.transform.GetChild(1).GetComponent<Image>().color = Color.white;

		// What the last customer left is put back.
		Wallet.GetComponent<BoxCollider2D>().enabled = true;
		SlipBack(CashSlip, CashSlipParent, CashSlipPos);
		SlipBack(CreditSlip2, CreditSlipParent, CreditSlipPos);
		CashBox.transform.localScale = new Vector3(1,1,1);
		ItemPriceText.GetComponent<Text>().text = "";
		TotalPriceText.GetComponent<Text>().text = "";
		TextObject.SetActive(true);
		ReturnTextCal.SetActive(false);
		ReturnTextCalShow.SetActive(false);
		ReturnBarText.SetActive(false);
		ReturnTextObj.SetActive(false);

		StartCoroutine(FirstItem());
	}

	void SlipBack(GameObject Slip, Transform Parent, Vector3 Pos)
	{
		iTween.Stop(Slip);
		Slip.SetActive(false);
		Slip.tag = "Untagged";
		Slip.transform.SetParent(Parent,false);
		Slip.transform.localPosition = Pos;
		Slip.transform.localRotation = Quaternion.Euler(0,0,0);
	}

	/// <summary>
	/// The order's first item comes on the belt the way CollisionDetection brings the next one.
	/// </summary>
	IEnumerator FirstItem()
	{
		int Category = StaticVariables.CatergorySelect;
		StaticVariables.RandomItem = Random.Range(1,17);
		StaticVariables.PauseBelt = false;

		GameObject NextItem = Instantiate(PurchaseItem[Category - 1]) as GameObject;
		NextItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("ShoppingItems/Category"+Category+"/"+ StaticVariables.RandomItem);
		NextItem.transform.SetParent(Items.transform,false);
		NextItem.transform.localScale = new Vector3(1,1,1);
		NextItem.transform.localPosition = new Vector3(-700,-130,0);
		BeltObject.GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(3f);

		NextItem.tag = "Untagged";
		BeltObject.GetComponent<Animator>().enabled = false;
		if(PlayerPrefs.GetInt("BarCode"+Category)==1)
		{
			BarCodeScanner.GetComponent<BoxCollider2D>().enabled = true;
			BarCodeHint.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("BarCode"+Category)==0)
		{
			ShopperBag.GetComponent<CollisionDetection>().ResetButtonTouch();
			ClearButton.GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// Sent once the customer just served has paid. Their patience gives the level its stars, the
	/// lowest over the level's customers; then the level ends or the next customer comes.
	/// </summary>
	void NewCustomerCome()
	{
		float Patience = Customer.transform.GetChild(1).GetComponent<Image>().fillAmount;
		int Stars = 1;
		if(Patience >= 0.6f)
		{
			Stars = 3;
		}
		else if(Patience >= 0.2f)
		{
			Stars = 2;
		}
		if(Stars < LevelStars)
		{
			LevelStars = Stars;
		}

		if(StaticVariables.CustomerDonePurchasing == StaticVariables.TotalCusomtersInLevel[StaticVariables.CurrentLevel - 1])
		{
			LevelCompleted();
		}
		else
		{
			CustomerCome();
		}
	}

	/// <summary>
	/// The customer tapped once the order is complete: cash comes into the cash box as notes, the
	/// card or the phone appears.
	/// </summary>
	public void CustomerClicked()
	{
		CustomerPoint.SetActive(false);
		popup2.SetActive(false);
		popup5.SetActive(false);
		popup6.SetActive(false);
		Customer.GetComponent<Button>().interactable = false;

		if(StaticVariables.PaymentType==1)
		{
			StaticVariables.CustomerHaveRupees = StaticVariables.CustomersCoinsInLevel[StaticVariables.CurrentLevel - 1];
			StaticVariables.ReturnAmout = (float)System.Math.Round(StaticVariables.CustomerHaveRupees - StaticVariables.TotalPrice, 2);

			// The largest notes first, each named by its value so that the drawer's slot takes it.
			int[] Values = { 20,10,5,2,1 };
			GameObject[] Notes = { Dollar20,Dollar10,Dollar5,Dollar2,Dollar1 };
			int Rupees = StaticVariables.CustomerHaveRupees;
			int Count = 0;
			for(int i=0; i<Values.Length; i++)
			{
				while(Rupees >= Values[i])
				{
					Rupees -= Values[i];
					GameObject Note = Instantiate(Notes[i]) as GameObject;
					Note.name = Values[i].ToString();
					Note.transform.SetParent(CashBox.transform,false);
					Note.transform.localPosition = new Vector3(-120 + 40 * Count,0,0);
					Note.transform.localScale = new Vector3(1,1,1);
					Count++;
				}
			}
			if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==0)
			{
				CashCollectHint.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
			{
				CashCollectHint2.SetActive(true);
			}
		}
		else if(StaticVariables.PaymentType==2)
		{
			CreditCard.transform.localPosition = CreditCardPos;
			CreditCard.transform.localScale = new Vector3(1,1,1);
			CreditCard.transform.localRotation = Quaternion.Euler(0,0,0);
			CreditCard.SetActive(true);
			CreditCardHint.SetActive(true);
			// The total is keyed into the ATM calculator on the same keys.
			SetKeys(true);
		}
		else if(StaticVariables.PaymentType==3)
		{
			NFCMobile.SetActive(true);
			nfcMobileHint.SetActive(true);
		}
	}

	void SetKeys(bool Interactable)
	{
		GameObject[] Keys = { Button0,Button1,Button2,Button3,Button4,Button5,Button6,Button7,Button8,Button9,ButtonDot,ClearButton };
		foreach(GameObject Key in Keys)
		{
			Key.GetComponent<Button>().interactable = Interactable;
		}
	}

	string[] PriceList()
	{
		if(StaticVariables.CatergorySelect == 2)
		{
			return StaticVariables.CosmeticsPriceList;
		}
		else if(StaticVariables.CatergorySelect == 3)
		{
			return StaticVariables.CandiesPriceList;
		}
		return StaticVariables.HallowenPriceList;
	}

	float[] ItemsPrice()
	{
		if(StaticVariables.CatergorySelect == 2)
		{
			return StaticVariables.CosmeticsItemsPrice;
		}
		else if(StaticVariables.CatergorySelect == 3)
		{
			return StaticVariables.CandiesItemsPrice;
		}
		return StaticVariables.HallowenItemsPrice;
	}

	/// <summary>
	/// A digit or dot key. While the ATM calculator is open it types into its display; otherwise
	/// into the item's price, which is taken once it reads the item's price exactly.
	/// </summary>
	public void KeyPressed(string Key)
	{
		if(atmCalculator.activeSelf)
		{
			AtmEntry += Key;
			atmCalculatorText.GetComponent<Text>().text = AtmEntry;
		}
		else if(StaticVariables.CustomerItemsPurchased < StaticVariables.restrictNoOfOrdersForCustomer)
		{
			PriceEntry += Key;
			ItemPriceText.GetComponent<Text>().text = PriceEntry;
			if(PriceEntry == PriceList()[StaticVariables.RandomItem - 1])
			{
				PriceEntry = "";
				StaticVariables.TotalPrice += ItemsPrice()[StaticVariables.RandomItem - 1];
				TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
				SetKeys(false);
				HintObj.SetActive(false);
				popup1.SetActive(false);
				// The bag comes in as the scanner brings it.
				iTween.MoveTo(ShopperBag.gameObject, iTween.Hash("x", -206, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			}
		}
	}

	public void ClearPressed()
	{
		if(atmCalculator.activeSelf)
		{
			AtmEntry = "";
			atmCalculatorText.GetComponent<Text>().text = AtmEntry;
		}
		else
		{
			PriceEntry = "";
			ItemPriceText.GetComponent<Text>().text = PriceEntry;
		}
	}

	/// <summary>
	/// The ATM calculator's enter key: the total as TotalPriceText shows it gives the card back;
	/// another entry is emptied.
	/// </summary>
	public void EnterPressed()
	{
		if(AtmEntry == TotalPriceText.GetComponent<Text>().text)
		{
			atmCalculator.SetActive(false);
			ATMScannerMachine.transform.GetChild(0).gameObject.SetActive(false);
			GameObject Card = Instantiate(CreditCard3) as GameObject;
			Card.transform.SetParent(CreditCard.transform.parent,false);
			Card.transform.localPosition = CreditCardPos;
			Card.transform.localScale = new Vector3(1,1,1);
			CreditCardReturnHint.SetActive(true);
			SetKeys(false);
		}
		AtmEntry = "";
		atmCalculatorText.GetComponent<Text>().text = AtmEntry;
	}

	/// <summary>
	/// Keeps the higher of the category's stars and the level's, unlocks the next level, saves both
	/// under the keys SelectionScript reads, and shows the earned stars.
	/// </summary>
	void LevelCompleted()
	{
		StaticVariables.PauseGamePlay = true;
		int Category = StaticVariables.CatergorySelect;
		int Level = StaticVariables.CurrentLevel - 1;
		int[] Stars = StaticVariables.CategoryArray1;
		int[] Unlock = StaticVariables.Category1Unlock;
		if(Category == 2)
		{
			Stars = StaticVariables.CategoryArray2;
			Unlock = StaticVariables.Category2Unlock;
		}
		else if(Category == 3)
		{
			Stars = StaticVariables.CategoryArray3;
			Unlock = StaticVariables.Category3Unlock;
		}
		if(LevelStars > Stars[Level])
		{
			Stars[Level] = LevelStars;
		}
		if(Level + 1 < Unlock.Length)
		{
			Unlock[Level + 1] = 1;
		}
		PlayerPrefsX.SetIntArray("Catergory"+Category, Stars);
		PlayerPrefsX.SetIntArray("Catergory"+Category+"Unlock", Unlock);
		// Clearing the last level of a category opens the next category.
		if(Level == 9 && Category == 1)
		{
			PlayerPrefs.SetInt("SecondCategory", 1);
		}
		else if(Level == 9 && Category == 2)
		{
			PlayerPrefs.SetInt("ThirdCategory", 1);
		}

		LevelComplete.SetActive(true);
		for(int i=0; i<LevelStars; i++)
		{
			LevelComplete.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	public void LevelCompleteClicked()
	{
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadSelectionScene());
	}

	IEnumerator LoadSelectionScene()
	{
		yield return new WaitForSeconds(1.5f);
		AsyncOperation async = Application.LoadLevelAsync("SelectionScene");
		while (!async.isDone) {
			yield return null;
		}
	}
}
