namespace ZNetCS.Utilities.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// A renderer that clips item text that does not fit, ending it with an ellipsis (status strips).
    /// </summary>
    public class ClippingToolStripRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Draws the item's text, clipped with an ellipsis.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextFormat |= TextFormatFlags.EndEllipsis;
            base.OnRenderItemText(e);
        }
    }
}
