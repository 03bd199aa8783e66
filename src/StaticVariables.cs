/*
 * Holds game state as static fields, which live on the type rather than on a component instance
 * and so stay the same across scene loads. It also holds fixed price and per-level tables.
 * resetAllVariables clears only the per-customer round values and leaves level, category, unlock
 * and payment settings in place.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {


	public static int PaymentType;
	public static bool LevelSelectBtnPress;
	public static int CurrentLevel = 1;
	public static int RandomItem;
	public static int RandomCustomer;
	public static bool CustomerEntertained;
	public static int CustomerCoins;
	public static float ReturnAmout;
	public static float AmountCalculationForCustomer;
	public static int restrictNoOfOrdersForCustomer;

	public static bool StoreFromSavePopup;
	public static bool StoreFromUnlockItemPopup;
	public static int CustomerItemsPurchased;
	public static int CustomerDonePurchasing;
	public static int CustomerHaveRupees;
	public static float TotalPrice;




	public static int CustomerAmountCount;
	public static int CatergorySelect = 1;

	/// <summary>
	/// Each category has a string list for display and a float list for arithmetic, 16 entries
	/// each, in the same order. Index 1 here is "6.5" and 6.5f; editing one list means editing its
	/// twin.
	/// </summary>
	public static string[] HallowenPriceList  = new string[] { "7","6.5","6.5","5","5.5","3.5","3.5","1.5","7","7","4","4","2","2","2","5"};
	public static float[] HallowenItemsPrice  = new float[] { 7, 6.5f,6.5f,5,5.5f,3.5f,3.5f,1.5f,7,7,4,4,2,2,2,5 };

	public static string[] CosmeticsPriceList  = new string[] { "5.5","7","4","4","6.5","2","7","2","3.5","1.5","6.5","5","2","7","3.5","5"};
	public static float[] CosmeticsItemsPrice  = new float[] { 5.5f, 7,4,4,6.5f,2,7,2,3.5f,1.5f,6.5f,5,2,7,3.5f,5 };

	public static string[] CandiesPriceList  = new string[] { "4","1.5","6.5","3.5","6.5","3.5","5.5","5","5","2","2","2","7","7","4","7"};
	public static float[] CandiesItemsPrice  = new float[] { 4, 1.5f,6.5f,3.5f,6.5f,3.5f,5.5f,5,5,2,2,2,7,7,4,7 };
	/// <summary>
	/// The per-level tables below all have 10 entries, one per level.
	/// </summary>
	public static int[] TotalOrdersByCusomterInLevel = { 2,3,4,4,5,5,6,5,7,8};
	public static int[] TotalCusomtersInLevel = { 1,2,3,3,5,5,5,6,6,6};
	public static float[] timeArray = { 60f, 120f,80,80,80,80,80,80 ,80,80};
	public static int[] CustomersCoinsInLevel = { 35,60,56,64,90,82,96,82,110,100};

	public static int[] CategoryArray1 = new int[10];
	public static int[] CategoryArray2 = new int[10];
	public static int[] CategoryArray3 = new int[10];
	public static int[] CategoryArray4 = new int[10];
	public static int[] CategoryArray5 = new int[10];

	/// <summary>
	/// Only the first slot of each category starts unlocked, set to 1; the other nine are 0.
	/// </summary>
	public static int[] Category1Unlock = { 1,0,0,0,0,0,0,0,0,0};
	public static int[] Category2Unlock = { 1,0,0,0,0,0,0,0,0,0};
	public static int[] Category3Unlock = { 1,0,0,0,0,0,0,0,0,0};
	public static int[] Category4Unlock = { 1,0,0,0,0,0,0,0,0,0};
	public static int[] Category5Unlock = { 1,0,0,0,0,0,0,0,0,0};

	/// <summary>
	/// Play starts paused until resetAllVariables sets this to false.
	/// </summary>
	public static bool PauseGamePlay = true;
	public static bool PauseBelt = true;
	public static bool StoreFromTarget = true;



	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}

	/// <summary>
	/// Clears a customer's totals, coins and purchase counters and unpauses play. PauseBelt,
	/// CurrentLevel and the unlock arrays are left as they are.
	/// </summary>
	public static void resetAllVariables(){
		ReturnAmout = 0;
		AmountCalculationForCustomer=0;
		restrictNoOfOrdersForCustomer=0;
		CustomerItemsPurchased=0;
		CustomerDonePurchasing=0;
		
		RandomItem=0;
		RandomCustomer=0;
		CustomerEntertained=false;
		TotalPrice = 0;
		CustomerCoins = 0;
		CustomerHaveRupees = 0;
		PauseGamePlay = false;
		// Set back to true on each reset, even if it was cleared earlier.
		StoreFromTarget=true;

	}

}
