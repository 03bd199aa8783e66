// The GamePlay scene, built in code: the checkout with its customer, belt, bag, scanner, keypad,
// cash drawer, wallet, card reader and phone reader, and the prefabs the scripts copy.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Scenes
{
	/// Field names that stand for a scene object of another name.
	static readonly string[] Aliases = {
		"Dollar1", "1D", "Dollar2", "2D", "Dollar5", "5D", "Dollar10", "10D", "Dollar20", "20D", "Dollar50", "50D", "Dollar100", "100D",
		"Cent50", "50C", "Cent25", "25C", "Cent10", "10C", "Cent5", "5C", "Cent1", "1C",
		"ReturnAmountParent", "ReturnRupees", "CalculationObj", "Calculation", "BarCodeScanner", "BarCodeMachine",
		"CreditSlip2", "CashSlip2", "wallet", "Wallet" };

	GameObject Prefab(string name, params Type[] types)
	{
		GameObject go = Obj(name, types);
		Engine.MakeAsset(go);
		return go;
	}

	/// <summary>
	/// Builds the checkout scene in three steps, and the order matters. First every object is
	/// created. Then every script on every object in Engine.Objects is wired by field name through
	/// Aliases. Last the PurchaseItem arrays are set by hand, because Wire fills only fields of
	/// type GameObject.
	/// </summary>
	public static void GamePlay()
	{
		var s = new Scenes();
		var calc = s.Obj("Calculation", typeof(CalculationScript)).GetComponent<CalculationScript>();
		// CalculationScript.Start takes CustomersList's child 0 as the customer, and tapping it
		// runs CustomerClicked.
		GameObject customer = s.Obj("Customer", s.Obj("CustomersList"), true, typeof(Image), typeof(Button), typeof(CharacterAnimation));
		customer.GetComponent<Button>().onClick.AddListener(calc.CustomerClicked);
		// Children keep this order: CustomerPoint is child 0 and PatienceBar is child 1.
		// CalculationScript reads GetChild(1) as the patience bar.
		s.Obj("CustomerPoint", customer, false);
		s.Obj("PatienceBar", customer, true, typeof(Image));

		s.Obj("Items");
		for (int i = 0; i < 2; i++)
		{
			BeltMove belt = s.Obj("Belt" + (i + 1), typeof(BeltMove)).GetComponent<BeltMove>();
			// With i = 0 and 1, Belt1 sits at x -640 and Belt2 at x 0, 640 apart, which equals
			// their resetDistance.
			belt.transform.localPosition = new Vector3(-640 + 640 * i, -150);
			belt.speed = 100;
			belt.resetDistance = 640;
			belt.initialDistance = -640;
		}
		// The belt animation stays off until FirstItem turns it on for the three seconds an item
		// takes to arrive.
		s.Obj("BeltObject", typeof(Animator)).GetComponent<Animator>().enabled = false;
		s.Obj("ItemsDrag", typeof(ItemsDrag));
		// The bag waits at x 450 until KeyPressed moves it to local x -206 once the typed price
		// matches.
		s.Obj("ShopperBag", typeof(Image), typeof(BoxCollider2D), typeof(CollisionDetection)).transform.localPosition = new Vector3(450, -100);
		s.Obj("ShopperBagPar", typeof(ParticleSystem));
		s.Obj("ItemToBagSound", typeof(AudioSource));
		GameObject scanner = s.Obj("BarCodeMachine", typeof(Image), typeof(BoxCollider2D), typeof(ScanningCollDetection));
		// The scanner collider stays off unless PlayerPrefs "BarCode" plus the category holds 1;
		// in that case FirstItem enables it.
		scanner.GetComponent<BoxCollider2D>().enabled = false;
		ScanningCollDetection scan = scanner.GetComponent<ScanningCollDetection>();
		scan.BarCode1 = new Sprite("BarCode1");
		scan.BarCode2 = new Sprite("BarCode2");
		scanner.GetComponent<Image>().sprite = scan.BarCode1;
		var items = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// There is one item per category, and FirstItem indexes the array by category minus 1.
			items[i] = s.Prefab("PurchaseItem" + (i + 1), typeof(Image), typeof(BoxCollider2D));
			// Drag in Program refuses objects tagged NotMove, so a copy on the belt can't be
			// dragged until FirstItem sets its tag to Untagged.
			items[i].tag = "NotMove";
		}

		GameObject keypad = s.Obj("Keypad");
		for (int i = 0; i < 10; i++)
		{
			// The digit is copied into key on each pass. The loop variable i is shared by every
			// pass, so without the copy all ten lambdas would send "10", the value i holds when
			// the loop ends.
			string key = i.ToString();
			// The keys start grey and not interactable; SetKeys and FirstItem turn them on.
			s.Button("Button" + key, () => calc.KeyPressed(key), keypad, false);
		}
		s.Button("ButtonDot", () => calc.KeyPressed("."), keypad, false);
		s.Button("ClearButton", calc.ClearPressed, keypad, false);
		foreach (string text in new[] { "ItemPriceText", "TotalPriceText", "NoOfCustomersDone", "TextObject" })
			s.Obj(text, typeof(Text));
		foreach (string hidden in new[] { "HintObj", "ShopperHint", "BarCodeHint", "popup1", "popup2", "popup4", "popup5", "popup6",
			"CashCollectHint", "CashReturnHint", "CashCollectHint2", "CashReturnHint2", "CreditCardHint", "nfcMobileHint",
			"CashSlipHint", "CashSlipHint2", "CreditCardReturnHint", "CreditSlipHint", "ReturnBarText", "ReturnTextCal", "ReturnTextCalShow", "LoadingScreen" })
			s.Obj(hidden, null, false);
		s.Obj("ReturnTextObj", null, false, typeof(Text));
		GameObject complete = s.Obj("LevelComplete", null, false);
		// The stars must be LevelComplete's first three children. LevelCompleted activates
		// GetChild(i) for i below the level's stars, so the button comes after them.
		for (int j = 1; j <= 3; j++)
			s.Obj("Star" + j, complete, false, typeof(Image));
		s.Button("LevelCompleteButton", calc.LevelCompleteClicked, complete);

		foreach (string slot in new[] { "20Dollar", "10Dollar", "5Dollar", "2Dollar", "1Dollar", "NFCMAchine" })
			s.Obj(slot, typeof(BoxCollider2D), typeof(CustomerAmountCollision));
		GameObject atm = s.Obj("ATMScannerMachine", typeof(BoxCollider2D), typeof(CustomerAmountCollision));
		// CardInReader is ATMScannerMachine's child 0, which EnterPressed hides.
		s.Obj("CardInReader", atm, false, typeof(Image));
		s.Obj("CustomerCollection");
		s.Obj("CashBox").transform.localPosition = new Vector3(300, -250);
		// These names are the alias targets: a script field named Dollar20 receives "20D".
		foreach (string note in new[] { "1D", "2D", "5D", "10D", "20D", "50D", "100D" })
			s.Prefab(note, typeof(Image), typeof(BoxCollider2D));
		foreach (string coin in new[] { "50C", "25C", "10C", "5C", "1C" })
			s.Prefab(coin, typeof(Image), typeof(CircleCollider2D));
		s.Obj("ReturnRupees");
		s.Obj("Wallet", typeof(Image), typeof(BoxCollider2D), typeof(ReturnAmountCollision));
		s.Obj("CashSlip", null, false, typeof(Image), typeof(BoxCollider2D));
		s.Obj("CashSlip2", null, false, typeof(Image), typeof(BoxCollider2D));
		s.Obj("BottomLeft");
		GameObject holder = s.Obj("GameObject 1");
		s.Obj("NFCMobile", holder, false, typeof(Image), typeof(BoxCollider2D)).transform.localPosition = new Vector3(50, 25);
		// CalculationScript.Start records this (50, 25) as CreditCardPos, and EnterPressed puts
		// the CreditCard3 copy there under the same holder.
		s.Obj("CreditCard", holder, false, typeof(Image), typeof(BoxCollider2D)).transform.localPosition = new Vector3(50, 25);
		s.Obj("Cash1", holder, false);
		s.Obj("Cash2", holder, false);
		// While this calculator is active, KeyPressed and ClearPressed edit its display instead of
		// the item price.
		GameObject calculator = s.Obj("atmCalculator", holder, false);
		s.Obj("atmCalculatorText", calculator, true, typeof(Text));
		s.Button("EnterButton", calc.EnterPressed, calculator);
		s.Prefab("CreditCard3", typeof(Image), typeof(BoxCollider2D));

		// Every script in Engine.Objects is wired, not only the ones made here, so any script with
		// a matching GameObject field gets one.
		foreach (GameObject go in Engine.Objects)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				s.Wire(script, Aliases);
		}
		calc.PurchaseItem = items;
		s.named["ShopperBag"].GetComponent<CollisionDetection>().PurchaseItem = items;
	}
}
