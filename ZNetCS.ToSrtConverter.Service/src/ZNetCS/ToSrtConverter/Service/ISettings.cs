/*
 * The settings contract that consumers use. It gives change notification, encodings that are set
 * by name and read as objects, Path-valued folder and tool locations with their Boolean switches,
 * the source folder list, and Save to persist.
 */
using System.ComponentModel;
using System.Text;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
	public interface ISettings : INotifyPropertyChanged
	{
		bool Backup { get; set; }

		Path BackupPath { get; set; }

		bool Destination { get; set; }

		Encoding DestinationEncoding { get; }

		string DestinationEncodingName { get; set; }

		Path DestinationPath { get; set; }

		bool DoNotProcess { get; set; }

		bool FixTags { get; set; }

		bool MediaInfoExe { get; set; }

		Path MediaInfoExePath { get; set; }

		SourcePathCollection Paths { get; }

		Encoding SourceEncoding { get; }

		string SourceEncodingName { get; set; }

		bool Stamp { get; set; }

		void Save();
	}
}
