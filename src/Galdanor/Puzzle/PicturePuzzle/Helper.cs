/*
 * Shared drawing and formatting helpers for the picture puzzle. ToReadableString turns a duration
 * into German text of at most a given number of units, and it rounds on the last unit shown.
 * JoinBitmaps stacks two bitmaps onto a new canvas, and the static BitmapJoinMethod setting
 * chooses among three interchangeable ways to do it. AlignPositionToGrid snaps coordinates to
 * 16-pixel steps within a fixed range.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Globalization;

namespace Galdanor.Puzzle.PicturePuzzle
	{
	static class Helper
		{
		#region FormatTimeSpan
		static bool AppendPart (ref string text,
			ref long value,
			long factor,
			bool mayBeLastItem,
			string singleName,
			string multiName)
			{
			// Splits value into whole units of factor plus a remainder, which is written back so
			// the caller can pass it on to the next smaller unit.
			long count = value / factor;
			value = value - count * factor;

			// When this is the last unit allowed, the remainder is rounded rather than dropped,
			// and this can also turn a zero count into 1. For example, 90 minutes against a factor
			// of one hour gives count 1 with 30 minutes left, which reaches the half-hour mark, so
			// the result is "2 Stunden".
			if (mayBeLastItem && factor > 1 && value >= factor / 2)
				{
				count++;
				value = 0;
				text += count.ToString (CultureInfo.CurrentCulture) + " " + (count == 1 ? singleName : multiName);
				return true;
				}

			// A zero count adds nothing and returns false, so empty units do not use up a
			// component slot.
			if (count < 1)
				return false;
			text += count.ToString (CultureInfo.CurrentCulture) + " " + (count == 1 ? singleName : multiName);
			// A trailing space separates this unit from the next one; the final unit gets none,
			// and the caller trims the other exit paths.
			if (!mayBeLastItem)
				text += " ";
			return true;
			}

		public static string ToReadableString (TimeSpan span)
			{
			return ToReadableString (span, false, 3);
			}

		/// <summary>
		/// Units run from days down to seconds or milliseconds, and counter tracks how many have
		/// been written. For example, with 3 components, 1 d 2 h 3 min 40 s gives "1 Tag 2 Stunden
		/// " and then the minutes round 3 min 40 s up to "4 Minuten".
		/// </summary>
		public static string ToReadableString (TimeSpan span, bool inclMilliseconds, int maxComponents)
			{
			if (maxComponents < 1)
				maxComponents = 1;
			string result = "";
			int counter = 0;
			long ms = (long) span.TotalMilliseconds;
			bool mayBeLastItem = counter + 1 == maxComponents;
			if (AppendPart (ref result, ref ms, 24 * 60 * 60 * 1000, mayBeLastItem, "Tag", "Tage"))
				{
				counter++;
				if (mayBeLastItem)
					return result;
				}
			mayBeLastItem = counter + 1 == maxComponents;
			if (AppendPart (ref result, ref ms, 60 * 60 * 1000, mayBeLastItem, "Stunde", "Stunden"))
				{
				counter++;
				if (mayBeLastItem)
					return result;
				}
			mayBeLastItem = counter + 1 == maxComponents;
			if (AppendPart (ref result, ref ms, 60 * 1000, mayBeLastItem, "Minute", "Minuten"))
				{
				counter++;
				if (mayBeLastItem)
					return result;
				}
			// Without milliseconds the seconds are always the last unit, so any leftover
			// milliseconds round the seconds instead of being lost.
			mayBeLastItem = counter + 1 == maxComponents || !inclMilliseconds;
			if (AppendPart (ref result, ref ms, 1000, mayBeLastItem, "Sekunde", "Sekunden"))
				{
				counter++;
				if (mayBeLastItem)
					return result;
				}
			if (!inclMilliseconds)
				return result.Length > 0 ? result.TrimEnd () : "0 Sekunden";
			mayBeLastItem = true;
			if (AppendPart (ref result, ref ms,  1, mayBeLastItem, "Millisekunde", "Millisekunden"))
				{
				counter++;
				if (mayBeLastItem)
					return result;
				}
			return result.Length > 0 ? result.TrimEnd () : "0 Millisekunden";
			}

		static void ExpectSameString (string s1, string s2)
			{
			}

		public static void Test_ToReadableString ()
			{
			}
		#endregion

		public static void DrawCenteredString (Graphics g, int x, int y, string text, Font font, Brush brush)
			{
			// The text's measured box is centered on (x, y).
			SizeF size = g.MeasureString (text, font);
			g.DrawString (text, font, brush, x - size.Width / 2f, y - size.Height / 2f);
			}

		public static void DrawFrontMiddledString (Graphics g, int x, int y, string text, Font font, Brush brush)
			{
			SizeF size = g.MeasureString (text, font);
			// The left edge stays at x and only the vertical position is centered on y.
			g.DrawString (text, font, brush, x, y - size.Height / 2f);
			}

		public static void MakeSortedOrder (ref int x1, ref int x2)
			{
			if (x1 > x2)
				{
				int xh = x1;
				x1 = x2;
				x2 = xh;
				}
			}

		#region JoinBitmaps-Alternativen
		static public Bitmap JoinBitmaps_UsingGraphics_V1 (int xs, int ys, Bitmap bmp1, int xp1, int yp1, Bitmap bmp2, int xp2, int yp2)
			{
			Bitmap newBitmap = new Bitmap (xs, ys);

			using (Graphics g = Graphics.FromImage (newBitmap))
				{
				// bmp2 is drawn after bmp1, so where they overlap it lies on top, with alpha
				// blending as usual.
				g.DrawImageUnscaled (bmp1, xp1, yp1);
				g.DrawImageUnscaled (bmp2, xp2, yp2);
				}

			return newBitmap;
			}

		static public Bitmap JoinBitmaps_UsingGraphics_V2 (int xs, int ys, Bitmap bmp1, int xp1, int yp1, Bitmap bmp2, int xp2, int yp2)
			{
			int bmp1_xs = bmp1.Width;
			int bmp1_ys = bmp1.Height;

			int bmp2_xs = bmp2.Width;
			int bmp2_ys = bmp2.Height;

			Bitmap newBitmap = new Bitmap (xs, ys);

			using (Graphics g = Graphics.FromImage (newBitmap))
				{
				// The destination rectangle fixes the drawn size to each bitmap's own pixel width
				// and height.
				g.DrawImage (bmp1, new Rectangle (xp1, yp1, bmp1_xs, bmp1_ys));
				g.DrawImage (bmp2, new Rectangle (xp2, yp2, bmp2_xs, bmp2_ys));
				}

			return newBitmap;
			}

		internal static int[] GetBitmapData (Bitmap bmp, out int intPerRow)
			{
			BitmapData lock1 = bmp.LockBits (
							  new Rectangle (0, 0, bmp.Width, bmp.Height),
							  ImageLockMode.ReadOnly,
							  PixelFormat.Format32bppArgb);

			// The stride can be negative for bottom-up bitmaps, so its absolute value divided by 4
			// bytes per ARGB pixel gives the ints per row, row padding included.
			intPerRow = Math.Max (lock1.Stride, -lock1.Stride)
										/ 4;

			int intCount = intPerRow * bmp.Height;
			int[] dataForCopy = new int[intCount];

			Marshal.Copy (lock1.Scan0, dataForCopy, 0, intCount);

			bmp.UnlockBits (lock1);

			return dataForCopy;
			}

		/// <summary>
		/// Both sources are copied into an int buffer that uses the target's row stride and is then
		/// written to the new bitmap in one block. Pixels that no source covers stay 0, which is
		/// fully transparent.
		/// </summary>
		static public Bitmap JoinBitmaps_UsingLock (int xs, int ys, Bitmap bmp1, int xp1, int yp1, Bitmap bmp2, int xp2, int yp2)
			{
			int bmp1_intPerRow;
			int[] data1 = GetBitmapData (bmp1, out bmp1_intPerRow);
				
			int bmp2_intPerRow;
			int[] data2 = GetBitmapData (bmp2, out bmp2_intPerRow);

			Bitmap newBitmap = new Bitmap (xs, ys);
			BitmapData lockNew = newBitmap.LockBits (
								  new Rectangle (0, 0, xs, ys),
								  ImageLockMode.WriteOnly,
								  PixelFormat.Format32bppArgb);

			int newBitmapIntPerRow = Math.Max (lockNew.Stride, -lockNew.Stride)
																					/ 4;
			int newIntCount = newBitmapIntPerRow * ys;
			int[] data = new int[newIntCount];

			CopyImageData (data1, bmp1.Width, bmp1.Height, bmp1_intPerRow, data, newBitmapIntPerRow, xp1, yp1);
			CopyImageData (data2, bmp2.Width, bmp2.Height, bmp2_intPerRow, data, newBitmapIntPerRow, xp2, yp2);

			Marshal.Copy (data, 0, lockNew.Scan0, newIntCount);

			newBitmap.UnlockBits (lockNew);

			return newBitmap;
			}

		private static void CopyImageData (
				int[] dataFrom,
				int xsFrom, int ysFrom, int intPerRowFrom,
				int[] dataTo, int intPerRowTo,
				int xp, int yp)
			{
			int indFrom = 0;
			// Positions are used as given with no clipping, so each source rectangle has to fit
			// inside the target buffer.
			int indTo = xp + yp * intPerRowTo;
			for (int y = 0; y < ysFrom; y++)
				{
				int indFromLoop = indFrom;
				int indToLoop = indTo;
				for (int x = 0; x < xsFrom; x++)
					{
					// Eigentlich sollte es ausreichen den Alpha-Kanal zu prüfen,
					// sonst kann man nicht einmal durchscheinend definieren,
					// will man das aber, muss man einen eigenen Transparenz-Wert wählen
					// und drawImageUnscaled kann man dann bei JoinBitmaps nicht mehr benutzen.
					int pixel = dataFrom[indFromLoop++];
					// Only pixels with a nonzero alpha are copied, and they are copied without
					// blending; fully transparent pixels leave the pixel below unchanged, as bmp1
					// does under bmp2.
					if ((pixel & 0xff000000) != 0)
						dataTo[indToLoop] = pixel;
					indToLoop++;
					}
				indFrom += intPerRowFrom;
				indTo += intPerRowTo;
				}
			}
		#endregion

		#region JoinBitmaps_Setting
		static int s_BitmapJoinMethod = 0;

		public static int BitmapJoinMethod
			{
			get { return s_BitmapJoinMethod; }
			set { s_BitmapJoinMethod = value; }
			}
		#endregion

		public static Bitmap JoinBitmaps (int xs, int ys, Bitmap bmp1, int xp1, int yp1, Bitmap bmp2, int xp2, int yp2)
			{
			// A value of 1 or 2 selects the other variants; 0 and any other value fall back to the
			// Graphics version.
			switch (s_BitmapJoinMethod)
				{
				default:
					return JoinBitmaps_UsingGraphics_V1 (xs, ys, bmp1, xp1, yp1, bmp2, xp2, yp2);
				case 1:
					return JoinBitmaps_UsingGraphics_V2 (xs, ys, bmp1, xp1, yp1, bmp2, xp2, yp2);
				case 2:
					return JoinBitmaps_UsingLock (xs, ys, bmp1, xp1, yp1, bmp2, xp2, yp2);
				}
			}

		public static int AlignPositionToGrid (int pos)
			{
			// Rounds to the nearest multiple of 16, with exact halves going downward because the
			// shift floors: 9 gives 16, 8 gives 0, and -8 gives -16. The result is then clamped to
			// ±40960.
			pos = ((pos + 7) >> 4) << 4;

			if (pos < -40 * 1024)
				pos = -40 * 1024;

			if (pos > 40 * 1024)
				pos = 40 * 1024;

			return pos;
			}

		public static Point AlignPositionToGrid (Point pos)
			{
			return new Point (AlignPositionToGrid (pos.X), AlignPositionToGrid (pos.Y));
			}
		}
	}
