// Stand-in for NativeShare, the device's share sheet: a plain replacement that prints the subject and
// the text that would be shared.
using System;

public class NativeShare
{
	string subject, text;

	public NativeShare SetSubject(string subject)
	{
		this.subject = subject;
		return this;
	}

	public NativeShare SetText(string text)
	{
		this.text = text;
		return this;
	}

	public void Share()
	{
		Console.WriteLine("Share sheet: " + subject + "\n" + text);
	}
}
