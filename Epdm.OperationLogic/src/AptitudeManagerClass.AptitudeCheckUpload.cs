/*
 * Reads one aptitude declaration, found by its number, from the local database, and either saves
 * it as a packed .epk file or sends it to a receiving web service. It also builds a print DataSet
 * for the same declaration, joining dictionary tables for display names and adding a one-row
 * parameter table of check marks and dates. Both methods share m_UserInfo in the same order:
 * InitConnection, CreateCommand, CreateDataAdapter, one DataAdapterFill per named table, and
 * finally CloseDbDataAdapter and CloseConnection in a finally block. The upload method reports
 * each step as text through the passed state object's SetDUpdateText instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;


namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Returns false after posting a message on every failure it catches. iSendType 0 writes
        /// the file to disk and iSendType 1 starts an asynchronous send. Any other value still runs
        /// the update, read and pack steps, then returns true without writing or sending anything.
        /// </summary>
        public bool ReadAptitudeCheckDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string msg;
            string strFileName = "";
            string strCorpName;
            string strCorpCode;
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter ad = null;
            // Declared outside the try so the packed bytes outlive the finally block, which closes
            // the connection before the network send uses them.
            byte[] btBuffer = null;
            string strTbAp;
            string strTbAptitudeBasicInfo;
            string strTbAptitudeRegPeople;
            string strTbAptitudeTech;
            string strTbAptitudeAward;
            string strTbAptitudePeople;
            string strTbAptitudeEquip;
            string strTbAptitudeProject;
            string strTbAptitudePrincipal;
            string strTbAptitudeYearCheck;
            string strTbCorpCertInfo;
            string strTbCorpBasicInfo;
            string strTbCertListInfo;
            string strCommand;

            tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据...\r\n");
            long lUpFileNum;
            // The number must parse as a long, for example "57" but not "5a7", because
            // strUpFileNum is concatenated as text straight into every query below. The parsed
            // value itself is not used afterwards.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                tempQEIDownLoadDataState.SetDUpdateText("申报编号无效！\r\n");
                return false;
            }
            // If the connection cannot be opened, the method returns before the try, so the
            // finally cleanup does not run for this exit.
            if (!m_UserInfo.InitConnection(out msg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(msg + "\r\n");
                return false;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();

                // The update runs before the reads, so the packed tbAptitudeBasicInfo rows already
                // carry the new EISendDest and AptitudeKindNum values. For nSendDest 2 and number
                // 57 the text is "Update tbAptitudeBasicInfo set
                // EISendDest=2,AptitudeKindNum='004' where AptitudeNum=57". When nSendDest is 1,
                // OwnerCity is added with single quotes doubled, so O'Ne becomes 'O''Ne', and null
                // becomes ''.
                strCommand = "Update tbAptitudeBasicInfo   set EISendDest=" + nSendDest.ToString();
                strCommand += ",AptitudeKindNum='004'";
                if (nSendDest == 1) strCommand += string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                strCommand = strCommand + " where AptitudeNum=" + strUpFileNum;
                cmd.CommandText = strCommand;
                cmd.ExecuteNonQuery();

                // The select list adds a set of NULL columns for review fields, so the packed
                // tbAptitude table carries them empty. tbCorpBasicInfo is listed with no join
                // condition, so each matching tbAptitude row is paired with every tbCorpBasicInfo
                // row to supply FullCorpCode.
                strTbAp = " select FullCorpCode,t1.*,Null as TradeExaminMan     ,Null as isdeparttradeDeclareover,Null as TradeDeclareResult " +
				          " ,Null as RegionideaDate,Null as Regionidea         ,Null as RegionDeclareResult,Null as RegionExaminMan    " +
				          " ,Null as Proidea,Null as ProideaDate        ,Null as ProvinceDeclareResult,Null as isproDeclareOver   " +
				          " ,Null as isEpdminport,Null as isRefreshBasicInfo ,Null as ProExaminMan,Null as centeridea         " +
				          " ,Null as centerideaDate,Null as centerDeclareResult,Null as centExaminMan,Null as DeclareResult from tbAptitude t1,tbCorpBasicInfo where AptitudeNum =" + strUpFileNum;
                // String.Format receives no placeholders here, so it returns the concatenated text
                // unchanged. Each of these queries prefixes FullCorpCode and filters only on the
                // declaration number.
                strTbAptitudeBasicInfo = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeRegPeople = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeRegPeople t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeTech      = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeTech      t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeAward     = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeAward     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudePeople    = String.Format("select t2.FullCorpCode,t1.* from tbAptitudePeople    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeEquip     = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeEquip     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeProject   = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeProject   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudePrincipal = String.Format("select t2.FullCorpCode,t1.* from tbAptitudePrincipal t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbAptitudeYearCheck = String.Format("select t2.FullCorpCode,t1.* from tbAptitudeYearCheck t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum);
                strTbCorpCertInfo = "select t2.FULLCORPCODE,t1.* from tbCorpCertInfo t1,tbCorpBasicInfo t2 where t1.certtypenum<>'901'";//这里对901进行了过滤
                // These three queries have no AptitudeNum filter, so the packed data holds the
                // company's full certificate and basic-info tables.
                strTbCorpBasicInfo     = String.Format("select * from tbCorpBasicInfo");
                strTbCertListInfo = "select t2.FULLCORPCODE,t1.* from tbCertListInfo t1,tbCorpBasicInfo t2";

                ad = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // table1 holds a single row with the IsCheckUser flag, so the flag travels inside
                // the packed DataSet with the declaration tables.
                ds.Tables.Add(new DataTable("table1"));
                ds.Tables["table1"].Columns.Add("IsCheckUser", typeof(Int32));
                ds.Tables["table1"].Rows.Add(ds.Tables["table1"].NewRow());
                ds.Tables["table1"].Rows[0][0] = IsCheckUser;

                // The first query is set on cmd, which the adapter was built from. Every later
                // query is set through ad.SelectCommand before its fill.
                cmd.CommandText = strTbAp;
                // Each fill lands in a table named after its source. The receiver can find tables
                // by these names, so changing a name changes the packed layout.
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitude");
                ad.SelectCommand.CommandText = strTbAptitudeBasicInfo;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeBasicInfo");
                ad.SelectCommand.CommandText = strTbAptitudeRegPeople;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeRegPeople");
                ad.SelectCommand.CommandText = strTbAptitudeTech;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeTech");
                ad.SelectCommand.CommandText = strTbAptitudeAward;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeAward");
                ad.SelectCommand.CommandText = strTbAptitudePeople;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudePeople");
                ad.SelectCommand.CommandText = strTbAptitudeEquip;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeEquip");
                ad.SelectCommand.CommandText = strTbAptitudeProject;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeProject");
                ad.SelectCommand.CommandText = strTbAptitudePrincipal;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudePrincipal");
                ad.SelectCommand.CommandText = strTbAptitudeYearCheck;
                m_UserInfo.DataAdapterFill(ad, ds, "tbAptitudeYearCheck");
                ad.SelectCommand.CommandText = strTbCorpCertInfo;
                m_UserInfo.DataAdapterFill(ad, ds, "tbCorpCertInfo");
                ad.SelectCommand.CommandText = strTbCorpBasicInfo;
                m_UserInfo.DataAdapterFill(ad, ds, "tbCorpBasicInfo");
                ad.SelectCommand.CommandText = strTbCertListInfo;
                m_UserInfo.DataAdapterFill(ad, ds, "tbCertListInfo");

                // Takes the name and code from the first basic-info row. If the declaration has no
                // basic-info row, Rows[0] throws and the catch below reports the message and
                // returns false.
                strCorpName = ds.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpName"].ToString();
                strCorpCode = ds.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpCode"].ToString();
                // The check reads the name from the dataset row, which the file name below takes.
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }

                // Builds the name as the trimmed corp name, then FullCorpCode in braces, then
                // "[CC]", then six yyMMdd digits, then the number, then ".epk". For example
                // "Acme", "X1" and 57 give "Acme{X1}[CC]" plus the date digits plus "57.epk".
                // strDestDir is prepended without a separator later, so it must already end with
                // one.
                strFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[CC]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";

                tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包资质申报数据...\r\n");
                // Packing must happen here, inside the try, because the finally block disposes ds.
                // EncryptSymmetricDS signals failure with a null buffer and a message in msg.
                btBuffer = EncryptSymmetricDS(ds, out msg);
                if (btBuffer == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(msg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包资质申报数据成功！\r\n");

                // Disk path. The file is written and the send status is recorded as a disk send. A
                // failed status save is only reported, and the method still returns true because
                // the file already exists.
                if (iSendType == 0)
                {
                    FileStream tempFileStream;
                    // FileMode.Create replaces any existing file of the same name, so a second
                    // save of the same number on the same day overwrites the first.
                    tempFileStream = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    tempFileStream.Write(btBuffer, 0, btBuffer.Length);
                    tempFileStream.Flush();
                    tempFileStream.Close();
                    tempFileStream.Dispose();
                    bool blRet;
                    blRet = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out msg);
                    if (blRet == false)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + msg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(String.Format("资质申报数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return (true);
                }
            }
            catch (Exception tempe)
            {
                // Any exception from the update, the reads, the packing or the file write is
                // reported as its message, and the method returns false. The finally block still
                // closes the connection.
                tempQEIDownLoadDataState.SetDUpdateText(tempe.Message + "\r\n");
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the disk path's return true. By the
                // time the network branch starts, only btBuffer and strFileName remain in use.
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(ad);
                m_UserInfo.CloseConnection();
                ad = null;
            }

            // Network path. It runs after the database is closed and depends only on the packed
            // bytes, the file name and m_UserInfo fields.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool bMerge = false;
                // The first two characters of FullCorpCode pick a group, so the code must be at
                // least two characters long. bMerge becomes true only when that prefix matches and
                // the server address contains one of the listed host strings. It then selects
                // which URL GetServerUrl resolves.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("operation.vendor.example")|| m_UserInfo.ServerIP.Trim().Contains("portal.region.example"))
                        bMerge = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20")) bMerge = true;
                }
             
                bool bRet;
                // On failure the buffer is dropped and GetServerUrl's message is posted before
                // returning false.
                bRet = GetServerUrl(bMerge, out msg);
                if (bRet == false)
                {
                    btBuffer = null;
                    tempQEIDownLoadDataState.SetDUpdateText(msg + "\r\n");
                    return false;
                }
                // PrjNum is set on the same state object that is passed below as the async call's
                // user state, so the completion handler receives it along with the number.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");
                // Sender identity is semicolon-joined, for example "X1;C9;R3" from FullCorpCode,
                // CorpCode and RegCode.
                string strSendUserInfo = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;
                // The same "CC" tag that appears as "[CC]" in the file name.
                string tempstr1 = "CC";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
                try
                {
                    // The handler is attached before the async call starts so the completion is
                    // not missed. true means the upload was started, not that it succeeded. The
                    // outcome arrives in tempEIReceiveService_ReceiveEIDataCompleted.
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    tempEIReceiveService.ReceiveEIDataAsync(strSendUserInfo, tempstr1, strFileName, System.DateTime.Now.ToString("yyMMdd"), btBuffer, tempQEIDownLoadDataState);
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
            // Reached only when iSendType is neither 0 nor 1, because both of those branches
            // return earlier.
            return true;
        }
        /// <summary>
        /// Returns the print DataSet, or null with strErrMsg set. IsSend is set to true only when
        /// the TBUPFILE row for the number has a non-null SENDSUCCESSTIME. Each query text below
        /// takes the number through {0} in String.Format.
        /// </summary>
        public DataSet SurveyAptitudeShowDataSet_Print(string strUpFileNum, out bool IsSend, out string strErrMsg)
        {
            IsSend = false;
            DataSet dsResult = null;
            string sqlCmd;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
//资质申报详细内容 获取数据

           string strTBAPTITUDE = @"select TBAPTITUDE.*,'' as declare_date, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,
                                    tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum
                                    when '001' then '核定'
                                    when '002' then '升级'
                                    when '004' then '增项'
                                    when '013' then '延续'
                                    when '005' then '其他'
                                    when '007' then '首次申请'
                                    when '010' then '吸收合并'
                                    when '012' then '跨省更变'
                                    when '014' then '重新核定'
                                    when '015' then '整体改制'
                                    when '016' then '换证'
                                    else
                                            ''
                                      end as ATypeName from TBAPTITUDE TBAPTITUDE

                                    left join tbTradeTypeDic
                                      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade

                                    left join tbTradeTypeBoundDic
                                      on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum
                                      and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)

                                    left join tbCertTitleLevelDic
                                      on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel

                                     where TBAPTITUDE.AptitudeNum={0}";

            string strTbTradeComp      = @"select * from tbTradeComp         where AptitudeNum={0}";
            string strTbUserOwner      = @"select * from tbUserOwner         where AptitudeNum={0}";
             
            // The left joins keep every tech row even when the sex or title code has no dictionary
            // entry, in which case the added name is null. Rows come back in SortNum order.
            string strTbAptitudeTech   = @"select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech

                                        left join tbsexdic
                                          on tbsexdic.sexnum             = tbAptitudeTech.sex

                                        left join tbTechTitleDic
                                          on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum

                                         where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";

            // IsRetire 1 maps to '是'. Any other value, including null, falls to the else branch
            // and gives '否'.
            string strTbAptitudeRegPeople = @"select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName,
                                              case tbAptitudeRegPeople.IsRetire
                                                 when 1 then '是'
                                                 else
                                                     '否' end as IsRetireName
                                               from tbAptitudeRegPeople tbAptitudeRegPeople

                                              left join tbRegEngineerTypeDic
                                                on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum

                                              left join TBREGENGINEERSPECIALTYDIC
                                                on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum

                                               where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";

            string strTbAptitudeEquip  = @"select * from tbAptitudeEquip     where AptitudeNum={0} order by SortNum";

            // Year-check rows are ordered by CheckYear, so earlier years come first.
            string strtbAptitudeYearCheck = @"select * from tbAptitudeYearCheck where tbAptitudeYearCheck.AptitudeNum={0} order by tbAptitudeYearCheck.CheckYear";
            
            // tbPrincipalUnitDic is joined twice, the second time under alias t1 on
            // NetAssetUnitNum, so both unit names come from the same dictionary. corp_Intro starts
            // empty and is filled from the corpIntro bytes near the end.
            string strTbAptitudeBasicInfo = @"select tbAptitudeBasicInfo.*, '' as corp_Intro,
                                              FirstBirthYear as FirstBirth_Year,
                                              CorpBirthYear as CorpBirth_Year,
                                              tbPrincipalUnitDic.PrincipalUnitName,
                                              t1.PrincipalUnitName as NetAssetUnitName,
                                              tbStateDic.StateName,
                                              tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo

                                              left join tbPrincipalUnitDic
                                                on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum

                                              left join tbPrincipalUnitDic t1
                                                 on t1.PrincipalUnitNum        = tbAptitudeBasicInfo.NetAssetUnitNum 

                                              left join tbStateDic
                                                on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum

                                              left join tbAptitudeEconTypeDic
                                                on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum

                                               where tbAptitudeBasicInfo.AptitudeNum={0}";

            string strTbAptitudePeople     = @"select * from tbAptitudePeople where AptitudeNum={0}";
            
            // The condition 1<>1 matches no rows, so this fill only creates the CanShu table's
            // columns, aliased from existing columns. The single parameter row is built in code
            // further down.
            string strTbCanShu = @"select CertMark as tradeName,CertMark as KanCha,CertMark as SQNR,AdminSubjectionName as HeDing,AdminSubjectionName as ShengJi,AdminSubjectionName as ZengXiang,AdminSubjectionName as YanXu,AdminSubjectionName as QiTa,AdminSubjectionName as ShouCiShenQing ,AdminSubjectionName as ChongXinHeDing,AdminSubjectionName as XiShouHeBing ,AdminSubjectionName as ZhengTiGaiZhi,AdminSubjectionName as HuanZheng,AdminSubjectionName as KuaShengBianGeng  ,'' as zzlx_kancha,'' as zzlx_sheji,'' as zzlx_jianzhu,'' as zzlx_jianli,'' as zzlx_zhaobiao,'' as zzlx_yitihua,'' as ReportUser,'' as ReportDate  from tbAptitudeBasicInfo as  CanShu where 1<>1";
         //从网页端请求的数据
            string strtbAptitudeRegPeople = "";          
            strtbAptitudeRegPeople = "select a.*,case IsRetire  when 1 then '是'    else        '否' end as IsRetireName ,b.regengineertypename"
                                     + "  from TBAPTITUDEREGPEOPLE a left join TBREGENGINEERTYPEDIC b on(a.regengineertypenum=b.regengineertypenum) )" 
                                     + "  where a.aptitudenum=" + strUpFileNum + " order by a.sortnum ";

            string strtbAptitudeRegPeople_shejibuhegeNew = "";
            strtbAptitudeRegPeople_shejibuhegeNew ="select a.*,case IsRetire  when 1 then '是'    else        '否' end as IsRetireName,b.regengineertypename,c.REGSPECIALTYNAME,d.REGSPECIALTYNAME as COPYREGSPECIALTYNAME from " 
                                     +" TBAPTITUDEREGPEOPLE a  left join TBREGENGINEERTYPEDIC b on(a.regengineertypenum=b.regengineertypenum)  "
                                     +" left join TBREGENGINEERSPECIALTYDIC c on(a.REGSPECIALTYNUM=c.REGSPECIALTYNUM)  "
                                     +" left join TBREGENGINEERSPECIALTYDIC d on(a.COPYREGSPECIALTYNUM=d.REGSPECIALTYNUM)   "
                                     +"   where a.aptitudenum=" + strUpFileNum + "  and a.RegEngineerTypeNum in ('201','231','232')  "
                                     + " order by a.sortnum ";
           // The left join keeps the upload row even without a matching user, which leaves
           // UserName null. The report-user step below relies on this row existing.
           string strTbUpFile = "Select A.*,B.UserName from tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum where A.UpFileNum=" + strUpFileNum;
            long lUpFileNum;
            // Same validation as the upload method. Only text that parses as a long is placed into
            // the concatenated and formatted queries.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "申报编号无效！";
                return (null);
            }
            // InitConnection fills strErrMsg on failure. The method then returns null before the
            // try, so no cleanup is needed.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return (null);
            try
            {
                tempBelralinCommand =m_UserInfo.CreateCommand();

                // The CASE expression in this query turns each known ATypeNum code into a display
                // name. Unlisted codes yield an empty string, and the join to tbTradeTypeBoundDic
                // needs both the trade type and the bound number to match.
                tempBelralinCommand.CommandText = String.Format(strTBAPTITUDE, strUpFileNum);
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                
                dsResult = new DataSet();
                // Fills run in sequence on one adapter, each into its own named table. The later
                // steps read TBAPTITUDE, tbAptitudeBasicInfo, tbUpFile, CanShu and tbAptitudeEquip
                // by those names.
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "TBAPTITUDE");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbTradeComp, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbTradeComp");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbUserOwner, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbUserOwner");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbAptitudeTech, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudeTech");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbAptitudeRegPeople, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudeRegPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbAptitudeEquip, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudeEquip");
                //读取上年度已填报信息
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strtbAptitudeYearCheck, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudeYearCheck");

                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbAptitudeBasicInfo, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudeBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format(strTbAptitudePeople, strUpFileNum);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbAptitudePeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = strTbCanShu;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "CanShu");
                tempBelralinDataAdapter.SelectCommand.CommandText = strTbUpFile;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbUpFile");
                //获取资格证书列表(施工/监理/招标代理)
                tempBelralinDataAdapter.SelectCommand.CommandText = @"select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo

                                                                  left join tbCertTitleLevelDic
                                                                  on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel

                                                                  where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";

                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbCorpCertInfo");
                //获取资格证书专业列表
                tempBelralinDataAdapter.SelectCommand.CommandText = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo

                                                                  left join tbTradeTypeDic
                                                                    on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum

                                                                  left join tbTradeTypeBoundDic
                                                                    on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum
                                                                    and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum)

                                                                  left join tbCertTitleLevelDic
                                                                    on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum

                                                                  where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, dsResult, "tbCertListInfo");
                //查询网上数据是否发送（在附件中显示访问接收服务器）
                tempBelralinDataAdapter.SelectCommand.CommandText = String.Format("select SENDSUCCESSTIME from TBUPFILE WHERE UPFILENUM ={0}", strUpFileNum);
                object obj = tempBelralinDataAdapter.SelectCommand.ExecuteScalar();
                if(obj!=null&&obj!=DBNull.Value)
                    IsSend=true;
                //构造参数表

                DataRow dr = dsResult.Tables["CanShu"].NewRow();
                // Reads the first TBAPTITUDE row. With no rows, this throws and the method returns
                // null with the exception message.
                dr["tradeName"] = "初审(行业)部门审查意见表(" + dsResult.Tables["TBAPTITUDE"].Rows[0]["TradeTypeName"].ToString() + ")";
                dr["KanCha"] = "";
                dr["SQNR"] = "";
                string strDate = System.DateTime.Now.ToString("yyyyMMddhhmmssff");
                // Fills the empty declare_date column with the DeclareDate in 年/月/日 form for each
                // row. Rows with a null date keep the empty text.
                foreach (DataRow tempDr in dsResult.Tables["TBAPTITUDE"].Rows)
                {
                    if (tempDr["DeclareDate"] != DBNull.Value)
                        tempDr["declare_date"] = ((DateTime)tempDr["DeclareDate"]).ToString("yyyy年MM月dd日");
                }

                // Each Select puts "√" when at least one TBAPTITUDE row has that type code, so
                // several boxes can be ticked. For example, rows with 002 and 004 tick ShengJi and
                // ZengXiang and leave the rest blank.
                DataRow[] aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='001'");
                dr["HeDing"] = aryDr.Length <= 0 ? "" : "√";

                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='002'");
                dr["ShengJi"] = aryDr.Length <= 0 ? "" : "√";

                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='004'");
                dr["ZengXiang"] = aryDr.Length <= 0 ? "" : "√";

                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='013'");
                dr["YanXu"] = aryDr.Length <= 0 ? "" : "√";

                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='005'");
                dr["QiTa"] = aryDr.Length <= 0 ? "" : "√";

                   //resType="7" -初始申请，resType="14" -重新核定，"resType="10" -吸收合并，resType="15" -整体改制；
                //resType="16" -换证有效；resType="12" -跨省变更；
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='007'");
                dr["ShouCiShenQing"] = aryDr.Length <= 0 ? "" : "√";
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='014'");
                dr["ChongXinHeDing"] = aryDr.Length <= 0 ? "" : "√";
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='010'");
                dr["XiShouHeBing"] = aryDr.Length <= 0 ? "" : "√";
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='015'");
                dr["ZhengTiGaiZhi"] = aryDr.Length <= 0 ? "" : "√";
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='016'");
                dr["HuanZheng"] = aryDr.Length <= 0 ? "" : "√";
                aryDr = dsResult.Tables["TBAPTITUDE"].Select("ATypeNum='012'");
                dr["KuaShengBianGeng"] = aryDr.Length <= 0 ? "" : "√";
                //资质类型：["施工","设计","监理","招标代理","一体化"]
                string strAptitudeKindNum = dsResult.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeKindNum"].ToString();
                if (strAptitudeKindNum == "001")
                {
                    dr["zzlx_kancha"] = "√";
                    dr["zzlx_sheji"] = "";
                    dr["zzlx_yitihua"] = "";
                    dr["zzlx_jianzhu"] = "";
                    dr["zzlx_jianli"] = "";
                    dr["zzlx_zhaobiao"] = "";
                }
                else if (strAptitudeKindNum == "002" || strAptitudeKindNum == "003")
                {

                    dr["zzlx_kancha"] = "";
                    dr["zzlx_sheji"] = "√";
                    dr["zzlx_yitihua"] = "";
                    dr["zzlx_jianzhu"] = "";
                    dr["zzlx_jianli"] = "";
                    dr["zzlx_zhaobiao"] = "";
                }
                else
                {
                    dr["zzlx_kancha"] = "";
                    dr["zzlx_sheji"] = "";
                    dr["zzlx_yitihua"] = "";
                    dr["zzlx_jianzhu"] = "";
                    dr["zzlx_jianli"] = "";
                    dr["zzlx_zhaobiao"] = "";
                }
                // Needs a tbUpFile row for the number. A blank or null UserName prints the fixed
                // default name instead.
                if (dsResult.Tables["tbUpFile"].Rows[0]["UserName"].ToString().Trim() != "")
                    dr["ReportUser"] = dsResult.Tables["tbUpFile"].Rows[0]["UserName"].ToString();
                else
                    dr["ReportUser"] = "管理员";
                // DataSet table lookup ignores case when no other table differs only by case, so
                // "tbAptitude" finds TBAPTITUDE. The date text is parsed with the current culture.
                // A null DeclareDate leaves ReportDate blank.
                if (dsResult.Tables["tbAptitude"].Rows[0]["DeclareDate"] != DBNull.Value)
                {
                    DateTime tempDateTime = System.DateTime.Parse(dsResult.Tables["tbAptitude"].Rows[0]["DeclareDate"].ToString());
                    dr["ReportDate"] = tempDateTime.ToString("yyyy") + "年" + tempDateTime.ToString("MM") + "月" + tempDateTime.ToString("dd") + "日";
                }
                else
                    dr["ReportDate"] = "";
                dsResult.Tables["CanShu"].Rows.Add(dr);
                // Adds a text Node column when the query did not return one, then numbers the rows
                // from 1. Three equipment rows get "1", "2" and "3" in SortNum order.
                if (!dsResult.Tables["tbAptitudeEquip"].Columns.Contains("Node"))
                    dsResult.Tables["tbAptitudeEquip"].Columns.Add("Node", typeof(String));
                for (int i = 0; i < dsResult.Tables["tbAptitudeEquip"].Rows.Count; i++)
                {
                    dsResult.Tables["tbAptitudeEquip"].Rows[i]["Node"] = (i + 1).ToString();
                }

                // Tbl_Trade gets one titled row per distinct trade. strTrade only skips runs of
                // the same trade in adjacent rows, and the Select check skips a trade already
                // added earlier. Trades A, B, A therefore give two rows, A and B.
                dsResult.Tables.Add(new DataTable("Tbl_Trade"));
                dsResult.Tables["Tbl_Trade"].Columns.Add("Trade_TypeName", typeof(string));
                string strTrade = "";
                foreach (DataRow tempDr in dsResult.Tables["TBAPTITUDE"].Rows)
                {

                    if (strTrade != tempDr["Trade"].ToString())
                    {
                        strTrade = tempDr["Trade"].ToString();

                        aryDr = dsResult.Tables["Tbl_Trade"].Select(String.Format("Trade_TypeName='{0}'", "初审（行业）部门审查意见表（" + tempDr["TradeTypeName"].ToString() + "）"));
                        if (aryDr != null && aryDr.Length > 0)
                        {
                            continue;
                        }
                        dsResult.Tables["Tbl_Trade"].Rows.Add("初审（行业）部门审查意见表（" + tempDr["TradeTypeName"].ToString() + "）");
                        //如果是电力等特殊行业，还要生成一张专业级的审核表
                        if (strTrade == "916" || strTrade == "917" || strTrade == "918" || strTrade == "924"
                            || strTrade == "910" || strTrade == "911" || strTrade == "912" || strTrade == "919" || strTrade == "925")
                        {
                            dsResult.Tables["Tbl_Trade"].Rows.Add("初审（行业）部门审查意见表（" + tempDr["TradeTypeName"].ToString() + "）");
                        }
                    }
                }
                // Decodes the binary corpIntro column with Encoding.Default into the text column
                // corp_Intro that the query added. Rows with a null corpIntro keep the empty
                // string.
                foreach (DataRow tempDr in dsResult.Tables["tbAptitudeBasicInfo"].Rows)
                {
                    if (tempDr["corpIntro"] != DBNull.Value)
                        tempDr["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])tempDr["corpIntro"]);
                    
                }
                return (dsResult);
            }
            catch (System.Exception tempe)
            {
                // Any exception from a fill, a missing first row, a cast or date parsing is
                // returned as its message, with a null DataSet.
                strErrMsg = tempe.Message;
                return (null);
            }

            finally
            {
                // Runs on every exit, including the successful return, and closes the adapter and
                // the connection opened by InitConnection.
                if (dsResult != null)
                    dsResult.Dispose();
                if (tempBelralinCommand != null)
                    tempBelralinCommand.Dispose();
                tempBelralinCommand = null;
                dsResult = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
    }
}
