/*
 * Handles a tap on an answer option and its confirmation prompt: OptionClicked opens the prompt
 * and records the option's object name in GlobalUtility.clickedOption, LockYes or LockNo shrinks
 * the prompt, and iTween's oncomplete callback then either attaches OptionLocked to the matching
 * option place or re-enables locking.
 */
using UnityEngine;
using UnityEngine.UI;
public class OptionScript : MonoBehaviour
{
    public GameObject lockAnswerGo;
    /// <summary>
    /// Called when option clicked
    /// </summary>
    public void OptionClicked()
    {
        Camera.main.gameObject.GetComponent<PlayMainCamera>().PlayButtonClickSound();
        // canLockAnswer is cleared while the prompt is open and after a lock, so taps in those
        // states only play the click sound.
        if (GlobalUtility.canLockAnswer)
        {
            // An option with empty label text is treated as removed and cannot be chosen.
            if (!string.IsNullOrEmpty(transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text))
            {
                lockAnswerGo.SetActive(true);
                lockAnswerGo.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Are you sure ?\nDo you want to lock '" + gameObject.name + "' ?";
                lockAnswerGo.transform.localScale = Vector3.zero;
                iTween.ScaleTo(lockAnswerGo, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
                GlobalUtility.canLockAnswer = false;
                GlobalUtility.clickedOption = gameObject.name;
            }
            else
            {
                Debug.Log("option is removed.");
            }



        }
    }

    public void LockYes()
    {
        Camera.main.gameObject.GetComponent<PlayMainCamera>().PlayButtonClickSound();
        lockAnswerGo.transform.localScale = Vector3.one;
        // iTween sends LockAnswerNow to this object once the shrink finishes, so the lock happens
        // only after the prompt is hidden.
        iTween.ScaleTo(lockAnswerGo, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "oncomplete", "LockAnswerNow", "oncompletetarget", this.gameObject));
    }

    public void LockNo()
    {
        Camera.main.gameObject.GetComponent<PlayMainCamera>().PlayButtonClickSound();
        lockAnswerGo.transform.localScale = Vector3.one;
        iTween.ScaleTo(lockAnswerGo, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "oncomplete", "LockAnswerHidden", "oncompletetarget", this.gameObject));
    }

    void LockAnswerNow()
    {
        PlayMainCamera pmcam = Camera.main.gameObject.GetComponent<PlayMainCamera>();
        // The stored object name must be exactly one of these four strings; otherwise nothing is
        // locked and canLockAnswer stays false.
        switch (GlobalUtility.clickedOption)
        {
            case "Option A":
                pmcam.optionAPlace.AddComponent<OptionLocked>();
                break;
            case "Option B":
                pmcam.optionBPlace.AddComponent<OptionLocked>();
                break;
            case "Option C":
                pmcam.optionCPlace.AddComponent<OptionLocked>();
                break;
            case "Option D":
                pmcam.optionDPlace.AddComponent<OptionLocked>();
                break;
            default:
                Debug.Log("Clicked on option other than a,b,c,d");
                break;
        }
        // The timer stays paused until OptionLocked's NextQuestion resets it.
        pmcam.timer.GetComponent<TimerScript>().PauseTimer();
    }

    void LockAnswerHidden()
    {
        // Declining restores locking so another option can be chosen.
        GlobalUtility.canLockAnswer = true;
    }
}
