/*
 * Reads one qualification application from the local database into a DataSet, encrypts it into a
 * package, and then either writes it to disk as an .epk file or uploads it online. The online path
 * runs in order: it assigns a barcode if the application has none, hands a corporate collection
 * table to AptitudeManagerClass_SLB, resolves the receiving server, and starts an asynchronous
 * web-service upload. The remaining methods rewrite IsSelect flags on operation, certificate and
 * user tables, each inside one transaction. Every method opens the connection held by m_UserInfo
 * and closes it in its finally block, so they don't share an open connection between calls.
 */
using System;
using System.Data;

using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Web.Services;

using Epdm.OperationLogic.EIReceiveService;



namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质管理类
    /// </summary>
    public partial class AptitudeManagerClass
    {
        #region 导出数据
        /// <summary>
        /// 读取需要上报的资质数据(SLB_TB_CORPSQINFO)
        /// </summary>
        /// <param name="strDestDir">目的目录</param>
        /// <param name="strUpFileNum">文件编号</param>
        /// <param name="strUpFileTypeNum">文件类别</param>
        /// <param name="IsCheckUser">是否检测用户方式登陆</param>
        /// <param name="tempQEIDownLoadDataState">返回进度委托</param>
        /// <returns>返回读取结果</returns>
        public bool ReadYTHAptitudeDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity,QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // Locals are declared up front so the finally block can dispose whatever was created
            // before a failure.
            string strErr = "";
            string strGenFileName = "";
            DataSet cusAptitudeDs = null;
            BelralinCommand cusDbCommand = null;
            BelralinDataAdapter cusDbAdapter = null;
            byte[] cusArrDataFile = null;
            // Builds a quoted SQL literal for the file number by doubling single quotes. For
            // example, O'K becomes 'O''K', and null becomes ''.
            string strUpFileNumLiteral = "'" + (strUpFileNum ?? "").Replace("'", "''") + "'";
            // The comma join has no link condition, so each YTH_Aptitude row is paired with every
            // tbCorpBasicInfo row. That pairing is how FullCorpCode gets attached. The YTH_*
            // queries below use the same pattern, all filtered by the application's AptitudeNum.
            string strCmd = " select FullCorpCode,t1.* from YTH_Aptitude t1,tbCorpBasicInfo where AptitudeNum =" + strUpFileNumLiteral;
            string strCmd1 = "select t2.FullCorpCode,t1.* from YTH_AptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd3 = "select t2.FullCorpCode,t1.* from YTH_AptitudeRegPeople t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd4 = "select t2.FullCorpCode,t1.* from YTH_AptitudePM        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd5 = "select t2.FullCorpCode,t1.* from YTH_AptitudeTech      t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd6 = "select t2.FullCorpCode,t1.* from YTH_AptitudePeople    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd7 = "select t2.FullCorpCode,t1.* from YTH_AptitudeManager   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd8 = "select t2.FullCorpCode,t1.* from YTH_AptitudeFinance   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd9 = "select t2.FullCorpCode,t1.* from YTH_AptitudeEquip     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;
            string strCmd10 = "select t2.FullCorpCode,t1.* from YTH_AptitudeProject   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;

            // These three lookups are not filtered by the file number; they read the whole
            // corporate, certificate and certificate-list tables.
            string strCmd11 = "select * from tbCorpBasicInfo";
            string strCmd12 = "select t2.FULLCORPCODE,t1.* from tbCorpCertInfo t1,tbCorpBasicInfo t2 where t1.certtypenum<>'901'";
            string strCmd13 = "select t2.FULLCORPCODE,t1.* from tbCertListInfo t1,tbCorpBasicInfo t2";

            string strCmd14 = "select  t2.FULLCORPCODE,t1.* from YTH_tbAptitudeWorkAch  t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNumLiteral;

            // Progress and error text go through the state object, which is also the user state of
            // the final async upload.
            tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据...\r\n");

            // The connection is opened outside the try, so a failure here returns without reaching
            // the finally block that closes it.
            if (!m_UserInfo.InitConnection(out strErr))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErr+ "\r\n");
                return false;
            }

            // The outer try/finally releases the DataSet, command, adapter and connection on every
            // exit. The inner catch turns any exception into a progress message and a false
            // result.
            try
            {
            try
            {
                #region 生成数据文件

              
                // This single command is reused for every update and scalar query, and the adapter
                // is built around it.
                cusDbCommand = m_UserInfo.CreateCommand();
                string tempUpdateSql = "";
                // Types "0", "1" and "12" all build the same EISendDest update on
                // YTH_AptitudeBasicInfo.
                if (strUpFileTypeNum == "0" || strUpFileTypeNum == "1")
                    tempUpdateSql = "Update YTH_AptitudeBasicInfo set EISendDest=" + nSendDest.ToString();
                else if (strUpFileTypeNum == "12")
                    tempUpdateSql = "Update YTH_AptitudeBasicInfo set EISendDest=" + nSendDest.ToString();
                // OwnerCity is written only when the destination is 1, again with quotes doubled.
                if (nSendDest == 1)
                    tempUpdateSql += string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                tempUpdateSql += " where AptitudeNum=" + strUpFileNumLiteral;
                cusDbCommand.CommandText = tempUpdateSql;
                cusDbCommand.ExecuteNonQuery();

                cusDbCommand.CommandText = strCmd;
                cusDbAdapter = m_UserInfo.CreateDataAdapter(cusDbCommand);
                cusAptitudeDs = new DataSet();
                // table1 carries the IsCheckUser flag inside the package as a single int row,
                // ahead of the data tables.
                cusAptitudeDs.Tables.Add(new DataTable("table1"));
                cusAptitudeDs.Tables["table1"].Columns.Add("IsCheckUser", typeof(int));
                cusAptitudeDs.Tables["table1"].Rows.Add(cusAptitudeDs.Tables["table1"].NewRow());
                cusAptitudeDs.Tables["table1"].Rows[0][0] = IsCheckUser;
                // Each fill loads rows into the DataSet table named by its last argument; the
                // adapter's select text is swapped before each call.
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_Aptitude");
                cusDbAdapter.SelectCommand.CommandText = strCmd1;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeBasicInfo");
                cusDbAdapter.SelectCommand.CommandText = strCmd3;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeRegPeople");
                cusDbAdapter.SelectCommand.CommandText = strCmd4;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudePM");
                cusDbAdapter.SelectCommand.CommandText = strCmd5;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeTech");
                cusDbAdapter.SelectCommand.CommandText = strCmd6;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudePeople");
                cusDbAdapter.SelectCommand.CommandText = strCmd7;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeManager");
                cusDbAdapter.SelectCommand.CommandText = strCmd8;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeFinance");
                cusDbAdapter.SelectCommand.CommandText = strCmd9;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeEquip");
                cusDbAdapter.SelectCommand.CommandText = strCmd10;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_AptitudeProject");

                cusDbAdapter.SelectCommand.CommandText = strCmd11;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "tbCorpBasicInfo");

                cusDbAdapter.SelectCommand.CommandText = strCmd12;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "tbCorpCertInfo");

                cusDbAdapter.SelectCommand.CommandText = strCmd13;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "tbCertListInfo");

                cusDbAdapter.SelectCommand.CommandText = strCmd14;
                m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "YTH_tbAptitudeWorkAch");

                //处理人员姓名
                if (cusAptitudeDs.Tables["YTH_tbAptitudeWorkAch"].Rows.Count > 0)
                {
                    // Copies each work-achievement row's UserName from the first YTH_AptitudeTech
                    // row with the same usernum. Rows with no match keep their value.
                    for (int i = 0; i < cusAptitudeDs.Tables["YTH_tbAptitudeWorkAch"].Rows.Count; i++)
                    {
                        DataRow[] sf = cusAptitudeDs.Tables["YTH_AptitudeTech"].Select("usernum=" + cusAptitudeDs.Tables["YTH_tbAptitudeWorkAch"].Rows[i]["UserNum"].ToString());
                        if (sf != null && sf.Length > 0)
                        {
                            cusAptitudeDs.Tables["YTH_tbAptitudeWorkAch"].Rows[i]["UserName"] = sf[0]["UserName"];
                        }
                    }
                }

                //读取企业名称
                string strCorpName = cusAptitudeDs.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // For corp name " ABC ", FullCorpCode "X1" and file number "7", the name is
                // "ABC{X1}[DC]" followed by six yyMMdd digits and "7.epk".
                strGenFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}" + "[DC]" + DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";

                #endregion

                #region/********* 装载业务数据集*********************/
                //企业信息-------------------------------------------------------------------------------------------
                string strCmd15 = "select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
                //企业信息-------------------------------------------------------------------------------------------
                string strCmd16 = "select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
                //资质信息的通用信息-------------------------------------------------------------------------------------------
                string strCmd17 = "select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
                //部门地区-------------------------------------------------------------------------------------------
                string strCmd18 = "select * from SLB_TB_AREADEPT       ";
                //企业已获得专业和等级
                string strCmd19 = "select t1.Row_GUID, t1.SQGUID, case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum+'0000'+t4.CertLevelID  else  t3.SLB_TBTradeBoundNum+'00'+t4.CertLevelID   end  as   AptitudeContentID, t1.ZZLX, t2.SLB_TBTradeTypeNum as   TradeID,  case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum+'00'  else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as  LevelID, t1.ApproveDate from SLB_tbCorpAptitudeContent    t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID   left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum   where      SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";
                // The SQLite text concatenates with || and pads differently. It uses '00' rather
                // than '0000' before the level when no bound number exists, and adds no '00'
                // between bound number and level.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strCmd19 = "select t1.Row_GUID, t1.SQGUID, case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum || '00' || t4.CertLevelID  else  t3.SLB_TBTradeBoundNum || t4.CertLevelID   end  as   AptitudeContentID, t1.ZZLX, t2.SLB_TBTradeTypeNum as   TradeID,  case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum || '00'  else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as  LevelID, t1.ApproveDate from SLB_tbCorpAptitudeContent    t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID   left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum   where      SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";
                }
                //增项变更信息-------------------------------------------------------------------------------------------
                string strCmd20 = "";
                // Type "12" maps TradeID, TitleLevelID and thingsubid with fixed CASE tables and
                // no joins. Other types resolve codes through dictionary joins and add an
                // ATypeName column. Both forms yield the TradeID, SpecialityID and TitleLevelID
                // columns read later.
                if (strUpFileTypeNum == "12")
                {
                    strCmd20 = "select ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,  SQGUID, SQGUID2, ZZLX,   case t1.TradeID    when '13001' then   '113010'     when '13002' then   '113020'     when '13003' then   '113030'     when '13004' then  '113040'     else            ''     end as TradeID,  case t1.TradeID    when '13001' then   '11301000'     when '13002' then   '11302000'     when '13003' then   '11303000'     when '13004' then  '11304000'     else            ''     end as SpecialityID,  case t1.TitleLevelID    when '41' then '77'    when '42' then '76'    when '43' then '75'    else            ''     end as TitleLevelID,  case t1.thingsubid    when '1' then 6    when '2' then 2    when '4' then 3    when '5' then 4    when '113' then 99    else            ''     end as thingsubid,AptitudeContentID    from SLB_tbDeclareContent t1  where SQGUID='{0}' ";
                }
                else
                {
                    strCmd20 = "select ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum+'00'  else  t3.SLB_TBTradeBoundNum  end as  SpecialityID, SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX,   case t1.ThingSubID    when '001' then 6    when '002' then 2    when '004' then 3    when '013' then 4    when '005' then 99    else            ''     end as ThingSubID ,  case t1.ThingSubID    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    else            ''     end as ATypeName,AptitudeContentID    from SLB_tbDeclareContent t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID   left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum   where SQGUID='{0}' ";
                }
                //第一主管部门信息-------------------------------------------------------------------------------------------
                string strCmd21 = "select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";
                string strCmd22 = "";
                object obj22 = null;
                // Finds the application's Row_GUID by UpFileNum. A null, DBNull or empty result
                // leaves strCmd22 empty, and the whole SLB loading block below is skipped.
                cusDbCommand.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum='" + (strUpFileNum ?? "").Replace("'", "''") + "'";
                obj22 = cusDbCommand.ExecuteScalar();
                if (obj22 != null && obj22 != DBNull.Value && obj22.ToString() != "")
                    strCmd22 = obj22.ToString();
                else
                    strCmd22 = "";


                //上报类型----------------------------------
                string tempSqlContent = "";
                // Records the send destination on SLB_TB_CORPSQINFO by UpFileNum. With no matching
                // row it changes nothing.
                tempSqlContent = "Update SLB_TB_CORPSQINFO   set EISendDest=" + nSendDest.ToString();
                if (nSendDest == 1)
                    tempSqlContent += string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                tempSqlContent += " where UpFileNum=" + strUpFileNumLiteral;
                cusDbCommand.CommandText = tempSqlContent;
                cusDbCommand.ExecuteNonQuery();

                // strCmd22 holds the application Row_GUID, which keys every following SLB query
                // through string.Format.
                if (strCmd22 != "")
                {
                    //企业信息-------------------------------------------------------------------------------------------
                    cusDbCommand.CommandText = string.Format(strCmd15, strCmd22);
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_TB_CORPSQINFO");
                    // A barcode is requested only for online sending (iSendType 1), and only when
                    // SQBarCode is blank, so an existing code is reused.
                    if (iSendType == 1)
                    {
                        // Row 0 exists here because strCmd22 was read from this same table by
                        // UpFileNum.
                        if (cusAptitudeDs.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString().Trim() == "")
                        {
                            #region 生成条形码
                            //生成条码
                            string strtempBCode = "";
                            int iprint = 0;
                            // AreaID must parse as an int. The barcode is the string returned by
                            // GetBarCode; an empty or null result counts as failure. The two out
                            // values are not used.
                            string timeStamp = GetBarCode(Convert.ToInt32(cusAptitudeDs.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AreaID"].ToString()), out strtempBCode, out iprint);
                            if (string.IsNullOrEmpty(timeStamp))
                            {
                                tempQEIDownLoadDataState.SetDUpdateText(" 获取条形码失败，可能网络出错，稍候再试，如果还不能上报，请保存上报文件，使用U盘或光盘上报！！\r\n");
                                return false;
                            }
                            else
                            {
                                // The barcode and accept date go into the in-memory row, so they
                                // travel in the package. They are also written to the database, so
                                // the next send finds SQBarCode filled and doesn't request a new
                                // one.
                                cusAptitudeDs.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = timeStamp;
                                cusAptitudeDs.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
                                //读写到数据库中
                                string strcmd = "update SLB_TB_CORPSQINFO set SQBarCode='" + timeStamp + "',AcceptDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "'"
                                                +"  where Row_GUID='" + strCmd22 + "'   ";
                                cusDbCommand.CommandText =strcmd ;
                                cusDbCommand.ExecuteNonQuery();
                            }
                            #endregion
                        }                        
                    }

                    //企业信息-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = string.Format(strCmd16, strCmd22);
                    // Each SLB fill below is keyed by the application GUID held in strCmd22.
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_TB_SBCORPBASEINFO");
                    //资质信息的通用信息-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = string.Format(strCmd17, strCmd22);
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_tbCorpAptitudeInfo");
                    //企业已获得专业和级别-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = string.Format(strCmd19, strCmd22);
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_tbCorpAptitudeContent");
                    //增项变更信息-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = string.Format(strCmd20, strCmd22);
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_tbDeclareContent");
                    // Post-processes declared items before packaging.
                    if (cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows.Count > 0)
                    {
                        for (int i = 0; i < cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows.Count; i++)
                        {
                            // When TradeID is "102100" and SpecialityID has 8 characters, TradeID
                            // becomes its first six. For example, "10210300" gives "102103".
                            if (cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"].ToString() == "102100" && cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Length == 8)
                            {
                                cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"] = cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Substring(0, 6);
                            }
                            // Each row gets a fresh braced GUID, so the packaged Row_Guid differs
                            // from the stored one on every send.
                            cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["Row_Guid"] = Guid.NewGuid().ToString("B");
                            // AptitudeContentID is rebuilt by joining SpecialityID and
                            // TitleLevelID. For example, "11301000" and "77" give "1130100077".
                            cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["AptitudeContentID"] = cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString() + cusAptitudeDs.Tables["SLB_tbDeclareContent"].Rows[i]["TitleLevelID"].ToString();
                        }
                    }

                    //部门地区-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = strCmd18;
                    // The full area-department table is loaded as a lookup for the first managing
                    // organisation.
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_TB_AREADEPT");
                    //第一主管部门信息-------------------------------------------------------------------------------------------
                    cusDbAdapter.SelectCommand.CommandText = string.Format(strCmd21, strCmd22);
                    m_UserInfo.DataAdapterFill(cusDbAdapter, cusAptitudeDs, "SLB_TB_SQFIRSTMANORG");

                    // Sets ManOrgID from the department whose AREADEPTNAME equals ManOrgName. The
                    // loop does not stop at a match, so the last matching row wins; with no match,
                    // ManOrgID is unchanged.
                    if (cusAptitudeDs.Tables["SLB_TB_SQFIRSTMANORG"].Rows.Count > 0)
                    {
                        for (int i = 0; i < cusAptitudeDs.Tables["SLB_TB_AREADEPT"].Rows.Count; i++) 
                        {
                            if (cusAptitudeDs.Tables["SLB_TB_AREADEPT"].Rows[i]["AREADEPTNAME"].ToString() == cusAptitudeDs.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgName"].ToString())
                            {
                                cusAptitudeDs.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgID"] = cusAptitudeDs.Tables["SLB_TB_AREADEPT"].Rows[i]["areadeptid"].ToString ();
                            }
                        }
                    }

                }
                
                #endregion

                #region (生成上报文件)
                tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包资质申报数据...\r\n");

                // EncryptSymmetricDS turns the whole DataSet into bytes. A null result is treated
                // as failure and its strErr is shown.
                cusArrDataFile = EncryptSymmetricDS(cusAptitudeDs, out strErr);
                if (cusArrDataFile == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErr + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包资质申报数据成功！\r\n");

                //装载数据文件--------------
                if (iSendType == 0)
                {
                    // strDestDir is concatenated directly with the file name, so it must already
                    // end with a path separator.
                    FileStream cusFileGZ = new FileStream(strDestDir+ strGenFileName, FileMode.Create, FileAccess.Write);
                    cusFileGZ.Write(cusArrDataFile, 0, cusArrDataFile.Length);
                    cusFileGZ.Flush();
                    cusFileGZ.Close();
                    cusFileGZ.Dispose();

                    //update status=磁盘发送
                    bool blSaveStatus = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErr);
                    if (!blSaveStatus)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErr + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质申报数据成功保存为：{0}！\r\n", strDestDir + strGenFileName));

                    // Returning here still runs the finally block, which closes the connection.
                    return true;
                }
                #endregion
            }
            catch(Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            }
            finally
            {
                // The encrypted bytes and file name are plain locals, so they stay usable after
                // this cleanup for the online path below.
                if (cusAptitudeDs != null)
                    cusAptitudeDs.Dispose();

                if (cusDbCommand != null)
                    cusDbCommand.Dispose();

                cusDbCommand = null;
                cusAptitudeDs = null;
                m_UserInfo.CloseDbDataAdapter(cusDbAdapter);
                m_UserInfo.CloseConnection();
                cusDbAdapter = null;
            }

                #region 发送采集信息  sendtype==1
                // This code is reached only when iSendType is not 0 and no earlier step returned,
                // so the database connection is already closed here.
                if (iSendType == 1)
                {
                    // Builds the corporate basic table bytes and passes them, the file number, the
                    // type and a literal 1 to AptitudeManagerClass_SLB. A false result from that
                    // step stops the upload before any server lookup.
                    byte[] cuscorpTB_arrDataFile = GenCorpBasicTable_YTH(strUpFileNum, out strErr);

                    AptitudeManagerClass_SLB cusAptitudeManagerClass_SLB = new AptitudeManagerClass_SLB();
                    bool strRes = cusAptitudeManagerClass_SLB.ReadAptitudeDataSetFor_Upload(iSendType,strDestDir,
                        strUpFileNum, strUpFileTypeNum, 1, cuscorpTB_arrDataFile,tempQEIDownLoadDataState);
                    cusAptitudeManagerClass_SLB = null;
                    if (!strRes)
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("发送采集表到受理办失败！\r\n");
                        return false;
                    }
                }
                #endregion

                //装载数据文件--------------
                #region 发送数据文件  sendtype==1
                if (iSendType == 1)
                {
                    //获取服务器地址
                    tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                        bool blLocal = false;
                        // blLocal depends on the first two characters of FullCorpCode and on
                        // ServerIP containing one of the listed hosts. FullCorpCode must have at
                        // least two characters, and this runs outside any try.
                        if(m_UserInfo.FullCorpCode.Substring(0,2) == "01" || m_UserInfo.FullCorpCode.Substring(0,2) == "20" || m_UserInfo.FullCorpCode.Substring(0,2) == "12")
                        {
                            if(m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("upload-a.example") || m_UserInfo.ServerIP.Trim().Contains("upload-b.example"))
                                blLocal = true;
                        }
                        else if(m_UserInfo.FullCorpCode.Substring(0,2) == "03")
                        {
                            if(m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                                blLocal = true;
                        }

                        // GetServerUrl receives that flag; on failure its strErr is shown and the
                        // package is dropped.
                        bool blref = GetServerUrl(blLocal,out strErr);
                        if (false == blref)
                        {
                            cusArrDataFile = null;
                            tempQEIDownLoadDataState.SetDUpdateText(strErr + "\r\n");
                            return false;
                        }
                    // The state object carries the file number into the asynchronous upload.
                    tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                    tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");

                    tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                    //发送数据
                    string strSendID = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                    string strDataType = "DC";
                    EIReceiveService.EIReceiveService tempEIReceiveService = null;
                    // Builds the web-service proxy for the configured ServerIP.
                    GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
                    try
                    {
                        // The completion handler must be attached before the async call starts.
                        // The method returns true once the send is started; the upload's outcome
                        // arrives later through tempEIReceiveService_ReceiveEIDataCompleted, with
                        // the state object as user state.
                        tempEIReceiveService.ReceiveEIDataCompleted += new ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                        tempEIReceiveService.ReceiveEIDataAsync(strSendID, strDataType, strGenFileName, DateTime.Now.ToString("yyMMdd"), cusArrDataFile, tempQEIDownLoadDataState);

                        
                        return true;
                    }
                    catch (Exception e)
                    {
                        // Only a failure to start the call lands here; the proxy is disposed and
                        // the user sees a connection message.
                        tempEIReceiveService.Dispose();
                        tempEIReceiveService = null;
                        tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                        return false;
                    }
                }
                else
                    return true;
                #endregion
        }
        #endregion

        #region 备案表 
        /// <summary>
        /// Rewrites selection flags in one transaction: all rows are cleared, then the listed OpNum
        /// values are set to 1, so either both steps apply or neither does. IsCostomProject
        /// switches both statements from tbOp to tbOpCopy. strOpList is placed verbatim inside IN
        /// (...), so it must already be a SQL list such as 1,2 or '01','02'. An empty list leaves
        /// every row cleared.
        /// </summary>
        public bool UpdateDataBackupOpInfo(string strOpList, bool IsCostomProject, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cusDbCommand = null;
            BelralinTransaction cusTrans = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cusDbCommand = m_UserInfo.CreateCommand();
                cusTrans = m_UserInfo.BeginTransaction();
                cusDbCommand.Transaction = cusTrans;

                // The tbOp text is the default and is replaced before execution when
                // IsCostomProject is true.
                cusDbCommand.CommandText = "update tbOp set IsSelect=0";
                if(IsCostomProject)
                    cusDbCommand.CommandText = "update tbOpCopy set IsSelect=0";
                cusDbCommand.ExecuteNonQuery();


                if (strOpList != "")
                {
                    cusDbCommand.CommandText = String.Format("update tbOp set IsSelect=1 where OpNum in ({0})", strOpList);
                    if (IsCostomProject)
                        cusDbCommand.CommandText = string.Format("update tbOpCopy set IsSelect=1 where OpNum in ({0})", strOpList);
                    cusDbCommand.ExecuteNonQuery();
                }


                // Commit happens only after both updates succeed; any exception rolls back to the
                // previous flags.
                cusTrans.Commit();
                return true;
            }
            catch(Exception ex)
            {
                if(cusTrans != null)
                    cusTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on success and failure alike, and always closes the connection
                // opened above.
                if(cusTrans != null)
                cusTrans.Dispose();
                if (cusDbCommand != null)
                    cusDbCommand.Dispose();

                cusDbCommand = null;
                cusTrans = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// Same clear-then-select pattern for TBCORPCERTINFO keyed by CERTNUM. strCerIn must be a
        /// ready SQL list, and an empty string leaves every certificate unselected.
        /// </summary>
        public bool UpdateDataBackupCertInfo(string strCerIn, out string strErrMsg)
        {
            strErrMsg = "";


            BelralinCommand cusDbCommand = null;
            BelralinTransaction cusTrans = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cusDbCommand = m_UserInfo.CreateCommand();
                cusTrans = m_UserInfo.BeginTransaction();
                cusDbCommand.Transaction = cusTrans;

                cusDbCommand.CommandText = "update TBCORPCERTINFO set IsSelect=0";              
                cusDbCommand.ExecuteNonQuery();


                if (strCerIn != "")
                {
                    cusDbCommand.CommandText = String.Format("update TBCORPCERTINFO set IsSelect=1 where CERTNUM in ({0})", strCerIn);
                    cusDbCommand.ExecuteNonQuery();
                }


                cusTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (cusTrans != null)
                    cusTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cusTrans != null)
                    cusTrans.Dispose();
                if (cusDbCommand != null)
                    cusDbCommand.Dispose();

                cusDbCommand = null;
                cusTrans = null;
                m_UserInfo.CloseConnection();
            } 
        }

        /// <summary>
        /// Same clear-then-select pattern for tbUserInfo keyed by UserNUM. An empty strUserList
        /// clears every user's selection.
        /// </summary>
        public bool UpdateDataBackupUserInfo(string strUserList, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cusDbCommand = null;
            BelralinTransaction cusTrans = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cusDbCommand = m_UserInfo.CreateCommand();
                cusTrans = m_UserInfo.BeginTransaction();
                cusDbCommand.Transaction = cusTrans;

                cusDbCommand.CommandText = "update tbUserInfo set IsSelect=0";
                cusDbCommand.ExecuteNonQuery();


                if (strUserList != "")
                {
                    cusDbCommand.CommandText = String.Format("update tbUserInfo set IsSelect=1 where UserNUM in ({0})", strUserList);
                    cusDbCommand.ExecuteNonQuery();
                }


                cusTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (cusTrans != null)
                    cusTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cusTrans != null)
                    cusTrans.Dispose();
                if (cusDbCommand != null)
                    cusDbCommand.Dispose();

                cusDbCommand = null;
                cusTrans = null;
                m_UserInfo.CloseConnection();
            }

        }

        /// <summary>
        /// Unlike UpdateDataBackupUserInfo, this method never clears existing flags; it only sets
        /// IsSelect to 1 for the given users, so earlier selections remain. There is no empty
        /// check, so strUserNum is always placed inside IN (...).
        /// </summary>
        public bool UpdateDataBackupUserInfo2(string strUserNum, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cusDbCommand = null;
            BelralinTransaction cusTrans = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cusDbCommand = m_UserInfo.CreateCommand();
                cusTrans = m_UserInfo.BeginTransaction();
                cusDbCommand.Transaction = cusTrans;


                    cusDbCommand.CommandText = String.Format("update tbUserInfo set IsSelect=1 where UserNUM in ({0})", strUserNum);
                    cusDbCommand.ExecuteNonQuery();


                cusTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (cusTrans != null)
                    cusTrans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cusTrans != null)
                    cusTrans.Dispose();
                if (cusDbCommand != null)
                    cusDbCommand.Dispose();

                cusDbCommand = null;
                cusTrans = null;
                m_UserInfo.CloseConnection();
            }

        }
        #endregion
    }
}
