/*
 * Builds and sends company filing data through a remote EIReceiveService.
 * ReadAnHuiNoteBookDataSet_Print downloads a compressed DataSet for m_UserInfo.FullCorpCode and
 * reshapes it for printing: it adds 1-based Node numbers and formatted date text, merges the
 * AH_FirstCaseOp_KC rows into AH_FirstCaseOp, groups those rows by OPTYPENAME under Chinese
 * ordinals, and pads tables with blank rows. The two ReadXxxDataSetForUpload methods read the rows
 * for one record number from the local database through m_UserInfo and pack them with
 * EncryptSymmetricDS into a named .epk byte array. They then either write that array to a folder
 * or start an asynchronous ReceiveEIData upload, whose result arrives in
 * tempEIReceiveService_ReceiveEIDataCompleted. SendOutBJData posts an XML string synchronously and
 * then records the send status.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
       #region 资质申请企业一次性办理申报表(安徽版)

       public DataSet ReadAnHuiNoteBookDataSet_Print(out string strErrMsg)
       {
           strErrMsg = "";

           // nSelect is passed to GetAnHuiServerUrl. It is true when the configured server address
           // is blank or matches either of the two literals tested here, and false for any other
           // configured address.
           bool nSelect = false;
           if (m_UserInfo.AnHuiServerIP.Trim() == "" || m_UserInfo.AnHuiServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.AnHuiServerIP.Trim().Contains("notebook-server.example"))//外网
	       {
               nSelect = true;
	       }
	          
           // The server lookup runs before GetEIReceiveService, which is then given
           // m_UserInfo.AnHuiServerIP. The outcome of the lookup is not checked before the service
           // call.
           bool bResult = GetAnHuiServerUrl(nSelect, out strErrMsg);

           string strUserName = "SERVICE_USER_PLACEHOLDER";
           // The password is sent as Base64 of the bytes from the system default code page, so the
           // encoded text depends on the machine's ANSI encoding.
           string strPassWord = Convert.ToBase64String(Encoding.Default.GetBytes("SERVICE_PASSWORD_PLACEHOLDER"));

           byte[] strRec = null;
           DataSet ds = null;

           Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
           GetEIReceiveService(m_UserInfo.AnHuiServerIP, out tempEIReceiveService);
           try
           {
               // The remote call returns 1 on success and fills strRec with a compressed payload.
               // Any other code returns null and leaves strErrMsg as the service set it.
               int nResult = tempEIReceiveService.GetAnHuiNoteBookInfo(strUserName, strPassWord, m_UserInfo.FullCorpCode, out strRec, out strErrMsg);
               if (nResult != 1)
               {
                   return null;
               }
               // DecompressDataSet turns the payload back into a DataSet. Every table name used
               // below must exist in it, or the second try block catches the exception and returns
               // null with its message.
               ds = m_UserInfo.DecompressDataSet(strRec, out strErrMsg);
               if (ds == null)
               {
                   return null;
               }
           }
           catch (Exception Err)
           {
               // Any exception from the service call, such as a connection failure or a null
               // service object, is replaced by one fixed message. The underlying exception text
               // is not kept.
               strErrMsg = "无法连接主管部门远程服务器，获取信用手册信息失败！";
               return null;
           }
           finally
           {

               // Runs on every exit from the download step, including the early null returns, so
               // the service proxy is disposed before any reshaping starts.
               if (tempEIReceiveService != null)
                   tempEIReceiveService.Dispose();
               tempEIReceiveService = null;
               strRec = null;
           }


           try
           {
               // Each added Node column gets a 1-based row number below. Each added _desc column
               // gets a date rendered as text, because the report prints these strings and not the
               // raw DateTime values.
               ds.Tables["AH_FirstCaseRegUser"].Columns.Add("Node", typeof(int));
               ds.Tables["AH_FirstCaseTechUser"].Columns.Add("Node", typeof(int));


               ds.Tables["AH_FirstCaseOp"].Columns.Add("Node", typeof(int));
               ds.Tables["AH_FirstCaseOp"].Columns.Add("comdate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp"].Columns.Add("bdate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp"].Columns.Add("edate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp"].Columns.Add("PutonDate_desc", typeof(string));
               // AH_FirstCaseOp_KC gets the same extra columns as AH_FirstCaseOp. This matters
               // because the merge below copies every column of AH_FirstCaseOp by name from the KC
               // rows, and any missing column would throw.
               ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("Node", typeof(int));
               ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("comdate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("bdate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("edate_desc", typeof(string));
               ds.Tables["AH_FirstCaseOp_KC"].Columns.Add("PutonDate_desc", typeof(string));

               ds.Tables["AH_FirstAlterRecord"].Columns.Add("Node", typeof(int));
               ds.Tables["AH_FirstAlterRecord"].Columns.Add("AlterDate_Desc", typeof(string));

               ds.Tables["AH_FirstGoodRecord"].Columns.Add("Node", typeof(int));

               ds.Tables["AH_FirstBadRecord"].Columns.Add("Node", typeof(int));


               ds.Tables["AH_FirstCaseCorpBasicInfo"].Columns.Add("NoteBookIssueDate_Desc", typeof(string));

               // Only the first row of AH_FirstCaseCorpBasicInfo is used. If the table is empty,
               // Rows[0] throws and the method returns null with the exception text in strErrMsg.
               if (ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["NoteBookIssueDate"] != DBNull.Value)
                   ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["NoteBookIssueDate_Desc"] = ((DateTime)ds.Tables["AH_FirstCaseCorpBasicInfo"].Rows[0]["NoteBookIssueDate"]).ToString("yyyy年MM月dd日");


               for (int i = 0; i < ds.Tables["AH_FirstCaseRegUser"].Rows.Count; i++)
               {
                   ds.Tables["AH_FirstCaseRegUser"].Rows[i]["Node"] = i + 1;
               }

               for (int i = 0; i < ds.Tables["AH_FirstCaseTechUser"].Rows.Count; i++)
               {
                   ds.Tables["AH_FirstCaseTechUser"].Rows[i]["Node"] = i + 1;
               }


               // Null dates are left as DBNull in their _desc columns, so the report shows them
               // blank. Non-null dates become yyyy-MM-dd text.
               for (int i = 0; i < ds.Tables["AH_FirstCaseOp"].Rows.Count; i++)
               {
                   DataRow drCaseOp = ds.Tables["AH_FirstCaseOp"].Rows[i];
                   drCaseOp["Node"] = i + 1;

                   if (drCaseOp["comdate"] != DBNull.Value)
                       drCaseOp["comdate_desc"] = ((DateTime)drCaseOp["comdate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp["bdate"] != DBNull.Value)
                       drCaseOp["bdate_desc"] = ((DateTime)drCaseOp["bdate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp["edate"] != DBNull.Value)
                       drCaseOp["edate_desc"] = ((DateTime)drCaseOp["edate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp["PutonDate"] != DBNull.Value)
                       drCaseOp["PutonDate_desc"] = ((DateTime)drCaseOp["PutonDate"]).ToString("yyyy-MM-dd");
               }


               for (int i = 0; i < ds.Tables["AH_FirstCaseOp_KC"].Rows.Count; i++)
               {
                   DataRow drCaseOp_KC = ds.Tables["AH_FirstCaseOp_KC"].Rows[i];
                   drCaseOp_KC["Node"] = i + 1;

                   if (drCaseOp_KC["comdate"] != DBNull.Value)
                       drCaseOp_KC["comdate_desc"] = ((DateTime)drCaseOp_KC["comdate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp_KC["bdate"] != DBNull.Value)
                       drCaseOp_KC["bdate_desc"] = ((DateTime)drCaseOp_KC["bdate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp_KC["edate"] != DBNull.Value)
                       drCaseOp_KC["edate_desc"] = ((DateTime)drCaseOp_KC["edate"]).ToString("yyyy-MM-dd");
                   if (drCaseOp_KC["PutonDate"] != DBNull.Value)
                       drCaseOp_KC["PutonDate_desc"] = ((DateTime)drCaseOp_KC["PutonDate"]).ToString("yyyy-MM-dd");
               }


               for (int i = 0; i < ds.Tables["AH_FirstAlterRecord"].Rows.Count; i++)
               {
                   DataRow dr = ds.Tables["AH_FirstAlterRecord"].Rows[i];
                   dr["Node"] = i + 1;
                   if (dr["AlterDate"] != DBNull.Value)
                       dr["AlterDate_Desc"] = ((DateTime)dr["AlterDate"]).ToString("yyyy-MM-dd");
               }

               for (int i = 0; i < ds.Tables["AH_FirstGoodRecord"].Rows.Count; i++)
               {
                   ds.Tables["AH_FirstGoodRecord"].Rows[i]["Node"] = i + 1;
               }

               for (int i = 0; i < ds.Tables["AH_FirstBadRecord"].Rows.Count; i++)
               {
                   ds.Tables["AH_FirstBadRecord"].Rows[i]["Node"] = i + 1;
               }


               DataRow dr0;
               // Appends a copy of each KC row to AH_FirstCaseOp, so both kinds of performance
               // rows go through the grouping below together. The copied rows keep their KC Node
               // values until the grouping renumbers them.
               if (ds.Tables["AH_FirstCaseOp_KC"].Rows.Count > 0)
               {
                   foreach (DataRow dr in ds.Tables["AH_FirstCaseOp_KC"].Rows)
                   {
                       dr0 = ds.Tables["AH_FirstCaseOp"].NewRow();
                       foreach (DataColumn dt in ds.Tables["AH_FirstCaseOp"].Columns)
                       {
                           dr0[dt.ColumnName] = dr[dt.ColumnName];
                       }
                       ds.Tables["AH_FirstCaseOp"].Rows.Add(dr0);
                   }
               }
               // Pads each listed table to a whole multiple of 20 rows. For example, 23 rows
               // become 40, and an empty table gets 20 blank rows.
               AppendBlankRow(ds.Tables["AH_FirstCaseRegUser"], 20);
               AppendBlankRow(ds.Tables["AH_FirstCaseTechUser"], 20);

               AppendBlankRow(ds.Tables["AH_FirstAlterRecord"], 20);

               AppendBlankRow(ds.Tables["AH_FirstGoodRecord"], 20);

               AppendBlankRow(ds.Tables["AH_FirstBadRecord"], 20);


               //业绩需要归类，然后补齐剩余行数

               ds.Tables.Add(new System.Data.DataTable("TBOP2"));

               foreach (DataColumn dr in ds.Tables["AH_FirstCaseOp"].Columns)
               {
                   ds.Tables["TBOP2"].Columns.Add(dr.ColumnName, dr.DataType);
               }

               // Collects the distinct non-empty OPTYPENAME values in order of first appearance.
               // That order sets the Chinese ordinal each group gets, so the first type seen is 一
               // and the second is 二.
               List<string> x2 = new List<string>();
               foreach (DataRow dr in ds.Tables["AH_FirstCaseOp"].Rows)
               {
                   if (dr["OPTYPENAME"].ToString() == "")
                   {
                       continue;
                   }

                   if (!x2.Contains(dr["OPTYPENAME"].ToString()))
                       x2.Add(dr["OPTYPENAME"].ToString());
               }

               DataRow[] drs = null;
               int count = 0;
               int count2 = 0;
               string TempCount = "";

               foreach (string astr in x2)
               {
                   count2++;
                   // Single quotes in the type name are doubled so the Select filter stays a valid
                   // string literal. For example, a name containing O'K becomes the filter
                   // OPTYPENAME='O''K'.
                   drs = ds.Tables["AH_FirstCaseOp"].Select(string.Format("OPTYPENAME='{0}'",  astr.Replace("'", "''")));
                   count = 0;
                   foreach (DataRow dr in drs)
                   {
                       count++;
                       // Rewrites the type name in place as ordinal, two spaces, then the name.
                       // For example, the third group named X becomes "三  X". Node restarts at 1
                       // inside each group.
                       dr["OpTypeName"] = ChinaNumber(count2) + "  " + astr ;
                       dr["NODE"] = count;


                       // OpSize is trimmed and capped at 60 characters, then trimmed again so a
                       // cut that ends in spaces leaves no trailing blanks.
                       if (dr["OpSize"].ToString().Trim().Length > 60)
                       {
                           dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                       }
                       else
                       {
                           dr["OpSize"] = dr["OpSize"].ToString().Trim();
                       }
                       // The lookup uses "tbop2" while the table was created as "TBOP2".
                       // DataTableCollection lookup is case-insensitive when only one table
                       // matches, so both names refer to the same table. ImportRow copies the row
                       // with its current values.
                       ds.Tables["tbop2"].ImportRow(dr);

                   }

               }


               // Rows with no type name come after all named groups, with an empty type name and
               // their own 1-based numbering. count2 grows by one only when such rows exist, so it
               // equals the number of groups printed.
               drs = ds.Tables["AH_FirstCaseOp"].Select("OPTYPENAME is null or OPTYPENAME=''");
               count = 0;

               if (drs != null && drs.Length > 0)
                   count2 = count2 + 1;

               foreach (DataRow dr in drs)
               {                   
                   count ++;
                   dr["OpTypeName"] = "";
                   dr["NODE"] = count;


                   if (dr["OpSize"].ToString().Trim().Length > 60)
                   {
                       dr["OpSize"] = dr["OpSize"].ToString().Trim().Substring(0, 60).Trim();
                   }
                   else
                   {
                       dr["OpSize"] = dr["OpSize"].ToString().Trim();
                   }
                   ds.Tables["tbop2"].ImportRow(dr);

               }

               // The grouped copy in tbop2 replaces the original table under the same name. Later
               // readers of AH_FirstCaseOp therefore see only the grouped, renumbered, truncated
               // rows.
               ds.Tables["AH_FirstCaseOp"].Dispose();

               ds.Tables.Remove("AH_FirstCaseOp");


               ds.Tables["tbop2"].TableName = "AH_FirstCaseOp";
               // Pads so that rows plus group count is a multiple of 14, which lets each group
               // take up one line's worth of space. For example, 10 rows in 3 groups give 13, so 1
               // blank row is added.
               AppendBlankRow(ds.Tables["AH_FirstCaseOp"], count2, 14);

               return ds;
           }
           catch (Exception Err)
           {
               // Any failure while reshaping, such as a missing table or column or a non-DateTime
               // value in a date column, returns null with the raw exception message.
               strErrMsg = Err.Message;
               return null;
           }
           finally
           {
               if (ds!=null)
               ds.Dispose();
               
               ds = null;
           }

       }


       #region 添加空行

       /// <summary>
       /// Turns 1–99 into Chinese numerals. For example, 10 becomes 十, 23 becomes 二十三, and 15
       /// becomes 十五, because a leading 一 is dropped. 20 becomes 二十, because ChinaDigit(0) is empty. Any
       /// value outside 1–99 gives an empty string.
       /// </summary>
       private string ChinaNumber(int nIndex)
       {
           if (nIndex == 1)
               return "一";
           else if (nIndex == 2)
               return "二";
           else if (nIndex == 3)
               return "三";
           else if (nIndex == 4)
               return "四";
           else if (nIndex == 5)
               return "五";
           else if (nIndex == 6)
               return "六";
           else if (nIndex == 7)
               return "七";
           else if (nIndex == 8)
               return "八";
           else if (nIndex == 9)
               return "九";
           else if (nIndex == 10)
               return "十";
           else if (nIndex > 10 && nIndex < 100)
           {
               string StrTmp = "";
               // Builds tens digit, then 十, then ones digit from the decimal text of nIndex. For
               // example, 47 gives "4" and "7", which becomes 四十七.
               StrTmp = ChinaDigit(int.Parse(nIndex.ToString().Substring(0, 1)))+ "十" + ChinaDigit(int.Parse(nIndex.ToString().Substring(1, 1)));

               if (StrTmp.Substring(0, 1) == "一")
                   StrTmp = StrTmp.Substring(1);

               return StrTmp;
              
           }
           else
           {
               return "";
           }
       }
       private string ChinaDigit(int nIndex)
       {
           if (nIndex == 1)
               return "一";
           else if (nIndex == 2)
               return "二";
           else if (nIndex == 3)
               return "三";
           else if (nIndex == 4)
               return "四";
           else if (nIndex == 5)
               return "五";
           else if (nIndex == 6)
               return "六";
           else if (nIndex == 7)
               return "七";
           else if (nIndex == 8)
               return "八";
           else if (nIndex == 9)
               return "九";
           else
           {
               return "";
           }
       }
       /// <summary>
       /// Pads tempdt with blank rows until Rows.Count + nCount is a multiple of nSize. The loop
       /// bound is re-read on every pass as rows are added, so it stops once the remainder wraps to
       /// 0. For example, Count 10, nCount 3 and nSize 14: at j=1, 1&lt;=13 adds a row; at j=2,
       /// (11+3)%14=0 stops.
       /// </summary>
       private void AppendBlankRow(DataTable tempdt, int nCount, int nSize)
       {
           DataRow dr = null;
           // When both counts are zero, a full block of nSize blank rows is added. When the sum is
           // already a nonzero multiple of nSize, nothing is added.
           if ((tempdt.Rows.Count + nCount) != 0)
           {
               if ((tempdt.Rows.Count + nCount) % nSize != 0)
               {
                   for (int j = 1; j <= (tempdt.Rows.Count + nCount) % nSize; j++)
                   {
                       dr = tempdt.NewRow();
                       tempdt.Rows.Add(dr);
                   }
               }
           }
           else
           {
               for (int j = 1; j <= nSize; j++)
               {
                   dr = tempdt.NewRow();
                   tempdt.Rows.Add(dr);
               }
           }

       }
       /// <summary>
       /// Same padding rule as the overload above with nCount taken as 0. The bound Count % nSize
       /// is re-evaluated after each added row, so 23 rows with nSize 20 grow one at a time until
       /// Count reaches 40 and the remainder is 0.
       /// </summary>
       private void AppendBlankRow(DataTable tempdt, int nSize)
       {
           DataRow dr = null;
           if (tempdt.Rows.Count != 0)
           {
               if (tempdt.Rows.Count % nSize != 0)
               {
                   for (int j = 1; j <= tempdt.Rows.Count % nSize; j++)
                   {
                       dr = tempdt.NewRow();
                       tempdt.Rows.Add(dr);
                   }
               }
           }
           else
           {
               for (int j = 1; j <= nSize; j++)
               {
                   dr = tempdt.NewRow();
                   tempdt.Rows.Add(dr);
               }
           }

       }



      

       #endregion

       #endregion


       #region 资质申请单户企业系统上传(北京版)

       /// <summary>
       /// 读取资质单户资料(XML方式存放)，并压缩上传到进京备案文件夹下
       /// </summary>
       /// <param name="iSendType">0保存为文件方式发送，1表示网络连接发送</param>
       /// <param name="strDestDir">保存文件的目录</param>
       /// <param name="strUpFileNum">生成XML文件时的流水号</param>
       public bool ReadBeiJingSingleDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)//不想混必须都放在这里，这个状态类可以放到Common里作为公共使用
       {
           string StrErrorInfo = "";
           string strPackName = "";//压缩包的名称
           string strSourceCorpName = "";//源企业名称，用于得到压缩包的名字
           DataSet ds = null;

           BelralinCommand dcmd = null;
           BelralinDataAdapter dda = null;
           byte[] strUploadXml = null;
           //查询sql

           long nRecordNum;
           // If strUpFileNum is not a valid long, TryParse leaves nRecordNum at 0, and the queries
           // then select RecordNum=0.
           long.TryParse(strUpFileNum, out nRecordNum);
           // The comma join has no join condition, so each selected record row is paired with
           // every tbCorpBasicInfo row to add its FullCorpCode column.
           string strCorpBasicInfo = "select t2.FullCorpCode,t1.* from BJ_SingleCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strPrjInfo       = "select t2.FullCorpCode,t1.* from BJ_SingleProjectInfo      t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strPrjPeoInfo    = "select t2.FullCorpCode,t1.* from BJ_SinglePeople    t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strCorpInfo      = "select * from tbCorpBasicInfo";

           tempQEIDownLoadDataState.SetDUpdateText("读取外埠企业进京备案数据...\r\n");


           // The connection must be opened before CreateCommand and DataAdapterFill. If it fails,
           // the error is shown in the progress text and nothing is read.
           if (!m_UserInfo.InitConnection(out StrErrorInfo))
           {
               tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
               return false;
           }
           try
           {
               //进行sql查询
               dcmd = m_UserInfo.CreateCommand();
               ds = new DataSet();
               dda = m_UserInfo.CreateDataAdapter(dcmd);
               dda.SelectCommand.CommandText = strCorpBasicInfo;
               // Each fill reuses one adapter and only swaps the command text. Each result lands
               // in a DataSet table named after its source table, and those names travel inside
               // the packed data.
               m_UserInfo.DataAdapterFill(dda, ds, "BJ_SingleCorpBasicInfo");
               dda.SelectCommand.CommandText = strPrjInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "BJ_SingleProjectInfo");
               dda.SelectCommand.CommandText = strPrjPeoInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "BJ_SinglePeople");
               dda.SelectCommand.CommandText = strCorpInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "tbCorpBasicInfo");

               // Takes the company name from the first record row. If the query returned no row,
               // Rows[0] throws and the catch reports the exception message.
               strSourceCorpName = ds.Tables["BJ_SingleCorpBasicInfo"].Rows[0]["CorpName"].ToString();
               if (strSourceCorpName.Trim() == "")
               {
                   tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                   return false;
               }
               // The package name is built from the trimmed company name, {FullCorpCode}, [BJ],
               // today's yyMMdd, the raw strUpFileNum and .epk. The same name is used for the
               // saved file and the network upload.
               strPackName = strSourceCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[BJ]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
               tempQEIDownLoadDataState.SetDUpdateText("读取外埠企业进京备案数据成功！\r\n");


               tempQEIDownLoadDataState.SetDUpdateText("正在封包外埠企业进京备案数据...\r\n");
               // EncryptSymmetricDS returns null on failure with the reason in StrErrorInfo. Once
               // it succeeds, the byte array is the only data the later network step needs.
               strUploadXml = EncryptSymmetricDS(ds, out StrErrorInfo);
               if (strUploadXml == null)
               {
                   tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
                   return false;
               }
               else
               {
                   tempQEIDownLoadDataState.SetDUpdateText("封包外埠企业进京备案数据成功！\r\n");
               }
               if (iSendType == 0)//保存为文件方式发送
               {
                   // The path is a plain concatenation, so strDestDir must already end with a
                   // directory separator. FileMode.Create overwrites an existing file of the same
                   // name.
                   System.IO.FileStream fs = new System.IO.FileStream(strDestDir + strPackName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                   fs.Write(strUploadXml, 0, strUploadXml.Length);
                   fs.Flush();
                   fs.Close();
                   fs.Dispose();
                   // Records the disk-send status for this record. The method returns true even if
                   // saving that status fails, and only reports the error text.
                   bool nResult = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out StrErrorInfo);
                   if (!nResult)
                   {
                       tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + StrErrorInfo + "\r\n");
                   }
                   else
                   {
                       tempQEIDownLoadDataState.SetDUpdateText(string.Format("外埠企业进京备案数据成功保存为：{0}！\r\n",strDestDir + strPackName));
                   }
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
               if (ds != null)
                   ds.Dispose();
               if (dcmd != null)
               dcmd.Dispose();
               dcmd = null;
               ds = null;
               m_UserInfo.CloseDbDataAdapter(dda) ;
               m_UserInfo.CloseConnection();
               dda = null;
           }
           // Any iSendType other than 0 or 1 reaches the final return true with data read and
           // packed but neither saved nor sent.
           if (iSendType == 1)//网络连接发送
           {
               //寻找服务器
               tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
               bool nSelect = false;
               // A blank configured Beijing address makes GetBeiJingServerUrl use its alternate
               // lookup. A failed lookup ends the send before the service is created.
               if (m_UserInfo.BeiJingServerIP.Trim() == "")
               {
                   nSelect = true;//从注册码中获取失败
               }
               bool bRet = GetBeiJingServerUrl(nSelect, out StrErrorInfo);
               if (!bRet)
               {
                   strUploadXml = null;
                   tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
                   return false;
               }
               // PrjNum on the state object is read later: the record's status is updated at
               // window close only if the asynchronous send succeeded.
               tempQEIDownLoadDataState.PrjNum = strUpFileNum;//关闭窗口时，如果发送成功则更新状态，否则不处理
               tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
               tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

               // The service user name joins FullCorpCode, CorpCode and RegCode with semicolons.
               string strUserName = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
               string strServerName = "BJ";
               Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
               GetEIReceiveService(m_UserInfo.BeiJingServerIP, out tempEIReceiveService);
               try
               {
                   //添加委托，用于获取接收结果
                   tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                   tempEIReceiveService.ReceiveEIDataAsync(strUserName, strServerName, strPackName, System.DateTime.Now.ToString("yyMMdd"), strUploadXml, tempQEIDownLoadDataState);//数据不会跨代所以资质年限号可以不发送
                   // Returns true as soon as the asynchronous send has started. Success or failure
                   // of the transfer is reported only through the completion handler.
                   return true;

               }
               catch (Exception Err)
               {
                   // Only exceptions raised while starting the send are caught here. The proxy is
                   // disposed on that path, but not after a successful start.
                   tempEIReceiveService.Dispose();
                   tempEIReceiveService = null;
                   tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                   return false;
               }
           }
           return true;
       }

       /// <summary>
       /// 发送外埠进京备案信息
       /// </summary>
       public bool SendOutBJData(string strUpFileNum, string strXml, out string strErrMsg)
       {
           strErrMsg = "";

           bool nSelect = false;
           if (m_UserInfo.BeiJingServerIP.Trim() == "")
           {
               nSelect = true;//从注册码中获取失败
           }

           bool bRet = GetBeiJingServerUrl(nSelect, out strErrMsg);
           if (!bRet)
           {
               return false;
           }

           string strUserName = "SERVICE_USER_PLACEHOLDER";
           string strPassWord = Convert.ToBase64String(Encoding.Default.GetBytes("SERVICE_PASSWORD_PLACEHOLDER"));
           Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
           GetEIReceiveService(m_UserInfo.BeiJingServerIP, out tempEIReceiveService);
           try
           {
               // Any result other than 1 returns false and keeps the error text the service put in
               // strErrMsg. The status is then not saved.
               int nResult = tempEIReceiveService.UploadOutBJData(strUserName, strPassWord, m_UserInfo.FullCorpCode, strXml, out strErrMsg);
               if (nResult != 1)
               {
                   return false;
               }
           }
           catch (Exception Err)
           {
               strErrMsg = "无法连接主管部门远程服务器！" + Err.Message;
               return false;
           }
           finally
           {
               // Disposes the proxy on every path. This includes a null proxy from
               // GetEIReceiveService, where Dispose would throw from the finally block.
               tempEIReceiveService.Dispose();
               tempEIReceiveService = null;
           }
           // The status is saved only after a successful upload. A failure here returns false even
           // though the data has already been sent.
           bRet = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "网络发送", out strErrMsg);
           if (!bRet)
           {
               return false;
           }
           return true;
       }

       #endregion


       #region 企业外省备案-甘肃定期备案
       /// <summary>
       /// Follows the same read, pack, and save-or-send flow as ReadBeiJingSingleDataSetForUpload,
       /// but reads six GS_DQ tables plus tbCorpBasicInfo, stamps a report date, and tags the
       /// package [GS].
       /// </summary>
       public bool ReadGanSuDingQiDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, QEIDownLoadDataState tempQEIDownLoadDataState)//不想混必须都放在这里，这个状态类可以放到Common里作为公共使用
       {
           string StrErrorInfo = "";
           string strPackName = "";//压缩包的名称
           string strSourceCorpName = "";//源企业名称，用于得到压缩包的名字
           BelralinCommand dcmd = null;
           BelralinDataAdapter dda = null;
           byte[] strUploadXml = null;
           DataSet ds = null;

           //查询sql

           tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业分支机构备案数据...\r\n");
           long nRecordNum;
           long.TryParse(strUpFileNum, out nRecordNum);
           string strCorpBasicInfo = "select t2.FullCorpCode,t1.* from GS_DQCorpBasicInfo t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;

           string strBranchAttchMent = "select t2.FullCorpCode,t1.* from GS_DQBranchScan t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strBranchTechPeople = "select t2.FullCorpCode,t1.* from GS_DQBranchTechPeople      t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strCorpBranchBasicInfo = "select t2.FullCorpCode,t1.* from GS_DQCorpBranchBasicInfo    t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strBranchProject = "select t2.FullCorpCode,t1.* from GS_DQBranchProject   t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strBranchProjectEquip = "select t2.FullCorpCode,t1.* from GS_DQBranchEquip        t1,tbCorpBasicInfo t2 where t1.RecordNum=" + nRecordNum;
           string strCorpInfo = "select * from tbCorpBasicInfo";
           if (!m_UserInfo.InitConnection(out StrErrorInfo))
           {
               tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
               return false;
           }

           try
           {
               //进行sql查询
               dcmd = m_UserInfo.CreateCommand();
               ds = new DataSet();
               dda = m_UserInfo.CreateDataAdapter(dcmd);

               dda.SelectCommand.CommandText = strCorpBasicInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQCorpBasicInfo");
               // Overwrites reportdate on the first record row with GetServerDateTime() right
               // after the first fill, so the packed data carries that time. An empty result
               // throws here and is reported by the catch.
               ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["reportdate"] = GetServerDateTime();

               dda.SelectCommand.CommandText = strBranchAttchMent;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQBranchScan");
               dda.SelectCommand.CommandText = strBranchTechPeople;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQBranchTechPeople");

               dda.SelectCommand.CommandText = strCorpBranchBasicInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQCorpBranchBasicInfo");

               dda.SelectCommand.CommandText = strBranchProject;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQBranchProject");
               dda.SelectCommand.CommandText = strBranchProjectEquip;
               m_UserInfo.DataAdapterFill(dda, ds, "GS_DQBranchEquip");
               dda.SelectCommand.CommandText = strCorpInfo;
               m_UserInfo.DataAdapterFill(dda, ds, "tbCorpBasicInfo");

               // When the GanSuBranch key value is "2" and branch rows exist, only the first
               // branch row is flagged with IsSendSMS = "1". KeyList must contain GanSuBranch, or
               // the lookup throws and the catch reports it.
               if (m_UserInfo.KeyList["GanSuBranch"].ToString() == "2" && ds.Tables["GS_DQCorpBranchBasicInfo"].Rows.Count > 0)
               {
                   ds.Tables["GS_DQCorpBranchBasicInfo"].Rows[0]["IsSendSMS"] = "1";
               }

               strSourceCorpName = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["CorpName"].ToString();
               if (strSourceCorpName.Trim() == "")
               {
                   tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                   return false;
               }
               // Same naming rule as the Beijing package, with [GS] as the tag. For example,
               // record number text 15 ends the name with today's yyMMdd followed by 15.epk.
               strPackName = strSourceCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[GS]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
               tempQEIDownLoadDataState.SetDUpdateText("读取甘肃外省企业分支机构备案数据成功！\r\n");


               tempQEIDownLoadDataState.SetDUpdateText("正在封包甘肃外省企业分支机构备案数据...\r\n");
               strUploadXml = EncryptSymmetricDS(ds, out StrErrorInfo);
               if (strUploadXml == null)
               {
                   tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
                   return false;
               }
               else
               {
                   tempQEIDownLoadDataState.SetDUpdateText("封包甘肃外省企业分支机构备案数据成功！\r\n");
               }
               if (iSendType == 0)//保存为文件方式发送
               {
                   System.IO.FileStream fs = new System.IO.FileStream(strDestDir + strPackName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                   fs.Write(strUploadXml, 0, strUploadXml.Length);
                   fs.Flush();
                   fs.Close();
                   fs.Dispose();
                   bool bResult = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out StrErrorInfo);
                   if (!bResult)
                   {
                       tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + StrErrorInfo + "\r\n");
                   }
                   else
                   {
                       tempQEIDownLoadDataState.SetDUpdateText(string.Format("甘肃外省企业分支机构备案数据成功保存为：{0}！\r\n", strDestDir + strPackName));
                   }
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
               if (ds != null)
                   ds.Dispose();
               if (dcmd != null)
               dcmd.Dispose();
               dcmd = null;
               ds = null;
               m_UserInfo.CloseDbDataAdapter(dda);
               m_UserInfo.CloseConnection();
               dda = null;
           }

           if (iSendType == 1)//网络连接发送
           {
               //寻找服务器
               tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
               bool nSelect = false;
               // nSelect is true when the configured address is blank or matches either literal
               // tested here. It chooses the lookup path inside GetGanSuServerUrl, and a failed
               // lookup stops the send.
               if (m_UserInfo.GanSuServerIP.Trim() == "" || m_UserInfo.GanSuServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.GanSuServerIP.Trim().Contains("notebook-server.example"))
               {
                   nSelect = true;//从注册码中获取失败
               }
               bool bRet = GetGanSuServerUrl(nSelect, out StrErrorInfo);


               if (!bRet)
               {
                   strUploadXml = null;
                   tempQEIDownLoadDataState.SetDUpdateText(StrErrorInfo + "\r\n");
                   return false;
               }
               tempQEIDownLoadDataState.PrjNum = strUpFileNum;//关闭窗口时，如果发送成功则更新状态，否则不处理
               tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
               tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");


               string strUserName = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;//用户名规则:全库码;省库码;注册码
               string strServerName = "GS";
               Epdm.OperationLogic.EIReceiveService.EIReceiveService tempEIReceiveService = null;
               GetEIReceiveService(m_UserInfo.GanSuServerIP, out tempEIReceiveService);
               try
               {
                   //添加委托，用于获取接收结果
                   tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                   // Starts the upload asynchronously and returns true at once. The outcome
                   // arrives in tempEIReceiveService_ReceiveEIDataCompleted together with
                   // tempQEIDownLoadDataState.
                   tempEIReceiveService.ReceiveEIDataAsync(strUserName, strServerName, strPackName, System.DateTime.Now.ToString("yyMMdd"), strUploadXml, tempQEIDownLoadDataState);//数据不会跨代所以资质年限号可以不发送
                   return true;

               }
               catch (Exception Err)
               {
                   tempEIReceiveService.Dispose();
                   tempEIReceiveService = null;
                   tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                   return false;
               }
           }
           return true;
       }
       #endregion

    }
}
