/*
 * Converts an object to XML text and back with XmlSerializer, for whatever Type each call is
 * given.
 */
using System;
using System.IO;
using System.Xml.Serialization;

public class ArchiveXml {

	public string SerializeObject (object obj, Type type) {
		StringWriter writer = new StringWriter ();
		new XmlSerializer (type).Serialize (writer, obj);
		return writer.ToString ();
	}

	/// <summary>
	/// The caller casts the returned object to its type.
	/// </summary>
	public object DeserializeObject (string xml, Type type) {
		return new XmlSerializer (type).Deserialize (new StringReader (xml));
	}
}
