using System.Collections.Generic;

/// <summary>
/// Holds one style change for a caption line; equality and hashing look only at Style and
/// IsStyleSet, so two entries that differ just in Value count as the same.
/// </summary>
internal sealed class StyleComparer : IStyledSpan, IEqualityComparer<IStyledSpan>
{
    public StyleComparer(TextStyle style, bool isStyleSet, object value)
    {
        Style = style;
        IsStyleSet = isStyleSet;
        Value = value;
    }

    public bool IsStyleSet { get; private set; }

    public TextStyle Style { get; private set; }

    public object Value { get; private set; }

    #region Overrides of Object

    public override bool Equals(object obj)
    {
        var entry = obj as StyleComparer;
        return entry != null && Equals((IStyledSpan)this, (IStyledSpan)entry);
    }

    public override int GetHashCode()
    {
        return GetHashCode((IStyledSpan)this);
    }

    public override string ToString()
    {
        return string.Format(Resources.StyleComparer_ToString, Style, IsStyleSet, Value);
    }

    #endregion

    #region Implementation of IEqualityComparer<in IStyledSpan>

    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <returns>
    /// true if the specified objects are equal; otherwise, false.
    /// </returns>
    public bool Equals(IStyledSpan x, IStyledSpan y)
    {
        // Value is ignored here, so a set keeps only the first entry added for a given style and
        // set state.
        return x.Style == y.Style && x.IsStyleSet == y.IsStyleSet;
    }

    /// <summary>
    /// Returns a hash code for the specified object.
    /// </summary>
    /// <returns>
    /// A hash code for the specified object.
    /// </returns>
    /// <param name="obj"/>
    public int GetHashCode(IStyledSpan obj)
    {
        // Must use the same two fields as Equals so equal entries land in the same hash bucket.
        return obj.Style.GetHashCode() ^ obj.IsStyleSet.GetHashCode();
    }

    #endregion
}
