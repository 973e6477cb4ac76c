namespace ZNetCS.Utilities.Forms
{
    /// <summary>
    /// The grid the forms use: double buffered, so a virtual grid that is refilled does not flicker.
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridView"/> class.
        /// </summary>
        public DataGridView()
        {
            this.DoubleBuffered = true;
        }
    }
}
