namespace ZNetCS.Utilities.Extensions
{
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
            // Only a reference or nullable value can be null; 0.IsNull() is false.
            return value == null;
        }

        #endregion
    }
}
