#region Using Directives

using System.Drawing;

#endregion

namespace ZNetCS.Api.Microsoft.Extensions
{
    /// <summary>
    ///     Size extension methods.
    /// </summary>
    public static class SizeExtension
    {
        /// <summary>
        ///     Creates a new size with the content of the specified System.Drawing.Size.
        /// </summary>
        /// <param name="sz">WinAPI Size struct.</param>
        /// <param name="size">System.Drawing.Size struct instance.</param>
        /// <returns>The new WinAPI size struct.</returns>
        public static Size FromSize(this Size sz, System.Drawing.Size size)
        {
            // The receiver is never read; the result is a new WinAPI Size, so the receiver is left
            // unchanged.
            return new Size { Width = size.Width, Height = size.Height };
        }

        /// <summary>
        ///     Creates a new size with the content of the specified System.Drawing.Size.
        /// </summary>
        /// <param name="size">System.Drawing.Size struct instance.</param>
        /// <returns>The new WinAPI size struct.</returns>
        public static Size FromSize(System.Drawing.Size size)
        {
            // Static form for callers with no Size instance. Width and Height are copied as they
            // are, negative values included.
            return new Size { Width = size.Width, Height = size.Height };
        }

        /// <summary>
        ///     Creates a new instance of the System.Drawing.Size struct with the content of this instance of WinAPI Size struct.
        /// </summary>
        /// <param name="sz">WinAPI Size struct.</param>
        /// <returns>The new System.Drawing.Size instance.</returns>
        public static System.Drawing.Size ToSize(this Size sz)
        {
            // Copies the dimensions unchanged, so a round trip through FromSize gives back the
            // original size.
            return new System.Drawing.Size(sz.Width, sz.Height);
        }
    }
}
