/*
 * One timed subtitle cue with start, end and order, which writes itself to a TextWriter.
 */
using System;
using System.IO;

namespace ZNetCS.ToSrtConverter.Service
{
	public interface IEntry
	{
		TimeSpan EndTime { get; set; }

		int Order { get; set; }

		TimeSpan StartTime { get; set; }

		void Write(TextWriter writer);
	}
}
