using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes in game time, as a player at the host's prompt would.
/// </summary>
static class Game
{
	public static StringWriter output;

	// A fresh player: the engine and the scripts' static state as at launch, then "Start" and "Play".
	public static void Start(bool loadPlay = true)
	{
		EngineLoop.Reset();
		AdsManager.Instance = null;
		GlobalUtility.isBannerLoaded = false;
		Console.SetOut(output = new StringWriter());
		Program.Launch();
		if (loadPlay)
			Program.Do("load Play");
		EngineLoop.Step();
	}

	public static void Do(string line)
	{
		Program.Do(line);
	}

	public static void Run(float seconds)
	{
		EngineLoop.Run(seconds);
	}

	public static void RunUntil(Func<bool> condition, float maxSeconds = 60f)
	{
		for (int step = 0; !condition(); step++)
		{
			Assert.True(step * EngineLoop.deltaTime < maxSeconds, "waited " + maxSeconds + " s of game time");
			EngineLoop.Step();
		}
	}

	public static PlayMainCamera Play => Camera.main.GetComponent<PlayMainCamera>();

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static string SpriteOf(GameObject gameObject)
	{
		return gameObject.GetComponent<Image>().sprite.name;
	}

	public static string RightOption()
	{
		return new[] { "Option A", "Option B", "Option C", "Option D" }.First(option => Text(option + " Text") == GlobalUtility.answer);
	}

	public static string WrongOption()
	{
		return new[] { "Option A", "Option B", "Option C", "Option D" }.First(option => Text(option + " Text") != GlobalUtility.answer);
	}

	// After a step, so that a scene just loaded has started. Answering unlocks while option D still
	// spells out: it is whole half a second later.
	public static void WaitForQuestion()
	{
		EngineLoop.Step();
		RunUntil(() => GlobalUtility.canLockAnswer);
		Run(0.6f);
	}

	// Picks the option and says Yes on the lock dialog once it has opened.
	public static void Lock(string option)
	{
		Do(option);
		Run(0.6f);
		Do("Lock Yes");
	}

	// Answers right until the last question's dialog opens.
	public static void ReachLastQuestion()
	{
		do
		{
			WaitForQuestion();
			Lock(RightOption());
			RunUntil(() => GlobalUtility.canLockAnswer || GlobalUtility.currentQuestionNumber == 16);
		}
		while (GlobalUtility.currentQuestionNumber < 16);
		Run(0.6f);
	}

	public static bool Shows(string name)
	{
		return Program.ScreenText().Contains(name);
	}
}
