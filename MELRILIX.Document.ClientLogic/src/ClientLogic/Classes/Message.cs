/*
 * Loads code-to-text pairs from Config\Messages.xml under the application path into a
 * StringDictionary and looks them up by code. LoadMessages clears the dictionary first and logs
 * failures instead of throwing, so entries added before an error stay. The indexer falls back to
 * the code itself, so a code that is not loaded, such as "E101", displays as "E101".
 */
#region Using Namespaces
using System;
using System.Xml;
using System.Collections.Specialized;
using System.IO;
using MELRILIX.Document.Services.Entity;

#endregion Using Namespaces

namespace MELRILIX.Document.ClientLogic.Classes
{
    public class Message
    {
        StringDictionary _dictionary;
        public Message()
        {
            _dictionary = new StringDictionary();
        }

        /// <summary>
        /// Loads messages into the StringDictionary.
        /// </summary>
        public void LoadMessages()
        {
            try
            {
                _dictionary.Clear();

                //Verify that message file is present.
                if (!File.Exists(String.Concat(GeneralFunctions.ApplicationPath, "Config\\Messages.xml")))
                {
                    throw new ApplicationException("Messages file [Messages.xml] is missing.");
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GeneralFunctions.ApplicationPath + "Config\\Messages.xml");

                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    // Each child node needs "code" and "value" attributes. A comment node has no
                    // attributes collection, and a repeated code makes Add throw, because
                    // StringDictionary keys ignore case. Either case stops the load at that node.
                    _dictionary.Add(node.Attributes["code"].InnerText, node.Attributes["value"].InnerText);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog("Unable to load Messages.\n" + ex.ToString());
            }
        }

        /// <summary>
        /// A null code makes the StringDictionary lookup throw ArgumentNullException. Lookups
        /// ignore case.
        /// </summary>
        public string this[string code]
        {
            get
            {
                string value = _dictionary[code];
                if (value == null)
                {
                    return code;
                }
                return value;
            }
        }
    }
}
