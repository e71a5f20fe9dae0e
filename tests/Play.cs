using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and runs frames, as the host does. Each test starts with no stored
/// PlayerPrefs and an empty log.
/// </summary>
public abstract class Play
{
	static Play()
	{
		Scenes.Register();
	}

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Engine.log.Clear();
	}

	/// <summary>
	/// Starts afresh at the menu, as the game does, and goes on to the scene with that level and bus
	/// chosen, until the scene has started. With ads false the menu's GambitADS is held back, so no
	/// ad network is initialised.
	/// </summary>
	protected static void Open(string scene = "Menu", int level = 1, int bus = 0, bool ads = true)
	{
		Engine.Start("Menu");
		Find<GambitADS>().enabled = ads;
		GameManager.instance.levelToLoad = level;
		GameManager.instance.selectedBus = bus;
		if (scene != "Menu")
		{
			SceneManager.LoadScene(scene);
		}
		Engine.Run(0.04f);
	}

	protected static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	protected static GameObject Obj(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Scene
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	protected static void Run(float seconds)
	{
		Engine.Run(seconds);
	}

	protected static void Escape()
	{
		Engine.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
	}

	/// <summary>
	/// "Type.Method": calls it on the first active component of that type, as the host does.
	/// </summary>
	protected static void Call(string typeAndMethod, params object[] args)
	{
		string[] parts = typeAndMethod.Split('.');
		Object target = Target(parts[0]);
		target.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	/// <summary>
	/// The first active component of the game's type with that name.
	/// </summary>
	protected static Object Target(string typeName)
	{
		return Object.FindObjectOfType(typeof(GamePlayManager).Assembly.GetTypes().First(t => t.Name == typeName));
	}

	protected static void Shown(string line)
	{
		Assert.Contains(line, Engine.log);
	}
}
