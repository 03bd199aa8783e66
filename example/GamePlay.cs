// The GamePlay scene, built in code: the checkout.
public partial class Scenes
{
	public static void GamePlay()
	{
	}
}
