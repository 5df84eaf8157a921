/*
 * Byte and name helpers for PDF data: a byte-pattern search, range comparison, the PDF whitespace
 * and delimiter tests that EscapeName relies on to write names with #XX escapes, the matching
 * unescape, a fill by doubling copies, and random bytes from a clock-based seed.
 */
namespace Mivoza.Pdf.Pcl
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	internal class PdfUtils
	{
		private PdfUtils()
		{
		}

		/// <summary>
		/// Returns the first index at or after startIndex where pattern occurs, or -1. The window
		/// is compared from its last byte backward, and array holds each byte's distance from the
		/// pattern's end at its last occurrence: "ab" gives a→1, b→0.
		/// </summary>
		internal static int IndexOf(byte[] data, int startIndex, byte[] pattern)
		{
			int num = 0;
			byte[] array = new byte[256];
			for (num = 0; num < pattern.Length; num++)
			{
				array[pattern[num]] = (byte)(pattern.Length - num - 1);
			}
			num = startIndex;
			while (num <= data.Length - pattern.Length)
			{
				int i = pattern.Length - 1;
				while (i >= 0 && pattern[i] == data[num + i])
				{
					i--;
				}
				if (i < 0)
				{
					return num;
				}
				// The shift is at least 1. For pattern "ab" over "aab": at 0, 'a' mismatches at
				// i=1, giving 1-2+1+1 = 1, so the match is found at 1.
				num += Math.Max(array[data[num + i]] - pattern.Length + 1 + i, 1);
			}
			return -1;
		}
		internal static bool AreEqual(byte[] first, int firstOffset, byte[] second, int secondOffset, int length)
		{
			bool result = true;
			for (int i = 0; i < length; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					result = false;
					break;
				}
			}
			return result;
		}
		internal static bool IsWhiteSpace(int c)
		{
			switch (c)
			{
			case 0:
			case 9:
			case 10:
			case 12:
			case 13:
			case 32:
				{
					return true;
				}
			}
			return false;
		}
		internal static bool IsDelimiter(int c)
		{
			// These are the codes of ( ) < > [ ] { } and /. The % sign is not among them, so
			// EscapeName checks it separately.
			return c == 40 || c == 41 || c == 60 || c == 62 || c == 91 || c == 93 || c == 123 || c == 125 || c == 47;
		}

		internal static string EscapeName(string name)
		{
			return EscapeName(name, false);
		}

		/// <summary>
		/// With hasSlash, the first character is written as '/' without a check. Characters above
		/// 127 are cast to byte, so only their low 8 bits are written.
		/// </summary>
		internal static string EscapeName(string name, bool hasSlash)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(hasSlash ? "/" : "");
			for (int i = hasSlash ? 1 : 0; i < name.Length; i++)
			{
				if (PdfUtils.IsDelimiter(name[i]) || PdfUtils.IsWhiteSpace(name[i]) || name[i] > '\u007f' || name[i] == '#' || name[i] == '%')
				{
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0:X2}", new object[]
					{
						(byte)name[i]
					});
				}
				else
				{
					stringBuilder.Append(name[i]);
				}
			}
			return stringBuilder.ToString();
		}
		internal static string UnescapeName(string name)
		{
			if (name == null)
			{
				return "";
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				if (name[i] == '#')
				{
					// Exactly two hex digits are read after '#'.
					stringBuilder.Append((char)int.Parse(name.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber));
					i += 2;
				}
				else
				{
					stringBuilder.Append(name[i]);
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// For 100 bytes: 32 are set, 32 are copied to 32-63, then 36 are copied to 64-99.
		/// </summary>
		internal static void Fill(byte[] buffer, byte value)
		{
			int num = 32;
			int num2 = 0;
			int num3 = Math.Min(num, buffer.Length);
			while (num2 < num3)
			{
				buffer[num2++] = value;
			}
			num3 = buffer.Length;
			while (num2 < num3)
			{
				System.Buffer.BlockCopy(buffer, 0, buffer, num2, Math.Min(num, num3 - num2));
				num2 += num;
				num *= 2;
			}
		}

		internal static byte[] GetRandomBytes(int length)
		{
			byte[] array = new byte[length];
			System.Random random = new System.Random((int)(System.GC.GetTotalMemory(false) + System.DateTime.Now.Ticks + System.Environment.TickCount));
			random.NextBytes(array);
			return array;
		}
	}
}
