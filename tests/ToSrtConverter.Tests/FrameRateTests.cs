/*
 * Checks how the frame rate that MicroDvd subtitles need is read from real sample movies, either
 * by the built-in library or by the mediainfo program named in the settings. Movie copies a sample
 * from the Data folder next to the test binaries. Search runs a folder search, collects
 * CriticalError messages on their own list, returns the a.sub subtitle and then disposes the
 * Processor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZNetCS.ToSrtConverter.Service;

public class FrameRateTests
{
    internal static string Movie(TempFolder folder, string data, string name)
    {
        string target = Path.Combine(folder.Root, name);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", data), target);
        return target;
    }

    private static Subtitle Search(Settings settings, List<string> critical)
    {
        using (Processor processor = SearchTests.ProcessorFor(settings, new List<string>()))
        {
            processor.CriticalError += (sender, e) => critical.Add(e.Value);
            // Single throws unless exactly one subtitle is named a.sub.
            return processor.ProcessFolders().SelectMany(m => m.Subtitles).Single(s => s.File == "a.sub");
        }
    }

    [Fact]
    public void LibraryReadsTheMoviesFrameRate()
    {
        using (var folder = new TempFolder())
        {
            Movie(folder, "movie25.avi", "a.avi");
            folder.File("a.sub", "{25}{50}Hi\n");
            var critical = new List<string>();
            Subtitle subtitle = Search(SearchTests.SettingsFor(folder.Root), critical);
            Assert.Empty(critical);
            // With MediaInfoExe off, the rate comes from the library.
            Assert.Equal(25m, subtitle.Fps);
            Assert.False(subtitle.FpsFailed);
        }
    }

    [Fact]
    public void ProgramReadsTheMoviesFrameRate()
    {
        using (var folder = new TempFolder())
        {
            Movie(folder, "movie23976.avi", "a.avi");
            folder.File("a.sub", "{25}{50}Hi\n");
            Settings settings = SearchTests.SettingsFor(folder.Root);
            // With MediaInfoExe on, the rate comes from the named program, which reads 23.976 from
            // the other sample.
            settings.MediaInfoExe = true;
            settings.MediaInfoExePath = "/usr/bin/mediainfo";
            Subtitle subtitle = Search(settings, new List<string>());
            Assert.Equal(23.976m, subtitle.Fps);
            Assert.False(subtitle.FpsFailed);
        }
    }

    [Fact]
    public void MissingProgramRaisesCriticalErrorOncePerSearch()
    {
        using (var folder = new TempFolder())
        {
            Movie(folder, "movie25.avi", "a.avi");
            folder.File("a.sub", "{25}{50}Hi\n");
            Movie(folder, "movie25.avi", "b.avi");
            folder.File("b.sub", "{25}{50}Hi\n");
            Settings settings = SearchTests.SettingsFor(folder.Root);
            settings.MediaInfoExe = true;
            settings.MediaInfoExePath = folder.Root + "/no-mediainfo";
            var critical = new List<string>();
            Subtitle subtitle = Search(settings, critical);
            // Two movies need a frame rate, yet a missing program is reported as critical only
            // once for the search. The subtitle is left with no rate and is marked as failed.
            Assert.Single(critical);
            Assert.Null(subtitle.Fps);
            Assert.True(subtitle.FpsFailed);
        }
    }

    [Fact]
    public void MicroDvdConvertsAtTheMoviesFrameRate()
    {
        using (var folder = new TempFolder())
        {
            Movie(folder, "movie23976.avi", "a.avi");
            folder.File("a.sub", "{1000}{2000}Hi\n");
            var errors = new List<string>();
            using (Processor processor = SearchTests.ProcessorFor(SearchTests.SettingsFor(folder.Root), errors))
            {
                processor.ProcessMovies(processor.ProcessFolders());
            }

            Assert.Empty(errors);
            // 1000 frames at 23.976 fps is 41.7084 s, and 2000 frames is 83.41675 s. The expected
            // 41,708 and 01:23,416 match cutting to whole milliseconds, not rounding.
            Assert.Equal("1\n00:00:41,708 --> 00:01:23,416\nHi\n\n", File.ReadAllText(Path.Combine(folder.Root, "a.srt")));
        }
    }
}
