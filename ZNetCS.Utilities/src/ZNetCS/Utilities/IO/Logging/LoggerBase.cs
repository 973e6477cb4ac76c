/*
 * Gives loggers a shared front end. Each public Log* overload fills in an empty category and a
 * fixed level, then calls the private Log. Log drops the entry when logging is disabled or the
 * level is past the threshold; otherwise it stamps the entry with thread and time and passes it to
 * the subclass's AppendLog. Exception logging first turns the exception into text and records it
 * at Error level. Subclasses hook into disposal through Dispose(bool).
 */
using System;
using System.Text;
using System.Threading;
using ZNetCS.Utilities.Extensions;

namespace ZNetCS.Utilities.IO.Logging
{
    public abstract class LoggerBase : ILogger
    {
        private bool _disposed;
        /// <summary>
        /// Defaults to false, so a new logger records nothing until Enabled is set to true.
        /// </summary>
        private bool _enabled;
        private Severity _severity;

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        public Severity Severity
        {
            get
            {
                return _severity;
            }
            set
            {
                _severity = value;
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void LogError(string message)
        {
            LogError(message, String.Empty);
        }

        public void LogError(string message, string category)
        {
            Log(Severity.Error, message, category);
        }

        public void LogException(string message, Exception exception)
        {
            LogException(message, exception, String.Empty);
        }

        public void LogException(Exception exception)
        {
            LogException(String.Empty, exception, String.Empty);
        }

        /// <summary>
        /// Builds one text block: the message (or a localized default when it is blank), then the
        /// exception's type, message, source and stack trace on separate lines, then three line
        /// breaks; a null exception leaves only the message and one line break.
        /// </summary>
        public void LogException(string message, Exception exception, string category)
        {
            var exceptionbuilder = new StringBuilder();
            if (exception != null)
            {
                exceptionbuilder.AppendFormat("Exception.: {0}{4}Message...: {1}{4}Source...: {2}{4}StackTrace: {3}{4}{4}", exception.GetType().FullName, exception.Message, exception.Source, exception.StackTrace, Environment.NewLine);
            }

            LogError(String.Format("{0}{1}{2}", message.IsNullOrWhiteSpace() ? LocalizedStrings.GetDefaultExceptionMessage() : message, exceptionbuilder, Environment.NewLine), category);
        }

        public void LogInformation(string message)
        {
            LogInformation(message, String.Empty);
        }

        public void LogInformation(string message, string category)
        {
            Log(Severity.Information, message, category);
        }

        public void LogVerbose(string message)
        {
            LogVerbose(message, String.Empty);
        }

        public void LogVerbose(string message, string category)
        {
            Log(Severity.Verbose, message, category);
        }

        public void LogWarning(string message)
        {
            LogWarning(message, String.Empty);
        }

        public void LogWarning(string message, string category)
        {
            Log(Severity.Warning, message, category);
        }

        /// <summary>
        /// The _disposed flag turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }

        private void Log(Severity severity, string message, string category)
        {
            if (Enabled == false)
            {
                return;
            }

            // An entry passes only when its level's numeric value is no greater than the
            // configured threshold, so which levels survive depends on the Severity enum's
            // ordering.
            if (severity > Severity)
            {
                return;
            }

            // Thread id and local time are taken on the calling thread at the moment of the call.
            var row = new Entry
            {
                Severity = severity,
                Message = message,
                Category = category,
                ThreadId = Thread.CurrentThread.ManagedThreadId,
                Time = DateTime.Now
            };
            AppendLog(row);
        }

        /// <summary>
        /// Receives only entries that passed the enabled and severity checks; derived classes
        /// decide where they are written.
        /// </summary>
        public abstract void AppendLog(Entry row);
    }
}
