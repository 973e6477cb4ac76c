/*
 * Builds the opening or closing tag text for text styles from per-style counts.
 */
using System.Collections.Generic;

internal interface ITextStyleFormatter
{
	string Text { get; }

	string FormatTags(IDictionary<TextStyle, int> styleCounts, bool closing);
}
