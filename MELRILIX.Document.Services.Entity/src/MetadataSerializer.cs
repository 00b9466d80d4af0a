/*
 * Converts an object to XML text and back with XmlSerializer for a type the caller passes in. Both
 * directions need the same type to round-trip.
 */
using System;

namespace MELRILIX.Document.Services.Entity
{
	public class MetadataSerializer
	{
		public static string Serialize(object metadataEntity, Type type)
		{
			System.IO.StringWriter stringWriter = null;
			try
			{
				stringWriter = new System.IO.StringWriter();				
				// A serializer is created for each call; errors are rethrown unchanged, and the
				// writer is closed in every case.
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(type);
				xmlSerializer.Serialize(stringWriter,metadataEntity);

				return stringWriter.ToString();
			}
			catch
			{
				throw;
			}
			finally
			{
				if (stringWriter!=null)
				{
					stringWriter.Close();
				}
			}
		}
		public static object Deserialize(string metadataXml, Type type)
		{
			System.IO.StringReader stringReader = null;
			try
			{
				stringReader = new System.IO.StringReader(metadataXml);
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(type);
				
				return xmlSerializer.Deserialize(stringReader);
			}
			catch
			{
				throw;
			}
			finally
			{
				if (stringReader!=null)
				{
					stringReader.Close();
				}
			}
		}
	}
}
