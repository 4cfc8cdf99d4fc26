using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    public class SerializationUtil
    {
        /// <summary>The object of obj's type that the XML text describes.</summary>
        public static T DeSerializeObject<T>(string xmlString, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using StringReader reader = new StringReader(xmlString);
            return (T)serializer.Deserialize(reader);
        }
    }
}
