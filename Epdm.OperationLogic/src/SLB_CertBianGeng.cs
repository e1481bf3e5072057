/*
 * Handles certificate-change applications. It loads the lookup data a change form needs, saves and
 * deletes one application with its child rows, builds print tables, and packages an application
 * for export by file or by web service. An application is a SLB_TB_CORPSQINFO row found through
 * its tbUpFile number. Most child tables point back to it through SQGUID, while aptitude-content
 * rows point to aptitude-info rows instead. Each public data method opens a connection through the
 * shared m_UserInfo, does its work and closes it in a finally block, reporting failure through its
 * return value together with an out message or a progress object. The export path calls the
 * barcode, upload and status helpers lower down, and its asynchronous network send ends in a
 * completion handler that records the send status.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Common; 
using Epdm.OperationLogic.EIReceiveService;
using Epdm.OperationLogic.BelralinService;
using Epdm.OperationLogic.wsSLBReceiveData;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// Apart from m_UserInfo the class keeps no state between calls, so one instance can serve
    /// several calls in a row. The methods share the connection, transaction, command and parameter
    /// factories, the database type, and the user and proxy settings that this object provides. The
    /// status helpers are public and are also called from inside the export method and from the
    /// completion handler. There they open and close a connection through the same m_UserInfo while
    /// the calling method's own block may still hold one open.
    /// </summary>
    public class SLB_CertBianGeng
    {
        /// <summary>
        /// Set once in the constructor. The data and service methods read it for InitConnection,
        /// CreateCommand, CreateDataAdapter, CreateParamter, DataType, UserID, FullCorpCode,
        /// ProvinceNum, ServerIP and the proxy settings.
        /// </summary>
        UserInfo m_UserInfo = null;


        public SLB_CertBianGeng()
        {
            // UserInfo.CreateInstance supplies the object. Nothing else in this class assigns the
            // field, so every method works through the object obtained here.
            m_UserInfo = UserInfo.CreateInstance();
        }



        /// <summary>
        /// Loads everything the change form needs: aptitudes, uploads, corp info, certificates,
        /// dictionaries and area departments. Returns null with strErrMsg set if the connection or
        /// any query fails.
        /// </summary>
        public DataSet SLB_CertBianGeng_ReadAptitudeDataSet(string strAptitudeKindNum, out string strErrMsg)
        {
            // Cleared first so that a successful call reports an empty message. InitConnection
            // below overwrites it when the connection cannot be opened.
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;


            // Reads every aptitude row with no filter and adds the trade, trade-bound and
            // title-level names. The bound join matches on both trade type and bound number, so a
            // bound number reused under two trades still gives one name per row. ATypeName turns
            // ATypeNum into a label: 001 approval, 002 upgrade, 004 added item, 013 renewal, 005
            // other, and any other code an empty string.
            string sql1 = @"select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum
    when '001' then '核定'
    when '002' then '升级'
    when '004' then '增项'
    when '013' then '延续'
    when '005' then '其他'
    else
            ''
     end as ATypeName
from TBAPTITUDE TBAPTITUDE
left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade
left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum
and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel ";
            // The 1=1 condition lets the kind-specific filters below be appended, each starting
            // with " and ". The left join keeps uploads that have no matching aptitude basic info,
            // and those columns come back null.
            string sql2 = @"select * from tbUpfile left join tbAptitudeBasicInfo  on tbUpfile.upfilenum=tbAptitudeBasicInfo.aptitudenum  where  1=1  and upfiletypenum=0  ";
            // Kinds 34 and 35 narrow the uploads of type 0, and kind 36 (integrated) takes the
            // uploads of type 12 in their place. Any other kind keeps every upload of type 0.
            if (strAptitudeKindNum == "34")
            {
                sql2 += " and AptitudeKindNum='001' ";
            }
            else if (strAptitudeKindNum == "35")
            {
                sql2 += " and AptitudeKindNum='002' ";
            }
            else if (strAptitudeKindNum == "36")
            {
                // The text upfiletypenum=0 occurs once in sql2, so Replace switches the upload
                // type for kind 36 without adding any AptitudeKindNum filter.
                sql2 = sql2.Replace("upfiletypenum=0", "upfiletypenum=12");

            }

            // Corp basic info with its economic type, its principal unit and the technical lead's
            // title name. The lead is matched to tbUserInfo by user name, so a TECHMAN with no
            // user row gets a null title. year() yields the founding year for the non-SQLite
            // databases.
            string sql3 = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
from tbCorpbasicinfo t1
 left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
 left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
 left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
 left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            // SQLite has no year() function, so the founding year is extracted with
            // strftime('%Y').
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sql3 = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
from tbCorpbasicinfo t1
 left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
 left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
 left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
 left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }
            // Certificates with their type and title-level names. The (1=1) condition lets the
            // kind filters below append their clauses in the same way as sql2.
            string sql4 = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel  where (1=1) ";

            // Selects the certificate types for the kind: 34 gives 200, 35 gives 300, and 36 gives
            // 801, 300 and 800. Any other kind returns all certificates.
            if (strAptitudeKindNum == "34")
            {
                sql4 += " and tbCorpCertInfo.certtypenum='200' ";
            }
            else if (strAptitudeKindNum == "35")
            {
                sql4 += " and  tbCorpCertInfo.certtypenum='300' ";
            }
            else if (strAptitudeKindNum == "36")
            {
                sql4 += " and  tbCorpCertInfo.certtypenum in ('801','300', '800')  ";

            }

            // Appended after the kind filter so that ORDER BY follows the WHERE clause. Rows come
            // back grouped by certificate type number.
            sql4 += "  order by tbCorpCertInfo.CertTypeNum ";

            // Certificate list rows with trade, bound and level names. Rows with the highest
            // IsPriTrade value come first. As in sql1, the bound join matches both bound number
            // and trade.
            string sql5 = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo
left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum
left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum   order by tbCertListInfo.IsPriTrade desc";
            string sql6 = @"select * from tbEconTypeDic order by econtypenum";
            // Loads the full area-department table. It runs only when the XML cache file for that
            // table is missing.
            string sql7 = @"select * from SLB_tb_AreaDept  order by areaid ";
            // Org dictionary, which is likewise read from the database only when its cache file is
            // missing.
            string sql8 = @"select * from SLB_tb_OrgDic  order by areanum  ";
            // The province filter is "0" plus the first two characters of FullCorpCode, so a code
            // starting "51" selects '051'. FullCorpCode must have at least two characters.
            string sql9 = @"select * from SLB_tb_AreaDept where EI_StateDic='0" + this.m_UserInfo.FullCorpCode.Substring(0, 2) + @"'  order by areaid ";
            // Dictionary of the reasons that can be given for a reissue, ordered by their ID.
            string sql10 = @"select * from SLB_tbGengHuanCauseDic  order by GengHuanCauseID ";

            // Three views of SLB_TB_APPITEM: items with Send_Other=2, items with Send_SLB=1, and
            // items with Send_Other=2 and a null Send_SLB. The third view is a subset of the
            // first, so those rows appear in both tables.
            string sql120 = @"select * from SLB_TB_APPITEM where  Send_Other=2   ";
            string sql12 = @"select * from SLB_TB_APPITEM where  Send_SLB=1  ";
            string sql13 = "select * from SLB_TB_APPITEM where  Send_Other=2   and    Send_SLB is Null        ";
            // Province dictionary. It has to be filled before the area-department cache block,
            // which looks up the user's ProvinceNum in it.
            string sql14 = @"select * from TBPROVINCEDIC     ";


            // On a failed connection the method returns null before running any query. strErrMsg
            // then holds what InitConnection reported.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            else
            {
                try
                {
                    // One command and one adapter serve every query. Each step swaps the select
                    // text and fills a new table name, so the order of the steps matters only
                    // where a later step reads a table filled earlier.
                    tempCmd = m_UserInfo.CreateCommand();
                    tempCmd.CommandText = sql1;
                    tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                    ds = new DataSet();
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "TBAPTITUDE");

                    // sql2 contains no format placeholder, so string.Format returns its text
                    // unchanged, including any kind filter added above.
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql2, strAptitudeKindNum);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbUpfile");


                    tempCmdAdp.SelectCommand.CommandText = sql3;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbCorpBasicInfo");

                    tempCmdAdp.SelectCommand.CommandText = sql4;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbCorpCertInfo");

                    tempCmdAdp.SelectCommand.CommandText = sql6;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbEconTypeDic");

                    tempCmdAdp.SelectCommand.CommandText = sql5;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbCertListInfo");


                    tempCmdAdp.SelectCommand.CommandText = sql10;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbGengHuanCauseDic");



                    tempCmdAdp.SelectCommand.CommandText = sql120;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_APPITEM_Other");

                    tempCmdAdp.SelectCommand.CommandText = sql12;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_APPITEM_SLB");

                    tempCmdAdp.SelectCommand.CommandText = sql13;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_APPITEM_OtherNotInSLB");


                    // Filled here, ahead of the cache block, because the cached-department path
                    // selects the user's province from this table.
                    tempCmdAdp.SelectCommand.CommandText = sql14;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "TBPROVINCEDIC");


                    bool blReadFile = false;
                    // Area departments and org dictionaries are cached as XML under Report beside
                    // the executable. Once a file exists the database is not queried again for
                    // that table, so deleting the file forces a reload.
                    string strReportPath = System.IO.Path.Combine(Application.StartupPath, @"Report\{0}.xml");
                    // Each entry has the form "file name:DataSet table name". The part before the
                    // colon names the XML file under Report, and the part after it is the table
                    // name used in the DataSet and in the SQL text.
                    string[] str = { "TB_AREADEPT:SLB_tb_AreaDept", "TB_ORGDIC:SLB_tb_OrgDic" };
                    string tableName = str[0].Split(':')[0];
                    string tabSQL = str[0].Split(':')[1];
                    // The file is written with its schema, which DataTable.ReadXml needs in order
                    // to rebuild the columns. A damaged or schema-less file throws, and the method
                    // then returns null through the catch.
                    if (File.Exists(string.Format(strReportPath, tableName)))
                    {
                        DataTable dt = new DataTable();
                        dt.ReadXml(string.Format(strReportPath, tableName));
                        // Renamed so that later code finds the cached table under the same name
                        // the database path would have filled.
                        dt.TableName = tabSQL;
                        if (dt != null)
                        {
                            blReadFile = true;
                            // ProvinceNum is placed into the filter text. Only the first matching
                            // TBPROVINCEDIC row is used, and it supplies PROVINCENUM for the
                            // department filter.
                            DataRow[] dr = ds.Tables["TBPROVINCEDIC"].Select("STATENUM='" + m_UserInfo.ProvinceNum + "'");

                            DataTable dt1 = new DataTable();
                            // Clone copies the columns but no rows, so dt1 starts empty with the
                            // cached schema. The empty table created on the line above is replaced
                            // and never used.
                            dt1 = dt.Clone();
                            dt1.TableName = "SLB_tb_AreaDept_All";
                            if (dr.Length > 0)
                            {
                                // Cached departments are narrowed to the user's province as "0"
                                // plus PROVINCENUM, so PROVINCENUM 51 keeps areaid '051'. With no
                                // matching province row the table stays empty.
                                string strfilter = string.Format("areaid='0{0}'", dr[0]["PROVINCENUM"]);
                                DataRow[] drs = dt.Select(strfilter);
                                foreach (DataRow dr1 in drs)
                                {
                                    DataRow tempROW = dt1.NewRow();
                                    // Copies by column name, so the clone must share the cached
                                    // table's columns. Clone gives it that schema.
                                    foreach (DataColumn dc in dr1.Table.Columns)
                                    {
                                        tempROW[dc.ColumnName] = dr1[dc.ColumnName];
                                    }
                                    dt1.Rows.Add(tempROW);
                                }
                            }
                            // Both the full cached table and the province subset go into the
                            // DataSet. The subset takes the name SLB_tb_AreaDept_All, which is
                            // also the name the database path fills.
                            ds.Tables.Add(dt);
                            ds.Tables.Add(dt1);
                        }
                        else
                        {
                            blReadFile = false;
                        }
                    }
                    // Database path: sql7 fills the full table under tabSQL, and sql9 fills the
                    // province subset. On this path the subset comes from the first two characters
                    // of FullCorpCode, while the cache path derives it from ProvinceNum through
                    // TBPROVINCEDIC.
                    if (!blReadFile)
                    {
                        tempCmdAdp.SelectCommand.CommandText = sql7;
                        m_UserInfo.DataAdapterFill(tempCmdAdp, ds, tabSQL);

                        tempCmdAdp.SelectCommand.CommandText = sql9;
                        m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tb_AreaDept_All");

                        // The Report folder is created beside the executable before the first
                        // write, so a new installation builds its cache on its first call.
                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(Application.StartupPath, @"Report")))
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, @"Report"));
                        // Only the full department table is cached. The province subset is rebuilt
                        // from it on every call.
                        ds.Tables[tabSQL].WriteXml(string.Format(strReportPath, tableName), XmlWriteMode.WriteSchema);

                    }


                    // Second entry: the org dictionary, cached in its own file and handled like
                    // the departments but with no province subset.
                    tableName = str[1].Split(':')[0];
                    tabSQL = str[1].Split(':')[1];

                    // Reset so that the result for the first table does not decide whether the org
                    // dictionary is read from disk.
                    blReadFile = false;
                    if (File.Exists(string.Format(strReportPath, tableName)))
                    {
                        DataTable dt = new DataTable();
                        dt.ReadXml(string.Format(strReportPath, tableName));
                        dt.TableName = tabSQL;
                        if (dt != null)
                        {
                            blReadFile = true;
                            ds.Tables.Add(dt);
                        }
                        else
                        {
                            blReadFile = false;
                        }
                    }
                    if (!blReadFile)
                    {
                        tempCmdAdp.SelectCommand.CommandText = sql8;
                        // Filled under the same name as tabSQL, which is the name WriteXml looks
                        // up two lines below.
                        m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tb_OrgDic");

                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(Application.StartupPath, @"Report")))
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, @"Report"));
                        ds.Tables[tabSQL].WriteXml(string.Format(strReportPath, tableName), XmlWriteMode.WriteSchema);

                    }
                    // Orgs with areatype 1 are appended as extra department choices, each under a
                    // new GUID id with areanum as the area ID.
                    DataRow[] drOrg = ds.Tables["SLB_tb_OrgDic"].Select("areatype=1");
                    if (drOrg.Length > 0)
                    {
                        foreach (DataRow dr in drOrg)
                        {
                            // Added after both caches are loaded, so these org rows are not
                            // written to a cache file and are rebuilt on each call. A new DataRow
                            // from NewRow stays detached until Rows.Add.
                            DataRow dr1 = ds.Tables["SLB_tb_AreaDept_All"].NewRow();
                            dr1["id"] = Guid.NewGuid();
                            dr1["areaid"] = dr["areanum"].ToString();
                            dr1["areadeptname"] = dr["areaname"].ToString();

                            ds.Tables["SLB_tb_AreaDept_All"].Rows.Add(dr1);
                        }
                    }

                    // The finally block runs after this return has taken the reference. The caller
                    // therefore receives the DataSet on which Dispose was then called, and nulling
                    // the local does not touch the caller's reference.
                    return ds;
                }
                catch (Exception ex)
                {
                    // A failed query, a failed cache read or write, or a missing table name ends
                    // here. The partly filled DataSet is not returned.
                    strErrMsg = ex.Message;
                    return null;
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                    if (tempCmd != null)
                        tempCmd.Dispose();
                    tempCmd = null;
                    ds = null;

                    // The adapter and the connection are closed on every exit from the try block,
                    // including the return inside it and the catch.
                    m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                    m_UserInfo.CloseConnection();
                    tempCmdAdp = null;
                }
            }
        }
        /// <summary>
        /// Loads a saved application and all its child rows for editing. When no application exists
        /// for the upload number, the GUID is "" and every table comes back empty but with its
        /// columns.
        /// </summary>
        public DataSet SLB_CertBianGeng_ReadUpdateInfoDataSet(string  strUpFileID ,  out string strErrMsg)
        {
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;


            string  strGUID = "";
            object objValue = null;

       


            // Lists the columns explicitly so the edit form receives a fixed set. The {0}
            // placeholder takes the application GUID found below.
            string sql1 = @"select AcceptClContent, date(AcceptDate) as AcceptDate , AreaID, BGContent, CeShu, CorpName, ETableCout, FirstAgree, FirstIdea, FirstManOrgName, FujianCout, JSPZID, OldCertContent, OldCertID, OldFubenCout, OrgID, Remarks, Row_GUID, SQBarCode, SQTableCount, SQType, State, ZBPZID, ZhengmingCout, Zzlx, AceeptZBCount, CorpOwnerType, UpFileNum, ZiZhiShenQingUpFileNum, EISendDest, OwnerCity from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";

            // Only SQLite gets date(AcceptDate), which strips the time part. The other databases
            // return the stored value.
            if (m_UserInfo.DataType != DatabaseType.SQLite)
            {
                sql1 = @"select AcceptClContent,AcceptDate , AreaID, BGContent, CeShu, CorpName, ETableCout, FirstAgree, FirstIdea, FirstManOrgName, FujianCout, JSPZID, OldCertContent, OldCertID, OldFubenCout, OrgID, Remarks, Row_GUID, SQBarCode, SQTableCount, SQType, State, ZBPZID, ZhengmingCout, Zzlx, AceeptZBCount, CorpOwnerType, UpFileNum, ZiZhiShenQingUpFileNum, EISendDest, OwnerCity from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            }

            // Child tables are keyed by the application GUID in their SQGUID column, so every
            // query from here on takes the same value.
            string sql2 = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
            string sql3 = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            // Content rows hang off aptitude-info rows, not off the application, so they are found
            // through the info Row_GUIDs.
            string sql4 = @"select * from SLB_tbCorpAptitudeContent where SQGUID in (select Row_Guid from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ) ";
            string sql5 = @"select * from SLB_tbDeclareContent where SQGUID='{0}' ";

            string sql6 = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";
            string sql7 = @"select * from SLB_TBZBGHSX where SQGUID='{0}' ";
            // Change items carry the matching SLB_TB_APPITEM classname under the alias name. The
            // left join keeps items whose zxid has no catalogue entry, with a null name.
            string sql8 = @"select *,SLB_TB_APPITEM.classname as name from SLB_TBBGSX left join SLB_TB_APPITEM on SLB_TBBGSX.zxid=SLB_TB_APPITEM.classid where SQGUID='{0}' ";






            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            else
            {
                try
                {
                    tempCmd = m_UserInfo.CreateCommand();


                    // The upload number is passed as a parameter. ExecuteScalar returns the first
                    // column of the first row, so when several applications share an UpFileNum
                    // only one GUID is used.
                    tempCmd.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID, -1));
                    objValue = tempCmd.ExecuteScalar();
                    tempCmd.Parameters.Clear();
                    // Null, DBNull and an empty string all count as no application, and each of
                    // them gives strGUID "".
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strGUID = objValue.ToString();
                    else
                        strGUID = "";

                    // The adapter is built from tempCmd. The first fill sets its text through
                    // tempCmd directly, and the later fills set it through SelectCommand.
                    tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                    ds = new DataSet();


                    tempCmd.CommandText = string.Format(sql1, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_CORPSQINFO");


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql2, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SBCORPBASEINFO");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql3, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeInfo");



                    // Unlike SLB_CertBianGeng_Read, this loads the content rows of every
                    // aptitude-info row of the application, through the subquery in sql4.
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql4, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeContent");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql5, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbDeclareContent");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql6, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SQFIRSTMANORG");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql7, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql8, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBBGSX");



                    // As in the loader above, the finally block disposes the DataSet after this
                    // return has captured it.
                    return ds;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return null;
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                    if (tempCmd != null)
                        tempCmd.Dispose();
                    tempCmd = null;
                    ds = null;

                    m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                    m_UserInfo.CloseConnection();
                    tempCmdAdp = null;
                }
            }
        }
        /// <summary>
        /// Saves one application in a single transaction. A new ID creates the upload record, and
        /// an existing ID deletes the old application and its children first. The rows of ds are
        /// then reinserted under new GUIDs. Returns false with strErrMsg after rolling back on any
        /// error.
        /// </summary>
        public bool SaveAptitudeUpload_CheckAptitude(ref string strID, string strUpFileName, string strUpFileTypeNum, DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction tempTransaction = null;
            BelralinCommand tempCMD = null;
            BelralinDataReader tempReader = null;
            object objValue = null;
            string strGUID = "";

            // {0}, {1}, {3} and {4} are filled by string.Format. The file name travels as
            // @UpFileName, so the value given for {2} does not appear in the text.
            string strUpFileSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";

            // The application row. It gets a new GUID on each save, so an application's Row_GUID
            // changes every time it is saved again.
            string strsql1 = @"insert into SLB_TB_CORPSQINFO(Row_GUID,SQType,Zzlx,CorpName,AceeptZBCount,OldFubenCout,ZhengmingCout,Remarks,ZiZhiShenQingUpFileNum,areaid,FirstmanOrgName,OrgID,upfilenum) 
                                                      values(@Row_GUID,@SQType,@Zzlx,@CorpName,@AceeptZBCount,@OldFubenCout,@ZhengmingCout,@Remarks,@ZiZhiShenQingUpFileNum,@areaid,@FirstmanOrgName,@OrgID,@upfilenum)";


            string strCorpBasicInfoSql = @"insert into SLB_TB_SBCORPBASEINFO(Row_GUID,SQGUID,corpname,orgid,WordPhone,Regpostcode,corpaddr,regdate,corptype,regcapital,regcapitalunit,legalMan,LegalManDuty,Unitman,UnitManDuty,YingYeID,techman,techmanprotitle,LinkMan,LinkTel,LinkPhone,LinkAddr,LinkPostCode,IsPostCert,regaddr,regprovince,regcity,RegCountry) 
                                                  values(@Row_GUID,@SQGUID,@corpname,@orgid,@WordPhone,@Regpostcode,@corpaddr,@regdate,@corptype,@regcapital,@regcapitalunit,@legalMan,@LegalManDuty,@Unitman,@UnitManDuty,@YingYeID,@techman,@techmanprotitle,@LinkMan,@LinkTel,@LinkPhone,@LinkAddr,@LinkPostCode,@IsPostCert,@regaddr,@regprovince,@regcity,@RegCountry)";

            // Copies the certificate ID, copy count, content, department and type from the form's
            // info rows. The issue and validity dates use the date parameter mode.
            string strTbCorpAptitudeInfoSql = @"insert into SLB_tbCorpAptitudeInfo(Row_GUID,SQGuid,certFBenCount,certid,Aptitudecontent,FZdate,validitydate,departmentid,zzlx) values(@Row_GUID,@SQGuid,@certFBenCount,@certid,@Aptitudecontent,@FZdate,@validitydate,@departmentid,@zzlx)";

            string strTbCorpAptitudeContentSql = @"insert into SLB_tbCorpAptitudeContent(Row_GUID,SQGuid,zzlx,tradeid,specid,levelid,Approvedate) values (@Row_GUID,@SQGuid,@zzlx,@tradeid,@specid,@levelid,@Approvedate)";

            string strDeclareContentSql = @"insert into SLB_tbDeclareContent(Row_GUID,SQGuid,zzlx,tradeid,specialityid,TitleLevelID,AptitudeContentID) values (@Row_GUID,@SQGuid,@zzlx,@tradeid,@specialityid,@TitleLevelID,@AptitudeContentID)";

            // First-level manager orgs, change items and reissue items are written with their own
            // Row_GUID and the application GUID in SQGUID.
            string strManOrgSql = "insert into SLB_TB_SQFIRSTMANORG( ManOrgID,ManOrgName,Row_GUID,SQGUID) values (@ManOrgID,@ManOrgName,@Row_GUID,@SQGUID)";
            string strGengHuanSql = "insert into SLB_TBZBGHSX( OrgID,Row_GUID,SQGUID,SXID,ZBenCount,FBenCount,GengHuanCause,BuZhengCertNum) values (@OrgID,@Row_GUID,@SQGUID,@SXID,@ZBenCount,@FBenCount,@GengHuanCause,@BuZhengCertNum)";
            string strBiaoGengSql = "insert into SLB_TBBGSX( AlteredContent,OldContent,OrgID,Row_GUID,SQGUID,ZXID) values ( @AlteredContent,@OldContent,@OrgID,@Row_GUID,@SQGUID,@ZXID)";

            string tempid = "";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();


                    // Every statement from here to the commit runs on tempCMD inside this one
                    // transaction: the max lookup, the upload-record write, the deletes and all
                    // inserts.
                    tempTransaction = m_UserInfo.BeginTransaction();
                    tempCMD.Transaction = tempTransaction;
                    // An ID of "" or "-1" means a new upload record. Its number is max(UpFileNum)
                    // + 1, taken inside the same transaction: a maximum of 7 gives 8, and an empty
                    // table gives 1.
                    if (strID == "" || strID == "-1")
                    {

                        tempCMD.CommandText = "select max(upfileNum) from tbupfile";
                        objValue = tempCMD.ExecuteScalar();
                        // int.Parse throws on a maximum that is not numeric, which rolls the
                        // transaction back and returns false.
                        if (objValue != null && objValue != DBNull.Value && objValue.ToString().Trim() != "")
                            tempid = (int.Parse(objValue.ToString()) + 1).ToString();
                        else
                            tempid = "1";

                        // SQLite stores only the date, and the other databases also store the
                        // time.
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            strUpFileSql = string.Format(strUpFileSql, tempid, strUpFileTypeNum, strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd"), m_UserInfo.UserID);
                        else
                            strUpFileSql = string.Format(strUpFileSql, tempid, strUpFileTypeNum, strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);

                        // The file name goes in as a parameter rather than into the text.
                        // Parameters.Clear then empties the command for the next statement.
                        tempCMD.CommandText = strUpFileSql;
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                        tempCMD.ExecuteNonQuery();
                        tempCMD.Parameters.Clear();


                        // Hands the new number back through the ref parameter. The caller can then
                        // reopen or resend the same record.
                        strID = tempid;
                    }
                    else
                    {
                        // Existing record: its date, user and name are refreshed. The two branches
                        // build the same text and differ only in the date format, which is
                        // date-only for SQLite.
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                        {
                            // Re-saving clears SENDSUCCESSTIME, so the record shows as unsent
                            // until it is sent again.
                            tempCMD.CommandText = string.Format(@"update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpfileName,SENDSUCCESSTIME=null where UpFileNum={0}", strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd"));
                        }
                        else
                        {
                            tempCMD.CommandText = string.Format(@"update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpfileName,SENDSUCCESSTIME=null where UpFileNum={0}", strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                        tempCMD.ExecuteNonQuery();
                        tempCMD.Parameters.Clear();


                        // The old application GUID is looked up so its rows can be deleted. With
                        // none found the deletes match nothing.
                        tempCMD.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                        objValue = tempCMD.ExecuteScalar();
                        tempCMD.Parameters.Clear();
                        if (objValue != null && objValue != DBNull.Value)
                            strGUID = objValue.ToString();
                        else
                            strGUID = "";


                        // MSSQL accepts DELETE without FROM. Access and SQLite need DELETE FROM.
                        // Any other database type keeps the previous command text.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_TB_CORPSQINFO      where Row_GUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_TB_CORPSQINFO where Row_GUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();

                        // The base-info, first-level manager org, change-item and reissue-item
                        // rows are removed by the old application GUID in SQGUID.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_TB_SBCORPBASEINFO       where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_TB_SBCORPBASEINFO  where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();

                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_TB_SQFIRSTMANORG       where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_TB_SQFIRSTMANORG  where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();


                        // Content rows are removed through this application's aptitude-info rows,
                        // so they must go before those info rows are deleted.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_tbCorpAptitudeContent      where SQGUID in (select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "')    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_tbCorpAptitudeContent where SQGUID in (select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "')";
                        tempCMD.ExecuteNonQuery();


                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_tbCorpAptitudeInfo      where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();
                        tempCMD.Parameters.Clear();

                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_tbDeclareContent      where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_tbDeclareContent where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();

                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_TBBGSX      where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_TBBGSX where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();


                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            tempCMD.CommandText = @"delete SLB_TBZBGHSX      where SQGUID='" + strGUID + "'    ";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            tempCMD.CommandText = @"delete from SLB_TBZBGHSX where SQGUID='" + strGUID + "'";
                        tempCMD.ExecuteNonQuery();


                        tempCMD.CommandText = string.Format(@"update  tbupfile set UpFileName=@UpFileName where UpFileNum ={0} ", strID);
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                        tempCMD.ExecuteNonQuery();
                        tempCMD.Parameters.Clear();


                    }



                    // One application GUID per save. Every child row inserted below links to the
                    // application through this value in SQGUID, and the old rows were already
                    // deleted under the previous GUID.
                    string tempGUID = Guid.NewGuid().ToString();
                    // Each row of the form's SLB_TB_CORPSQINFO table is inserted under the same
                    // tempGUID. When that table is empty, the children are still inserted under
                    // tempGUID but no application row carries it.
                    foreach (DataRow dr in ds.Tables["SLB_TB_CORPSQINFO"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strsql1;
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", tempGUID, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQType", dr["SQType"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Zzlx", dr["Zzlx"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@AceeptZBCount", dr["AceeptZBCount"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@OldFubenCout", dr["OldFubenCout"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ZhengmingCout", dr["ZhengmingCout"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Remarks", dr["Remarks"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ZiZhiShenQingUpFileNum", dr["ZiZhiShenQingUpFileNum"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@areaid", dr["areaid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@FirstmanOrgName", dr["FirstmanOrgName"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@OrgID", dr["OrgID"], -1));





                        // strID was replaced with the new number when it arrived as "" or "-1".
                        // The application is therefore linked to the upload record created or
                        // updated above.
                        if (strID != "-1")
                        {
                            tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                        }
                        else
                        {
                            tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", dr["upfilenum"], -1));
                        }

                        tempCMD.ExecuteNonQuery();

                    }

                    // Each corp-base row gets its own Row_GUID and is linked to the application
                    // through SQGUID.
                    foreach (DataRow dr in ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strCorpBasicInfoSql;
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", tempGUID, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@corpname", dr["corpname"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@orgid", dr["orgid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@WordPhone", dr["WordPhone"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Regpostcode", dr["Regpostcode"], -1));

                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@corpaddr", dr["corpaddr"], -1));
                        // The third argument 2 is used for every date column in this class.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regdate", dr["regdate"], 2));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@corptype", dr["corptype"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regcapital", dr["regcapital"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regcapitalunit", dr["regcapitalunit"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@legalMan", dr["legalMan"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", dr["LegalManDuty"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Unitman", dr["Unitman"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UnitManDuty", dr["UnitManDuty"], -1));

                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@YingYeID", dr["YingYeID"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@techman", dr["techman"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@techmanprotitle", dr["techmanprotitle"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LinkTel", dr["LinkTel"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LinkAddr", dr["LinkAddr"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@LinkPostCode", dr["LinkPostCode"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@IsPostCert", dr["IsPostCert"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regaddr", dr["regaddr"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regprovince", dr["regprovince"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@regcity", dr["regcity"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@RegCountry", dr["RegCountry"], -1));




                        tempCMD.ExecuteNonQuery();

                    }

                    foreach (DataRow dr in ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strManOrgSql;
                        // ToString turns a DBNull ManOrgID into an empty string, so the stored
                        // value is "" rather than a database null.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ManOrgID", dr["ManOrgID"].ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ManOrgName", dr["ManOrgName"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", tempGUID, -1));
                        tempCMD.ExecuteNonQuery();
                    }
                    foreach (DataRow dr in ds.Tables["SLB_TBBGSX"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strBiaoGengSql;
                        // AlteredContent also passes through ToString and becomes "" when null.
                        // OldContent and ZXID are passed as they are.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@AlteredContent", dr["AlteredContent"].ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@OldContent", dr["OldContent"], -1));
                        // OrgID for change items comes from the first corp-base row. When
                        // SLB_TBBGSX has rows, at least one SLB_TB_SBCORPBASEINFO row must exist,
                        // otherwise the indexer throws and the whole save rolls back.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@OrgID", ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["OrgID"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", tempGUID, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ZXID", dr["ZXID"], -1));
                        tempCMD.ExecuteNonQuery();
                    }
                    foreach (DataRow dr in ds.Tables["SLB_TBZBGHSX"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strGengHuanSql;
                        // Reissue items take OrgID from their own row, while change items take it
                        // from the first corp-base row.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@OrgID", dr["OrgID"].ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", tempGUID, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SXID", dr["SXID"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@ZBenCount", dr["ZBenCount"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@FBenCount", dr["FBenCount"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@GengHuanCause", dr["GengHuanCause"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@BuZhengCertNum", dr["BuZhengCertNum"], -1));
                        tempCMD.ExecuteNonQuery();
                    }
                    // Declared-content rows link straight to the application through SQGuid, with
                    // no intermediate info row.
                    foreach (DataRow dr in ds.Tables["SLB_tbDeclareContent"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strDeclareContentSql;
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", tempGUID, -1));


                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", dr["zzlx"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@tradeid", dr["tradeid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@specialityid", dr["specialityid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelID", dr["TitleLevelID"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContentID", dr["AptitudeContentID"], -1));



                        tempCMD.ExecuteNonQuery();
                    }


                    foreach (DataRow dr in ds.Tables["SLB_tbCorpAptitudeInfo"].Rows)
                    {
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strTbCorpAptitudeInfoSql;


                        // Each aptitude-info row gets a fresh Row_GUID. The content rows in memory
                        // that pointed at its old Row_GUID are repointed at the new one before any
                        // content row is written. The content loop at 725 relies on this order.
                        // Content rows whose SQGUID matches no info row keep their old value.
                        string tableGuid = Guid.NewGuid().ToString();
                        //指定系统编号生成UUID  然后更新资质内容表中对应的新UUID  



                        if (ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Count > 0)
                        {
                            // This loop edits the caller's DataSet in place, so after a save its
                            // content rows carry the new info Row_GUIDs. Matching compares text,
                            // so both GUIDs must have the same case and format to match.
                            for (int i = 0; i < ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Count; i++)
                            {
                                if (ds.Tables["SLB_tbCorpAptitudeContent"].Rows[i]["SQGUID"].ToString() == dr["Row_GUID"].ToString())
                                {
                                    ds.Tables["SLB_tbCorpAptitudeContent"].Rows[i]["SQGUID"] = tableGuid;
                                }
                            }

                        }


                        // The info row is written under tableGuid, the value its content rows were
                        // just repointed to.
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", tableGuid, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", tempGUID, -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@certFBenCount", dr["certFBenCount"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@certid", dr["certid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Aptitudecontent", dr["Aptitudecontent"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@FZdate", dr["FZdate"], 2));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@validitydate", dr["validitydate"], 2));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@departmentid", dr["departmentid"], -1));

                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", dr["zzlx"], -1));

                        tempCMD.ExecuteNonQuery();

                    }

                    // Must run after the aptitude-info loop. Until then the SQGuid values read
                    // here still hold the old info Row_GUIDs.
                    foreach (DataRow dr in ds.Tables["SLB_tbCorpAptitudeContent"].Rows)
                    {
                        // SQGuid here is the repointed value, which links the content row to the
                        // info row saved above. The row's own Row_GUID is new.
                        tempCMD.Parameters.Clear();
                        tempCMD.CommandText = strTbCorpAptitudeContentSql;
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString(), -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", dr["SQGuid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", dr["zzlx"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@tradeid", dr["tradeid"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SpecID", dr["SpecID"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@levelid", dr["LevelId"], -1));
                        tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Approvedate", dr["Approvedate"], 2));


                        tempCMD.ExecuteNonQuery();

                    }




                    // Deletes and inserts commit together. Any exception before this point rolls
                    // back, so the previous application stays intact.
                    tempTransaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // Rollback undoes the upload-record insert or update, the deletes, and any
                    // inserts done before the failure. The message then goes back through
                    // strErrMsg.
                    if (tempTransaction != null)
                        tempTransaction.Rollback();
                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {
                    if (tempReader != null)
                    {
                        tempReader.Close();
                        tempReader.Dispose();
                    }
                    // The transaction and the command are disposed before the connection is
                    // closed.
                    if (tempTransaction != null)
                        tempTransaction.Dispose();
                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;
                    tempTransaction = null;
                    tempReader = null;

                    m_UserInfo.CloseConnection();
                }
            }
        }
        /// <summary>
        /// Returns the application GUID for an upload number, "-1" when none exists or on error,
        /// and "" when the connection cannot open.
        /// </summary>
        public string GetGUID(string strUpFilenum, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction tempTransaction = null;
            BelralinCommand tempCMD = null;

            object objValue = null;
            string tempid = "";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return "";
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();


                    // The read runs inside a transaction that is committed straight after it, and
                    // nothing is written.
                    tempTransaction = m_UserInfo.BeginTransaction();
                    tempCMD.Transaction = tempTransaction;

                    // The upload number is placed into the text, so it must be a valid SQL value
                    // such as 12. An empty string makes invalid SQL, which is caught and returns
                    // "-1".
                    tempCMD.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=" + strUpFilenum + "   ";
                    objValue = tempCMD.ExecuteScalar();
                    // Unlike the readers, this keeps an empty-string GUID as it is rather than
                    // turning it into "-1".
                    if (objValue != null && objValue != DBNull.Value)
                        tempid = objValue.ToString();
                    else
                        tempid = "-1";




                    tempTransaction.Commit();



                    return tempid;
                }
                catch (Exception ex)
                {
                    if (tempTransaction != null)
                        tempTransaction.Rollback();
                    strErrMsg = ex.Message;
                    return "-1";

                }
                finally
                {
                    if (tempTransaction != null)
                        tempTransaction.Dispose();
                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;
                    tempTransaction = null;

                    m_UserInfo.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Returns the first UpFileNum stored for the given kind, "-1" when none exists or on
        /// error, and "" when the connection cannot open.
        /// </summary>
        public string GetUpfileNum(string strAptitudeKindNum, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction tempTransaction = null;
            BelralinCommand tempCMD = null;

            object objValue = null;
            string tempid = "";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return "";
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();


                    tempTransaction = m_UserInfo.BeginTransaction();
                    tempCMD.Transaction = tempTransaction;

                    // The kind is compared with UpFileTypeNum in the text. There is no ORDER BY,
                    // so when a kind has several uploads the database decides which one comes
                    // first.
                    tempCMD.CommandText = @"select UpFileNum from tbUpFile where UpFileTypeNum=" + strAptitudeKindNum + "   ";
                    objValue = tempCMD.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value)
                        tempid = objValue.ToString();
                    else
                        tempid = "-1";




                    tempTransaction.Commit();



                    return tempid;
                }
                catch (Exception ex)
                {
                    if (tempTransaction != null)
                        tempTransaction.Rollback();
                    strErrMsg = ex.Message;
                    return "-1";

                }
                finally
                {
                    if (tempTransaction != null)
                        tempTransaction.Dispose();
                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;
                    tempTransaction = null;

                    m_UserInfo.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Deletes an application, its child rows and its upload record in one transaction.
        /// Children go before tbUpFile, and nothing is removed unless every delete succeeds.
        /// </summary>
        public bool DeleteAptitudeUpload_CheckAptitude(string strID, string strUpFileTypeNum, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinTransaction tempTransaction = null;
            BelralinCommand tempCMD = null;
            BelralinDataReader tempReader = null;
            object objValue = null;
            string strGUID = "";



            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();




                    tempTransaction = m_UserInfo.BeginTransaction();
                    tempCMD.Transaction = tempTransaction;


                    // The application is found by upload number through a parameter, in the same
                    // way as the save path.
                    tempCMD.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                    tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    objValue = tempCMD.ExecuteScalar();
                    tempCMD.Parameters.Clear();
                    if (objValue != null && objValue != DBNull.Value)
                        strGUID = objValue.ToString();
                    else
                        strGUID = "";


                    // The deletes use the same per-database statement forms as the save path. The
                    // application row goes first, then its children.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_TB_CORPSQINFO      where Row_GUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_TB_CORPSQINFO where Row_GUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_TB_SBCORPBASEINFO       where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_TB_SBCORPBASEINFO  where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_TB_SQFIRSTMANORG       where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_TB_SQFIRSTMANORG  where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();


                    // As in the save path, content rows are removed through the aptitude-info
                    // rows under strGUID, before those info rows are deleted.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_tbCorpAptitudeContent      where SQGUID in (select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "')    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_tbCorpAptitudeContent where SQGUID in (select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "')";
                    tempCMD.ExecuteNonQuery();


                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_tbCorpAptitudeInfo      where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();
                    tempCMD.Parameters.Clear();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_tbDeclareContent      where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_tbDeclareContent where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_TBBGSX      where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_TBBGSX where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();


                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        tempCMD.CommandText = @"delete SLB_TBZBGHSX      where SQGUID='" + strGUID + "'    ";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = @"delete from SLB_TBZBGHSX where SQGUID='" + strGUID + "'";
                    tempCMD.ExecuteNonQuery();

                    // The upload record itself is removed last. strID is placed into the text, so
                    // it must be numeric text.
                    tempCMD.CommandText = string.Format(@"delete from tbUpFile where   upfilenum={0} ", strID);
                    tempCMD.ExecuteNonQuery();


                    tempTransaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    if (tempTransaction != null)
                        tempTransaction.Rollback();
                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {
                    if (tempReader != null)
                    {
                        tempReader.Close();
                        tempReader.Dispose();
                    }
                    if (tempTransaction != null)
                        tempTransaction.Dispose();
                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;
                    tempTransaction = null;
                    tempReader = null;

                    m_UserInfo.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Loads a saved application by upload number, in the same shape as the edit loader.
        /// </summary>
        public DataSet SLB_CertBianGeng_Read(string strUpFileID , out string strErrMsg)
        {
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;


          
            string strSql = "";
            string  strGUID = "";
            object objValue = null;

       


            // select * returns every stored column, unlike the fixed column list of the edit
            // loader.
            string sql1 = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";            
            string sql2 = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
            string sql3 = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            string sql4 = @"select * from SLB_tbCorpAptitudeContent where SQGUID='{0}' ";
            string sql5 = @"select * from SLB_tbDeclareContent where SQGUID='{0}' ";            
            string sql6 = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";
            string sql7 = @"select * from SLB_TBZBGHSX where SQGUID='{0}' ";
            string sql8 = @"select *,SLB_TB_APPITEM.classname as name from SLB_TBBGSX left join SLB_TB_APPITEM on SLB_TBBGSX.zxid=SLB_TB_APPITEM.classid where SQGUID='{0}' ";


            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            else
            {
                try
                {
                    tempCmd = m_UserInfo.CreateCommand();


                    tempCmd.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID, -1));
                    objValue = tempCmd.ExecuteScalar();
                    tempCmd.Parameters.Clear();
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strGUID = objValue.ToString();
                    else
                        strGUID = "";

                    tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                    ds = new DataSet();


                    tempCmd.CommandText = string.Format(sql1, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_CORPSQINFO");


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql2, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SBCORPBASEINFO");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql3, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeInfo");




                   

                    // Only the first aptitude-info row's GUID is taken. Content rows are loaded
                    // for that row alone, and an empty GUID yields an empty table.
                    tempCmd.CommandText = "select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                    objValue = tempCmd.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strSql = objValue.ToString();
                    else
                        strSql = "";
                  

                    // strSql holds the Row_GUID read above, or "", and fills the placeholder of
                    // sql4.
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql4, strSql);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeContent");

                   


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql5, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbDeclareContent");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql6, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SQFIRSTMANORG");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql7, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX");

                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql8, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBBGSX");



                    return ds;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return null;
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                    if (tempCmd != null)
                        tempCmd.Dispose();
                    tempCmd = null;
                    ds = null;

                    m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                    m_UserInfo.CloseConnection();
                    tempCmdAdp = null;
                }
            }
        }

        /// <summary>
        /// Builds print tables for the collection form. IsSend is true once the application holds a
        /// barcode, meaning it was submitted.
        /// </summary>
        public DataSet SLB_CertBianGeng_Print(string strUpFileID,string _strAptitudeKindNum ,out bool  IsSend , out string strErrMsg)
        {
            // IsSend is set only at the end, after every table is built. An exception leaves it
            // false, and the method then returns null.
            IsSend = false;
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;

           
           
            string strSql = "";
            string strGUID = "";
            object objValue = null;


            string sql1 = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            
            // The empty 'date' column is filled below with the registration date in Chinese
            // year-month-day form.
            string sql2 = @"select t1.*,'' as date,t2.ECONTYPENAME,t3.PRINCIPALUNITNAME  from SLB_TB_SBCORPBASEINFO t1
    left join TBECONTYPEDIC t2  on t1.CorpType =t2.ECONTYPENUM
    left join TBPRINCIPALUNITDIC t3 on t1.RegCapitalUnit =t3.PRINCIPALUNITNUM  where SQGUID='{0}'    ";

            // Only rows with department 1 are printed, in descending zzlx order.
            string sql3 = @"select * from SLB_tbCorpAptitudeInfo where departmentid=1 and  SQGUID='{0}' order by zzlx desc ";


            // The 0<>0 condition returns no rows, which gives an empty table with the four print
            // columns. For kind 36 a single row is added to it later.
            string sql4 = @"select '' as zhengben,'' as fuben,'' as certcode,'' as content from SLB_tbCorpAptitudeInfo where  0<>0 ";
       
            string sql5 = @"select * from SLB_tbCorpAptitudeContent where SQGUID='{0}' ";

            
            string sql7 = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";


            string sql15 = @"select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
from tbCorpbasicinfo t1
 left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
 left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
 left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
 left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                sql15 = @"select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
from tbCorpbasicinfo t1
 left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
 left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
 left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
 left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }


            // SXID 8, 9 and 10 select the three reissue categories, each printed in its own table
            // with a tick when present.
            string sql16 = @"select *,'' as biaozhi   from SLB_TBZBGHSX where sxid=8 and  SQGUID='{0}' ";

            string sql17 = @"select *,'' as biaozhi   from SLB_TBZBGHSX where  sxid=9 and  SQGUID='{0}' ";

            string sql18 = @"select *,'' as biaozhi   from SLB_TBZBGHSX where sxid=10 and  SQGUID='{0}' ";
            //变更
            string sql19 = @"select *,SLB_TB_APPITEM.classname as name from SLB_TBBGSX left join SLB_TB_APPITEM on SLB_TBBGSX.zxid=SLB_TB_APPITEM.classid where    SQGUID='{0}' ";
            

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            else
            {
                try
                {
                    tempCmd = m_UserInfo.CreateCommand();


                    tempCmd.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID, -1));
                    objValue = tempCmd.ExecuteScalar();
                    tempCmd.Parameters.Clear();
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strGUID = objValue.ToString();
                    else
                        strGUID = "";



                    tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                    ds = new DataSet();

                    tempCmd.CommandText = string.Format(sql1, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_CORPSQINFO");


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql2, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SBCORPBASEINFO");


                    // Filled before the title and certificate steps so that the integrated branch
                    // below can add its single row to a table that already has the four print
                    // columns.
                    tempCmdAdp.SelectCommand.CommandText = sql4;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeInfo_YiTiHua_Depart");


                    foreach (DataRow dr in ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows)
                    {
                        // The cast needs RegDate to arrive as DateTime. A non-null value of
                        // another type throws, and the method returns null. The printed form is a
                        // four-digit year, 年, a two-digit month, 月, a two-digit day and 日.
                        if (dr["RegDate"] != DBNull.Value)
                            dr["date"] = ((DateTime)dr["RegDate"]).ToString("yyyy年MM月dd日");
                    }





                    string strTitle = "";

                    // The form title follows the kind: 34 is survey, 35 is design, 36 is
                    // integrated. Any other kind prints an empty title.
                    if (_strAptitudeKindNum == "34")
                    {
                        strTitle = "建设工程企业资质变更受理信息采集表（勘察）";
                    }
                    else if (_strAptitudeKindNum == "35")
                    {
                        strTitle = "建设工程企业资质变更受理信息采集表（设计）";
                    }
                    else if (_strAptitudeKindNum == "36")
                    {
                        strTitle = "建设工程企业资质变更受理信息采集表（一体化）";
                    }

                    // The column is added if missing so that an empty result still has it. Only
                    // the first row gets the title.
                    if (!ds.Tables["SLB_TB_CORPSQINFO"].Columns.Contains("HeaderName")) ds.Tables["SLB_TB_CORPSQINFO"].Columns.Add("HeaderName", typeof(string));
                    if (ds.Tables["SLB_TB_CORPSQINFO"].Rows.Count > 0)
                    {
                        ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["HeaderName"] = strTitle;
                    }




                    // Only department 1 rows reach the print tables, so CertName and the kind 36
                    // content below are built from those rows alone.
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql3, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeInfo");


                    // Columns.Add throws when the table already has a CertName column, so the
                    // query must not return one.
                    ds.Tables["SLB_tbCorpAptitudeInfo"].Columns.Add("CertName", typeof(string));

                    if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count > 0)
                    {
                        // CertName is set on the first row only, which comes first in the
                        // descending zzlx order of sql3.
                        string tempCertType = ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[0]["CertID"].ToString();
                        string tempBianMa = "";
                        // The approval body is read from CertID. When the second character is "W",
                        // the third character is the code, otherwise the second is. "1" labels the
                        // certificate as ministry-approved, and anything else as local. A CertID
                        // shorter than two characters, or shorter than three when the second is
                        // "W", throws.
                        if (tempCertType.Substring(1, 1) == "W")
                            tempBianMa = tempCertType.Substring(2, 1);
                        else
                            tempBianMa = tempCertType.Substring(1, 1);

                        if (tempBianMa == "1")
                            ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[0]["CertName"] = "住房和城乡建设部审批的资质";
                        else
                            ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[0]["CertName"] = "地方建设主管部门审批的资质";
                    }

                    // Kind 36 builds a single summary row in the integrated table. Other kinds put
                    // a count on the first certificate row instead.
                    if (_strAptitudeKindNum == "36")
                    {
                       
                        if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count > 0)
                        {

                            string yitihuacontent = "";

                            // The summary row is added before its values are set, so it is printed
                            // even when no zzlx 13 row exists. Its original, copy and code fields
                            // then stay empty.
                            DataRow drYiTiHua = ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].NewRow();
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows.Add(drYiTiHua);

                            // For integrated certificates, the zzlx 13 row supplies one original,
                            // its copy count and its certificate code.
                            DataRow[] drResultYiTiHua = ds.Tables["SLB_tbCorpAptitudeInfo"].Select("zzlx=13");
                            if (drResultYiTiHua.Length > 0)
                            {

                                ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["zhengben"] = 1;
                                ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["fuben"] = drResultYiTiHua[0]["CertFBenCount"].ToString();
                                ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["certcode"] = drResultYiTiHua[0]["CertID"].ToString();
                            }


                            // The lines follow the order of the query. Two rows, zzlx 13 with
                            // content A and zzlx 2 with content B, give 一体化：A, CRLF, 设计：B and
                            // CRLF.
                            for (int i = 0; i < ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count; i++)
                            {
                                string typename = "";
                                // Each line is labelled by type: 13 is integrated, 2 is design,
                                // and anything else is construction. The lines are joined with
                                // CRLF.
                                if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[i]["zzlx"].ToString() == "13")
                                {
                                    typename = "一体化：";
                                }
                                else if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[i]["zzlx"].ToString() == "2")
                                {
                                    typename = "设计：";
                                }

                                else
                                {
                                    typename = "施工：";

                                }

                                yitihuacontent = yitihuacontent + typename + ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[i]["AptitudeContent"].ToString() + "\r\n";
                            }



                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["content"] = yitihuacontent;
                        }
                    }
                    else
                    {

                        if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count > 0)
                        {

                            if (!ds.Tables["SLB_tbCorpAptitudeInfo"].Columns.Contains("count"))
                            {
                                ds.Tables["SLB_tbCorpAptitudeInfo"].Columns.Add("count", typeof(string));
                            }
                            // Non-integrated forms print a count of 1 on the first certificate
                            // row.
                            ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[0]["count"] = 1;
                        }

                    }




                    // As in the edit loader, content rows are taken for the first aptitude-info
                    // row only.
                    tempCmd.CommandText = "select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                    objValue = tempCmd.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strSql = objValue.ToString();
                    else
                        strSql = "";

                    // Content rows are filled through strSql, which holds the first info row's
                    // GUID, or "" when there is none.
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql5, strSql);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeContent");


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql7, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SQFIRSTMANORG");


                    // Every row of tbCorpbasicinfo is read, because the query has no filter. The
                    // print uses whatever corp rows are stored.
                    tempCmdAdp.SelectCommand.CommandText = sql15;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "tbCorpbasicinfo");


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql19, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBBGSX");
                    // A tick marks the change box when at least one change item exists.
                    if (!ds.Tables["SLB_TB_CORPSQINFO"].Columns.Contains("BianGengBiaoZhi")) ds.Tables["SLB_TB_CORPSQINFO"].Columns.Add("BianGengBiaoZhi", typeof(string));
                    // Writing the tick needs Rows[0] of SLB_TB_CORPSQINFO. When change items exist
                    // but no application row does, the indexer throws and the method returns null.
                    if (ds.Tables["SLB_TBBGSX"].Rows.Count > 0)
                    {
                        ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["BianGengBiaoZhi"] = "√";
                    }



                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql16, strGUID);
                    // SXID 8 rows fill a table of their own, and the tick goes on its first row
                    // only.
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX_GengHuan");

                    if (ds.Tables["SLB_TBZBGHSX_GengHuan"].Rows.Count > 0)
                    {
                        ds.Tables["SLB_TBZBGHSX_GengHuan"].Rows[0]["biaozhi"] = "√";
                    }


                    //补正
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql17, strGUID);
                    // Reissue-correction rows, SXID 9.
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX_BuZheng");

                    if (ds.Tables["SLB_TBZBGHSX_BuZheng"].Rows.Count > 0)
                    {
                        ds.Tables["SLB_TBZBGHSX_BuZheng"].Rows[0]["biaozhi"] = "√";
                    }


                    //附本
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql18, strGUID);
                    // Copy-reissue rows, SXID 10.
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX_FuBen");

                    if (ds.Tables["SLB_TBZBGHSX_FuBen"].Rows.Count > 0)
                    {
                        ds.Tables["SLB_TBZBGHSX_FuBen"].Rows[0]["biaozhi"] = "√";
                    }

                    // A stored barcode means the application was submitted, and that sets IsSend.
                    tempCmdAdp.SelectCommand.CommandText = string.Format("select SQbarcode from SLB_TB_CORPSQINFO where UpFileNum ={0}", strUpFileID);

                    objValue = tempCmdAdp.SelectCommand.ExecuteScalar();
                
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        IsSend = true;

                    return ds;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return null;
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                    if (tempCmd != null)
                        tempCmd.Dispose();
                    tempCmd = null;
                    ds = null;

                    m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                    m_UserInfo.CloseConnection();
                    tempCmdAdp = null;
                }
            }
        }

       

        /// <summary>
        /// 资质证书变更
        /// </summary>
        public bool ReadAptitudeDataSetFor_Upload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, string strOwnerCity, int nSendDest, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // Exports one application. iSendType 0 writes to strDestDir, and any other value sends
            // over the network. nSendDest 0 uses the DataPackage form, and other values use an
            // encrypted file or the asynchronous service. strDestDir is joined to the file name
            // with no separator, so it must end with one. Progress and errors go to
            // tempQEIDownLoadDataState, and the bool tells whether the chosen path finished, or,
            // for the asynchronous send, whether it started.
            string tempMsgCode = "";
            string tempCorpName = "";
            string tempCSSCode = "";
            string tempCorpCode = "";
            string tempZZLX = "";
            string tempSQSX = "";
            string tempZipFileName = "";
            string tempAreaid = "";
            DataSet ds = null;
            BelralinCommand tempCmd = null;
            BelralinDataAdapter tempCmdAdp = null;
            byte[] SendDataBuff = null;

            object objValue = null;
            string strGUID = "";
            string tempXml = "";
            // The comma join has no condition, so each application row is paired with every
            // tbCorpBasicInfo row. With one corp row this gives one row carrying FullCorpCode, and
            // with two it gives the application twice.
            string sql1 = @"select t1.*,t2.FullCorpCode from SLB_TB_CORPSQINFO t1,tbCorpBasicInfo t2 where t1.Row_GUID='{0}' ";
            string sql2 = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
            string sql3 = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            // AptitudeContentID joins codes from the dictionaries. With no bound it is trade +
            // "0000" + level, so trade "01" and level "3" give "0100003". With a bound it is bound
            // + "00" + level. SpecID is the bound, or trade + "00" when there is none.
            string sql4 = @"select t1.Row_GUID, t1.SQGUID,  
case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum+'0000'+t4.CertLevelID 
     else  t3.SLB_TBTradeBoundNum+'00'+t4.CertLevelID 
  end  as   AptitudeContentID,
t1.ZZLX,
t2.SLB_TBTradeTypeNum as   TradeID,  
case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum+'00' 
     else  t3.SLB_TBTradeBoundNum 
  end  as SpecID,t4.CertLevelID as  LevelID,

t1.ApproveDate from SLB_tbCorpAptitudeContent
     t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum

 left join tbTradeTypeBoundDic t3 on
 t3.TradeBoundNum= t1.SpecID

 and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum 
 



         where    
 SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {

                // The SQLite form uses || for concatenation. Its padding differs from the other
                // form: trade + "00" + level, or bound + level with no padding. Trade "01" and
                // level "3" give "01003" here.
                sql4 = @"select t1.Row_GUID, t1.SQGUID,  
case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum || '00' || t4.CertLevelID 
     else  t3.SLB_TBTradeBoundNum || t4.CertLevelID 
  end  as   AptitudeContentID,
t1.ZZLX,
t2.SLB_TBTradeTypeNum as   TradeID,  
case when   t3.SLB_TBTradeBoundNum is null then  t2.SLB_TBTradeTypeNum || '00' 
     else  t3.SLB_TBTradeBoundNum 
  end  as SpecID,t4.CertLevelID as  LevelID,

t1.ApproveDate from SLB_tbCorpAptitudeContent
     t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum

 left join tbTradeTypeBoundDic t3 on
 t3.TradeBoundNum= t1.SpecID

 and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum 
         where    
 SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";
            }






            // Full area-department table, read only when the cache file is missing. Its
            // AREADEPTNAME and areadeptid columns drive the org ID mapping below.
            string sql5 = @"select * from SLB_TB_AREADEPT       ";
            string sql6 = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";
            string sql7 = @"select * from SLB_TBBGSX where SQGUID='{0}' ";
            string sql8 = @"select * from SLB_TBZBGHSX where SQGUID='{0}' ";


            
            string sql13 = "select * from SLB_TB_APPITEM where  Send_Other=2   and    Send_SLB is Null        ";




            // Progress text goes to the state object, and each message ends with CRLF.
            tempQEIDownLoadDataState.SetDUpdateText("读取资质证书变更数据...\r\n");

            // A failed connection reports InitConnection's message through the state object and
            // returns false.
            if (!m_UserInfo.InitConnection(out tempMsgCode))
            {

                tempQEIDownLoadDataState.SetDUpdateText(tempMsgCode + "\r\n");
                return false;
            }
            else
            {
                try
                {
                    tempCmd = m_UserInfo.CreateCommand();
                    tempCmd.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                    tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                    objValue = tempCmd.ExecuteScalar();
                    tempCmd.Parameters.Clear();
                    if (objValue != null && objValue != DBNull.Value && objValue.ToString() != "")
                        strGUID = objValue.ToString();
                    else
                        strGUID = "";

                    // nSendDest 0 leaves the send destination as stored. Any other value is
                    // written to EISendDest, and only the value 1 also records OwnerCity.
                    if (nSendDest != 0)
                    {
                        string tempvalue = "";
                         tempvalue = "Update SLB_TB_CORPSQINFO   set EISendDest=" + nSendDest.ToString();
                        if (nSendDest == 1)
                        {
                            tempvalue += ",OwnerCity=@OwnerCity";
                            // The parameter is added before CommandText is set, which works
                            // because parameters are matched by name when the command runs.
                            tempCmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        }
                        // strUpFileNum is placed into the text, so it must be numeric text. This
                        // update runs before the reads below, so the exported application row
                        // already carries the new EISendDest and OwnerCity.
                        tempvalue += "" + " where UpFileNum=" + strUpFileNum;
                        tempCmd.CommandText = tempvalue;
                        tempCmd.ExecuteNonQuery();
                        tempCmd.Parameters.Clear();
                    }
                   
                    tempCmdAdp = m_UserInfo.CreateDataAdapter(tempCmd);
                    ds = new DataSet();


                    tempCmd.CommandText = string.Format(sql1, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_CORPSQINFO");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql2, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SBCORPBASEINFO");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql3, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeInfo");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql4, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_tbCorpAptitudeContent");

                    bool blReadFile = false;
                    string strReportPath = System.IO.Path.Combine(Application.StartupPath, @"Report\{0}.xml");
                    // Uses the same TB_AREADEPT.xml cache file as the form loader, so a file
                    // written by either method serves both.
                    string[] str = { "TB_AREADEPT:SLB_tb_AreaDept" };
                    string tableName = str[0].Split(':')[0];
                    string tabSQL = str[0].Split(':')[1];
                    if (File.Exists(string.Format(strReportPath, tableName)))
                    {
                        DataTable dt = new DataTable();
                        dt.ReadXml(string.Format(strReportPath, tableName));
                        dt.TableName = tabSQL;
                        if (dt != null)
                        {
                            blReadFile = true;
                            ds.Tables.Add(dt);
                        }
                        else
                        {
                            blReadFile = false;
                        }

                    }
                    if (!blReadFile)
                    {
                        tempCmdAdp.SelectCommand.CommandText = sql5;
                        m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_AREADEPT");

                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(Application.StartupPath, @"Report")))
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, @"Report"));
                        // Filled as "SLB_TB_AREADEPT" but read as "SLB_tb_AreaDept". DataSet table
                        // lookup ignores case when only one table matches, so both names reach the
                        // same table.
                        ds.Tables["SLB_tb_AreaDept"].WriteXml(string.Format(strReportPath, tableName), XmlWriteMode.WriteSchema);

                    }


                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql6, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TB_SQFIRSTMANORG");

                    if (ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows.Count > 0)
                    {
                        // Matches on the name "SLB_TB_AREADEPT", which resolves case-insensitively
                        // to either the cached table or the table filled from the database.
                        for (int i = 0; i < ds.Tables["SLB_TB_AREADEPT"].Rows.Count; i++)
                        {
                            // Replaces the first-level manager org ID with the area-department ID
                            // whose name equals ManOrgName. When several names match, the last one
                            // wins. With no match the stored ID is kept.
                            if (ds.Tables["SLB_TB_AREADEPT"].Rows[i]["AREADEPTNAME"].ToString() == ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgName"].ToString())
                            {
                                ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgID"] = ds.Tables["SLB_TB_AREADEPT"].Rows[i]["areadeptid"].ToString();
                            }
                        }
                    }



                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql7, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBBGSX");
                    tempCmdAdp.SelectCommand.CommandText = string.Format(sql8, strGUID);
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_TBZBGHSX");



                    tempCmdAdp.SelectCommand.CommandText = sql13;
                    m_UserInfo.DataAdapterFill(tempCmdAdp, ds, "SLB_APPITEM_OtherNotInSLB");

                    // Packages saved for nSendDest 0 may not include change items that are flagged
                    // for other offices only (Send_Other=2 with Send_SLB null). The first such
                    // item stops the export.
                    if (nSendDest == 0)
                    {
                        
                        if (ds.Tables["SLB_TBBGSX"].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables["SLB_TBBGSX"].Rows.Count; i++)
                            {
                                for (int j = 0; j < ds.Tables["SLB_APPITEM_OtherNotInSLB"].Rows.Count; j++)
                                {
                                    // Each change item is checked against each restricted item by
                                    // comparing zxid with classid as text.
                                    if (ds.Tables["SLB_TBBGSX"].Rows[i]["zxid"].ToString() == ds.Tables["SLB_APPITEM_OtherNotInSLB"].Rows[j]["classid"].ToString())
                                    {
                                        // Tells the user that when reporting to the ministry, the
                                        // change must use the items meant for the ministry's
                                        // acceptance office.
                                        tempQEIDownLoadDataState.SetDUpdateText(" 上报到[住房和城乡建设部]时，变更应该选择[变更到住房城乡建设部受理办]的事项！\r\n");
                                        return false;

                                    }
                                }
                            }

                        }

                    }

                    // workType and czzType become the Chinese labels in the file name. Both stay
                    // empty when the application table has no row, and the indexers further down
                    // then throw.
                    string workType = "";
                    string czzType="";
                    if (ds.Tables["SLB_TB_CORPSQINFO"].Rows.Count > 0)
                    {
                        // SQType 20 is an application and 30 is a change. zzlx 1 is survey, 2 is
                        // design and 13 is integrated. Other values leave the labels empty in the
                        // file name.
                        if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString() == "20")
                        {
                            workType = "申请";
                        }
                        else if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString() == "30")
                        {
                            workType = "变更";
                        }

                        if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "1")
                        {
                            czzType = "勘察";
                        }
                        else if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "2")
                        {
                            czzType = "设计";
                        }
                        else if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "13")
                        {
                            czzType = "一体化";
                        }
                    }




                    // Needs at least one corp-base row and one application row. When either is
                    // missing the indexer throws, and the outer catch reports the message.
                    tempCorpName = ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["corpname"].ToString();
                    tempCorpCode = ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["orgid"].ToString();
                    // Hyphens are removed from the organization code before it is sent, so
                    // "1234-5" becomes "12345".
                    tempCorpCode = tempCorpCode.Replace("-", "");
                    tempCSSCode = tempCorpCode;
                    // SQType, AreaID and zzlx come from the first application row. They fill the
                    // package header, and AreaID also picks the barcode area.
                    tempSQSX = ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString();
                    tempAreaid = ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AreaID"].ToString();
                    tempZZLX = ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString();
                    string tempBarcode = "";

                    // iSendType 0 writes a file. The barcode is cleared and the acceptance date
                    // set to today. Any other value submits over the network and needs a barcode
                    // first.
                    if (iSendType == 0)
                    {
                        // These edits change only the DataSet being packaged. On the file path the
                        // stored application row is not updated.
                        ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = DBNull.Value;
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                        else
                            ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now;

                    }
                    else
                    {
                        // A barcode is issued per area, so the first-review department must be
                        // chosen before any network send. Convert.ToInt32 throws if AreaID is not
                        // numeric.
                        if (string.IsNullOrEmpty(tempAreaid))
                        {
                            tempQEIDownLoadDataState.SetDUpdateText(" 请选择初审部门！\r\n");
                            return false;
                        }
                        int Version;


                        tempBarcode = "";
                        // The barcode comes back as the return value. Note that the out parameter
                        // receives the service's message. A null or empty return means no barcode
                        // was issued.
                        tempMsgCode = GetBarCode(Convert.ToInt32(tempAreaid), out tempBarcode, out   Version);






                        // tempMsgCode holds the returned barcode at this point, so an empty value
                        // means no barcode was issued.
                        if (string.IsNullOrEmpty(tempMsgCode))
                        {
                            tempQEIDownLoadDataState.SetDUpdateText(" 获取条形码失败，可能网络出错，稍候再试，如果还不能上报，请保存上报文件，使用U盘或光盘上报！！\r\n");
                            return false;
                        }

                        // A barcode already stored on the application is kept, and the freshly
                        // issued one is used only when none exists.
                        if (ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString() == "")
                        {
                            ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = tempMsgCode;
                        }
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                        else
                            ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now;
                    }
                    // File packages are named CorpName_work_kind_yyyyMMddHHmmss.slb. The other
                    // form is CorpName{FullCorpCode}_work_kind_[QM] followed by yyMMdd and the
                    // UpFileNum, with ".epk" at the end. UpFileNum 12 ends the name in the six
                    // date digits, then "12.epk".
                    if (nSendDest == 0)
                        tempZipFileName = tempCorpName + "_" + workType + "_" + czzType  + "_" + string.Format("{0}.slb", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    else
                        tempZipFileName = tempCorpName + "{" + this.m_UserInfo.FullCorpCode + "}_" + workType + "_" + czzType +"_[QM]"+ string.Format("{0}.epk", DateTime.Now.ToString("yyMMdd") + strUpFileNum);

                    tempQEIDownLoadDataState.SetDUpdateText("读取资质证书变更数据成功！\r\n");
                    tempQEIDownLoadDataState.SetDUpdateText("正在封包资质证书变更数据...\r\n");

                    // Encrypts while the tables still carry their "SLB_" names. The nSendDest == 0
                    // branches rename tables only after this and never use this buffer. A null
                    // buffer aborts with the encryptor's message.
                    SendDataBuff = EncryptSymmetricDS(ds, out tempMsgCode);
                    if (SendDataBuff == null)
                    {
                        tempQEIDownLoadDataState.SetDUpdateText(tempMsgCode + "\r\n");
                        return false;
                    }
                    tempQEIDownLoadDataState.SetDUpdateText("封包资质证书变更数据成功！\r\n");
                    if (iSendType == 0)
                    {



                        if (nSendDest == 0)
                        {
                            foreach (DataTable dt in ds.Tables)
                            {
                                // Strips the first four characters of every table name, so
                                // "SLB_TBBGSX" is packaged as "TBBGSX". Every table in the set
                                // must therefore carry a four-character prefix. A name shorter
                                // than four characters throws here and ends the export.
                                dt.TableName = dt.TableName.Substring(4);
                            }



                            // The DataPackage carries the header items plus the renamed tables.
                            // SaveToXml writes them to strDestDir plus the .slb name, and
                            // SendDataBuff is not used on this branch.
                            DataPackage dpg = new DataPackage();
                            dpg.SetItemValue("CorpName", tempCorpName);
                            dpg.SetItemValue("CorpCode", tempCSSCode);
                            dpg.SetItemValue("ZZLX", tempZZLX);
                            dpg.SetItemValue("SQSX", tempSQSX);
                            dpg.SetItemValue("Ver", Ver.V.ToString());  

                            dpg.SetItemValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd"));

                            dpg.SetDetailData(ds);
                            // This branch returns without calling
                            // SaveAptitudeDataSetForUploadStatus, so tbUpFile keeps its send
                            // fields. The encrypted-file branch below does stamp them.
                            dpg.SaveToXml(strDestDir + tempZipFileName);


                            tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质证书变更数据成功保存为：{0}！\r\n", strDestDir + tempZipFileName));
                            return true;
                        }




                        // Encrypts the unchanged set again for the disk file. The nSendDest 0
                        // branch, which renames tables, has already returned at this point.
                        SendDataBuff = EncryptSymmetricDS(ds, out tempMsgCode);

                        // FileMode.Create replaces an existing file of the same name. The .epk
                        // name carries only yyMMdd plus UpFileNum after the fixed parts, so two
                        // exports of record 12 on one day write to the same file name.
                        FileStream objFileStream = new FileStream(strDestDir + tempZipFileName, FileMode.Create, FileAccess.Write);
                        objFileStream.Write(SendDataBuff, 0, SendDataBuff.Length);
                        objFileStream.Flush();
                        objFileStream.Close();
                        objFileStream.Dispose();

                        // The upload record is marked as sent by disk only after the file is fully
                        // written.
                        bool intSave = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out tempMsgCode);
                        if (!intSave)
                        {
                            tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + tempMsgCode + "\r\n");
                            return false;
                        }

                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质证书变更数据成功保存为：{0}！\r\n", strDestDir + tempZipFileName));
                        return true;

                    }
                    else
                    {


                        if (nSendDest == 0)
                        {



                            // Network send for nSendDest 0. The header mirrors the file package,
                            // and the barcode is the one placed on the application row above.
                            DataPackage dpg = new DataPackage();
                            dpg.SetItemValue("CorpName", tempCorpName);
                            dpg.SetItemValue("CorpCode", tempCSSCode);
                            dpg.SetItemValue("ZZLX", tempZZLX);
                            dpg.SetItemValue("SQSX", tempSQSX);
                            dpg.SetItemValue("Ver", Ver.V.ToString());  

                            dpg.SetItemValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd"));
                            string tempBarCode = ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString();
                            foreach (DataTable dt in ds.Tables)
                            {
                                // Same four-character prefix strip as the file branch. The barcode
                                // is read at 1830, before the strip, because afterwards
                                // "SLB_TB_CORPSQINFO" no longer exists under that name.
                                dt.TableName = dt.TableName.Substring(4);
                            }
                            dpg.SetDetailData(ds);
                            tempXml = dpg.ToXml();

                            // The XML is built after the tables are renamed, so the receiving
                            // service sees the names without the prefix.
                            bool blSend = UpLoad( ds,tempBarCode, tempCorpName, tempCorpCode, tempXml, tempZZLX, tempSQSX, out tempMsgCode);
                            if (!blSend)
                            {
                                tempQEIDownLoadDataState.SetDUpdateText("上报资质证书变更数据发送状态时报错：" + tempMsgCode + "\r\n");
                                return false;
                            }

                            tempQEIDownLoadDataState.SetDUpdateText(string.Format("上报资质证书变更数据发送成功：{0}！\r\n", strDestDir + tempZipFileName));



                            // SQLite keeps dates as date-only text, while the other databases take
                            // a full timestamp.
                            string strAcceptDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            if (m_UserInfo.DataType == DatabaseType.SQLite)
                                strAcceptDate = DateTime.Now.ToString("yyyy-MM-dd");
                            // Stores the barcode and acceptance date on the application. Its
                            // result is not checked, and tempMsgCode is overwritten by the next
                            // call.
                            blSend = SaveAptitudeDataSetForUploadStatus_SLB(tempBarCode, strAcceptDate, strGUID, out tempMsgCode);

                            // Marks the upload record as sent over the network after the service
                            // accepted the data. A failure here is reported even though the data
                            // already went out.
                            bool intSave = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "网络发送", out tempMsgCode);
                            if (!intSave)
                            {
                                tempQEIDownLoadDataState.SetDUpdateText("上报错误：" + tempMsgCode + "\r\n");
                                return false;
                            }

                            tempQEIDownLoadDataState.SetDUpdateText(string.Format("上报成功：{0}！\r\n", strDestDir + tempZipFileName));

                            return true;
                        }


                        // The completion handler reads PrjNum to mark the upload record as sent,
                        // so it has to be set before the async call starts.
                        tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                        EIReceiveService.EIReceiveService tempEIReceiveService = null;
                        // ServerIP is used as the service URL as it stands, and the client also
                        // gets the user's proxy settings.
                        GetEIReceiveService(this.m_UserInfo.ServerIP , out tempEIReceiveService);

                        try
                        {
                            string tempUserName = "ZW_SERVICE_USER";
                            // This service's password is sent as the Base64 of its
                            // Encoding.Default bytes, which depend on the system code page. The
                            // acceptance-office calls below use base64encode instead.
                            string tempPwd = System.Convert.ToBase64String(Encoding.Default.GetBytes("ZW_SERVICE_PASSWORD"));
                            // GetXml gives the data without a schema. Here the tables keep their
                            // SLB_ names, because the renaming happens only on the nSendDest 0
                            // branches.
                            string strXml = ds.GetXml();
                            try
                            {
                                // The handler is attached to this call's own service object, and
                                // it disposes that object when the call ends.
                                tempEIReceiveService.UpLoadSLBDataCompleted += new EIReceiveService.UpLoadSLBDataCompletedEventHandler(tempEIReceiveService_UpLoadSLBDataCompleted);
                                // Starts an asynchronous call and returns true before the server
                                // answers. The real outcome is reported through
                                // tempQEIDownLoadDataState in the completion handler, which also
                                // records the send status.
                                tempEIReceiveService.UpLoadSLBDataAsync(tempUserName, tempPwd, this.m_UserInfo.FullCorpCode, ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString(),   strXml, tempQEIDownLoadDataState);
                                // Falls back to today's date when AcceptDate is null.
                                string strAcceptDate = ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] != DBNull.Value ? ((DateTime)(ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"])).ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");
                                // The barcode and acceptance date are saved before the server
                                // answers, so they stay on the application even if the send later
                                // fails.
                                bool blSend = SaveAptitudeDataSetForUploadStatus_SLB(ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString(), strAcceptDate, strGUID, out tempMsgCode);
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
                        catch (Exception)
                        {
                            tempEIReceiveService.Dispose();
                            tempEIReceiveService = null;
                            tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                            return false;
                        }

                    }

                }
                catch (Exception strErrMsg)
                {
                    // The caught exception is named strErrMsg. Its message goes to the state
                    // object, and this covers the missing-row indexer failures noted above.
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg.Message + "\r\n");
                    return false;
                }
                finally
                {
                    // The XML string handed to the asynchronous call was built before this point,
                    // so disposing the DataSet here does not change what is sent.
                    if (ds != null)
                        ds.Dispose();
                    if (tempCmd != null)
                        tempCmd.Dispose();
                    tempCmd = null;
                    ds = null;

                    m_UserInfo.CloseDbDataAdapter(tempCmdAdp);
                    m_UserInfo.CloseConnection();
                    tempCmdAdp = null;
                }
            }
        }


        /// <summary>
        /// Builds the receiving service client for the given URL, with a 60-second timeout and the
        /// user's proxy settings.
        /// </summary>
        private void GetEIReceiveService(string ServerIP, out EIReceiveService.EIReceiveService tempEIReceiveService)
        {
            // Returned through an out parameter. The caller owns the new client, and on the export
            // path the completion handler or a catch block disposes it.
            tempEIReceiveService = new EIReceiveService.EIReceiveService();
            tempEIReceiveService.Url = ServerIP;
            // Timeout is in milliseconds: 60000 is 60 seconds.
            tempEIReceiveService.Timeout = 60000;
            // A ProxyUrl of "" means the client connects directly, with no proxy.
            if (m_UserInfo.ProxyUrl != "")
            {
                // The second argument bypasses the proxy for local addresses. Credentials are
                // attached only when a proxy user name is configured.
                tempEIReceiveService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempEIReceiveService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);


            }
        }
        /// <summary>
        /// 资质证书变更异步回调
        /// </summary>
        private void tempEIReceiveService_UpLoadSLBDataCompleted(object sender, EIReceiveService.UpLoadSLBDataCompletedEventArgs e)
        {

            // The service object created for this call is disposed here, on completion, because
            // the sending method returned before the call finished.
            EIReceiveService.EIReceiveService tempService = sender as EIReceiveService.EIReceiveService;
            // sender is the client created for this call. It is disposed first so that it is
            // released on error and on success alike.
            tempService.Dispose();
            tempService = null;
            // UserState is the progress object that was passed into UpLoadSLBDataAsync.
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {

                // Errors raised by the call itself arrive in e.Error, and Result is not read in
                // that case.
                tempQEIDownLoadDataState.SetDUpdateText(e.Error.Message + "\r\n发送失败！\r\n");
                // IsEnd stays false on any failure, so a true value signals a completed,
                // acknowledged send.
                tempQEIDownLoadDataState.IsEnd = false;
            }
            else
            {

                // Only a result of 1 counts as accepted, and any other value is a rejection whose
                // reason is in e.strErrMsg.
                tempQEIDownLoadDataState.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(e.strErrMsg + "\r\n发送失败！\r\n");
                    tempQEIDownLoadDataState.IsEnd = false;
                }
                else
                {
                    tempQEIDownLoadDataState.SetDUpdateText("已经成功将资质证书变更数据发送到主管部门服务器！\r\n");

                    string tempMsgCode = "";
                    // PrjNum carries the upload number set before the call started. A failed
                    // status write is reported, but IsEnd is still set to true below.
                    bool intSave = SaveAptitudeDataSetForUploadStatus(tempQEIDownLoadDataState.PrjNum, "网络发送", out tempMsgCode);
                    if (!intSave)
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + tempMsgCode + "\r\n");
                    }


                    tempQEIDownLoadDataState.SetDUpdateText("发送结束！\r\n");
                    tempQEIDownLoadDataState.IsEnd = true;
                }
            }
        }

        /// <summary>
        /// Stamps the upload record with the send time and send type. SQLite gets the date only,
        /// and the others get the date with hours and minutes.
        /// </summary>
        public bool SaveAptitudeDataSetForUploadStatus(string strID, string strSendType, out string strErrMsg)
        {
            strErrMsg = "";


            BelralinCommand tempCMD = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();
                    // strID is placed into the text, so it must be numeric text. The time is
                    // formatted into a quoted literal, and only the send type travels as a
                    // parameter.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        tempCMD.CommandText = string.Format(@"update tbUpFile set SendSuccessTime='{1}',SendType=@SendType where UpFileNum={0}", strID, DateTime.Now.ToString("yyyy-MM-dd"));
                    else
                        tempCMD.CommandText = string.Format(@"update tbUpFile set SendSuccessTime='{1}',SendType=@SendType where UpFileNum={0}", strID, DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SendType", strSendType, -1));

                    // The number of affected rows is not checked, so an unknown upload number
                    // updates nothing and still returns true.
                    tempCMD.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {

                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;

                    // Closes the connection even when called from inside the export, whose own
                    // finally block then calls CloseConnection again.
                    m_UserInfo.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Writes the issued barcode and acceptance date onto the application row with the given
        /// GUID.
        /// </summary>
        public bool SaveAptitudeDataSetForUploadStatus_SLB(string strBarCode, string strAcceptDate, string strRowId, out string strErrMsg)
        {
            strErrMsg = "";


            BelralinCommand tempCMD = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            else
            {
                try
                {
                    tempCMD = m_UserInfo.CreateCommand();
                    // All three values travel as parameters. AcceptDate is passed as the text the
                    // caller built, which is date-only for SQLite in the export path.
                    tempCMD.CommandText = @"update SLB_TB_CORPSQINFO set    SQBarCode=@SQBarCode,AcceptDate=@AcceptDate  where Row_GUID=@Row_GUID   ";
                    tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@SQBarCode", strBarCode, -1));
                    tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@AcceptDate", strAcceptDate, -1));
                    tempCMD.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", strRowId, -1));

                    // As with the upload-record stamp, a GUID that matches no row still returns
                    // true.
                    tempCMD.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {

                    if (tempCMD != null)
                        tempCMD.Dispose();
                    tempCMD = null;

                    m_UserInfo.CloseConnection();
                }
            }
        }
        #region 资质证书变更
        /// <summary>
        /// Fetches a new application barcode for the given area through the acceptance-office
        /// service, and Version receives the service's version. Returns null when the server URL
        /// cannot be found or the call throws.
        /// </summary>
        internal string GetBarCode(int ProvID, out string strErrMsg,out int Version)
        {
            // Version is set first, so it is 0 on the early return. strErrMsg is then overwritten
            // by the URL lookup.
            Version = 0;
            strErrMsg = "";

            // An empty URL means the name server lookup failed, and strErrMsg already holds the
            // reason.
            string str = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(str))
                return null;

            wsSLBReceiveData.wsSLBReceiveData tempSLBReceiveData = null;

            try
            {
                tempSLBReceiveData = new wsSLBReceiveData.wsSLBReceiveData();
                tempSLBReceiveData.Url = str;
                // Proxy settings are applied in the same way as for the receiving service: proxy
                // URL first, then credentials only when a proxy user name exists.
                if (this.m_UserInfo.ProxyUrl != "")
                {
                    tempSLBReceiveData.Proxy = new System.Net.WebProxy(this.m_UserInfo.ProxyUrl, true);
                    if (this.m_UserInfo.ProxyUserName != "")
                        tempSLBReceiveData.Proxy.Credentials = new System.Net.NetworkCredential(this.m_UserInfo.ProxyUserName, this.m_UserInfo.ProxyUserPwd);


                }

                string tempUserName = "SLB_SERVICE_USER";
                // The password goes through base64encode, the class's own byte-wise encoder.
                string tempPwd = base64encode("SLB_SERVICE_PASSWORD");
                // The service fills both strErrMsg and Version.
                return tempSLBReceiveData.GetBarCodeVer(tempUserName, tempPwd, ProvID, out strErrMsg, out Version);
            }
            catch (Exception ex)
            {
                // A call that throws returns null with the exception's message, which the export
                // path then reports as a failed barcode request.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempSLBReceiveData != null)
                    tempSLBReceiveData.Dispose();
                tempSLBReceiveData = null;
            }
        }


        /// <summary>
        /// Sends the packaged XML with the corp name, corp code and barcode to the acceptance
        /// office's ReceiveCorpData. Returns false with strErrMsg when the URL lookup fails, when
        /// the service returns anything but 1, or when the call throws.
        /// </summary>
        internal bool UpLoad(DataSet data,string barCode, string corpName, string corpCode, string xml, string zzlx, string sqsx, out string strErrMsg)
        {
            strErrMsg = "";
            // An empty URL ends the call before any client is created, with the lookup's message
            // in strErrMsg.
            string str = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(str))
                return false;

            wsSLBReceiveData.wsSLBReceiveData tempSLBReceiveData = null;

            try
            {
                tempSLBReceiveData = new wsSLBReceiveData.wsSLBReceiveData();
                tempSLBReceiveData.Url = str;
                if (this.m_UserInfo.ProxyUrl != "")
                {
                    tempSLBReceiveData.Proxy = new System.Net.WebProxy(this.m_UserInfo.ProxyUrl, true);
                    if (this.m_UserInfo.ProxyUserName != "")
                        tempSLBReceiveData.Proxy.Credentials = new System.Net.NetworkCredential(this.m_UserInfo.ProxyUserName, this.m_UserInfo.ProxyUserPwd);


                }

                string tempUserName = "SLB_SERVICE_USER";
                string tempPwd = base64encode("SLB_SERVICE_PASSWORD");




                // The service returns 1 for accepted data, and any other value returns false with
                // its message in strErrMsg.
                int nResult = tempSLBReceiveData.ReceiveCorpData(tempUserName, tempPwd, corpName, corpCode, barCode, xml, out strErrMsg);
                if (nResult == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The client is disposed on every exit, including a failed call.
                if (tempSLBReceiveData != null)
                    tempSLBReceiveData.Dispose();
                tempSLBReceiveData = null;
            }
        }


        /// <summary>
        /// Encrypts first and compresses second, so whatever reads the package must decompress
        /// before it decrypts. Returns null when encryption fails, and strErrMsg then holds the
        /// reason.
        /// </summary>
        private byte[] EncryptSymmetricDS(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            // EncryptSymmetricObject reports its failure through the ref message, which flows back
            // to the caller's out parameter.
            EncryptCore ec = new EncryptCore();
            byte[] tempSendBuff = ec.EncryptSymmetricObject(ds, ref strErrMsg);
            if (tempSendBuff == null) return null;
            CompressionHelper helper = new CompressionHelper();
            // The compressed bytes replace the encrypted ones, and they are what the file branch
            // writes to disk.
            tempSendBuff = helper.CompressToBytes(tempSendBuff);

            return tempSendBuff;
        }


        /// <summary>
        /// Asks the name server for the acceptance-office receiving URL. Any exception becomes ""
        /// together with a fixed message, which callers treat as failure.
        /// </summary>
        private string GetSLBServerURL(out string strErrMsg)
        {
            strErrMsg = "";

            // A new name-server client is created for each lookup, with the same proxy handling as
            // the other clients.
            NameServer tempNameServer = new NameServer();
            if (this.m_UserInfo.ProxyUrl != "")
            {
                tempNameServer.Proxy = new System.Net.WebProxy(this.m_UserInfo.ProxyUrl, true);
                if (this.m_UserInfo.ProxyUserName != "")
                    tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(this.m_UserInfo.ProxyUserName, this.m_UserInfo.ProxyUserPwd);
            }

            try
            {

                // The returned URL is passed back as it is. If the name server returns null or ""
                // without throwing, strErrMsg stays "" and callers still treat the result as
                // failure.
                return tempNameServer.getConfigUrl(9000, "0", "0");

            }
            catch (Exception)
            {
                strErrMsg = "读取受理办接收服务器地址失败，请稍候再试！";
                return "";
            }
            finally
            {
                // Disposed whether the lookup succeeded or threw.
                tempNameServer.Dispose();
                tempNameServer = null;
            }
        }

        /// <summary>
        /// Base64-encodes a string three characters at a time, treating each character as one byte.
        /// One trailing character gives two output characters plus "==", and two give three plus
        /// "=". "Man" gives "TWFu", and a four-character input gives eight output characters.
        /// </summary>
        private static string base64encode(string str)
        {
            // Standard Base64 alphabet: indexes 0 to 63 map to A-Z, a-z, 0-9, + and /.
            string base64EncodeChars = @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            string nomBase64;
            int i = 0;
            // An empty string skips the loop and returns "".
            int len = str.Length;
            char c1, c2, c3;
            nomBase64 = "";
            while (i < len)
            {
                // Only the first character of each group is masked to its low 8 bits, and the
                // second and third are used as they are.
                c1 = Convert.ToChar(str[i++] & 0xff);

                // One character left: its six high bits and its two low bits shifted up give two
                // output characters. "M" is 77, giving indexes 19 and 16, so the result is "TQ==".
                if (i == len)
                {
                    nomBase64 += base64EncodeChars[c1 >> 2];
                    nomBase64 += base64EncodeChars[(c1 & 0x3) << 4];
                    nomBase64 += "==";
                    break;
                }
                c2 = str[i++];
                // Two characters left: their sixteen bits give three output characters. "Ma" is 77
                // and 97, giving indexes 19, 22 and 4, so the result is "TWE=".
                if (i == len)
                {
                    nomBase64 += base64EncodeChars[c1 >> 2];
                    nomBase64 += base64EncodeChars[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                    nomBase64 += base64EncodeChars[(c2 & 0xF) << 2];
                    nomBase64 += "=";
                    break;
                }
                c3 = str[i++];
                // A full group of three characters becomes four six-bit indexes. The masks on c2
                // and c3 keep only bits from their low byte, so only the low byte of those
                // characters affects the output as well.
                nomBase64 += base64EncodeChars[c1 >> 2];
                nomBase64 += base64EncodeChars[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                nomBase64 += base64EncodeChars[((c2 & 0xF) << 2) | ((c3 & 0xC0) >> 6)];
                nomBase64 += base64EncodeChars[c3 & 0x3F];
            }



            return nomBase64;


        }
        #endregion



        #region 从资质证书变更进来
        /// <summary>
        /// Barcode request without a version number, used when entering from certificate change. A
        /// null return means failure, with the reason in strErrMsg.
        /// </summary>
        internal string GetBarCode(int ProvID, out string strErrMsg)
        {

            // strErrMsg comes straight from the URL lookup, and the service call replaces it with
            // its own message.
            string str = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(str))
                return null;

            wsSLBReceiveData.wsSLBReceiveData tempSLBReceiveData = null;

            try
            {
                tempSLBReceiveData = new wsSLBReceiveData.wsSLBReceiveData();
                tempSLBReceiveData.Url = str;
                if (this.m_UserInfo.ProxyUrl != "")
                {
                    tempSLBReceiveData.Proxy = new System.Net.WebProxy(this.m_UserInfo.ProxyUrl, true);
                    if (this.m_UserInfo.ProxyUserName != "")
                        tempSLBReceiveData.Proxy.Credentials = new System.Net.NetworkCredential(this.m_UserInfo.ProxyUserName, this.m_UserInfo.ProxyUserPwd);


                }

                string tempUserName = "SLB_SERVICE_USER";
                string tempPwd = base64encode("SLB_SERVICE_PASSWORD");
                // Calls GetBarCode rather than GetBarCodeVer, so no version comes back from this
                // overload.
                return tempSLBReceiveData.GetBarCode(tempUserName, tempPwd, ProvID, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (tempSLBReceiveData != null)
                    tempSLBReceiveData.Dispose();
                tempSLBReceiveData = null;
            }
        }
        #endregion
    }

}
