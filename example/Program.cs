using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// The host's part, on the stand-in engine: loads "Start", then takes a line at a time (a button's
/// name clicks it, "wait N" runs N seconds of game time, "load NAME" loads a scene, "close ad" closes
/// an open interstitial) and prints the screen after each. With arguments it runs an editor tool.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			RunTool(args[0], args.Length > 1 ? args[1] : null);
			return;
		}
		Launch();
		EngineLoop.Step();
		Console.Write(ScreenText());
		string line;
		while (!string.IsNullOrEmpty(line = Console.ReadLine()))
		{
			Do(line.Trim());
			Console.Write(ScreenText());
		}
	}

	public static void Launch()
	{
		Scenes.Register();
		SceneManager.LoadScene("Start");
	}

	public static void Do(string line)
	{
		if (line.StartsWith("wait "))
			EngineLoop.Run(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
		else if (line.StartsWith("load "))
			SceneManager.LoadScene(line.Substring(5));
		else if (line == "close ad")
			AdsManager.Instance.interstitial.Close();
		else
			Click(line);
	}

	static void Click(string name)
	{
		Button button = ((Button[])UnityEngine.Object.FindObjectsOfType(typeof(Button))).FirstOrDefault(b => b.name == name && Visible(b.transform));
		if (button == null)
			Console.WriteLine("No button '" + name + "' on the screen.");
		else if (button.interactable)
			button.onClick.Invoke();
	}

	// Each visible Text and sprite, and the ads that show.
	public static string ScreenText()
	{
		StringBuilder screen = new StringBuilder("--- " + SceneManager.GetActiveScene().name + "\n");
		foreach (Component component in UnityEngine.Object.FindObjectsOfType(typeof(Component)))
		{
			if (!Visible(component.transform))
				continue;
			if (component is Text label && !string.IsNullOrEmpty(label.text))
				screen.Append(component.name + ": " + label.text.Replace("\n", " ") + "\n");
			else if (component is Image image && image.sprite != null)
				screen.Append(component.name + " [" + image.sprite.name + "]\n");
		}
		BannerView banner = AdsManager.Instance?.banner;
		if (banner != null && banner.isShowing)
			screen.Append("[banner ad]\n");
		if (AdsManager.Instance?.interstitial?.isOpen == true)
			screen.Append("[interstitial ad open]\n");
		return screen.ToString();
	}

	// Shown when active with no zero scale on its way up.
	static bool Visible(Transform transform)
	{
		for (Transform t = transform; t != null; t = t.parent)
			if (t.localScale.x == 0f || t.localScale.y == 0f)
				return false;
		return true;
	}

	// The editor tools, as the inspector runs them on a text file.
	static void RunTool(string tool, string file)
	{
		GameObject editor = new GameObject("Editor Tools");
		TextAsset textFile = file == null ? null : new TextAsset(File.ReadAllText(file));
		switch (tool)
		{
			case "check-questions":
				CheckIfFifthLineIsQuestion questionsCheck = editor.AddComponent<CheckIfFifthLineIsQuestion>();
				questionsCheck.questionsFileToCheck = textFile;
				questionsCheck.CheckNow();
				break;
			case "check-answers":
				CheckAnswersFile answersCheck = editor.AddComponent<CheckAnswersFile>();
				answersCheck.answerFileToCheck = textFile;
				answersCheck.CheckAnswersFileNow();
				break;
			case "trim":
				TrimTheTextFile trim = editor.AddComponent<TrimTheTextFile>();
				trim.textFileToTrim = textFile;
				trim.TrimTheTextNow();
				break;
			case "special-case":
				editor.AddComponent<SpecialCase>().ApplySpecialCase();
				break;
			case "open-urls":
				editor.AddComponent<MassOpenURL>();
				EngineLoop.Step();
				break;
			default:
				Console.WriteLine("Tools: check-questions FILE, check-answers FILE, trim FILE, special-case, open-urls");
				break;
		}
	}
}
