using System.IO;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Turns objects into XML text and back with the framework's XmlSerializer; null gives null
    /// both ways.
    /// </summary>
    public static class XmlDataClass
    {
        public static string ToXml(this object value)
        {
            if (value == null)
                return null;

            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T FromXml<T>(this string xml)
        {
            if (xml == null)
                return default(T);

            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
