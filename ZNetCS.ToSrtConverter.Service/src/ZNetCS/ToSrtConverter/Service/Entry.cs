using System;
using System.Collections.Generic;

namespace ZNetCS.ToSrtConverter.Service
{
    /// <summary>
    /// Class that defines a subtitle entry
    /// </summary>
    public class Entry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class with no lines.
        /// </summary>
        public Entry()
        {
            Lines = new List<string>();
        }

        /// <summary>
        /// Gets or sets the End Time
        /// </summary>
        /// <value>
        /// The End Time
        /// </value>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Gets or sets the subtitle lines.
        /// </summary>
        /// <value>
        /// The subtitle lines.
        /// </value>
        public List<string> Lines { get; private set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets the Start Time
        /// </summary>
        /// <value>
        /// The Start Time
        /// </value>
        public DateTime StartTime { get; set; }
    }
}
