using System;
using System.IO;
using System.Xml.Serialization;

// The cache helpers DownLoadZJCaseData calls: the program folder, writing the service's bytes to
// the cache file, and reading that file back through the XML serializer.
namespace Epdm.OperationLogic.CallService
{
    internal static class Utils
    {
        /// <summary>The program folder, without a trailing separator.</summary>
        public static string GetApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}

namespace Epdm.DataAccess
{
    internal static class XmlStorageUtil
    {
        /// <summary>Writes the bytes to the file, creating its folder; false when nothing can be written.</summary>
        public static bool InternalBytesToFile(string path, byte[] data)
        {
            if (data == null) return false;
            try
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}

namespace Epdm.Business
{
    internal class ModelXmlSerializer
    {
        public static readonly ModelXmlSerializer DefaultModelXmlSerializer = new ModelXmlSerializer();

        /// <summary>Reads an object of type T from the XML file.</summary>
        public T Load<T>(string path)
        {
            using (FileStream fs = File.OpenRead(path.Replace('\\', Path.DirectorySeparatorChar)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
        }
    }
}
