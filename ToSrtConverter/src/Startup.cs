using System;

static class Startup
{
    /// <summary>
    ///   The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // Windows Forms dialogs and clipboard need this single-threaded apartment thread.
        Bootstrapper.Run();
    }
}
