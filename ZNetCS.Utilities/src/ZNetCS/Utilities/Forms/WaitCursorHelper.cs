namespace ZNetCS.Utilities.Forms
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the wait cursor on a form until disposed.
    /// </summary>
    public sealed class WaitCursorHelper : IDisposable
    {
        /// <summary>
        /// The form.
        /// </summary>
        private readonly Form form;

        /// <summary>
        /// Whether the form showed the wait cursor before.
        /// </summary>
        private readonly bool oldState;

        /// <summary>
        /// Initializes a new instance of the <see cref="WaitCursorHelper"/> class.
        /// </summary>
        /// <param name="form">
        /// The form to show the wait cursor on.
        /// </param>
        public WaitCursorHelper(Form form)
        {
            this.form = form;
            this.oldState = form.UseWaitCursor;
            form.UseWaitCursor = true;
        }

        /// <summary>
        /// Gives the form back the cursor it had.
        /// </summary>
        public void Dispose()
        {
            this.form.UseWaitCursor = this.oldState;
        }
    }
}
