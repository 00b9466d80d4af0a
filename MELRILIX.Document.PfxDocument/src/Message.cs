/*
 * Loads code-to-text pairs from Config\Messages.xml under the application path into a dictionary
 * and looks up text by code. Call LoadMessages before using the indexer. A failed load is logged
 * rather than thrown, and unknown codes come back unchanged.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace MELRILIX.Document.PfxDocument.Classes
{
	/// <summary>
	/// Summary description for Message.
	/// </summary>
	public class Message
	{
    #region Private Members

    /// <summary>
    /// StringDictionary keys are case-insensitive, so "E1" and "e1" count as the same code.
    /// </summary>
    private StringDictionary _dictionary;

    #endregion

    #region Constructor

    public Message()
    {
      _dictionary = new StringDictionary();
    }

    #endregion

    #region Public Method

    /// <summary>
    /// Any failure is written to the event log and not rethrown: a missing file, bad XML, a missing
    /// attribute or a duplicate code. Because the dictionary is cleared first, it then holds only
    /// the entries added before the failing node.
    /// </summary>
    public void LoadMessages()
    {
      try
      {
        // Clear old loaded messages.
        this._dictionary.Clear();

        // Check first if the message file exists.
        if (!File.Exists(GeneralFunctions.ApplicationPath + @"Config\Messages.xml"))
          throw new ApplicationException("Messages file [Messages.xml] is missing.");

        XmlDocument document = new XmlDocument();

        // Load the message document.
        document.Load(GeneralFunctions.ApplicationPath + @"Config\Messages.xml");

        // Retrieve all messages then add it to string dictionary.
        foreach(XmlNode node in document.DocumentElement.ChildNodes)
        {
          // Every child of the root needs both code and value attributes. A repeated code makes
          // Add throw, which stops the load at that node.
          this._dictionary.Add(node.Attributes["code"].InnerText, node.Attributes["value"].InnerText);
        }
      }
      catch(Exception ex)
      {
        LogFunctions.WriteLog("Unable to load Messages.\n" + ex.ToString());
      }
    }

    #endregion

    #region Indexer

    public string this[string code]
    {
      get
      {
        string message = this._dictionary[code];

        // StringDictionary returns null for an absent key, so this["E42"] returns "E42" when that
        // code was never loaded.
        if(message == null)
          return code;
        else
          return message;
      }
    }

    #endregion
  }
}
