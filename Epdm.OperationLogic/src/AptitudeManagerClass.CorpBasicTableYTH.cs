/*
 * Builds an HTML basic-information report for a design-and-construction integrated enterprise from
 * a template and returns it compressed. It also packages Anhui first-registration filing data into
 * an encrypted file that is saved to disk or sent to a remote receiving service. The report path
 * reads the template and cuts out four repeating row blocks marked %BeginLoopRowN%/%EndLoopRowN%.
 * It fills single-value placeholders, builds each block once per data row, then splices the built
 * rows back where the markers were. The filing path updates AH_FirstCorpBasicInfo, reads several
 * tables into one DataSet over the m_UserInfo connection, and closes that connection before any
 * sending starts. Both methods report failure as null or false plus a message, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using BelralinDataBaseProxy;
using System.Data.SQLite;  

using Common;

using System.Windows;
using System.Web.Services;
namespace Epdm.OperationLogic
{
    #region 资质自带顺义用
    public partial class AptitudeManagerClass
    {
        #region 资质自带顺义用

        /// <summary>
        /// 生成设计施工一体化企业基本信息表的模板转成二进制
        /// </summary>
        /// <param name="strID">企业编号</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns></returns>
        public byte[] GenCorpBasicTable_YTH(string strID,out string strErrMsg)
        {
            strErrMsg = "";
            // Every table used below (YTH_AptitudeBasicInfo, YTH_AptitudeFinance,
            // YTH_AptitudeRegPeople, YTH_AptitudePM, YTH_AptitudeProject, YTH_AptitudeManager,
            // tbWorkAch, YTH_tbAptitudeWorkAch_Basic, YTH_AptitudeTech) is looked up by name in
            // this DataSet. A message from the read survives only if the template check below
            // passes.
            DataSet tempDataSet = ReadYTHAptitudeShowDataSet(strID, out strErrMsg);
            // The template is resolved relative to the application path held in m_UserInfo, so the
            // Report folder must sit beside the application.
            string strFileName = this.m_UserInfo.ApplicationPath + "\\Report\\YTHApBasicInfo.htm";
            if (!File.Exists(strFileName))
            {
                strErrMsg = "模板文件不存在";
                return null;
            }
            string strTableString = "";
            FileStream fs = null;
            byte[] byTableStart = null;
            try
            {
                // The whole file is read in one call into a buffer sized to the file length.
                fs = new FileStream(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byTableStart = new byte[fs.Length];
                fs.Read(byTableStart, 0, byTableStart.Length);
                // Decoding uses Encoding.Default, the system ANSI code page on .NET Framework; the
                // same encoding is used at the end to turn the HTML back into bytes, so the two
                // must stay matched.
                strTableString = Encoding.Default.GetString(byTableStart);
                // NUL characters are stripped so they cannot end up in the HTML that is built
                // below.
                strTableString = strTableString.Replace("\0", "");
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Runs whether or not the read failed, so the template file is never left open by
                // this block.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                fs = null;
                byTableStart = null;
            }
            System.Data.DataView dvApPeople = null;
            // Each Begin/End pair brackets a row template in the HTML. The text between them is
            // copied out once here and repeated per data row. The markers are located again at the
            // end because the replacements in between change the string's length.
            string strBegin1 = "%BeginLoopRow1%";
            string strEnd1 = "%EndLoopRow1%";
            string strBegin2 = "%BeginLoopRow2%";
            string strEnd2 = "%EndLoopRow2%";
            string strBegin3 = "%BeginLoopRow3%";
            string strEnd3 = "%EndLoopRow3%";
            string strBegin4 = "%BeginLoopRow4%";
            string strEnd4 = "%EndLoopRow4%";
            int Index1 = strTableString.IndexOf(strBegin1);
            int Index2 = strTableString.IndexOf(strEnd1);
            // The start skips past the begin marker, and the length stops just before the end
            // marker. Example: %BeginLoopRow1% (15 characters) at index 100 and %EndLoopRow1% at
            // 180 give the 65 characters from 115 to 179.
            string tempstr = strTableString.Substring(Index1 + strBegin1.Length, Index2 - Index1 - strBegin1.Length);
            Index1 = strTableString.IndexOf(strBegin2);
            Index2 = strTableString.IndexOf(strEnd2);
            //项目业绩
            string tempstrProject = strTableString.Substring(Index1 + strBegin2.Length, Index2 - Index1 - strBegin2.Length);
            Index1 = strTableString.IndexOf(strBegin3);
            Index2 = strTableString.IndexOf(strEnd3);
            //项目负责人业绩附表模板
            string tempstrFzrYj = strTableString.Substring(Index1 + strBegin3.Length, Index2 - Index1 - strBegin3.Length);
            Index1 = strTableString.IndexOf(strBegin4);
            Index2 = strTableString.IndexOf(strEnd4);
            //专业技术人员业绩附表模板
            string tempstrTechYj = strTableString.Substring(Index1 + strBegin4.Length, Index2 - Index1 - strBegin4.Length);
            //(2014-12-12)
            #region 一、基本情况
            strTableString = strTableString.Replace("%CorpName%", tempDataSet.Tables["YTH_AptitudeBasicInfo"].Rows[0]["CorpName"].ToString());
            // Single-value placeholders take their values from the first row of
            // YTH_AptitudeBasicInfo. Replace acts on the whole template, including the loop
            // regions, but those regions are discarded when the built rows are spliced in.
            strTableString = strTableString.Replace("%LegalMan%", tempDataSet.Tables["YTH_AptitudeBasicInfo"].Rows[0]["LegalMan"].ToString());
            strTableString = strTableString.Replace("%OldApplyContent%", tempDataSet.Tables["YTH_AptitudeBasicInfo"].Rows[0]["OldAptitudeContent"].ToString());
            strTableString = strTableString.Replace("%ApplyContent%", tempDataSet.Tables["YTH_AptitudeBasicInfo"].Rows[0]["AppContent"].ToString());
            // The amount gets the 万元 suffix only when a finance row exists and the value is
            // non-empty. Otherwise &nbsp; is written so the HTML table cell is not left empty.
            if (tempDataSet.Tables["YTH_AptitudeFinance"].Rows.Count > 0 && tempDataSet.Tables["YTH_AptitudeFinance"].Rows[0]["RegPrin"].ToString() != "")
            {
                strTableString = strTableString.Replace("%RegPrin%", tempDataSet.Tables["YTH_AptitudeFinance"].Rows[0]["RegPrin"].ToString() + "万元");
            }
            else
                strTableString = strTableString.Replace("%RegPrin%", "&nbsp;");
            // Same rule as RegPrin: the value is shown in 万元 when present, and &nbsp; is written
            // otherwise.
            if (tempDataSet.Tables["YTH_AptitudeFinance"].Rows.Count > 0 && tempDataSet.Tables["YTH_AptitudeFinance"].Rows[0]["RealPrin"].ToString() != "")
            {
                strTableString = strTableString.Replace("%RealPrin%", tempDataSet.Tables["YTH_AptitudeFinance"].Rows[0]["RealPrin"].ToString() + "万元");
            }
            else
                strTableString = strTableString.Replace("%RealPrin%", "&nbsp;");
            #endregion 基本情况

            #region 二、主要专业技术人才数量情况

            //2014-12-11
            string tempstrRow1 = "";
            // tempstrRow1 to tempstrRow4 collect the built rows for loop blocks 1 to 4, in the
            // same order as the markers.
            string tempstrRow2 = "";
            string tempstrRow3 = "";
            string tempstrRow4 = "";
            string tempstrRow = "";
            int iNum = 0;

            //第一个表格人员(两类)
            foreach (DataRow tempR in tempDataSet.Tables["YTH_AptitudeRegPeople"].Rows)
            {
                // iNum is not reset between this loop and the project-manager loop, so both groups
                // share one numbering sequence in block 1. Example: 3 registered people and 2
                // managers are numbered 1 to 5.
                iNum = iNum + 1;
                tempstrRow = tempstr;
                tempstrRow = tempstrRow.Replace("%Num%", iNum.ToString());
                tempstrRow = tempstrRow.Replace("%UserName%", tempR["UserName"].ToString());
                // A birthday is written as yyyy-MM-dd. DBNull becomes &nbsp; so the table cell
                // still renders.
                if (tempR["BirthDay"] != System.DBNull.Value)
                    tempstrRow = tempstrRow.Replace("%BirthDay%", Convert.ToDateTime(tempR["BirthDay"]).ToString("yyyy-MM-dd"));
                else
                    tempstrRow = tempstrRow.Replace("%BirthDay%", "&nbsp;");
                tempstrRow = tempstrRow.Replace("%Specialty%", tempR["SpecialityName"].ToString());
                tempstrRow = tempstrRow.Replace("%Age%", tempR["Age"].ToString());
                tempstrRow = tempstrRow.Replace("%RegType%", tempR["REGENGINEERTYPENAME"].ToString());
                // The level comes from levelname for registered people, but from PMLevel in the
                // manager loop below.
                tempstrRow = tempstrRow.Replace("%LevelName%", tempR["levelname"].ToString());
                tempstrRow = tempstrRow.Replace("%RegCertNum%", tempR["RegCertNum"].ToString());
                tempstrRow1 += tempstrRow;
            }
            foreach (DataRow tempR in tempDataSet.Tables["YTH_AptitudePM"].Rows)
            {
                iNum = iNum + 1;
                tempstrRow = tempstr;
                tempstrRow = tempstrRow.Replace("%Num%", iNum.ToString());
                tempstrRow = tempstrRow.Replace("%UserName%", tempR["UserName"].ToString());
                if (tempR["BirthDay"] != System.DBNull.Value)
                    tempstrRow = tempstrRow.Replace("%BirthDay%", Convert.ToDateTime(tempR["BirthDay"]).ToString("yyyy-MM-dd"));
                else
                    tempstrRow = tempstrRow.Replace("%BirthDay%", "&nbsp;");
                tempstrRow = tempstrRow.Replace("%Specialty%", tempR["SpecialityName"].ToString());
                tempstrRow = tempstrRow.Replace("%Age%", tempR["Age"].ToString());
                tempstrRow = tempstrRow.Replace("%RegType%", tempR["REGENGINEERTYPENAME"].ToString());
                tempstrRow = tempstrRow.Replace("%LevelName%", tempR["PMLevel"].ToString());
                tempstrRow = tempstrRow.Replace("%RegCertNum%", tempR["RegCertNum"].ToString());
                tempstrRow1 += tempstrRow;
            }
            //项目信息（使用业绩项目）
            iNum = 0;
            foreach (DataRow tempR in tempDataSet.Tables["YTH_AptitudeProject"].Rows)
            {
                iNum = iNum + 1;
                tempstrRow = tempstrProject;
                tempstrRow = tempstrRow.Replace("%Num%", iNum.ToString());
                tempstrRow = tempstrRow.Replace("%ProjectName%", tempR["ProjectName"].ToString());
                tempstrRow = tempstrRow.Replace("%ProjectPlace%", tempR["ProjectAddress"].ToString());
                tempstrRow = tempstrRow.Replace("%ConUnit%", tempR["buildcorp"].ToString());
                // Number and unit are joined with no separator; Pnumber "5" and Unit "km" give
                // "5km". %Unit% and %Number% are also filled separately for templates that show
                // them in their own cells.
                tempstrRow = tempstrRow.Replace("%ConScaler%", tempR["Pnumber"].ToString()+ tempR["Unit"].ToString());
                tempstrRow = tempstrRow.Replace("%Unit%", tempR["Unit"].ToString());
                tempstrRow = tempstrRow.Replace("%Number%", tempR["PNumber"].ToString());
                if (tempR["BDate"] != System.DBNull.Value)
                    tempstrRow = tempstrRow.Replace("%BDate%", Convert.ToDateTime(tempR["BDate"]).ToString("yyyy-MM-dd"));
                else
                    tempstrRow = tempstrRow.Replace("%BDate%", "&nbsp;");
                if (tempR["EDate"] != System.DBNull.Value)
                    tempstrRow = tempstrRow.Replace("%EDate%", Convert.ToDateTime(tempR["EDate"]).ToString("yyyy-MM-dd"));
                else
                    tempstrRow = tempstrRow.Replace("%EDate%", "&nbsp;");
                tempstrRow = tempstrRow.Replace("%QualityResult%", tempR["QualityResult"].ToString());
                tempstrRow2 += tempstrRow;
            }
            //项目负责人
            DataRow[] drgcfzr = tempDataSet.Tables["YTH_AptitudeManager"].Select("usertype=2");
            if (drgcfzr != null && drgcfzr.Length > 0)
            {
                strTableString = strTableString.Replace("%FzrNum%", "1");//人数默认为1
                strTableString = strTableString.Replace("%FzrName%", drgcfzr[0]["username"].ToString());
                strTableString = strTableString.Replace("%FzrSex%", drgcfzr[0]["sex"].ToString());
                // Age is the difference in calendar years only. A birth year 44 years before the
                // current year gives 44, even if the birthday has not yet passed.
                if (drgcfzr[0]["birthday"] != System.DBNull.Value)
                    strTableString = strTableString.Replace("%FzrAge%", (DateTime.Now.Year - Convert.ToDateTime(drgcfzr[0]["birthday"]).Year).ToString());
                else
                    strTableString = strTableString.Replace("%FzrAge%", "");
                // The trade field is always left blank.
                strTableString = strTableString.Replace("%FzrResTrade%", "");
                strTableString = strTableString.Replace("%FzrPMAge%", drgcfzr[0]["ManageExperience"].ToString());

                // tbWorkAch is filtered down to the achievements of the selected manager.
                dvApPeople = new DataView(tempDataSet.Tables["tbWorkAch"]);
                string strID1 = drgcfzr[0]["usernum"].ToString();
                // An empty usernum would leave the expression as "usernum=", which is incomplete.
                // Using -1 keeps the filter valid.
                if (strID1 == "") strID1 = "-1";
                dvApPeople.RowFilter = "usernum=" + strID1.ToString();
                if (dvApPeople != null)
                {
                    for (int iii = 0; iii < dvApPeople.Count; iii++)
                    {
                        // tempstr is reused for these rows. Its block-1 row template is no longer
                        // needed after the two personnel loops above.
                        tempstr = tempstrFzrYj;
                        tempstr = tempstr.Replace("%Num%", (iii + 1).ToString());
                        tempstr = tempstr.Replace("%Name%", drgcfzr[0]["username"].ToString());
                        tempstr = tempstr.Replace("%PerName%", dvApPeople[iii]["ProjectName"].ToString());
                        tempstr = tempstr.Replace("%PerScale%", dvApPeople[iii]["ProjectSize"].ToString());
                        // Missing dates in blocks 3 and 4 become empty strings, not the &nbsp;
                        // used in blocks 1 and 2.
                        if (dvApPeople[iii]["RegDate"] != System.DBNull.Value)
                        {
                            tempstr = tempstr.Replace("%StartTime%", Convert.ToDateTime(dvApPeople[iii]["RegDate"]).ToString("yyyy-MM-dd"));
                        }
                        else
                        {
                            tempstr = tempstr.Replace("%StartTime%", "");

                        }
                        if (dvApPeople[iii]["EDate"] != System.DBNull.Value)
                        {
                            tempstr = tempstr.Replace("%EndTime%", Convert.ToDateTime(dvApPeople[iii]["EDate"]).ToString("yyyy-MM-dd"));

                        }
                        else
                        {
                            tempstr = tempstr.Replace("%EndTime%", "");
                        }
                        tempstr = tempstr.Replace("%Position%", dvApPeople[iii]["TakeOnPart"].ToString());
                        tempstr = tempstr.Replace("%EndUnit%", dvApPeople[iii]["corpName"].ToString());
                        tempstr = tempstr.Replace("%Memo%", "");
                        tempstrRow3 += tempstr;
                    }
                }
            }

            //专业技术人员业绩(全部搬上来，不在区分那个人员的业绩)
            if (tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows.Count > 0)
            {
                // Every achievement row is listed in block 4, whichever person it belongs to. Rows
                // are numbered f+1 in table order.
                for (int f = 0; f < tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows.Count; f++)
                {
                    int iiTemp2 = 0;//是否搬上来
                    tempstr = tempstrTechYj;
                    tempstr = tempstr.Replace("%Num%", (f + 1).ToString());
                    // A linear scan matches usernum as strings against YTH_AptitudeTech. The first
                    // match supplies the name and the break stops the scan.
                    for (int a = 0; a < tempDataSet.Tables["YTH_AptitudeTech"].Rows.Count; a++)
                    {
                        if (tempDataSet.Tables["YTH_AptitudeTech"].Rows[a]["usernum"].ToString() == tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["usernum"].ToString())
                        {
                            tempstr = tempstr.Replace("%Name%", tempDataSet.Tables["YTH_AptitudeTech"].Rows[a]["UserName"].ToString());
                            iiTemp2 = 1;
                            break;
                        }
                    }
                    // An achievement whose usernum has no matching technical person is still
                    // listed, with a blank name.
                    if (iiTemp2 == 0)
                    {
                        tempstr = tempstr.Replace("%Name%", "");
                    }
                    tempstr = tempstr.Replace("%PerName%", tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["ProjectName"].ToString());
                    tempstr = tempstr.Replace("%PerScale%", tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["ProjectSize"].ToString());
                    if (tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["RegDate"] != System.DBNull.Value)
                    {
                        tempstr = tempstr.Replace("%StartTime%", Convert.ToDateTime(tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["RegDate"]).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        tempstr = tempstr.Replace("%StartTime%", "");
                    }
                    if (tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["EDate"] != System.DBNull.Value)
                    {
                        tempstr = tempstr.Replace("%EndTime%", Convert.ToDateTime(tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["EDate"]).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        tempstr = tempstr.Replace("%EndTime%", "");
                    }
                    tempstr = tempstr.Replace("%Position%", tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["TakeOnPart"].ToString());
                    tempstr = tempstr.Replace("%EndUnit%", tempDataSet.Tables["YTH_tbAptitudeWorkAch_Basic"].Rows[f]["corpName"].ToString());
                    tempstr = tempstr.Replace("%Memo%", "");
                    tempstrRow4 += tempstr;
                }
            }
            #endregion 二、主要专业技术人才数量情况

            // Everything from the begin marker through the end of the end marker is replaced by
            // the built rows; with no data rows the block simply disappears. Blocks are spliced in
            // order 1 to 4, and each one re-finds its markers because earlier splices have shifted
            // the positions.
            Index1 = strTableString.IndexOf(strBegin1);
            Index2 = strTableString.IndexOf(strEnd1);
            strTableString = strTableString.Substring(0, Index1) + tempstrRow1 + strTableString.Substring(Index2 + strEnd1.Length);

            Index1 = strTableString.IndexOf(strBegin2);
            Index2 = strTableString.IndexOf(strEnd2);
            strTableString = strTableString.Substring(0, Index1) + tempstrRow2 + strTableString.Substring(Index2 + strEnd2.Length);

            Index1 = strTableString.IndexOf(strBegin3);
            Index2 = strTableString.IndexOf(strEnd3);
            strTableString = strTableString.Substring(0, Index1) + tempstrRow3 + strTableString.Substring(Index2 + strEnd3.Length);

            Index1 = strTableString.IndexOf(strBegin4);
            Index2 = strTableString.IndexOf(strEnd4);
            strTableString = strTableString.Substring(0, Index1) + tempstrRow4 + strTableString.Substring(Index2 + strEnd4.Length);
            try
            {
                // The finished HTML is encoded with the same Encoding.Default used for reading,
                // then compressed. The caller receives the compressed bytes, not raw HTML.
                byTableStart = Encoding.Default.GetBytes(strTableString);
                byTableStart = (new CompressionHelper()).CompressToBytes(byTableStart);
                // The return value is taken before finally runs, so setting byTableStart to null
                // there does not affect what the caller gets.
                return byTableStart;
            }
            catch (Exception ex)
            {
                strErrMsg = "生成设计施工一体化企业基本信息表失败：" + ex.Message;
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                fs = null;
                byTableStart = null;
            }
        }

        /// <summary>
        /// 读取安徽上报资料(初次备案)
        /// </summary>
        /// <param name="strModuleNum">模块类型</param>
        /// <param name="strUserNum">个人签名用</param>
        /// <param name="iSendType">发送或者备份 0：备份 1：发送</param>
        /// <param name="strDestDir">备份路径</param>
        /// <param name="strOwnerCity">注册属地</param>
        /// <param name="tempQEIDownLoadDataState">进度条用</param>
        /// <returns></returns>
        public bool ReadAnHuiDataBackupDataSetForUpload(string strModuleNum, string strUserNum,
            int iSendType, string strDestDir, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string strFileName = "";
            DataSet tempDataSet = null;
            BelralinCommand tempDbCommand = null;
            BelralinDataAdapter tempDbDataAdapter = null;
            byte[] byTempSend = null;
            // B.OwnerCity is aliased OwnerCity2 so it does not clash with A's OwnerCity in the
            // joined result. The left join keeps corporations with no AH_FirstCorpBasicInfo row.
            string strSql1 = "select A.*,B.NoteBookNum,B.BarCode,B.CertCode,B.NoteBookIssueDate,BranchRecordAddr,B.BranchLinkPhone,B.CertTradeRange,B.LegalManMobile,B.TechManMobile,B.CorpApKindNum,B.DeclareDate,B.OwnerCity as OwnerCity2 from TBCORPBASICINFO A left join AH_FirstCorpBasicInfo B on A.FullCorpCode=B.FullCorpCode";
            string strSql2 = "";
            string strSql3 = "";
            string strSql4 = "";
            string strSql5 = "";
            string strSql6 = "";
            string strSql7 = "";
            string strSql8 = "";
            // The default file-name suffix is "1". Only module "45" changes it to "2" further
            // down.
            string strModuleType = "1";
            #region 读取数据
            //(2016-01-10 添加主报备与资质一起上报)
            if (strModuleNum == "44")
            {
                // The queries select rows flagged AnHuiIsBackUp=1. strSql3, strSql5 and strSql7
                // take child rows whose parent keys fall in the same flagged sets, so the packaged
                // tables stay consistent with one another.
                strSql2 = "select * from TBCORPCERTINFO where (CERTTYPENUM=200 or CERTTYPENUM=300 or CERTTYPENUM=801) and AnHuiIsBackUp=1";
                strSql3 = "select * from tbCertListInfo where certnum in (select certnum from TBCORPCERTINFO where (CERTTYPENUM=200 or CERTTYPENUM=300 or CERTTYPENUM=801) and AnHuiIsBackUp=1)";
                strSql4 = "select * from tbUserInfo where AnHuiIsBackUp=1";
                strSql5 = "select * from tbRegThing  where UserNum in (select UserNum from tbUserInfo where AnHuiIsBackUp=1)";
                strSql6 = "select A.*,B.PutonDate,C.UserName as PriUserName from tbOp A left join tbBargain B on A.BargainNum=B.BargainNum left join tbUserInfo C on A.PriUserNum=C.UserNum where A.AnHuiIsBackUp=1";
                strSql7 = "select * from TbOpInfoDetail where OpNum in (select opNum from TbOp where AnHuiIsBackUp=1)";
            }
            #endregion 读取数据
            // Foreign-corporation rows are read in full for every module.
            strSql8 = "select * from TbForeignCorpInfo";
            tempQEIDownLoadDataState.SetDUpdateText("读取进皖企业初次登记备案数据...\r\n");
            // If the connection cannot be opened, the method returns before the try block, so the
            // cleanup in finally does not run for this case.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                tempDbCommand = m_UserInfo.CreateCommand();
                // The statement has no WHERE clause, so it applies to every row of
                // AH_FirstCorpBasicInfo. Single quotes are doubled for the SQL literal. It runs
                // before strSql1, so the joined row carries the new OwnerCity and DeclareDate.
                tempDbCommand.CommandText = string.Format("update AH_FirstCorpBasicInfo set OwnerCity='{0}',DeclareDate='{1}',FullCorpCode='{2}'",
                    (strOwnerCity ?? "").Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm"), (m_UserInfo.FullCorpCode ?? "").Replace("'", "''"));
                tempDbCommand.ExecuteNonQuery();

                tempDataSet = new DataSet();
                tempDbCommand.CommandText = strSql1;
                tempDbDataAdapter = m_UserInfo.CreateDataAdapter(tempDbCommand);
                m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "TBCORPBASICINFO");
                // The table filled as TBCORPBASICINFO is found under the name tbCorpBasicInfo
                // because the DataTableCollection indexer falls back to a case-insensitive match.
                // Modules other than "44" drop both city columns from the package.
                if (strModuleNum != "44")
                {
                    if (tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains("OwnerCity"))
                        tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity");
                    if (tempDataSet.Tables["tbCorpBasicInfo"].Columns.Contains("OwnerCity2"))
                        tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity2");
                }
                if (strModuleNum == "44")
                {
                    // For "44", A's OwnerCity is removed before OwnerCity2 is renamed, because a
                    // DataTable cannot hold two columns with the same name. The packaged city is
                    // the value just written to AH_FirstCorpBasicInfo.
                    tempDataSet.Tables["tbCorpBasicInfo"].Columns.Remove("OwnerCity");
                    tempDataSet.Tables["tbCorpBasicInfo"].Columns["OwnerCity2"].ColumnName = "OwnerCity";
                }
                if (strModuleNum == "44")
                {
                    // One adapter is reused for all reads by swapping its select text. Each fill
                    // adds a separate named table to the same DataSet.
                    tempDbDataAdapter.SelectCommand.CommandText = strSql2;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "TBCORPCERTINFO");
                    tempDbDataAdapter.SelectCommand.CommandText = strSql3;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "tbCertListInfo");
                    tempDbDataAdapter.SelectCommand.CommandText = strSql4;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "tbUserInfo");
                    tempDbDataAdapter.SelectCommand.CommandText = strSql5;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "tbRegThing");
                    tempDbDataAdapter.SelectCommand.CommandText = strSql6;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "tbOp");
                    tempDbDataAdapter.SelectCommand.CommandText = strSql7;
                    m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "tbOpInfoDetail");
                }
                tempDbDataAdapter.SelectCommand.CommandText = strSql8;
                m_UserInfo.DataAdapterFill(tempDbDataAdapter, tempDataSet, "TbForeignCorpInfo");
                if (strModuleNum == "44") strModuleType = "1";
                else if (strModuleNum == "45") strModuleType = "2";
                // The corporation name is the first part of the file name, so sending stops when
                // it is blank.
                if (m_UserInfo.CorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // With CorpName "A", FullCorpCode "B" and module "44", the name is "A{B}[WB]"
                // followed by the current date as yyMMdd, then "1.epk".
                strFileName = m_UserInfo.CorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[WB]" + DateTime.Now.ToString("yyMMdd") + strModuleType + ".epk";
                tempQEIDownLoadDataState.SetDUpdateText("读取进皖企业初次登记备案数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包进皖企业初次登记备案数据...\r\n");
                // The whole DataSet is serialized and encrypted into one byte array. A null result
                // carries its reason in strErrMsg.
                byTempSend = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (byTempSend == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包进皖企业初次登记备案数据成功！\r\n");
                if (iSendType == 0)
                {
                    // strDestDir is concatenated directly, so it must end with a path separator.
                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream fs = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(byTempSend, 0, byTempSend.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    tempQEIDownLoadDataState.SetDUpdateText(string.Format("进皖企业初次登记备案数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    // Returning here still runs the finally block, so the connection is closed
                    // after saving.
                    return true;
                }
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // Runs before the send phase, so the database connection is already closed while
                // data is sent. byTempSend stays available because it is not cleared here.
                if (tempDataSet != null)
                    tempDataSet.Dispose();
                if (tempDbCommand != null)
                    tempDbCommand.Dispose();
                tempDbCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempDbDataAdapter);
                m_UserInfo.CloseConnection();
                tempDbDataAdapter = null;
            }
            #region 发送数据
            // Values of iSendType other than 0 and 1 fall through to return true, after packaging
            // but without saving or sending.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool blTemp = false;
                // blTemp is true when the configured address is blank or contains either of two
                // fixed address strings. It is passed to GetAnHuiServerUrl as its first argument.
                if (m_UserInfo.AnHuiServerIP.Trim() == "" || m_UserInfo.AnHuiServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.AnHuiServerIP.Trim().Contains("receiver.example")) blTemp = true;
                if (!GetAnHuiServerUrl(blTemp, out strErrMsg))
                {
                    byTempSend = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                // The user information is sent as FullCorpCode, CorpCode and RegCode joined by
                // semicolons.
                string struserinfo = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                string strBusType = "WB";
                Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.AnHuiServerIP, out tempEIReceiveService);
                try
                {
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted2);
                    // The call is asynchronous, so true means only that the send was started. The
                    // outcome reaches tempEIReceiveService_ReceiveEIDataCompleted2, and the
                    // progress object is passed along with the call.
                    tempEIReceiveService.ReceiveEIDataAsync(struserinfo, strBusType, strFileName, DateTime.Now.ToString("yyMMdd"), byTempSend, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    // If starting the send throws, the service proxy is disposed and a connection
                    // failure is reported.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            #endregion 发送数据
            else return true;
        }
        #endregion 自带顺义用
    }
    #endregion
}
