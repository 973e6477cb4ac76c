namespace ZNetCS.Utilities.Collections
{
    using System.Collections.Generic;

    /// <summary>
    /// Compares two sequences element by element; when one ends first, the shorter comes first.
    /// </summary>
    /// <typeparam name="T">
    /// The element type.
    /// </typeparam>
    public class EnumerableComparer<T> : IComparer<IEnumerable<T>>
    {
        #region Public Methods and Operators

        /// <summary>
        /// Compares two sequences.
        /// </summary>
        /// <param name="x">
        /// The first sequence.
        /// </param>
        /// <param name="y">
        /// The second sequence.
        /// </param>
        /// <returns>
        /// Less than zero when <paramref name="x"/> comes first, zero when equal, otherwise greater than zero.
        /// </returns>
        public int Compare(IEnumerable<T> x, IEnumerable<T> y)
        {
            Comparer<T> comparer = Comparer<T>.Default;
            using (IEnumerator<T> left = x.GetEnumerator())
            using (IEnumerator<T> right = y.GetEnumerator())
            {
                while (true)
                {
                    bool hasLeft = left.MoveNext();
                    bool hasRight = right.MoveNext();
                    if (!hasLeft || !hasRight)
                    {
                        return hasLeft.CompareTo(hasRight);
                    }

                    int result = comparer.Compare(left.Current, right.Current);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }
        }

        #endregion
    }
}
