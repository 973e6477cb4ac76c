namespace ZNetCS.Utilities.Collections
{
    using System.Collections.Generic;

    /// <summary>
    /// The collection extension.
    /// </summary>
    public static class CollectionExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Adds the items to the end of the collection, in order.
        /// </summary>
        /// <typeparam name="T">
        /// The element type.
        /// </typeparam>
        /// <param name="collection">
        /// The collection to add to.
        /// </param>
        /// <param name="items">
        /// The items to add.
        /// </param>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }

        #endregion
    }
}
