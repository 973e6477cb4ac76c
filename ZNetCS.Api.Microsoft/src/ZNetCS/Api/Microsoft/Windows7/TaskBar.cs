using System;

namespace ZNetCS.Api.Microsoft.Windows7
{
    /// <summary>
    /// The progress shown on the program's taskbar button, through ITaskBarList3 on Windows 7 and
    /// later; elsewhere there is no taskbar object and the calls do nothing.
    /// </summary>
    public sealed class TaskBar
    {
        /// <summary>
        /// The class id of the shell's TaskbarList object.
        /// </summary>
        private static readonly Guid TaskbarListClassId = new Guid("56FDF344-FD6D-11d0-958A-006097C9A090");

        private static readonly TaskBar instance = new TaskBar();

        private readonly ITaskBarList3 taskBarList;

        private TaskBar()
        {
            if (WindowsApiHelper.IsWindows7OrGreater())
            {
                taskBarList = (ITaskBarList3)Activator.CreateInstance(Type.GetTypeFromCLSID(TaskbarListClassId));
                taskBarList.HrInit();
            }
        }

        public static TaskBar Instance
        {
            get { return instance; }
        }

        public void SetProgressState(IntPtr windowHandle, TaskBarProgressState state)
        {
            if (taskBarList != null)
            {
                taskBarList.SetProgressState(windowHandle, state);
            }
        }

        public void SetProgressValue(IntPtr windowHandle, int completed, int total)
        {
            if (taskBarList != null)
            {
                taskBarList.SetProgressValue(windowHandle, (ulong)completed, (ulong)total);
            }
        }
    }
}
