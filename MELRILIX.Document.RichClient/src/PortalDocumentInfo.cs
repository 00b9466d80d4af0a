/*
 * Holds document and portal fields as plain public data; PortalDocumentInfo wraps one
 * DocumentInfo.
 */
using MELRILIX.Document.RichClient;

namespace MELRILIX.Document.RichClient
{
  public class DocumentInfo
  {
    public int accountId;
    public int officeId;
    public string organizationCode;
    public string organizationName;
    public string clientGuid;
    public string clientName;
    public string staticPath;
    public string folderCode;
    public int userKey;
    public string userId;
  }
  public class PortalDocumentInfo
  {
    public DocumentInfo documentInfo;
    public string portalOrganizationCode;
    public string clientId;
    public int portalId;
    public bool isClientArea;
    public PortalDocumentInfo()
    {
      // Creating the nested object here lets callers set documentInfo fields right after
      // construction, unless the field is later replaced with null.
      documentInfo=new DocumentInfo();
    }
  }
}
