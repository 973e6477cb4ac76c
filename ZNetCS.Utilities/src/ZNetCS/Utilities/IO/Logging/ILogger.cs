/*
 * Declares the logging contract: an on/off switch, a severity threshold, and one method for each
 * severity with overloads that add a category or an exception. AppendLog takes a ready-made Entry.
 * Loggers are disposable.
 */
namespace ZNetCS.Utilities.IO.Logging
{
    using System;

    /// <summary>
    /// A logger.
    /// </summary>
    public interface ILogger : IDisposable
    {
        bool Enabled { get; set; }

        /// <summary>
        /// Severity orders its values Error, Warning, Information, Verbose.
        /// </summary>
        Severity Severity { get; set; }

        void AppendLog(Entry row);

        void LogError(string message);

        void LogError(string message, string category);

        void LogException(string message, Exception exception);

        void LogException(Exception exception);

        void LogException(string message, Exception exception, string category);

        void LogInformation(string message);

        void LogInformation(string message, string category);

        void LogVerbose(string message);

        void LogVerbose(string message, string category);

        void LogWarning(string message);

        void LogWarning(string message, string category);
    }
}
