namespace ZNetCS.Utilities.IO.Logging
{
    using System;
    using System.IO;
    using System.Text;

    using Path = ZNetCS.Utilities.IO.Path;

    /// <summary>
    /// A logger that writes to a file located at the path passed into the constructor
    /// </summary>
    public class FileLogger : LoggerAsyncBase
    {
        /// <summary>
        /// The directory portion of the path.
        /// </summary>
        private readonly Path directory;

        /// <summary>
        /// The date part of the time for when the stream file path was added to.
        /// </summary>
        private DateTime lastPartialFileDate;

        /// <summary>
        /// Whether or not the instance has been disposed of.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        private Path pathPartial;

        /// <summary>
        /// The file stream.
        /// </summary>
        private StreamWriter stream;

        /// <summary>
        /// Guards the stream against use from the caller and the worker thread at once.
        /// </summary>
        private readonly object streamLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="FileLogger"/> class that writes into the local
        /// application data folder.
        /// </summary>
        public FileLogger()
            : this(ApplicationData.GetLocalApplicationDataFolder())
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileLogger"/> class.
        /// </summary>
        /// <param name="path">
        /// The path.
        /// </param>
        public FileLogger(Path path)
        {
            this.directory = path;
            // Sets the path for today's file; the stream itself is opened lazily on the first
            // write.
            this.checkForNewLogFile();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Flushes any output.
        /// </summary>
        public override void Flush()
        {
            lock (this.streamLock)
            {
                if (this.stream != null)
                {
                    this.stream.Flush();
                }
            }

            base.Flush();
        }

        /// <summary>
        /// The method to call to write the log to file
        /// </summary>
        /// <param name="row">
        /// The log entry row.
        /// </param>
        protected override void AsyncLogMessage(Entry row)
        {
            lock (this.streamLock)
            {
                if (this.ensureStreamCreated())
                {
                    // Runs on the background worker thread; a file that cannot be opened silently
                    // drops the entry.
                    this.stream.WriteLine(row.ToString());
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        /// <remarks>
        /// This method can be inherited by deriving classes to be reuseable to other implementations if further work is to be done.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // The base runs first and waits for the worker's last pass, so entries still queued
            // are written before the stream is closed and none reopens it.
            base.Dispose(disposing);

            if (!this.disposed)
            {
                if (disposing && this.stream != null)
                {
                    // Only the managed stream is closed, and only when disposing is true; the
                    // finalizer path leaves it alone.
                    this.stream.Close();
                    this.stream = null;
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Clones the specified encoding and sets <see cref="Encoding.EncoderFallback"/> and <see cref="Encoding.DecoderFallback"/> to use <see cref="Encoding.ReplacementFallback"/>
        /// </summary>
        /// <param name="origin">
        /// The encoding to clone.
        /// </param>
        /// <returns>
        /// The cloned encoding using <see cref="Encoding.ReplacementFallback"/> instead of default fall backs.
        /// </returns>
        private static Encoding cloneWithReplacementFallback(Encoding origin)
        {
            var encoding = (Encoding)origin.Clone();
            // Replacement fallbacks write substitute characters instead of throwing on text that
            // cannot be encoded, so one bad message cannot stop the logger.
            encoding.EncoderFallback = EncoderFallback.ReplacementFallback;
            encoding.DecoderFallback = DecoderFallback.ReplacementFallback;
            return encoding;
        }

        /// <summary>
        /// Creates a new log file if a new one is needed for the current day, otherwise continues to use the existing log file
        /// </summary>
        private void checkForNewLogFile()
        {
            // DateTime.Today is local time; the first call always passes this check because the
            // field starts at DateTime.MinValue.
            if (this.lastPartialFileDate == DateTime.Today)
            {
                return;
            }

            this.lastPartialFileDate = DateTime.Today;
            // The file name has the form yyyy-MM-dd.log.partial inside the directory, for example
            // 2024-03-17.log.partial.
            this.pathPartial = this.directory.Combine(string.Format("{0}.log.partial", this.lastPartialFileDate.ToString("yyyy-MM-dd")));
            if (this.stream != null)
            {
                // close it and get a new one, it is a new day.
                this.stream.Close();
                this.stream = null;
            }
        }

        /// <summary>
        /// Ensures that the <see cref="StreamWriter"/> is created and that <c>path</c> can be used on separate occasions
        /// </summary>
        /// <returns>
        /// <c>true</c> if the <see cref="StreamWriter"/> was created, otherwise <c>false</c>
        /// </returns>
        private bool ensureStreamCreated()
        {
            var created = true;
            this.checkForNewLogFile();
            if (this.stream == null)
            {
                created = false;
                // pathPartial is null only after an earlier open failed, and it is reset when the
                // day changes, so a failure disables logging until midnight.
                if (this.pathPartial == null)
                {
                    // no log file was created, so we can't store the error (even if our logger works) so behave silently so the application can continue
                    return false;
                }

                // UTF-8 without a byte order mark, so appending to an existing file does not
                // insert a BOM partway through.
                var encoding = cloneWithReplacementFallback(new UTF8Encoding(false));
                string path = this.pathPartial;
                // At most two attempts. An IOException, such as the file being locked by another
                // process, retries once with a unique name like 2024-03-17.log.<guid>.partial.
                // Other errors stop at once.
                for (var i = 0; i < 2; i++)
                {
                    try
                    {
                        // AutoFlush writes each entry straight to disk, so entries survive a crash
                        // but each write costs more.
                        this.stream = new StreamWriter(path, true, encoding) { AutoFlush = true };
                        created = true;
                    }
                    catch (IOException)
                    {
                        path = this.directory.Combine(string.Format("{0}.{1}{2}", this.pathPartial.FileNameWithoutExtension, Guid.NewGuid().ToString("N"), this.pathPartial.Extension));
                        continue;
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    catch (Exception)
                    {
                    }

                    break;
                }

                if (!created)
                {
                    // Clearing the path marks this day as failed so later writes give up at once
                    // instead of retrying.
                    this.pathPartial = null;
                    this.stream = null;
                }
            }

            return created;
        }
    }
}
