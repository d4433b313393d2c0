using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace X_CuneiformMemory
{
    public class XStorage
    {
        /// <summary>
        /// Reads a file embedded in this library under its name and deserializes it into T.
        /// </summary>
        public static Task<T> GetEmbeddedXML<T>(string fileName)
        {
            using (Stream stream = typeof(XStorage).Assembly.GetManifestResourceStream(typeof(XStorage).Namespace + "." + fileName))
            {
                return Task.FromResult((T)new XmlSerializer(typeof(T)).Deserialize(stream));
            }
        }
    }
}
