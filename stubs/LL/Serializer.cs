// Replacement for the LL.XML serialisation library: XML files through System.Xml.Serialization.
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LL.XML
{
    /// <summary>
    /// Writes objects to and reads them from XML files.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Writes the object as XML to the file
        /// </summary>
        public static void SerializeToFile(string path, object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Reads an object from the XML file
        /// </summary>
        /// <returns>The object, or null when the file is empty or not that type's XML</returns>
        public static T DeserializeFromFile<T>(string path) where T : class
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (XmlReader reader = XmlReader.Create(path))
            {
                try
                {
                    if (serializer.CanDeserialize(reader))
                    {
                        return (T)serializer.Deserialize(reader);
                    }
                }
                catch (XmlException)
                {
                }
            }
            return null;
        }
    }
}
