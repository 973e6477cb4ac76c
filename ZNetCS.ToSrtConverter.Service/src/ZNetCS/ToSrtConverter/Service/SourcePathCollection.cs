using System.ComponentModel;
using System.Runtime.Serialization;

namespace ZNetCS.ToSrtConverter.Service
{
	/// <summary>
	/// The bindable list of source folders; stored inside Settings under the same namespace.
	/// </summary>
	[CollectionDataContract(Namespace = "http://toolmaker.example/ToSrtConverter", Name = "SourcePathCollection", ItemName = "SourcePath")]
	public class SourcePathCollection : BindingList<SourcePath>
	{
	}
}
