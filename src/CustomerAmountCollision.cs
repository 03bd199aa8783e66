/*
 * Handles the checkout drop targets: when a note, card or phone enters the trigger of the object
 * carrying this script, the matching object is locked against dragging and animated into place.
 * Dropped notes add their value to StaticVariables.CustomerAmountCount, and
 * CheckCustomerAmountGiven compares the running total with StaticVariables.CustomerHaveRupees. An
 * exact match starts ReturnCash, which either shows the cash slip when nothing is owed back or
 * lays out one of each change prefab. Card and phone drops run their own coroutines, and
 * NFCAnimation ends by sending NewCustomerCome to CalculationObj. Targets are told apart by
 * gameObject.name, so the same script can sit on each target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerAmountCollision : MonoBehaviour {
   /// <summary>
   /// Change prefabs, one per denomination; ReturnCash instantiates one copy of each when money is
   /// owed back.
   /// </summary>
   public GameObject Dollar1;
   public GameObject Dollar2;
   public GameObject Dollar5;
   public GameObject Dollar10;
   public GameObject Dollar20;
   public GameObject Dollar50;
   public GameObject Dollar100;
   public GameObject Cent50;
   public GameObject Cent25;
   public GameObject Cent10;
   public GameObject Cent5;
   public GameObject Cent1;
   /// <summary>
   /// Parent for most of the instantiated change prefabs.
   /// </summary>
   public GameObject ReturnAmountParent;

   public GameObject CashCollectHint;
   public GameObject CashReturnHint;
   public GameObject atmCalculator;
   public GameObject CalculationObj;
   public GameObject ReturnTextObj;
   public GameObject ReturnBarText;

   public GameObject CashCollectHint2;
  public GameObject CashReturnHint2;
  public GameObject CreditCardHint;
  public GameObject nfcMobileHint;
  public GameObject NoOfCustomersDone;

  public GameObject ReturnTextCal;
  public GameObject ReturnTextCalShow;

  public GameObject TextObject;
  public GameObject Cash1;
  public GameObject Cash2;
  public GameObject creditCard2;
  public GameObject CashSlipHint;
  public GameObject CashSlipHint2;
  public GameObject popup4;
  public GameObject CashSlip;


   // Use this for initialization
   void Start () {
       
     }

  

  
   // Update is called once per frame
   void Update () {
       
     }

  /// <summary>
  /// Each branch pairs this target's name with one dropped object's name, so a note only counts on
  /// its own slot, e.g. a "5" note on "5Dollar". The iTween.Count check skips objects that still
  /// have a tween running, such as a note ItemsDrag is sending back after release. The NotMove tag
  /// then stops ItemsDrag from picking the object up again.
  /// </summary>
  void OnTriggerEnter2D (Collider2D collisionObject) {
 if (gameObject.name == "20Dollar" && collisionObject.name == "20") {
   
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       StaticVariables.CustomerAmountCount += 20;
       // SetParent keeps the world position, so the following local MoveTo slides the note from
       // where it was dropped to its slot inside CustomerCollection over half a second.
       collisionObject.transform.SetParent (GameObject.Find ("CustomerCollection").transform);
       iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-2f, 64f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
      CheckCustomerAmountGiven ();
     }
   } else if (gameObject.name == "10Dollar" && collisionObject.name == "10") {
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       StaticVariables.CustomerAmountCount += 10;
       collisionObject.transform.SetParent (GameObject.Find ("CustomerCollection").transform);
       iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-142f, 64f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
      CheckCustomerAmountGiven ();
     }

   } else if (gameObject.name == "5Dollar" && collisionObject.name == "5") {
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       StaticVariables.CustomerAmountCount += 5;
       collisionObject.transform.SetParent (GameObject.Find ("CustomerCollection").transform);
       iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (125f, 138f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
      CheckCustomerAmountGiven ();
     }

   } else if (gameObject.name == "2Dollar" && collisionObject.name == "2") {
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       collisionObject.transform.SetParent (GameObject.Find ("CustomerCollection").transform);
       StaticVariables.CustomerAmountCount += 2;
       iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-2f, 134f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
      CheckCustomerAmountGiven ();
     }

   } else if (gameObject.name == "1Dollar" && collisionObject.name == "1") {
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       StaticVariables.CustomerAmountCount += 1;
       collisionObject.transform.SetParent (GameObject.Find ("CustomerCollection").transform);
       iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-134f, 134f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
      CheckCustomerAmountGiven ();
     }

   } else if (gameObject.name == ("ATMScannerMachine") && collisionObject.name == ("CreditCard")) {
     if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       CreditCardHint.SetActive (false);
       // The card itself is hidden and the scanner's first child is shown instead, sliding to its
       // resting position after a one second delay.
       collisionObject.gameObject.SetActive (false);
       transform.GetChild (0).gameObject.SetActive (true);
       iTween.MoveTo (transform.GetChild (0).gameObject, iTween.Hash ("delay", 1f, "position", 
                                                                                  new Vector3 (-70, 21.2f), "time", .50f, "easeType", iTween.EaseType.linear, "islocal", true));

       // The coroutine runs on this component, so it continues even though the card object was
       // just deactivated.
       StartCoroutine ("CreditCardAnimation", collisionObject.gameObject);
     }
   } else if (gameObject.name == ("NFCMAchine") && collisionObject.name == ("NFCMobile")) {
    if (iTween.Count (collisionObject.gameObject) <= 0) {
       collisionObject.tag = "NotMove";
       // Parenting the phone to the machine lets NFCAnimation move it in the machine's local
       // space.
       collisionObject.transform.SetParent (transform);
       nfcMobileHint.SetActive (false);
       StartCoroutine ("NFCAnimation", collisionObject.gameObject);
     }
   }
 }



  /// <summary>
  /// Called after each counted note. Example: with CustomerHaveRupees 27, dropping 20, 5 and 2
  /// gives 20, 25, 27, and only the third call starts ReturnCash. Only exact equality triggers it,
  /// and the count is then reset to 0 for the next customer.
  /// </summary>
  void CheckCustomerAmountGiven () {
    
    print ("CustomerAmountCount" + StaticVariables.CustomerAmountCount + "          CustomerHave" + 
     StaticVariables.CustomerHaveRupees);
                 if (StaticVariables.CustomerHaveRupees == StaticVariables.CustomerAmountCount
                 ) {
                   StartCoroutine ("ReturnCash");
                   CashCollectHint.SetActive (false);
                   CashCollectHint2.SetActive (false);
                   StaticVariables.CustomerAmountCount = 0;
                 }
               }



  /// <summary>
  /// Waits 0.1 s, then sets the card's scale, local position and 80 degree tilt directly, untags it
  /// so it is no longer NotMove, and after 2 more seconds shows atmCalculator.
  /// </summary>
  IEnumerator CreditCardAnimation (GameObject obj) {
   
    yield return new WaitForSeconds (.1f);
    obj.transform.localScale = new Vector2 (.5f, .5f);
    obj.transform.localPosition = new Vector2 (-4.9f, 27.5f);
    obj.transform.localRotation = Quaternion.Euler (0f, 0f, 80f);

    obj.tag = "Untagged";

    yield return new WaitForSeconds (2f);
    atmCalculator.SetActive (true);
  }

  /// <summary>
  /// Timing: the phone slides in over 0.5 s; at 1 s Cash1 rises, at 1.5 s Cash2 follows; at 4 s
  /// both are hidden and put back at (10, 87) so the next run starts from the same place.
  /// </summary>
  IEnumerator NFCAnimation (GameObject obj) {
    yield return new WaitForSeconds (.1f);

    iTween.MoveTo (obj.gameObject, iTween.Hash ("position", new Vector3 (-4.9f, 27.5f), "time", 
                                                 .5f, "easeType", iTween.EaseType.linear, "islocal", true));
    yield return new WaitForSeconds (1f);
    Cash1.SetActive (true);
    Cash2.SetActive (true);
    iTween.MoveTo (Cash1.gameObject, iTween.Hash ("position", new Vector3 (-70, 720f), "time", 
                                                   .5f, "easeType", iTween.EaseType.linear, "islocal", true));
    
    yield return new WaitForSeconds (.5f);

    
    iTween.MoveTo (Cash2.gameObject, iTween.Hash ("position", new Vector3 (-70, 720f), "time", 
                                                   .5f, "easeType", iTween.EaseType.linear, "islocal", true));
    yield return new WaitForSeconds (2.5f);
    Cash1.SetActive (false);
    Cash2.SetActive (false);

    Cash1.transform.localPosition = new Vector2 (10f, 87f);
    Cash2.transform.localPosition = new Vector2 (10f, 87f);

    // The phone is hidden, moved under "GameObject 1" at a fixed local position and untagged so it
    // can be dragged again. Half a second later the done count is shown and CalculationObj
    // receives NewCustomerCome.
    obj.SetActive (false);
    obj.transform.SetParent (GameObject.Find ("GameObject 1").transform);
    obj.transform.localPosition = new Vector2 (50f, 25f);
    obj.tag = "Untagged";
    yield return new WaitForSeconds (.5f);
    // CustomerDonePurchasing is only read here; this class never changes it.
    NoOfCustomersDone.GetComponent<Text> ().text = StaticVariables.CustomerDonePurchasing.ToString ();
    CalculationObj.SendMessage ("NewCustomerCome");
   
  }


  /// <summary>
  /// Swaps hints by the BarCode setting of the current category: 0 replaces the return hint with
  /// the slip hint, and 1 shows the second slip hint and moves CashSlip under BottomLeft at (413,
  /// -200). Any other value changes nothing.
  /// </summary>
  void HintDisable () {
    
    if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CatergorySelect) == 0) {
      CashReturnHint.SetActive (false);
      CashSlipHint.SetActive (true);
    } else if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CatergorySelect) == 1) {
      CashSlipHint2.SetActive (true);
      
      CashReturnHint2.SetActive (false);
      CashSlip.transform.SetParent (GameObject.Find ("BottomLeft").transform);
      CashSlip.transform.localPosition = new Vector2 (413, -200);
    }
  }


  /// <summary>
  /// Started from CheckCustomerAmountGiven. With ReturnAmout 0 nothing is owed back, so the slip is
  /// shown at once; for PaymentType 1 the CashBox is first shrunk to zero scale. Otherwise the
  /// hints and texts for the BarCode mode are shown and the change is laid out.
  /// </summary>
  IEnumerator ReturnCash () {

   
    yield return new WaitForSeconds (.2f);
    if (StaticVariables.ReturnAmout == 0) {
      if(StaticVariables.PaymentType == 1){
         iTween.ScaleTo (GameObject.Find("CashBox").gameObject, iTween.Hash ("time",0.5f,"scale", Vector3.zero));
       }
      yield return new WaitForSeconds (.2f);

      // CashSlip is shown at full scale, and the running total text is swapped for the return
      // calculation texts.
      CashSlip.transform.localScale = new Vector2 (1f, 1f);
      CashSlip.SetActive (true);
      TextObject.SetActive (false); 
      ReturnTextCal.SetActive (true);
      ReturnTextCalShow.SetActive (true);
       
    
     
    } else {
      // The PlayerPrefs key is "BarCode" plus the selected category. Mode 1 also writes
      // ReturnAmout into ReturnTextObj, while mode 0 only reveals the prepared texts.
      if(PlayerPrefs.GetInt("BarCode" + StaticVariables.CatergorySelect) == 0){
      CashReturnHint.SetActive (true);
      ReturnTextCal.SetActive (true);
      ReturnTextCalShow.SetActive (true);
      TextObject.SetActive (false); 
      } else if(PlayerPrefs.GetInt("BarCode" + StaticVariables.CatergorySelect) == 1){
       CashCollectHint2.SetActive (false);
       CashReturnHint2.SetActive(true);
      ReturnBarText.SetActive(true);
      ReturnTextObj.SetActive(true);
       ReturnTextObj.GetComponent<Text>().text = StaticVariables.ReturnAmout.ToString();
      } 
        popup4.SetActive (true);
      // Each of the twelve denominations gets exactly one copy at a fixed spot, whatever the
      // amount owed. SetParent with worldPositionStays true keeps world scale, which is why each
      // localScale is set back to 1 afterwards.
      GameObject D1 = Instantiate (Dollar1) as GameObject;
      
      D1.transform.SetParent (GameObject.Find ("ReturnRupees").transform, true);
      D1.transform.localPosition = new Vector3 (-177, 110, 0);
      D1.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D2 = Instantiate (Dollar2) as GameObject;
      D2.transform.SetParent (ReturnAmountParent.transform, true);
      D2.transform.localPosition = new Vector3 (-46, 107, 0);
      D2.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D5 = Instantiate (Dollar5) as GameObject;
      D5.transform.SetParent (ReturnAmountParent.transform, true);
      D5.transform.localPosition = new Vector3 (84, 113, 0);
      D5.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D10 = Instantiate (Dollar10) as GameObject;
      D10.transform.SetParent (ReturnAmountParent.transform, true);
      D10.transform.localPosition = new Vector3 (-184, 41, 0);
      D10.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D20 = Instantiate (Dollar20) as GameObject;
      D20.transform.SetParent (ReturnAmountParent.transform, true);
      D20.transform.localPosition = new Vector3 (-44, 40, 0);
      D20.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D50 = Instantiate (Dollar50) as GameObject;
      D50.transform.SetParent (ReturnAmountParent.transform, true);
      D50.transform.localPosition = new Vector3 (91, 40, 0);
      D50.transform.localScale = new Vector3 (1, 1, 1);

      GameObject D100 = Instantiate (Dollar100) as GameObject;
      D100.transform.SetParent (ReturnAmountParent.transform, true);
      D100.transform.localPosition = new Vector3 (-197, -37, 0);
      D100.transform.localScale = new Vector3 (1, 1, 1);

      GameObject C50 = Instantiate (Cent50) as GameObject;
      C50.transform.SetParent (ReturnAmountParent.transform, true);
      C50.transform.localPosition = new Vector3 (121, -66, 0);
      C50.transform.localScale = new Vector3 (1, 1, 1);

      GameObject C25 = Instantiate (Cent25) as GameObject;
      C25.transform.SetParent (ReturnAmountParent.transform, true);
      C25.transform.localPosition = new Vector3 (88, -15, 0);
      C25.transform.localScale = new Vector3 (1, 1, 1);

      GameObject C10 = Instantiate (Cent10) as GameObject;
      C10.transform.SetParent (ReturnAmountParent.transform, true);
      C10.transform.localPosition = new Vector3 (-79, -35, 0);
      C10.transform.localScale = new Vector3 (1, 1, 1);

      GameObject C5 = Instantiate (Cent5) as GameObject;
      C5.transform.SetParent (ReturnAmountParent.transform, true);
      C5.transform.localPosition = new Vector3 (14, -31, 0);
      C5.transform.localScale = new Vector3 (1, 1, 1);

      GameObject C1 = Instantiate (Cent1) as GameObject;
      C1.transform.SetParent (ReturnAmountParent.transform, true);
      C1.transform.localPosition = new Vector3 (148, -16, 0);
      C1.transform.localScale = new Vector3 (1, 1, 1);

    }
    }
   
}
