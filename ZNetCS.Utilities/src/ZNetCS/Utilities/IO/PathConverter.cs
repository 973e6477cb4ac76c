namespace ZNetCS.Utilities.IO
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts a <see cref="Path"/> from and to its text, so bound text boxes and grid cells edit it.
    /// </summary>
    public class PathConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether the type can be converted to a path: only text can.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether a path can be converted to the type: text can.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts a text to a path.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            return text != null ? new Path(text) : base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts a path to its text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return value == null ? string.Empty : value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
