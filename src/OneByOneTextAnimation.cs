/*
 * Reveals a UI Text one character per tick: Start saves and clears the text, then InvokeRepeating
 * calls ShowText, which appends the next character and, once all are placed, stops repeating and
 * removes this component.
 */
using UnityEngine;
using UnityEngine.UI;
public class OneByOneTextAnimation : MonoBehaviour
{
    private Text myText;
    private int placedCharacters;
    private string originalText;
    public float totalTime = 3;
    void Start()
    {
        myText = GetComponent<Text>();
        originalText = myText.text;
        float interval = (totalTime * 2) / originalText.Length;
        myText.text = null;
        InvokeRepeating("ShowText", 0, interval);
    }

    void ShowText()
    {
        if (placedCharacters < originalText.Length)
        {
            myText.text += originalText[placedCharacters];
            placedCharacters++;
        }
        else
        {
            CancelInvoke("ShowText");
            Destroy(gameObject.GetComponent<OneByOneTextAnimation>());

        }
    }
}
