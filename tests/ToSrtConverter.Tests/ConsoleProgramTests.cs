/*
 * Runs the built command-line converter as a separate process under Mono and checks its console
 * output, its log and the files it writes. Run gives each test its own program folder inside a
 * TempFolder, so any Settings.xml saved there and the log the program writes stay with that test
 * and are deleted with it. The assembly attribute below makes xUnit run the test collections in
 * this assembly one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using ZNetCS.ToSrtConverter.Service;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConsoleProgramTests
{
    /// <summary>
    /// Runs ConverterCli.exe under Mono from a folder of its own, with the given saved settings.
    /// </summary>
    private static string Run(TempFolder folder, Settings saved, params string[] args)
    {
        string program = Path.Combine(folder.Root, "program");
        Directory.CreateDirectory(program);
        // The program and its three libraries are copied next to each other, so the run loads them
        // from this folder and the saved settings sit beside them.
        foreach (string file in new[] { "ConverterCli.exe", "ZNetCS.Utilities.dll", "ZNetCS.ToSrtConverter.Service.dll", "ZNetCS.ToSrtConverter.Service.dll.config" })
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(program, file));
        }

        if (saved != null)
        {
            ZNetCS.Utilities.Serialization.ObjectSerializer<Settings>.Save(saved, Path.Combine(program, "Settings.xml"), ZNetCS.Utilities.Serialization.SerializedFormat.Auto);
        }

        // Only the program path is quoted; the options are joined with single spaces, so each
        // option value has to be free of spaces to arrive as one argument.
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(program, "ConverterCli.exe") + "\" " + string.Join(" ", args))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        using (Process process = Process.Start(start))
        {
            // Standard output is read to the end before WaitForExit, so the child cannot block on
            // a full output pipe while the test waits for it to exit.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // A nonzero exit code fails the test, even for the run whose folder is missing.
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }

    [Fact]
    public void ProgramConvertsAFolder()
    {
        using (var folder = new TempFolder())
        {
            folder.File("films/a.sub", "{25}{50}{y:b}Hi\n");
            FrameRateTests.Movie(folder, "movie25.avi", "films/a.avi");
            // -ft turns the {y:b} code into <b>. A second -sp with the value ignored is also
            // passed, and the search is still expected to report the films folder.
            string output = Run(folder, null, "-sp", folder.Root + "/films", "-mip", "/usr/bin/mediainfo", "-ft", "-sp", "ignored");

            Assert.Contains("Searching " + folder.Root + "/films", output);
            Assert.Contains("a.sub", output);
            Assert.Equal("1\n00:00:01,000 --> 00:00:02,000\n<b>Hi</b>\n\n", File.ReadAllText(Path.Combine(folder.Root, "films/a.srt")));
        }
    }

    [Fact]
    public void ErrorReachesTheLogBeforeTheProgramEnds()
    {
        using (var folder = new TempFolder())
        {
            string output = Run(folder, null, "-sp", folder.Root + "/missing");

            Assert.Contains("The folder " + folder.Root + "/missing does not exist.", output);
            // The log sits in the program folder with a .log.partial ending, and the whole console
            // text must already be in it once the process has exited.
            string log = Directory.GetFiles(Path.Combine(folder.Root, "program"), "*.log.partial")[0];
            Assert.Contains(output.Trim(), File.ReadAllText(log));
        }
    }

    [Fact]
    public void OptionsOverrideTheSavedSettings()
    {
        using (var folder = new TempFolder())
        {
            folder.File("saved/a.avi");
            folder.File("saved/a.txt", "[1][2]Saved\n");
            folder.File("given/b.avi");
            string original = folder.File("given/b.txt", "[1][2]Given\n");
            File.SetLastWriteTime(original, new DateTime(2001, 2, 3));
            Directory.CreateDirectory(folder.Root + "/short");
            Directory.CreateDirectory(folder.Root + "/long");
            Settings saved = SearchTests.SettingsFor(folder.Root + "/saved");

            // Both spellings of the destination option are given, and the file is expected in
            // short, the later one. The given source path replaces the saved one, and with
            // -StExist the output must not take the source's time.
            Run(folder, saved, "-DestinationPath", folder.Root + "/long", "-dp", folder.Root + "/short", "-SourcePath", folder.Root + "/given", "-StExist");

            Assert.False(File.Exists(Path.Combine(folder.Root, "saved/a.srt")));
            Assert.False(File.Exists(Path.Combine(folder.Root, "long/b.srt")));
            string written = Path.Combine(folder.Root, "short/b.srt");
            Assert.True(File.Exists(written));
            Assert.NotEqual(new DateTime(2001, 2, 3), File.GetLastWriteTime(written));
        }
    }
}
