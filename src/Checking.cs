using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene change for the menu's Play button.
/// </summary>
public static class Checking
{
	/// <summary>
	/// Waits 0.8 s of real time, as every other scene change does, then loads the scene.
	/// </summary>
	public static IEnumerator WaitAndDo(string sceneName)
	{
		yield return new WaitForSecondsRealtime(0.8f);
		SceneManager.LoadScene(sceneName);
	}
}
