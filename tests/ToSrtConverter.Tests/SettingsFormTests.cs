/*
 * Drives the settings dialog on a live Settings object and checks that the binding works both
 * ways. Ticking boxes, typing paths and picking an encoding change the settings at once, and
 * setting a property updates its box. The form is shown and its messages pumped first so that the
 * controls exist before they are edited. After the form is disposed, the settings are saved, the
 * XML is checked and the file is deleted.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities.IO;
using Path = ZNetCS.Utilities.IO.Path;

public class SettingsFormTests
{
    [Fact]
    public void DialogEditsTheSettingsAndTheyAreSaved()
    {
        Settings settings = SearchTests.SettingsFor("/movies");
        using (var form = new SettingsForm(settings))
        {
            form.Show();
            Application.DoEvents();

            var destination = WindowTests.Get<CheckBox>(form, "cbDestination");
            var destinationPath = WindowTests.Get<TextBox>(form, "tbDestinationPath");
            // The destination box stays disabled until its check box is ticked.
            Assert.False(destinationPath.Enabled);
            destination.Checked = true;
            Assert.True(settings.Destination);
            Assert.True(destinationPath.Enabled);
            destinationPath.Text = "/out";
            Assert.Equal("/out", (string)settings.DestinationPath);

            WindowTests.Get<CheckBox>(form, "cbFixTags").Checked = true;
            WindowTests.Get<CheckBox>(form, "cbStamp").Checked = false;
            WindowTests.Get<CheckBox>(form, "cbDoNotProcess").Checked = true;
            WindowTests.Get<ComboBox>(form, "cbOutputEncoding").SelectedValue = "utf-16";
            Assert.True(settings.FixTags && settings.DoNotProcess);
            Assert.False(settings.Stamp);
            Assert.Equal("utf-16", settings.DestinationEncodingName);

            settings.BackupPath = "/backup";
            Assert.Equal("/backup", WindowTests.Get<TextBox>(form, "tbBackupPath").Text);

            // Add appends a path row. Removing the current row, row 0 holding /movies, leaves only
            // the new row, whose Path is null, so /movies is missing from the saved XML.
            WindowTests.Get<Button>(form, "btnAdd").PerformClick();
            Assert.Equal(2, settings.Paths.Count);
            var grid = WindowTests.Get<DataGridView>(form, "dgvPaths");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            WindowTests.Get<Button>(form, "btnRemove").PerformClick();
            Assert.Null(settings.Paths.Single().Path);
        }

        settings.Save();
        Path file = ApplicationData.GetLocalApplicationDataFolder().Combine("Settings.xml");
        string xml = File.ReadAllText(file);
        File.Delete(file);
        Assert.Contains("<DestinationPath>/out</DestinationPath>", xml);
        Assert.Contains("<FixTags>true</FixTags>", xml);
        Assert.DoesNotContain("/movies", xml);
    }
}
