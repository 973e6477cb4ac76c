using System.Globalization;
using System.Resources;

namespace ZNetCS.ToSrtConverter
{
	/// <summary>
	/// A strongly-typed resource class over Resources.resx.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("ZNetCS.ToSrtConverter.Resources", typeof(Resources).Assembly);
				}

				return resourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// The main window's title: product name and version.
		/// </summary>
		internal static string FormCaption
		{
			get { return ResourceManager.GetString("FormCaption", Culture); }
		}
	}
}
