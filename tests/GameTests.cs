/*
 * Runs the built game as a child process through dotnet and checks the transcript it prints. Play
 * answers each prompt ending in ": " with the next move and copies the typed line into the same
 * transcript. It then closes input and reads the rest of the output. The move "=" is replaced by
 * the correct sum of the problem on screen.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
	static string Play(params string[] moves)
	{
		var game = Process.Start(new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "SimpleMathGame.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
		var screen = "";
		foreach (var move in moves)
		{
			do
			{
				var c = game.StandardOutput.Read();
				// Fails instead of looping forever if the game ends before printing the next
				// prompt.
				Assert.NotEqual(-1, c);
				screen += (char)c;
			}
			while (!screen.EndsWith(": "));
			// For a screen ending "What's 3 + 4 ?: ", group 1 is "3 + 4", so "7" is typed.
			var typed = move == "=" ? Sum(Regex.Match(screen, @"What's ([^?]+) \?: $").Groups[1].Value).ToString() : move;
			game.StandardInput.WriteLine(typed);
			screen += typed + "\n";
		}
		game.StandardInput.Close();
		screen += game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return screen;
	}

	/// <summary>
	/// Splits on " + " and adds the parts, so "12 + 5" gives 17.
	/// </summary>
	static int Sum(string problem) => problem.Split(" + ").Sum(int.Parse);

	[Theory]
	[InlineData("1", "=", 1, 0, 5)]
	[InlineData("1", "0", 0, 1, -1)]
	[InlineData("2", "=", 1, 0, 10)]
	[InlineData("2", "0", 0, 1, -10)]
	[InlineData("3", "=", 1, 0, 25)]
	[InlineData("3", "0", 0, 1, -25)]
	public void LevelIsScored(string level, string answer, int wins, int losses, int score)
	{
		var screen = Play(level, answer, "Exit");
		// Group 1 captures the problem, and group 2 captures the reply line printed right after
		// the typed answer.
		var problem = Regex.Match(screen, @"What's ([^?]+) \?: \d+\n(.*)\n");
		Assert.Equal(answer == "=" ? "Correct!!" : "Not Quite.  It's " + Sum(problem.Groups[1].Value), problem.Groups[2].Value);
		Assert.Contains($"Wins:   {wins}\nLosses: {losses}\nScore:  {score}\n", screen);
	}

	[Fact]
	public void MenuRefusesOthersAndExitShowsRoundsAddedUp()
	{
		// The empty line and "4" are both refused before level 1 is taken, which gives the two
		// refusals counted below.
		var screen = Play("", "4", "1", "=", "2", "0", "exit");
		Assert.StartsWith("Can you get these problems right?\nPick a Difficulty", screen);
		Assert.Equal(2, Regex.Matches(screen, "Has to be 1, 2, or 3").Count);
		Assert.Contains("\x1b[38;2;75;0;130m\x1b[48;2;255;215;0mThis is how you did: \nWins:   1\nLosses: 1\nScore:  -5\n", screen);
		Assert.EndsWith("See you next time\nPress any key to continue...\x1b[0m", screen);
	}
}
