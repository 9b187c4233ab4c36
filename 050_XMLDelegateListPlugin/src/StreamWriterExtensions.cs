/*
 * Writes any object as indented DataContractSerializer XML into an open StreamWriter, letting
 * several fragments share one file.
 */
using System.IO;
using System.Xml;
using System.Runtime.Serialization;

namespace XMLDelegateListPlugin
{
    public static class StreamWriterExtensions
    {
        public static void WriteWithXmlFormat<T>(this StreamWriter sw, T data)
        {
            XmlWriterSettings wSettings = new XmlWriterSettings();
            wSettings.Indent = true;
            // Omitted so the fragment can sit inside a larger document that carries its own
            // declaration.
            wSettings.OmitXmlDeclaration = true;
            using (XmlWriter xmlWriter = XmlWriter.Create(sw, wSettings))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(xmlWriter, data);
                xmlWriter.Close();
            }
        }
    }
}
