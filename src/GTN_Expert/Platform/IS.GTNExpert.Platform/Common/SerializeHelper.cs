/*
 * Serializes an object to an XML string with an XmlSerializer built for its runtime type, so a
 * derived type is written with its own members. A null item throws at GetType.
 */
using System.IO;
using System.Xml.Serialization;

namespace IS.GTNExpert.Platform.Common
{
    public static class SerializeHelper
    {
        /// <summary>
        /// Сериализация объекта в XML.
        /// </summary>
        public static string Serialize(object item)
        {
            var serializer = new XmlSerializer(item.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, item);
                return writer.ToString();
            }
        }
    }
}
