namespace ZNetCS.Utilities.Serialization
{
    /// <summary>
    /// The format an object is stored in.
    /// </summary>
    public enum SerializedFormat
    {
        /// <summary>
        /// The type's data contract, as XML.
        /// </summary>
        Auto
    }
}
