namespace ZNetCS.Utilities.Extensions
{
    using System;
    using System.Globalization;

    /// <summary>
    /// The enumeration extension.
    /// </summary>
    [CLSCompliant(false)]
    public static class EnumerationExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Concatenate a bit to the specified enum value.
        /// </summary>
        /// <typeparam name="T">
        /// Any available enum
        /// </typeparam>
        /// <param name="type">
        /// The value to be concatenated to.
        /// </param>
        /// <param name="value">
        /// The value to be concatenated.
        /// </param>
        /// <returns>
        /// A new <see cref="Enum"/> with the specified value concatenated to the specified enum value.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// The generic type parameter is not an enum or a concatenation cannot be made.
        /// </exception>
        /// <seealso cref="http://www.codeproject.com/Articles/333253/Extending-Enum-methods"/>
        public static T Add<T>(this Enum type, T value) where T : struct, IConvertible
        {
            // The generic constraint cannot require an enum on this framework, so the check
            // happens at run time and applies before any conversion is tried.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(LocalizedStrings.GetTypeIsNotEnum());
            }

            try
            {
                // Both operands are widened to ulong, ORed, then converted back to the enum's
                // underlying type; a combined value that does not fit that type makes ChangeType
                // throw, and the exception is rewrapped as an ArgumentException.
                return (T)ToUnderlyingType<T>(ToUnsignedLong(type) | ToUnsignedLong(value));
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format(LocalizedStrings.GetCannotAdd(), typeof(T).Name), ex);
            }
        }

        /// <summary>
        /// Check if a specified value exists in the specified enum.
        /// </summary>
        /// <typeparam name="T">
        /// Any available enum
        /// </typeparam>
        /// <param name="type">
        /// The value to be checked in.
        /// </param>
        /// <param name="value">
        /// The value to check for.
        /// </param>
        /// <returns>
        /// <c>true</c> if the value exists in the specified enum value, otherwise <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// The generic type parameter is not an enum. Exceptions as a result of the underlying framework
        /// should be caught and <c>false</c> will be returned.
        /// </exception>
        /// <seealso cref="http://www.codeproject.com/Articles/333253/Extending-Enum-methods"/>
        public static bool Has<T>(this Enum type, T value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(LocalizedStrings.GetTypeIsNotEnum());
            }

            try
            {
                // True only when every bit of value is set in type, so a zero value always yields
                // true; a conversion failure yields false instead of throwing.
                return (ToUnsignedLong(type) & ToUnsignedLong(value)) == ToUnsignedLong(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Check that both types are equal.
        /// </summary>
        /// <typeparam name="T">
        /// Any available enum
        /// </typeparam>
        /// <param name="type">
        /// The original type to check.
        /// </param>
        /// <param name="value">
        /// The value to be checked to.
        /// </param>
        /// <returns>
        /// <c>true</c> if the values are equal, otherwise <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// The generic type parameter is not an enum. Exceptions as a result of the underlying framework
        /// should be caught and <c>false</c> will be returned.
        /// </exception>
        /// <seealso cref="http://www.codeproject.com/Articles/333253/Extending-Enum-methods"/>
        public static bool Is<T>(this Enum type, T value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(LocalizedStrings.GetTypeIsNotEnum());
            }

            try
            {
                // Compares raw numeric values only, so different enum types with the same number
                // compare equal.
                return ToUnsignedLong(type) == ToUnsignedLong(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the specified value from the specified enum value.
        /// </summary>
        /// <typeparam name="T">
        /// Any available enum
        /// </typeparam>
        /// <param name="type">
        /// The value to be removed from.
        /// </param>
        /// <param name="value">
        /// The value to be removed.
        /// </param>
        /// <returns>
        /// The new value with the specified value removed.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// The generic type parameter is not an enum
        /// </exception>
        /// <seealso cref="http://www.codeproject.com/Articles/333253/Extending-Enum-methods"/>
        public static T Remove<T>(this Enum type, T value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(LocalizedStrings.GetTypeIsNotEnum());
            }

            try
            {
                // Clears the bits of value from type; bits of value not set in type have no
                // effect.
                return (T)ToUnderlyingType<T>(ToUnsignedLong(type) & ~ToUnsignedLong(value));
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format(LocalizedStrings.GetCannotRemove(), typeof(T).Name), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the specified bits back to the underlying type of <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">
        /// Any available enum
        /// </typeparam>
        /// <param name="value">
        /// The bits, as <see cref="ToUnsignedLong"/> gives them.
        /// </param>
        /// <returns>
        /// The value of the underlying type.
        /// </returns>
        private static object ToUnderlyingType<T>(ulong value)
        {
            // A signed type's bits were sign-extended, so they are read back as a long; a negative
            // member such as -1 then converts instead of overflowing.
            Type underlyingType = Enum.GetUnderlyingType(typeof(T));
            switch (Type.GetTypeCode(underlyingType))
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return Convert.ChangeType(unchecked((long)value), underlyingType, CultureInfo.InvariantCulture);
            }

            return Convert.ChangeType(value, underlyingType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns an <see cref="ulong"/> representation of the specified argument.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// An <see cref="ulong"/> value.
        /// </returns>
        private static ulong ToUnsignedLong(object value)
        {
            // Signed types are sign-extended through long before the cast to ulong, so -1 becomes
            // all bits set; this keeps flag arithmetic consistent for negative members.
            switch (Convert.GetTypeCode(value))
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return (ulong)Convert.ToInt64(value, CultureInfo.InvariantCulture);

                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }

            // Reached for any non-integral type code, including a null argument, which gives
            // TypeCode.Empty.
            throw new InvalidOperationException("The value is invalid.");
        }

        #endregion
    }
}
