using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZNetCS.ToSrtConverter.Service;

[assembly: AssemblyTitle(VersionInfo.AssemblyProduct)]
[assembly: AssemblyProduct(VersionInfo.AssemblyProduct)]
[assembly: AssemblyDescription(VersionInfo.AssemblyDescription)]
[assembly: AssemblyCompany(VersionInfo.AssemblyCompany)]
[assembly: AssemblyCopyright(VersionInfo.AssemblyCopyright)]
[assembly: AssemblyVersion(VersionInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(VersionInfo.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(VersionInfo.AssemblyInformationalVersion)]
[assembly: ComVisible(false)]
[assembly: Guid("5d0c7f3e-2b1a-4c8e-9f6d-3a7b1e2c4d59")]
[assembly: InternalsVisibleTo("ToSrtConverter.Tests")]
