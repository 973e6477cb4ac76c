namespace ZNetCS.Utilities
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Reads options from the arguments of a command line.
    /// </summary>
    public class CommandLineParser
    {
        #region Fields

        /// <summary>
        /// The arguments, in order.
        /// </summary>
        private readonly List<string> args;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineParser"/> class.
        /// </summary>
        /// <param name="args">
        /// The arguments of the command line.
        /// </param>
        public CommandLineParser(IEnumerable<string> args)
        {
            this.args = args.ToList();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns whether the option is given, exactly as written.
        /// </summary>
        /// <param name="option">
        /// The option, such as <c>-sp</c>.
        /// </param>
        /// <returns>
        /// <c>true</c> if the option is among the arguments, otherwise <c>false</c>.
        /// </returns>
        public bool Contains(string option)
        {
            return this.args.Contains(option);
        }

        /// <summary>
        /// Returns the argument that follows the option.
        /// </summary>
        /// <param name="option">
        /// The option, such as <c>-sp</c>.
        /// </param>
        /// <returns>
        /// The argument after the option, or null when the option is not given or is the last argument.
        /// </returns>
        public string Single(string option)
        {
            int index = this.args.IndexOf(option);
            return index >= 0 && index + 1 < this.args.Count ? this.args[index + 1] : null;
        }

        #endregion
    }
}
