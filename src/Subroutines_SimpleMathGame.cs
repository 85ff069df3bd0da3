using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
	/// <summary>
	/// Running count of correct answers; set to zero in _Main and read by leaderboard.
	/// </summary>
	private static Primitive wins;

	private static Primitive losses;

	/// <summary>
	/// Running total that rises on correct answers and falls on wrong ones, so it can go negative.
	/// </summary>
	private static Primitive score;

	/// <summary>
	/// The menu reply, read again by gamestart to choose which problem to pose.
	/// </summary>
	private static Primitive difficulty;

	private static Primitive num1;

	private static Primitive num2;

	private static Primitive answer;

	/// <summary>
	/// Only used by level 3, which adds three numbers.
	/// </summary>
	private static Primitive num3;

	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		TextWindow.Title = "Math problems";
		TextWindow.WriteLine("Can you get these problems right?");
		wins = 0;
		losses = 0;
		score = 0;
		mainmenu();
		TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}

	/// <summary>
	/// mainmenu and gamestart call each other, so each round nests one more call, and the chain
	/// unwinds only once Exit is chosen.
	/// </summary>
	internal static void mainmenu()
	{
		while (true)
		{
			TextWindow.Write("Pick a Difficulty (1, 2, 3) or type 'Exit': ");
			difficulty = TextWindow.Read();
			// The loop ends only on 1, 2, 3, "Exit" or "exit". Any other reply prints the hint and
			// asks again.
			if (!Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.op_And(difficulty != 1, difficulty != 2), difficulty != 3), Primitive.op_And(difficulty != "Exit", difficulty != "exit"))))
			{
				break;
			}
			TextWindow.WriteLine("Has to be 1, 2, or 3");
		}
		// A reply that is neither Exit spelling must be 1, 2 or 3 here, so gamestart always finds
		// a level.
		if (Primitive.ConvertToBoolean(Primitive.op_Or(difficulty == "Exit", difficulty == "exit")))
		{
			leaderboard();
			TextWindow.WriteLine("See you next time");
		}
		else
		{
			gamestart();
		}
	}

	/// <summary>
	/// Only one of the three blocks matches. Level 1 scores +5/−1, level 2 ±10 and level 3 ±25, so
	/// a level 3 win and a level 1 loss give 24.
	/// </summary>
	internal static void gamestart()
	{
		if (Primitive.ConvertToBoolean(difficulty == 1))
		{
			num1 = Math.GetRandomNumber(9);
			num2 = Math.GetRandomNumber(9);
			TextWindow.Write("What's " + num1 + " + " + num2 + " ?: ");
			answer = TextWindow.Read();
			if (Primitive.ConvertToBoolean(answer == num1 + num2))
			{
				TextWindow.WriteLine("Correct!!");
				wins += 1;
				score += 5;
			}
			else
			{
				TextWindow.WriteLine("Not Quite.  It's " + (num1 + num2));
				losses += 1;
				score -= 1;
			}
		}
		if (Primitive.ConvertToBoolean(difficulty == 2))
		{
			num1 = Math.GetRandomNumber(20);
			num2 = Math.GetRandomNumber(20);
			TextWindow.Write("What's " + num1 + " + " + num2 + " ?: ");
			answer = TextWindow.Read();
			if (Primitive.ConvertToBoolean(answer == num1 + num2))
			{
				TextWindow.WriteLine("Correct!!");
				wins += 1;
				score += 10;
			}
			else
			{
				TextWindow.WriteLine("Not Quite.  It's " + (num1 + num2));
				losses += 1;
				score -= 10;
			}
		}
		if (Primitive.ConvertToBoolean(difficulty == 3))
		{
			// GetRandomNumber returns 1 up to its argument, so level 3 sums range from 3 to 100.
			num1 = Math.GetRandomNumber(33);
			num2 = Math.GetRandomNumber(34);
			num3 = Math.GetRandomNumber(33);
			TextWindow.Write("What's " + num1 + " + " + num2 + " + " + num3 + " ?: ");
			answer = TextWindow.Read();
			if (Primitive.ConvertToBoolean(answer == num1 + num2 + num3))
			{
				TextWindow.WriteLine("Correct!!");
				wins += 1;
				score += 25;
			}
			else
			{
				TextWindow.WriteLine("Not Quite.  It's " + (num1 + num2 + num3));
				losses += 1;
				score -= 25;
			}
		}
		mainmenu();
	}

	internal static void leaderboard()
	{
		TextWindow.WriteLine("");
		TextWindow.WriteLine("");
		// The colours are never reset, so the goodbye line printed after this also uses them.
		TextWindow.ForegroundColor = "Indigo";
		TextWindow.BackgroundColor = "Gold";
		TextWindow.WriteLine("This is how you did: ");
		TextWindow.WriteLine("Wins:   " + wins);
		TextWindow.WriteLine("Losses: " + losses);
		TextWindow.WriteLine("Score:  " + score);
		TextWindow.WriteLine("");
		TextWindow.WriteLine("");
	}
}
