/*
 * Gives KBC one question per level as text assets and checks that each Get*Question call fills
 * GlobalUtility's question, four options and answer. The number in the answers file picks the
 * option: 1 gives A, 3 gives C and 4 gives D.
 */
using UnityEngine;
using Xunit;

public class QuestionBankTests
{
	[Fact]
	public void EachLevelSetsItsQuestionOptionsAndTheRightOptionsText()
	{
		KBC kbc = new GameObject("KBC").AddComponent<KBC>();
		kbc.easyQuestions = new TextAsset("Easy?\nA1\nB1\nC1\nD1");
		kbc.easyAnswers = new TextAsset("1");
		kbc.mediumQuestions = new TextAsset("Medium?\nA2\nB2\nC2\nD2");
		kbc.mediumAnswers = new TextAsset("3");
		kbc.hardQuestions = new TextAsset("Hard?\nA3\nB3\nC3\nD3");
		kbc.hardAnswers = new TextAsset("4");
		
		kbc.GetEasyQuestion();
		Assert.Equal(new[] { "Easy?", "A1", "B1", "C1", "D1", "A1" }, Current());
		kbc.GetMediumQuestion();
		Assert.Equal(new[] { "Medium?", "A2", "B2", "C2", "D2", "C2" }, Current());
		kbc.GetHardQuestion();
		Assert.Equal(new[] { "Hard?", "A3", "B3", "C3", "D3", "D3" }, Current());
	}

	/// <summary>
	/// The six fields are read in the order the expected arrays list them.
	/// </summary>
	static string[] Current()
	{
		return new[] { GlobalUtility.currentQuestion, GlobalUtility.optionA, GlobalUtility.optionB, GlobalUtility.optionC, GlobalUtility.optionD, GlobalUtility.answer };
	}
}
