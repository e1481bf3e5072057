/*
 * Fetches records from a remote web service and returns them as a DataTable. Every public method
 * follows the same path: it calls one service operation, which hands back a byte array plus an
 * error string. If the error string is empty, the bytes are written to an XML file under a temp
 * directory beside the application path. That file is then loaded into a DataSet through the model
 * serializer, and its first table is returned. All methods share the one service proxy in ws. Most
 * file names are built by GetTempFilePath, which replaces characters that a file name cannot hold.
 */
using System;
using System.IO;
using System.Runtime;
using System.Data;
using Epdm.OperationLogic.ZJCaseWebService;

namespace Epdm.OperationLogic.CallService
{ 
    /// <summary>
    /// 从服务器获取并更新杰处的相关数据
    /// </summary>
    public class DownLoadZJCaseData
    {
        /// <summary>
        /// Every method uses this one proxy instance and sets its Url again before each call, so
        /// the address is whatever the proxy currently holds.
        /// </summary>
        ZJCaseWebService.ZJCaseWebService ws = new Epdm.OperationLogic.ZJCaseWebService.ZJCaseWebService();

        /// <summary>
        ///  获取制空信息
        /// </summary>
        public DataTable GetDataSetWyjzInfo()
        {
            // These locals are not sent to the service; they only make up the cache file name,
            // which therefore never changes between calls.
            string filter ="1=1";
            string sort = "XH ";
            int pageSize = 0;
            int pageIndex = 0;
            int recordCount = 0;
            int PageCount = 0;
            ws.Url = GetWebServicesUrl();
            string errinfo="";
            // The service reports failure through errinfo rather than by throwing, and the method
            // branches on that value.
            byte[] data = ws.GetZjCaseWyjzDataSet(out errinfo);
            if (String.IsNullOrEmpty(errinfo))
            {

                // The relative segment climbs one directory up from the application path before
                // entering XmlTempData\zjdata. This path is concatenated directly and does not
                // pass through GetTempFilePath.
                string tempDir = Utils.GetApplicationPath()+ "\\..\\XmlTempData\\zjdata\\"; 
                // With the fixed values above, the name is "1=1_XH _0_0_0_0.xml", trailing space
                // after XH included. Every call therefore overwrites the same file.
                string path = tempDir + filter + "_" + sort + "_" + pageSize + "_" + pageIndex + "_" + recordCount+ "_" + PageCount + ".xml";
               
                        // If the write reports false, an exception carrying the target path is
                        // thrown instead of returning partial data.
                        if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                        {
                            throw new Exception("写临时缓存数据文件失败:" + path);
                        }
                    
                // The serializer reads the file just written back into a DataSet. Only its first
                // table is returned; a DataSet with no tables would make Tables[0] throw.
                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            // Callers get null when the service returned an error message; this method does not
            // surface the message itself.
            return null;
        }

        

        /// <summary>
        /// 读取长期无业者信息
        /// </summary>

        public DataTable ReadWyjzInfo(string idcard,out string errMsg)
        {
            // Looks up by ID card number. The service's error text is copied into errMsg, so a
            // null table can be told apart from an empty one.
            ws.Url = GetWebServicesUrl();
            string errinfo;
            byte[] data = ws.ReadWyjzInfo(idcard,out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // The ID card value becomes the file name, with invalid characters replaced. A
                // null idcard concatenates as empty, giving ".xml".
                string path = GetTempFilePath(tempDir, idcard + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;

        }
        /// <summary>
        /// 获取单位人员信息详情
        /// </summary>

        public DataTable GetZjCaseCorpUserInfoBasicDetailsDataSet(string strCorpID, string strCorpName, string strFullCorpCode, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo=null;
            // errinfo is initialized to null here only for form; the out parameter is always
            // assigned by the call.
            byte[] data = ws.GetZjCaseCorpUserInfoBasicDetailsDataSet(strCorpID, strCorpName, strFullCorpCode, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // The cache file is keyed on strCorpID alone, so two calls with the same corp ID
                // but different names or codes share one file.
                string path = GetTempFilePath(tempDir, strCorpID + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// 获取单位项目信息
        /// </summary>

        public DataTable getZjCaseCorpUserProjectDetailsDataSet(string strUserName, string strIDType, string strIDCard, string strIDCard2, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // Of the four identity arguments, only strIDCard is used to name the cache file below.
            byte[] data = ws.GetZjCaseCorpUserProjectDetailsDataSet(strUserName, strIDType, strIDCard, strIDCard2, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                string path = GetTempFilePath(tempDir, strIDCard + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }


        /// <summary>
        /// Returns the Url currently held by the shared proxy; each method assigns this back to
        /// ws.Url before calling the service.
        /// </summary>
        private String GetWebServicesUrl()
          {
           return ws.Url;
              
          }

        /// <summary>
        /// Makes fileName usable as a single path segment: each character from
        /// Path.GetInvalidFileNameChars is replaced by an underscore. For example, "12/34:5.xml"
        /// becomes "12_34_5.xml" on Windows. tempDir is prepended unchanged, so it must already end
        /// with a separator.
        /// </summary>
        private static string GetTempFilePath(string tempDir, string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            return tempDir + fileName;
        }

        /// <summary>
        /// 获取企业上报的人员数量
        /// </summary>

        public DataTable GetZjCaseCorpUserWorkAchDataSet(string strServerUserNum, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            byte[] data = ws.GetZjCaseCorpUserWorkAchDataSet(strServerUserNum, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // Keyed on the server user number, so repeated queries for the same number reuse
                // and overwrite one file.
                string path = GetTempFilePath(tempDir, strServerUserNum + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }
        /// <summary>
        ///  获取项目一般信息
        /// </summary>
        public DataTable GetZjCaseProjectBasicInfoManageDataSet(string strStateNum,string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // The paging arguments are passed by ref, so the page index, record count and page
            // count written by the service flow back to the caller. The updated values also feed
            // the file name built below.
            byte[] data = ws.GetZjCaseProjectBasicInfoManageDataSet(strStateNum,strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // The name starts with the literal text "strFilter", not the filter value. For
                // example, order "XH", page size 20, page 1 and 45 records yield
                // "strFilter_XH_20_1_45_45.xml".
                string path = GetTempFilePath(tempDir, "strFilter" + "_" + strOrder + "_" + nPageSize + "_" + nPageIndex + "_" + nRecordSetCount + "_" + nRecordSetCount + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// 获取项目人员信息
        /// </summary>

        public DataTable GetZjCaseProjectUserDetailsDataSet(string strServerPrjNum, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            byte[] data = ws.GetZjCaseProjectUserDetailsDataSet(strServerPrjNum, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // The file name is a fixed string, so results for every project number are written
                // to and read from the same file.
                string path = tempDir + "SerVerPrjNum.xml";

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// 获取发包方总包单位
        /// </summary>

        public DataTable GetZjCaseBargainPrjInfoManageDataSet(string strStateNum,string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // Same paging contract as the project query: the ref values come back from the service
            // and are then embedded in the cache file name.
            byte[] data = ws.GetZjCaseBargainPrjInfoManageDataSet(strStateNum,strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // Unlike the other paged methods, this name includes the strStateNum value after a
                // literal prefix. GetTempFilePath then strips any invalid characters in it.
                string path = GetTempFilePath(tempDir, "strstateNum" + "_" + strStateNum + "_" + strOrder + "_" + nPageSize + "_" + nPageIndex + "_" + nRecordSetCount + "_" + nRecordSetCount + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// 获取企业队伍信息
        /// </summary>

        public DataTable GetZjCaseUserInfoBasicInfoManageDataSet(string strStateNum,string strFilter, string strOrder, int  nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // The distinct literal prefix in the file name below keeps this cache separate from
            // the other paged queries.
            byte[] data = ws.GetZjCaseUserInfoBasicInfoManageDataSet(strStateNum, strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                string path = GetTempFilePath(tempDir, "strstateNumzjcaseuserinfo" + "_" + strOrder + "_" + nPageSize + "_" + nPageIndex + "_" + nRecordSetCount + "_" + nRecordSetCount + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// 获取企业人员台账
        /// </summary>

        public DataTable GetZJUserInfoBasicInfoManageDataSet(string strStateNum,string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // Calls the same service operation as the team-information method but writes under a
            // different prefix, "strstateNumzjuserinfo". The two results therefore never share a
            // cache file.
            byte[] data = ws.GetZjCaseUserInfoBasicInfoManageDataSet(strStateNum,strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                string path = GetTempFilePath(tempDir, "strstateNumzjuserinfo" + "_" + strOrder + "_" + nPageSize + "_" + nPageIndex + "_" + nRecordSetCount + "_" + nRecordSetCount + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }

                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                return ds.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// 获取技术人员信息
        /// </summary>

        public DataTable GetZJTechUserInfoBasicInfoManageDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string errMsg)
        {
            ws.Url = GetWebServicesUrl();
            string errinfo;
            // Uses the service's _Temp variant of the technical-staff query. That operation takes
            // no state number, unlike the other paged queries.
            byte[] data = ws.GetZJTechUserInfoBasicInfoManageDataSet_Temp(strFilter, strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out errinfo);
            errMsg = errinfo;
            if (string.IsNullOrEmpty(errinfo))
            {
                string tempDir = Utils.GetApplicationPath() + "\\..\\XmlTempData\\zjdata\\";
                // The name is built from the literal "strFilter", the order and the paging values
                // returned by the service; the filter text itself is not part of it.
                string path = GetTempFilePath(tempDir, "strFilter" + "_" +strOrder+"_"+ nPageSize + "_" + nPageIndex + "_"+nRecordSetCount+"_"+nRecordSetCount + ".xml");

                if (!Epdm.DataAccess.XmlStorageUtil.InternalBytesToFile(path, data))
                {
                    throw new Exception("写临时缓存数据文件失败:" + path);
                }
                
                DataSet ds = Epdm.Business.ModelXmlSerializer.DefaultModelXmlSerializer.Load<DataSet>(path);
                // As in the other methods, only the first table of the loaded DataSet reaches the
                // caller.
                return ds.Tables[0];
            }
            return null;
        }
        



    }
}
