using System;

namespace ZNetCS.Api.Microsoft
{
    /// <summary>
    /// Tells which Windows version the program runs on.
    /// </summary>
    public static class WindowsApiHelper
    {
        /// <summary>
        /// True on Windows XP (NT 5.1) or later; false on other platforms.
        /// </summary>
        public static bool IsWindowsXpOrGreater()
        {
            OperatingSystem system = Environment.OSVersion;
            return system.Platform == PlatformID.Win32NT && system.Version >= new Version(5, 1);
        }

        /// <summary>
        /// True on Windows 7 (NT 6.1) or later; false on other platforms.
        /// </summary>
        public static bool IsWindows7OrGreater()
        {
            OperatingSystem system = Environment.OSVersion;
            return system.Platform == PlatformID.Win32NT && system.Version >= new Version(6, 1);
        }
    }
}
