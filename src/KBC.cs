using UnityEngine;

/// <summary>
/// The question bank: picks a random question of a level and puts it, its four options and the right
/// option's text into GlobalUtility.
/// </summary>
public class KBC : MonoBehaviour
{
	// A questions file holds five lines per question, the question then options A to D; its answers
	// file one line per question, 1 to 4. The editor tools check both formats.
	public TextAsset easyQuestions;
	public TextAsset easyAnswers;
	public TextAsset mediumQuestions;
	public TextAsset mediumAnswers;
	public TextAsset hardQuestions;
	public TextAsset hardAnswers;
	
	public void GetEasyQuestion()
	{
		GetQuestion(easyQuestions, easyAnswers);
	}
	
	public void GetMediumQuestion()
	{
		GetQuestion(mediumQuestions, mediumAnswers);
	}
	
	public void GetHardQuestion()
	{
		GetQuestion(hardQuestions, hardAnswers);
	}
	
	void GetQuestion(TextAsset questionsFile, TextAsset answersFile)
	{
		string[] lines = questionsFile.text.Split('\n');
		string[] answers = answersFile.text.Split('\n');
		
		int first = Random.Range(0, answers.Length) * 5;
		
		GlobalUtility.currentQuestion = lines[first];
		GlobalUtility.optionA = lines[first + 1];
		GlobalUtility.optionB = lines[first + 2];
		GlobalUtility.optionC = lines[first + 3];
		GlobalUtility.optionD = lines[first + 4];
		GlobalUtility.answer = lines[first + int.Parse(answers[first / 5])];
	}
}
