namespace ZNetCS.Utilities
{
    /// <summary>
    /// Event data for a change of progress.
    /// </summary>
    public class ProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">
        /// The percentage done.
        /// </param>
        /// <param name="userState">
        /// The state, such as a message.
        /// </param>
        public ProgressChangedEventArgs(int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
        }
    }
}
