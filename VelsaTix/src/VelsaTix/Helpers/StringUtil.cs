/*
 * Stateless string helpers, each used on its own: a SHA1 hex digest, Levenshtein edit distance,
 * digit-to-letter mapping for a font, 16-character card grouping, query-string parsing, and base64
 * gzip decoding to text or bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace VelsaTix.Helpers
{
	internal static class StringUtil
	{
		/// <summary>
		/// Creates a hash code for the input string using SHA1 and returns it as a hexidecimal encoded string.
		/// </summary>
		public static string hashString(string raw)
		{
			// Get the raw bytes of the plain text.
			using (SHA1 sha1 = SHA1.Create())
			{
				// Compute the new hash code and return it as a hexidecimal string.
				byte[] rawBytes = Encoding.UTF8.GetBytes(raw);
				// The input is encoded as UTF-8 first, and the 20-byte SHA1 digest becomes 40
				// lowercase hex characters.
				return HexStringFromBytes(sha1.ComputeHash(rawBytes));
			}
		}

		private static string HexStringFromBytes(byte[] bytes)
		{
			var sb = new StringBuilder();
			foreach (byte b in bytes)
			{
				// "x2" pads to two lowercase digits, so byte 10 becomes "0a" and every byte adds
				// exactly two characters.
				var hex = b.ToString("x2");
				sb.Append(hex);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Compute the distance between two strings.
		/// </summary>
		public static int ComputeLevenshteinDistance(string s, string t)
		{
			// If either string is null or empty, the distance is just the other string's length;
			// for example, ("", "abc") gives 3.
			if (string.IsNullOrEmpty(s))
			{
				if (string.IsNullOrEmpty(t))
					return 0;
				return t.Length;
			}

			if (string.IsNullOrEmpty(t))
			{
				return s.Length;
			}

			int n = s.Length;
			int m = t.Length;
			// d[i, j] holds the distance between the first i characters of s and the first j
			// characters of t.
			int[,] d = new int[n + 1, m + 1];

			// initialize the top and left of the table to 0, 1, 2, ...
			for (int i = 0; i <= n; d[i, 0] = i++);
			for (int j = 1; j <= m; d[0, j] = j++);

			for (int i = 1; i <= n; i++)
			{
				for (int j = 1; j <= m; j++)
				{
					int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
					int min1 = d[i - 1, j] + 1;
					int min2 = d[i, j - 1] + 1;
					int min3 = d[i - 1, j - 1] + cost;
					// Each cell takes the cheapest of a deletion, an insertion, or a substitution,
					// which is free when the characters match. For "kitten" and "sitting" the
					// final cell is 3.
					d[i, j] = Math.Min(Math.Min(min1, min2), min3);
				}
			}
			return d[n, m];
		}

		/// <summary>
		/// Maps digits 1–9 to a–i and 0 to j, one digit per Replace. The replacements are letters,
		/// so no output is replaced again, but letters a–j already in the input look the same as
		/// mapped digits.
		/// </summary>
		public static string FixNumberForFont(string s)
		{
			s = s.Replace('1', 'a'); // "one" in the font.
			s = s.Replace('2', 'b');
			s = s.Replace('3', 'c');
			s = s.Replace('4', 'd');
			s = s.Replace('5', 'e');
			s = s.Replace('6', 'f');
			s = s.Replace('7', 'g');
			s = s.Replace('8', 'h');
			s = s.Replace('9', 'i');
			s = s.Replace('0', 'j'); // "ten" in the font.
			return s;
		}

		public static string FormatCardNumber(string cardNumber)
		{
			// Only exactly 16 characters are grouped, so "1234567812345678" becomes "1234 5678
			// 1234 5678". Any other length is returned unchanged.
			if (cardNumber.Length == 16)
			{
				return cardNumber.Substring(0, 4) + " " + cardNumber.Substring(4, 4) + " " + cardNumber.Substring(8, 4) + " " + cardNumber.Substring(12);
			}
			return cardNumber;
		}

		public static Dictionary<string, string> ParseQueryString(string querystring)
		{
			var dic = new Dictionary<string, string>();
			// A string of length 0 or 1, such as "?", yields an empty map. Only pieces that split
			// into exactly two parts are kept, so "a=1&b&c=2=3" gives only a=1. A repeated key
			// keeps its last value, and no URL decoding is applied.
			if (querystring.Length > 1)
			{
				if (querystring[0] == '?')
					querystring = querystring.Substring(1);
				foreach (var s in querystring.Split('&'))
				{
					var d = s.Split('=');
					if (d.Length == 2)
						dic[d[0]] = d[1];
				}
			}
			return dic;
		}

		/// <summary>
		/// Expects base64 text of gzip data and returns the decompressed bytes read as UTF-8.
		/// Invalid base64, non-gzip data or any other error returns null, the same as null input.
		/// </summary>
		public static string Decompress(string text)
		{
			if (text == null)
				return null;
			try
			{
				byte[] decodedBytes = Convert.FromBase64String(text);
				string decodedText = null;
				using (MemoryStream from = new MemoryStream(decodedBytes))
				using (MemoryStream to = new MemoryStream())
				{
					using (var gzip = new GZipStream(from, CompressionMode.Decompress))
					{
						gzip.CopyTo(to);
					}
					decodedText = System.Text.Encoding.UTF8.GetString(to.ToArray());
				}
				return decodedText;
			}
			catch (Exception e)
			{
			}
			return null;
		}

		/// <summary>
		/// Same decoding and null handling as Decompress, but returns the raw decompressed bytes
		/// instead of text.
		/// </summary>
		public static byte[] DecompressBytes(string text)
		{
			if (text == null)
				return null;
			try
			{
				byte[] decodedBytes = Convert.FromBase64String(text);
				byte[] output = null;
				using (MemoryStream from = new MemoryStream(decodedBytes))
				using (MemoryStream to = new MemoryStream())
				{
					using (var gzip = new GZipStream(from, CompressionMode.Decompress))
					{
						gzip.CopyTo(to);
					}
					output = to.ToArray();
				}
				return output;
			}
			catch (Exception e)
			{
			}
			return null;
		}
	}
}
