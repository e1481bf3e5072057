/*
 * Packs DataSets and objects for transport and derives the company's service account from the
 * session. Belralin serializes a DataSet with BinaryFormatter in binary remoting format and has
 * CompressionHelper GZip it, and it unpacks the same format. SerializeDb and DataConvertFormat
 * wrap Belralin but drop its error text, so null is their only sign of failure. EncryptCore
 * serializes any object the same way and AES-encrypts it under a key fixed when the type loads,
 * while DataPackage gathers named strings and one DataSet into a single XML document.
 * CommonValues, serviceRegisterContainer and ConfigInfo keep no state: every access reads
 * UserInfo.CreateInstance() again and builds the folder or account strings from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Common
{
    /// <summary>
    /// 数据集打包：a DataSet in binary remoting format, serialized and GZip-compressed (the packing
    /// of the packages the job classes send and receive).
    /// </summary>
    public static class Belralin
    {
        /// <summary>
        /// Returns null and sets strErrMsg when anything throws, including for a null ds, whose
        /// RemotingFormat assignment fails inside the try. On success strErrMsg keeps whatever the
        /// caller passed in, so callers should test the return value and not the message.
        /// </summary>
        public static byte[] CompressionDataSet(DataSet ds, ref string strErrMsg)
        {
            try
            {
                // Binary RemotingFormat makes BinaryFormatter write rows in binary form instead of
                // as embedded XML text. The setting is left in place on the caller's DataSet
                // afterwards.
                ds.RemotingFormat = SerializationFormat.Binary;
                MemoryStream ms = new MemoryStream();
                new BinaryFormatter().Serialize(ms, ds);
                // The uncompressed bytes are copied out whole with ToArray and compressed in one
                // piece; the result is a plain GZip stream that DecompressDataSet reads back.
                return new CompressionHelper().CompressToBytes(ms.ToArray());
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Reverses CompressionDataSet by decompressing on the fly while deserializing. Null data,
        /// bytes that are not GZip, and a stream holding something other than a DataSet all end in
        /// the catch, which gives null with strErrMsg set.
        /// </summary>
        public static DataSet DecompressDataSet(byte[] data, ref string strErrMsg)
        {
            try
            {
                using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
                    return (DataSet)new BinaryFormatter().Deserialize(zip);
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }
    }

    /// <summary>
    /// 压缩：GZip.
    /// </summary>
    public class CompressionHelper
    {
        public byte[] CompressToBytes(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            // The GZip stream must be disposed before ms.ToArray runs, because disposal writes the
            // last compressed block and the GZip footer; reading ms inside the using block would
            // give truncated output. ToArray still works after the closed GZip stream has closed
            // ms.
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                zip.Write(data, 0, data.Length);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// 对称加密：the object serialized with BinaryFormatter, then AES-encrypted; the IV leads the
    /// result.
    /// </summary>
    public class EncryptCore
    {
        /// <summary>
        /// The SHA-256 hash of a fixed UTF-8 string is 32 bytes, so Aes runs as AES-256 with a key
        /// that is the same in every process; whatever decrypts this output needs the same
        /// derivation.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Epdm.OperationLogic.EncryptCore"));

        /// <summary>
        /// Returns the IV followed by the ciphertext, or null with strErrMsg set when serialization
        /// or encryption throws.
        /// </summary>
        public byte[] EncryptSymmetricObject(object obj, ref string strErrMsg)
        {
            try
            {
                // A DataSet gets the same binary remoting format that Belralin uses, and the
                // change stays on the caller's object.
                if (obj is DataSet) ((DataSet)obj).RemotingFormat = SerializationFormat.Binary;
                MemoryStream plain = new MemoryStream();
                new BinaryFormatter().Serialize(plain, obj);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Key;
                    // A new random IV is made on each call, so encrypting the same object twice
                    // gives different bytes.
                    aes.GenerateIV();
                    MemoryStream ms = new MemoryStream();
                    // Bytes 0 to 15 hold the IV, since the AES block is 16 bytes, and the
                    // ciphertext follows. Under the default CBC mode with PKCS7 padding, 100
                    // serialized bytes pad to 112, so the result is 128 bytes long.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the CryptoStream before ms.ToArray flushes the final padded block;
                    // reading ms any earlier would leave that block out.
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(plain.ToArray(), 0, (int)plain.Length);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }
    }

    /// <summary>
    /// 数据包：named items plus the detail DataSet, written as XML.
    /// </summary>
    public class DataPackage
    {
        /// <summary>
        /// Values are keyed by name, and SetItemValue with a name already present replaces its
        /// value, so each name appears once in the XML.
        /// </summary>
        private Dictionary<string, string> m_Items = new Dictionary<string, string>();
        /// <summary>
        /// Stays null until SetDetailData is called; while it is null, ToXml writes no Detail
        /// element.
        /// </summary>
        private DataSet m_Detail = null;

        public void SetItemValue(string strName, string strValue)
        {
            m_Items[strName] = strValue;
        }

        /// <summary>
        /// Only the reference is kept, so changes made to ds after this call still appear in the
        /// next ToXml.
        /// </summary>
        public void SetDetailData(DataSet ds)
        {
            m_Detail = ds;
        }

        /// <summary>
        /// The root DataPackage holds an Items element with one Item per entry, the name as its
        /// Name attribute and the value as its text, then a Detail element only if a DataSet was
        /// set. With no items, Items is written empty. XmlDocument escapes attribute values and
        /// text, so names and values may contain markup characters.
        /// </summary>
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DataPackage");
            doc.AppendChild(root);
            XmlElement items = doc.CreateElement("Items");
            root.AppendChild(items);
            foreach (KeyValuePair<string, string> item in m_Items)
            {
                XmlElement e = doc.CreateElement("Item");
                e.SetAttribute("Name", item.Key);
                e.InnerText = item.Value;
                items.AppendChild(e);
            }
            if (m_Detail != null)
            {
                StringWriter sw = new StringWriter();
                // WriteSchema puts the DataSet's schema before its rows, so the XML can be read
                // back into tables with the same columns and types.
                m_Detail.WriteXml(sw, XmlWriteMode.WriteSchema);
                XmlElement detail = doc.CreateElement("Detail");
                // Parsing the writer's text and taking only the root element's OuterXml places
                // just that element inside Detail, leaving out anything that precedes the root in
                // the text.
                detail.InnerXml = new XmlDocument { InnerXml = sw.ToString() }.DocumentElement.OuterXml;
                root.AppendChild(detail);
            }
            return doc.OuterXml;
        }

        public void SaveToXml(string strFileName)
        {
            // Encoding.UTF8 writes a byte-order mark at the start of the file, and an existing
            // file with that name is replaced.
            File.WriteAllText(strFileName, ToXml(), Encoding.UTF8);
        }
    }

    /// <summary>
    /// 数据包版本
    /// </summary>
    public static class Ver
    {
        public static int V = 1;
    }
}

namespace Common.Services
{
    /// <summary>
    /// 公共服务地址：the attachment services stand in the folder of the session's image-service
    /// address (tbFtp.ImageServiceUrl).
    /// </summary>
    public static class CommonValues
    {
        public const int WEBSERVICE_TIMEOUT = 1800000;

        public static string ComFuncUrl
        {
            get
            {
                string strUrl = Epdm.OperationLogic.UserInfo.CreateInstance().ImageServerIP;
                // Cuts the address at its last slash, which drops the final segment:
                // a/b/Service.asmx gives a/b, and a/b/ gives a/b. With no slash the address is
                // returned whole, and a null ImageServerIP throws here.
                int n = strUrl.LastIndexOf('/');
                return n < 0 ? strUrl : strUrl.Substring(0, n);
            }
        }
    }

    /// <summary>
    /// 服务登录信息：the company's account with the services (national code, registration code).
    /// </summary>
    public static class serviceRegisterContainer
    {
        /// <summary>
        /// Both values are read from UserInfo on every access and nothing is cached, so they follow
        /// whatever UserInfo holds at that moment.
        /// </summary>
        public static string LoginUserNum { get { return Epdm.OperationLogic.UserInfo.CreateInstance().FullCorpCode; } }
        public static string LoginPassword { get { return Epdm.OperationLogic.UserInfo.CreateInstance().RegCode; } }
    }
}

namespace Common.XmlTools
{
    /// <summary>
    /// 数据集序列化：the packing of Common.Belralin.
    /// </summary>
    public static class SerializeDb
    {
        /// <summary>
        /// The error text is thrown away, so null is the only sign of failure.
        /// </summary>
        public static byte[] BytesFromDataSet(DataSet ds)
        {
            string strErrMsg = "";
            return Belralin.CompressionDataSet(ds, ref strErrMsg);
        }

        public static DataSet BytesToDataSet(byte[] data)
        {
            string strErrMsg = "";
            // Null data returns null without calling Belralin, so a null input and a failed decode
            // look the same to the caller.
            return data == null ? null : Belralin.DecompressDataSet(data, ref strErrMsg);
        }
    }
}

namespace Common
{
    /// <summary>
    /// 配置信息：the account the receiving service knows the company by
    /// (national code;organisation code;registration code, and the registration code).
    /// </summary>
    public class ConfigInfo
    {
        /// <summary>
        /// Every read returns a new instance that has no fields, so nothing is shared or kept
        /// between reads.
        /// </summary>
        public static ConfigInfo Config { get { return new ConfigInfo(); } }

        public string WSUserName
        {
            get
            {
                Epdm.OperationLogic.UserInfo userInfo = Epdm.OperationLogic.UserInfo.CreateInstance();
                // Joins three UserInfo values with semicolons: codes A and B with registration
                // code C give A;B;C. A null part joins as empty text, which gives for example
                // A;;C.
                return userInfo.FullCorpCode + ";" + userInfo.CorpCode + ";" + userInfo.RegCode;
            }
        }

        public string WSUserPassWord { get { return Epdm.OperationLogic.UserInfo.CreateInstance().RegCode; } }
    }

    /// <summary>
    /// 数据格式转换
    /// </summary>
    public static class DataConvertFormat
    {
        /// <summary>
        /// Same behaviour as SerializeDb.BytesToDataSet: null in or a failed decode gives null, and
        /// the message is dropped.
        /// </summary>
        public static DataSet ByteToDataSet(byte[] data)
        {
            string strErrMsg = "";
            return data == null ? null : Belralin.DecompressDataSet(data, ref strErrMsg);
        }
    }
}
