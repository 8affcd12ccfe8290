/*
 * Runs the reveal of a locked answer choice: Start plays the lock sound, shows the locked sprite
 * and, after a random delay of 1 to 3 seconds, compares this option's label text with
 * GlobalUtility.answer. A match plays win music and applause, marks the option right and shows the
 * prize marker for the question. After the music ends, NextQuestion resets the shared
 * GlobalUtility state and the four option places, or shows the final screen. A mismatch marks the
 * option wrong, highlights the correct option, ends the game and shows the game-over panel a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class OptionLocked : MonoBehaviour
{

    /// <summary>
    /// Fetched from the main camera in Start; supplies every sound, sprite and UI object this
    /// component touches.
    /// </summary>
    private PlayMainCamera playMain;
    private GameObject wrongAnswer;


    void Start()
    {
        playMain = Camera.main.gameObject.GetComponent<PlayMainCamera>();
        playMain.audioSource.PlayOneShot(playMain.lockAnswerMusic);

        wrongAnswer = playMain.wrongAnswer;
        gameObject.GetComponent<Image>().sprite = playMain.lockedOptionSprite;
        // Invoke runs after Start returns, so the lock sound and locked sprite are shown during
        // the delay before the result.
        Invoke("CheckAnswerNow", Random.Range(1f, 3f));
    }

    void CheckAnswerNow()
    {
        // The label is the first child of the first child of the option object; the same path is
        // used for all four options below.
        string currentOption = transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text;
        if (currentOption == GlobalUtility.answer)
        {
            CorrectAnswer();
        }
        else
        {
            WrongAnswer();
        }

    }

    void CorrectAnswer()
    {
        FirebaseAnalytics.LogEvent("question" + GlobalUtility.currentQuestionNumber);
        int rightAnswerMusicNumber = Random.Range(0, playMain.rightAnswerMusics.Count);
        AudioClip rightAnswerMusic = null;
        // Questions 1 through 14 pick any clip from rightAnswerMusics; questions 15 and 16 use
        // dedicated win clip lists and log their own analytics event.
        if (GlobalUtility.currentQuestionNumber <= 14)
        {
            rightAnswerMusic = playMain.rightAnswerMusics[rightAnswerMusicNumber];
        }
        else
        {
            switch (GlobalUtility.currentQuestionNumber)
            {
                case 15:
                    // Random.Range with int arguments excludes the upper bound, so this picks
                    // index 0 or 1.
                    rightAnswerMusic = playMain.oneCroreWinMusics[Random.Range(0, 2)];
                    FirebaseAnalytics.LogEvent("1Crore");
                    break;
                case 16:
                    rightAnswerMusic = playMain.sevenCroreWinMusics[Random.Range(0, 2)];
                    FirebaseAnalytics.LogEvent("7Crore");
                    break;
                default:
                    rightAnswerMusic = null;
                    break;
            }

        }
        playMain.audioSource.PlayOneShot(rightAnswerMusic);
        // Below question 10 the applause comes from the short list, and from question 10 on it
        // comes from the long list.
        if (GlobalUtility.currentQuestionNumber < 10)
        {
            playMain.audioSource.PlayOneShot(playMain.shortClapMusics[Random.Range(0, playMain.shortClapMusics.Count)]);
        }
        else
        {
            playMain.audioSource.PlayOneShot(playMain.longClapMusics[Random.Range(0, playMain.longClapMusics.Count)]);
        }
        gameObject.GetComponent<Image>().sprite = playMain.rightOptionSprite;
        // Prize markers start at child 2 of the question panel, so question 1 maps to child 2 and
        // question 5 to child 6.
        int questionIndex = GlobalUtility.currentQuestionNumber - 1;
        GameObject money = playMain.questionPanel.transform.GetChild(questionIndex + 2).GetChild(0).gameObject;
        money.SetActive(true);
        // The next question waits until the chosen win clip has finished playing.
        Invoke("NextQuestion", rightAnswerMusic.length);
    }

    void WrongAnswer()
    {
        playMain.audioSource.PlayOneShot(playMain.wrongAnswerBGMusic);
        gameObject.GetComponent<Image>().sprite = playMain.wrongOptionSprite;
        int wrongAnswerMusicNumber = 0;
        // Re-draws until the index is neither 5 nor 11, so those two clips are never played here.
        do
        {
            wrongAnswerMusicNumber = Random.Range(0, playMain.wrongAnswerMusics.Count);
        }
        while (wrongAnswerMusicNumber == 5 || wrongAnswerMusicNumber == 11);

        playMain.audioSource.PlayOneShot(playMain.wrongAnswerMusics[wrongAnswerMusicNumber]);
        GameObject optionA = playMain.optionAPlace;
        GameObject optionB = playMain.optionBPlace;
        GameObject optionC = playMain.optionCPlace;
        GameObject optionD = playMain.optionDPlace;

        // Finds which of the four options holds the correct text and gives it the right sprite, so
        // the player sees both the wrong pick and the right answer.
        if (optionA.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text == GlobalUtility.answer)
        {
            optionA.GetComponent<Image>().sprite = playMain.rightOptionSprite;
        }
        else if (optionB.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text == GlobalUtility.answer)
        {
            optionB.GetComponent<Image>().sprite = playMain.rightOptionSprite;
        }
        else if (optionC.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text == GlobalUtility.answer)
        {
            optionC.GetComponent<Image>().sprite = playMain.rightOptionSprite;
        }
        else if (optionD.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text == GlobalUtility.answer)
        {
            optionD.GetComponent<Image>().sprite = playMain.rightOptionSprite;
        }
        // Blocks further option clicks; OptionScript checks canLockAnswer before opening the lock
        // prompt.
        GlobalUtility.canLockAnswer = false;
        GlobalUtility.isGameOver = true;
        Invoke("ShowGameOver", 1f);

    }

    void ShowGameOver()
    {
        GlobalUtility.isQuit = false;
        wrongAnswer.transform.localScale = Vector3.zero;
        // Pops the game-over panel in from zero scale with a spring ease over half a second.
        iTween.ScaleTo(wrongAnswer, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
        wrongAnswer.GetComponent<WrongAnswerScript>().GetWonMoney();
        FirebaseAnalytics.LogEvent("gameOver_" + GlobalUtility.currentQuestionNumber);
        GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().ShowInterstitialAd(0.5f);
        // Removing the component lets a later lock add a fresh OptionLocked to an option place.
        Destroy(GetComponent<OptionLocked>());
    }

    void NextQuestion()
    {
        // Through question 15 the counter advances; after a correct answer on question 16 the
        // counter is 16, so the else branch shows the final prize screen instead.
        if (GlobalUtility.currentQuestionNumber <= 15)
        {
            GlobalUtility.currentQuestionNumber++;
            GlobalUtility.currentQuestion = null;
            GlobalUtility.optionA = null;
            GlobalUtility.optionB = null;
            GlobalUtility.optionC = null;
            GlobalUtility.optionD = null;
            GlobalUtility.answer = null;
            // Re-enables locking and clears the clicked option and fifty-fifty marker so the new
            // question starts with no choice made.
            GlobalUtility.canLockAnswer = true;
            GlobalUtility.clickedOption = null;
            GlobalUtility.choosenFriendName = null;
            GlobalUtility.fiftyFiftyUsedOnQuestionNumber = 0;
            GameObject questionPlace = playMain.questionPlace;
            GameObject optionA = playMain.optionAPlace;
            GameObject optionB = playMain.optionBPlace;
            GameObject optionC = playMain.optionCPlace;
            GameObject optionD = playMain.optionDPlace;
            questionPlace.GetComponent<Image>().color = Color.white;
            optionA.GetComponent<Image>().color = Color.white;
            optionB.GetComponent<Image>().color = Color.white;
            optionC.GetComponent<Image>().color = Color.white;
            optionD.GetComponent<Image>().color = Color.white;
            optionA.GetComponent<Image>().sprite = playMain.normalOptionSprite;
            optionB.GetComponent<Image>().sprite = playMain.normalOptionSprite;
            optionC.GetComponent<Image>().sprite = playMain.normalOptionSprite;
            optionD.GetComponent<Image>().sprite = playMain.normalOptionSprite;
            questionPlace.transform.GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
            optionA.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
            optionB.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
            optionC.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
            optionD.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
            // The timer was paused when the answer was locked; it is reset before the next
            // question is shown.
            playMain.timer.GetComponent<TimerScript>().ResetTime();
            if (GlobalUtility.currentQuestionNumber == 6)
            {
                playMain.ShowQuestion(GlobalUtility.currentQuestionNumber);
            }
            else
            {
                playMain.ShowQuestion(GlobalUtility.currentQuestionNumber);
            }

        }
        else
        {
            GlobalUtility.isQuit = false;
            wrongAnswer.transform.localScale = Vector3.zero;
            iTween.ScaleTo(wrongAnswer, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
            wrongAnswer.GetComponent<WrongAnswerScript>().ShowSevenCrore();
            GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().ShowInterstitialAd(0.5f);

        }
        // Runs on both branches, so the component is gone before the next lock adds a new one.
        Destroy(GetComponent<OptionLocked>());

    }


}
