/*
 * A movie file with its path, an Expanded flag and the set of subtitles tied to it.
 */
using System.Collections.Generic;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
	public interface IMovie
	{
		bool Expanded { get; set; }

		string File { get; }

		Path FullPath { get; set; }

		ISet<ISubtitle> Subtitles { get; }
	}
}
