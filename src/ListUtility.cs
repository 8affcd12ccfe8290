using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ListUtility : MonoBehaviour
{
    // A utility to read data from array and add it to a list
    public static List<string> FromArrayToList (string[] arrayToCopy, List<string> listToAdd)
    {
        for (int i = 0; i < arrayToCopy.Length; i++)
            listToAdd.Add(arrayToCopy[i]);

        return listToAdd;
    }

    // Find blank lines and remove them from the list
    public static List<string> FindBlankLinesAndRemove (List<string> listToTrim)
    {
        string newList = "";

        // loop to remove unwanted lines
        for (int i = 0; i < listToTrim.Count; i++)
        {
            if (!string.IsNullOrEmpty(listToTrim[i]))
                newList = newList + listToTrim[i] + '\n';
        }
        // string to array again
        string[] questionsString = newList.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

        // array to list
        List<string> trimmedList = new List<string>();
        trimmedList = ListUtility.FromArrayToList(questionsString, trimmedList);

        return trimmedList;
    }

    // Trim start and end of the list line
    public static List<string> TrimStartAndEnd (List<string> listToTrim)
    {
        // finally trim starting and ending characters if there is any space in between
        for (int i = 0; i < listToTrim.Count; i++)
        {
            // Trims in place; the returned list is the same one passed in.
            listToTrim[i] = listToTrim[i].Trim();
        }
        return listToTrim;
    }

    // Converts list to string
    public static string ListToString(List<string> listToRead)
    {
        string listToString = null;
        for (int i = 0; i < listToRead.Count; i++)
            listToString = listToString + listToRead[i] + '\n';

        return listToString;
    }

    // Write the string to new text file
    public static void WriteListToTextFile(List<string> listToWrite, string path)
    {
        // Now entire list to string and write it in new file
        string listToString = ListToString(listToWrite);

        // Write to new text file
        StreamWriter newFile = new StreamWriter(path);
        // WriteLine adds one more newline after the text's own trailing one. StreamWriter replaces
        // any existing file at path.
        newFile.WriteLine(listToString);
        newFile.Close();
        Debug.Log("New file written @ " + path);
    }
}
