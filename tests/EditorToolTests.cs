/*
 * Runs the editor tools through Program.Main with their printed output captured, then checks the
 * report text and any files written, using both small temporary inputs and the shipped Easy,
 * Medium and Hard question and answer files.
 */
using System;
using System.IO;
using Xunit;

// The editor tools, run as `dotnet run --project example -- TOOL FILE` runs them.
public class EditorToolTests
{
	const string textFiles = "Assets/Add QA/Text Files/";

	static string Run(params string[] args)
	{
		// The new StringWriter becomes both the console and Game.output, so each call returns only
		// that run's report.
		Console.SetOut(Game.output = new StringWriter());
		Program.Main(args);
		return Game.output.ToString();
	}

	[Fact]
	public void CheckNowReportsAQuestionLineWithoutAQuestionMark()
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "Is this fine?\na\nb\nc\nd\nThis is not\na\nb\nc\nd");
		string report = Run("check-questions", file);
		Assert.Contains("Question not found @ line number = 6", report);
		Assert.Contains("Total question read = 2", report);
		Assert.DoesNotContain("Everything is OK", report);
		
		foreach (string level in new[] { "Easy", "Medium", "Hard" })
			Assert.Equal("Total question read = 3\nEverything is OK in questions file.\n", Run("check-questions", textFiles + level + "Questions.txt"));
	}

	[Fact]
	public void CheckAnswersFileNowReportsALineThatIsNotOneToFour()
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "1\n5\n4");
		// The whole report is this one line, so a bad value suppresses the success message.
		Assert.Equal("line number 2 is = 5\n", Run("check-answers", file));
		
		foreach (string level in new[] { "Easy", "Medium", "Hard" })
			Assert.Equal("Everything is correct in answers file.\n", Run("check-answers", textFiles + level + "Answers.txt"));
	}

	[Fact]
	public void EachToolAsksForItsFileFirst()
	{
		foreach (string tool in new[] { "check-questions", "check-answers", "trim" })
			Assert.Equal("Please drag the text file first.\n", Run(tool));
	}

	[Fact]
	public void TrimTheTextNowWritesANewNumberedFileEachRun()
	{
		string previous = Directory.GetCurrentDirectory();
		string project = Directory.CreateTempSubdirectory().FullName;
		// The working directory is process-wide, so trim writes into this temporary tree, and the
		// finally block always restores it.
		Directory.SetCurrentDirectory(project);
		try
		{
			Directory.CreateDirectory(textFiles + "_Generated");
			File.WriteAllText("raw.txt", "  Is this fine?  \n\n\tyes \n");
			Run("trim", "raw.txt");
			Assert.Contains("New file written @ " + textFiles + "_Generated/TrimmedText_1.txt", Run("trim", "raw.txt"));
			// Each line loses its surrounding whitespace, the empty line is dropped, and the file
			// ends with an extra platform newline.
			string expected = "Is this fine?\nyes\n" + Environment.NewLine;
			Assert.Equal(expected, File.ReadAllText(textFiles + "_Generated/TrimmedText_0.txt"));
			Assert.Equal(expected, File.ReadAllText(textFiles + "_Generated/TrimmedText_1.txt"));
		}
		finally
		{
			Directory.SetCurrentDirectory(previous);
		}
	}
}
