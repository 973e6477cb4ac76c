using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ZNetCS.Utilities;
using ZNetCS.Utilities.IO.Logging;
using Path = ZNetCS.Utilities.IO.Path;

namespace ZNetCS.ToSrtConverter.Service
{
	/// <summary>
	/// Searches the source folders for movies and their subtitles and converts the subtitles to
	/// SubRip.
	/// </summary>
	public class Processor : IDisposable
	{
		private static readonly string[] MovieExtensions = { ".avi", ".mkv", ".mp4", ".m4v", ".mpg", ".mpeg", ".wmv", ".mov", ".ogm", ".rmvb" };

		private static readonly string[] SubtitleExtensions = { ".txt", ".sub", ".srt" };

		private static readonly Regex MicroDvdLine = new Regex(@"^\{(\d+)\}\{(\d*)\}(.*)$");

		private static readonly Regex Mpl2Line = new Regex(@"^\[(\d+)\]\[(\d*)\](.*)$");

		private static readonly Regex TmPlayerLine = new Regex(@"^(\d{1,2}):(\d{2}):(\d{2})[:=](.*)$");

		private static readonly Regex SubRipIndexLine = new Regex(@"^\d+$");

		private static readonly Regex SubRipTimeLine = new Regex(@"^\d{2}:\d{2}:\d{2},\d{3} --> \d{2}:\d{2}:\d{2},\d{3}");

		private ILogger logger;

		private ISettings settings;

		public event EventHandler<EventArgs<string>> CriticalError;

		public event EventHandler<EventArgs<string>> Error;

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		public void Dispose()
		{
		}

		/// <summary>
		/// Keeps the logger and the settings for the later calls.
		/// </summary>
		public void Initialize(ILogger logger, ISettings settings)
		{
			this.logger = logger;
			this.settings = settings;
		}

		public ISet<Movie> ProcessFolders()
		{
			return ProcessFolders(CancellationToken.None);
		}

		/// <summary>
		/// Searches every source folder and its subfolders for movies and the subtitles beside
		/// them; a missing folder raises Error and is skipped.
		/// </summary>
		public ISet<Movie> ProcessFolders(CancellationToken token)
		{
			var movies = new HashSet<Movie>();
			foreach (SourcePath source in settings.Paths)
			{
				token.ThrowIfCancellationRequested();
				if (source.Path == null || !source.Path.IsDirectory)
				{
					OnError(string.Format(Resources.Processor_FolderNotFound, source.Path));
					continue;
				}

				SearchFolder(source.Path, movies, token);
			}

			return movies;
		}

		private static SubtitleType DetectType(IList<string> lines)
		{
			int first = 0;
			while (first < lines.Count && lines[first].Trim().Length == 0)
			{
				first++;
			}

			if (first == lines.Count)
			{
				return SubtitleType.Unknown;
			}

			string line = lines[first].Trim();
			if (MicroDvdLine.IsMatch(line))
			{
				return SubtitleType.MicroDvd;
			}

			if (Mpl2Line.IsMatch(line))
			{
				return SubtitleType.Mpl2;
			}

			if (TmPlayerLine.IsMatch(line))
			{
				return SubtitleType.TmPlayer;
			}

			if (SubRipIndexLine.IsMatch(line) && first + 1 < lines.Count && SubRipTimeLine.IsMatch(lines[first + 1].Trim()))
			{
				return SubtitleType.SubRip;
			}

			return SubtitleType.Unknown;
		}

		/// <summary>
		/// The encoding that a byte-order mark names, or null when there is none.
		/// </summary>
		private static Encoding DetectEncoding(byte[] bytes)
		{
			if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
			{
				return Encoding.UTF8;
			}

			if (bytes.Length >= 4 && bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0 && bytes[3] == 0)
			{
				return Encoding.UTF32;
			}

			if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
			{
				return Encoding.Unicode;
			}

			if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
			{
				return Encoding.BigEndianUnicode;
			}

			return null;
		}

		private void SearchFolder(string folder, ISet<Movie> movies, CancellationToken token)
		{
			token.ThrowIfCancellationRequested();
			OnProgressChanged(0, string.Format(Resources.Processor_SearchingFolder, folder));

			string[] files = Directory.GetFiles(folder);
			foreach (string file in files.Where(f => HasExtension(f, MovieExtensions)))
			{
				token.ThrowIfCancellationRequested();
				var movie = new Movie { FullPath = file };
				string name = System.IO.Path.GetFileNameWithoutExtension(file);
				foreach (string subtitleFile in files.Where(f => HasExtension(f, SubtitleExtensions) && System.IO.Path.GetFileNameWithoutExtension(f) == name))
				{
					movie.Subtitles.Add(CreateSubtitle(subtitleFile));
				}

				movies.Add(movie);
			}

			foreach (string subfolder in Directory.GetDirectories(folder))
			{
				SearchFolder(subfolder, movies, token);
			}
		}

		private Subtitle CreateSubtitle(Path file)
		{
			var subtitle = new Subtitle { FullPath = file };
			subtitle.Encoding = DetectEncoding(File.ReadAllBytes(file)) ?? settings.SourceEncoding;
			subtitle.Type = DetectType(File.ReadAllLines(file, subtitle.Encoding));
			subtitle.Duplicate = subtitle.Type != SubtitleType.SubRip && GetTarget(subtitle).IsFile;
			return subtitle;
		}

		/// <summary>
		/// The SubRip file that converting the subtitle writes.
		/// </summary>
		private Path GetTarget(Subtitle subtitle)
		{
			Path folder = settings.Destination && settings.DestinationPath != null ? settings.DestinationPath : subtitle.FullPath.DirectoryName;
			return folder.Combine(subtitle.FileWithoutExtension + ".srt");
		}

		private static bool HasExtension(string file, IEnumerable<string> extensions)
		{
			return extensions.Contains(System.IO.Path.GetExtension(file), StringComparer.OrdinalIgnoreCase);
		}

		private void OnError(string message)
		{
			if (logger != null)
			{
				logger.LogError(message);
			}

			EventHandler<EventArgs<string>> handler = Error;
			if (handler != null)
			{
				handler(this, new EventArgs<string>(message));
			}
		}

		private void OnProgressChanged(int percentage, string message)
		{
			EventHandler<ProgressChangedEventArgs> handler = ProgressChanged;
			if (handler != null)
			{
				handler(this, new ProgressChangedEventArgs(percentage, message));
			}
		}
	}
}
