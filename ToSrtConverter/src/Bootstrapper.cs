using System.Windows.Forms;
using ZNetCS.ToSrtConverter;

/// <summary>
/// Starts the window program: one instance only; a later start ends and the first one comes to
/// the front.
/// </summary>
internal static class Bootstrapper
{
    internal static void Run()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        using (var form = new MainForm())
        {
            if (form.IsFirstInstance())
            {
                Application.Run(form);
            }
        }
    }
}
