using UnityEngine;

/// <summary>
/// State that the scripts share across a game, the store links, and the saved sound setting.
/// </summary>
public static class GlobalUtility
{
	public static string currentQuestion;
	public static string optionA;
	public static string optionB;
	public static string optionC;
	public static string optionD;
	// The text of the right option.
	public static string answer;
	
	public static int currentQuestionNumber;
	public static bool canLockAnswer;
	public static bool isGameOver;
	public static bool isQuit;
	public static string clickedOption;
	public static string choosenFriendName;
	public static int fiftyFiftyUsedOnQuestionNumber;
	public static bool isComingHomeFromWrongAnswer;
	public static bool isBannerLoaded;
	
	public static string androidLink = "YOUR_PLAY_STORE_LINK";
	public static string iosLink = "YOUR_APP_STORE_LINK";
	
	public static void ChangeVolumeOfAudioSource(AudioSource audioSource)
	{
		// Sound is saved as 1 (on) or 0 (off); with nothing saved it is on.
		audioSource.volume = PlayerPrefs.GetInt("Sound", 1);
	}
}
