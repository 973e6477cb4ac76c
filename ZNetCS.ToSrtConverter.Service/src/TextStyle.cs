/// <summary>
/// Text styles a styled span can carry, stored as a byte-sized enum.
/// </summary>
internal enum TextStyle : byte
{
	Italic = 1,
	Bold = 2,
	Underline = 3,
	Stroke = 4,
	FontSize = 5,
	FontFace = 6,
	FontColor = 7,
	Font = 255
}
