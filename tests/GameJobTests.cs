/*
 * Plays the Play scene through Game's helpers. Each fact starts a fresh player with Game.Start,
 * moves game time on with Run, RunUntil and WaitForQuestion, and presses buttons by name through
 * Do. Results are read back by object name through Text, SpriteOf and Shows, and from
 * GlobalUtility's static fields. The analytics and share lines are checked in the console text
 * captured in Game.output. Inside each fact, a dialog gets 0.6 s to open before its Yes or No is
 * pressed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameJobTests
{
	[Fact]
	public void AQuestionIsPresented()
	{
		Game.Start();
		// Options spell out one after another, so the moment option A has text the question is
		// already shown, option B is still blank and answering is still locked.
		Game.RunUntil(() => Game.Text("Option A Text") != string.Empty);
		// The first rung draws its question from the easy file.
		Assert.Contains(GlobalUtility.currentQuestion, File.ReadAllText("Assets/Add QA/Text Files/EasyQuestions.txt"));
		Assert.Equal(GlobalUtility.currentQuestion, Game.Text("Question"));
		Assert.Equal(string.Empty, Game.Text("Option B Text"));
		Assert.False(GlobalUtility.canLockAnswer);
		
		Game.WaitForQuestion();
		Assert.Equal(new[] { GlobalUtility.optionA, GlobalUtility.optionB, GlobalUtility.optionC, GlobalUtility.optionD },
			new[] { "A", "B", "C", "D" }.Select(letter => Game.Text("Option " + letter + " Text")));
		// The early rungs give 45 seconds, and one second of game time takes the shown count down
		// by one.
		Assert.Equal("45", Game.Text("Timer Text"));
		Game.Run(1f);
		Assert.Equal("44", Game.Text("Timer Text"));
	}

	[Fact]
	public void ARightAnswerClimbsTheLadderToTheTopPrize()
	{
		Game.Start();
		Game.WaitForQuestion();
		string right = Game.RightOption();
		Game.Do(right);
		Game.Run(0.6f);
		Assert.Equal("Are you sure ?\nDo you want to lock '" + right + "' ?", Game.Text("Lock Dialog Text"));
		Game.Do("Lock Yes");
		// A right lock turns the picked button to the "right option" sprite and lights the first
		// rung.
		Game.RunUntil(() => Game.SpriteOf(GameObject.Find(right)) == "right option");
		Assert.True(GameObject.Find("Rung 1 Highlight").activeSelf);
		Game.WaitForQuestion();
		Assert.Equal(2, GlobalUtility.currentQuestionNumber);
		// On question 2 the bottom text shows ₹ 2,000, one step above the ₹ 1,000 that quitting
		// after one right answer pays in the quit test.
		Assert.Equal("₹ 2,000", Game.Text("Bottom Text"));
		
		// ReachLastQuestion stops with the sixteenth question's dialog open, and Last Yes agrees
		// to play it.
		Game.ReachLastQuestion();
		Game.Do("Last Yes");
		Game.WaitForQuestion();
		Game.Lock(Game.RightOption());
		Game.RunUntil(() => Game.Text("Result Title") == "Game Complete.!");
		// The top prize is written with Indian digit grouping.
		Assert.Equal("You have won \n₹ 7,00,00,000", Game.Text("Result Amount"));
		Assert.Contains("Analytics event: 7Crore", Game.output.ToString());
	}

	[Fact]
	public void AWrongAnswerEndsTheGameWithTheMilestone()
	{
		Game.Start();
		Game.WaitForQuestion();
		string wrong = Game.WrongOption();
		Game.Do(wrong);
		Game.Run(0.6f);
		// Saying No closes the dialog and gives answering back without locking.
		Game.Do("Lock No");
		Game.Run(0.6f);
		Assert.True(GlobalUtility.canLockAnswer);
		
		Game.Lock(wrong);
		Game.RunUntil(() => Game.SpriteOf(GameObject.Find(wrong)) == "wrong option");
		// A wrong lock marks the picked button wrong and also reveals the right one.
		Assert.Equal("right option", Game.SpriteOf(GameObject.Find(Game.RightOption())));
		Game.RunUntil(() => Game.Shows("Result Amount"));
		Assert.Equal("You have won \n₹ 0", Game.Text("Result Amount"));
		// The event name carries the question the player fell on.
		Assert.Contains("Analytics event: gameOver_1", Game.output.ToString());
	}

	[Fact]
	public void TimeUpEndsTheGameAndOpensAnInterstitial()
	{
		Game.Start();
		Game.WaitForQuestion();
		// 47 s covers the 45 s timer with some margin.
		Game.Run(47f);
		Assert.Equal("Time Up.!", Game.Text("Result Title"));
		Assert.Equal("You have won \n₹ 0", Game.Text("Result Amount"));
		Assert.False(GlobalUtility.canLockAnswer);
		// The interstitial opens a second after the time-up result.
		Game.Run(1f);
		Assert.True(AdsManager.Instance.interstitial.isOpen);
	}

	[Fact]
	public void QuitPaysWhatIsWonOrResumes()
	{
		Game.Start();
		Game.WaitForQuestion();
		Game.Lock(Game.RightOption());
		Game.WaitForQuestion();
		// Two seconds of play move the timer before the dialog opens. Half a second after No it
		// still reads the paused value, and two seconds later it has moved on.
		Game.Run(2f);
		Game.Do("Quit");
		Game.Run(0.6f);
		// One right answer is worth ₹ 1,000 when quitting.
		Assert.Equal("Are you sure you want to QUIT the game now ? You will win \n₹ 1,000", Game.Text("Quit Dialog Text"));
		string pausedAt = Game.Text("Timer Text");
		Game.Do("Quit No");
		Game.Run(0.5f);
		Assert.Equal(pausedAt, Game.Text("Timer Text"));
		Game.Run(2f);
		Assert.True(GlobalUtility.canLockAnswer);
		Assert.NotEqual(pausedAt, Game.Text("Timer Text"));
		
		Game.Do("Quit");
		Game.Run(0.6f);
		Game.Do("Quit Yes");
		Game.Run(0.6f);
		Assert.Equal("You have won \n₹ 1,000", Game.Text("Result Amount"));
		Assert.True(GlobalUtility.isQuit);
	}

	[Fact]
	public void AVideoedFriendNamesTheRightOption()
	{
		Game.Start();
		Game.WaitForQuestion();
		string right = Game.RightOption();
		Game.Do("Video A Friend");
		Game.Run(0.6f);
		Game.Do("Sachin");
		// The connecting text gets trailing dots, so they are trimmed before comparing. The call's
		// countdown is checked as a range, not one value.
		Game.Run(3f);
		Assert.Equal("Talking to\nMaster Blaster", Game.Text("Connecting Video Text").TrimEnd('.'));
		Assert.InRange(int.Parse(Game.Text("Countdown Text")), 27, 29);
		string pausedAt = Game.Text("Timer Text");
		
		// The wait allows up to 25 s of game time, and the main timer stays frozen for the whole
		// call.
		Game.RunUntil(() => Game.Shows("Video Answer Text"), 25f);
		string answer = Game.Text("Video Answer Text");
		Assert.StartsWith("Master Blaster says that,", answer);
		// The answer names the right option's button and its text, then a closing quote.
		Assert.EndsWith(right + " : " + GlobalUtility.answer + "\"", answer);
		Assert.Equal(pausedAt, Game.Text("Timer Text"));
		
		Game.Do("Dismiss");
		Game.Run(2f);
		Assert.True(GlobalUtility.canLockAnswer);
		Assert.NotEqual(pausedAt, Game.Text("Timer Text"));
		// The lifeline works once: pressing it again opens no chooser and leaves answering
		// enabled.
		Game.Do("Video A Friend");
		Assert.Null(GameObject.Find("Choose A Friend"));
		Assert.True(GlobalUtility.canLockAnswer);
	}

	[Fact]
	public void TheLastQuestionAsksFirst()
	{
		Game.Start();
		Game.ReachLastQuestion();
		// Declining the last question pays ₹ 1,00,00,000.
		Game.Do("Last No");
		Game.Run(0.6f);
		Assert.Equal("You have won \n₹ 1,00,00,000", Game.Text("Result Amount"));
		Assert.Contains("Analytics event: quitBeforeSevenCrore", Game.output.ToString());
		
		Game.Do("Replay");
		Game.ReachLastQuestion();
		// Accepting marks all top five buttons, uses up the video lifeline and flags Quit, so Quit
		// then does nothing on the hard question.
		Game.Do("Last Yes");
		Assert.All(Game.Play.topFiveButtons, button => Assert.True(button.transform.GetChild(0).gameObject.activeSelf));
		Assert.True(GameObject.Find("Video A Friend").GetComponent<VideoAFriendScript>().isUsed);
		Assert.True(GameObject.Find("Quit").GetComponent<QuitScript>().isOnSevenCrore);
		Game.WaitForQuestion();
		Assert.Contains(GlobalUtility.currentQuestion, File.ReadAllText("Assets/Add QA/Text Files/HardQuestions.txt"));
		Assert.Equal(GlobalUtility.currentQuestion, Game.Text("Question"));
		Game.Do("Quit");
		Assert.True(GlobalUtility.canLockAnswer);
		Assert.False(Game.Shows("Quit Dialog Text"));
	}

	[Fact]
	public void TheTimerAndTheMilestoneFollowTheLadder()
	{
		Game.Start();
		// Questions 1 to 5 get 45 seconds each and question 6 gets 60. A miss on question 6 falls
		// back to ₹ 10,000.
		for (int question = 1; question <= 5; question++)
		{
			Game.WaitForQuestion();
			Assert.Equal("45", Game.Text("Timer Text"));
			Game.Lock(Game.RightOption());
		}
		Game.WaitForQuestion();
		Assert.Equal("60", Game.Text("Timer Text"));
		Game.Lock(Game.WrongOption());
		Game.RunUntil(() => Game.Shows("Result Amount"));
		Assert.Equal("You have won \n₹ 10,000", Game.Text("Result Amount"));
		
		Game.Do("Replay");
		// After ten right answers, question 11 has no Timer object, and a miss there falls back to
		// ₹ 3,20,000.
		for (int question = 1; question <= 10; question++)
		{
			Game.WaitForQuestion();
			Game.Lock(Game.RightOption());
		}
		Game.WaitForQuestion();
		Assert.Equal(11, GlobalUtility.currentQuestionNumber);
		Assert.Null(GameObject.Find("Timer"));
		Game.Lock(Game.WrongOption());
		Game.RunUntil(() => Game.Shows("Result Amount"));
		Assert.Equal("You have won \n₹ 3,20,000", Game.Text("Result Amount"));
	}

	[Fact]
	public void TheResultPanelReplaysSharesAndGoesHome()
	{
		Game.Start();
		Game.WaitForQuestion();
		Game.Lock(Game.WrongOption());
		Game.RunUntil(() => Game.Shows("Result Amount"));
		
		Game.Do("Share");
		// Share writes the share sheet text and the Android link to the console.
		Assert.Contains("Share sheet: Share With...\nPlay this wonderful KBC game", Game.output.ToString());
		Assert.Contains("Android = " + GlobalUtility.androidLink, Game.output.ToString());
		
		// Replay hides the result and starts again at question 1 with a new question shown.
		Game.Do("Replay");
		Assert.False(Game.Shows("Result Amount"));
		Game.WaitForQuestion();
		Assert.Equal(1, GlobalUtility.currentQuestionNumber);
		Assert.Equal(GlobalUtility.currentQuestion, Game.Text("Question"));
		
		Game.Lock(Game.WrongOption());
		Game.RunUntil(() => Game.Shows("Result Amount"));
		// The ad is closed before Home is pressed. After 0.2 s the Start scene is active with
		// exactly one AdsManager, the banner is hidden and the wrong-answer flag is set.
		Game.Do("close ad");
		Game.Do("Home");
		Game.Run(0.2f);
		Assert.Equal("Start", SceneManager.GetActiveScene().name);
		Assert.Single(Object.FindObjectsOfType(typeof(AdsManager)));
		Assert.False(AdsManager.Instance.banner.isShowing);
		Assert.True(GlobalUtility.isComingHomeFromWrongAnswer);
	}

	[Fact]
	public void ThePrizePanelArrowSlidesIt()
	{
		Game.Start();
		Game.WaitForQuestion();
		Transform panel = GameObject.Find("Prize Panel").transform;
		// The panel rests at x 500. The arrow slides it to 300 over about 0.6 s, keeps the button
		// disabled during the slide and flips the sprite, and a second press slides it back.
		Assert.Equal(500f, panel.localPosition.x);
		Game.Do("Arrow");
		Game.Run(0.2f);
		Assert.False(GameObject.Find("Arrow").GetComponent<UnityEngine.UI.Button>().interactable);
		Game.Run(0.4f);
		Assert.Equal(300f, panel.localPosition.x);
		Assert.Equal("right arrow", Game.SpriteOf(GameObject.Find("Arrow")));
		Game.Do("Arrow");
		Game.Run(0.6f);
		Assert.Equal(500f, panel.localPosition.x);
		Assert.Equal("left arrow", Game.SpriteOf(GameObject.Find("Arrow")));
	}

	[Fact]
	public void AdsShowTheBannerAndMuteTheGameUnderAnInterstitial()
	{
		// The banner shows within a second, and a second later Video A Friend sits at y −100.
		Game.Start();
		Game.Run(1f);
		Assert.True(AdsManager.Instance.banner.isShowing);
		Game.Run(1f);
		Assert.Equal(-100f, GameObject.Find("Video A Friend").GetComponent<RectTransform>().anchoredPosition.y);
		
		// The interstitial opens between 0.9 and 1.1 s after the call and mutes every AudioSource.
		// Closing it puts the volume back to 1 and leaves a new interstitial loaded.
		Game.Play.ShowAdOnFifthQuestionComplete();
		Game.Run(0.9f);
		Assert.False(AdsManager.Instance.interstitial.isOpen);
		Game.Run(0.2f);
		Assert.True(AdsManager.Instance.interstitial.isOpen);
		AudioSource[] sources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		Assert.All(sources, source => Assert.Equal(0f, source.volume));
		
		Game.Do("close ad");
		Assert.All(sources, source => Assert.Equal(1f, source.volume));
		Assert.True(AdsManager.Instance.interstitial.IsLoaded());
	}

	[Fact]
	public void TheLoadingTextCycles()
	{
		// Start(false) leaves the Start scene's loading text in place. After a 0.25 s lead-in it
		// is sampled six times, half a second apart. It adds dots up to three, then an exclamation
		// mark, then starts again with none.
		Game.Start(false);
		Assert.Equal("Loading. Please wait", Game.Text("Loading Text"));
		Game.Run(0.25f);
		string[] seen = new string[6];
		for (int i = 0; i < seen.Length; i++)
		{
			Game.Run(0.5f);
			seen[i] = Game.Text("Loading Text");
		}
		Assert.Equal(new[] { "Loading. Please wait..", "Loading. Please wait...", "Loading. Please wait...!", "Loading. Please wait", "Loading. Please wait.", "Loading. Please wait.." }, seen);
	}
}
