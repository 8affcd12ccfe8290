/*
 * Runs the friend-call lifeline screen. On Start it plays its own audio, pauses the background
 * music and schedules a one-second countdown tick, a half-second title animation and the answer
 * reveal after a random 10 to 24 seconds. ShowAnswer stops the countdown, resumes the background
 * music, shrinks this screen and pops in the answer object held by VideoAFriendScript on Canvas
 * child 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkingWithFriendScript : MonoBehaviour
{
	public Text title;
	public GameObject timer;
	int whichTitle;
	/// <summary>
	/// The value is shown before each decrement, so the display reads 30, 29 and so on; because the
	/// reveal comes at 24 s at most, it never goes below 6.
	/// </summary>
	int remainingTime = 30;
	int timeToShowAnswer = 10;
	
	AudioClip timerMusic;

	PlayMainCamera playMain;

	void Start()
	{
		GlobalUtility.ChangeVolumeOfAudioSource(GetComponent<AudioSource>());
		GetComponent<AudioSource>().Play();

		playMain = Camera.main.gameObject.GetComponent<PlayMainCamera>();
		GameObject.Find("Background Music").GetComponent<AudioSource>().Pause();
		
		timerMusic = playMain.timerMusic;
		
		title = transform.GetChild(0).gameObject.GetComponent<Text>();
		timer = transform.GetChild(2).gameObject;
		
		timeToShowAnswer = Random.Range(10, 25);
		
		InvokeRepeating("Timer", 0, 1);
		InvokeRepeating("ChangeTitle", 0, 0.5f);
		Invoke("ShowAnswer", timeToShowAnswer);
	}
	
	void ChangeTitle()
	{
		// whichTitle counts every call, so modulo 4 cycles through zero to three dots, one full
		// cycle every 2 s.
		switch(whichTitle % 4)
		{
			case 0:
				title.text = "Talking to\n" + GlobalUtility.choosenFriendName;
				break;
			case 1:
				title.text = "Talking to\n" + GlobalUtility.choosenFriendName + ".";
				break;
			case 2:
				title.text = "Talking to\n" + GlobalUtility.choosenFriendName + "..";
				break;
			case 3:
				title.text = "Talking to\n" + GlobalUtility.choosenFriendName + "...";
				break;
		}
		
		whichTitle++;
	}
	
	void Timer()
	{
		timer.transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + remainingTime;
			
		remainingTime--;
		
		playMain.audioSource.PlayOneShot(timerMusic);
	}
	
	void ShowAnswer()
	{
		CancelInvoke("Timer");
		GetComponent<AudioSource>().Pause();
		playMain.audioSource.PlayOneShot(playMain.lifelineAnswerMusic);
		
		GameObject.Find("Background Music").GetComponent<AudioSource>().Play();
		
		transform.localScale = Vector3.one;
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		
		// Canvas child 2 must carry VideoAFriendScript, whose videoAnswer object is revealed and
		// given a VideoAFriendAnswer component.
		GameObject videoAnswer = GameObject.Find("Canvas").transform.GetChild(2).gameObject.GetComponent<VideoAFriendScript>().videoAnswer;
		
		videoAnswer.transform.localScale = Vector3.zero;
		iTween.ScaleTo(videoAnswer, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		
		videoAnswer.AddComponent<VideoAFriendAnswer>();
	}
}
