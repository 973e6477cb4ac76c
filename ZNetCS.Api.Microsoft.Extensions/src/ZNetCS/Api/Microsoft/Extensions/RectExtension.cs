#region Using Directives

using System.Drawing;

#endregion

namespace ZNetCS.Api.Microsoft.Extensions
{
    /// <summary>
    ///     Rect extension methods.
    /// </summary>
    public static class RectExtension
    {
        /// <summary>
        ///     Creates a new rect with the content of the specified System.Drawing.Rectangle.
        /// </summary>
        /// <param name="rect">WinAPI Rect struct.</param>
        /// <param name="rc">System.Drawing.Rectangle struct instance.</param>
        /// <returns>The new WinAPI rect struct.</returns>
        public static Rect FromRectangle(this Rect rect, Rectangle rc)
        {
            // The receiver is ignored and a new Rect is returned. Right and Bottom are exclusive
            // edges, so X=10, Width=20 gives Left=10, Right=30.
            return new Rect
                   {
                       Left = rc.Left, 
                       Top = rc.Top, 
                       Right = rc.Right, 
                       Bottom = rc.Bottom
                   };
        }

        /// <summary>
        ///     Creates a new rect with the content of the specified System.Drawing.Rectangle.
        /// </summary>
        /// <param name="rc">System.Drawing.Rectangle struct instance.</param>
        /// <returns>The new WinAPI rect struct.</returns>
        public static Rect FromRectangle(Rectangle rc)
        {
            // Static form of the same copy, for callers with no Rect instance. An empty Rectangle
            // gives Left equal to Right and Top equal to Bottom.
            return new Rect
            {
                Left = rc.Left,
                Top = rc.Top,
                Right = rc.Right,
                Bottom = rc.Bottom
            };
        }

        /// <summary>
        ///     Creates a new instance of the System.Drawing.Rectangle struct with the content of this rect.
        /// </summary>
        /// <param name="rect">WinAPI Rect struct.</param>
        /// <returns>The new System.Drawing.Rectangle instance.</returns>
        public static Rectangle ToRectangle(this Rect rect)
        {
            // FromLTRB derives the size as Right-Left and Bottom-Top, so Left=10, Right=30 gives
            // Width=20. A Right below Left gives a negative width and is not rejected.
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }
    }
}
