/*
 * Reads an assigned text asset as lines and requires every fifth line, starting with the first, to
 * end with a question mark. Each failing line is logged by its number, then the count of checked
 * lines is logged, and a success message follows only if none failed.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckIfFifthLineIsQuestion : MonoBehaviour
{
    public TextAsset questionsFileToCheck;

    public void CheckNow()
    {
        if (questionsFileToCheck == null)
        {
            Debug.Log("Please drag the text file first.");
            return;
        }

        string allQuestionsText = questionsFileToCheck.text;

        // read questions file
        string[] questionsString = allQuestionsText.Split('\n');

        // add all questions from the array to a list, its easy to edit this way
        List<string> questionsList = new List<string>();
        questionsList = ListUtility.FromArrayToList(questionsString, questionsList);

        int currentQue = 0;
        bool isEverythingCorrect = true;
        for (int i = 0; i < questionsList.Count; i++)
        {
            string currentString = questionsList[i];

            // Indexes 0, 5, 10 and so on are checked, so 12 lines give three checks and currentQue
            // ends at 3.
            if (i % 5 == 0)
            {
                // A line that keeps a '\r' from a Windows line ending does not end with '?' and is
                // reported.
                if (!currentString.EndsWith("?"))
                {
                    Debug.Log("Question not found @ line number = " + (i + 1));
                    isEverythingCorrect = false;
                }
                currentQue++;
            }
        }

        Debug.Log("Total question read = " + currentQue);

        if (isEverythingCorrect)
            Debug.Log("Everything is OK in questions file.");
    }
}
