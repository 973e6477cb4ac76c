/*
 * Checks helpers from the ZNetCS.Utilities library that is copied beside the program: string,
 * enum, number and date extensions, the Path type, the file and background loggers, and the object
 * serializer. Each test stands alone, and those that touch the disk work under a fresh temporary
 * folder or file and remove it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xunit;
using ZNetCS.Utilities.Collections;
using ZNetCS.Utilities.Extensions;
using ZNetCS.Utilities.IO;
using ZNetCS.Utilities.IO.Logging;
using ZNetCS.Utilities.Serialization;
using Path = ZNetCS.Utilities.IO.Path;

public class UtilitiesTests
{
    /// <summary>
    /// Top is the sign bit and All has every bit set, so Add and Remove are also checked on
    /// negative values.
    /// </summary>
    [Flags]
    private enum Flags
    {
        None = 0,
        A = 1,
        B = 2,
        Top = int.MinValue,
        All = -1
    }

    [Fact]
    public void ExtensionHelpersWork()
    {
        var names = new[] { "Episode 10.avi", "Episode 2.avi", "Episode 1.avi" };
        // The expected order compares digit runs as numbers, giving 1, 2, 10 rather than 1, 10, 2.
        var sorted = names.OrderBy(n => n.MakeNaturalSortEnumerable(), new EnumerableComparer<object>()).ToArray();
        Assert.Equal(new[] { "Episode 1.avi", "Episode 2.avi", "Episode 10.avi" }, sorted);
        Assert.True("File 9".NaturalCompare("File 10") < 0);
        // A shorter name that is a prefix of another sorts first.
        Assert.True("File".NaturalCompare("File 1") < 0);

        Assert.Equal("x and x", "Hello and HELLO".Replace("hello", "x", StringComparison.OrdinalIgnoreCase));
        Assert.Equal("a-b", "a.b".Replace(new[] { "." }, "-", StringComparison.Ordinal));
        // Surrounding spaces are trimmed, and each word is capitalised with the rest lower-cased.
        Assert.Equal("Hello World", "  hELLO WORLD ".ToTitleCase(CultureInfo.InvariantCulture));

        Flags value = Flags.A.Add(Flags.B);
        Assert.Equal(Flags.A | Flags.B, value);
        Assert.True(value.Has(Flags.B));
        Assert.Equal(Flags.A, value.Remove(Flags.B));
        Assert.False(Flags.A.Has(Flags.B));
        Assert.Equal(Flags.Top | Flags.A, Flags.Top.Add(Flags.A));
        Assert.Equal(Flags.All & ~Flags.B, Flags.All.Remove(Flags.B));

        // Factors lists every divisor of 12 in ascending order.
        Assert.Equal(new[] { 1, 2, 3, 4, 6, 12 }, 12.Factors());
        Assert.True(3.Divides(12));

        var date = new DateTime(2024, 2, 17, 14, 30, 0);
        Assert.Equal(new DateTime(2024, 2, 1, 14, 30, 0), date.FirstDayOfMonth());
        // 2024 is a leap year, so February ends on the 29th, and the time of day is kept.
        Assert.Equal(new DateTime(2024, 2, 29, 14, 30, 0), date.LastDayOfMonth());
    }

    [Fact]
    public void PathConvertsComparesAndInspects()
    {
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        // CreateDirectories creates a and b under the folder and returns the same path for further
        // calls.
        Path directory = new Path(folder).Combine("a", "b").CreateDirectories();
        Assert.True(directory.IsDirectory);
        Assert.False(directory.IsFile);

        Path file = directory.Combine("movie.name.avi");
        Assert.False(file.Exists);
        File.WriteAllText(file, "x");
        Assert.True(file.Exists && file.IsFile);
        Assert.Equal("movie.name.avi", file.FileName);
        Assert.Equal("movie.name", file.FileNameWithoutExtension);
        Assert.Equal(".avi", file.Extension);
        Assert.True(file.DirectoryName == directory);

        // string and Path convert to each other implicitly, and equality and hash codes follow the
        // path text.
        Path same = (string)file;
        Assert.True(same == file && same.Equals(file) && same.GetHashCode() == file.GetHashCode());
        Assert.True(file != directory);
        Assert.True((Path)null == null);
        Assert.False(file == null);
        // A null Path converts to a null string, while a default Path prints as empty.
        Assert.Null((string)(Path)null);
        Assert.Equal("", new Path().ToString());
        Directory.Delete(folder, true);
    }

    [Fact]
    public void FileLoggerKeepsErrorsAndDropsVerboseAtErrorSeverity()
    {
        using (var folder = new TempFolder())
        {
            // At Error severity the verbose entry is dropped.
            var logger = new FileLogger(new Path(folder.Root)) { Enabled = true, Severity = Severity.Error };
            logger.LogVerbose("verbose");
            logger.LogError("error");
            logger.Dispose();

            // Dispose writes what was still queued, then closes the file for good.
            string file = Directory.GetFiles(folder.Root).Single();
            Assert.EndsWith(DateTime.Today.ToString("yyyy-MM-dd") + ".log.partial", file);
            // ReadShared opens with FileShare.ReadWrite, so the read does not fail if the logger
            // still holds the file.
            Assert.Contains("error", ReadShared(file));
            Assert.DoesNotContain("verbose", ReadShared(file));
            // Opening with FileShare.None throws IOException if any other handle is still open.
            new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }

    [Fact]
    public void AsyncLoggerGoesOnAfterAFailedWrite()
    {
        var logger = new FailingLogger();
        logger.LogError("fail");
        logger.LogError("kept");
        // The first message makes the write throw, and the second must still be written. Dispose
        // must return within ten seconds; if it does not, Wait returns false.
        Assert.True(Task.Run(() => logger.Dispose()).Wait(10000), "Dispose hung");
        Assert.Equal(new[] { "kept" }, logger.Written);
    }

    [Fact]
    public void ObjectSerializerRoundTripsKeepingUnknownMembers()
    {
        Path file = new Path(System.IO.Path.GetTempFileName());
        // NewerData writes Extra and Name under the shared contract name and namespace, so
        // OlderData can load the same file.
        ObjectSerializer<NewerData>.Save(new NewerData { Name = "one", Extra = "kept" }, file, SerializedFormat.Auto);

        OlderData older = ObjectSerializer<OlderData>.Load(file, SerializedFormat.Auto);
        Assert.Equal("one", older.Name);
        // OlderData's ExtensionData holds the Extra member it does not declare and writes it back
        // on save, so Extra survives the round trip.
        ObjectSerializer<OlderData>.Save(older, file, SerializedFormat.Auto);

        NewerData newer = ObjectSerializer<NewerData>.Load(file, SerializedFormat.Auto);
        Assert.Equal("one", newer.Name);
        Assert.Equal("kept", newer.Extra);
        File.Delete(file);
    }

    private static string ReadShared(string file)
    {
        using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (var reader = new StreamReader(stream))
        {
            return reader.ReadToEnd();
        }
    }

    private sealed class FailingLogger : LoggerAsyncBase
    {
        public FailingLogger()
        {
            Enabled = true;
        }

        public List<string> Written { get; } = new List<string>();

        protected override void AsyncLogMessage(ZNetCS.Utilities.IO.Logging.Entry row)
        {
            if (row.Message == "fail")
            {
                throw new IOException("The disk is full.");
            }

            Written.Add(row.Message);
        }
    }

    [DataContract(Name = "Data", Namespace = "urn:test")]
    public class OlderData : IExtensibleDataObject
    {
        [DataMember]
        public string Name { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract(Name = "Data", Namespace = "urn:test")]
    public class NewerData
    {
        [DataMember]
        public string Extra { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
