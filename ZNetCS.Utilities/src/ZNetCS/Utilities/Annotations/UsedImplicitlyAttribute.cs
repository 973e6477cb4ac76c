namespace ZNetCS.Utilities.Annotations
{
    using System;

    /// <summary>
    /// Marks a member that is used only through reflection or by the runtime, so it is not unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
