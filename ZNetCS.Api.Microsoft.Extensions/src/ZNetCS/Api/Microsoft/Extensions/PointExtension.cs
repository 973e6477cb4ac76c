#region Using Directives

using System.Drawing;
using System.Security;
using ZNetCS.Api.Microsoft;

#endregion

namespace ZNetCS.Api.Microsoft.Extensions
{
    /// <summary>
    ///     Point extension methods.
    /// </summary>
    public static class PointExtension
    {
        /// <summary>
        ///     Creates a new point with the content of the specified System.Drawing.Point.
        /// </summary>
        /// <param name="point">WinAPI Point struct.</param>
        /// <param name="p">System.Drawing.Point struct instance.</param>
        /// <returns>The new WinAPI point struct.</returns>
        public static Point FromPoint(this Point point, System.Drawing.Point p)
        {
            // The receiver is never read; it only lets the conversion be called on an existing
            // WinAPI point. The result is a new value, so the receiver stays as it was.
            return new Point { X = p.X, Y = p.Y };
        }

        /// <summary>
        ///     Creates a new point with the content of the specified System.Drawing.Point.
        /// </summary>
        /// <param name="p">System.Drawing.Point struct instance.</param>
        /// <returns>The new WinAPI point struct.</returns>
        public static Point FromPoint(System.Drawing.Point p)
        {
            // Static form for callers that have no WinAPI point to call on. It copies X and Y one
            // to one, so (10, -5) stays (10, -5).
            return new Point { X = p.X, Y = p.Y };
        }

        /// <summary>
        ///     Gets the point from an LParam of a Windows Message.
        /// </summary>
        /// <param name="lParam">LParam value.</param>
        /// <returns>The point from a specified LParam.</returns>
        public static System.Drawing.Point GetPointFromLParam(int lParam)
        {
            // Both coordinates come from the one packed lParam through WindowsApiHelper, so
            // negative screen positions depend on how that helper splits the value.
            return new System.Drawing.Point(WindowsApiHelper.GetXFromLParam(lParam), WindowsApiHelper.GetYFromLParam(lParam));
        }

        /// <summary>
        ///     Creates a new instance of the System.Drawing.Point struct with the content of this instance of Point.
        /// </summary>
        /// <param name="p">WinAPI Point struct.</param>
        /// <returns>The new System.Drawing.Point instance.</returns>
        public static System.Drawing.Point ToPoint(this Point p)
        {
            // Copies the coordinates unchanged, so a round trip through FromPoint gives back the
            // same point.
            return new System.Drawing.Point(p.X, p.Y);
        }
    }
}
