namespace ZNetCS.Utilities.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// A renderer for a tool strip that joins the window frame: it draws no border.
    /// </summary>
    public class NonClientAreaToolStripRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Draws no border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
