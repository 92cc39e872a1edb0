/*
 * Provides extension helpers used across the program: clamping and range tests for numbers, bit
 * access in integers, substring and case-insensitive string helpers, keyboard and NumericUpDown
 * checks, error reporting through a message box, random choice from lists, joining, splitting and
 * sorting string lists, and bounded stream copies. The only shared state is one lazily created
 * Random, which Choose uses when no generator is passed. Several helpers build on each other:
 * SafeSetValue clamps through the decimal ToLimit, and the shorter ReportError overloads forward
 * into the ones that combine GetFullMessage with a caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace Galdanor
{
    public static class Framework_Extensions
    {
        #region fields

        /// <summary>
        /// Shared generator behind the Random property; it stays null until first read.
        /// </summary>
        private static Random m_Random;

        #endregion

        #region properties

        /// <summary>
        /// Creates the generator on first access and hands the same instance back afterwards, so
        /// repeated Choose calls draw from one sequence instead of reseeding each time.
        /// </summary>
        public static Random Random
        {
            get
            {
                if (m_Random == null)
                {
                    m_Random = new Random();
                }
                return m_Random;
            }
        }

        #endregion

        #region integer operations

        /// <summary>
        /// If this integer is outside its limits, then this function will
        /// assign the limits as value, return a copy of the value.
        /// </summary>
        public static int ToLimit(this int i, int min, int max)
        {
            // An inverted range is rejected here, so the clamps below can assume min <= max.
            // Example: 15.ToLimit(0, 10) gives 10, -3 gives 0 and 7 stays 7.
            if (min > max)
            {
                throw new ArgumentException("Min must be less or equal max.");
            }
            if (i < min)
            {
                return min;
            }
            if (i > max)
            {
                return max;
            }
            return i;
        }

        /// <summary>
        /// If this integer is outside its limits, then this function will
        /// bounce it to the lower limit, return a copy of the adjusted value.
        /// </summary>
        public static int ToLimitBounceLower(this int i, int min, int max)
        {
            // Unlike ToLimit, an inverted range does not throw: every input then yields min.
            // Example: ToLimitBounceLower(x, 10, 5) returns 10 for any x.
            if (min > max)
            {
                return min;
            }
            if (i < min)
            {
                return min;
            }
            if (i > max)
            {
                return max;
            }
            return i;
        }

        /// <summary>
        /// Same clamp as the int version for long values; an inverted range throws
        /// ArgumentException.
        /// </summary>
        public static long ToLimit(this long i, long min, long max)
        {
            if (min > max)
            {
                throw new ArgumentException("Min must be less or equal max.");
            }
            if (i < min)
            {
                return min;
            }
            if (i > max)
            {
                return max;
            }
            return i;
        }
        /// <summary>
        /// Long variant: an inverted range returns min instead of throwing.
        /// </summary>
        public static long ToLimitBounceLower(this long i, long min, long max)
        {
            if (min > max)
            {
                return min;
            }
            if (i < min)
            {
                return min;
            }
            if (i > max)
            {
                return max;
            }
            return i;
        }
        
        /// <summary>
        /// Double clamp; an inverted range throws.
        /// </summary>
        public static double ToLimit(this double d, double min, double max)
        {
            if (min > max)
            {
                throw new ArgumentException("Min must be less or equal max.");
            }
            // Both comparisons are false for NaN, so a NaN input comes back unchanged instead of
            // being clamped.
            if (d < min)
            {
                return min;
            }
            if (d > max)
            {
                return max;
            }
            return d;
        }

        /// <summary>
        /// Double variant that returns min for an inverted range; NaN passes through unchanged, as
        /// in ToLimit.
        /// </summary>
        public static double ToLimitBounceLower(this double d, double min, double max)
        {
            if (min > max)
            {
                return min;
            }
            if (d < min)
            {
                return min;
            }
            if (d > max)
            {
                return max;
            }
            return d;
        }

        /// <summary>
        /// Both bounds are inclusive; an inverted range makes the result false for every value.
        /// </summary>
        public static bool IsInLimit(this int i, int min, int max)
        {
            return i >= min && i <= max;
        }

        /// <summary>
        /// Inclusive on both ends; NaN always yields false.
        /// </summary>
        public static bool IsInLimit(this double d, double min, double max)
        {
            return d >= min && d <= max;
        }
        
        /// <summary>
        /// Both values are passed by ref, so the caller's variables are exchanged in place. The
        /// extension receiver must therefore be a variable, not a literal.
        /// </summary>
        public static void Swap(ref this int i, ref int other)
        {
            int temp = other;
            other = i;
            i = temp;
        }
        
        /// <summary>
        /// Gets a flag in the integer. The bits are counted beginning with 0.
        /// </summary>
        public static bool GetBit(this int i, int bit)
        {
            // C# masks an int shift count to its low five bits, so bit 32 tests the same bit as
            // bit 0. Example: 6.GetBit(1) is true and 6.GetBit(0) is false.
            int mask = 1 << bit;
            return (i & mask) != 0;
        }

        /// <summary>
        /// Gets or sets a flag in the integer. The bits are counted beginning with 0.
        /// </summary>
        /// <returns>The integer orred with the bit to set or anded with the inverted bit to unset</returns>
        public static int SetBit(this int i, int bit, bool value)
        {
            // The value is modified on a local copy and returned; the caller must assign the
            // result. Example: 5.SetBit(1, true) gives 7 and 7.SetBit(0, false) gives 6. Setting
            // bit 31 makes the result negative.
            int mask = 1 << bit;
            if (value)
            {
                i |= mask;
            }
            else
            {
                i &= ~mask;
            }
            return i;
        }

        /// <summary>
        /// Gets a flag in the integer. The bits are counted beginning with 0.
        /// </summary>
        public static bool GetBit(this long i, int bit)
        {
            // 1L keeps the shift in 64 bits; the count is masked to its low six bits, so bit 64 is
            // bit 0.
            long mask = 1L << bit;
            return (i & mask) != 0;
        }

        /// <summary>
        /// Gets or sets a flag in the integer. The bits are counted beginning with 0.
        /// </summary>
        /// <returns>The integer orred with the bit to set or anded with the inverted bit to unset</returns>
        public static long SetBit(this long i, int bit, bool value)
        {
            // Returns the changed copy, like the int version. Setting bit 63 produces a negative
            // long.
            long mask = 1L << bit;
            if (value)
            {
                i |= mask;
            }
            else
            {
                i &= ~mask;
            }
            return i;
        }
        #endregion

        #region decimal operations

        /// <summary>
        /// Decimal clamp; SafeSetValue depends on it, and an inverted range throws.
        /// </summary>
        public static decimal ToLimit(this decimal d, decimal min, decimal max)
        {
            if (min > max)
            {
                throw new ArgumentException("Min must be less or equal max.");
            }
            if (d < min)
            {
                return min;
            }
            if (d > max)
            {
                return max;
            }
            return d;
        }
        /// <summary>
        /// Decimal variant that yields min for an inverted range.
        /// </summary>
        public static decimal ToLimitBounceLower(this decimal d, decimal min, decimal max)
        {
            if (min > max)
            {
                return min;
            }
            if (d < min)
            {
                return min;
            }
            if (d > max)
            {
                return max;
            }
            return d;
        }
        /// <summary>
        /// Inclusive range test for decimals.
        /// </summary>
        public static bool IsInLimit(this decimal d, decimal min, decimal max)
        {
            return d >= min && d <= max;
        }

        #endregion

        #region string operators

        /// <summary>
        /// A count at or above the length returns the whole string. A negative count reaches
        /// Substring, which throws ArgumentOutOfRangeException.
        /// </summary>
        public static string Left(this string s, int count)
        {
            if (s == null)
            {
                throw new NullReferenceException();
            }
            if (s.Length <= count)
            {
                return s;
            }
            return s.Substring(0, count);
        }

        /// <summary>
        /// Takes the last count characters. Example: "abcdef".Right(2) has le = 6 and takes
        /// Substring(4, 2), which is "ef".
        /// </summary>
        public static string Right(this string s, int count)
        {
            if (s == null)
            {
                throw new NullReferenceException();
            }
            int le = s.Length;
            if (le <= count)
            {
                return s;
            }
            return s.Substring(le - count, count);
        }

        /// <summary>
        /// Drops the first count characters. Example: "abcdef".RemoveLeft(2) is "cdef", and a count
        /// of 6 or more gives an empty string.
        /// </summary>
        public static string RemoveLeft(this string s, int count)
        {
            if (s == null)
            {
                throw new NullReferenceException();
            }
            int le = s.Length;
            if (le <= count)
            {
                return String.Empty;
            }
            return s.Substring(count, le - count);
        }
        /// <summary>
        /// Drops the last count characters. Example: "abcdef".RemoveRight(2) is Substring(0, 4),
        /// which is "abcd".
        /// </summary>
        public static string RemoveRight(this string s, int count)
        {
            if (s == null)
            {
                throw new NullReferenceException();
            }
            int le = s.Length;
            if (le <= count)
            {
                return String.Empty;
            }
            return s.Substring(0, le - count);
        }

        /// <summary>
        /// Case-insensitive equality under the current culture. String.Compare treats two nulls as
        /// equal and null as unequal to any string, so a null receiver does not throw.
        /// </summary>
        public static bool SameIgnoreCase(this string s1, string s2)
        {
            return String.Compare(s1, s2, true, System.Globalization.CultureInfo.CurrentCulture) == 0;
        }

        /// <summary>
        /// Same test with invariant-culture casing rules, so the result does not depend on the
        /// user's locale.
        /// </summary>
        public static bool SameIgnoreCaseInvariant(this string s1, string s2)
        {
            return String.Compare(s1, s2, true, System.Globalization.CultureInfo.InvariantCulture) == 0;
        }

        #endregion

        #region keyboard operations

        /// <summary>
        /// True only for the exact key with either no modifier or Shift alone. Ctrl+Shift or
        /// Alt+Shift combinations return false.
        /// </summary>
        public static bool IsKeyWithOrWithoutShift(this KeyEventArgs e, Keys key)
        {
            if (e == null)
            {
                throw new NullReferenceException();
            }
            if (e.KeyCode != key)
            {
                return false;
            }
            if (e.Modifiers == 0)
            {
                return true;
            }
            return e.Modifiers == Keys.Shift;
        }

        /// <summary>
        /// Requires Control to be the only modifier, so Ctrl+Shift+key returns false. There is no
        /// null guard, so a null argument fails on the first property access.
        /// </summary>
        public static bool IsKeyWithControl(this KeyEventArgs e, Keys key)
        {
            if (e.KeyCode != key)
            {
                return false;
            }
            return e.Modifiers == Keys.Control;
        }

        #endregion

        #region ui control operations
        /// <summary>
        /// Assigns a value to the ctrl and assures that it is within its limit.
        /// </summary>
        public static void SafeSetValue(this NumericUpDown ctrl, decimal value)
        {
            // The explicit null check gives a clearer message than the failure inside the
            // assignment would.
            if (ctrl == null)
            {
                throw new NullReferenceException("SafeSetValue - NumericUpDown ctrl is null.");
            }
            // Clamping to the control's own Minimum and Maximum keeps the assignment in range, so
            // NumericUpDown does not reject it. Example: with limits 1 to 10, passing 25 sets 10.
            ctrl.Value = value.ToLimit(ctrl.Minimum, ctrl.Maximum);
        }
        #endregion

        #region exceptions

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward, one message per
        /// line. Example: an outer "Load failed" wrapping an inner "File not found" gives "Load
        /// failed\nFile not found".
        /// </summary>
        public static string GetFullMessage(this Exception ex)
        {
            if (ex == null)
            {
                throw new NullReferenceException();
            }
            string s=ex.Message;
            for(Exception inex=ex.InnerException;inex!=null;inex=inex.InnerException)
            {
                s+="\n"+inex.Message;
            }
            return s;
        }
        
        /// <summary>
        /// A null exception shows nothing. The extra message goes above the exception text, and a
        /// null caption falls back to a fixed default.
        /// </summary>
        public static void ReportError(this Exception ex, IWin32Window owner, string caption, string extramessage)
        {
            if (ex == null)
            {
                return;
            }
            string exmes = GetFullMessage(ex);
            if (extramessage != null)
            {
                exmes = extramessage + "\n" + exmes;
            }
            if (caption == null)
            {
                caption = "Fehler";
            }
            MessageBox.Show(owner, exmes, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same as the overload above without the extra text; owner may be null, and the box is
        /// then shown without an owner window.
        /// </summary>
        public static void ReportError(this Exception ex, IWin32Window owner, string caption)
        {
            if (ex == null)
            {
                return;
            }
            string exmes = GetFullMessage(ex);
            if (caption == null)
            {
                caption = "Fehler";
            }
            MessageBox.Show(owner, exmes, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Passes null as the caption, so the default caption is used.
        /// </summary>
        public static void ReportError(this Exception ex, IWin32Window owner)
        {
            ex.ReportError(owner, null);
        }

        /// <summary>
        /// The null literal binds to the owner parameter of the two-argument overload.
        /// </summary>
        public static void ReportError(this Exception ex, string caption)
        {
            ex.ReportError(null, caption);
        }

        /// <summary>
        /// Shows the box with no owner and the default caption.
        /// </summary>
        public static void ReportError(this Exception ex)
        {
            ex.ReportError(null, null);
        }

        #endregion

        #region list operations
        /// <summary>
        /// A null or empty list yields default(T) instead of throwing. Random.Next(count) returns 0
        /// to count - 1, so every index is reachable. Example: for three items, Next(3) picks index
        /// 0, 1 or 2.
        /// </summary>
        public static T Choose<T>(this List<T> list, Random random)
        {
            if (list == null)
            {
                return default(T);
            }
            if (list.Count < 1)
            {
                return default(T);
            }
            if (random == null)
            {
                random = Random;
            }
            int i = random.Next(list.Count);
            return list[i];
        }

        public static T Choose<T>(this List<T> list)
        {
            // The cast selects the two-argument overload, which then falls back to the shared
            // Random.
            return list.Choose<T>(null as Random);
        }
        #endregion

        #region Form extensions

        /// <summary>
        /// This function will place the control in the center of the panel's empty space.
        /// This function will move any other controls that are not <code>ctrl</code> in the
        /// panel to the panel's workspace.
        /// </summary>
        public static void PlaceSingleControl(this Control ctrl, Control place)
        {
            // ctrl is the container and place is the child to keep. Every other child is collected
            // first and removed in a second pass, so the collection is not changed while it is
            // being enumerated.
            if (ctrl == null)
            {
                throw new NullReferenceException();
            }
            List<Control> wrongctrls = null;
            bool found=false;
            foreach (Control c in ctrl.Controls)
            {
                if (c == place)
                {
                    found = true;
                    continue;
                }
                if (wrongctrls == null)
                {
                    wrongctrls=new List<Control>();
                }
                wrongctrls.Add(c);
            }
            if (wrongctrls!=null)
            {
                foreach(Control c in wrongctrls)
                {
                    ctrl.Controls.Remove(c);
                }
            }
            // place is added and set to fill only when it was not already a child; an existing
            // child keeps its Dock setting. A null place leaves the container empty.
            if ((!found) && (place!=null))
            {
                ctrl.Controls.Add(place);
                place.Dock = DockStyle.Fill;
            }
        }

        #endregion

        #region string extensions

        /// <summary>
        /// Creates a joined string of all elements in the list separated by the separator.
        /// </summary>
        public static string Implode(this IEnumerable<string> list, string separator)
        {
            // A null list throws, while an empty list returns null rather than an empty string.
            if (list == null)
            {
                throw new NullReferenceException();
            }
            if (!list.Any())
            {
                return null;
            }
            // The first flag keeps the separator only between items. Example: {"a","b","c"} with
            // "," gives "a,b,c", and a single item gives just that item.
            bool first = true;
            StringBuilder sb = new StringBuilder();
            foreach (string s in list)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(separator);
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Comparer for the Sort helpers. Negating the comparison result reverses the order for
        /// descending sorts.
        /// </summary>
        private class StringListSorter : IComparer<string>
        {
            public StringListSorter(bool ascending, bool ignoreCase)
            {
                this.Ascending = ascending;
                this.IgnoreCase = ignoreCase;
            }
            public bool IgnoreCase { get; set; }
            public bool Ascending { get; set; }
            #region IComparer<string> Members

            public int Compare(string x, string y)
            {
                // This String.Compare overload compares with the current culture, optionally
                // ignoring case.
                int compared = String.Compare(x, y, IgnoreCase);
                return (Ascending) ? compared : -compared;
            }

            #endregion
        }

        /// <summary>
        /// Splits the string using the specified separator and add the results to the string-list.
        /// </summary>
        public static void Explode(this List<string> list, string value, string separator)
        {
            // The list is cleared first, so it holds only the new parts; a null value leaves it
            // empty.
            if (list == null)
            {
                throw new NullReferenceException();
            }
            list.Clear();
            if (value == null)
            {
                return;
            }
            // StringSplitOptions.None keeps empty parts. Example: "a,,b" split on "," adds "a", ""
            // and "b".
            string[] subs = value.Split(new string[] { separator }, StringSplitOptions.None);
            list.AddRange(subs);
        }

        /// <summary>
        /// Lists with fewer than two items are already in order, so no comparer is created for
        /// them. This sort is case-sensitive under the current culture.
        /// </summary>
        public static void Sort(this List<string> list, bool ascending)
        {
            if (list == null)
            {
                throw new NullReferenceException();
            }
            if (list.Count < 2)
            {
                return;
            }
            StringListSorter sorter = new StringListSorter(ascending, false);
            list.Sort(sorter);
        }
        /// <summary>
        /// Same as Sort but ignores case, so "apple" and "Apple" compare as equal.
        /// </summary>
        public static void SortIgnoreCase(this List<string> list, bool ascending)
        {
            if (list == null)
            {
                throw new NullReferenceException();
            }
            if (list.Count < 2)
            {
                return;
            }
            StringListSorter sorter = new StringListSorter(ascending, true);
            list.Sort(sorter);
        }

        #endregion

        #region list extensions

        /// <summary>
        /// Returns whether the item was added, so callers can tell when a null was skipped.
        /// </summary>
        public static bool AddIfNotNull<T>(this List<T> list, T obj) where T : class
        {
            if (list == null)
            {
                throw new NullReferenceException();
            }
            if (obj == null)
            {
                return false;
            }
            list.Add(obj);
            return true;
        }

        #endregion

        #region stream extensions
        /// <summary>
        /// Copies at most bytes bytes in 4096-byte chunks and stops early, without an error, once
        /// the input returns no more data. Example: 10000 bytes are copied as 4096, 4096 and 1808.
        /// </summary>
        public static void CopyBytesTo(this Stream inStream, Stream outStream, long bytes)
        {
            if (inStream == null)
            {
                throw new NullReferenceException();
            }
            if (outStream == null)
            {
                throw new ArgumentNullException("outStream");
            }
            if (bytes < 0)
            {
                throw new ArgumentException("Cannot copy negative number of bytes.");
            }
            if (bytes == 0)
            {
                return;
            }
            const int bufferSize = 4096;
            byte[] buffer = new byte[bufferSize];
            while (bytes > 0)
            {
                // Casting to int cannot overflow because the minimum is at most 4096.
                int len = (int)Math.Min(bytes, bufferSize);
                int read = inStream.Read(buffer, 0, len);
                if (read <= 0)
                {
                    break;
                }
                outStream.Write(buffer, 0, read);
                // Subtracts what Read actually returned, since Read may deliver fewer bytes than
                // asked for.
                bytes -= read;
            }
        }
        #endregion
    }
}
