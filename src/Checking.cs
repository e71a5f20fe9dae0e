using System.Collections;

/// <summary>
/// Scene change for the menu's Play button.
/// </summary>
public static class Checking
{
	/// <summary>
	/// The menu's own scene change: 0.8 s of real time, then the scene that it preloads.
	/// </summary>
	public static IEnumerator WaitAndDo(string sceneName)
	{
		return NavigationMenu.instance.LoadThisLevel(sceneName);
	}
}
