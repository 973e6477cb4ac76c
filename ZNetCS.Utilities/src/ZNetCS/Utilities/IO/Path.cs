namespace ZNetCS.Utilities.IO
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A path to a file or a folder; converts from and to its text.
    /// </summary>
    [TypeConverter(typeof(PathConverter))]
    public class Path
    {
        #region Fields

        /// <summary>
        /// The path text.
        /// </summary>
        private readonly string path;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Path"/> class with an empty path.
        /// </summary>
        public Path()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Path"/> class.
        /// </summary>
        /// <param name="path">
        /// The path text.
        /// </param>
        public Path(string path)
        {
            this.path = path ?? string.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the folder that holds this path.
        /// </summary>
        public Path DirectoryName
        {
            get
            {
                return new Path(System.IO.Path.GetDirectoryName(this.path));
            }
        }

        /// <summary>
        /// Gets a value indicating whether a file or a folder exists at this path.
        /// </summary>
        public bool Exists
        {
            get
            {
                return this.IsFile || this.IsDirectory;
            }
        }

        /// <summary>
        /// Gets the extension, with its leading dot.
        /// </summary>
        public string Extension
        {
            get
            {
                return System.IO.Path.GetExtension(this.path);
            }
        }

        /// <summary>
        /// Gets the file name with its extension.
        /// </summary>
        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(this.path);
            }
        }

        /// <summary>
        /// Gets the file name without its extension.
        /// </summary>
        public string FileNameWithoutExtension
        {
            get
            {
                return System.IO.Path.GetFileNameWithoutExtension(this.path);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this path is an existing folder.
        /// </summary>
        public bool IsDirectory
        {
            get
            {
                return Directory.Exists(this.path);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this path is an existing file.
        /// </summary>
        public bool IsFile
        {
            get
            {
                return File.Exists(this.path);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Converts a path to its text; null stays null.
        /// </summary>
        public static implicit operator string(Path value)
        {
            return ReferenceEquals(value, null) ? null : value.path;
        }

        /// <summary>
        /// Converts a text to a path; null stays null.
        /// </summary>
        public static implicit operator Path(string value)
        {
            return value == null ? null : new Path(value);
        }

        /// <summary>
        /// Compares the path texts; null equals only null.
        /// </summary>
        public static bool operator ==(Path left, Path right)
        {
            return string.Equals((string)left, (string)right, StringComparison.Ordinal);
        }

        /// <summary>
        /// Compares the path texts; null equals only null.
        /// </summary>
        public static bool operator !=(Path left, Path right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Appends the given parts to this path.
        /// </summary>
        /// <param name="paths">
        /// The parts to append.
        /// </param>
        /// <returns>
        /// The combined <see cref="Path"/>.
        /// </returns>
        public Path Combine(params string[] paths)
        {
            return new Path(System.IO.Path.Combine(new[] { this.path }.Concat(paths).ToArray()));
        }

        /// <summary>
        /// Creates the folders of this path that do not exist.
        /// </summary>
        /// <returns>
        /// This <see cref="Path"/>.
        /// </returns>
        public Path CreateDirectories()
        {
            Directory.CreateDirectory(this.path);
            return this;
        }

        /// <summary>
        /// Determines whether the specified object is a path with the same text.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this == (obj as Path);
        }

        /// <summary>
        /// Returns the hash code of the path text.
        /// </summary>
        public override int GetHashCode()
        {
            return this.path.GetHashCode();
        }

        /// <summary>
        /// Returns the path text.
        /// </summary>
        public override string ToString()
        {
            return this.path;
        }

        #endregion
    }
}
