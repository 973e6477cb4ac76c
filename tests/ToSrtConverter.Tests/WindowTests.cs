/*
 * These tests build a folder of movies and subtitle files, save settings that point at it, then
 * open MainForm and drive it through its private fields and handlers, reached by reflection. Pump
 * runs the WinForms message loop until a condition holds, so the background workers can finish.
 * Meanwhile a timer closes every message box and keeps its text in messageBoxes for the
 * assertions. Start must run before the grid, click and header helpers, because they read the form
 * it creates. The last two tests check AboutForm and SingleInstance on their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZNetCS.ToSrtConverter;
using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities;
using ZNetCS.Utilities.IO;
using DataGridView = System.Windows.Forms.DataGridView;

/// <summary>
/// Drives the window program's MainForm, as Bootstrapper creates it, through its controls.
/// </summary>
public sealed class WindowTests : IDisposable
{
    private readonly TempFolder folder = new TempFolder();

    /// <summary>
    /// Dispose deletes this file so that settings saved by one test do not carry into the next.
    /// </summary>
    private readonly string settingsFile = ApplicationData.GetLocalApplicationDataFolder().Combine("Settings.xml");

    /// <summary>
    /// Filled in the order the timer finds boxes; tests check only that it is empty, or look at its
    /// first entry.
    /// </summary>
    private readonly List<string> messageBoxes = new List<string>();

    private MainForm form;

    private System.Windows.Forms.Timer timer;

    public void Dispose()
    {
        if (timer != null)
        {
            timer.Dispose();
        }

        if (form != null && !form.IsDisposed)
        {
            form.Dispose();
        }

        File.Delete(settingsFile);
        folder.Dispose();
    }

    internal static T Get<T>(object owner, string name)
    {
        // Reads a private instance field by name; a wrong name makes GetField return null and the
        // call throws, and a field of another type throws InvalidCastException.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// Runs the message loop until the condition holds; message boxes are closed and their texts kept.
    /// </summary>
    internal static void Pump(Func<bool> condition)
    {
        // The 30-second deadline turns a condition that never holds into a "timed out" failure
        // instead of a hang; each pass handles pending messages, then sleeps 20 ms.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    private void StartClosingMessageBoxes(List<string> texts)
    {
        // The WinForms timer ticks on the UI thread only while messages are pumped, by DoEvents or
        // by a message box's own modal loop, so it can close a box that is blocking the form.
        timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            // ToList copies the matching forms first, so closing one does not change the
            // collection being enumerated.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                // The text is every string-valued private field of the box joined with spaces, so
                // the tests match it with Contains rather than Equals.
                texts.Add(string.Join(" ", open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(open)).OfType<string>()));
                open.Close();
            }
        };
        timer.Start();
    }

    private Settings Start(Action<Settings> change = null)
    {
        // Two pending movies with text subtitles, plus one that already has an SRT; "Episode 10"
        // and "Episode 2" check that rows are ordered by number, with 2 before 10.
        folder.File("movies/Episode 10.avi");
        folder.File("movies/Episode 10.txt", "[10][20]Ten\n");
        folder.File("movies/Episode 2.avi");
        folder.File("movies/Episode 2.txt", "[10][20]Two\n");
        folder.File("movies/done.avi");
        folder.File("movies/done.srt", "1\n00:00:01,000 --> 00:00:02,000\nDone\n");
        Settings settings = SearchTests.SettingsFor(folder.Root + "/movies");
        if (change != null)
        {
            change(settings);
        }

        // Saved before MainForm is constructed, so the form starts from these paths and backup
        // options.
        settings.Save();
        StartClosingMessageBoxes(messageBoxes);
        form = new MainForm();
        Assert.True(form.IsFirstInstance());
        form.Show();
        // Waits until the first folder search has finished and the status label shows its counts.
        Pump(() => Get<BackgroundWorker>(form, "folderSearcher").IsBusy == false && Get<ToolStripStatusLabel>(form, "statusLineLabel").Text.Length > 0);
        return settings;
    }

    private string[] Files()
    {
        var grid = Get<DataGridView>(form, "dataGridView");
        return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[0].Value).ToArray();
    }

    private void Click(string button)
    {
        Get<ToolStripButton>(form, button).PerformClick();
    }

    private void ClickHeader()
    {
        // Sends a left click on column 0 with row index -1, the header row, and passes a null
        // sender.
        typeof(MainForm).GetMethod("OnDataGridViewColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(form, new object[] { null, new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
    }

    [Fact]
    public void SearchOnShowListsPendingMoviesAndCounts()
    {
        Start();
        // The counts include done.avi and its SRT, although the grid lists only the two pending
        // movies.
        Assert.Equal("3 movies, 3 subtitles", Get<ToolStripStatusLabel>(form, "statusLineLabel").Text);
        Assert.Equal(new[] { "Episode 2.avi", "Episode 10.avi" }, Files());
        Assert.Equal("To SRT Converter 2.1.0", form.Text);

        folder.File("movies/later.avi");
        folder.File("movies/later.txt", "[1][2]Later\n");
        Click("startButton");
        Pump(() => !Get<BackgroundWorker>(form, "folderSearcher").IsBusy && Files().Length == 3);
        Assert.Equal("4 movies, 4 subtitles", Get<ToolStripStatusLabel>(form, "statusLineLabel").Text);
    }

    [Fact]
    public void ConvertWritesSubRipAndTheGridShowsItDone()
    {
        Start();
        Click("convertButton");
        // Conversion is complete once the processor is idle and the start button is enabled again.
        Pump(() => !Get<BackgroundWorker>(form, "subtitleProcessor").IsBusy && Get<ToolStripButton>(form, "startButton").Enabled);
        Assert.Empty(messageBoxes);
        Assert.True(File.Exists(folder.Root + "/movies/Episode 2.srt"));
        Assert.True(File.Exists(folder.Root + "/movies/Episode 10.srt"));

        Click("toggleExpandStateButton");
        var grid = Get<DataGridView>(form, "dataGridView");
        // Once expanded, row 1 is the subtitle row under Episode 2.avi, and column 3 shows its new
        // type.
        Assert.Equal("Episode 2.txt", grid.Rows[1].Cells[0].Value);
        Assert.Equal(SubtitleType.SubRip, grid.Rows[1].Cells[3].Value);
    }

    [Fact]
    public void ConvertIsRefusedWhileTheBackupFolderIsMissing()
    {
        Start(settings =>
        {
            settings.Backup = true;
            settings.BackupPath = folder.Root + "/no-backup";
        });
        Click("convertButton");
        Pump(() => messageBoxes.Count > 0);
        Assert.Contains("backup folder does not exist", messageBoxes[0]);
        Assert.False(Get<BackgroundWorker>(form, "subtitleProcessor").IsBusy);
        Assert.False(File.Exists(folder.Root + "/movies/Episode 2.srt"));
    }

    [Fact]
    public void ErrorsOfARunAreListedInTheStatusBar()
    {
        // The added path does not exist, so the search ends with an error box, and the drop-down's
        // TextBox lists the failing path.
        Start(settings => settings.Paths.Add(new SourcePath { Path = folder.Root + "/gone" }));
        Pump(() => messageBoxes.Count > 0);
        Assert.Contains("Errors happened", messageBoxes[0]);
        var errors = Get<ToolStripDropDownButton>(form, "statusErrorsDropDownButton");
        var list = (TextBox)((ToolStripControlHost)errors.DropDownItems[0]).Control;
        Assert.Contains(folder.Root + "/gone", list.Text);
    }

    [Fact]
    public void SortExpandAndFilterChangeTheRows()
    {
        Start();
        ClickHeader();
        // The first header click reverses the order to descending, and the second restores
        // ascending.
        Assert.Equal(new[] { "Episode 10.avi", "Episode 2.avi" }, Files());
        ClickHeader();
        Assert.Equal(new[] { "Episode 2.avi", "Episode 10.avi" }, Files());

        // A double click on row 1 expands only that movie and inserts its subtitle row right below
        // it.
        typeof(MainForm).GetMethod("OnDataGridViewCellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(form, new object[] { null, new DataGridViewCellMouseEventArgs(0, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)) });
        Assert.Equal(new[] { "Episode 2.avi", "Episode 10.avi", "Episode 10.txt" }, Files());

        Click("toggleExpandStateButton");
        Assert.Equal(new[] { "Episode 2.avi", "Episode 2.txt", "Episode 10.avi", "Episode 10.txt" }, Files());
        Click("toggleExpandStateButton");
        Assert.Equal(new[] { "Episode 2.avi", "Episode 10.avi" }, Files());

        // Split mode also shows the movie that already has an SRT, sorted first.
        Click("toggleSplitStateButton");
        Assert.Equal(new[] { "done.avi", "Episode 2.avi", "Episode 10.avi" }, Files());
    }

    [Fact]
    public void StopCancelsTheRunningSearch()
    {
        Start();
        Click("startButton");
        // Stop is clicked right after start, so the token is cancelled while the search may still
        // be running, and no error box may appear.
        Click("stopButton");
        Assert.True(Get<CancellationTokenSource>(form, "cancellationTokenSource").IsCancellationRequested);
        Pump(() => !Get<BackgroundWorker>(form, "folderSearcher").IsBusy && Get<ToolStripButton>(form, "startButton").Enabled);
        Assert.Empty(messageBoxes);
    }

    [Fact]
    public void ClosingSavesTheSettings()
    {
        Start();
        // The file is removed first, so what Settings.Create reads can only come from the save
        // that happens when the form closes.
        File.Delete(settingsFile);
        form.Close();
        Assert.Equal(folder.Root + "/movies", (string)Settings.Create().Paths.Single().Path);
    }

    [Fact]
    public void AboutShowsTheProduct()
    {
        using (var about = new AboutForm())
        {
            about.Show();
            string texts = string.Join("|", about.Controls[0].Controls.Cast<Control>().Select(c => c.Text));
            Assert.Contains("To SRT Converter", texts);
            Assert.Contains(VersionInfo.AssemblyCopyright, texts);
            // The accept button must set the dialog result to OK.
            about.AcceptButton.PerformClick();
            Assert.Equal(DialogResult.OK, about.DialogResult);
        }
    }

    [Fact]
    public void SecondInstanceTellsTheFirst()
    {
        // A fresh id keeps these instances apart from any other SingleInstance using another id.
        var id = Guid.NewGuid();
        int told = 0;
        using (var first = new SingleInstance(id))
        {
            first.OtherInstanceCreated += (sender, e) => told++;
            using (var second = new SingleInstance(id))
            {
                Assert.True(first.FirstInstance);
                Assert.False(second.FirstInstance);
                // The event is awaited with Pump rather than checked at once.
                Pump(() => told == 1);
            }
        }

        // After both are disposed, the same id yields a first instance again.
        using (var again = new SingleInstance(id))
        {
            Assert.True(again.FirstInstance);
        }
    }
}
