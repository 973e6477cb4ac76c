using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZNetCS.Utilities.Annotations;

/// <summary>
/// Wraps one line of text in markup; the set of entries decides which tags open and close here and
/// which stay open for later lines.
/// </summary>
internal sealed class MarkupBuilder : ITextStyleFormatter
{
    /// <summary>
    /// A set, so adding a duplicate style and state a second time has no effect.
    /// </summary>
    private readonly ISet<IStyledSpan> _entries = new HashSet<IStyledSpan>();

    public MarkupBuilder(string text)
    {
        OpenTag = text;
    }

    public string OpenTag { get; private set; }

    public void AddEntry(StyleComparer item)
    {
        _entries.Add(item);
    }

    public void AddEntries(IEnumerable<StyleComparer> collection)
    {
        foreach (var item in collection)
            AddEntry(item);
    }

    /// <summary>
    /// Simple styles are wrapped first and font attributes second, so any font tag ends up
    /// outermost around the text.
    /// </summary>
    public string FormatTags(IDictionary<TextStyle, int> closeMap, bool addText)
    {
        var sb = new StringBuilder(OpenTag);

        AppendCloseBodyTags(sb, closeMap);
        AppendCloseNonBodyTags(sb, closeMap);

        if (addText)
        {
            // Emits every close counted in closeMap, including counts left by earlier lines, in
            // ascending style order.
            foreach (var key in closeMap.Keys.OrderBy(lx => lx))
            {
                for (var i = 0; i < closeMap[key]; i++)
                {
                    sb.Append(CloseTag(key));
                }
            }
        }
        return sb.ToString();
    }

    [UsedImplicitly]
    private string TestParse()
    {
        return FormatTags(new Dictionary<TextStyle, int>(), true);
    }

    private void AppendCloseBodyTags(StringBuilder sb, IDictionary<TextStyle, int> closeMap)
    {
        var entriesToCheck = _entries
            .Where(lx => Contains(lx.Style) && lx.IsStyleSet)
            .OrderBy(lx => lx.Style)
            .ToList();

        var entriesToClose = _entries
            .Where(lx => Contains(lx.Style) && lx.IsStyleSet == false)
            .OrderBy(lx => lx.Style)
            .ToList();

        // A style that is both set and unset on this line is treated as carrying on, so its close
        // is dropped from the list.
        foreach (var entry in entriesToCheck.ToList())
        {
            var entry1 = entry;
            var item = entriesToClose.SingleOrDefault(lx => lx.Style == entry1.Style);
            if (item != null)
                entriesToClose.Remove(item);
        }

        // Each insert goes at the front, so the last style in sorted order becomes the outermost
        // open tag.
        foreach (var item in entriesToClose)
        {
            sb.Insert(0, GetOpenTag(item.Style));
            sb.Append(CloseTag(item.Style));
        }

        // These tags are opened without a close; the count in closeMap lets a later line close
        // them.
        foreach (var item in entriesToCheck)
        {
            sb.Insert(0, GetOpenTag(item.Style));
            if (closeMap.ContainsKey(item.Style))
            {
                closeMap[item.Style]++;
            }
            else
            {
                closeMap.Add(item.Style, 1);
            }
        }
    }

    private void AppendCloseNonBodyTags(StringBuilder sb, IDictionary<TextStyle, int> closeMap)
    {
        var headerEntriesToCheck = _entries
            .Where(lx => Contains(lx.Style) == false && lx.IsStyleSet)
            .OrderBy(lx => lx.Style)
            .ToList();

        var headerEntriesToClose = _entries
            .Where(lx => Contains(lx.Style) == false && lx.IsStyleSet == false)
            .OrderBy(lx => lx.Style)
            .ToList();

        // All font attributes that end on this line share one font tag that is closed at once.
        if (headerEntriesToClose.Count > 0)
        {
            sb.Insert(0, BuildFontTag(headerEntriesToClose));
            sb.Append(CloseTag(TextStyle.Font));
        }

        if (headerEntriesToCheck.Count == 0) return;

        sb.Insert(0, BuildFontTag(headerEntriesToCheck));
        // The byte maximum cast to TextStyle is used as the closeMap key for a font tag that stays
        // open.
        if (closeMap.ContainsKey((TextStyle)Byte.MaxValue))
        {
            closeMap[((TextStyle) Byte.MaxValue)]++;
        }
        else
        {
            closeMap.Add(((TextStyle) Byte.MaxValue), 1);
        }
    }

    private string BuildFontTag(IList<IStyledSpan> headers)
    {
        if (headers.Count <= 0)
            return string.Empty;

        var builder = new StringBuilder("<font");

        foreach (var header in headers)
        {
            switch (header.Style)
            {
                case TextStyle.FontColor:
                {
                    var color = header.Value.ToString();
                    var hex = color.StartsWith("&H") ? color.Substring(2) : color;
                    string res;
                    // A six-character value, with or without the "&H" prefix, has its three
                    // character pairs reversed, so "AABBCC" becomes "ccbbaa".
                    if (hex.Length == 6)
                    {
                        var hexArray = hex.Select(lx => lx.ToString(CultureInfo.InvariantCulture)).ToList();
                        res = string.Format("{0}{1}{2}{3}{4}{5}", hexArray.ElementAt(4), hexArray.ElementAt(5), hexArray.ElementAt(2), hexArray.ElementAt(3), hexArray.ElementAt(0), hexArray.ElementAt(1));
                    }
                    else
                    {
                        res = hex;
                    }
                    builder.Append(color.StartsWith("&H") ? string.Format(" color=#{0}", res.ToLower()) : string.Format(" color=#{0}", res.ToLower()));
                }
                    break;
                case TextStyle.FontSize:
                    builder.Append(string.Format(" size=\"{0}\"", header.Value));
                    break;
                case TextStyle.FontFace:
                    builder.Append(string.Format(" face=\"{0}\"", header.Value));
                    break;
            }
        }
        builder.Append('>');
        return builder.ToString();
    }

    private string CloseTag(TextStyle key)
    {
        switch (key)
        {
            case TextStyle.Italic:
                return "</i>";
            case TextStyle.Bold:
                return "</b>";
            case TextStyle.Underline:
                return "</u>";
            case TextStyle.Stroke:
                return "</s>";
            case TextStyle.Font:
                return "</font>";
        }
        // Any style without a markup tag throws here.
        throw new ArgumentOutOfRangeException(Resources.StrtSettingsParser_CloseTag_key);
    }

    private string GetOpenTag(TextStyle key)
    {
        switch (key)
        {
            case TextStyle.Italic:
                return "<i>";
            case TextStyle.Bold:
                return "<b>";
            case TextStyle.Underline:
                return "<u>";
            case TextStyle.Stroke:
                return "<s>";
        }
        // There is no case for Font or the font attributes; those go through BuildFontTag instead.
        throw new ArgumentOutOfRangeException(Resources.StrtSettingsParser_CloseTag_key);
    }

    /// <summary>
    /// True for simple styles; false only for the three font attributes, which are merged into one
    /// font tag.
    /// </summary>
    private bool Contains(TextStyle key)
    {
        switch (key)
        {
            case TextStyle.FontColor:
            case TextStyle.FontFace:
            case TextStyle.FontSize:
                return false;
        }
        return true;
    }
}
