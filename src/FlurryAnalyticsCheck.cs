using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {


	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Logs a screen visit through ConsoliAds, only on Android and iOS; other platforms do nothing.
    /// </summary>
    public static void StartFlurry(string EventsName)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ConsoliAds.Instance.LogScreen(EventsName);
        }
    }

}
