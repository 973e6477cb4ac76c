/*
 * Exercises the conversion step. Each test puts subtitle files beside empty movie files, lets a
 * Processor search the folder, then calls ProcessMovies and compares the .srt text, placement,
 * encoding and file times with exact expectations. The search has to run first because
 * ProcessMovies works on the Movie objects that ProcessFolders returns. Errors arrive through the
 * Error event into a list that the helper returns or the test checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZNetCS.ToSrtConverter.Service;

public class ConversionTests
{
    /// <summary>
    /// Searches, then converts only the movies that have a subtitle that is not yet SubRip. The
    /// movie files are empty, so no MicroDvd frame rate can be read from them; passing fps sets it
    /// on each MicroDvd subtitle between the search and the conversion.
    /// </summary>
    private static List<string> Convert(TempFolder folder, Settings settings, decimal? fps = null)
    {
        var errors = new List<string>();
        Processor processor = SearchTests.ProcessorFor(settings, errors);
        ISet<Movie> movies = processor.ProcessFolders();
        if (fps.HasValue)
        {
            foreach (Subtitle subtitle in movies.SelectMany(m => m.Subtitles).Where(s => s.Type == SubtitleType.MicroDvd))
            {
                subtitle.Fps = fps;
            }
        }

        processor.ProcessMovies(movies.Where(m => m.Subtitles.Any(s => s.Type != SubtitleType.SubRip)));
        return errors;
    }

    [Fact]
    public void FolderOfSubtitlesConvertsToSubRip()
    {
        using (var folder = new TempFolder())
        {
            folder.File("show/episode.avi");
            folder.File("show/episode.txt", "[10][25]Hello|World\n[30][]Bye\n");
            var progress = new List<int>();
            var errors = new List<string>();
            Processor processor = SearchTests.ProcessorFor(SearchTests.SettingsFor(folder.Root), errors);
            ISet<Movie> movies = processor.ProcessFolders();
            // The handler is added after the search, so only progress from ProcessMovies is
            // recorded: one movie gives a single report of 100.
            processor.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);
            processor.ProcessMovies(movies);

            Assert.Empty(errors);
            Assert.Equal(new[] { 100 }, progress);
            Assert.Equal(SubtitleType.SubRip, movies.Single().Subtitles.Single().Type);
            // Mpl2 times are tenths of a second, so [10][25] runs from 1.0 to 2.5 s. The | splits
            // lines, and the empty end of [30][] becomes 3.0 + 5 = 8.0 s because it is the last
            // entry.
            Assert.Equal(
                "1\n00:00:01,000 --> 00:00:02,500\nHello\nWorld\n\n2\n00:00:03,000 --> 00:00:08,000\nBye\n\n",
                File.ReadAllText(Path.Combine(folder.Root, "show/episode.srt")));
        }
    }

    [Fact]
    public void EachFormatGetsItsTimes()
    {
        using (var folder = new TempFolder())
        {
            folder.File("a.avi");
            folder.File("a.sub", "{25}{50}One\n{100}{}Two|Lines\n{150}{175}Three\n");
            folder.File("b.avi");
            folder.File("b.txt", "0:00:01:One\n0:00:04=Two\n1:02:03:Three\n");
            Assert.Empty(Convert(folder, SearchTests.SettingsFor(folder.Root), 25m));

            // At 25 fps, {25}{50} runs from 1 to 2 s. {100}{} has no end, so it takes the next
            // start, {150}, which is 6 s.
            Assert.Equal(
                "1\n00:00:01,000 --> 00:00:02,000\nOne\n\n2\n00:00:04,000 --> 00:00:06,000\nTwo\nLines\n\n3\n00:00:06,000 --> 00:00:07,000\nThree\n\n",
                File.ReadAllText(Path.Combine(folder.Root, "a.srt")));
            // TmPlayer accepts : or = after the time. An entry ends where the next one starts, and
            // the last entry, at 01:02:03, gets five seconds.
            Assert.Equal(
                "1\n00:00:01,000 --> 00:00:04,000\nOne\n\n2\n00:00:04,000 --> 01:02:03,000\nTwo\n\n3\n01:02:03,000 --> 01:02:08,000\nThree\n\n",
                File.ReadAllText(Path.Combine(folder.Root, "b.srt")));
        }
    }

    [Fact]
    public void FixTagsTurnsCodesIntoTags()
    {
        using (var folder = new TempFolder())
        {
            folder.File("a.avi");
            folder.File("a.txt", "[1][2]{y:i}Line only|plain\n[3][4]{Y:b,u}Whole|entry\n[5][6]{c:$0000FF}Red|/Slanted\n[7][8]{s:20}{f:Arial}Big\n[9][10]{c:&HFF0000}Blue\n");
            folder.File("b.avi");
            folder.File("b.txt", "[1][2]{y:i}Kept\n");
            Settings settings = SearchTests.SettingsFor(folder.Root);
            settings.FixTags = true;
            settings.Destination = true;
            settings.DestinationPath = folder.Root + "/tagged";
            Directory.CreateDirectory(settings.DestinationPath);
            Assert.Empty(Convert(folder, settings));

            // Counter and time lines start with a digit and blank lines are empty, so only the
            // text lines are left to compare.
            string[] lines = File.ReadAllLines(Path.Combine(folder.Root, "tagged/a.srt")).Where(l => l.Length > 0 && !char.IsDigit(l[0])).ToArray();
            // {y:i} tags the first line only and {Y:b,u} tags the whole entry. Colour codes are
            // written with their byte order reversed, so $0000FF becomes #ff0000 and &HFF0000
            // becomes #0000ff. A leading / makes a line italic.
            Assert.Equal(
                new[] { "<i>Line only</i>", "plain", "<u><b>Whole", "entry</b></u>", "<font color=#ff0000>Red</font>", "<i>Slanted</i>", "<font size=\"20\" face=\"Arial\">Big</font>", "<font color=#0000ff>Blue</font>" },
                lines);

            settings.FixTags = false;
            settings.Destination = false;
            Assert.Empty(Convert(folder, settings));
            // With FixTags off the code stays as plain text, and with Destination off the .srt is
            // written beside its source.
            Assert.Contains("{y:i}Kept", File.ReadAllText(Path.Combine(folder.Root, "b.srt")));
        }
    }

    [Fact]
    public void SettingsDecideWhereAndHowFilesAreWritten()
    {
        using (var folder = new TempFolder())
        {
            folder.File("movies/a.avi");
            string original = folder.File("movies/a.txt", "[1][2]Zażółć\n", new UTF8Encoding(true));
            File.SetLastWriteTime(original, new DateTime(2001, 2, 3, 4, 5, 6));
            folder.File("movies/b.avi");
            folder.File("movies/b.txt", "[1][2]New\n");
            string existing = folder.File("out/b.srt", "1\n00:00:00,100 --> 00:00:00,200\nOld\n");
            Directory.CreateDirectory(folder.Root + "/backup");

            Settings settings = SearchTests.SettingsFor(folder.Root + "/movies");
            settings.Destination = true;
            settings.DestinationPath = folder.Root + "/out";
            settings.Backup = true;
            settings.BackupPath = folder.Root + "/backup";
            settings.DoNotProcess = true;
            settings.DestinationEncodingName = "utf-16";
            // These settings write into out as UTF-16, move sources into backup and skip subtitles
            // that already have an .srt there, with Stamp left at its default, on.
            Assert.Empty(Convert(folder, settings));

            string written = Path.Combine(folder.Root, "out/a.srt");
            Assert.Contains("Zażółć", File.ReadAllText(written, Encoding.Unicode));
            // FF FE is the little-endian UTF-16 byte order mark, which is what Encoding.Unicode
            // writes.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(written).Take(2));
            // With Stamp on, the output takes the source's last write time.
            Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6), File.GetLastWriteTime(written));
            Assert.False(File.Exists(original));
            Assert.True(File.Exists(Path.Combine(folder.Root, "backup/a.txt")));
            // b already had out/b.srt, so with DoNotProcess on both that old file and b.txt are
            // expected to stay untouched.
            Assert.Contains("Old", File.ReadAllText(existing));
            Assert.True(File.Exists(Path.Combine(folder.Root, "movies/b.txt")));

            folder.File("movies/c.avi");
            string unstamped = folder.File("movies/c.txt", "[1][2]C\n");
            File.SetLastWriteTime(unstamped, new DateTime(2001, 2, 3));
            settings.Stamp = false;
            settings.Backup = false;
            Assert.Empty(Convert(folder, settings));
            // With Stamp off, the new file keeps the time it was written rather than the source's.
            Assert.NotEqual(new DateTime(2001, 2, 3), File.GetLastWriteTime(Path.Combine(folder.Root, "out/c.srt")));
        }
    }

    [Fact]
    public void FilesThatCannotBeConvertedRaiseErrorsWhileTheOthersConvert()
    {
        using (var folder = new TempFolder())
        {
            folder.File("a.avi");
            folder.File("a.txt", "no format\n");
            folder.File("b.avi");
            folder.File("b.sub", "{1}{2}No frame rate\n");
            folder.File("c.avi");
            folder.File("c.txt", "[1][2]Fine\nbroken line\n");
            folder.File("d.avi");
            folder.File("d.txt", "[1][2]Fine\n");
            var errors = new List<string>();
            Processor processor = SearchTests.ProcessorFor(SearchTests.SettingsFor(folder.Root), errors);
            ISet<Movie> movies = processor.ProcessFolders();
            processor.ProcessMovies(movies);

            // There is one error for each failing file: a.txt has no known format, b.sub is
            // MicroDvd with no readable frame rate, and c.txt fails on its second line.
            Assert.Equal(3, errors.Count);
            Assert.Contains(errors, e => e.Contains("a.txt"));
            Assert.Contains(errors, e => e.Contains("b.sub"));
            Assert.Contains(errors, e => e.Contains("c.txt") && e.Contains("2"));
            Assert.True(movies.SelectMany(m => m.Subtitles).Single(s => s.File == "b.sub").Error);
            // A file with one bad line produces no .srt at all, while d still converts.
            Assert.False(File.Exists(Path.Combine(folder.Root, "c.srt")));
            Assert.True(File.Exists(Path.Combine(folder.Root, "d.srt")));
        }
    }

    [Fact]
    public void CancelledConversionStopsQuietly()
    {
        using (var folder = new TempFolder())
        {
            folder.File("a.avi");
            folder.File("a.txt", "[1][2]A\n");
            Processor processor = SearchTests.ProcessorFor(SearchTests.SettingsFor(folder.Root), new List<string>());
            ISet<Movie> movies = processor.ProcessFolders();
            var source = new CancellationTokenSource();
            source.Cancel();
            // The token is cancelled before the call. Unlike a cancelled search, ProcessMovies is
            // expected to return without throwing and to write nothing.
            processor.ProcessMovies(movies, source.Token);
            Assert.False(File.Exists(Path.Combine(folder.Root, "a.srt")));
        }
    }
}
