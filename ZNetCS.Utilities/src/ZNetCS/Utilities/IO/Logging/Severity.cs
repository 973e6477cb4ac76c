namespace ZNetCS.Utilities.IO.Logging
{
    /// <summary>
    /// The severity of a log entry; a logger passes entries at or below its own severity.
    /// </summary>
    public enum Severity
    {
        Error,
        Warning,
        Information,
        Verbose
    }
}
