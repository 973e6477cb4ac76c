namespace ZNetCS.Utilities.Serialization
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;

    using Path = ZNetCS.Utilities.IO.Path;

    /// <summary>
    /// Loads and saves objects of <typeparamref name="T"/> in files.
    /// </summary>
    /// <typeparam name="T">
    /// The stored type.
    /// </typeparam>
    public static class ObjectSerializer<T>
    {
        #region Public Methods and Operators

        /// <summary>
        /// Loads an object from the file at <paramref name="path"/>.
        /// </summary>
        /// <param name="path">
        /// The file.
        /// </param>
        /// <param name="format">
        /// The format of the file.
        /// </param>
        /// <returns>
        /// The loaded object.
        /// </returns>
        public static T Load(Path path, SerializedFormat format)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }

        /// <summary>
        /// Saves <paramref name="value"/> into the file at <paramref name="path"/>.
        /// </summary>
        /// <param name="value">
        /// The object to save.
        /// </param>
        /// <param name="path">
        /// The file.
        /// </param>
        /// <param name="format">
        /// The format of the file.
        /// </param>
        public static void Save(T value, Path path, SerializedFormat format)
        {
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                new DataContractSerializer(typeof(T)).WriteObject(writer, value);
            }
        }

        #endregion
    }
}
