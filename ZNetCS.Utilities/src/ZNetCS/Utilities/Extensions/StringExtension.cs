namespace ZNetCS.Utilities.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    using ZNetCS.Utilities.Collections;

    /// <summary>
    /// The string extension.
    /// </summary>
    public static class StringExtension
    {
        #region Static Fields

        /// <summary>
        /// The natural sort convert.
        /// </summary>
        private static readonly Func<string, object> naturalSortConvert = part =>
        {
            int parsedInt;
            // Numeric parts become boxed ints so they compare numerically rather than as text;
            // anything int.TryParse rejects, including overflowing digit runs, stays a string.
            return int.TryParse(part, out parsedInt) ? parsedInt : (object)part;
        };

        /// <summary>
        /// The regular expression that splits a string into text and digit runs, compiled.
        /// </summary>
        private static readonly Regex digitRuns = new Regex(@"(\d+)", RegexOptions.Compiled);

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns whether or not the string is null or empty.
        /// </summary>
        /// <param name="str">
        /// The string to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if the string has a value, otherwise <c>false</c>.
        /// </returns>
        public static bool IsNotNullOrEmpty(this string str)
        {
            return !str.IsNullOrEmpty();
        }

        /// <summary>
        /// Returns whether or not the string is null, empty, or consists only of whitespace.
        /// </summary>
        /// <param name="str">
        /// The string to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if the string has a value, otherwise <c>false</c>.
        /// </returns>
        public static bool IsNotNullOrWhiteSpace(this string str)
        {
            return !str.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// Returns whether or not the string is null or empty
        /// </summary>
        /// <param name="str">
        /// The string to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if the string is null or empty, otherwise <c>false</c>.
        /// </returns>
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Returns whether or not the string is null, empty, or consists only of whitespace.
        /// </summary>
        /// <param name="str">
        /// The string to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if the string is null or empty or consists only of whitespace.
        /// </returns>
        public static bool IsNullOrWhiteSpace(this string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// Creates an enumerable appropriate to pass to a <see cref="EnumerableComparer{T}"/> for natural sorting.
        /// </summary>
        /// <param name="str">
        /// The string to create the natural sorting enumerable for.
        /// </param>
        /// <returns>
        /// An <see cref="IEnumerable{T}"/> who's T is of type <see cref="string"/> or <see cref="int"/>
        /// </returns>
        public static IEnumerable<object> MakeNaturalSortEnumerable(this string str)
        {
            if (str == null)
            {
                str = string.Empty;
            }

            // The captured digit runs stay in the result, so text and number parts alternate and
            // "Episode 10" gives "Episode ", 10, "". Null is treated as an empty string.
            return digitRuns.Split(str).Select(naturalSortConvert);
        }

        /// <summary>
        /// Returns whether or not one string is less, greater than, or equal to another using a natural sort algorithm.
        /// </summary>
        /// <param name="str1">
        /// First string to compare.
        /// </param>
        /// <param name="str2">
        /// The string to compare against.
        /// </param>
        /// <returns>
        /// An integer value indicating the relationship between the two strings.
        /// Let <c>left = &lt;model&gt;.Property</c> and <c>right = &lt;model&gt;.OtherProperty</c>
        ///      <list type="bullet">
        ///     <item>
        ///         <description>
        ///             A value less than zero indicates that <c>left</c> comes before <c>right</c>.
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             A value of zero indicates that <c>left</c> equals with <c>right</c>.
        ///         </description>
        ///     </item>
        ///     <item>
        ///         <description>
        ///             A value greater than zero indicates that <c>left</c> comes after <c>right</c>.
        ///         </description>
        ///     </item>
        /// </list>
        /// </returns>
        public static int NaturalCompare(this string str1, string str2)
        {
            var comparer = new EnumerableComparer<object>();
            // A new comparer is created per call; both sides are converted to part sequences
            // before comparing.
            return comparer.Compare(str1.MakeNaturalSortEnumerable(), str2.MakeNaturalSortEnumerable());
        }

        /// <summary>
        /// Replaces all instances of a set of substrings of a specified <c>string</c> with another specified <c>string</c>, using the specified <paramref name="comparisonType"/>.
        /// </summary>
        /// <param name="str">
        /// A <c>string</c> containing strings to replace.
        /// </param>
        /// <param name="patterns">
        /// A set of patterns to replace.
        /// </param>
        /// <param name="replacement">
        /// A <c>string</c> to replace all occurrences of <paramref name="patterns"/>.
        /// </param>
        /// <param name="comparisonType">
        /// One of the enumeration values that specifies the rules to use in the comparison.
        /// </param>
        /// <returns>
        /// A <c>string</c> equivalent to the current string except that all instances of each value in <paramref name="patterns"/>
        /// are replaced with <c>replacement</c>.
        /// </returns>
        public static string Replace(this string str, IEnumerable<string> patterns, string replacement, StringComparison comparisonType)
        {
            // Patterns are applied in order to the result of the previous replacement, so an
            // earlier replacement can create or destroy a match for a later pattern. A null
            // pattern set returns str unchanged.
            return patterns == null ? str : patterns.Aggregate(str, (current, pattern) => current.Replace(pattern, replacement, comparisonType, -1));
        }

        /// <summary>
        /// Replaces all instances of a <c>string</c> with another specified <c>string</c>, using the specified <paramref name="comparisonType"/>.
        /// </summary>
        /// <param name="str">
        /// A <c>string</c> containing something to replace.
        /// </param>
        /// <param name="pattern">
        /// A <c>string</c> to find.
        /// </param>
        /// <param name="replacement">
        /// A <c>string</c> to replace all occurrences of <paramref name="pattern"/>.
        /// </param>
        /// <param name="comparisonType">
        /// One of the enumeration values that specifies the rules to use in the comparison.
        /// </param>
        /// <returns>
        /// A <c>string</c> equivalent to the current string except that all instances of <paramref name="pattern"/> are
        /// replaced with <paramref name="replacement"/>.
        /// </returns>
        public static string Replace(this string str, string pattern, string replacement, StringComparison comparisonType)
        {
            return str.Replace(pattern, replacement, comparisonType, -1);
        }

        /// <summary>
        /// Replaces all instances of a <c>string</c> with another specified <c>string</c>, using the specified <paramref name="comparisonType"/> and an initial search string size for the <see cref="System.Text.StringBuilder"/>.
        /// </summary>
        /// <param name="str">
        /// A <c>string</c> containing something to replace.
        /// </param>
        /// <param name="pattern">
        /// A <c>string</c> to find.
        /// </param>
        /// <param name="replacement">
        /// A <c>string</c> to replace all occurrences of <paramref name="pattern"/>.
        /// </param>
        /// <param name="comparisonType">
        /// One of the enumeration values that specifies the rules to use in the comparison.
        /// </param>
        /// <param name="stringBuilderInitialSize">
        /// The initial search string size for to use for the <see cref="System.Text.StringBuilder"/>.
        /// </param>
        /// <returns>
        /// A <c>string</c> equivalent to the current string except that all instances of <paramref name="pattern"/> are
        /// replaced with <paramref name="replacement"/>.
        /// </returns>
        public static string Replace(this string str, string pattern, string replacement, StringComparison comparisonType, int stringBuilderInitialSize)
        {
            if (str == null)
            {
                // Returns null for a null input rather than throwing, unlike string.Replace.
                return null;
            }

            if (string.IsNullOrEmpty(pattern))
            {
                // An empty pattern would match at every position and never advance, so it is
                // treated as nothing to replace.
                return str;
            }

            int positionCurrent = 0;
            int lenPattern = pattern.Length;
            int idxNext = str.IndexOf(pattern, comparisonType);
            // A negative size means use the input length, capped at 4096 characters, as the
            // starting capacity.
            var result = new System.Text.StringBuilder(stringBuilderInitialSize < 0 ? Math.Min(4096, str.Length) : stringBuilderInitialSize);

            while (idxNext >= 0)
            {
                result.Append(str, positionCurrent, idxNext - positionCurrent);
                result.Append(replacement);

                // The search resumes after the matched text, so matches never overlap and the
                // replacement text is never searched again. The matched length is taken from
                // pattern, which can differ from the match length under culture-sensitive
                // comparisons.
                positionCurrent = idxNext + lenPattern;

                idxNext = str.IndexOf(pattern, positionCurrent, comparisonType);
            }

            // Appends the text after the last match, or the whole string if there was no match.
            result.Append(str, positionCurrent, str.Length - positionCurrent);

            return result.ToString();
        }

        /// <summary>
        /// Returns a new string with the encapsulated string title cased.
        /// </summary>
        /// <param name="str">
        /// The string to be title cased.
        /// </param>
        /// <param name="ci">
        /// The culture information.
        /// </param>
        /// <returns>
        /// A title cased string.
        /// </returns>
        public static string ToTitleCase(this string str, System.Globalization.CultureInfo ci)
        {
            // Lower-casing first is required because TextInfo.ToTitleCase leaves words that are
            // entirely upper case unchanged. The input is also trimmed.
            return string.IsNullOrEmpty(str) ? str : ci.TextInfo.ToTitleCase(str.Trim().ToLower());
        }

        /// <summary>
        /// Returns a new string with the encapsulated string title cased.
        /// </summary>
        /// <param name="str">
        /// The string to be title cased.
        /// </param>
        /// <returns>
        /// A title cased string.
        /// </returns>
        public static string ToTitleCase(this string str)
        {
            // Uses the calling thread's current culture, so the result can vary between threads
            // with different cultures.
            return string.IsNullOrEmpty(str)
                                   ? str
                                   : Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(str.Trim().ToLower());
        }

        #endregion
    }
}
