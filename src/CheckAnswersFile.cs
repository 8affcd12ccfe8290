using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Checks that every line of the answers file is exactly 1, 2, 3 or 4.
/// </summary>
public class CheckAnswersFile : MonoBehaviour
{
    public TextAsset answerFileToCheck;

    public void CheckAnswersFileNow()
    {
        if (answerFileToCheck == null)
        {
            Debug.Log("Please drag the text file first.");
            return;
        }

        string allQuestionsText = answerFileToCheck.text;

        // read questions file
        string[] questionsString = allQuestionsText.Split('\n');

        // add all questions from the array to a list, its easy to edit this way
        List<string> questionsList = new List<string>();
        questionsList = ListUtility.FromArrayToList(questionsString, questionsList);

        bool foundError = true;

        for (int i = 0; i < questionsList.Count; i++)
        {
            string currentString = questionsList[i];

            // The match is exact, so a line with spaces, a carriage return, or the empty line
            // after a final newline gets reported.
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
                        Debug.Log("line number " + (i + 1) + " is = " + currentString);
                        // foundError stays true only while no bad line is seen; false suppresses
                        // the success message.
                        foundError = false;
                        break;
                    }
            }
        }

        if (foundError)
            Debug.Log("Everything is correct in answers file.");
    }
}
