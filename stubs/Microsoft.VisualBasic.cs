// Stand-in for the Microsoft.VisualBasic runtime, which Debian's Mono lacks: only the members SK0403 calls.
using System;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public enum CompareMethod { Binary, Text }

	public enum MsgBoxStyle { OkOnly = 0 }

	public static class Strings
	{
		// Expression from Start on, Find replaced Count times (-1: every time)
		public static string Replace(string Expression, string Find, string Replacement, int Start, int Count, CompareMethod Compare)
		{
			string str = Expression.Substring(Start - 1);
			// The text comparison here is ordinal ignore-case, whereas the real Strings.Replace
			// compares with the current culture and also ignores kana type and width.
			StringComparison cmp = Compare == CompareMethod.Text ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			StringBuilder sb = new StringBuilder();
			int intPos = 0;
			int intHit;
			while (Count != 0 && Find.Length > 0 && (intHit = str.IndexOf(Find, intPos, cmp)) >= 0)
			{
				sb.Append(str, intPos, intHit - intPos).Append(Replacement);
				intPos = intHit + Find.Length;
				Count--;
			}
			return sb.Append(str, intPos, str.Length - intPos).ToString();
		}

		public static string Format(object Expression, string Style)
		{
			IFormattable obj = Expression as IFormattable;
			return obj == null ? Convert.ToString(Expression) : obj.ToString(Style, null);
		}
	}

	public static class Interaction
	{
		public static void MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
		{
			MessageBox.Show(Convert.ToString(Prompt), Convert.ToString(Title), (MessageBoxButtons) Buttons);
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	public sealed class DesignerGeneratedAttribute : Attribute
	{
	}

	public static class Conversions
	{
		public static int ToInteger(object Value)
		{
			return Convert.ToInt32(Value);
		}

		public static long ToLong(object Value)
		{
			return Convert.ToInt64(Value);
		}

		public static string ToString(object Value)
		{
			return Convert.ToString(Value);
		}
	}
}
