namespace ZNetCS.Utilities
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Tells whether this is the first running instance of a program, and tells the first instance
    /// when another one starts. Works between processes through files in the temporary folder, since
    /// a named mutex is not shared between processes under Mono: the first instance creates a lock
    /// file holding its process id, a later one creates a signal file that the first one watches.
    /// </summary>
    public sealed class SingleInstance : IDisposable
    {
        #region Fields

        /// <summary>
        /// The context of the thread that created the instance, where the event is raised.
        /// </summary>
        private readonly SynchronizationContext context;

        /// <summary>
        /// The file the first instance holds.
        /// </summary>
        private readonly string lockFile;

        /// <summary>
        /// The file a later instance creates to tell the first one.
        /// </summary>
        private readonly string signalFile;

        /// <summary>
        /// Looks for the signal file while this is the first instance.
        /// </summary>
        private Timer timer;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleInstance"/> class.
        /// </summary>
        /// <param name="id">
        /// The id of the program.
        /// </param>
        public SingleInstance(Guid id)
        {
            string folder = System.IO.Path.GetTempPath();
            this.lockFile = System.IO.Path.Combine(folder, id.ToString("N") + ".instance");
            this.signalFile = System.IO.Path.Combine(folder, id.ToString("N") + ".signal");
            this.FirstInstance = this.TryLock();
            if (this.FirstInstance)
            {
                File.Delete(this.signalFile);
                this.context = SynchronizationContext.Current;
                this.timer = new Timer(this.OnTimer, null, 250, 250);
            }
            else
            {
                File.WriteAllText(this.signalFile, Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised in the first instance when another instance has started.
        /// </summary>
        public event EventHandler<OtherInstanceCreatedEventArgs> OtherInstanceCreated;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this is the first instance.
        /// </summary>
        public bool FirstInstance { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Stops watching and, in the first instance, gives up the lock.
        /// </summary>
        public void Dispose()
        {
            if (this.timer == null)
            {
                return;
            }

            this.timer.Dispose();
            this.timer = null;
            File.Delete(this.lockFile);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the process whose id the lock file holds is running.
        /// </summary>
        private bool IsOwnerRunning()
        {
            try
            {
                Process.GetProcessById(int.Parse(File.ReadAllText(this.lockFile), CultureInfo.InvariantCulture)).Dispose();
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void OnTimer(object state)
        {
            if (!File.Exists(this.signalFile))
            {
                return;
            }

            File.Delete(this.signalFile);
            if (this.context != null)
            {
                this.context.Post(unused => this.RaiseOtherInstanceCreated(), null);
            }
            else
            {
                this.RaiseOtherInstanceCreated();
            }
        }

        private void RaiseOtherInstanceCreated()
        {
            EventHandler<OtherInstanceCreatedEventArgs> handler = this.OtherInstanceCreated;
            if (handler != null)
            {
                handler(this, new OtherInstanceCreatedEventArgs());
            }
        }

        /// <summary>
        /// Creates the lock file; one left by a process that no longer runs is replaced.
        /// </summary>
        private bool TryLock()
        {
            for (int attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    using (var stream = new FileStream(this.lockFile, FileMode.CreateNew, FileAccess.Write))
                    using (var writer = new StreamWriter(stream))
                    {
                        writer.Write(Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
                    }

                    return true;
                }
                catch (IOException)
                {
                    if (this.IsOwnerRunning())
                    {
                        return false;
                    }

                    File.Delete(this.lockFile);
                }
            }

            return false;
        }

        #endregion
    }
}
