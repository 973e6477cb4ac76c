/*
 * Gives each test a folder with a unique name under the temporary folder, creates files in it, and
 * deletes the whole tree on Dispose.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// A folder under the temporary folder that is deleted with the test.
/// </summary>
public sealed class TempFolder : IDisposable
{
    public TempFolder()
    {
        Root = Path.Combine(Path.GetTempPath(), "tosrt-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Root);
    }

    public string Root { get; private set; }

    public string File(string relative, string text = "", Encoding encoding = null)
    {
        string path = Path.Combine(Root, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // Parent folders are created first. The text defaults to empty and the encoding to UTF-8
        // without a byte order mark, and the full path is returned.
        System.IO.File.WriteAllText(path, text, encoding ?? new UTF8Encoding(false));
        return path;
    }

    public void Dispose()
    {
        Directory.Delete(Root, true);
    }
}
