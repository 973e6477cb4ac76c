/*
 * Wraps one piece of text in HTML-like tags built from a set of style entries, for subtitle
 * output. FormatTags copies the text, wraps it first in italic, bold, underline or strike tags,
 * then in font tags, so the font tags end up outermost. Styles that are being opened are counted
 * in a caller-supplied map and left open, so the same map can be carried across several pieces of
 * text and passed with closing set to emit the pending close tags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZNetCS.Utilities.Annotations;

internal sealed class MarkupBuilder : ITextStyleFormatter
{
    /// <summary>
    /// For StyleComparer entries, equality looks only at Style and IsStyleSet, so a later entry
    /// with the same pair but a different Value is not added.
    /// </summary>
    private readonly ISet<IStyledSpan> _entries = new HashSet<IStyledSpan>();

    public MarkupBuilder(string text)
    {
        Text = text;
    }

    public string Text { get; private set; }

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
    /// Mutates closeMap: each style opened here adds one to its count. The counts are not reset
    /// when close tags are emitted.
    /// </summary>
    public string FormatTags(IDictionary<TextStyle, int> closeMap, bool closing)
    {
        var sb = new StringBuilder(Text);

        AppendStyleTags(sb, closeMap);
        AppendFontTags(sb, closeMap);

        if (closing)
        {
            // Close tags follow the enum order of the styles, each repeated by its count; for
            // example {Bold: 2} appends "</b></b>".
            foreach (var key in closeMap.Keys.OrderBy(style => style))
            {
                for (var i = 0; i < closeMap[key]; i++)
                {
                    sb.Append(GetCloseTag(key));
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

    private void AppendStyleTags(StringBuilder sb, IDictionary<TextStyle, int> closeMap)
    {
        var entriesToOpen = _entries
            .Where(entry => IsSimpleStyle(entry.Style) && entry.IsStyleSet)
            .OrderBy(entry => entry.Style)
            .ToList();

        var entriesToClose = _entries
            .Where(entry => IsSimpleStyle(entry.Style) && entry.IsStyleSet == false)
            .OrderBy(entry => entry.Style)
            .ToList();

        // A style that is both set and unset counts only as opened. Its unset entry is dropped.
        foreach (var entry in entriesToOpen.ToList())
        {
            var item = entriesToClose.SingleOrDefault(other => other.Style == entry.Style);
            if (item != null)
                entriesToClose.Remove(item);
        }

        // Unset styles wrap only this text: the open tag goes to the front and the close tag is
        // appended, and closeMap is not touched. Each Insert(0) lands before the previous one, so
        // later entries in the order end up outermost.
        foreach (var item in entriesToClose)
        {
            sb.Insert(0, GetOpenTag(item.Style));
            sb.Append(GetCloseTag(item.Style));
        }

        // Set styles get only an open tag here; their close tag is deferred through closeMap.
        foreach (var item in entriesToOpen)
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

    private void AppendFontTags(StringBuilder sb, IDictionary<TextStyle, int> closeMap)
    {
        var fontEntriesToOpen = _entries
            .Where(entry => IsSimpleStyle(entry.Style) == false && entry.IsStyleSet)
            .OrderBy(entry => entry.Style)
            .ToList();

        var fontEntriesToClose = _entries
            .Where(entry => IsSimpleStyle(entry.Style) == false && entry.IsStyleSet == false)
            .OrderBy(entry => entry.Style)
            .ToList();

        // All unset font attributes share one font tag that is closed right after the text.
        if (fontEntriesToClose.Count > 0)
        {
            sb.Insert(0, BuildFontTag(fontEntriesToClose));
            sb.Append(GetCloseTag(TextStyle.Font));
        }

        if (fontEntriesToOpen.Count == 0) return;

        // All set font attributes share one font tag that stays open.
        sb.Insert(0, BuildFontTag(fontEntriesToOpen));
        // Font is the closeMap key for a font tag that stays open.
        if (closeMap.ContainsKey(TextStyle.Font))
        {
            closeMap[TextStyle.Font]++;
        }
        else
        {
            closeMap.Add(TextStyle.Font, 1);
        }
    }

    private string BuildFontTag(IList<IStyledSpan> fontEntries)
    {
        if (fontEntries.Count <= 0)
            return string.Empty;

        var builder = new StringBuilder("<font");

        foreach (var fontEntry in fontEntries)
        {
            switch (fontEntry.Style)
            {
                case TextStyle.FontColor:
                {
                    // Value is read through ToString, and any "&H" prefix is dropped before the
                    // length check.
                    var color = fontEntry.Value.ToString();
                    var hex = color.StartsWith("&H") ? color.Substring(2) : color;
                    string res;
                    // A six-character value, with or without the "&H" prefix, has its three
                    // character pairs reversed, so "AABBCC" becomes "ccbbaa".
                    if (hex.Length == 6)
                    {
                        var hexArray = hex.Select(digit => digit.ToString(CultureInfo.InvariantCulture)).ToList();
                        res = string.Format("{0}{1}{2}{3}{4}{5}", hexArray.ElementAt(4), hexArray.ElementAt(5), hexArray.ElementAt(2), hexArray.ElementAt(3), hexArray.ElementAt(0), hexArray.ElementAt(1));
                    }
                    else
                    {
                        res = hex;
                    }
                    // Color is written unquoted and lowercased, unlike size and face, which are
                    // quoted below.
                    builder.Append(string.Format(" color=#{0}", res.ToLower()));
                }
                    break;
                case TextStyle.FontSize:
                    builder.Append(string.Format(" size=\"{0}\"", fontEntry.Value));
                    break;
                case TextStyle.FontFace:
                    builder.Append(string.Format(" face=\"{0}\"", fontEntry.Value));
                    break;
            }
        }
        builder.Append('>');
        return builder.ToString();
    }

    private string GetCloseTag(TextStyle key)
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
        // Styles without a tag of their own throw here, including the three font attribute styles.
        throw new ArgumentOutOfRangeException(Resources.MarkupBuilder_NoTag);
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
        // Font has no entry here, because font open tags are built only by BuildFontTag.
        throw new ArgumentOutOfRangeException(Resources.MarkupBuilder_NoTag);
    }

    /// <summary>
    /// Only FontColor, FontFace and FontSize are treated as font attributes. Every other style,
    /// Font included, goes through the simple-tag pass.
    /// </summary>
    private bool IsSimpleStyle(TextStyle key)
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
