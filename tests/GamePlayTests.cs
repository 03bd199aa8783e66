using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The checkout, played through the start from the level choice.
public class GamePlayTests
{
	static readonly (float value, string name)[] Change = {
		(100, "100D"), (50, "50D"), (20, "20D"), (10, "10D"), (5, "5D"), (2, "2D"), (1, "1D"),
		(.5f, "50C"), (.25f, "25C"), (.1f, "10C"), (.05f, "5C"), (.01f, "1C") };

	static bool Active(string name) { return Play.Find(name).activeInHierarchy; }
	static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }
	static float X(string name) { return Play.Find(name).transform.localPosition.x; }
	static bool Usable(string name) { return Play.Find(name).GetComponent<Button>().interactable; }
	static Image Bar() { return Play.Find("PatienceBar").GetComponent<Image>(); }
	static string Price() { return StaticVariables.HallowenPriceList[StaticVariables.RandomItem - 1]; }

	/// Level of category 1 started in barcode or keypad mode, every level unlocked.
	static void ToGamePlay(int level, bool barcode, string stars = "3,3,3,3,3,3,3,3,3,0")
	{
		Play.ToSelection(Play.Progress(stars, "1,1,1,1,1,1,1,1,1,1") + "\npref BarCode1 " + (barcode ? 1 : 0));
		Play.Do("click babyItemCategory1\nclick Level" + level + "\nwait 2.2");
	}

	static void KeyIn(string keys)
	{
		foreach (char key in keys)
			Play.Do("click Button" + (key == '.' ? "Dot" : key.ToString()));
	}

	/// Every item of the customer's order scanned or keyed in, then bagged; the bag has left.
	static void Order(bool barcode)
	{
		Play.Do("wait 3.1");
		for (int i = 0; i < StaticVariables.restrictNoOfOrdersForCustomer; i++)
		{
			if (i > 0)
				Play.Do("wait 5.4");
			if (barcode)
				Play.Do("drag PurchaseItem1(Clone) BarCodeMachine");
			else
				KeyIn(Price());
			Play.Do("wait 0.6\ndrag PurchaseItem1(Clone) ShopperBag");
		}
		Play.Do("wait 2.9");
	}

	/// The customer's notes into their slots: the change tray or the slip comes.
	static void TakeCash()
	{
		Play.Do("click Customer");
		Transform box = Play.Find("CashBox").transform;
		foreach (string note in Enumerable.Range(0, box.childCount).Select(i => box.GetChild(i).name).ToList())
			Play.Do("drag " + note + " " + note + "Dollar");
		Play.Do("wait 0.5");
	}

	static void GiveChange()
	{
		decimal owed = (decimal)StaticVariables.ReturnAmout;
		foreach (var (value, name) in Change)
		{
			for (; owed >= (decimal)value; owed -= (decimal)value)
				Play.Do("drag " + name + "(Clone) Wallet\nwait 0.1");
		}
		Play.Do("wait 1");
	}

	static void PayByPhone()
	{
		Play.Do("click Customer\ndrag NFCMobile NFCMAchine\nwait 4.7");
	}

	/// Level 1 of a fresh game, its one customer served and paid by phone: the level is complete.
	internal static void FirstLevelPlayed()
	{
		Play.ToSelection();
		Play.Do("click babyItemCategory1\nclick Level1\nwait 2.2");
		StaticVariables.PaymentType = 3;
		Order(true);
		PayByPhone();
	}

	[Fact]
	public void BeltScrollsWhileUnpausedAndWraps()
	{
		ToGamePlay(1, true);
		Transform belt = Play.Find("Belt2").transform;
		StaticVariables.PauseBelt = true;
		float x = belt.position.x;
		Play.Do("wait 1");
		Assert.Equal(x, belt.position.x);
		StaticVariables.PauseBelt = false;
		Play.Do("wait 1");
		Assert.Equal(x + 100, belt.position.x, 0);
		Play.Do("wait " + ((640 - belt.position.x) / 100 + 0.5f));
		Assert.InRange(belt.position.x, -640, -580);
	}

	[Fact]
	public void BarcodeScanShowsThePriceAndBringsTheBag()
	{
		ToGamePlay(1, true);
		Play.Do("wait 3.1");
		Assert.True(Play.Find("BarCodeMachine").GetComponent<Collider2D>().enabled);
		Assert.True(Active("BarCodeHint"));
		Play.Do("drag PurchaseItem1(Clone) Items\nwait 0.3");
		Assert.Equal(-700, X("PurchaseItem1(Clone)"));
		Play.Do("drag PurchaseItem1(Clone) BarCodeMachine\nwait 0.6");
		Assert.Equal(Price(), Text("ItemPriceText"));
		Assert.Equal(Price(), Text("TotalPriceText"));
		Assert.Equal(-206, X("ShopperBag"));
		Assert.False(Play.Find("BarCodeMachine").GetComponent<Collider2D>().enabled);
		Assert.Equal(-700, X("PurchaseItem1(Clone)"));
	}

	[Fact]
	public void BaggedItemBringsTheNextOrEndsTheOrder()
	{
		ToGamePlay(1, true);
		StaticVariables.PaymentType = 2;
		Play.Do("wait 3.1\ndrag PurchaseItem1(Clone) BarCodeMachine\nwait 0.6");
		int first = StaticVariables.RandomItem;
		Play.Do("drag PurchaseItem1(Clone) ShopperBag\nwait 2.3");
		Assert.NotEqual(first, StaticVariables.RandomItem);
		Assert.Equal("NotMove", Play.Find("PurchaseItem1(Clone)").tag);
		Assert.False(Usable("Customer"));
		Play.Do("wait 3.1\ndrag PurchaseItem1(Clone) BarCodeMachine\nwait 0.6\ndrag PurchaseItem1(Clone) ShopperBag\nwait 2.9");
		Assert.True(Active("popup5") && Active("CustomerPoint"));
		Assert.False(Active("popup2") || Active("popup6"));
		Assert.True(Usable("Customer"));
		Assert.Equal(450, X("ShopperBag"));
	}

	[Fact]
	public void CustomersNotesIntoTheirSlotsBringTheChangeOrTheSlip()
	{
		ToGamePlay(1, true);
		StaticVariables.PaymentType = 1;
		Order(true);
		Play.Do("click Customer\ndrag 20 20Dollar\ndrag 10 10Dollar\nwait 0.5");
		Assert.True(Active("CashCollectHint2"));
		Assert.Equal(35 - StaticVariables.TotalPrice, StaticVariables.ReturnAmout);
		Assert.Equal(0, Play.Find("ReturnRupees").transform.childCount);
		Play.Do("drag 5 5Dollar\nwait 0.5");
		Assert.Equal(12, Play.Find("ReturnRupees").transform.childCount);
		Assert.True(Active("popup4"));
		Assert.Equal(StaticVariables.ReturnAmout.ToString(), Text("ReturnTextObj"));

		ToGamePlay(1, true);
		StaticVariables.PaymentType = 1;
		Order(true);
		StaticVariables.TotalPrice = 35;
		TakeCash();
		Assert.Equal(0, Play.Find("ReturnRupees").transform.childCount);
		Assert.True(Active("CashSlip"));
	}

	[Fact]
	public void ChangeIntoTheWalletRefusesTooMuchThenEndsWithTheSlip()
	{
		ToGamePlay(2, true);
		StaticVariables.PaymentType = 1;
		Order(true);
		TakeCash();
		Play.Do("drag 100D(Clone) Wallet");
		Assert.True(Play.Find("Wallet").GetComponent<Image>().color.g < 1);
		Assert.Equal(0, StaticVariables.AmountCalculationForCustomer);
		Play.Do("wait 0.6");
		Assert.Equal(1, Play.Find("Wallet").GetComponent<Image>().color.g);
		GiveChange();
		Assert.Equal(0, Play.Find("ReturnRupees").transform.childCount);
		Assert.True(Active("CashSlip"));
		Play.Do("drag CashSlip Wallet");
		Assert.Equal("1", Text("NoOfCustomersDone"));
		Assert.Equal(0, StaticVariables.CustomerItemsPurchased);
		Assert.False(Active("CashSlip"));
		Assert.Equal(1, Bar().fillAmount);
	}

	[Fact]
	public void PhonePaysAndTheNextCustomerComes()
	{
		ToGamePlay(2, true);
		StaticVariables.PaymentType = 3;
		Order(true);
		Play.Do("click Customer");
		Assert.True(Active("NFCMobile") && Active("nfcMobileHint"));
		Play.Do("drag NFCMobile NFCMAchine\nwait 4.5");
		Assert.Equal("", Text("NoOfCustomersDone"));
		Play.Do("wait 0.2");
		Assert.Equal("1", Text("NoOfCustomersDone"));
		Assert.InRange(Bar().fillAmount, 0.99f, 1f);
		Assert.False(Active("NFCMobile"));
	}

	[Fact]
	public void CustomersFaceFollowsThePatienceBar()
	{
		ToGamePlay(1, true);
		string face = "Gameplay/CHaracter_" + StaticVariables.RandomCustomer + "/";
		Image customer = Play.Find("Customer").GetComponent<Image>();
		Play.Do("wait 1");
		Assert.StartsWith(face + "Happy/", customer.sprite.name);
		Play.Do("wait 29");
		Assert.StartsWith(face + "Normal/", customer.sprite.name);
		Play.Do("wait 20");
		Assert.StartsWith(face + "Angry/", customer.sprite.name);
		Assert.Equal(Color.red, Bar().color);
		Play.Do("wait 20");
		Assert.Equal(0, Bar().fillAmount);
	}

	[Fact]
	public void LastCustomerEndsTheLevelAndTheSelectionShowsIt()
	{
		FirstLevelPlayed();
		Assert.True(Active("LevelComplete") && Active("Star3"));
		Assert.True(StaticVariables.PauseGamePlay);
		Play.Do("click LevelCompleteButton\nwait 1.6");
		GameObject[] levels = Play.Find("SelectionScript").GetComponent<SelectionScript>().LevelsC1;
		Assert.Equal("LevelsClear1", levels[0].GetComponent<Image>().sprite.name);
		Assert.True(levels[0].transform.GetChild(2).gameObject.activeSelf);
		Assert.True(levels[1].GetComponent<Button>().interactable);
	}

	[Fact]
	public void LevelKeepsItsLowestCustomerStarsAndTheBestRun()
	{
		ToGamePlay(2, true, "3,1,0,0,0,0,0,0,0,0");
		StaticVariables.PaymentType = 3;
		Order(true);
		Bar().fillAmount = 0.3f;
		PayByPhone();
		StaticVariables.PaymentType = 3;
		Order(true);
		PayByPhone();
		Assert.True(Active("Star2"));
		Assert.False(Play.Find("LevelComplete").transform.GetChild(2).gameObject.activeSelf);
		Assert.Equal("3,2,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1"));

		ToGamePlay(10, true);
		StaticVariables.PaymentType = 3;
		StaticVariables.CustomerDonePurchasing = 5;
		StaticVariables.restrictNoOfOrdersForCustomer = 1;
		Order(true);
		Bar().fillAmount = 0.1f;
		PayByPhone();
		Assert.Equal("3,3,3,3,3,3,3,3,3,1", PlayerPrefs.GetString("Catergory1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SecondCategory"));
	}

	[Fact]
	public void SecondCustomerIsServedLikeTheFirst()
	{
		ToGamePlay(2, true);
		for (int customer = 1; customer <= 2; customer++)
		{
			StaticVariables.PaymentType = 1;
			Order(true);
			TakeCash();
			GiveChange();
			Play.Do("drag CashSlip Wallet");
			Assert.Equal(customer.ToString(), Text("NoOfCustomersDone"));
		}
		Assert.True(Active("LevelComplete"));
	}

	[Fact]
	public void KeypadTakesTheItemsPriceAndClearEmptiesTheEntry()
	{
		ToGamePlay(1, false);
		Play.Do("wait 3.1");
		Assert.True(Usable("Button0") && Usable("ButtonDot") && Usable("ClearButton"));
		Assert.True(Active("HintObj") && Active("popup1"));
		string wrong = Price()[0] == '9' ? "8" : "9";
		KeyIn(wrong);
		Assert.Equal(wrong, Text("ItemPriceText"));
		Assert.Equal(0, StaticVariables.TotalPrice);
		Play.Do("click ClearButton");
		Assert.Equal("", Text("ItemPriceText"));
		KeyIn(Price());
		Assert.Equal(Price(), Text("TotalPriceText"));
		Assert.False(Usable("Button0") || Active("HintObj") || Active("popup1"));
		Play.Do("wait 0.6");
		Assert.Equal(-206, X("ShopperBag"));
		Play.Do("drag PurchaseItem1(Clone) ShopperBag\nwait 5.4");
		Assert.Equal(1, StaticVariables.CustomerItemsPurchased);
		Assert.True(Usable("Button0"));
	}

	[Fact]
	public void CardPaysThroughTheAtmCalculator()
	{
		ToGamePlay(2, false);
		StaticVariables.PaymentType = 2;
		Order(false);
		Play.Do("click Customer");
		Assert.True(Active("CreditCard") && Active("CreditCardHint"));
		Play.Do("drag CreditCard ATMScannerMachine\nwait 2");
		Assert.False(Active("atmCalculator"));
		Play.Do("wait 0.2");
		Assert.True(Active("atmCalculator"));
		KeyIn("1.5");
		Assert.Equal("1.5", Text("atmCalculatorText"));
		Play.Do("click EnterButton");
		Assert.Equal("", Text("atmCalculatorText"));
		Assert.True(Active("atmCalculator"));
		KeyIn(Text("TotalPriceText"));
		Play.Do("click EnterButton");
		Assert.False(Active("atmCalculator") || Active("CardInReader"));
		Assert.True(Active("CreditCard3(Clone)") && Active("CreditCardReturnHint"));
		Play.Do("drag CreditCard3(Clone) Wallet");
		Assert.True(Active("CashSlip2"));
		Play.Do("wait 1.1\ndrag CashSlip2 Wallet");
		Assert.Equal("1", Text("NoOfCustomersDone"));
		Assert.False(Active("CashSlip2"));
		Assert.Equal(0, StaticVariables.CustomerItemsPurchased);
	}
}
