/*
 * Animates a customer portrait by swapping its Image sprite every 0.2 seconds, starting after 0.5
 * seconds. It picks the happy, normal or angry frame set from the fill of the Image on its second
 * child, and steps frames back and forth between 1 and 10 until StopAnim cancels the repeat.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAnimation : MonoBehaviour {

	int SpriteIndex = 1;
	bool PlayForward = true;

	// Use this for initialization
	void Start () {
		InvokeRepeating("AnimationPlay", 0.5f, 0.2f);
	}

	void AnimationPlay(){

		if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount>= 0.6f)
		{
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_"+StaticVariables.RandomCustomer+"/Happy/"+SpriteIndex);
		}
		else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.2f && gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount < 0.6f)
		{
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_"+StaticVariables.RandomCustomer+"/Normal/"+SpriteIndex);
		}
		else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount > 0.05f )
		{
			gameObject.transform.GetChild(1).GetComponent<Image>().color = Color.red;
			gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/CHaracter_"+StaticVariables.RandomCustomer+"/Angry/"+SpriteIndex);
		}

		if(PlayForward == true)
		{
			SpriteIndex++;
		}
		else if(PlayForward == false)
		{
			SpriteIndex--;
		}

		// The index turns at the ends: frame 9 loads, then the index steps to 10 and turns back,
		// so frames run 1 to 10 and back to 1.
		if(SpriteIndex == 10)
		{
			PlayForward = false;
		}
		else if(SpriteIndex == 1)
		{
			PlayForward = true;
		}
	}

	void StopAnim(){
		CancelInvoke("AnimationPlay");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
