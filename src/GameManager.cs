using UnityEngine;

/// <summary>
/// The run's shared state, made in the menu. The first instance survives scene loads; a later copy,
/// such as one from reloading the menu, destroys itself.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public int levelToLoad;
	public int selectedBus;
	/// <summary>
	/// Set once a loading screen has finished, so later loads may show an interstitial.
	/// </summary>
	public bool startOfGame;

	private void Awake()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
