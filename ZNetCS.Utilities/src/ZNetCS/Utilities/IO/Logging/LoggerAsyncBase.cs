namespace ZNetCS.Utilities.IO.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// An abstract implementation of a logger that logs to a file asynchronously
    /// </summary>
    public abstract class LoggerAsyncBase : LoggerBase
    {
        #region Fields

        /// <summary>
        /// Whether or not the instance has been disposed of.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// An indicator for whether or not the instance is flagged for cancellation to stop executing the <see cref="Task"/>.
        /// </summary>
        private volatile bool isCanceling;

        /// <summary>
        /// Whether or not the worker is waiting for entries, between two batches.
        /// </summary>
        private bool isWaiting;

        /// <summary>
        /// The event object.
        /// </summary>
        private readonly AutoResetEvent reset = new AutoResetEvent(false);

        /// <summary>
        /// The queue to house actions pending execution.
        /// </summary>
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// The task that writes the queued entries.
        /// </summary>
        private readonly Task worker;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerAsyncBase"/> class.
        /// </summary>
        protected LoggerAsyncBase()
        {
            this.worker = Task.Factory.StartNew(() =>
            {
                while (!this.isCanceling)
                {
                    this.isWaiting = true;
                    // The worker wakes on Set or every 5 seconds. isWaiting is true only while
                    // the worker is waiting, and Flush relies on that.
                    this.reset.WaitOne(5000, true);
                    this.isWaiting = false;

                    Queue<Action> batch;
                    lock (this.queue)
                    {
                        // The batch is copied and the shared queue cleared under the lock, so the
                        // actions run outside the lock and AppendLog never blocks on file I/O.
                        batch = new Queue<Action>(this.queue);
                        this.queue.Clear();
                    }

                    foreach (Action item in batch)
                    {
                        try
                        {
                            item();
                        }
                        catch (Exception)
                        {
                            // A failed write loses only its own entry; the worker goes on.
                        }
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Appends the log.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        public override void AppendLog(Entry row)
        {
            lock (this.queue)
            {
                // The closure captures a copy of the Entry struct, so later changes by the caller
                // do not affect the queued entry.
                this.queue.Enqueue(() => this.AsyncLogMessage(row));
            }

            this.reset.Set();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods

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
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Flush waits until the worker is waiting again, which means the batch in
                    // progress has finished. The cancel flag is set after that, and Set wakes the
                    // worker for one last pass, which is waited for before the event is released.
                    this.Flush();
                
                    this.isCanceling = true;
                    this.reset.Set();
                    this.worker.Wait();
                    this.reset.Close();
                }

                this.disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Flushes any output.
        /// </summary>
        public virtual void Flush()
        {
            // Polls every millisecond until the worker is waiting. It does not wait for the queue
            // to drain.
            while (!this.isWaiting)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// The method to call when logging to the resource, should occur asynchronously
        /// </summary>
        /// <param name="row">
        /// The row of information.
        /// </param>
        protected abstract void AsyncLogMessage(Entry row);
    }
}
