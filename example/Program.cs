// The host's part, where the engine would be: it loads the scenes that Scenes.cs lays out and feeds
// the player's commands, one a line on standard input, as frames and input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Scenes must be registered before Start asks for one by name. Lines are read until
	/// Application.Quit or the end of input. An ArgumentException from one command is reported on
	/// standard error and the loop reads on. Prefs are written only after the loop ends.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
			}
			catch (ArgumentException e)
			{
				Console.Error.WriteLine(e.Message);
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// LoadScene only records the name, so it is the one frame that follows that builds the Menu
	/// objects.
	/// </summary>
	public static void Start()
	{
		SceneManager.LoadScene("Menu");
		Engine.Frame();
	}

	/// <summary>Each command but show and wait takes one frame.</summary>
	public static void Command(string line)
	{
		// The line splits into at most two parts, so a name may hold spaces; a blank line gives no
		// words and returns without a frame.
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1].Trim() : null;
		switch (words.FirstOrDefault())
		{
			case null:
				return;
			case "click":
				// A button that is not interactable, or an object with no Button, still costs a
				// frame but runs nothing.
				Button button = Find(name).GetComponent<Button>();
				if (button != null && button.interactable)
				{
					button.onClick.Invoke();
				}
				break;
			case "tap":
				// "tap" alone presses at the origin; a named object is pressed at its world
				// position, for this one frame.
				Input.mousePosition = name == null ? new Vector3(0, 0, 0) : Find(name).transform.position;
				Input.mouseDown = true;
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(name);
				break;
			case "focus":
				// Any word but "off", or none at all, gives focus.
				Engine.Focus(name != "off");
				break;
			case "wait":
				// Seconds become frames by rounding seconds / Engine.step; the run stops early on
				// quit, and no extra frame follows.
				for (int i = (int)Math.Round(double.Parse(name, CultureInfo.InvariantCulture) / Engine.step); i > 0 && !Engine.quit; i--)
				{
					Engine.Frame();
				}
				return;
			case "show":
				Show(null, 0);
				return;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
		Engine.Frame();
	}

	static GameObject Find(string name) => GameObject.Find(name ?? "") ?? throw new ArgumentException("no active object " + name);

	/// <summary>Each object active in the hierarchy, indented by depth, with what it shows.</summary>
	static void Show(Transform parent, int depth)
	{
		foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == parent && o.activeInHierarchy).ToList())
		{
			string line = new string(' ', 2 * depth) + o.name;
			if (o.GetComponent<Text>() is Text text)
			{
				line += " \"" + text.text + "\"";
			}
			if (o.GetComponent<Image>() is Image image)
			{
				line += " [" + image.sprite?.name + "]";
			}
			if (o.GetComponent<Slider>() is Slider slider)
			{
				line += " " + slider.value.ToString(CultureInfo.InvariantCulture);
			}
			if (o.GetComponent<Button>() is Button button)
			{
				line += button.interactable ? " (button)" : " (button, locked)";
			}
			Vector3 local = o.transform.localPosition, at = o.transform.position;
			// The world position is printed only when the local offset is nonzero.
			if (local.x != 0 || local.y != 0)
			{
				line += string.Format(CultureInfo.InvariantCulture, " at ({0:0.00}, {1:0.00})", at.x, at.y);
			}
			if (o.GetComponent<Animator>() is Animator animator && animator.parameters.Any(b => b.Value))
			{
				line += " {" + string.Join(", ", animator.parameters.Where(b => b.Value).Select(b => b.Key)) + "}";
			}
			Console.WriteLine(line);
			Show(o.transform, depth + 1);
		}
	}
}
