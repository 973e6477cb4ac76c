using System;

namespace ZNetCS.ToSrtConverter.Service
{
	/// <summary>
	/// Shared assembly metadata for the product.
	/// </summary>
	public static class VersionInfo
	{
		public const string AssemblyCompany = "Sample Author Works";

		public const string AssemblyCopyright = "Copyright © Sample Author Works 2010 - 2014";

		public const string AssemblyDescription = "Converts TMPlayer, MicroDVD and MPL2 subtitle's files to SubRip ones.";

		public const string AssemblyFileVersion = "2.1.0.0";

		public const string AssemblyInformationalVersion = "2.1.0.0";

		public const string AssemblyProduct = "To SRT Converter";

		public const string AssemblyVersion = "2.1.0.0";

		public const string AssemblyWebsite = "http://toolmaker.example/ToSrtConverter";

		/// <summary>
		/// Built from AssemblyVersion, not AssemblyFileVersion; the two strings are currently
		/// equal.
		/// </summary>
		public static readonly Version AssemblyFileVersionObject = new Version(AssemblyVersion);

		public static readonly Version AssemblyVersionObject = new Version(AssemblyVersion);
	}
}
