namespace ZNetCS.Utilities.IO
{
    using System;
    using System.Reflection;

    /// <summary>
    /// A static class for obtaining the local and roaming application data folders
    /// </summary>
    public static class ApplicationData
    {
        /// <summary>
        /// Gets the local application data folder for the specified <paramref name="assembly"/>.
        /// </summary>
        /// <param name="assembly">
        /// The assembly the folder is for.
        /// </param>
        /// <returns>
        /// A <see cref="Path"/> to the application data folder.
        /// </returns>
        public static Path GetLocalApplicationDataFolder(Assembly assembly)
        {
            return GetSpecialFolder(assembly, Environment.SpecialFolder.LocalApplicationData);
        }

        /// <summary>
        /// Gets the local application data folder for the specified entry assembly.
        /// </summary>
        /// <returns>
        /// A <see cref="Path"/> to the application data folder.
        /// </returns>
        public static Path GetLocalApplicationDataFolder()
        {
            return GetLocalApplicationDataFolder(Assembly.GetEntryAssembly());
        }
        
        /// <summary>
        /// Gets the roaming application data folder for the specified <paramref name="assembly"/>.
        /// </summary>
        /// <param name="assembly">
        /// The assembly the folder is for.
        /// </param>
        /// <returns>
        /// A <see cref="Path"/> to the application data folder.
        /// </returns>
        public static Path GetRoamingApplicationDataFolder(Assembly assembly)
        {
            return GetSpecialFolder(assembly, Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>
        /// Gets the roaming application data folder for the specified entry assembly.
        /// </summary>
        /// <returns>
        /// A <see cref="Path"/> to the application data folder.
        /// </returns>
        public static Path GetRoamingApplicationDataFolder()
        {
            return GetRoamingApplicationDataFolder(Assembly.GetEntryAssembly());
        }

        /// <summary>
        /// Retrieves the special folder for the specified assembly.
        /// </summary>
        /// <param name="assembly">
        /// The assembly the folder is for.
        /// </param>
        /// <param name="specialFolder">
        /// An enumerated constant that identifies a system special folder.
        /// </param>
        /// <returns>
        /// A <see cref="Path"/> for the requested folder, an empty <see cref="Path"/> object if no assembly is given,
        /// or the assembly's directory if the special folder doesn't exist or the platform is not Windows NT.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// The assembly has no <see cref="AssemblyProductAttribute"/>.
        /// </exception>
        private static Path GetSpecialFolder(Assembly assembly, Environment.SpecialFolder specialFolder)
        {
            if (assembly == null)
            {
                // A null assembly, for example when GetEntryAssembly is called from unmanaged or
                // hosted code, returns an empty Path instead of throwing.
                return new Path();
            }

            var operatingSystem = Environment.OSVersion;
            switch (operatingSystem.Platform)
            {
                case PlatformID.Win32NT:
                    {
                        // Only the Windows NT platform gets a per-user data folder. Every other
                        // platform falls through to the assembly's directory.
                        var folder = (Path)Environment.GetFolderPath(specialFolder);
                        var productAttribs = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                        if (!folder.Exists)
                        {
                            // When the special folder does not exist, this falls back to the
                            // assembly's directory, and the product attribute is not checked.
                            return new Path(assembly.Location).DirectoryName;
                        }

                        if (productAttribs.Length == 0)
                        {
                            throw new NotSupportedException();
                        }

                        // Builds <special folder>\BridaLin\<product name> and creates any missing
                        // directories before returning it. The first product attribute found is
                        // used.
                        return folder.Combine("BridaLin", ((AssemblyProductAttribute)productAttribs[0]).Product).CreateDirectories();
                    }
            }

            return new Path(assembly.Location).DirectoryName;
        }

    }
}
