/*
 * Covers the search step and the settings it runs on. SettingsFor and ProcessorFor are shared with
 * the other test classes: the first builds Settings with one SourcePath per folder, and the second
 * makes a Processor that collects Error messages and is initialised with a TestLogger and those
 * settings. The tests check which movies and subtitles ProcessFolders finds, how each subtitle
 * format is recognised, how cancellation behaves, and how Settings are saved and loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities.IO;
using ZNetCS.Utilities.IO.Logging;

public class SearchTests
{
    internal static Settings SettingsFor(params string[] folders)
    {
        var settings = new Settings();
        foreach (string folder in folders)
        {
            settings.Paths.Add(new SourcePath { Path = folder });
        }

        return settings;
    }

    internal static Processor ProcessorFor(ISettings settings, List<string> errors)
    {
        var processor = new Processor();
        // The Error handler is attached before Initialize, so any error raised from then on lands
        // in the list.
        processor.Error += (sender, e) => errors.Add(e.Value);
        processor.Initialize(new TestLogger(), settings);
        return processor;
    }

    [Fact]
    public void SearchFindsMoviesAndTheirSubtitles()
    {
        using (var folder = new TempFolder())
        {
            folder.File("sub/a.avi");
            folder.File("sub/a.sub", "{10}{20}Hello\n");
            folder.File("sub/a.txt", "[10][20]Hello\n");
            folder.File("b.MKV");
            folder.File("b.txt", "0:00:01:Hello\n", new UTF8Encoding(true));
            folder.File("b.srt", "1\n00:00:01,000 --> 00:00:02,000\nHello\n");
            folder.File("c.mp4");
            folder.File("d.avi");
            folder.File("d.txt", "just text\n");
            folder.File("notes.txt", "{1}{2}not beside a movie\n");
            string missing = folder.Root + "/missing";

            var errors = new List<string>();
            var progress = new List<string>();
            Processor processor = ProcessorFor(SettingsFor(missing, folder.Root), errors);
            // UserState carries the message of each progress report, which names the folder being
            // searched.
            processor.ProgressChanged += (sender, e) => progress.Add((string)e.UserState);
            ISet<Movie> movies = processor.ProcessFolders();

            // The missing folder gives one error naming it and no progress report, while the root
            // and its sub folder give one report each.
            Assert.Single(errors);
            Assert.Contains(missing, errors[0]);
            Assert.Equal(2, progress.Count);
            Assert.Contains(progress, p => p.Contains(folder.Root + "/sub"));
            // Movies are found by extension regardless of case, as b.MKV shows, and are listed
            // even without a subtitle, as c.mp4 is.
            Assert.Equal(new[] { "a.avi", "b.MKV", "c.mp4", "d.avi" }, movies.Select(m => m.File).OrderBy(f => f));

            Dictionary<string, Subtitle> subtitles = movies.SelectMany(m => m.Subtitles).ToDictionary(s => s.File);
            // There are five subtitles, all sharing a movie's base name. notes.txt has no movie
            // and is not listed, while d.txt is listed with an Unknown type.
            Assert.Equal(5, subtitles.Count);
            Assert.Equal(SubtitleType.MicroDvd, subtitles["a.sub"].Type);
            // a.avi is an empty file, so its frame rate cannot be read.
            Assert.True(subtitles["a.sub"].FpsFailed);
            Assert.Equal(SubtitleType.Mpl2, subtitles["a.txt"].Type);
            Assert.Equal(SubtitleType.TmPlayer, subtitles["b.txt"].Type);
            Assert.Equal(Encoding.UTF8.WebName, subtitles["b.txt"].Encoding.WebName);
            // b.txt counts as a duplicate because b.srt already exists beside it. a.txt next to
            // a.sub does not count as one, and b.srt is not marked.
            Assert.True(subtitles["b.txt"].Duplicate);
            Assert.False(subtitles["a.txt"].Duplicate);
            Assert.Equal(SubtitleType.SubRip, subtitles["b.srt"].Type);
            Assert.False(subtitles["b.srt"].Duplicate);
            Assert.Equal(SubtitleType.Unknown, subtitles["d.txt"].Type);
            Assert.Empty(movies.Single(m => m.File == "c.mp4").Subtitles);
        }
    }

    [Fact]
    public void FormatIsDetectedFromTheFirstLineThatIsNotEmpty()
    {
        // Leading blank lines are skipped. TmPlayer takes : or = and a one- or two-digit hour but
        // not a three-digit one. SubRip needs a counter line followed by a time line, and an empty
        // file is Unknown.
        var cases = new Dictionary<string, SubtitleType>
        {
            { "\n\n{100}{}Hi", SubtitleType.MicroDvd },
            { "[5][]Hi", SubtitleType.Mpl2 },
            { "12:34:56=Hi", SubtitleType.TmPlayer },
            { "0:34:56:Hi", SubtitleType.TmPlayer },
            { "\n7\n01:02:03,456 --> 01:02:04,000\nHi", SubtitleType.SubRip },
            { "7\nHi", SubtitleType.Unknown },
            { "123:34:56:Hi", SubtitleType.Unknown },
            { "", SubtitleType.Unknown }
        };
        using (var folder = new TempFolder())
        {
            int i = 0;
            // The Keys and Values of a Dictionary with no removals enumerate in the same order, so
            // the index i pairs each text with its expected type.
            foreach (string text in cases.Keys)
            {
                folder.File("m" + i + ".avi");
                folder.File("m" + i + ".txt", text);
                i++;
            }

            ISet<Movie> movies = ProcessorFor(SettingsFor(folder.Root), new List<string>()).ProcessFolders();
            i = 0;
            foreach (SubtitleType expected in cases.Values)
            {
                Assert.Equal(expected, movies.Single(m => m.File == "m" + i + ".avi").Subtitles.Single().Type);
                i++;
            }
        }
    }

    [Fact]
    public void CancelledSearchThrows()
    {
        using (var folder = new TempFolder())
        {
            var source = new CancellationTokenSource();
            source.Cancel();
            Processor processor = ProcessorFor(SettingsFor(folder.Root), new List<string>());
            // Unlike ProcessMovies, a cancelled search throws. ThrowsAny also accepts a derived
            // exception such as TaskCanceledException.
            Assert.ThrowsAny<System.OperationCanceledException>(() => processor.ProcessFolders(source.Token));
        }
    }

    [Fact]
    public void SettingsSurviveSaveAndCreate()
    {
        var settings = new Settings();
        Assert.Empty(settings.Paths);
        Assert.True(settings.Stamp);
        settings.Paths.Add(new SourcePath { Path = "/movies/one", Cache = true });
        settings.Paths.Add(new SourcePath { Path = "/movies/two" });
        settings.Backup = true;
        settings.BackupPath = "/backup";
        settings.Destination = true;
        settings.DestinationPath = "/out";
        settings.MediaInfoExe = true;
        settings.MediaInfoExePath = "/usr/bin/mediainfo";
        settings.FixTags = true;
        settings.DoNotProcess = true;
        settings.Stamp = false;
        settings.SourceEncodingName = "windows-1250";
        settings.DestinationEncodingName = "utf-16";
        // Save writes Settings.xml to the local application data folder and Create reads it back.
        // The file is deleted at once so that no other test loads it.
        settings.Save();

        ISettings loaded = Settings.Create();
        System.IO.File.Delete(ApplicationData.GetLocalApplicationDataFolder().Combine("Settings.xml"));

        Assert.Equal(new[] { "/movies/one", "/movies/two" }, loaded.Paths.Select(p => (string)p.Path));
        Assert.True(loaded.Paths[0].Cache);
        Assert.True(loaded.Backup && loaded.Destination && loaded.MediaInfoExe && loaded.FixTags && loaded.DoNotProcess);
        Assert.False(loaded.Stamp);
        Assert.Equal("/backup", (string)loaded.BackupPath);
        Assert.Equal("/out", (string)loaded.DestinationPath);
        Assert.Equal("/usr/bin/mediainfo", (string)loaded.MediaInfoExePath);
        // Encodings are stored by name and resolved on load: windows-1250 gives code page 1250,
        // and utf-16 gives the code page of Encoding.Unicode.
        Assert.Equal(1250, loaded.SourceEncoding.CodePage);
        Assert.Equal(Encoding.Unicode.CodePage, loaded.DestinationEncoding.CodePage);
    }

    [Fact]
    public void OlderSettingsFileGivesItsSinglePathAndStampOn()
    {
        using (var folder = new TempFolder())
        {
            // A file with a single Path element and no Stamp loads as one SourcePath with Stamp
            // on.
            string file = folder.File("Settings.xml", "<Settings xmlns=\"http://toolmaker.example/ToSrtConverter\"><Path>/movies</Path></Settings>");
            ISettings loaded = Settings.Create(file);
            Assert.Equal("/movies", (string)loaded.Paths.Single().Path);
            Assert.True(loaded.Stamp);
        }
    }
}

/// <summary>
/// A logger that keeps what it is given.
/// </summary>
public sealed class TestLogger : LoggerBase
{
    /// <summary>
    /// Enabled at Verbose severity, so every entry reaches AppendLog.
    /// </summary>
    public TestLogger()
    {
        Enabled = true;
        Severity = Severity.Verbose;
    }

    public List<string> Messages { get; } = new List<string>();

    /// <summary>
    /// Only the message text of each entry is kept.
    /// </summary>
    public override void AppendLog(ZNetCS.Utilities.IO.Logging.Entry row)
    {
        Messages.Add(row.Message);
    }
}
