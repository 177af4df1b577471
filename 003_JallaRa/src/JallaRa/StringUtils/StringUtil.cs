using System;
using System.Globalization;
using System.Text;

namespace JallaRa.StringUtils
{
	public class StringUtil
	{
		/// <summary>
		/// True when searched is found in text, ignoring case and accents ("José" finds "jose").
		/// </summary>
		public static bool ContainsIgnoreAccens(string text, string searched)
		{
			if (text == null || searched == null) return false;
			return Fold(text).Contains(Fold(searched));
		}

		private static string Fold(string value)
		{
			StringBuilder folded = new StringBuilder(value.Length);
			foreach (char c in value.Normalize(NormalizationForm.FormD))
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
					folded.Append(c);
			return folded.ToString().ToLowerInvariant();
		}
	}
}
