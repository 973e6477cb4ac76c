/// <summary>
/// A piece of subtitle content holding a value, a TextStyle and a style-set flag.
/// </summary>
internal interface IStyledSpan
{
	bool IsStyleSet { get; }

	TextStyle Style { get; }

	object Value { get; }
}
