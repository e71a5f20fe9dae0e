using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: does Unity's part and no more. Starts at "Menu", runs frames and takes typed commands
/// from standard input; each runs at least one frame after it.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Start("Menu");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Command(Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray());
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Command(string[] words)
	{
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
			case "show":
				Show();
				return;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "key":
				Engine.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "enter":
				Engine.Contact(Find(words[1]), Find(words[2]));
				break;
			case "slide":
				Slider slider = Find(words[1]).GetComponent<Slider>();
				slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
				slider.onValueChanged(slider.value);
				break;
			default:
				Call(words);
				break;
		}
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	/// <summary>
	/// Type.Method [args]: calls that method of the first active component of that type, as a
	/// button, slider, toggle or animation event would, and prints what it returns.
	/// </summary>
	static void Call(string[] words)
	{
		string[] parts = words[0].Split('.');
		Type type = typeof(GamePlayManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
		UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + parts[0]);
		MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == words.Length - 1) ?? throw new ArgumentException("no method " + words[0]);
		object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		if (method.ReturnType != typeof(void))
		{
			Console.WriteLine(result);
		}
	}

	/// <summary>
	/// The active scene, the active objects' texts, images, toggles and sliders, and PlayerPrefs.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("Scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		foreach (GameObject o in Engine.Objects())
		{
			foreach (Component c in o.GetComponents<Component>())
			{
				string shown = c is Text text ? "text \"" + text.text + "\""
					: c is Image image ? "image " + (image.sprite?.name ?? "blank") + (image.fillAmount < 1 ? " filled " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
					: c is Toggle toggle ? "toggle " + (toggle.isOn ? "on" : "off")
					: c is Slider slider ? "slider " + slider.value.ToString(CultureInfo.InvariantCulture)
					: null;
				if (shown != null)
				{
					Console.WriteLine("  " + o.name + ": " + shown);
				}
			}
		}
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.prefs.Select(p => "\"" + p.Key + "\" = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
	}
}
