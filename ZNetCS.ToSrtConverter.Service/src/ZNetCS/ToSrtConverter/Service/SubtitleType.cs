/*
 * Lists the subtitle formats the service names, with Unknown for unrecognized input.
 */
namespace ZNetCS.ToSrtConverter.Service
{
	public enum SubtitleType
	{
		MicroDvd,
		Mpl2,
		TmPlayer,
		SubRip,
		Unknown
	}
}
