/*
 * Builds a filing package from local database tables, encrypts it, and then either writes it to
 * disk or uploads it asynchronously to a receiving web service; three further methods ask that
 * service about filing status. Both package builders follow the same order: choose query text,
 * open the connection held by m_UserInfo, fill one DataSet table by table, encrypt it with
 * EncryptSymmetricDS, then save or send. The finally block closes the connection and disposes the
 * DataSet before any upload, so the upload uses only the encrypted byte array. User-number lists
 * are passed through ToNumericIdList before they are spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 重大过程备案信息封包
        /// </summary>
        /// <param name="strModuleNum">模板号：44企业备案 45特种人员备案 46单项备案 53人员因私证照备案</param>
        /// <param name="strCerIn">证书类别编码，格式1,1,2,2,3</param>
        /// <param name="strUserList">施工人员列表，格式ID1,ID2,ID3</param>
        /// <param name="strOpList">施工项目列表，格式ID1,ID2,ID3 现在默认通过手动选择要备案的项目加载备案数据</param>
        /// <param name="strUserNum">指定用户备案</param>
        /// <param name="iSendType">备案信息类型0：保存到磁盘  1：发送到服务器</param>
        /// <param name="strDestDir">iSendType==0是有效，0：保存到磁盘目录 备案包文件存放在磁盘位置</param>
        /// <param name="strOwnerCity">本次备案地区</param>
        public bool ReadDataBackupDataSetForUpload(
            string strModuleNum,
            string strCerIn,
            string strUserList,
            string strOpList,
            string strUserNum,
            int iSendType,
            string strDestDir,
            string strOwnerCity,
            bool IsCostomProject,//备份特殊过程项目脚本选择
            QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // Shared out-message reused by InitConnection, EncryptSymmetricDS and GetServerUrl;
            // each failure path passes its text to the progress state before returning false.
            string strErrMsg;
            string strEPKFileName;
            string strCerList;
            string strUserIDList;
            // These three start as null outside the try so the finally block can dispose or close
            // whatever was actually created before a failure.
            System.Data.DataSet tempDataSet = null;
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempAdapter = null;
            byte[] tempData;
            // Filtered copy of strUserNum used in every module 53 query as "UserNum=" plus this
            // text; for example "12a" becomes "12". An empty or digit-free input leaves nothing
            // after the equals sign.
            string strSafeUserNum = ToNumericIdList(strUserNum);
            //这些表是固定不变的，第一条数据的结构定死了，不会出现两天数据
            string strSQL_ImportedCorpInfo = " select * from TBCORPBASICINFO ";   //企业信息
            // Each query below is assigned only for module numbers 44, 45, 46 and 53; any other
            // module number leaves these strings empty.
            string strSQL_ImportedCertInfo = "";    //资质
            string strSQL_CertTypeList = "";//资质类型
            string strSQL_TbUserInfo = ""; //现有人员
            string strSQL_TbWorkHistory ="";  //执业经历
            string strSQL_TbWorkAch = "";  //业绩
            string strSQL_TbUserTeachThing = "";   //特殊工种
            string strSQL_TbImageManager = "";  //证照信息
            string strSQL_TbImageGroupDic = "";  //证照目录信息
            string strSQL_TbOp = "";   //工序
            string strSQL_TbWorkDeed = "";     //业绩工序
            string strSQL_TbOpInfoDetail = "";     //工序记录
            string strSQL_TbForeignCorpInfo = "";   //合作单位
            // Default package code; it is replaced by the module-to-code mapping after the tables
            // are filled.
            string strModuleNumTemp = "1";

            // Where a module must not carry rows, the query uses the condition 1>2, which is never
            // true: the fill returns the table's columns with no rows, so the package still
            // contains the table, only empty.
            if (strModuleNum == "44") //企业备案
            {
                strSQL_ImportedCertInfo = "select * from TBCORPCERTINFO where (CERTTYPENUM=200 or CERTTYPENUM=300 or CERTTYPENUM=801) and IsSelect=1";
            }
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案 单项备案
                strSQL_ImportedCertInfo = "select * from TBCORPCERTINFO where 1>2";
            else if (strModuleNum == "53")//人员因私证照备案
                strSQL_ImportedCertInfo = "select * from TBCORPCERTINFO where 1>2";

            // Certificate types are limited by the same subquery that picks certificates for
            // module 44, so both tables describe the same set; change the two conditions together.
            if (strModuleNum == "44")
                strSQL_CertTypeList = "select * from tbCertListInfo where certnum in(select certnum from TBCORPCERTINFO where (CERTTYPENUM=200 or CERTTYPENUM=300 or CERTTYPENUM=801) and IsSelect=1)";
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案或业绩备案
                strSQL_CertTypeList = "select * from tbCertListInfo where 1>2";
            else if (strModuleNum == "53")//人员因私证照备案
                strSQL_CertTypeList = "select * from tbCertListInfo where 1>2";

            // Module 44 takes every user flagged IsSelect=1, module 53 takes the single user given
            // by strUserNum, and modules 45 and 46 carry no user rows.
            if (strModuleNum == "44")  //企业备案人员信息
                strSQL_TbUserInfo = "select * from tbUserInfo where IsSelect=1";
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案
                strSQL_TbUserInfo = "select * from tbUserInfo where 1>2";
            else if (strModuleNum == "53")//人员因私证照备案
                strSQL_TbUserInfo = "select * from tbUserInfo where UserNum=" + strSafeUserNum;

            //证照信息 证照目录信息 

            if (m_UserInfo.Iszhcorp == 1)  //综合类企业
            {
                // Image and image-group queries are built only when Iszhcorp equals 1; otherwise
                // both stay empty and the two fill steps guarded by an empty-string check skip
                // these tables entirely.
                if (strModuleNum == "44")
                {
                    strSQL_TbImageManager = "select * from tbImageManager where userid in(select UserNum from tbUserInfo where IsSelect=1)";
                    // Group dictionary rows are limited to groups referenced by the selected
                    // users' images, so the two image tables stay consistent with each other.
                    strSQL_TbImageGroupDic = "select * from tbImageGroupDic where id in(select GroupID from tbImageManager where userid in(select UserNum from tbUserInfo where IsSelect=1))";
                }
                else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案
                {
                    strSQL_TbImageManager = "select * from tbImageManager where userid in(select UserNum from tbUserInfo where 1>2)";
                    strSQL_TbImageGroupDic = "select * from tbImageGroupDic where id in(select GroupID from tbImageManager where userid in(select UserNum from tbUserInfo where 1>2))";
                }
                else if (strModuleNum == "53")//因私证照备案
                {
                    strSQL_TbImageManager = string.Format("select * from tbImageManager where userid in(select UserNum from tbUserInfo where UserNum={0})", strSafeUserNum);
                    strSQL_TbImageGroupDic = string.Format("select * from tbImageGroupDic where id in(select GroupID from tbImageManager where userid in(select UserNum from tbUserInfo where UserNum={0}))", strSafeUserNum);
                }
            }
            // Work history follows the same user selection as the user table for each module, so
            // history rows belong to users present in the package.
            if (strModuleNum == "44")//企业备案职业经历信息
            {
                strSQL_TbWorkHistory = "select * from TbWorkHistory where UserNum in(select UserNum from tbUserInfo where IsSelect=1)";
            }
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案 单项备案
                strSQL_TbWorkHistory = "select * from TbWorkHistory where 1>2";
            else if (strModuleNum == "53")//因私证照备案
                strSQL_TbWorkHistory = "select * from TbWorkHistory where UserNum=" + strSafeUserNum;

            if (strModuleNum == "44")  //企业备案人员业绩
                strSQL_TbWorkAch = "select * from TbWorkAch where UserNum in(select UserNum from tbUserInfo where IsSelect=1)";
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案单项备案
                strSQL_TbWorkAch = "select * from TbWorkAch where 1>2";
            else if (strModuleNum == "53")//因私证照备案
                strSQL_TbWorkAch = "select * from TbWorkAch where UserNum=" + strSafeUserNum;

            // Only trade records with TEACHTYPENUM '002' are included, for either the IsSelect=1
            // users or the single module 53 user.
            if (strModuleNum == "44")//企业备案
                strSQL_TbUserTeachThing = "select * from tbuserteachthing where TEACHTYPENUM='002' and UserNum in(select UserNum from tbUserInfo where IsSelect=1)";
            else if (strModuleNum == "45" || strModuleNum == "46")//特种人员备案
                strSQL_TbUserTeachThing = "select * from tbuserteachthing where 1>2";
            else if (strModuleNum == "53")//因私证照备案
                strSQL_TbUserTeachThing = "select * from tbuserteachthing where TEACHTYPENUM='002' and UserNum=" + strSafeUserNum;

            // IsCostomProject switches the operation source to tbOpCopy and tbOpInfoDetailCopy,
            // while the fills still use the table names TbOp and TbOpInfoDetail, so the package
            // layout is the same either way.
            if (!IsCostomProject)//非定制项目
            {
                //工序
                if (strModuleNum == "44")//企业备案
                {
                    // The first two characters of FullCorpCode pick the case: prefixes 01, 05 and
                    // 12 get an empty operation table under module 44. FullCorpCode must have at
                    // least two characters, and this runs before the try block.
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")//单项备案涉及工序相关数据不上传
                        strSQL_TbOp = "select * from TbOp where 1>2";
                    else
                        strSQL_TbOp = "select * from TbOp where IsSelect=1";
                }
                else if (strModuleNum == "46")
                    strSQL_TbOp = "select * from TbOp where IsSelect=1";
                else
                    strSQL_TbOp = "select * from TbOp where 1>2";
            }
            else//定制项目瘦数据库项目块
            {
                //工序
                if (strModuleNum == "44")//企业备案
                {
                    // Same prefix rule as the standard branch, applied to the copy table.
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")//单项备案涉及工序相关数据不上传
                        strSQL_TbOp = "select * from tbOpCopy where 1>2";
                    else
                        strSQL_TbOp = "select * from tbOpCopy where IsSelect=1";
                }
                else if (strModuleNum == "46")
                    strSQL_TbOp = "select * from tbOpCopy where IsSelect=1";
                else
                    strSQL_TbOp = "select * from tbOpCopy where 1>2";
            }

            // Work deeds are restricted to operations flagged IsSelect=1 in TbOp; in the
            // custom-project branch they are always empty.
            if (!IsCostomProject)//非定制项目
            {

                //业绩工序
                if (strModuleNum == "44")//企业备案
                {
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")//单项备案涉及工序相关数据不上传
                        strSQL_TbWorkDeed = "select * from TbWorkDeed where 1>2";
                    else
                        strSQL_TbWorkDeed = "select * from TbWorkDeed where OpNum in(select opNum from TbOp where IsSelect=1)";
                }
                else if (strModuleNum == "46")
                    strSQL_TbWorkDeed = "select * from TbWorkDeed where OpNum in(select opNum from TbOp where IsSelect=1)";
                else//特种人员备案不上传业绩工序
                    strSQL_TbWorkDeed = "select * from TbWorkDeed where 1>2";
            }
            else//定制项目瘦数据库项目块
            {
                // With a custom project, no work-deed rows are sent under any module number.
                strSQL_TbWorkDeed = "select * from TbWorkDeed where 1>2";
            }

            if (!IsCostomProject)//非定制项目
            {

                //工序记录
                if (strModuleNum == "44")//企业备案
                {
                    // Same prefix rule again; under module 44 the operation, deed and detail
                    // tables are either all emptied or all restricted to selected operations.
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")//单项备案涉及工序相关数据不上传
                        strSQL_TbOpInfoDetail = "select * from TbOpInfoDetail where 1>2";
                    else
                        strSQL_TbOpInfoDetail = "select * from TbOpInfoDetail where OpNum in(select opNum from TbOp where IsSelect=1)";
                }
                else if (strModuleNum == "46")
                    strSQL_TbOpInfoDetail = "select * from TbOpInfoDetail where OpNum in(select opNum from TbOp where IsSelect=1)";
                else//特种人员备案不上传业绩工序
                    strSQL_TbOpInfoDetail = "select * from TbOpInfoDetail where 1>2";
            }
            else
            {
                //工序记录
                if (strModuleNum == "44")//企业备案
                {
                    // Detail rows come from the copy table and are linked to selected operations
                    // in tbOpCopy rather than TbOp.
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "05" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")//单项备案涉及工序相关数据不上传
                        strSQL_TbOpInfoDetail = "select * from tbOpInfoDetailCopy where 1>2";
                    else
                        strSQL_TbOpInfoDetail = "select * from tbOpInfoDetailCopy where OpNum in(select opNum from tbOpCopy where IsSelect=1)";
                }
                else if (strModuleNum == "46")
                    strSQL_TbOpInfoDetail = "select * from tbOpInfoDetailCopy where OpNum in(select opNum from tbOpCopy where IsSelect=1)";
                else//特种人员备案不上传业绩工序
                    strSQL_TbOpInfoDetail = "select * from tbOpInfoDetailCopy where 1>2";
            }

            // Partner companies are sent in full for modules 44 and 45 and as an empty table for
            // 46 and 53.
            if (strModuleNum == "44" || strModuleNum == "45")  //企业备案合作单位及人员备案合作单位
                strSQL_TbForeignCorpInfo = "select * from TbForeignCorpInfo";
            else if (strModuleNum == "46" || strModuleNum == "53")//单项备案及因私证照备案
                strSQL_TbForeignCorpInfo = "select * from TbForeignCorpInfo where 1>2";

            // Every progress message goes through SetDUpdateText and ends with a CRLF, so the
            // texts appear line by line.
            tempQEIDownLoadDataState.SetDUpdateText("读取数据备案数据...\r\n");
            // A failed connection returns before the try block, so there is nothing yet for the
            // finally block to release.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }

            try
            {
                //读取整个企业数据
                tempCommand = m_UserInfo.CreateCommand();
                // One command and one adapter serve every fill below: only
                // SelectCommand.CommandText changes, and each fill adds a table under the name it
                // is given.
                tempDataSet = new DataSet();
                tempCommand.CommandText = strSQL_ImportedCorpInfo;
                tempAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TBCORPBASICINFO");
                
                //添加备案专用字段
                if (strModuleNum != "44")
                {
                    // DataSet table lookup by name is case-insensitive when only one table
                    // matches, so "tbCorpBasicInfo" finds the table filled as "TBCORPBASICINFO".
                    // Modules other than 44 have the OwnerCity column removed.
                    if (tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains("OwnerCity"))
                        tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity");
                }

                if (strModuleNum == "44")
                {
                    //更新本次备案地区
                    tempDataSet.Tables["TBCORPBASICINFO"].Rows[0].BeginEdit();
                    tempDataSet.Tables["TBCORPBASICINFO"].Rows[0]["OwnerCity"] = strOwnerCity;
                    tempDataSet.Tables["TBCORPBASICINFO"].Rows[0].EndEdit();
                 }


                //读取用户指定部分数据集
                tempAdapter.SelectCommand.CommandText = strSQL_ImportedCertInfo;
                // Fill order sets the order of tables in the DataSet, and that order is the order
                // in which they are encrypted.
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TBCORPCERTINFO");
                tempAdapter.SelectCommand.CommandText = strSQL_CertTypeList;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbCertListInfo");
                tempAdapter.SelectCommand.CommandText = strSQL_TbUserInfo;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbUserInfo");
                tempAdapter.SelectCommand.CommandText = strSQL_TbWorkHistory;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbWorkHistory");
                tempAdapter.SelectCommand.CommandText = strSQL_TbWorkAch;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbWorkAch");
                tempAdapter.SelectCommand.CommandText = strSQL_TbUserTeachThing;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbuserteachthing");
                tempAdapter.SelectCommand.CommandText = strSQL_TbOp;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbOp");
                tempAdapter.SelectCommand.CommandText = strSQL_TbWorkDeed;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbWorkDeed");
                tempAdapter.SelectCommand.CommandText = strSQL_TbOpInfoDetail;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbOpInfoDetail");
                tempAdapter.SelectCommand.CommandText = strSQL_TbForeignCorpInfo;
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbForeignCorpInfo");

                // The image tables are filled only when their query was built, which happens only
                // for Iszhcorp 1 under one of the four known modules.
                if (strSQL_TbImageManager != "")
                {
                    //证照名称数据
                    tempAdapter.SelectCommand.CommandText = strSQL_TbImageManager;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbImageManager");
                }
                if (strSQL_TbImageGroupDic != "")
                {
                    //证照目录数据
                    tempAdapter.SelectCommand.CommandText = strSQL_TbImageGroupDic;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbImageGroupDic");
                }

                // Maps module 44 to "1", 45 to "2", 46 to "3" and 53 to "4"; the code becomes the
                // last character before the ".epk" extension.
                if (strModuleNum == "44")
                    strModuleNumTemp = "1";
                else if (strModuleNum == "45")
                    strModuleNumTemp = "2";
                else if (strModuleNum == "46")
                    strModuleNumTemp = "3";
                else if (strModuleNum == "53")
                    strModuleNumTemp = "4";

                //企业名不能为空！！！
                if (m_UserInfo.CorpName.Trim() == "")
                {
                    // The name check comes after all the fills; returning here still runs the
                    // finally block, which releases the connection.
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // The name is the company name, the full code in braces, "[BA]", a six-digit
                // yyMMdd date, then the code. With company "A" and code "0123" under module 44 it
                // ends "A{0123}[BA]" + date + "1.epk"; module 53 inserts the unfiltered strUserNum
                // before the code.
                if (strModuleNum == "53")//个人数据备案
                    strEPKFileName = m_UserInfo.CorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[BA]" + DateTime.Now.ToString("yyMMdd") + strUserNum + strModuleNumTemp + ".epk";
                else
                    strEPKFileName = m_UserInfo.CorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[BA]" + DateTime.Now.ToString("yyMMdd") + strModuleNumTemp + ".epk";

                tempQEIDownLoadDataState.SetDUpdateText("读取数据备案数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包数据备案数据...\r\n");
                // EncryptSymmetricDS returns null on failure and sets strErrMsg. The byte array it
                // returns outlives the DataSet that the finally block disposes.
                tempData = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (tempData == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包数据备案数据成功！\r\n");

                #region 保存到磁盘
                // Send type 0 writes the package to disk. strDestDir is joined to the file name by
                // plain concatenation, so it must end with a path separator.
                if (iSendType == 0)
                {
                    // FileMode.Create replaces an existing file with the same name. A second
                    // package of the same module on the same day therefore overwrites the first
                    // one.
                    FileStream tempFile = new FileStream(strDestDir + strEPKFileName, FileMode.Create, FileAccess.Write);
                    tempFile.Write(tempData, 0, tempData.Length);
                    tempFile.Flush();
                    tempFile.Close();
                    tempFile.Dispose();
                    tempQEIDownLoadDataState.SetDUpdateText(string.Format("数据备案数据成功保存为：{0}！\r\n", strDestDir + strEPKFileName));
                    // Returning here still runs the finally block, so the connection is closed
                    // after the file is written.
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // Runs on every exit from the try block, including the returns. The DataSet,
                // command, adapter and connection are all released before the upload below starts.
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempCommand != null) tempCommand.Dispose();
                tempCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempAdapter);
                m_UserInfo.CloseConnection();
                tempAdapter = null;
            }

            #region 发送到服务器
            // Only send type 1 uploads; any value other than 0 or 1 builds and encrypts the
            // package, then returns true without saving or sending it.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");

                // The flag is true only when the first two characters of FullCorpCode and the text
                // of ServerIP match one of the listed pairs. GetServerUrl receives the flag.
                bool bServerTFlag = false;
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10")//市场 原IP
                        || m_UserInfo.ServerIP.Trim().Contains("operation.vendor.example")//市场 解析IP
                        || m_UserInfo.ServerIP.Trim().Contains("receiver.authority.example"))//主管部门服务器
                        bServerTFlag = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))//高层 主管部门服务器
                        bServerTFlag = true;
                }

                // If the receiving address cannot be resolved, the encrypted bytes are dropped and
                // false is returned.
                if (!GetServerUrl(bServerTFlag, out strErrMsg))
                {
                    tempData = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                // Sent as "full code;corp code;registration code;build1010", together with the
                // fixed user list "BA".
                strCerList = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode + ";build1010";
                strUserIDList = "BA";

                EIReceiveService.EIReceiveService tempEIReceiveService=null;
                // GetEIReceiveService builds the service proxy from ServerIP and hands it back
                // through the out parameter.
                GetEIReceiveService(m_UserInfo.ServerIP,out tempEIReceiveService);
                try
                {
                    // The handler is attached before the call starts. The progress state is passed
                    // as the call's user state, so the handler reports to the same window.
                    // Returning true means the upload was started, not that the server accepted
                    // it.
                    tempEIReceiveService.ReceiveEIDataCompleted += new ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted2);
                    tempEIReceiveService.ReceiveEIDataAsync(strCerList, strUserIDList, strEPKFileName, DateTime.Now.ToString("yyMMdd"), tempData, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    // If starting the call throws, the proxy is disposed and the error is reported
                    // as a failure to reach the remote server.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            #endregion
            return true;

        }

        /// <summary>
        /// Packages staff changes rather than a whole filing. Each of the three id lists (added,
        /// leaving, modified) is read into its own table, tagged with BackupType 1, 2 or 3, and
        /// merged into a single tbUserInfo table. History, trade and image data then follow for all
        /// listed users, and the rest matches ReadDataBackupDataSetForUpload, with package code
        /// "5".
        /// </summary>
        public bool ReadDataBackupUserBackDataSetForUpload(
            string strAddUserUserList,
            string strOutUserList,
            string strModifyUserList,
            int iSendType,
            string strDestDir,
            string strOwnerCity,
            QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg;
            string strEPKFileName;
            string strCerList;
            string strUserIDList;
            System.Data.DataSet tempDataSet = null;
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempAdapter = null;
            byte[] tempData;

            // Filters each list down to digits, commas and spaces before it is spliced into
            // "in(...)" clauses.
            strAddUserUserList = ToNumericIdList(strAddUserUserList);
            strOutUserList = ToNumericIdList(strOutUserList);
            strModifyUserList = ToNumericIdList(strModifyUserList);

            // These are format templates; {0} receives an id list. The user-table template is
            // formatted once per list, the others once with the combined list.
            string strSQL_TbUserInfo = "select * from tbUserInfo where UserNum in({0})"; //现有人员
            string strSQL_TbWorkHistory = "select * from TbWorkHistory where UserNum  in({0})";  //执业经历
            string strSQL_TbUserTeachThing = "select * from tbuserteachthing where TEACHTYPENUM='002' and UserNum  in({0})";   //特殊工种

            //这些表是固定不变的，第一条数据的结构定死了，不会出现两天数据
            string strSQL_ImportedCorpInfo = "select * from tbCorpBasicInfo";   //企业信息

            string strSQL_TbImageManager = "";  //证照信息
            string strSQL_TbImageManager1 = "";  //证照目录信息

            string strModuleNumTemp = "1";

            // Joins the three lists, then strips a leading comma. For example, add "", leave "7",
            // modify "9" gives ",7,9", which becomes "7,9"; add "3,5", leave "", modify "9" gives
            // "3,5,9".
            string strAllUserList = strAddUserUserList;
            if (strOutUserList != "") strAllUserList = strAllUserList + "," + strOutUserList;
            if (strModifyUserList != "") strAllUserList = strAllUserList + "," + strModifyUserList;
            if (strAllUserList != "" && strAllUserList[0] == ',') strAllUserList = strAllUserList.Substring(1);


            // With an empty combined list these become "in()"; they are filled only when the list
            // is non-empty.
            strSQL_TbWorkHistory = string.Format(strSQL_TbWorkHistory, strAllUserList);
            strSQL_TbUserTeachThing = string.Format(strSQL_TbUserTeachThing, strAllUserList);

            //证照信息 证照目录信息 
            if (m_UserInfo.Iszhcorp == 1 && strAllUserList != "")  //综合类企业
            {
                strSQL_TbImageManager = string.Format("select * from tbImageManager where userid in({0})", strAllUserList);
                strSQL_TbImageManager1 = string.Format("select * from tbImageGroupDic where id in(select GroupID from tbImageManager where userid in({0}))", strAllUserList);
            }


            tempQEIDownLoadDataState.SetDUpdateText("读取数据备案数据...\r\n");
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }

            try
            {
                //读取整个企业数据
                tempCommand = m_UserInfo.CreateCommand();
                tempDataSet = new DataSet();
                tempCommand.CommandText = strSQL_ImportedCorpInfo;
                tempAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                // Unlike module 44 of the other method, this package always drops OwnerCity and
                // never sets it.
                m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbCorpBasicInfo");
                //添加备案专用字段
                if (tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains("OwnerCity"))
                    tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity");

                //修改调整增加，退场，修改人员生成的xml结构
                if (strAddUserUserList != "")
                {
                    // Each non-empty list fills its own numbered table, which then gets an integer
                    // BackupType column set on every row: 1 for added, 2 for leaving, 3 for
                    // modified.
                    tempAdapter.SelectCommand.CommandText = string.Format(strSQL_TbUserInfo, strAddUserUserList);
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbUserInfo1");
                    tempDataSet.Tables["tbUserInfo1"].Columns.Add("BackupType", typeof(int));
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo1"].Rows)
                    {
                        tempDataRow["BackupType"] = 1;
                    }
                }
                if (strOutUserList != "")
                {
                    tempAdapter.SelectCommand.CommandText = string.Format(strSQL_TbUserInfo, strOutUserList);
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbUserInfo2");
                    tempDataSet.Tables["tbUserInfo2"].Columns.Add("BackupType", typeof(int));
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo2"].Rows)
                    {
                        tempDataRow["BackupType"] = 2;
                    }
                }
                if (strModifyUserList != "")
                {
                    tempAdapter.SelectCommand.CommandText = string.Format(strSQL_TbUserInfo, strModifyUserList);
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbUserInfo3");
                    tempDataSet.Tables["tbUserInfo3"].Columns.Add("BackupType", typeof(int));
                    foreach (DataRow tempDataRow in tempDataSet.Tables["tbUserInfo3"].Rows)
                    {
                        tempDataRow["BackupType"] = 3;
                    }
                }
                //合并表,为了统一发布模板
                if (tempDataSet.Tables["tbUserInfo1"] != null)
                {
                    // Folds every existing numbered table into the lowest-numbered one and then
                    // renames it tbUserInfo. For example, with lists 1 and 3 present, table 3
                    // merges into table 1, is removed, and table 1 becomes tbUserInfo.
                    if (tempDataSet.Tables["tbUserInfo2"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo1"].Merge(tempDataSet.Tables["tbUserInfo2"]);
                        tempDataSet.Tables["tbUserInfo2"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo2");
                    }
                    if (tempDataSet.Tables["tbUserInfo3"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo1"].Merge(tempDataSet.Tables["tbUserInfo3"]);
                        tempDataSet.Tables["tbUserInfo3"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo3");
                    }
                    // The rename gives the merged table the same name as the user table in the
                    // other package types.
                    tempDataSet.Tables["tbUserInfo1"].TableName = "tbUserInfo";

                }
                // Reached with table 2 still present only when table 1 was absent, since the block
                // above removes table 2 after merging it.
                if (tempDataSet.Tables["tbUserInfo2"] != null)
                {
                    if (tempDataSet.Tables["tbUserInfo3"] != null)
                    {
                        tempDataSet.Tables["tbUserInfo2"].Merge(tempDataSet.Tables["tbUserInfo3"]);
                        tempDataSet.Tables["tbUserInfo3"].Dispose();
                        tempDataSet.Tables.Remove("tbUserInfo3");
                    }
                    tempDataSet.Tables["tbUserInfo2"].TableName = "tbUserInfo";
                }
                // Covers the case where only the modified list was non-empty.
                if (tempDataSet.Tables["tbUserInfo3"] != null) tempDataSet.Tables["tbUserInfo3"].TableName = "tbUserInfo";

                // With no ids at all, the package holds only company data, and no tbUserInfo
                // table.
                if (strAllUserList != "")
                {//特殊人员备案 增加 退场 修改时加人员信息
                 //企业备案人员职业经历
                    tempAdapter.SelectCommand.CommandText = strSQL_TbWorkHistory;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "TbWorkHistory");
                    //企业备案人员特殊工种
                    tempAdapter.SelectCommand.CommandText = strSQL_TbUserTeachThing;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbuserteachthing");
                }

                if (strSQL_TbImageManager != "")
                {
                    //证照名称数据
                    tempAdapter.SelectCommand.CommandText = strSQL_TbImageManager;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbImageManager");
                }
                if (strSQL_TbImageManager1 != "")
                {
                    //证照目录数据
                    tempAdapter.SelectCommand.CommandText = strSQL_TbImageManager1;
                    m_UserInfo.DataAdapterFill(tempAdapter, tempDataSet, "tbImageGroupDic");
                }

                // Fixed code for this package type; it ends the file name just as the codes 1 to 4
                // do for the other method.
                strModuleNumTemp = "5";

                //企业名不能为空！！！
                if (m_UserInfo.CorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Same naming pattern as the other method without a user number, for example
                // "A{0123}[BA]" + date + "5.epk".
                strEPKFileName = m_UserInfo.CorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[BA]" + DateTime.Now.ToString("yyMMdd") + strModuleNumTemp + ".epk";


                tempQEIDownLoadDataState.SetDUpdateText("读取数据备案数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包数据备案数据...\r\n");
                tempData = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (tempData == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包数据备案数据成功！\r\n");

                #region 保存到磁盘
                // Send type 0 writes to disk with the same concatenated path and overwrite
                // behaviour as the other method.
                if (iSendType == 0)
                {
                    FileStream tempFile = new FileStream(strDestDir + strEPKFileName, FileMode.Create, FileAccess.Write);
                    tempFile.Write(tempData, 0, tempData.Length);
                    tempFile.Flush();
                    tempFile.Close();
                    tempFile.Dispose();
                    tempQEIDownLoadDataState.SetDUpdateText(string.Format("数据备案数据成功保存为：{0}！\r\n", strDestDir + strEPKFileName));
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // As in the other method, everything database-related is released before the
                // upload, which needs only the byte array.
                if (tempDataSet != null) tempDataSet.Dispose();
                if (tempCommand != null) tempCommand.Dispose();
                tempCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempAdapter);
                m_UserInfo.CloseConnection();
                tempAdapter = null;
            }

            #region 发送到服务器
            // The upload path is the same as the other method's: flag check, address lookup, then
            // an asynchronous call that reports through the same completion handler.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");

                bool bServerTFlag = false;
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10")//市场 原IP
                        || m_UserInfo.ServerIP.Trim().Contains("operation.vendor.example")//市场 解析IP
                        || m_UserInfo.ServerIP.Trim().Contains("receiver.authority.example"))//主管部门服务器
                        bServerTFlag = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))//高层 主管部门服务器
                        bServerTFlag = true;
                }


                if (!GetServerUrl(bServerTFlag, out strErrMsg))
                {
                    tempData = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                strCerList = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode + ";build1010";
                strUserIDList = "BA";

                EIReceiveService.EIReceiveService tempEIReceiveService=null;
                GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted2);
                    tempEIReceiveService.ReceiveEIDataAsync(strCerList, strUserIDList, strEPKFileName, DateTime.Now.ToString("yyMMdd"), tempData, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            #endregion
            return true;

        }

        #region 首次出差主管部门查看人员备案信息
        /// <summary>
        /// 判断首次出差主管部门是否查看人员备案信息
        /// </summary>
        /// <param name="strErrMsg">如果返回-1 为错误信息，返回0 主管部门尚未查看首次出差，返回1 主管部门已查看首次出差</param>
        public int isProceedFirstCase(out string strErrMsg)
        {
            // Asks the receiving service whether the first-trip filing has been viewed. It returns
            // -1 with a message for an empty ServerIP or any exception, otherwise the service's
            // own result.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return -1;
            }

            //获取通讯地址
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);

            string strEpdmAuthName = "<AUTH_NAME>";
            // The password sent is the Base64 form of the name, "@" and the domain, encoded with
            // the system default encoding.
            string strEpdmAuthPassword = Convert.ToBase64String(Encoding.Default.GetBytes("<AUTH_NAME>" + "@" + "<AUTH_DOMAIN>"));

            try
            {
                // The full company code identifies the company to the service; strErrMsg is taken
                // from the service's out parameter.
                return tempEIReceiveService.isProceedFirstCase(strEpdmAuthName, strEpdmAuthPassword, m_UserInfo.FullCorpCode, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                // The proxy is disposed on every path once the synchronous call has returned or
                // thrown.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }
        #endregion

        #region 因出差备案需求变更
        /// <summary>
        /// Follows the same pattern as isProceedFirstCase: -1 for an empty ServerIP or an
        /// exception, otherwise the service's value. It calls isProceedDataBackUp_AnHui, which
        /// receives no company code.
        /// </summary>
        public int isProceedDataBackUp_AH(out string strErrMsg)
        {
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return -1;
            }

            //获取通讯地址
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);

            string strEpdmAuthName = "<AUTH_NAME>";
            string strEpdmAuthPassword = Convert.ToBase64String(Encoding.Default.GetBytes("<AUTH_NAME>" + "@" + "<AUTH_DOMAIN>"));

            try
            {
                return tempEIReceiveService.isProceedDataBackUp_AnHui(strEpdmAuthName, strEpdmAuthPassword, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        #endregion 因出差

        #region 每次进入EPDM主管部门查看备案信息
        /// <summary>
        /// 每次进入EPDM主管部门查看备案信息
        /// </summary>
        /// <param name="strErrMsg">如果返回-1 为错误信息，返回0 主管部门尚未查看首次出差，返回1 主管部门已查看首次出差</param>
        public int isProceedElseCase(out string strErrMsg)
        {
            // Same checks and credentials as the first-trip query, but it calls isProceedElseCase
            // with the full company code.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return -1;
            }
            EIReceiveService.EIReceiveService tempEIReceiveService = null;
            GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);

            string strEpdmAuthName = "<AUTH_NAME>";
            string strEpdmAuthPassword = Convert.ToBase64String(Encoding.Default.GetBytes("<AUTH_NAME>" + "@" + "<AUTH_DOMAIN>"));
            try
            {
                return tempEIReceiveService.isProceedElseCase(strEpdmAuthName, strEpdmAuthPassword, m_UserInfo.FullCorpCode, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return -1;
            }
            finally
            {
                // The proxy is released here on every exit, so no caller has to dispose it.
                tempEIReceiveService.Dispose();
                tempEIReceiveService = null;
            }
        }

        #endregion

        /// <summary>
        /// 只保留数字、逗号和空格，用于拼接到查询中的人员编号列表
        /// </summary>
        private static string ToNumericIdList(string strIdList)
        {
            // Null input returns null, and a non-null input always returns a string, possibly
            // empty; for example "1, 2;x3" becomes "1, 23".
            if (strIdList == null) return null;
            StringBuilder tempBuilder = new StringBuilder();
            foreach (char tempChar in strIdList)
            {
                // Only ASCII digits, commas and spaces pass, so other characters are dropped
                // without raising an error.
                if ((tempChar >= '0' && tempChar <= '9') || tempChar == ',' || tempChar == ' ')
                    tempBuilder.Append(tempChar);
            }
            return tempBuilder.ToString();
        }
    }
}
