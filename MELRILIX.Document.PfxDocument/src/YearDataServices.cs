/*
 * Stores each account's years in the XML file at PfxDocumentServices.UserYearXML. Each year is a
 * Year element with YearId and AccountId attributes and a YearValue child, all in the Years
 * namespace. CreateDocument resets the file to an empty Years root. GetYears queries the file
 * through the inherited SelectNodes, and AddYears inserts or replaces Year elements and saves the
 * whole document back.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
  /// <summary>
  /// Provides methods to manage Years stored on the client's computer.
  /// </summary>
  internal sealed class YearDataServices : DataServices
  {
    /// <summary>
    /// Every query binds the pfxns prefix to this exact URI; elements created under any other
    /// namespace would not match.
    /// </summary>
    public const string YearNamespace = "http://profxdocument/schemas/Years.xsd";

    public YearDataServices() : base()
    {
    }

    /// <summary>
    /// Any years already saved are lost.
    /// </summary>
    public override void CreateDocument()
    {
      // Create the document inside the users ApplicationData folder.

      XmlDocument document = new XmlDocument();
      XmlDeclaration header  = document.CreateXmlDeclaration( "1.0", "utf-8", "yes" );
      XmlElement rootNode     = document.CreateElement( "Years", YearNamespace );

      document.AppendChild( header );
      document.AppendChild( rootNode );
      
      // Deleting a file that does not exist does nothing, so this also works on first run.
      File.Delete(PfxDocumentServices.UserYearXML);
      
      document.Save( PfxDocumentServices.UserYearXML );
    }

    protected override XmlDocument ReadXmlDocument()
    {
      XmlDocument document = new XmlDocument();
      document.Load( PfxDocumentServices.UserYearXML );

      return document;
    }

    protected override XPathDocument ReadXPathDocument()
    {
      return new XPathDocument( PfxDocumentServices.UserYearXML );
    }

    protected override void WriteXmlDocument( XmlDocument document )
    {
      if ( document == null )
      {
        throw new ArgumentNullException( "document" );
      }

      document.Save( PfxDocumentServices.UserYearXML );
    }
    
    /// <summary>
    /// The list always starts with a placeholder entry (YearId -1, empty Year) for the account. For
    /// example, two stored years give three entries. Any failure is wrapped in an
    /// ApplicationException.
    /// </summary>
    public YearEntityList GetYears(int accountId, bool sortDescending)
    {
      YearEntityList years = null;

      try
      {
        XPathDocument  document = this.ReadXPathDocument();

        years = new YearEntityList();

        YearEntity year = new YearEntity();

        year.AccountId = accountId;
        year.Year      = "";
        year.YearId    = -1;

        years.Add( year );

        // The account id is written into the predicate as a number, so it is compared numerically
        // with the AccountId attribute.
        string path = string.Format( 
          "//pfxns:Years/pfxns:Year[ @AccountId = {0}]", accountId );

        
        XPathNodeIterator nodeIterator = this.SelectNodes( document, 
          path, "pfxns:YearValue",sortDescending?XmlSortOrder.Descending:XmlSortOrder.Ascending, "pfxns", YearNamespace );

        while ( nodeIterator.MoveNext() )
        {
          year            = new YearEntity();
          year.AccountId  = accountId;
          // A clone is moved so that the iterator's own position is left intact.
          XPathNavigator navYearId = nodeIterator.Current.Clone();
          navYearId.MoveToAttribute( "YearId", string.Empty );
          // If YearId is non-numeric, int.Parse throws and the whole call fails.
          year.YearId     = int.Parse( navYearId.Value );
          navYearId.MoveToParent();
          // The first child is read as YearValue, which holds because CreateYearElement writes it
          // as the only child.
          navYearId.MoveToFirstChild();
          year.Year       = navYearId.Value;


          years.Add( year );
        }
      }
      catch ( Exception ex )
      {
        throw new ApplicationException( "Years could not be loaded", ex );
      }

      return years;
    }

    /// <summary>
    /// Years match existing elements on both YearId and AccountId. The document is saved only once,
    /// after the loop, so an exception partway through writes nothing to the file.
    /// </summary>
    public void AddYears( YearEntityList years )
    {
      if ( years == null )
      {
        throw new ArgumentNullException( "years" );
      }

      try
      {
        XmlDocument     document     = this.ReadXmlDocument();
        XmlNamespaceManager namespaceManager = new XmlNamespaceManager( document.NameTable );
        namespaceManager.AddNamespace( "pfxns", YearNamespace );

        // Get root node

        XmlElement rootNode = 
          (XmlElement)document.SelectSingleNode( "//pfxns:Years", namespaceManager );
        
        foreach(YearEntity year in years)
        {
          XmlElement yearElement = this.CreateYearElement( document, year );

          string path = string.Format( 
            "//pfxns:Years/pfxns:Year[ @YearId = {0} and @AccountId = {1} ]", year.YearId, year.AccountId );

          // Update the Year node if it already exists, else insert it.

          XmlElement oldWorkspaceNode = 
            (XmlElement)document.SelectSingleNode( path, namespaceManager);
        
          // If no Year element has this id pair, the new element is appended to the root;
          // otherwise it replaces the old element in place.
          if ( oldWorkspaceNode == null )
          {
            // Add new Year node.

            rootNode.AppendChild( yearElement );
          }
          else
          {
            // Replace the old Year node with the new values.

            oldWorkspaceNode.ParentNode.ReplaceChild( yearElement, oldWorkspaceNode );
          }
        }

        this.WriteXmlDocument( document );
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Builds an empty skeleton with blank attributes and an empty YearValue. AddYears uses the
    /// overload that takes an entity instead.
    /// </summary>
    private XmlElement CreateYearElement( XmlDocument document )
    {
      if ( document == null )
      {
        throw new ArgumentNullException( "document" );
      }

      XmlElement yearElement = null;

      try
      {
        // The attributes are created without a namespace, which is how the queries' @YearId and
        // @AccountId tests find them.
        yearElement         = document.CreateElement( "Year", YearNamespace );

        XmlAttribute attribute = document.CreateAttribute( "YearId" );
        yearElement.Attributes.Append( attribute );

        attribute = document.CreateAttribute( "AccountId" );
        yearElement.Attributes.Append( attribute );

        XmlElement yearValueElement      = document.CreateElement( "YearValue", YearNamespace );
        yearElement.AppendChild( yearValueElement );

      }
      catch
      {
        throw;
      }
      return yearElement;
    }

    private XmlElement CreateYearElement( XmlDocument document, YearEntity year )
    {
      if ( document == null )
      {
        throw new ArgumentNullException( "document" );
      }

      if ( year == null )
      {
        throw new ArgumentNullException( "year" );
      }

      XmlElement yearElement = null;

      try
      {
        yearElement         = document.CreateElement( "Year", YearNamespace );

        XmlAttribute attribute = document.CreateAttribute( "YearId" );
        attribute.InnerText = year.YearId.ToString();
        yearElement.Attributes.Append( attribute );

        attribute = document.CreateAttribute( "AccountId" );
        attribute.InnerText = year.AccountId.ToString();
        yearElement.Attributes.Append( attribute );

        // YearValue must remain the first child element, since GetYears reads the first child.
        XmlElement yearValueElement      = document.CreateElement( "YearValue", YearNamespace );
        yearValueElement.InnerText      = year.Year;
        yearElement.AppendChild( yearValueElement );
      }
      catch
      {
        throw;
      }
      return yearElement;
    }
  }
}
