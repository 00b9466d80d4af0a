using System;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// OfficeEntityList is a class that extend a list object to hold OfficeEntity objects.
	/// </summary>
	[Serializable, Guid("61359FCB-CCC1-43FA-B5EA-00007D007010"), ComVisible(true)]
	public class OfficeEntityList : System.Collections.Generic.List<OfficeEntity>
	{
	}

}
