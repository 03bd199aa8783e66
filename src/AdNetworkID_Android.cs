/// <summary>
/// Holds two constant page addresses, one for more apps and one for rating the app.
/// </summary>
public class AdNetworkID_Android {

	public const string MORE_APPS_URL = "http://games-studio.example/moreapps.html";
	public const string RateApp_URL = "http://games-studio.example/rate.html";

}
