namespace ZNetCS.Utilities.Extensions
{
    using System;

    /// <summary>
    /// The date time extension.
    /// </summary>
    public static class DateTimeExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Returns the first day of the month.
        /// </summary>
        /// <param name="date">
        /// The <see cref="DateTime"/> object to operate upon.
        /// </param>
        /// <returns>
        /// A new <see cref="DateTime"/> for the first day of the month.
        /// </returns>
        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            DateTime result = date;
            // Subtracting Day - 1 days lands on day 1 while keeping the time of day and Kind, so
            // 2024-03-17 14:30 becomes 2024-03-01 14:30.
            result = result.AddDays(-(result.Day - 1));
            return result;
        }

        /// <summary>
        /// Returns the last day of the month.
        /// </summary>
        /// <param name="date">
        /// The <see cref="DateTime"/> object to operate upon.
        /// </param>
        /// <returns>
        /// A new <see cref="DateTime"/> for the last day of the month.
        /// </returns>
        public static DateTime LastDayOfMonth(this DateTime date)
        {
            DateTime result = date;
            // AddMonths clamps to the last valid day, so 31 January becomes 28 or 29 February, and
            // 31 March becomes 30 April.
            result = result.AddMonths(1);
            // Stepping back by the new date's own Day lands on the last day of the original month,
            // for example 2024-02-17 to 2024-03-17 to 2024-02-29; the time of day is kept.
            result = result.AddDays(-result.Day);
            return result;
        }

        #endregion
    }
}
