/*
 * Finds movies and the subtitle files beside them in the configured folders, then rewrites each
 * MicroDVD, MPL2 or TMPlayer subtitle as a SubRip file. Initialize has to run first: it keeps the
 * settings and logger that the later steps read, and may load the MediaInfo library, whose handle
 * is held until Dispose. ProcessFolders walks the folders and builds Movie objects whose subtitles
 * already carry their detected type, encoding, duplicate flag and, for frame-based ones, the
 * movie's frame rate. ProcessMovies then parses and writes each subtitle, reporting per-file
 * problems through Error and progress through ProgressChanged instead of stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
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
		/// <summary>
		/// Compared without regard to case by HasExtension.
		/// </summary>
		private static readonly string[] MovieExtensions = { ".avi", ".mkv", ".mp4", ".m4v", ".mpg", ".mpeg", ".wmv", ".mov", ".ogm", ".rmvb" };

		/// <summary>
		/// ".srt" files are found too; DetectType judges them by content, and ProcessMovies skips
		/// those that already are SubRip.
		/// </summary>
		private static readonly string[] SubtitleExtensions = { ".txt", ".sub", ".srt" };

		/// <summary>
		/// MicroDVD line, start and end in frames, the end optional: "{250}{300}Text" or
		/// "{250}{}Text".
		/// </summary>
		private static readonly Regex MicroDvdLine = new Regex(@"^\{(\d+)\}\{(\d*)\}(.*)$");

		/// <summary>
		/// MPL2 line, times in tenths of a second, the end optional: "[125][150]Text".
		/// </summary>
		private static readonly Regex Mpl2Line = new Regex(@"^\[(\d+)\]\[(\d*)\](.*)$");

		/// <summary>
		/// TMPlayer line, hours, minutes and seconds, then ':' or '=' before the text:
		/// "1:02:03:Text" or "01:02:03=Text"; it carries no end time.
		/// </summary>
		private static readonly Regex TmPlayerLine = new Regex(@"^(\d{1,2}):(\d{2}):(\d{2})[:=](.*)$");

		private static readonly Regex SubRipIndexLine = new Regex(@"^\d+$");

		/// <summary>
		/// Only the start of the line is anchored, so anything after the end time still matches.
		/// </summary>
		private static readonly Regex SubRipTimeLine = new Regex(@"^\d{2}:\d{2}:\d{2},\d{3} --> \d{2}:\d{2}:\d{2},\d{3}");

		/// <summary>
		/// A formatting code at the start of a line, such as {y:i} or {C:$0000FF}.
		/// </summary>
		private static readonly Regex StyleCode = new Regex(@"^\{([yYcCsSfF]):([^}]*)\}");

		private static readonly TimeSpan LastEntryLength = TimeSpan.FromSeconds(5);

		/// <summary>
		/// Whether CriticalError has been raised in the running search.
		/// </summary>
		private bool criticalErrorRaised;

		/// <summary>
		/// May be null; OnError and OnCriticalError check before logging.
		/// </summary>
		private ILogger logger;

		/// <summary>
		/// The handle of the MediaInfo library, or zero when it is not loaded.
		/// </summary>
		private IntPtr mediaInfo;

		/// <summary>
		/// Set by Initialize; the search and conversion steps read it, so Initialize has to come
		/// first.
		/// </summary>
		private ISettings settings;

		public event EventHandler<EventArgs<string>> CriticalError;

		public event EventHandler<EventArgs<string>> Error;

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		public void Dispose()
		{
			// A second call finds the handle zero and does nothing.
			ReleaseMediaInfo();
		}

		/// <summary>
		/// Keeps the logger and the settings for the later calls, then loads the MediaInfo library
		/// when the MediaInfo program is not used.
		/// </summary>
		public void Initialize(ILogger logger, ISettings settings)
		{
			this.logger = logger;
			this.settings = settings;
			// With the external program chosen, mediaInfo stays zero, and ReadFrameRate uses the
			// program instead.
			if (!settings.MediaInfoExe)
			{
				InitializeMediaInfo();
			}
		}

		/// <summary>
		/// Creates the MediaInfo library handle, releasing the one there was.
		/// </summary>
		/// <exception cref="InvalidOperationException">The library can't be loaded.</exception>
		public void InitializeMediaInfo()
		{
			// An earlier handle is freed first, so only one is ever held.
			ReleaseMediaInfo();
			try
			{
				// A missing library or function shows up on this first call and is rewrapped with
				// a readable message.
				mediaInfo = MediaInfoNativeMethods.MediaInfoA_New();
			}
			catch (DllNotFoundException exception)
			{
				throw new InvalidOperationException(string.Format(Resources.Processor_MediaInfoNotLoaded, exception.Message), exception);
			}
			catch (EntryPointNotFoundException exception)
			{
				throw new InvalidOperationException(string.Format(Resources.Processor_MediaInfoNotLoaded, exception.Message), exception);
			}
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
			// Reset so that CriticalError can be raised once again in this search.
			criticalErrorRaised = false;
			foreach (SourcePath source in settings.Paths)
			{
				token.ThrowIfCancellationRequested();
				// A null path or a path that is not a folder is reported and the search goes on
				// with the next one.
				if (source.Path == null || !source.Path.IsDirectory)
				{
					OnError(string.Format(Resources.Processor_FolderNotFound, source.Path));
					continue;
				}

				SearchFolder(source.Path, movies, token);
			}

			return movies;
		}

		public void ProcessMovies(IEnumerable<Movie> movies)
		{
			ProcessMovies(movies, CancellationToken.None);
		}

		/// <summary>
		/// Converts every subtitle of the movies that is not SubRip; a failure of one file raises
		/// Error and the run goes on. A cancelled token stops before the next subtitle.
		/// </summary>
		public void ProcessMovies(IEnumerable<Movie> movies, CancellationToken token)
		{
			// SubRip subtitles are left out, and with DoNotProcess set so are those whose target
			// .srt already existed when they were found.
			List<Subtitle> subtitles = movies
				.SelectMany(movie => movie.Subtitles)
				.Where(subtitle => subtitle.Type != SubtitleType.SubRip && !(settings.DoNotProcess && subtitle.Duplicate))
				.ToList();

			for (int i = 0; i < subtitles.Count; i++)
			{
				if (token.IsCancellationRequested)
				{
					return;
				}

				Subtitle subtitle = subtitles[i];
				// Unknown types and failed frame rates are reported without trying to convert;
				// both mark the subtitle as failed.
				if (subtitle.Type == SubtitleType.Unknown)
				{
					subtitle.Error = true;
					OnError(string.Format(Resources.Processor_UnknownType, subtitle.FullPath));
				}
				else if (subtitle.FpsFailed)
				{
					subtitle.Error = true;
					OnError(string.Format(Resources.Processor_FpsFailed, subtitle.FullPath));
				}
				else
				{
					try
					{
						Convert(subtitle);
						// Marked SubRip only after the file was written, so a repeated
						// ProcessMovies skips it.
						subtitle.Type = SubtitleType.SubRip;
					}
					catch (Exception exception)
					{
						// Any failure of one file, a bad line included, is reported and the loop
						// goes on with the next subtitle.
						subtitle.Error = true;
						OnError(string.Format(Resources.Processor_ConversionFailed, subtitle.FullPath, exception.Message));
					}
				}

				// Share handled so far, rounded down: with 3 subtitles it reports 33, 66, then
				// 100.
				OnProgressChanged((i + 1) * 100 / subtitles.Count, string.Format(Resources.Processor_Processed, subtitle.FullPath));
			}
		}

		/// <summary>
		/// Turns the formatting codes at the start of each line of one entry into SubRip tags; a
		/// whole-entry code stays open until the entry's last line.
		/// </summary>
		private static IEnumerable<string> FormatTags(IList<string> lines)
		{
			// The same map goes to the builder for every line of the entry, along with whether the
			// line is the last one.
			var closeMap = new Dictionary<TextStyle, int>();
			for (int i = 0; i < lines.Count; i++)
			{
				string text = lines[i];
				var styles = new List<StyleComparer>();
				// A leading '/' makes only this line italic, not the whole entry.
				if (text.StartsWith("/", StringComparison.Ordinal))
				{
					styles.Add(new StyleComparer(TextStyle.Italic, false, null));
					text = text.Substring(1);
				}

				Match code;
				// Codes are taken one after another: "{y:i}{c:$0000FF}Text" gives Italic and a
				// FontColor of 0000FF, leaving "Text".
				while ((code = StyleCode.Match(text)).Success)
				{
					styles.AddRange(ParseCode(code.Groups[1].Value[0], code.Groups[2].Value));
					text = text.Substring(code.Length);
				}

				var builder = new MarkupBuilder(text);
				builder.AddEntries(styles);
				yield return builder.FormatTags(closeMap, i == lines.Count - 1);
			}
		}

		/// <summary>
		/// The styles of one code; an uppercase key holds for the rest of the entry.
		/// </summary>
		private static IEnumerable<StyleComparer> ParseCode(char key, string value)
		{
			// An uppercase key marks the style as set for the entry; a lowercase one for this
			// line.
			bool set = char.IsUpper(key);
			switch (char.ToLowerInvariant(key))
			{
				case 'y':
					// Several letters may be listed: "i, B" gives Italic and Bold; letters other
					// than i, b, u and s are ignored.
					foreach (string letter in value.Split(',').Select(part => part.Trim().ToLowerInvariant()))
					{
						switch (letter)
						{
							case "i":
								yield return new StyleComparer(TextStyle.Italic, set, null);
								break;
							case "b":
								yield return new StyleComparer(TextStyle.Bold, set, null);
								break;
							case "u":
								yield return new StyleComparer(TextStyle.Underline, set, null);
								break;
							case "s":
								yield return new StyleComparer(TextStyle.Stroke, set, null);
								break;
						}
					}

					break;
				case 'c':
					// A leading '$' is dropped: "$0000FF" becomes "0000FF".
					yield return new StyleComparer(TextStyle.FontColor, set, value.TrimStart('$'));
					break;
				case 's':
					yield return new StyleComparer(TextStyle.FontSize, set, value);
					break;
				case 'f':
					yield return new StyleComparer(TextStyle.FontFace, set, value);
					break;
			}
		}

		/// <summary>
		/// Reads the entries of a subtitle; an entry without an end ends where the next begins, the
		/// last one five seconds after its start.
		/// </summary>
		private static void Parse(Subtitle subtitle, IList<string> lines)
		{
			// Cleared first so a repeated parse does not add to earlier entries.
			subtitle.Entries.Clear();
			// Each entry's own end time, or null, at the entry's index, kept until every start is
			// known.
			var ends = new List<TimeSpan?>();
			for (int number = 1; number <= lines.Count; number++)
			{
				// Numbers count every file line from 1, blank ones included, so the error names
				// the line in the file.
				string line = lines[number - 1].Trim();
				if (line.Length == 0)
				{
					continue;
				}

				// Any type other than MicroDvd and Mpl2 is read as TMPlayer.
				Regex format = subtitle.Type == SubtitleType.MicroDvd ? MicroDvdLine : subtitle.Type == SubtitleType.Mpl2 ? Mpl2Line : TmPlayerLine;
				Match match = format.Match(line);
				if (!match.Success)
				{
					throw new FormatException(string.Format(Resources.Processor_LineNotRead, number));
				}

				TimeSpan start;
				TimeSpan? end = null;
				string text;
				switch (subtitle.Type)
				{
					case SubtitleType.MicroDvd:
						// Frames become time through the movie's frame rate; Fps.Value throws when
						// the rate is null, and ProcessMovies reports that as a failed conversion.
						start = FromFrames(match.Groups[1].Value, subtitle.Fps.Value);
						if (match.Groups[2].Length > 0)
						{
							end = FromFrames(match.Groups[2].Value, subtitle.Fps.Value);
						}

						text = match.Groups[3].Value;
						break;
					case SubtitleType.Mpl2:
						// Tenths of a second: "[125]" gives 12.5 seconds.
						start = TimeSpan.FromMilliseconds(100 * long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
						if (match.Groups[2].Length > 0)
						{
							end = TimeSpan.FromMilliseconds(100 * long.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture));
						}

						text = match.Groups[3].Value;
						break;
					default:
						// Hours, minutes, seconds: "1:02:03" gives 1 h 2 min 3 s.
						start = new TimeSpan(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture));
						text = match.Groups[4].Value;
						break;
				}

				// Times are held as DateTime from MinValue so they can be written with the
				// HH:mm:ss,fff format; Order counts non-blank lines from 1.
				var entry = new Entry { Order = subtitle.Entries.Count + 1, StartTime = DateTime.MinValue + start };
				// '|' separates the lines of one entry.
				entry.Lines.AddRange(text.Split('|'));
				subtitle.Entries.Add(entry);
				ends.Add(end);
			}

			for (int i = 0; i < subtitle.Entries.Count; i++)
			{
				Entry entry = subtitle.Entries[i];
				// Starts at 10 s and 14 s with no ends give the first an end of 14 s and the last
				// one of 19 s.
				entry.EndTime = ends[i].HasValue
					? DateTime.MinValue + ends[i].Value
					: i + 1 < subtitle.Entries.Count ? subtitle.Entries[i + 1].StartTime : entry.StartTime + LastEntryLength;
			}
		}

		private static TimeSpan FromFrames(string frames, decimal fps)
		{
			// "250" frames at 25 fps is 10 seconds, 100,000,000 ticks; decimal keeps a rate such
			// as 23.976 exact before the cast.
			return TimeSpan.FromTicks((long)(decimal.Parse(frames, CultureInfo.InvariantCulture) / fps * TimeSpan.TicksPerSecond));
		}

		/// <summary>
		/// Reads, parses and writes one subtitle as SubRip, then stamps and backs up the original as
		/// the settings say.
		/// </summary>
		private void Convert(Subtitle subtitle)
		{
			// The whole source is read before the writer opens, so the target may even name the
			// source file itself.
			Parse(subtitle, File.ReadAllLines(subtitle.FullPath, subtitle.Encoding));

			Path target = GetTarget(subtitle);
			// The destination encoding if one is set, else the encoding the source was read with.
			using (var writer = new StreamWriter(target, false, settings.DestinationEncoding ?? subtitle.Encoding))
			{
				foreach (Entry entry in subtitle.Entries)
				{
					// Each entry is its number, its time line, its text lines and a blank line, as
					// SubRip expects.
					writer.WriteLine(entry.Order.ToString(CultureInfo.InvariantCulture));
					writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss,fff} --> {1:HH:mm:ss,fff}", entry.StartTime, entry.EndTime));
					foreach (string line in settings.FixTags ? FormatTags(entry.Lines) : entry.Lines)
					{
						writer.WriteLine(line);
					}

					writer.WriteLine();
				}
			}

			if (settings.Stamp)
			{
				// Gives the new file the source's modification time; this runs before the backup
				// moves the source away.
				File.SetLastWriteTime(target, File.GetLastWriteTime(subtitle.FullPath));
			}

			if (settings.Backup)
			{
				// The original keeps its name in the backup folder; Move throws if that name is
				// taken, and ProcessMovies reports it as a failure.
				File.Move(subtitle.FullPath, settings.BackupPath.Combine(subtitle.File));
			}
		}

		private static SubtitleType DetectType(IList<string> lines)
		{
			// Blank lines at the top are skipped; the type is judged from the first non-blank
			// line.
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
			// Checked in this order; an index line of digits alone matches none of the first three
			// patterns.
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

			// SubRip needs an index line followed by a time line.
			if (SubRipIndexLine.IsMatch(line) && first + 1 < lines.Count && SubRipTimeLine.IsMatch(lines[first + 1].Trim()))
			{
				return SubtitleType.SubRip;
			}

			return SubtitleType.Unknown;
		}

		private void SearchFolder(string folder, ISet<Movie> movies, CancellationToken token)
		{
			token.ThrowIfCancellationRequested();
			// Progress goes back to 0 for each folder; only the message changes.
			OnProgressChanged(0, string.Format(Resources.Processor_SearchingFolder, folder));

			// Listed once, then searched for movies and again for each movie's subtitles.
			string[] files = Directory.GetFiles(folder);
			foreach (string file in files.Where(f => HasExtension(f, MovieExtensions)))
			{
				token.ThrowIfCancellationRequested();
				var movie = new Movie { FullPath = file };
				string name = System.IO.Path.GetFileNameWithoutExtension(file);
				// A subtitle belongs to a movie by equal name without extension, compared
				// case-sensitively: "Film.avi" takes "Film.txt" and "Film.sub".
				foreach (string subtitleFile in files.Where(f => HasExtension(f, SubtitleExtensions) && System.IO.Path.GetFileNameWithoutExtension(f) == name))
				{
					movie.Subtitles.Add(CreateSubtitle(subtitleFile));
				}

				// The frame rate is read once per movie, and only when a MicroDVD subtitle needs
				// it.
				if (movie.Subtitles.Any(subtitle => subtitle.Type == SubtitleType.MicroDvd))
				{
					decimal? fps = ReadFrameRate(movie.FullPath);
					foreach (Subtitle subtitle in movie.Subtitles.Where(subtitle => subtitle.Type == SubtitleType.MicroDvd))
					{
						subtitle.Fps = fps;
					}
				}

				movies.Add(movie);
			}

			// Subfolders come after this folder's files, depth first.
			foreach (string subfolder in Directory.GetDirectories(folder))
			{
				SearchFolder(subfolder, movies, token);
			}
		}

		/// <summary>
		/// The video frame rate of a movie through the MediaInfo program or library, or null when it
		/// can't be read.
		/// </summary>
		private decimal? ReadFrameRate(Path movie)
		{
			string text;
			if (settings.MediaInfoExe)
			{
				// A missing program raises CriticalError once per search and gives no rate.
				if (settings.MediaInfoExePath == null || !settings.MediaInfoExePath.IsFile)
				{
					OnCriticalError();
					return null;
				}

				// Asks only for the video frame rate; the quotes keep a path with spaces as one
				// argument.
				var startInfo = new ProcessStartInfo(settings.MediaInfoExePath, "\"--Inform=Video;%FrameRate%\" \"" + movie + "\"")
				{
					UseShellExecute = false,
					RedirectStandardOutput = true,
					CreateNoWindow = true
				};
				using (Process process = Process.Start(startInfo))
				{
					// Output is read to the end before waiting, so the child cannot block on a
					// full output pipe.
					text = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
				}
			}
			else
			{
				if (mediaInfo == IntPtr.Zero)
				{
					OnCriticalError();
					return null;
				}

				text = null;
				// A zero return means the file could not be opened; Close runs only after a
				// successful open.
				if (MediaInfoNativeMethods.MediaInfoA_Open(mediaInfo, ToUtf8(movie)) != UIntPtr.Zero)
				{
					// First video stream (number 0), FrameRate by name, as text.
					text = FromUtf8(MediaInfoNativeMethods.MediaInfoA_Get(mediaInfo, MediaInfoNativeMethods.StreamVideo, UIntPtr.Zero, ToUtf8("FrameRate"), MediaInfoNativeMethods.InfoText, MediaInfoNativeMethods.InfoName));
					MediaInfoNativeMethods.MediaInfoA_Close(mediaInfo);
				}
			}

			decimal fps;
			// Invariant culture reads "23.976" the same everywhere; empty, unreadable, zero or
			// negative output gives null.
			if (text != null && decimal.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fps) && fps > 0)
			{
				return fps;
			}

			return null;
		}

		private static byte[] ToUtf8(string text)
		{
			// Adds the terminating zero byte the native functions expect.
			return Encoding.UTF8.GetBytes(text + "\0");
		}

		private static string FromUtf8(IntPtr text)
		{
			if (text == IntPtr.Zero)
			{
				return null;
			}

			var bytes = new List<byte>();
			// Reads up to the terminating zero byte, then decodes the bytes as UTF-8.
			for (int i = 0; Marshal.ReadByte(text, i) != 0; i++)
			{
				bytes.Add(Marshal.ReadByte(text, i));
			}

			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		private void ReleaseMediaInfo()
		{
			if (mediaInfo != IntPtr.Zero)
			{
				MediaInfoNativeMethods.MediaInfoA_Delete(mediaInfo);
				// Zeroed so a later release or frame-rate read sees that no handle is held.
				mediaInfo = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Raises CriticalError once per search: MediaInfo isn't available.
		/// </summary>
		private void OnCriticalError()
		{
			if (criticalErrorRaised)
			{
				return;
			}

			criticalErrorRaised = true;
			if (logger != null)
			{
				logger.LogError(Resources.Processor_MediaInfoUnavailable);
			}

			EventHandler<EventArgs<string>> handler = CriticalError;
			if (handler != null)
			{
				handler(this, new EventArgs<string>(Resources.Processor_MediaInfoUnavailable));
			}
		}

		private Subtitle CreateSubtitle(Path file)
		{
			var subtitle = new Subtitle { FullPath = file };

			// The reader takes the encoding that a byte-order mark names, else the source encoding.
			var lines = new List<string>();
			using (var reader = new StreamReader(file, settings.SourceEncoding, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					lines.Add(line);
				}

				// Read after the lines so it reflects any byte-order mark found; Convert reads the
				// file again with it.
				subtitle.Encoding = reader.CurrentEncoding;
			}

			subtitle.Type = DetectType(lines);
			// True when the .srt to be written already exists; SubRip subtitles never count.
			subtitle.Duplicate = subtitle.Type != SubtitleType.SubRip && GetTarget(subtitle).IsFile;
			return subtitle;
		}

		/// <summary>
		/// The SubRip file that converting the subtitle writes.
		/// </summary>
		private Path GetTarget(Subtitle subtitle)
		{
			// The destination folder when chosen and set, else the subtitle's own folder:
			// "Films/Film.txt" gives "Films/Film.srt".
			Path folder = settings.Destination && settings.DestinationPath != null ? settings.DestinationPath : subtitle.FullPath.DirectoryName;
			return folder.Combine(subtitle.FileWithoutExtension + ".srt");
		}

		private static bool HasExtension(string file, IEnumerable<string> extensions)
		{
			// ".AVI" matches ".avi".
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
			// Copied to a local so the check and the call see the same handler.
			EventHandler<ProgressChangedEventArgs> handler = ProgressChanged;
			if (handler != null)
			{
				handler(this, new ProgressChangedEventArgs(percentage, message));
			}
		}
	}
}
