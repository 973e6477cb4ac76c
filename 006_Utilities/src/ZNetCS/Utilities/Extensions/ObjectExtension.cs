namespace ZNetCS.Utilities.Extensions
{
    using System.Collections.Generic;

    /// <summary>
    /// The object extension.
    /// </summary>
    public static class ObjectExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Returns whether or not the specified <paramref name="value"/> is not null
        /// </summary>
        /// <typeparam name="T">
        /// Any CLR type
        /// </typeparam>
        /// <param name="value">
        /// The value to check.
        /// </param>
        /// <returns>
        /// <c>false</c> is the <paramref name="value"/> is null, otherwise <c>true</c>
        /// </returns>
        public static bool IsNotNull<T>(this T value)
        {
            return !value.IsNull();
        }

        /// <summary>
        /// Returns whether or not the specified <paramref name="value"/> is null
        /// </summary>
        /// <typeparam name="T">
        /// Any CLR type
        /// </typeparam>
        /// <param name="value">
        /// The value to check.
        /// </param>
        /// <returns>
        /// <c>true</c> is the <paramref name="value"/> is null, otherwise <c>false</c>
        /// </returns>
        public static bool IsNull<T>(this T value)
        {
            // Compares against default(T), so for value types a zero or default value counts as
            // null; for example 0.IsNull() is true.
            return EqualityComparer<T>.Default.Equals(value, default(T));
        }

        #endregion
    }
}
