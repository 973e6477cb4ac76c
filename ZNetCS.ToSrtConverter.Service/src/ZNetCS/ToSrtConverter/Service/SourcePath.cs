/*
 * Represents one source folder in the settings' Paths list with a Cache flag, serialized as a data
 * contract and raising PropertyChanged on changes. Path is not a data member: its setter mirrors
 * the value into serializedPath, and Deserialized restores Path from that string.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ZNetCS.Utilities.Annotations;
using ZNetCS.Utilities.Extensions;
using ZNetCS.Utilities.IO;

namespace ZNetCS.ToSrtConverter.Service
{
	[DataContract(Namespace = "http://toolmaker.example/ToSrtConverter", Name = "SourcePath")]
	public class SourcePath : INotifyPropertyChanged
	{
		private bool cache;

		private Path path;

		[DataMember(Order = 1, Name = "Path")]
		private string serializedPath;

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		/// <summary>
		/// EmitDefaultValue = true writes Cache to the file even when its value is false.
		/// </summary>
		[DataMember(Order = 2, EmitDefaultValue = true)]
		public bool Cache
		{
			get
			{
				return cache;
			}
			set
			{
				if (cache == value)
				{
					return;
				}

				cache = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Cache"));
			}
		}

		public Path Path
		{
			get
			{
				return path;
			}
			set
			{
				if (path == value)
				{
					return;
				}

				path = value;
				serializedPath = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Path"));
			}
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[UsedImplicitly]
		[OnDeserialized]
		private void Deserialized(StreamingContext context)
		{
			// A missing or blank stored path leaves Path null; otherwise the setter converts the
			// string and raises PropertyChanged.
			if (serializedPath.IsNotNullOrWhiteSpace())
			{
				Path = serializedPath;
			}
		}
	}
}
