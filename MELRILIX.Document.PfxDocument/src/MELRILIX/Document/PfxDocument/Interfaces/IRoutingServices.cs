/*
 * Declares a COM-visible contract with two parallel groups of operations, one over tax entities
 * and one over scan entities, covering lookup, listing, creation from a location, renaming,
 * updating, deleting, uploading and existence checks.
 */
using System;
using System.Web.Services;
using MELRILIX.Document.Services.Entity;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

namespace MELRILIX.Document.PfxDocument.Interfaces
{
	/// <summary>
	/// COM clients bind to this interface through the fixed Guid below, so changing the Guid or
	/// reordering members changes what those clients see.
	/// </summary>
	[ComVisible(true)]
	[Guid("61359FCB-CCC1-43FA-B5EA-00007D006005")]
	public interface IRoutingServices
	{
		//Tax Document
		TaxEntity GetTaxDocument(Guid documentGuid);

		TaxEntity GetTaxDocument(string name);

		TaxEntityList GetTaxDocuments();
		
		/// <summary>
		/// The entity is passed by ref, so an implementation can hand a different or updated
		/// instance back to the caller.
		/// </summary>
		void AddTaxDocument(ref TaxEntity taxDocument, String taxDocumentLocation);
		
		TaxEntity RenameTaxDocument(Guid documentGuid, String newName);

		void UpdateTaxDocument(ref TaxEntity taxDocument);
		
		void DeleteTaxDocument(Guid documentGuid);

		void UploadTaxDocument(ref TaxEntity taxDocument);
		
		bool IsTaxDocumentExists(Guid documentGuid);
        /// <summary>
        /// The scan group has no counterpart to this method.
        /// </summary>
        TaxEntity SetRetry(Guid taxDocumentGuid, bool value);
		
		//Scan Document
		ScanEntity GetScanDocument(Guid documentGuid);

		ScanEntity GetScanDocument(string name);

		ScanEntityList GetScanDocuments();

		void AddScanDocument(ref ScanEntity scanDocument, String scanDocumentLocation);
		
		ScanEntity RenameScanDocument(Guid documentGuid, String newName);

		void UpdateScanDocument(ref ScanEntity scanDocument);
		
		void DeleteScanDocument(Guid documentGuid);

		void UploadScanDocument(ref ScanEntity scanDocument);
		
		bool IsScanDocumentExists(Guid documentGuid);
        ScanEntity OverwriteScanDocument(Guid documentGuid);

	}
}
