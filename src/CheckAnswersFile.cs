/*
 * Checks an assigned text asset line by line, logging each line that is not exactly 1, 2, 3 or 4,
 * and logs a success message only when no line fails.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckAnswersFile : MonoBehaviour
{
    public TextAsset answerFileToCheck;

    public void CheckAnswersFileNow()
    {
        // With no asset assigned, nothing is read: the method logs a prompt and returns.
        if (answerFileToCheck == null)
        {
            Debug.Log("Please drag the text file first.");
            return;
        }

        string allAnswersText = answerFileToCheck.text;

        // read answers file
        string[] answersString = allAnswersText.Split('\n');

        // add all answers from the array to a list, its easy to edit this way
        List<string> answersList = new List<string>();
        answersList = ListUtility.FromArrayToList(answersString, answersList);

        bool isEverythingCorrect = true;

        // Splitting on '\n' alone leaves any '\r' on a line, so "1\r" fails the match below, and
        // text ending in a newline yields an empty last entry that is reported as well.
        for (int i = 0; i < answersList.Count; i++)
        {
            string currentString = answersList[i];

            switch (currentString)
            {
                case "1":
                case "2":
                case "3":
                case "4":
                    {
                        break;
                    }
                default:
                    {
                        // i is zero-based, so index 0 is reported as line number 1.
                        Debug.Log("line number " + (i + 1) + " is = " + currentString);
                        isEverythingCorrect = false;
                        break;
                    }
            }
        }

        if (isEverythingCorrect)
            Debug.Log("Everything is correct in answers file.");
    }
}
