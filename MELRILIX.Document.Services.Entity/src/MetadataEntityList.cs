using System;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// This is an object that extends a list object for metadataEntities serializability.
	/// </summary>
	/// <remarks>
	/// This object is used to serialize a list of metadata entities across web services.
	/// </remarks>
	[Serializable, Guid("61359FCB-CCC1-43FA-B5EA-00007D007018"), ComVisible(true)]
    public class MetadataEntityList : System.Collections.Generic.List<MetadataEntity>
    {
    }
}
