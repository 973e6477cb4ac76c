/*
 * One subtitle file as the service sees it: its path and names, detected SubtitleType, text
 * encoding, optional frame rate with failure and text forms, parsed entries, and duplicate and
 * error flags.
 */
using System.Collections.Generic;
using System.Text;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
	public interface ISubtitle
	{
		bool Duplicate { get; set; }

		Encoding Encoding { get; set; }

		string EncodingName { get; }

		IList<IEntry> Entries { get; }

		bool Error { get; set; }

		string File { get; }

		string FileWithoutExtension { get; }

		decimal? Fps { get; set; }

		bool FpsFailed { get; }

		string FpsText { get; }

		Path FullPath { get; set; }

		SubtitleType Type { get; set; }
	}
}
