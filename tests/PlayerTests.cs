/*
 * Runs the console program with the first fenced block of README.md as its input, then checks the
 * captured output for errors and for that session's quick-match results.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void ThePlayerPlaysTheReadmeQuickMatchWithoutAnError()
	{
		string readme = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../README.md"));
		// Singleline lets the lazy group span lines, so it takes everything up to the first
		// closing fence.
		string session = Regex.Match(readme, "```\n(.*?)```", RegexOptions.Singleline).Groups[1].Value;
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetIn(new StringReader(session));
		Console.SetOut(output);
		// Output is restored in finally so that a failed run cannot leave later tests writing into
		// this buffer.
		try { Program.Main(); }
		finally { Console.SetOut(console); }
		string printed = output.ToString();
		Assert.DoesNotContain("error:", printed);
		Assert.Contains("team1Logo [Germany]", printed);
		Assert.Contains("time \"2\"", printed);
		Assert.Contains("goalsLabel \"3 - 1\"", printed);
		Assert.Contains("coinsEarn \"100\"", printed);
		Assert.Contains("coinsLabel \"100\"", printed);
		// Carriage returns are dropped so the ending check works with either line ending.
		Assert.EndsWith("coins: 100\n", printed.Replace("\r", ""));
	}
}
