namespace ZNetCS.Utilities.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Keys and values in the order they were added; a list of pairs, so a binding source shows
    /// their Key and Value members.
    /// </summary>
    /// <typeparam name="TKey">
    /// The key type.
    /// </typeparam>
    /// <typeparam name="TValue">
    /// The value type.
    /// </typeparam>
    public class OrderedDictionary<TKey, TValue> : Collection<KeyValuePair<TKey, TValue>>
    {
        #region Public Methods and Operators

        /// <summary>
        /// Adds a key and its value at the end.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The key is there already.
        /// </exception>
        public void Add(TKey key, TValue value)
        {
            if (this.ContainsKey(key))
            {
                throw new ArgumentException("An item with the same key has already been added.", "key");
            }

            this.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Returns whether the key is there.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// <c>true</c> if a pair has the key, otherwise <c>false</c>.
        /// </returns>
        public bool ContainsKey(TKey key)
        {
            return this.Any(pair => EqualityComparer<TKey>.Default.Equals(pair.Key, key));
        }

        #endregion
    }
}
