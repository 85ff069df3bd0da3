// Stand-in for the Small Basic runtime library (Microsoft.SmallBasic.Library): only what the game calls.
using System;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
	public sealed class Primitive
	{
		private string text;

		public static implicit operator Primitive(string value) => new Primitive { text = value };

		public static implicit operator Primitive(decimal value) => value.ToString(CultureInfo.InvariantCulture);

		internal bool IsNumber(out decimal number) => decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

		public static Primitive operator +(Primitive left, Primitive right) => left.IsNumber(out var x) && right.IsNumber(out var y) ? x + y : left.text + right.text;

		public static Primitive operator -(Primitive left, Primitive right)
		{
			left.IsNumber(out var x);
			right.IsNumber(out var y);
			return x - y;
		}

		private static bool Same(Primitive left, Primitive right) => left.IsNumber(out var x) && right.IsNumber(out var y) ? x == y : left.text == right.text;

		private static Primitive Truth(bool value) => value ? "True" : "False";

		public static Primitive operator ==(Primitive left, Primitive right) => Truth(Same(left, right));

		public static Primitive operator !=(Primitive left, Primitive right) => Truth(!Same(left, right));

		public static Primitive op_And(Primitive left, Primitive right) => Truth(ConvertToBoolean(left) && ConvertToBoolean(right));

		public static Primitive op_Or(Primitive left, Primitive right) => Truth(ConvertToBoolean(left) || ConvertToBoolean(right));

		public static bool ConvertToBoolean(Primitive value) => value.text == "True";

		public override string ToString() => text;
	}

	public static class Math
	{
		public static Primitive GetRandomNumber(Primitive maxNumber)
		{
			maxNumber.IsNumber(out var max);
			return Random.Shared.Next(1, (int)max + 1);
		}
	}

	public static class TextWindow
	{
		private static bool used;

		public static Primitive Title
		{
			set { Console.Title = value.ToString(); }
		}

		public static Primitive ForegroundColor
		{
			set { Colour(38, value); }
		}

		public static Primitive BackgroundColor
		{
			set { Colour(48, value); }
		}

		/// <summary>
		/// Here a colour name is looked up among System.Drawing named colours and written as a
		/// 24-bit ANSI escape, and an unknown name is silently ignored; Small Basic itself sets the
		/// console's own colour instead.
		/// </summary>
		private static void Colour(int layer, Primitive name)
		{
			var colour = System.Drawing.Color.FromName(name.ToString());
			if (colour.IsKnownColor)
			{
				Console.Write($"\x1b[{layer};2;{colour.R};{colour.G};{colour.B}m");
			}
		}

		public static void Write(Primitive data)
		{
			used = true;
			Console.Write(data);
		}

		public static void WriteLine(Primitive data)
		{
			used = true;
			Console.WriteLine(data);
		}

		public static Primitive Read()
		{
			used = true;
			return Console.ReadLine();
		}

		public static void PauseIfVisible()
		{
			if (used)
			{
				Console.Write("Press any key to continue...");
				if (Console.IsInputRedirected)
				{
					Console.Read();
				}
				else
				{
					Console.ReadKey(true);
				}
			}
		}
	}

	namespace Internal
	{
		public static class SmallBasicApplication
		{
			public static void BeginProgram()
			{
			}

			public static void EndProgram() => Console.Write("\x1b[0m");
		}
	}
}
