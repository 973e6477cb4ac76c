namespace ZNetCS.Utilities
{
    using System;

    /// <summary>
    /// Event data for another instance of the program that has started.
    /// </summary>
    public class OtherInstanceCreatedEventArgs : EventArgs
    {
    }
}
