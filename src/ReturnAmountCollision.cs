/*
 * Handles money and receipts dropped onto the wallet while change is being made. When a bill or
 * coin clone enters the wallet's 2D trigger, its value is added to a running total kept in
 * StaticVariables, and the item is accepted only if that total does not go past ReturnAmout. An
 * accepted item is animated into the wallet. While change is still owed, a fresh copy of that
 * denomination is spawned back into the ReturnAmountParent tray; an overshoot is undone and the
 * wallet is tinted for half a second. Reaching the exact amount clears the tray, switches hints
 * according to a PlayerPrefs flag and shows the cash slip; a slip entering the wallet then
 * refreshes the customer count and sends NewCustomerCome to CalculationObj.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

/// <summary>
/// The running total, the target amount and the payment type are static members of StaticVariables,
/// so every instance of this script reads and changes the same values. Every branch of the trigger
/// handler first requires this object to be named "Wallet", so the script does nothing on any other
/// object.
/// </summary>
public class ReturnAmountCollision : MonoBehaviour
{
    /// <summary>
    /// Bill prefabs, cloned into the tray to replace a bill accepted while change is still owed.
    /// Dropped bills are matched by clone names such as "1D(Clone)", not by these references.
    /// </summary>
    public GameObject Dollar1, Dollar2, Dollar5, Dollar10, Dollar20, Dollar50, Dollar100;
    /// <summary>
    /// Coin prefabs used in the same way as the bill prefabs. Dropped coins are matched by names
    /// such as "50C(Clone)", and the coin branches expect a CircleCollider2D on each coin.
    /// </summary>
    public GameObject Cent50, Cent25, Cent10, Cent5, Cent1;
    /// <summary>
    /// ReturnAmountParent is the tray that holds the spawned denominations;
    /// DestroyAllCashAndCashSlip empties all of its children. CalculationObj receives the
    /// NewCustomerCome message once a slip reaches the wallet.
    /// </summary>
    public GameObject wallet, ReturnAmountParent, CalculationObj;
    /// <summary>
    /// Hint objects switched on and off by HintDisable and the slip branches; which pair is used
    /// depends on the BarCode PlayerPrefs value.
    /// </summary>
    public GameObject CashReturnHint, CashReturnHint2, CashSlipHint, CashSlipHint2;
    /// <summary>
    /// Holds the Text component that shows StaticVariables.CustomerDonePurchasing after each slip
    /// or card reaches the wallet.
    /// </summary>
    public GameObject NoOfCustomersDone;
    /// <summary>
    /// popup4 is hidden when the exact amount is reached. The credit hint objects are switched by
    /// the card and slip branches, and CashSlip is shown at the end of DestroyAllCashAndCashSlip.
    /// </summary>
    public GameObject popup4,
        CreditCardReturnHint, CreditSlipHint, CreditSlip2, CashSlip;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Dispatches on the entering collider's name through one else-if chain, so at most one branch
    /// runs per contact. Each branch also requires iTween.Count to be zero for the item, which
    /// skips any item that still has a tween running on it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        #region Dollars

        #region Dollar1

        // Handles a one-dollar clone. The later bill and coin branches repeat this flow and differ
        // only in value, prefab, collider type, animation target and tray slot.
        if (gameObject.name == "Wallet" && collisionObject.name == "1D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            //Check If Amount Is Return or Not
            if (checkForReturn(1f))
            {
                //set tag for to not duplicate
                collisionObject.tag = "NotMove";

                //Collider set off to prevent blocking
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;
                // The item is reparented under the wallet so that the local target (4, 44) in the
                // next tween is measured inside the wallet.
                collisionObject.transform.SetParent(gameObject.transform);

                //itween for move to wallet
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(4f, 44f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                //itween for destory item 
                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    // While change is still owed, the accepted item is removed after 1 s, and the
                    // tray gets a new copy of the denomination so more of it can be dragged.
                    Destroy(collisionObject.gameObject, 1f);
                    //Instantial Cash
                    GameObject newCash = Instantiate(Dollar1) as GameObject;
                    // With worldPositionStays set to true, Unity may alter the local scale to keep
                    // the world scale, which is why the local scale is set back to 1 after the
                    // position is assigned.
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    // Each denomination has its own fixed local slot in the tray; this slot is the
                    // one for the one-dollar bill.
                    newCash.transform.localPosition = new Vector3(-177, 110, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    // The exact amount was reached. The coroutine is started by its string name,
                    // clears the tray after a short wait and finally shows the cash slip, while
                    // the hint switch and popup4 hiding happen in this same frame.
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }


                #endregion
            }
            else
            {
                #region Change Color
                // The total would have passed ReturnAmout and checkForReturn has already rolled
                // back the addition; the item keeps its collider, tag and parent, and only the
                // wallet's Image is tinted.
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                // Sets the wallet's Image back to white 0.5 s later. Each rejected drop starts its
                // own coroutine, and each one restores the colour half a second after it began.
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Dollar2

        else if (gameObject.name == "Wallet" && collisionObject.name == "2D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same flow as the one-dollar branch, with a value of 2.
            if (checkForReturn(2f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.transform.SetParent(gameObject.transform);
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(4f, 44f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                #region If Then Details
                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Dollar2) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    // The tray slot for the two-dollar bill.
                    newCash.transform.localPosition = new Vector3(-46, 107, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);

                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }
        #endregion

        #region Dollar5

        else if (gameObject.name == "Wallet" && collisionObject.name == "5D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same flow, with a value of 5.
            if (checkForReturn(5f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                collisionObject.transform.SetParent(gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(4f, 44f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);

                    GameObject newCash = Instantiate(Dollar5) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(84, 113, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Dollar10

        else if (gameObject.name == "Wallet" && collisionObject.name == "10D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same flow, with a value of 10.
            if (checkForReturn(10f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                collisionObject.transform.SetParent(gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(4f, 44f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Dollar10) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(-184, 41, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Dollar20

        else if (gameObject.name == "Wallet" && collisionObject.name == "20D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Same flow, with a value of 20.
            if (checkForReturn(20f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                collisionObject.transform.SetParent(gameObject.transform);
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(4f, 44f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Dollar20) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(-44, 40, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Dollar50

        else if (gameObject.name == "Wallet" && collisionObject.name == "50D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 50. Unlike the smaller bills, this branch does not reparent the item under the
            // wallet.
            if (checkForReturn(50f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                // Because the item is not reparented here, the local target (-203, 440) is
                // measured in whatever parent the item already has.
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(-203, 440f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Dollar50) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(91, 40, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region dollar100

        else if (gameObject.name == "Wallet" && collisionObject.name == "100D(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 100, handled like the 50 branch: no reparenting, and the same local target.
            if (checkForReturn(100f))
            {
                collisionObject.tag = "NotMove";
                 
                collisionObject.GetComponent<BoxCollider2D>().enabled = false;

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(-203, 440f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                #region If Then Details

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Dollar100) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(-197, -37, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
                #endregion
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #endregion

        #region Cent

        #region cent50
        else if (gameObject.name == "Wallet" && collisionObject.name == "50C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Coins use a CircleCollider2D instead of a BoxCollider2D. If a coin clone lacks one,
            // GetComponent returns null and disabling it throws.
            if (checkForReturn(.5f))
            {

                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;

                collisionObject.transform.SetParent(gameObject.transform);

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                // Coins slide to (0, 35) inside the wallet, a different target from the bills.
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(0, 35, 0f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Cent50) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    // The tray slot for the 50-cent coin.
                    newCash.transform.localPosition = new Vector3(121, -66, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Cent25

        else if (gameObject.name == "Wallet" && collisionObject.name == "25C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 0.25. Fractional values depend on the two-decimal rounding in checkForReturn
            // so that the total matches ReturnAmout exactly.
            if (checkForReturn(.25f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(gameObject.transform);

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(0, 35, 0f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Cent25) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(88, -15, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }
        #endregion

        #region Cent10

        else if (gameObject.name == "Wallet" && collisionObject.name == "10C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 0.1. Without rounding, float sums such as 0.1 + 0.2 would carry a tiny error
            // into the == comparison.
            if (checkForReturn(.1f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(gameObject.transform);

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(0, 35, 0f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));


                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Cent10) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(-79, -35, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }

                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }

        }

        #endregion

        #region Cent5

        else if (gameObject.name == "Wallet" && collisionObject.name == "5C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 0.05.
            if (checkForReturn(.05f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(gameObject.transform);

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));
                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(0, 35, 0f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));

                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Cent5) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(14, -31, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);
                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }
        }

        #endregion

        #region Cent1

        else if (gameObject.name == "Wallet" && collisionObject.name == "1C(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Value 0.01. For example, with a total of 0.99, adding 0.01 is rounded to 1.00 and
            // can then equal a ReturnAmout of 1.
            if (checkForReturn(.01f))
            {
                collisionObject.tag = "NotMove";
                collisionObject.GetComponent<CircleCollider2D>().enabled = false;
                collisionObject.transform.SetParent(gameObject.transform);

                iTween.ScaleTo(collisionObject.gameObject, iTween.Hash
                    ("delay", .5f, "time", 1f, "scale", Vector3.zero));

                iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                    ("position", new Vector3(0, 35, 0f), "time", .5f, "easeType",
                    iTween.EaseType.linear, "islocal", true));


                //if return completed
                if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
                {
                    Destroy(collisionObject.gameObject, 1f);
                    GameObject newCash = Instantiate(Cent1) as GameObject;
                    newCash.transform.SetParent(ReturnAmountParent.transform, true);
                    newCash.transform.localPosition = new Vector3(148, -16, 0);
                    newCash.transform.localScale = new Vector3(1, 1, 1);

                }
                else if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
                {
                    StartCoroutine("DestroyAllCashAndCashSlip");
                    HintDisable();
                    popup4.SetActive(false);
                }
            }
            else
            {
                #region Change Color
                GetComponent<Image>().color = new Color32(175, 100, 100, 255);
                StartCoroutine("ChangeBackColor", gameObject);
                #endregion
            }

        }

        #endregion

        #endregion

        #region Slip

        else if (gameObject.name == "Wallet" && collisionObject.name == "CashSlip" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            CashSlip.tag = "NotMove";
            // Disables the wallet's own collider rather than the slip's, so OnTriggerEnter2D stops
            // firing for the wallet for as long as that collider stays disabled.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.SetParent(gameObject.transform);

            // Rotates and moves the slip into the wallet, both over 0.2 s.
            iTween.RotateTo(collisionObject.gameObject, iTween.Hash
               ("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));

            iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                ("position", new Vector3(10, 53, 0f), "time", .2f, "easeType",
                iTween.EaseType.linear, "islocal", true));

            // Both cash-slip hints are hidden, whichever of them HintDisable turned on.
            CashSlipHint.SetActive(false);
            CashSlipHint2.SetActive(false);
            // Only displays CustomerDonePurchasing; this script never changes that counter.
            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            // SendMessage calls NewCustomerCome on the scripts attached to CalculationObj, and
            // Unity logs an error if none of them has that method.
            CalculationObj.SendMessage("NewCustomerCome");
        }

        else if (gameObject.name == "Wallet" && collisionObject.name == "CreditCard3(Clone)" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Card branch. The wallet's collider is left enabled here, so the credit slip that
            // follows can still trigger the wallet.
            print("ReturnCard");
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(gameObject.transform);

            iTween.RotateTo(collisionObject.gameObject, iTween.Hash
                ("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));

            // The move takes 0.5 s, and the card is destroyed at 1 s, after it has arrived.
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                ("position", new Vector3(0, 49, 0f), "time", .5f, "easeType",
                iTween.EaseType.linear, "islocal", true));

            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            Destroy(collisionObject.gameObject, 1f);

            // Swaps the card-return hint for the credit slip hint and activates CreditSlip2.
            CreditCardReturnHint.SetActive(false);
            CreditSlipHint.SetActive(true);
            CreditSlip2.SetActive(true);
        }

        else if (gameObject.name == "Wallet" && collisionObject.name == "CashSlip2" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            // Same steps as the CashSlip branch: the wallet's collider is switched off, then the
            // slip is rotated and moved in over 0.2 s.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(gameObject.transform);

            iTween.RotateTo(collisionObject.gameObject, iTween.Hash
                ("z", 84.3f, "time", .2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash
                ("position", new Vector3(-10, 42, 0f), "time", .2f, "easeType",
                iTween.EaseType.linear, "islocal", true));

            // Only the credit slip hint is hidden here; the cash hints are left as they are.
            CreditSlipHint.SetActive(false);
             
            NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
            // As in the CashSlip branch, this starts the next customer through CalculationObj.
            CalculationObj.SendMessage("NewCustomerCome");
        }


        #endregion
    }

    /// <summary>
    /// Chooses the hint state by the BarCode flag for the current category; values other than 0 and
    /// 1 leave every hint unchanged.
    /// </summary>
    void HintDisable()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a category with no stored flag takes
        // this first branch.
        if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CatergorySelect) == 0)
        {
            CashReturnHint.SetActive(false);
            CashSlipHint.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CatergorySelect) == 1)
        {

            CashSlipHint2.SetActive(true);
            CashReturnHint2.SetActive(false);
            // GameObject.Find only returns active objects. If no active "BottomLeft" exists, it
            // returns null and the SetParent call throws.
            CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
            // Places the slip at a fixed local spot under BottomLeft.
            CashSlip.transform.localPosition = new Vector2(413, -200);
        }
    }

    /// <summary>
    /// Waits half a second and then resets the wallet Image colour to opaque white, which undoes
    /// the tint set on a rejected drop.
    /// </summary>
    IEnumerator ChangeBackColor(GameObject obj)
    {
        yield return new WaitForSeconds(.5f);
        GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    /// <summary>
    /// Tentatively adds ReturnSelect to the shared total and returns true if the result is still
    /// within ReturnAmout. Otherwise it rolls the total back and returns false, so the total never
    /// stays above the target.
    /// </summary>
    bool checkForReturn(float ReturnSelect)
    {
        StaticVariables.AmountCalculationForCustomer += ReturnSelect;
        // Rounding to two decimals after each change keeps the float total at cent precision, so
        // later == comparisons are not thrown off by accumulated float error.
        StaticVariables.AmountCalculationForCustomer = (float)Math.Round(StaticVariables.AmountCalculationForCustomer, 2);
        print("Amount Cal:  " + StaticVariables.AmountCalculationForCustomer +
            "REturn: " + ReturnSelect);

        // An exact match and a shortfall both return true; the caller tells them apart by
        // comparing the totals again.
        if (StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmout)
        {
            print("Dont Returning Cash");
            return true;
        }
        else if (StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmout)
        {
            return true;
        }
        else
        {
            // Subtracts the value again and re-rounds, which restores the total as it was before
            // this call, e.g. 2.50 back to 1.50.
            StaticVariables.AmountCalculationForCustomer -= ReturnSelect;
            StaticVariables.AmountCalculationForCustomer = (float)Math.Round(StaticVariables.AmountCalculationForCustomer, 2);
            return false;
        }
    }


    /// <summary>
    /// Runs for about 0.7 s in total: it clears the tray, shrinks the CashBox when PaymentType is
    /// 1, and then shows the cash slip. Each step waits for the one before it.
    /// </summary>
    IEnumerator DestroyAllCashAndCashSlip()
    {
        yield return new WaitForSeconds(.3f);
        // Destroy is deferred to the end of the frame, so childCount stays the same during the
        // loop and every tray child is reached by index.
        for (int x = 0; x < ReturnAmountParent.transform.childCount; x++)
        {
            // This removes only the spawned tray copies under ReturnAmountParent; items reparented
            // under the wallet are not children of the tray.
            Destroy(ReturnAmountParent.transform.GetChild(x).gameObject);
        }
        yield return new WaitForSeconds(.2f);

        // The CashBox is only shrunk when PaymentType equals 1, and it is looked up by name, so
        // the object must be active for GameObject.Find to find it.
        if (StaticVariables.PaymentType == 1)
        {
            iTween.ScaleTo(GameObject.Find("CashBox").gameObject, iTween.Hash
                ("time", .5f, "scale", Vector3.zero));
        }
        yield return new WaitForSeconds(.2f);
        // Makes CashSlip visible; a collider named "CashSlip" entering the wallet is what the slip
        // branch of the trigger handler handles.
        CashSlip.SetActive(true);
    }
}
