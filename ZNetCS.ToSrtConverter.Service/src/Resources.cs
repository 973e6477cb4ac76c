/*
 * Creates one ResourceManager the first time it is needed, over this assembly's "Resources"
 * resource set. Each message property then looks up its text by key, in Culture, on every read, so
 * a change to Culture affects later reads.
 */
using System.Globalization;
using System.Resources;

/// <summary>
/// A strongly-typed resource class over Resources.resx, for the texts of this part.
/// </summary>
internal static class Resources
{
    private static ResourceManager resourceManager;

    internal static ResourceManager ResourceManager
    {
        get
        {
            // The manager is built on first use and then kept, so every property shares a single
            // instance.
            if (resourceManager == null)
            {
                // The base name has no namespace prefix because this class is in the global
                // namespace. The embedded resource is found only under exactly this name.
                resourceManager = new ResourceManager("Resources", typeof(Resources).Assembly);
            }

            return resourceManager;
        }
    }

    /// <summary>
    /// While Culture is null, ResourceManager uses the current UI culture of the calling thread.
    /// </summary>
    internal static CultureInfo Culture { get; set; }

    /// <summary>
    /// Message for a style that has no tag.
    /// </summary>
    internal static string MarkupBuilder_NoTag
    {
        // GetString returns null when the key is missing from every culture's resources, so
        // callers may receive null rather than an exception.
        get { return ResourceManager.GetString("MarkupBuilder_NoTag", Culture); }
    }

    /// <summary>
    /// Format with the style, whether it is set and its value.
    /// </summary>
    internal static string StyleComparer_ToString
    {
        get { return ResourceManager.GetString("StyleComparer_ToString", Culture); }
    }

    /// <summary>
    /// The Processor_ texts below are read by key in the same way; the key of each one matches its
    /// property name.
    /// </summary>
    internal static string Processor_FolderNotFound
    {
        get { return ResourceManager.GetString("Processor_FolderNotFound", Culture); }
    }

    internal static string Processor_SearchingFolder
    {
        get { return ResourceManager.GetString("Processor_SearchingFolder", Culture); }
    }

    internal static string Processor_Processed
    {
        get { return ResourceManager.GetString("Processor_Processed", Culture); }
    }

    internal static string Processor_ConversionFailed
    {
        get { return ResourceManager.GetString("Processor_ConversionFailed", Culture); }
    }

    internal static string Processor_FpsFailed
    {
        get { return ResourceManager.GetString("Processor_FpsFailed", Culture); }
    }

    internal static string Processor_LineNotRead
    {
        get { return ResourceManager.GetString("Processor_LineNotRead", Culture); }
    }

    internal static string Processor_UnknownType
    {
        get { return ResourceManager.GetString("Processor_UnknownType", Culture); }
    }

    internal static string Processor_MediaInfoNotLoaded
    {
        get { return ResourceManager.GetString("Processor_MediaInfoNotLoaded", Culture); }
    }

    internal static string Processor_MediaInfoUnavailable
    {
        get { return ResourceManager.GetString("Processor_MediaInfoUnavailable", Culture); }
    }
}
