/*
 * Stores the converter's user settings and loads and saves them as a data contract through
 * ObjectSerializer. Each setter returns early on an unchanged value and otherwise raises
 * PropertyChanged. Path properties are not data members, so their setters copy the value into
 * serialized string fields, and Deserialized copies those strings back through the setters. Create
 * searches for a settings file and falls back to defaults, while Save always writes to local
 * application data. Elements the contract does not map arrive in ExtensionData, and Deserialized
 * reads some of them by reflection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using ZNetCS.Utilities.Extensions;
using ZNetCS.Utilities.IO;
using ZNetCS.Utilities.Serialization;
using Path = ZNetCS.Utilities.IO.Path;

namespace ZNetCS.ToSrtConverter.Service
{
	/// <summary>
	/// The contract name and namespace must match the stored file's root element, or the serializer
	/// will not read the file as Settings.
	/// </summary>
	[DataContract(Namespace = "http://toolmaker.example/ToSrtConverter", Name = "Settings")]
	public class Settings : INotifyPropertyChanged, ISettings, IExtensibleDataObject
	{
		/// <summary>
		/// The same file name is used at every location Create searches and by Save.
		/// </summary>
		private const string SettingsFileName = "Settings.xml";
		private bool backup;

		private Path backupPath;

		private string destinationEncodingName;

		private bool destination;

		private Path destinationPath;

		private bool doNotProcess;

		private bool fixTags;

		private bool mediaInfoExe;

		private Path mediaInfoExePath;

		/// <summary>
		/// These are string mirrors of the three Path properties, and only they are written and
		/// read. Their Order values interleave them with the property members.
		/// </summary>
		[DataMember(Order = 2, Name = "BackupPath")]
		private string serializedBackupPath;

		[DataMember(Order = 4, Name = "DestinationPath")]
		private string serializedDestinationPath;

		[DataMember(Order = 12, Name = "MediaInfoExePath")]
		private string serializedMediaInfoExePath;

		private Encoding sourceEncoding;

		private string sourceEncodingName;

		private bool stamp;

		/// <summary>
		/// A new Settings has an empty list of source folders and Stamp on, as a loaded file
		/// without Stamp has.
		/// </summary>
		public Settings()
		{
			Paths = new SourcePathCollection();
			stamp = true;
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region ISettings Members

		[DataMember(Order = 1)]
		public bool Backup
		{
			get
			{
				return backup;
			}
			set
			{
				// Skipping unchanged values means PropertyChanged fires only on a real change, and
				// every setter here follows this rule.
				if (backup == value)
				{
					return;
				}

				backup = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Backup"));
			}
		}

		public Path BackupPath
		{
			get
			{
				return backupPath;
			}
			set
			{
				if (backupPath == value)
				{
					return;
				}

				backupPath = value;
				// This relies on Path converting implicitly to string, and it keeps the serialized
				// mirror in step with the property.
				serializedBackupPath = value;
				OnPropertyChanged(new PropertyChangedEventArgs("BackupPath"));
			}
		}

		[DataMember(Order = 3)]
		public bool Destination
		{
			get
			{
				return destination;
			}
			set
			{
				if (destination == value)
				{
					return;
				}

				destination = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Destination"));
			}
		}

		/// <summary>
		/// This is set only through DestinationEncodingName and is null while that name is blank.
		/// </summary>
		public Encoding DestinationEncoding { get; private set; }

		[DataMember(Order = 9)]
		public string DestinationEncodingName
		{
			get
			{
				return destinationEncodingName;
			}
			set
			{
				if (destinationEncodingName == value)
				{
					return;
				}

				// A null or blank name clears both the name and the encoding, so the getter then
				// returns an empty string rather than null.
				if (value.IsNotNullOrWhiteSpace())
				{
					// Throws for a name the platform does not know, leaving the old name and
					// encoding in place.
					DestinationEncoding = Encoding.GetEncoding(value);
					destinationEncodingName = value;
				}
				else
				{
					destinationEncodingName = string.Empty;
					DestinationEncoding = null;
				}

				OnPropertyChanged(new PropertyChangedEventArgs("DestinationEncodingName"));
			}
		}

		public Path DestinationPath
		{
			get
			{
				return destinationPath;
			}
			set
			{
				if (destinationPath == value)
				{
					return;
				}

				destinationPath = value;
				serializedDestinationPath = value;
				OnPropertyChanged(new PropertyChangedEventArgs("DestinationPath"));
			}
		}

		[DataMember(Order = 10)]
		public bool DoNotProcess
		{
			get
			{
				return doNotProcess;
			}
			set
			{
				if (doNotProcess == value)
				{
					return;
				}

				doNotProcess = value;
				OnPropertyChanged(new PropertyChangedEventArgs("DoNotProcess"));
			}
		}

		[DataMember(Order = 7)]
		public bool FixTags
		{
			get
			{
				return fixTags;
			}
			set
			{
				if (fixTags == value)
				{
					return;
				}

				fixTags = value;
				OnPropertyChanged(new PropertyChangedEventArgs("FixTags"));
			}
		}

		[DataMember(Order = 11)]
		public bool MediaInfoExe
		{
			get
			{
				return mediaInfoExe;
			}
			set
			{
				if (mediaInfoExe == value)
				{
					return;
				}

				mediaInfoExe = value;
				OnPropertyChanged(new PropertyChangedEventArgs("MediaInfoExe"));
			}
		}

		public Path MediaInfoExePath
		{
			get
			{
				return mediaInfoExePath;
			}
			set
			{
				if (mediaInfoExePath == value)
				{
					return;
				}

				mediaInfoExePath = value;
				serializedMediaInfoExePath = value;
				OnPropertyChanged(new PropertyChangedEventArgs("MediaInfoExePath"));
			}
		}

		[DataMember(Order = 5)]
		public SourcePathCollection Paths { get; private set; }

		/// <summary>
		/// This falls back to Encoding.Default until a source encoding name has been set.
		/// </summary>
		public Encoding SourceEncoding { get { return sourceEncoding ?? Encoding.Default; } }

		[DataMember(Order = 8)]
		public string SourceEncodingName
		{
			get
			{
				return sourceEncodingName;
			}
			set
			{
				// Null or blank input is ignored, so a set name can be replaced but never cleared.
				// An unknown name throws from GetEncoding before either field changes.
				if (sourceEncodingName == value || value.IsNullOrWhiteSpace())
				{
					return;
				}

				sourceEncoding = Encoding.GetEncoding(value);
				sourceEncodingName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("SourceEncodingName"));
			}
		}

		[DataMember(Order = 6)]
		public bool Stamp
		{
			get
			{
				return stamp;
			}
			set
			{
				if (stamp == value)
				{
					return;
				}

				stamp = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Stamp"));
			}
		}

		#endregion

		/// <summary>
		/// This holds elements the contract does not name, and the serializer writes them back on
		/// save unless they are cleared.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }

		public static ISettings Create()
		{
			return Create(null);
		}

		/// <summary>
		/// The lookup first tries the given path, or Settings.xml in local application data when no
		/// path is given. If that file is missing, it tries Settings.xml beside the entry assembly.
		/// For example, Create("a.xml") with no a.xml present reads the copy next to the
		/// executable. Only IOException and UnauthorizedAccessException are swallowed, and either
		/// one, or no file anywhere, yields a new Settings.
		/// </summary>
		public static ISettings Create(string settingPath)
		{
			Path applicationDataFolder;
			Settings settings = null;

			try
			{
				Path settingsPath;
				if (settingPath.IsNullOrWhiteSpace())
				{
					applicationDataFolder = ApplicationData.GetLocalApplicationDataFolder();
					settingsPath = applicationDataFolder.Combine(SettingsFileName);
				}
				else
				{
					settingsPath = new Path(settingPath);
				}

				if (!settingsPath.Exists)
				{
					Path dir = new Path(Assembly.GetEntryAssembly().Location).DirectoryName;
					settingsPath = dir.Combine(SettingsFileName);
				}

				if (settingsPath.Exists)
				{
					settings = ObjectSerializer<Settings>.Load(settingsPath, SerializedFormat.Auto);
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}

			return settings ?? new Settings();
		}

		public void Save()
		{
			// Save always targets the local application data file, even when Create read the
			// settings from another path.
			Path applicationDataFolder = ApplicationData.GetLocalApplicationDataFolder();
			ObjectSerializer<Settings>.Save(this, applicationDataFolder.Combine(SettingsFileName), SerializedFormat.Auto);
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Copying the delegate into a local stops a handler removed on another thread between
			// the check and the call from causing a null invocation.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Reads the non-public member list of ExtensionDataObject by reflection (DataMemberList on
		/// .NET Framework, Members under Mono); returns null when nothing unknown was read or neither
		/// member exists.
		/// </summary>
		private IList GetExtensionDataMembers()
		{
			PropertyInfo dataPropertyInfo = typeof(ExtensionDataObject).GetProperty("DataMemberList", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
				?? typeof(ExtensionDataObject).GetProperty("Members", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			var dataMemberList = (IList)dataPropertyInfo?.GetValue(ExtensionData, null);

			if (dataMemberList == null || dataMemberList.Count <= 0)
			{
				return null;
			}

			return dataMemberList;
		}

		[OnDeserialized]
		private void Deserialized(StreamingContext context)
		{
			// The serializer skips the constructor, so Paths is null when the file had no Paths
			// element.
			if (Paths == null)
			{
				Paths = new SourcePathCollection();
			}

			// Assigning through the setters turns the strings into Path values and raises
			// PropertyChanged, while blank strings leave the Path null.
			if (serializedDestinationPath.IsNotNullOrWhiteSpace())
			{
				DestinationPath = serializedDestinationPath;
			}

			if (serializedMediaInfoExePath.IsNotNullOrWhiteSpace())
			{
				MediaInfoExePath = serializedMediaInfoExePath;
			}

			if (serializedBackupPath.IsNotNullOrWhiteSpace())
			{
				BackupPath = serializedBackupPath;
			}

			// A file with no source encoding gets the platform default's header name, so the name
			// is not blank after loading.
			if (SourceEncodingName.IsNullOrWhiteSpace())
			{
				SourceEncodingName = Encoding.Default.HeaderName;
			}

			if (ExtensionData == null)
			{
				return;
			}

			// This is null when the extension data held no members or the runtime exposes neither
			// reflected property.
			IList members = GetExtensionDataMembers();
			if (members == null)
			{
				return;
			}

			// Values found in extension data under these names are copied into the properties.
			// Convert.ChangeType throws FormatException for any text other than a Boolean string
			// such as "true" or "False".
			string backup = GetExtensionDataMemberValue(members, "Backup");
			if (backup.IsNotNull())
			{
				Backup = (bool)Convert.ChangeType(backup, typeof(bool));
			}

			string destination = GetExtensionDataMemberValue(members, "Destination");
			if (destination.IsNotNull())
			{
				Destination = (bool)Convert.ChangeType(destination, typeof(bool));
			}

			string backupPath = GetExtensionDataMemberValue(members, "BackupPath");
			if (backupPath.IsNotNull())
			{
				BackupPath = backupPath;
			}

			string destinationPath = GetExtensionDataMemberValue(members, "DestinationPath");
			if (destinationPath.IsNotNull())
			{
				DestinationPath = destinationPath;
			}

			// A single Path member becomes one source folder with Cache on, but only when no Paths
			// were read, so an existing list is never mixed with it.
			string path = GetExtensionDataMemberValue(members, "Path");
			if (path.IsNotNull() && path.IsNotNullOrWhiteSpace() && !Paths.Any())
			{
				Paths.Add(new SourcePath { Path = path, Cache = true });
			}

			// Clearing this stops Save from writing the migrated elements back out next to their
			// current members.
			ExtensionData = null;
		}

		[OnDeserializing]
		private void Deserializing(StreamingContext context)
		{
			// This runs before any member is read and the constructor is skipped, so it sets the
			// default that a file without Stamp keeps.
			Stamp = true;
		}

		/// <summary>
		/// This finds the member whose Name matches ignoring case, so "backup" matches "Backup",
		/// and then reads its Value node and that node's public Value. It returns the text only
		/// when that is a string, and null when no member matches or the content is not a string.
		/// </summary>
		private string GetExtensionDataMemberValue(IList members, string dataMemberName)
		{
			string returnValue = null;

			var member = members.Cast<object>().FirstOrDefault(a => ((string)a.GetType().GetProperty("Name", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(a, null)).Equals(dataMemberName, StringComparison.InvariantCultureIgnoreCase));
			if (member != null)
			{
				PropertyInfo memberValuePropertyInfo = member.GetType().GetProperty("Value", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
				object memberValue = memberValuePropertyInfo.GetValue(member, null);

				PropertyInfo valuePropertyInfo = memberValue.GetType().GetProperty("Value", BindingFlags.Public | BindingFlags.Instance);
				object value = valuePropertyInfo.GetValue(memberValue, null);

				if (value is string)
				{
					returnValue = (string)value;
				}
			}

			return returnValue;
		}
	}
}
