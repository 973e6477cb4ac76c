/// <summary>
///   A strongly-typed resource class, for localizing strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LocalizedStrings {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceText.hh(1451508155), typeof(LocalizedStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    ///   Returns the culture that overrides the current thread's CurrentUICulture
    ///   for resource lookups using this strongly typed resource class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static void SetCulture(global::System.Globalization.CultureInfo culture) {
        resourceCulture = culture;
    }

    internal static string GetCannotAdd() {
        return GetResourceManager().GetString(ResourceText.hh(1451508199), resourceCulture);
    }

    internal static string GetCannotRemove() {
        return GetResourceManager().GetString(ResourceText.hh(1451508180), resourceCulture);
    }

    internal static string GetTypeIsNotEnum() {
        return GetResourceManager().GetString(ResourceText.hh(1451507973), resourceCulture);
    }

    internal static string GetDefaultExceptionMessage() {
        return GetResourceManager().GetString(ResourceText.hh(1451508081), resourceCulture);
    }

    internal static string GetText05() {
        return GetResourceManager().GetString(ResourceText.hh(1451508053), resourceCulture);
    }

    internal static string GetText06() {
        return GetResourceManager().GetString(ResourceText.hh(1451507903), resourceCulture);
    }

    internal static string GetText07() {
        return GetResourceManager().GetString(ResourceText.hh(1451507950), resourceCulture);
    }

    internal static string GetText08() {
        return GetResourceManager().GetString(ResourceText.hh(1451507914), resourceCulture);
    }

    internal static string GetText09() {
        return GetResourceManager().GetString(ResourceText.hh(1451507750), resourceCulture);
    }

    internal static string GetText10() {
        return GetResourceManager().GetString(ResourceText.hh(1451507772), resourceCulture);
    }

    internal static string GetText11() {
        return GetResourceManager().GetString(ResourceText.hh(1451507735), resourceCulture);
    }

    internal static string GetText12() {
        return GetResourceManager().GetString(ResourceText.hh(1451507827), resourceCulture);
    }

    internal static string GetText13() {
        return GetResourceManager().GetString(ResourceText.hh(1451507793), resourceCulture);
    }

    internal static string GetText14() {
        return GetResourceManager().GetString(ResourceText.hh(1451508655), resourceCulture);
    }

    internal static string GetText15() {
        return GetResourceManager().GetString(ResourceText.hh(1451508616), resourceCulture);
    }

    internal static string GetText16() {
        return GetResourceManager().GetString(ResourceText.hh(1451508708), resourceCulture);
    }

    internal static string GetText17() {
        return GetResourceManager().GetString(ResourceText.hh(1451508679), resourceCulture);
    }

    internal static string GetText18() {
        return GetResourceManager().GetString(ResourceText.hh(1451508519), resourceCulture);
    }

    internal static string GetText19() {
        return GetResourceManager().GetString(ResourceText.hh(1451508489), resourceCulture);
    }

    internal static string GetText20() {
        return GetResourceManager().GetString(ResourceText.hh(1451508576), resourceCulture);
    }

    internal static string GetText21() {
        return GetResourceManager().GetString(ResourceText.hh(1451508606), resourceCulture);
    }
}
