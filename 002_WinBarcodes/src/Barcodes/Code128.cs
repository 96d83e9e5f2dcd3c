namespace BitLaboratory.Barcodes
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Symbologies the barcode control can draw.
	/// </summary>
	public enum BarcodeTypes
	{
		/// <summary>Code 128, code set chosen from the data.</summary>
		Auto
	}

	/// <summary>
	/// Code 128 encoder: set C for runs of digits, set B for the rest.
	/// </summary>
	public static class Code128
	{
		#region Constants
		/// <summary>Bar and space widths in modules, six per symbol value 0-106; the stop symbol has seven.</summary>
		private const string Patterns =
			"212222222122222221121223121322131222122213122312132212221213221312231212112232122132122231113222" +
			"123122123221223211221132221231213212223112312131311222321122321221312212322112322211212123212321" +
			"232121111323131123131321112313132113132311211313231113231311112133112331132131113123113321133121" +
			"313121211331231131213113213311213131311123311321331121312113312311332111314111221411431111111224" +
			"111422121124121421141122141221112214112412122114122411142112142211241211221114413111241112134111" +
			"111242121142121241114212124112124211411212421112421211212141214121412121111143111341131141114113" +
			"1143114111134113111131411141313111414111312114122112142112322331112";
		private const int CodeC = 99, CodeB = 100, StartB = 104, StartC = 105, Stop = 106;
		#endregion

		#region Encoding
		/// <summary>
		/// Returns the symbol values of data: start, data, check (mod 103) and stop.
		/// </summary>
		public static List<int> Symbols(string data)
		{
			if (string.IsNullOrEmpty(data))
				throw new ArgumentException("No data to encode.");

			List<int> symbols = new List<int>();
			int set = 0;
			for (int i = 0; i < data.Length; )
			{
				int run = 0;
				while (i + run < data.Length && data[i + run] >= '0' && data[i + run] <= '9')
					run++;

				// Set C pays for a run of 4 digits at either end of the data, 6 in the middle;
				// an odd run leaves its first digit to set B.
				if (run >= (i == 0 || i + run == data.Length ? 4 : 6) || run == 2 && run == data.Length)
				{
					if (run % 2 == 1)
					{
						AddB(symbols, ref set, data[i++]);
						run--;
					}
					Switch(symbols, ref set, StartC, CodeC);
					for (; run > 0; run -= 2, i += 2)
						symbols.Add((data[i] - '0') * 10 + data[i + 1] - '0');
				}
				else
					AddB(symbols, ref set, data[i++]);
			}

			int check = symbols[0];
			for (int k = 1; k < symbols.Count; k++)
				check += symbols[k] * k;
			symbols.Add(check % 103);
			symbols.Add(Stop);
			return symbols;
		}

		/// <summary>
		/// Returns the widths of the bars and spaces, in modules, starting with a bar.
		/// </summary>
		public static string Encode(string data)
		{
			StringBuilder widths = new StringBuilder();
			foreach (int symbol in Symbols(data))
				widths.Append(Patterns, symbol * 6, symbol == Stop ? 7 : 6);
			return widths.ToString();
		}

		private static void AddB(List<int> symbols, ref int set, char c)
		{
			if (c < 32 || c > 127)
				throw new ArgumentException(string.Format("Character '{0}' (code {1}) cannot be encoded in Code 128 set B.", c, (int)c));
			Switch(symbols, ref set, StartB, CodeB);
			symbols.Add(c - 32);
		}

		private static void Switch(List<int> symbols, ref int set, int start, int code)
		{
			if (set == start)
				return;
			symbols.Add(symbols.Count == 0 ? start : code);
			set = start;
		}
		#endregion
	}
}
