using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void AnalyticsLogsTheScreenOnPhonesOnly()
	{
		Play.Start();
		foreach (var (platform, logged) in new[] { (RuntimePlatform.IPhonePlayer, true), (RuntimePlatform.Android, true), (RuntimePlatform.WindowsPlayer, false) })
		{
			Application.platform = platform;
			Play.Take();
			FlurryAnalyticsCheck.StartFlurry("Shop");
			Assert.Equal(logged, Play.Take().Contains("[ConsoliAds] LogScreen Shop"));
		}
	}
}
