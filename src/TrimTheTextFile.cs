using System.Collections.Generic;
using UnityEngine;

public class TrimTheTextFile : MonoBehaviour
{
    public TextAsset textFileToTrim;

    // Trim the text file for question types
    public void TrimTheTextNow()
    {
        if (textFileToTrim == null)
        {
            Debug.Log("Please drag the text file first.");
            return;
        }

        // find attached textFileToTrim's data
        string fileText = textFileToTrim.text;

        // get list of questions in the textFileToTrim
        string[] linesInFile = fileText.Split('\n');

        // add the list to a new list.
        // this will easy to handle the sting
        List<string> listOfLines = new List<string>();
        listOfLines = ListUtility.FromArrayToList(linesInFile, listOfLines);

        // get rid of extra lines 
        listOfLines = ListUtility.FindBlankLinesAndRemove(listOfLines);

        // finally trim starting and ending characters if there is any space in between
        listOfLines = ListUtility.TrimStartAndEnd(listOfLines);

        // The counter gives each run a new file name, TrimmedText_0 then TrimmedText_1. It is
        // raised only after the write returns.
        int listNumber = PlayerPrefs.GetInt("TrimmedListNumber", 0);
        string path = "Assets/Add QA/Text Files/_Generated/TrimmedText_" + listNumber + ".txt";

        // finally write file at this path
        ListUtility.WriteListToTextFile(listOfLines, path);

        // Save number to player prefs for tracking trimmed files
        PlayerPrefs.SetInt("TrimmedListNumber", listNumber + 1);
    }
}
