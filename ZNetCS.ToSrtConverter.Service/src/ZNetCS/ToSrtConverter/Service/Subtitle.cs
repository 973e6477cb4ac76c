using System.Collections.Generic;
using System.Text;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
    /// <summary>
    /// Class that defines a Subtitle
    /// </summary>
    public class Subtitle : IEqualityComparer<Subtitle>
    {
        #region Private Fields

        /// <summary>
        /// Null means no frame rate has been given yet. FpsText reports this as null rather than as
        /// zero.
        /// </summary>
        private decimal? fps;

        /// <summary>
        /// Starts true so a new subtitle counts as unverified until a positive frame rate is set or
        /// SetFpsUnverified clears it.
        /// </summary>
        private bool fpsUnverified = true;

        #endregion Private Fields

        #region Constructors

        public Subtitle()
        {
            // Unknown keeps FpsFailed false until a concrete format is assigned.
            Type = SubtitleType.Unknown;
            Entries = new List<Entry>();
            // Defaults to the system ANSI code page, so the reported encoding is machine dependent
            // until a detected encoding replaces it.
            Encoding = Encoding.Default;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this subtitles is duplicated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this <see cref="Subtitle"/> is duplicated; otherwise, <c>false</c>.
        /// </value>
        public bool Duplicate { get; set; }

        /// <summary>
        /// Gets or sets the encoding.
        /// </summary>
        /// <value>
        /// The encoding.
        /// </value>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// Gets the name of the encoding.
        /// </summary>
        /// <value>
        /// The name of the encoding.
        /// </value>
        public string EncodingName { get { return Encoding.EncodingName; } }

        /// <summary>
        /// Gets the entries.
        /// </summary>
        /// <value>
        /// The entries.
        /// </value>
        public List<Entry> Entries { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Subtitle"/> has error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if error; otherwise, <c>false</c>.
        /// </value>
        public bool Error { get; set; }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>
        /// The File.
        /// </value>
        public string File { get { return FullPath != null ? FullPath.FileName : null; } }

        /// <summary>
        /// Gets the filename without extension.
        /// </summary>
        /// <value>
        /// The filename without extension.
        /// </value>
        public string FileWithoutExtension { get { return FullPath != null ? FullPath.FileNameWithoutExtension : null; } }

        /// <summary>
        /// Gets or sets the FPS.
        /// </summary>
        /// <value>
        /// The FPS.
        /// </value>
        public decimal? Fps
        {
            get { return fps; }
            set
            {
                // Setting the same value again returns early, so it does not clear the unverified
                // flag a second time.
                if (fps == value)
                    return;

                fps = value;
                // Only a positive rate marks the value as verified. Null, zero or a negative rate
                // leaves the flag as it was, and the setter never sets it back to true.
                if (fps !=  null && fps > 0) SetFpsUnverified(false);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the FPS failed so the result is not relable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if FPS failed; otherwise, <c>false</c>.
        /// </value>
        public bool FpsFailed { get { return fpsUnverified ? Type == SubtitleType.MicroDvd : false; } }

        /// <summary>
        /// Sets the flag indicating whether the fps was not set explicitly.
        /// </summary>
        /// <param name="value">The flag value.</param>
        internal void SetFpsUnverified(bool value)
        {
            // Only FpsFailed reads this flag, and only for MicroDvd subtitles. For any other type
            // the flag has no visible effect.
            fpsUnverified = value;
        }

        /// <summary>
        /// Gets the fps text.
        /// </summary>
        /// <value>
        /// The fps text.
        /// </value>
        public string FpsText { get { return fps == null ? null : fps.ToString(); } }

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        /// <value>
        /// The full path.
        /// </value>
        public Path FullPath { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public SubtitleType Type { get; set; }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return FullPath != null ? FullPath.ToString() : string.Empty;
        }

        #endregion Overrides

        #region IEqualityComparer<Subtitle> Members

        /// <summary>
        /// Equalses the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public bool Equals(Subtitle x, Subtitle y)
        {
            // Subtitles are matched by FullPath alone, so the same file attached twice collapses
            // to one item in a set that uses this comparer.
            return x.FullPath == y.FullPath;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public int GetHashCode(Subtitle obj)
        {
            // Unlike Equals, a subtitle without a path hashes by reference, so two pathless
            // subtitles may not be found equal in a hashed set.
            return obj.FullPath != null ? obj.FullPath.GetHashCode() : obj.GetHashCode();
        }

        #endregion IEqualityComparer<Subtitle> Members
    }
}
