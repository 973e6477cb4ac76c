using System;
using System.Runtime.InteropServices;

namespace ZNetCS.ToSrtConverter.Service
{
	/// <summary>
	/// The MediaInfo library's A functions, which take and give UTF-8 text on Linux. Under Mono the
	/// library name is mapped to libmediainfo.so.0 by the assembly's .config file.
	/// </summary>
	internal static class MediaInfoNativeMethods
	{
		internal const int StreamVideo = 1;

		internal const int InfoText = 1;

		internal const int InfoName = 0;

		private const string Library = "MediaInfo.dll";

		[DllImport(Library)]
		internal static extern IntPtr MediaInfoA_New();

		[DllImport(Library)]
		internal static extern UIntPtr MediaInfoA_Open(IntPtr handle, byte[] fileName);

		[DllImport(Library)]
		internal static extern IntPtr MediaInfoA_Get(IntPtr handle, int streamKind, UIntPtr streamNumber, byte[] parameter, int kindOfInfo, int kindOfSearch);

		[DllImport(Library)]
		internal static extern void MediaInfoA_Close(IntPtr handle);

		[DllImport(Library)]
		internal static extern void MediaInfoA_Delete(IntPtr handle);
	}
}
