namespace ZNetCS.Utilities.IO.Logging
{
    using System;
    using System.Globalization;

    /// <summary>
    /// An entry for a log
    /// </summary>
    public struct Entry
    {
        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        public Severity Severity { get; set; }

        /// <summary>
        /// Gets or sets the thread id.
        /// </summary>
        public int ThreadId { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Returns the first 12 characters [long] of the category, padded to the right if shorter than 12 characters
        /// </summary>
        /// <returns>
        /// The first 12 characters [long] of the category, padded to the right if shorter than 12 characters
        /// </returns>
        private string getCategory()
        {
            string category = Category ?? string.Empty;
            // Pads or truncates to exactly 12 characters so the log columns line up; a null
            // category becomes 12 spaces.
            return category.Length <= 12 ? category.PadRight(12) : category.Substring(0, 12);
        }

        /// <summary>
        /// Returns the first 12 characters [long] of the severity, padded to the right if shorter than 12 characters
        /// </summary>
        /// <returns>
        /// The first 12 characters [long] of the severity, padded to the right if shorter than 12 characters
        /// </returns>
        private string getSeverity()
        {
            string severity = this.Severity.ToString();
            // Severity names are padded or truncated to a fixed 12-character column.
            return severity.Length <= 12 ? severity.PadRight(12) : severity.Substring(0, 12);
        }

        /// <summary>
        /// Returns the first 6 characters [long] of the thread id, padded to the right if shorter than 6 characters
        /// </summary>
        /// <returns>
        /// The first 6 characters [long] of the thread id, padded to the right if shorter than 6 characters
        /// </returns>
        private string getThreadId()
        {
            string threadId = ThreadId.ToString(CultureInfo.InvariantCulture);
            // Ids longer than 6 digits are truncated, not wrapped, to keep the column width.
            return threadId.Length <= 6 ? threadId.PadRight(6) : threadId.Substring(0, 6);
        }

        /// <summary>
        /// Returns a human readable string representation
        /// </summary>
        /// <returns>
        /// A human readable string representation
        /// </returns>
        public override string ToString()
        {
            // Time uses the current culture's "G" pattern, so the text depends on the machine
            // culture. The entry already ends in a newline, so WriteLine produces a blank line
            // after each entry.
            return string.Format("[{0} {1} {2} {3}] {4}{5}", Time.ToString("G"), getSeverity(), getThreadId(), getCategory(), Message, Environment.NewLine);
        }
    }
}
