/*
 * Small general helpers: a list copy that keeps null as null, a lenient yes/no parser for English
 * and German words, and a size formatter in binary units. SimpleMetaData.GetBool uses the parser
 * to read back the "Yes"/"No" text that SetBool writes.
 */
using System;
using System.Collections.Generic;

namespace Galdanor
	{
	public static class GarrirenUtil
		{
		public static List <T> MakeListOrNullFromEnum <T> (this IEnumerable <T> lst)
			{
			// A null source gives null rather than an empty list, so callers can still tell
			// "absent" apart from "empty".
			if (lst == null)
				return null;
			return new List <T> (lst);
			}

		public static bool TryParseBool (string s, out bool value)
			{
			value = false;
			if (string.IsNullOrEmpty (s))
				return false;

			// The input is trimmed and lower-cased first, so " YES " and "Ja" both match; an
			// unknown word leaves value false and returns false.
			string value2 = s.Trim ().ToLower ();
			switch (value2)
				{
				case "true":// Englisch
				case "t":
				case "wahr":// Deutsch
				case "yes":
				case "y":
				case "ja":
				case "j":
				case "on":
				case "an":
				case "ein":
				case "1":
				case "activated":
				case "active":
				case "aktiviert":
				case "aktiv":
					value = true;
					return true;

				case "false":// Englisch
				case "f":
				case "falsch":// Deutsch
				case "no":
				case "n":
				case "nein":
				case "nope":
				case "off":
				case "aus":
				case "0":
				case "deactivated":
				case "inactive":
				case "deaktiviert":
				case "inaktiv":
					value = false;
					return true;

				default:
					return false;
				}
			}

		public static string FormatSize (long size, bool alsoInBytes = false)
			{
			string[] prefixes = new string[] { "KiB", "MiB", "GiB", "TiB", "PiB", "EiB", "ZiB", "YiB" };
			const long factor = 1024;
			// The largest unit is tried first, and the loop stops at the first power of 1024 that
			// size reaches. For example, 1536 reaches 1024^1 and gives 1.5, which is below 10 and
			// so is shown as "1.500 KiB".
			for (int i = prefixes.Length; i > 0; i--)
				{
				double dbl = Math.Pow (factor, i);
				if (size >= dbl)
					{
					double dbl2 = (double) size / dbl;
					string s;
					if (dbl2 >= 1000)
						s = string.Format ("{0:F0}", dbl2);
					else if (dbl2 >= 100)
						s = string.Format ("{0:F1}", dbl2);
					else if (dbl2 >= 10)
						s = string.Format ("{0:F2}", dbl2);
					else
						s = string.Format ("{0:F3}", dbl2);
					s += " " + prefixes[i - 1];
					if (alsoInBytes)
						s += string.Format (" ({0} Byte)", size);
					return s;
					}
				}
			// Sizes under 1024, and negative sizes, fall through to a plain byte count.
			return string.Format ("{0} Byte", size);
			}
		}
	}
