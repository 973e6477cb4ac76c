// Stand-in: the real ResourceText is a hidden string table that turns a number into a resource
// name or text. This file stands in for it and decodes nothing: every number gives no text.

/// <summary>
/// Stand-in for the hidden string table; see README.
/// </summary>
internal static class ResourceText
{
    /// <summary>
    /// Returns no text (null) for every number.
    /// </summary>
    internal static string hh(int number)
    {
        return null;
    }
}
