/*
 * Extension methods on string that cut text around marker tokens, drop characters from either end,
 * and normalize or split line endings. SplitLines and ToCRLF both go through ToCR, which first
 * turns every line break into LF. The marker lookups use the first match and return null when a
 * marker is absent.
 */
namespace ExtensionMethods
{
    public static class StringParsingExtensions
    {
        public static string TrimInnerWhitespace(this string source)
        {
            // remove all spaces from the string.
            while (source.Contains(" "))
            {
                source = source.Replace(" ", string.Empty);
            }

            return source;
        }

        public static string Between(this string str, 
			string startMarker, string endMarker, 
			bool includeMarkersInResult = false)
        {
            int startPos = str.IndexOf(startMarker);
            if (startPos == -1) return null;

            // The end marker is searched only after the whole start marker, so "a[b]c" with "["
            // and "]" gives startPos 1 and endPos 3, and returns "b", or "[b]" when markers are
            // included.
            int endPos = str.IndexOf(endMarker, startPos + startMarker.Length);
            if (endPos == -1) return null;

            if (includeMarkersInResult)
            {
                endPos += endMarker.Length;
            }
            else
            {
                startPos += startMarker.Length;
            }

            return str.Substring(startPos, endPos - startPos);
        }

		public static string LeftOf(this string str, string searchToken,
			bool includeToken = false)
		{
			int endPos = str.IndexOf(searchToken);
			if (endPos == -1) return null;

			if (includeToken) endPos += searchToken.Length;

			return str.Substring(0, endPos);
		}

		public static string RightOf(this string str, string searchToken,
			bool includeToken = false)
		{
			int pos = str.IndexOf(searchToken);
			if (pos == -1) return null;

			if (!includeToken) pos += searchToken.Length;

			return str.Substring(pos);
		}

		public static string[] SplitLines(this string str,
			bool includeBlankLines = true, bool trimWhitespace = false)
		{
			// Normalizing first lets CR-LF, CR and LF input all split on the same character.
			string[] arr = str.ToCR().Split('\n');

			if (trimWhitespace)
			{
				for (int i = 0; i < arr.Length; i++)
				{
					arr[i] = arr[i].Trim();
				}
			}

			if (includeBlankLines) return arr;

			System.Collections.Generic.List<string> lines =
				new System.Collections.Generic.List<string>(arr.Length);
			foreach (string line in arr)
			{
				// Trimming runs before this check, so whitespace-only lines are dropped only when
				// trimWhitespace is set.
				if (line.Length > 0) lines.Add(line);
			}

			return lines.ToArray();
		}

		public static string TrimCharsLeft(this string str, int numChars)
		{
			if (numChars > str.Length) throw new System.ArgumentOutOfRangeException();

			return str.Substring(numChars);
		}

		/// <summary>
		/// Converts CR-LF and lone CR to LF
		/// </summary>
		public static string ToCR(this string str)
		{
			// CR-LF has to be replaced before lone CR, or each pair would become two LFs.
			return str.Replace("\r\n", "\n").Replace('\r', '\n');
		}

		/// <summary>
		/// Converts all newlines to the CR-LF form used on Windows
		/// </summary>
		public static string ToCRLF(this string str)
		{
			// Normalizing first keeps existing CR-LF pairs from gaining an extra CR.
			return str.ToCR().Replace("\n", "\r\n");
		}

		public static string TrimCharsRight(this string str, int numChars)
		{
			if (numChars > str.Length) throw new System.ArgumentOutOfRangeException();

			// "hello" with 2 gives Substring(0, 3), "hel"; numChars equal to the length gives an
			// empty string.
			return str.Substring(0, str.Length - numChars);
		}
	}
}
