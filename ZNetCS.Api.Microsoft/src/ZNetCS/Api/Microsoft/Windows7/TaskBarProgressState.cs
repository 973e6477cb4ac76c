/*
 * Declares an IUnknown-based COM interface, bound by its GUID, with all its methods flattened into
 * one declaration, plus the progress states passed to SetProgressState.
 */
using System;
using System.Runtime.InteropServices;

namespace ZNetCS.Api.Microsoft.Windows7
{
    /// <summary>
    /// Method order fixes the vtable slots: inserting, removing or reordering a member shifts every
    /// later call onto the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("EA1AFB91-9E28-4B86-90E9-9E9F8A5EEFAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface ITaskBarList3
    {
        [PreserveSig]
        void HrInit();

        [PreserveSig]
        void AddTab(IntPtr hwnd);

        [PreserveSig]
        void DeleteTab(IntPtr hwnd);

        [PreserveSig]
        void ActivateTab(IntPtr hwnd);

        [PreserveSig]
        void SetActiveAlt(IntPtr hwnd);

        /// <summary>
        /// The flag is marshalled as a 4-byte Win32 BOOL, not a 1-byte value.
        /// </summary>
        [PreserveSig]
        void MarkFullscreenWindow(
            IntPtr hwnd,
            [MarshalAs(UnmanagedType.Bool)] bool fullscreen);

        [PreserveSig]
        void SetProgressValue(IntPtr hwnd, UInt64 completed, UInt64 total);


        [PreserveSig]
        void SetProgressState(IntPtr hwnd, TaskBarProgressState state);
    }

    /// <summary>
    /// Progress states are separate bits, with None as zero.
    /// </summary>
    public enum TaskBarProgressState
    {
        None = 0x0,
        Indeterminate = 0x1,
        Normal = 0x2,
        Error = 0x4,
        Paused = 0x8
    }
}
