namespace ZNetCS.Utilities.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Provides extension methods for any number type
    /// </summary>
    public static class NumberExtension
    {
        /// <summary>
        /// Returns whether or not the encapsulated value is evenly divisible by <paramref name="potentialFactor"/>
        /// </summary>
        /// <param name="potentialFactor">
        /// The number to check against.
        /// </param>
        /// <param name="i">
        /// The number to be evenly divisible.
        /// </param>
        /// <returns>
        /// <c>true</c> If the number is evenly divisible, otherwise <c>false</c>.
        /// </returns>
        /// <example>
        /// <code>
        /// int x = 12;
        /// x.Divides(4);
        /// x.Divides(3);
        /// x.Divides(7);
        /// </code>
        /// The first two lines will return $<c>true</c>
        /// The last line will return $<c>false</c>
        /// </example>
        public static bool Divides(this int potentialFactor, int i)
        {
            // A zero potentialFactor throws DivideByZeroException. The receiver is the divisor, so
            // 4.Divides(12) is true.
            return i % potentialFactor == 0;
        }

        /// <summary>
        /// Returns whether or not the encapsulated value is evenly divisible by <paramref name="potentialFactor"/>
        /// </summary>
        /// <param name="potentialFactor">
        /// The number to check against.
        /// </param>
        /// <param name="i">
        /// The number to be evenly divisible.
        /// </param>
        /// <returns>
        /// <c>true</c> If the number is evenly divisible, otherwise <c>false</c>.
        /// </returns>
        /// <example>
        /// <code>
        /// long x = 12;
        /// x.Divides(4);
        /// x.Divides(3);
        /// x.Divides(7);
        /// </code>
        /// The first two lines will return $<c>true</c>
        /// The last line will return $<c>false</c>
        /// </example>
        public static bool Divides(this long potentialFactor, long i)
        {
            // A zero potentialFactor throws DivideByZeroException; long.MinValue % -1 can also
            // throw OverflowException.
            return i % potentialFactor == 0;
        }

        /// <summary>
        /// Returns whether or not the encapsulated value is evenly divisible by <paramref name="potentialFactor"/>
        /// </summary>
        /// <param name="potentialFactor">
        /// The number to check against.
        /// </param>
        /// <param name="i">
        /// The number to be evenly divisible.
        /// </param>
        /// <returns>
        /// <c>true</c> If the number is evenly divisible, otherwise <c>false</c>.
        /// </returns>
        /// <example>
        /// <code>
        /// short x = 12;
        /// x.Divides(4);
        /// x.Divides(3);
        /// x.Divides(7);
        /// </code>
        /// The first two lines will return $<c>true</c>
        /// The last line will return $<c>false</c>
        /// </example>
        public static bool Divides(this short potentialFactor, short i)
        {
            // Both operands are promoted to int before the remainder; a zero potentialFactor
            // throws DivideByZeroException.
            return i % potentialFactor == 0;
        }

        /// <summary>
        /// Returns whether or not the encapsulated value is evenly divisible by <paramref name="potentialFactor"/>
        /// </summary>
        /// <param name="potentialFactor">
        /// The number to check against.
        /// </param>
        /// <param name="i">
        /// The number to be evenly divisible.
        /// </param>
        /// <returns>
        /// <c>true</c> If the number is evenly divisible, otherwise <c>false</c>.
        /// </returns>
        /// <example>
        /// <code>
        /// byte x = 12;
        /// x.Divides(4);
        /// x.Divides(3);
        /// x.Divides(7);
        /// </code>
        /// The first two lines will return $<c>true</c>
        /// The last line will return $<c>false</c>
        /// </example>
        public static bool Divides(this byte potentialFactor, byte i)
        {
            // Both operands are promoted to int before the remainder; a zero potentialFactor
            // throws DivideByZeroException.
            return i % potentialFactor == 0;
        }

        /// <summary>
        /// Gets the factors for the specified int value.
        /// </summary>
        /// <param name="i">
        /// The int value to get the factors for.
        /// </param>
        /// <returns>
        /// The factors for the specified int value.
        /// </returns>
        /// <example>
        /// <code>
        /// int x = 12;
        /// var y = x.Factors();
        /// </code>
        /// <c>y</c> will contain of list of <c>int</c> values representing <c>1</c>, <c>2</c>, <c>3</c>, <c>4</c>, <c>6</c> and <c>12</c>.
        /// </example>
        public static IEnumerable<int> Factors(this int i)
        {
            // Tests every candidate from 1 to i, so the cost grows linearly with i. Zero or a
            // negative i gives an empty sequence. Evaluation is deferred until the result is
            // enumerated.
            return Enumerable.Range(1, i).Where(candidate => candidate.Divides(i));
        }

        /// <summary>
        /// Gets the factors for the specified short value.
        /// </summary>
        /// <param name="i">
        /// The short value to get the factors for.
        /// </param>
        /// <returns>
        /// The factors for the specified short value.
        /// </returns>
        /// <example>
        /// <code>
        /// short x = 12;
        /// var y = x.Factors();
        /// </code>
        /// <c>y</c> will contain of list of <c>short</c> values representing <c>1</c>, <c>2</c>, <c>3</c>, <c>4</c>, <c>6</c> and <c>12</c>.
        /// </example>
        public static IEnumerable<short> Factors(this short i)
        {
            // Candidates never exceed i, so the cast back to short cannot overflow; a negative i
            // makes Range throw.
            return Enumerable.Range(1, i).Where(candidate => candidate.Divides(i)).Select(candidate => (short)candidate);
        }

        /// <summary>
        /// Gets the factors for the specified byte value.
        /// </summary>
        /// <param name="i">
        /// The byte value to get the factors for.
        /// </param>
        /// <returns>
        /// The factors for the specified byte value.
        /// </returns>
        /// <example>
        /// <code>
        /// byte x = 12;
        /// var y = x.Factors();
        /// </code>
        /// <c>y</c> will contain of list of <c>byte</c> values representing <c>1</c>, <c>2</c>, <c>3</c>, <c>4</c>, <c>6</c> and <c>12</c>.
        /// </example>
        public static IEnumerable<byte> Factors(this byte i)
        {
            // Candidates are at most 255, so the cast back to byte is lossless; a value of 0
            // yields an empty sequence.
            return Enumerable.Range(1, i).Where(candidate => candidate.Divides(i)).Select(candidate => (byte)candidate);
        }
    }
}
