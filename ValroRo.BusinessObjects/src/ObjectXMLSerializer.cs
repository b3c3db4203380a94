/*
 * Wraps XmlSerializer for reading and writing model objects. Loads take the target type and return
 * object for the caller to cast, and saves use the object's runtime type. T matters only for
 * Save's parameter type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ValroRo.BusinessObjects
{
    /// <summary>
    /// Loads and saves model objects as XML documents with XmlSerializer.
    /// </summary>
    public static class ObjectXMLSerializer<T>
    {
        public static object LoadAnyXML(Type type, string path)
        {
            // The file is opened read-only and closed when deserializing ends, even if it throws.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return LoadAnyXML(type, stream);
            }
        }

        public static object LoadAnyXML(Type type, Stream stream)
        {
            return new XmlSerializer(type).Deserialize(stream);
        }

        public static void Save(T obj, string path)
        {
            SaveAnyXML(obj, path);
        }

        public static void SaveAnyXML(object obj, string path)
        {
            // StreamWriter creates the file or overwrites an existing one with the new XML.
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
            }
        }
    }
}
