using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using ZNetCS.Utilities;

/// <summary>
///   Class range type converter.
/// </summary>
internal sealed class RangeTypeConverter : TypeConverter
{
    /// <summary>
    ///   Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="sourceType"> A <see cref="Type" /> that represents the type you wish to convert from. </param>
    /// <returns> true if this converter can perform the conversion; otherwise, false. </returns>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        // Only text is accepted as a source; the text is parsed by ConvertFrom.
        if (sourceType == typeof(string))
        {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    /// <summary>
    ///   Returns whether this converter can convert the object to the specified type, using the specified context.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="destinationType"> A <see cref="Type" /> that represents the type you wish to convert to. </param>
    /// <returns> true if this converter can perform the conversion; otherwise, false. </returns>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // InstanceDescriptor support lets designer serializers emit a constructor call that
        // rebuilds the value in code.
        if (destinationType == typeof(InstanceDescriptor))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    /// <summary>
    ///   Converts the given object to the type of this converter, using the specified context and culture information.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="culture"> The <see cref="CultureInfo" /> to use as the current culture. </param>
    /// <param name="value"> The <see cref="Object" /> to convert. </param>
    /// <returns> An <see cref="Object" /> that represents the converted value. </returns>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        var text = value as string;
        if (text == null)
        {
            return base.ConvertFrom(context, culture, value);
        }
        // Parse 2-part text representation.
        string trimmed = text.Trim();
        // Blank or whitespace-only text gives null, not a Range.
        if (trimmed.Length == 0)
        {
            return null;
        }
        // Parts are split on the first character of the culture's list separator. With "," as the
        // separator, "1,5" gives Range(1, 5).
        char sepChar = culture.TextInfo.ListSeparator[0];
        string[] values = trimmed.Split(new[] { sepChar });
        var intValues = new int[values.Length];
        // Each part is parsed with the standard Int32 converter, so the same culture applies to
        // the numbers and to the separator.
        TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
        for (int i = 0; i < intValues.Length; i++)
        {
            var temp = intConverter.ConvertFromString(context, culture, values[i]);
            // A part that converts to null leaves its slot at 0.
            if (temp != null)
            {
                intValues[i] = (int)temp;
            }
        }
        // Exactly two parts are required. For example, "1,5,7" or "3" throws instead of building a
        // partial range.
        if (intValues.Length == 2)
        {
            return new Range(intValues[0], intValues[1]);
        }
        throw new ArgumentException();
    }

    /// <summary>
    ///   Converts the given value object to the specified type, using the specified context and culture information.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="culture"> A <see cref="CultureInfo" />. </param>
    /// <param name="value"> The <see cref="Object" /> to convert. </param>
    /// <param name="destinationType"> The <see cref="Type" /> to convert the value parameter to. </param>
    /// <returns>
    ///   An <see cref="Object" /> that represents the converted value.
    /// </returns>
    public override object ConvertTo(
        ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // The null check on the destination type comes first so that every later branch can
        // compare against it.
        if (destinationType == null)
        {
            throw new ArgumentNullException(ResourceText.hh(1451509448));
        }
        if (value is Range)
        {
            if (destinationType == typeof(string))
            {
                var range = (Range)value;

                // The separator is built from the culture's full ListSeparator. ConvertFrom splits
                // on its first character, so text produced here parses back under the same
                // culture.
                string sep = string.Format(ResourceText.hh(1451509521), culture.TextInfo.ListSeparator);
                TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
                var values = new string[2];
                // Minimum is written first and Maximum second, matching the order ConvertFrom
                // expects.
                values[0] = intConverter.ConvertToString(context, culture, range.Minimum);
                values[1] = intConverter.ConvertToString(context, culture, range.Maximum);
                return string.Join(sep, values);
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                var range = (Range)value;
                Type t = typeof(Range);
                // The descriptor needs the (int, int) constructor. If that constructor is not
                // found, the value falls through to the base conversion.
                ConstructorInfo ci = t.GetConstructor(new[] { typeof(int), typeof(int) });
                if (ci != null)
                {
                    // The arguments are passed in constructor order: minimum, then maximum.
                    return new InstanceDescriptor(ci, new object[] { range.Minimum, range.Maximum });
                }
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    /// <summary>
    ///   Creates an instance of the type that this <see cref="TypeConverter" /> is associated with, using the specified context, given a set of property values for the object.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="propertyValues"> A dictionary of new property values. </param>
    /// <returns>
    ///   An <see cref="Object" /> representing the given <see cref="System.Collections.IDictionary" />.
    /// </returns>
    public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
    {
        if (propertyValues == null)
        {
            throw new ArgumentNullException(ResourceText.hh(1451509465));
        }
        // The values are looked up by property name. Both must be present and boxed ints, or
        // ArgumentException is thrown.
        var val1 = propertyValues[ResourceText.hh(1451509292)];
        var val2 = propertyValues[ResourceText.hh(1451509306)];
        if (val1 == null || val2 == null || !(val1 is int) || !(val2 is int))
        {
            throw new ArgumentException();
        }
        return new Range((int)val1, (int)val2);
    }

    /// <summary>
    ///   Returns whether changing a value on this object requires a call to <see
    ///    cref="M:System.ComponentModel.TypeConverter.CreateInstance(System.Collections.IDictionary)" /> to create a
    ///   new value.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <returns>
    ///   This method returns true if <see cref="M:System.ComponentModel.TypeConverter.CreateInstance(System.Collections.IDictionary)" /> should be called when a change is made to one or more
    ///   properties of this object; otherwise, false.
    /// </returns>
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        // Range values are rebuilt through CreateInstance whenever a child property changes,
        // rather than being mutated in place.
        return true;
    }

    /// <summary>
    ///   Returns a collection of properties for the type of array specified by the value parameter, using the specified context and attributes.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <param name="value"> An <see cref="Object" /> that specifies the type of array for which to get properties. </param>
    /// <param name="attributes">An array of type <see cref="Attribute" /> that is used as a filter.</param>
    /// <returns>
    ///   A <see cref="PropertyDescriptorCollection" /> with the properties that are exposed for this data type, or null if there are no properties.
    /// </returns>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(Range), attributes);
        // The sort fixes the display order of the two properties, matching the order of the names
        // read in CreateInstance.
        return props.Sort(new[] { ResourceText.hh(1451509292), ResourceText.hh(1451509306) });
    }

    /// <summary>
    ///   Returns whether this object supports properties, using the specified context.
    /// </summary>
    /// <param name="context"> <see cref="ITypeDescriptorContext" /> that provides a format context. </param>
    /// <returns>
    ///   true if <see cref="M:System.ComponentModel.TypeConverter.GetProperties(System.ComponentModel.ITypeDescriptorContext,System.Object,System.Attribute[])" /> should be called to find the properties of this object; otherwise, false.
    /// </returns>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        return true;
    }
}
