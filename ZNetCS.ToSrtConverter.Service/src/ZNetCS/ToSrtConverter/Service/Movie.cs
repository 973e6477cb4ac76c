using System;
using System.Collections.Generic;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
    /// <summary>
    /// Class that defines a movie
    /// </summary>
    public class Movie : IEqualityComparer<Movie>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Movie"/> class with no subtitles.
        /// </summary>
        public Movie()
        {
            Subtitles = new HashSet<Subtitle>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Movie" /> is expanded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if expanded; otherwise, <c>false</c>.
        /// </value>
        public bool Expanded { get; set; }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>
        /// The file.
        /// </value>
        public string File { get { return FullPath != null ? FullPath.FileName : null; } }

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        /// <value>
        /// The full path.
        /// </value>
        public Path FullPath { get; set; }

        /// <summary>
        /// Gets the subtitles.
        /// </summary>
        /// <value>
        /// The subtitles.
        /// </value>
        public ISet<Subtitle> Subtitles { get; private set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // An empty string is returned rather than null when no path is set, so display code
            // can show the movie without a null check.
            return FullPath != null ? FullPath.ToString() : string.Empty;
        }

        #region IEqualityComparer<Movie> Members

        /// <summary>
        /// Equalses the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public bool Equals(Movie x, Movie y)
        {
            // Equality depends only on FullPath. Two movies with no path are equal, and the result
            // depends on how Path defines ==. A null x or y throws here.
            return x.FullPath == y.FullPath;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public int GetHashCode(Movie obj)
        {
            // Without a path, this falls back to the instance hash, so such movies hash by
            // identity while Equals still treats them as equal.
            return obj.FullPath != null ? obj.FullPath.GetHashCode() : obj.GetHashCode();
        }

        #endregion
    }
}
