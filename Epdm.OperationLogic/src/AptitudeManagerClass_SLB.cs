/*
 * Reads, saves, checks, prints and submits a company's qualification application. An application
 * is one SLB_TB_CORPSQINFO row found by UpFileNum, with child rows in four SLB tables whose SQGUID
 * points to its Row_GUID, and content rows that hang under the original-qualification rows. Each
 * database method opens the shared m_UserInfo connection with InitConnection, reuses one command
 * by swapping its text, and closes the connection in finally; save and delete run their statements
 * in one transaction. Upload loads and validates the application, fetches a barcode from the
 * acceptance web service when none is stored, then packages and sends the tables. Area-department
 * and organisation dictionaries are cached as XML under Report.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Net;
using Common;

using System.IO;
using System.Windows.Forms;
using Epdm.OperationLogic.BelralinService;


namespace Epdm.OperationLogic
{
    /// <summary>
    ///【江苏 南京规则】资质申报管理类
    /// </summary>
    public class AptitudeManagerClass_SLB
    {
        /// <summary>
        /// The one UserInfo instance that every method goes through. It supplies the connection,
        /// the command, adapter and parameter factories, and the database type that picks each SQL
        /// dialect. It also holds ProvinceNum, the proxy settings, and the server addresses that
        /// GetServerUrl stores back into it.
        /// </summary>
        private UserInfo m_UserInfo = null;
        public AptitudeManagerClass_SLB()
        {
            // All per-user settings and the connection come from UserInfo.CreateInstance. The
            // class keeps no other state, so each call starts from whatever that instance
            // currently holds.
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// 新增资质申报, 查询资质申报信息
        /// </summary>
        public DataSet SLB_CertShenQing_SurveyAptitudeDataSet(out string strErrMsg)
        {
            // On success strErrMsg stays empty and the DataSet holds eleven tables: the eight
            // queried below, plus SLB_tb_AreaDept, SLB_tb_AreaDept_All and SLB_tb_OrgDic. On any
            // failure the result is null and strErrMsg carries the message.
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;

            // There is no WHERE clause, so every TBAPTITUDE row is returned. The left joins keep
            // rows whose trade, bound or level has no dictionary entry, and leave those name
            // columns null. The CASE turns the ATypeNum code into its display name; a code it does
            // not list, such as '016', gives ''.
            string strSQLAptitude = @"select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,
                                    case TBAPTITUDE.ATypeNum 
			    when '001' then		    '核定'
			    when '002' then		    '升级'
			    when '004' then		    '增项'
			    when '013' then		    '延续'
			    when '005' then		    '其他'
			    when '007' then		    '首次申请'
			    when '010' then		    '吸收合并'
			    when '012' then		    '跨省更变'
			    when '014' then		    '重新核定'
			    when '015' then		    '整体改制'
			    else            ''

                     end as ATypeName
                from TBAPTITUDE TBAPTITUDE
                left join tbTradeTypeDic 
                     on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade
                left join tbTradeTypeBoundDic
	                 on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum 
	                 and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)
                left join tbCertTitleLevelDic
	                 on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel
                ";

            // Only uploads with upfiletypenum 0 are read, each joined to its tbAptitudeBasicInfo
            // row where aptitudenum equals upfilenum. Uploads without a basic-info row still
            // appear, with null basic-info columns. Unlike the read variant below, no kind filter
            // is applied here.
            string strSQLUpFile = @"select * from tbUpfile left join tbAptitudeBasicInfo 
                                    on tbUpfile.upfilenum=tbAptitudeBasicInfo.aptitudenum
                                    where  upfiletypenum=0 ";

            // The company query has no WHERE clause, so it returns every tbCorpbasicinfo row. The
            // technical lead's title takes two hops: TECHMAN is matched to a tbUserInfo user name,
            // and that user's TechTitleNum is then looked up in tbTechTitleDic.
            string strSQLCorpBasicInfo = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            // SQLite has no year() function, so the birth year is taken with strftime('%Y', ...)
            // instead.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLCorpBasicInfo = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }

            // The always-true (1=1) lets the certificate-type condition below be appended with a
            // leading " and ", without checking whether a WHERE clause already exists.
            string strSQLCorpCertInfo = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName 
                                   from tbCorpCertInfo tbCorpCertInfo
                              left join tbCertTypeDic
	                             on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
                              left join tbCertTitleLevelDic
	                             on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel
                                   where (1=1) ";


            // This survey load always restricts certificates to type '200'. The read variant
            // chooses the type from the application kind instead.
            strSQLCorpCertInfo += " and tbCorpCertInfo.certtypenum='200' ";

            // The ORDER BY has to be appended after every filter, because a condition added after
            // it would make the statement invalid.
            strSQLCorpCertInfo += "  order by tbCorpCertInfo.CertTypeNum ";


            // Bound names are matched on both the bound number and the trade type, so a bound
            // number reused under another trade does not bring in the wrong name. Rows with the
            // larger IsPriTrade value come first.
            string strSQLCertListInfo = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName 
                                   from tbCertListInfo tbCertListInfo
                              left join tbTradeTypeDic
	                             on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum
                              left join tbTradeTypeBoundDic
	                             on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum 
                                 and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)
                              left join tbCertTitleLevelDic
	                             on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum
				 order by tbCertListInfo.IsPriTrade desc";

            string strSQLtbEconType = "select * from tbEconTypeDic order by econtypenum";
            string strSQLSLB_tb_AreaDept = "select * from SLB_tb_AreaDept  order by areaid ";
            string strSQLSLB_tb_OrgDic = "select * from SLB_tb_OrgDic  order by areanum ";
            // This is the only parameterised query in the group. Its @EI_StateDic value comes from
            // ProvinceNum just before it runs, and it runs only when the area cache file is
            // missing.
            string strSQLSLB_tb_AreaDept_All = "select * from SLB_tb_AreaDept where EI_StateDic=@EI_StateDic  order by areaid ";

            // Both dictionaries are loaded whole. In the result they are named after the source
            // tables, TBPROVINCEDIC and TbCityDic, not after these variable names.
            string strSQLTBCity = "select * from TBPROVINCEDIC     "; //获取该省市下的所有地市级单位  
            string strSQLTBXian = "select * from TbCityDic     "; //获取该省市下的所有地市级单位 

            // The connection is opened before the try block. A failure here returns null at once,
            // and the finally block that would close the connection never runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                // One command and one adapter serve every query in this method. The adapter is
                // built on the command, and each later fill only replaces the command text before
                // DataAdapterFill adds a table under the given name.
                Command = m_UserInfo.CreateCommand();
                Command.CommandText = strSQLAptitude;
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(Adapter, ds, "TBAPTITUDE");

                // tbUpfile and every table after it reuse the same adapter. DataAdapterFill stores
                // each result set in ds under the name given here, and later code reaches the
                // table by that name.
                Adapter.SelectCommand.CommandText = strSQLUpFile;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbUpfile");

                Adapter.SelectCommand.CommandText = strSQLCorpBasicInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpBasicInfo");


                Adapter.SelectCommand.CommandText = strSQLCorpCertInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpCertInfo");

                Adapter.SelectCommand.CommandText = strSQLtbEconType;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbEconTypeDic");

                Adapter.SelectCommand.CommandText = strSQLCertListInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCertListInfo");

                Adapter.SelectCommand.CommandText = strSQLTBCity;
                m_UserInfo.DataAdapterFill(Adapter, ds, "TBPROVINCEDIC");

                Adapter.SelectCommand.CommandText = strSQLTBXian;
                m_UserInfo.DataAdapterFill(Adapter, ds, "TbCityDic");
                // IsExists records whether the area table came from the cache file. When it stays
                // false, the database block below loads the table and writes the cache instead.
                bool IsExists = false;
                // The {0} slot takes the part before the colon in each strXMLS entry. TB_AREADEPT
                // therefore resolves to Report\TB_AREADEPT.xml under the application's startup
                // folder.
                string strRepPath1 = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Report\{0}.xml");
                // Each entry has the form "cache file name:table name". The part before the colon
                // names Report\<name>.xml, and the part after it is the DataSet table that the
                // cache is loaded into.
                string[] strXMLS = new string[2] { "TB_AREADEPT:SLB_tb_AreaDept", 
                                                   "TB_ORGDIC:SLB_tb_OrgDic" };
                // When the cache file exists, it is used and the database table is never read, so
                // edits to SLB_tb_AreaDept do not show until the file is deleted.
                if (File.Exists(string.Format(strRepPath1, strXMLS[0].Split(':')[0])))
                {
                    DataTable dtText = new DataTable();
                    // ReadXml throws when the file is unreadable or is not a valid DataTable
                    // document. That exception reaches the catch block, so the whole load returns
                    // null rather than falling back to the database.
                    dtText.ReadXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]));
                    // The table is renamed after reading, so later lookups by SLB_tb_AreaDept
                    // succeed whatever table name the file itself recorded.
                    dtText.TableName = strXMLS[0].Split(':')[1];

                    // The cached table joins ds as SLB_tb_AreaDept. The flag set next makes the
                    // database block below skip; without it, that block would fill database rows
                    // into this same table.
                    ds.Tables.Add(dtText);
                    IsExists = true;
                    if (dtText != null)
                    {
                        IsExists = true;
                        // The province number is read from TBPROVINCEDIC, which was filled above,
                        // so that fill has to stay before this block.
                        DataRow[] rows = ds.Tables["TBPROVINCEDIC"].Select("STATENUM='" + m_UserInfo.ProvinceNum + "'");
                        DataTable dtAreaDept = new DataTable();
                        // Clone copies the columns and constraints without any rows.
                        // SLB_tb_AreaDept_All therefore starts empty, with exactly the cached
                        // table's schema.
                        dtAreaDept = dtText.Clone();
                        dtAreaDept.TableName = "SLB_tb_AreaDept_All";
                        // When the province row is missing, SLB_tb_AreaDept_All stays empty but
                        // keeps its columns, so the organisation rows below can still be added to
                        // it.
                        if (rows.Length > 0)
                        {
                            // Area IDs are the province number with a leading "0". For example,
                            // PROVINCENUM 32 selects areaid '032'.
                            string strFilter = string.Format("areaid='0{0}'", rows[0]["PROVINCENUM"]);
                            // Select returns rows that still belong to dtText. A DataRow cannot be
                            // added to a second table, so each match is copied value by value into
                            // a new row of dtAreaDept.
                            DataRow[] rowsAreaDept = dtText.Select(strFilter);
                            foreach (DataRow row in rowsAreaDept)
                            {
                                DataRow rowNew = dtAreaDept.NewRow();
                                foreach (DataColumn c in row.Table.Columns)
                                {
                                    rowNew[c.ColumnName] = row[c.ColumnName];
                                }
                                dtAreaDept.Rows.Add(rowNew);
                            }
                        }
                        // SLB_tb_AreaDept_All is added even when it is empty. The organisation
                        // step near the end of the method looks it up by name and would fail
                        // without it whenever any organisation matches.
                        ds.Tables.Add(dtAreaDept);
                    }
                    else
                    {
                        IsExists = false;
                    }
                }
                // On a cache miss, both the full list and the province-filtered list come from the
                // database. Only the full list is written to the cache, and with its schema so it
                // can be read back with the same types.
                if (!IsExists)
                {
                    // On a cache miss the full list goes into SLB_tb_AreaDept. The province filter
                    // differs from the cache path: here it is EI_StateDic = ProvinceNum in SQL,
                    // while there it is areaid = '0' followed by PROVINCENUM from TBPROVINCEDIC.
                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_AreaDept;
                    m_UserInfo.DataAdapterFill(Adapter, ds, strXMLS[0].Split(':')[1]);

                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_AreaDept_All;
                    // The parameter is added to Command, which is also the adapter's
                    // SelectCommand, and is cleared afterwards so later fills do not carry it.
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@EI_StateDic", m_UserInfo.ProvinceNum));
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tb_AreaDept_All");
                    Command.Parameters.Clear();

                    // WriteXml does not create missing folders, so the Report folder is created
                    // first. Without it the write would throw and the whole load would return
                    // null.
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"))) System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"));
                    ds.Tables[strXMLS[0].Split(':')[1]].WriteXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]), XmlWriteMode.WriteSchema);
                }
                //建设单位表
                IsExists = false;
                // IsExists was reset just above, so whether the organisation table comes from its
                // cache file is decided independently of the area table.
                if (File.Exists(string.Format(strRepPath1, strXMLS[1].Split(':')[0])))
                {
                    DataTable dtOrgDic = new DataTable();
                    dtOrgDic.ReadXml(string.Format(strRepPath1, strXMLS[1].Split(':')[0]));
                    dtOrgDic.TableName = strXMLS[1].Split(':')[1];
                    if (dtOrgDic != null)
                    {
                        IsExists = true;
                        ds.Tables.Add(dtOrgDic);
                    }
                    else
                    {
                        IsExists = false;
                    }
                }
                if (!IsExists)
                {
                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_OrgDic;
                    // The fill adds SLB_tb_OrgDic, the same name the cached copy would have, so
                    // the step below finds the table on either path.
                    m_UserInfo.DataAdapterFill(Adapter, ds, strXMLS[1].Split(':')[1]);
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"))) System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"));
                    ds.Tables[strXMLS[1].Split(':')[1]].WriteXml(string.Format(strRepPath1, strXMLS[1].Split(':')[0]), XmlWriteMode.WriteSchema);
                }
                //建设单位加到当前的受理办中
                DataRow[] rowsOrg = ds.Tables["SLB_tb_OrgDic"].Select("areatype=1 and IsDisplay=1");
                if (rowsOrg.Length > 0)
                {
                    foreach (DataRow row in rowsOrg)
                    {
                        // Each matching organisation becomes an extra row of SLB_tb_AreaDept_All:
                        // areanum fills areaid, areaname fills areadeptname, and id gets a fresh
                        // Guid. Other columns keep their defaults, so the target table must have
                        // id, areaid and areadeptname columns.
                        DataRow rowNew = ds.Tables["SLB_tb_AreaDept_All"].NewRow();
                        rowNew["id"] = Guid.NewGuid();
                        rowNew["areaid"] = row["areanum"].ToString();
                        rowNew["areadeptname"] = row["areaname"].ToString();
                        ds.Tables["SLB_tb_AreaDept_All"].Rows.Add(rowNew);
                    }
                }

                // The DataSet is returned before the finally block disposes it. Dispose on a
                // DataSet leaves its tables and rows in place, so the caller still receives the
                // loaded data.
                return ds;
            }
            catch (Exception err)
            {
                // Any failure in a query, a cache read or a cache write ends here. The partly
                // filled DataSet is dropped, and null is returned with the exception's message.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                // The adapter and connection are released on every exit after the connection was
                // opened, including the normal return of the filled DataSet.
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }

        /// <summary>
        /// This is the same load as above, except that upload files are filtered by
        /// strAptitudeKindNum and the certificate type depends on the kind. Kinds 001 and 005 use
        /// 200, kinds 002 and 003 use 300, and kind 004 uses 801, 300 and 800; any other kind gets
        /// no certificate filter.
        /// </summary>
        public DataSet SLB_CertShenQing_ReadAptitudeDataSet(string strAptitudeKindNum, out string strErrMsg)
        {
            // The result contract matches the survey load: null with a message on failure,
            // otherwise the same eleven tables. Here tbUpfile and tbCorpCertInfo are narrowed by
            // strAptitudeKindNum.
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;

            string strSQLAptitude = @"select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,
                                    case TBAPTITUDE.ATypeNum 
			    when '001' then		    '核定'
			    when '002' then		    '升级'
			    when '004' then		    '增项'
			    when '013' then		    '延续'
			    when '005' then		    '其他'
			    when '007' then		    '首次申请'
			    when '014' then		    '重新核定'
			    when '010' then		    '吸收合并'
			    when '015' then		    '整体改制'
			    when '012' then		    '跨省变更'
			    else            ''

                     end as ATypeName
                from TBAPTITUDE TBAPTITUDE
                left join tbTradeTypeDic 
                     on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade
                left join tbTradeTypeBoundDic
	                 on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum 
	                 and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)
                left join tbCertTitleLevelDic
	                 on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel
                ";

            string strSQLUpFile = @"select * from tbUpfile left join tbAptitudeBasicInfo 
                                    on tbUpfile.upfilenum=tbAptitudeBasicInfo.aptitudenum
                                    where  1=1  and upfiletypenum=0  ";
            // The kind filter is a named parameter whose value is bound only when tbUpfile is
            // filled. This text must therefore not run without that parameter attached.
            strSQLUpFile += " and AptitudeKindNum=@AptitudeKindNum ";

            string strSQLCorpBasicInfo = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLCorpBasicInfo = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }

            string strSQLCorpCertInfo = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName 
                                   from tbCorpCertInfo tbCorpCertInfo
                              left join tbCertTypeDic
	                             on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
                              left join tbCertTitleLevelDic
	                             on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel
                                   where (1=1) ";
            // Kinds are compared as exact strings. A value such as '1' or '001 ' matches none of
            // the branches, so the certificate query runs with no type filter.
            if (strAptitudeKindNum == "001" || strAptitudeKindNum == "005") //005其他暂时当做首次申请
            {
                strSQLCorpCertInfo += " and tbCorpCertInfo.certtypenum='200' ";
            }
            else if (strAptitudeKindNum == "002"
                || strAptitudeKindNum == "003")
            {
                strSQLCorpCertInfo += " and  tbCorpCertInfo.certtypenum='300' ";
            }
            else if (strAptitudeKindNum == "004")
            {
                // Kind 004 takes three certificate types at once. The ordering by CertTypeNum
                // below then lists '300' first, then '800', then '801'.
                strSQLCorpCertInfo += " and  tbCorpCertInfo.certtypenum in ('801','300', '800')  ";
            }

            // The ORDER BY is appended after the kind branch, so it follows whichever filter was
            // added.
            strSQLCorpCertInfo += "  order by tbCorpCertInfo.CertTypeNum ";


            string strSQLCertListInfo = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName 
                                   from tbCertListInfo tbCertListInfo
                              left join tbTradeTypeDic
	                             on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum
                              left join tbTradeTypeBoundDic
	                             on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum 
                                 and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)
                              left join tbCertTitleLevelDic
	                             on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum
				 order by tbCertListInfo.IsPriTrade desc";

            string strSQLtbEconType = "select * from tbEconTypeDic order by econtypenum";
            string strSQLSLB_tb_AreaDept = "select * from SLB_tb_AreaDept  order by areaid ";
            string strSQLSLB_tb_OrgDic = "select * from SLB_tb_OrgDic  order by areanum ";
            string strSQLSLB_tb_AreaDept_All = "select * from SLB_tb_AreaDept where EI_StateDic=@EI_StateDic  order by areaid ";

            string strSQLTBCity = "select * from TBPROVINCEDIC     "; //获取该省市下的所有地市级单位  
            string strSQLTBXian = "select * from TbCityDic     "; //获取该省市下的所有地市级单位 
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                Command.CommandText = strSQLAptitude;
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(Adapter, ds, "TBAPTITUDE");

                Adapter.SelectCommand.CommandText = strSQLUpFile;
                // The kind number goes in as a parameter and is cleared right after the fill,
                // because the same command object runs the later queries.
                Command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeKindNum", strAptitudeKindNum));
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbUpfile");
                Command.Parameters.Clear();

                Adapter.SelectCommand.CommandText = strSQLCorpBasicInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpBasicInfo");


                Adapter.SelectCommand.CommandText = strSQLCorpCertInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpCertInfo");

                Adapter.SelectCommand.CommandText = strSQLtbEconType;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbEconTypeDic");

                Adapter.SelectCommand.CommandText = strSQLCertListInfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCertListInfo");

                Adapter.SelectCommand.CommandText = strSQLTBCity;
                m_UserInfo.DataAdapterFill(Adapter, ds, "TBPROVINCEDIC");

                Adapter.SelectCommand.CommandText = strSQLTBXian;
                m_UserInfo.DataAdapterFill(Adapter, ds, "TbCityDic");
                bool IsExists = false;
                string strRepPath1 = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Report\{0}.xml");
                string[] strXMLS = new string[2] { "TB_AREADEPT:SLB_tb_AreaDept", 
                                                   "TB_ORGDIC:SLB_tb_OrgDic" };
                // The cache files are the same ones SurveyAptitudeDataSet reads and writes. A file
                // written by either load is used by both, and from here on the cache and
                // organisation steps match that method step by step.
                if (File.Exists(string.Format(strRepPath1, strXMLS[0].Split(':')[0])))
                {
                    DataTable dtText = new DataTable();
                    dtText.ReadXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]));
                    dtText.TableName = strXMLS[0].Split(':')[1];

                    ds.Tables.Add(dtText);
                    IsExists = true;
                    if (dtText != null)
                    {
                        IsExists = true;
                        DataRow[] rows = ds.Tables["TBPROVINCEDIC"].Select("STATENUM='" + m_UserInfo.ProvinceNum + "'");
                        DataTable dtAreaDept = new DataTable();
                        dtAreaDept = dtText.Clone();
                        dtAreaDept.TableName = "SLB_tb_AreaDept_All";
                        if (rows.Length > 0)
                        {
                            // For example, when the matching TBPROVINCEDIC row has PROVINCENUM 11,
                            // the filter becomes areaid='011'.
                            string strFilter = string.Format("areaid='0{0}'", rows[0]["PROVINCENUM"]);
                            DataRow[] rowsAreaDept = dtText.Select(strFilter);
                            foreach (DataRow row in rowsAreaDept)
                            {
                                DataRow rowNew = dtAreaDept.NewRow();
                                foreach (DataColumn c in row.Table.Columns)
                                {
                                    rowNew[c.ColumnName] = row[c.ColumnName];
                                }
                                dtAreaDept.Rows.Add(rowNew);
                            }
                        }
                        ds.Tables.Add(dtAreaDept);
                    }
                    else
                    {
                        IsExists = false;
                    }
                }
                if (!IsExists)
                {
                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_AreaDept;
                    m_UserInfo.DataAdapterFill(Adapter, ds, strXMLS[0].Split(':')[1]);

                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_AreaDept_All;
                    // The state filter uses ProvinceNum directly. On this path SLB_tb_AreaDept_All
                    // holds departments whose EI_StateDic equals ProvinceNum, not the ones chosen
                    // by areaid.
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@EI_StateDic", m_UserInfo.ProvinceNum));
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tb_AreaDept_All");
                    Command.Parameters.Clear();

                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"))) System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"));
                    ds.Tables[strXMLS[0].Split(':')[1]].WriteXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]), XmlWriteMode.WriteSchema);
                }
                //建设单位表
                IsExists = false;
                if (File.Exists(string.Format(strRepPath1, strXMLS[1].Split(':')[0])))
                {
                    DataTable dtOrgDic = new DataTable();
                    dtOrgDic.ReadXml(string.Format(strRepPath1, strXMLS[1].Split(':')[0]));
                    dtOrgDic.TableName = strXMLS[1].Split(':')[1];
                    if (dtOrgDic != null)
                    {
                        IsExists = true;
                        ds.Tables.Add(dtOrgDic);
                    }
                    else
                    {
                        IsExists = false;
                    }
                }
                if (!IsExists)
                {
                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_OrgDic;
                    m_UserInfo.DataAdapterFill(Adapter, ds, strXMLS[1].Split(':')[1]);
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"))) System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"));
                    ds.Tables[strXMLS[1].Split(':')[1]].WriteXml(string.Format(strRepPath1, strXMLS[1].Split(':')[0]), XmlWriteMode.WriteSchema);
                }
                //建设单位加到当前的受理办中
                DataRow[] rowsOrg = ds.Tables["SLB_tb_OrgDic"].Select("areatype=1 and IsDisplay=1");
                if (rowsOrg.Length > 0)
                {
                    foreach (DataRow row in rowsOrg)
                    {
                        DataRow rowNew = ds.Tables["SLB_tb_AreaDept_All"].NewRow();
                        rowNew["id"] = Guid.NewGuid();
                        rowNew["areaid"] = row["areanum"].ToString();
                        rowNew["areadeptname"] = row["areaname"].ToString();
                        ds.Tables["SLB_tb_AreaDept_All"].Rows.Add(rowNew);
                    }
                }

                return ds;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        /// <summary>
        /// This loads every table of one saved application. The application is found by its upload
        /// file number, and everything else through its Row_GUID.
        /// </summary>
        public DataSet SLB_CertShenQing_ReadUpdateInfoDataSet(string strUpFileID, out string strErrMsg)
        {
            // On success the DataSet holds six tables for the application. When the upload file
            // matches no application, the tables are still present but empty.
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;
            string strGUID = "";
            object obj = null;
            string strSQL = "";
            string strID = "";
            // The column list is written out instead of select *. For SQLite, date(AcceptDate)
            // returns only the 'yyyy-MM-dd' part under the AcceptDate name. The next line swaps in
            // a query with the raw AcceptDate for every other database type.
            string strSQLSLB_TB_CORPSQINFO = @"select AcceptClContent, date(AcceptDate) as AcceptDate , AreaID, BGContent, CeShu, CorpName, ETableCout, FirstAgree, FirstIdea, FirstManOrgName, FujianCout, JSPZID, OldCertContent, OldCertID, OldFubenCout, OrgID, Remarks, Row_GUID, SQBarCode, SQTableCount, SQType, State, ZBPZID, ZhengmingCout, Zzlx, AceeptZBCount, CorpOwnerType, UpFileNum, ZiZhiShenQingUpFileNum, EISendDest, OwnerCity from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            if (!(m_UserInfo.DataType == DatabaseType.SQLite))
                strSQLSLB_TB_CORPSQINFO = @"select AcceptClContent, AcceptDate , AreaID, BGContent, CeShu, CorpName, ETableCout, FirstAgree, FirstIdea, FirstManOrgName, FujianCout, JSPZID, OldCertContent, OldCertID, OldFubenCout, OrgID, Remarks, Row_GUID, SQBarCode, SQTableCount, SQType, State, ZBPZID, ZhengmingCout, Zzlx, AceeptZBCount, CorpOwnerType, UpFileNum, ZiZhiShenQingUpFileNum, EISendDest, OwnerCity from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            // Each '{0}' is filled with the application's Row_GUID as read from the database, not
            // with text supplied by the caller.
            string strSQLSLB_TB_SBCORPBASEINFO = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
            string strSQLSLB_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            // Content rows hang off the original-qualification rows, not off the application,
            // hence the nested lookup through SLB_tbCorpAptitudeInfo.
            string strSQLSLB_tbCorpAptitudeContent = @"select * from SLB_tbCorpAptitudeContent where SQGUID in (select Row_Guid from SLB_tbCorpAptitudeInfo where SQGUID='{0}') ";
            string strSQLSLB_tbDeclareContent = @"select * from SLB_tbDeclareContent where SQGUID='{0}' ";
            string strSQLSLB_TB_SQFIRSTMANORG = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                Command = m_UserInfo.CreateCommand();

                // ExecuteScalar returns the first column of the first row. If several applications
                // share one UpFileNum, only the first Row_GUID the database returns is used.
                Command.CommandText = @"select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID));
                obj = Command.ExecuteScalar();
                // The parameter is cleared before the command is reused for the formatted queries,
                // which carry no parameters.
                Command.Parameters.Clear();

                // When no application matches, strID stays "" and every query below still runs,
                // returning empty tables instead of an error.
                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strID = obj.ToString();
                }
                else
                {
                    strID = "";
                }
                // The adapter is built on this same command. Setting Command.CommandText on the
                // next lines is therefore the same as setting Adapter.SelectCommand.CommandText,
                // as the later fills do.
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();

                Command.CommandText = string.Format(strSQLSLB_TB_CORPSQINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_CORPSQINFO");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SBCORPBASEINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SBCORPBASEINFO");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo");

                // Content rows are selected through their original-qualification parents, so every
                // content row of every parent is loaded. SLB_CertShenQing_Read, by contrast, takes
                // only the first parent.
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeContent");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbDeclareContent");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SQFIRSTMANORG, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SQFIRSTMANORG");
                // Tables that match nothing stay in the DataSet with zero rows, so all six can
                // still be reached by name.
                return ds;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        #region 变更资质申请变更
        /// <summary>
        /// 保存资质申报材料, 删除原有申报数据后重新写入
        /// </summary>
        /// <param name="strID">[in]原上报文件编号</param>
        /// <param name="strNewID">[in]新上报文件编号</param>
        /// <param name="strSLB_Aptitudekindnum">[in]资质类型</param>
        /// <param name="ds">[in]申报数据</param>
        /// <param name="ds_zizhi">[in]申报资质数据</param>
        /// <param name="strErrMsg">[out]错误信息</param>
        /// <returns>
        /// true  : 保存成功
        /// false : 保存失败
        /// </returns>
        public bool SaveAptitudeUpload_CheckAptitude(string strID
            ,string strNewID
            ,string strSLB_Aptitudekindnum
            , DataSet ds
            , DataSet ds_zizhi
            , out string strErrMsg)
        {
            // Returns true only after every delete and insert has been committed. On any exception
            // everything is rolled back and strErrMsg carries the message. ds must contain the
            // SLB_TB_CORPSQINFO, SLB_TB_SBCORPBASEINFO, SLB_TB_SQFIRSTMANORG,
            // SLB_tbCorpAptitudeInfo and SLB_tbCorpAptitudeContent tables. ds_zizhi must contain
            // tbaptitude or YTH_aptitude, depending on the kind. A missing table throws and rolls
            // back.
            strErrMsg = "";


            BelralinTransaction Transaction = null;
            BelralinCommand Command = null;
            BelralinDataReader DataReader = null;

            object objCount = null;
            string strGUID = "";
            string strSQLSLB_TB_CORPSQINFO = "";
            string strSQLSLB_TB_SBCORPBASEINFO = "";//注册地方建设主管部门的信息表 
            string strSQLSLB_tbCorpAptitudeInfo = "";//原有资质表
            string strSQLSLB_tbCorpAptitudeContent = "";//原资质
            string strSQLSLB_tbDeclareContent = "";//申报资质
            string strSQLSLB_TB_SQFIRSTMANORG = "";
            string strSql = "";
            string strUpFileNum = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                Command = m_UserInfo.CreateCommand();
                string strSQLDelete_SLB_TB_CORPSQINFO = "";
                string strSQLDelete_SLB_TB_SBCORPBASEINFO = "";
                string strSQLDelete_SLB_TB_SQFIRSTMANORG = "";
                string strSQLDelete_SLB_tbCorpAptitudeContent = "";
                string strSQLDelete_SLB_tbCorpAptitudeInfo = "";
                string strSQLDelete_SLB_tbDeclareContent = "";
                int nFilterCount = -1;
                string strFilter = "";

                // The transaction starts before the old key is looked up, and the command is
                // enlisted in it. The lookup, the six deletes and every insert therefore commit or
                // roll back together.
                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;




                // The old application is found by strID, the caller's previous upload number.
                // strNewID is used only for the row written back.
                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                objCount = Command.ExecuteScalar();
                // Clearing the parameter matters here because the deletes below are plain text
                // that reuse this command.
                Command.Parameters.Clear();
                // When no application exists for strID, strGUID is "" and the deletes below match
                // only rows whose key is the empty string.
                if (objCount != null && objCount != DBNull.Value)
                {
                    strGUID = objCount.ToString();
                }
                else
                {
                    strGUID = "";
                }
                // MSSQL accepts delete without FROM, so Access and SQLite are given the form with
                // FROM. The key is joined into the text rather than bound as a parameter, and it
                // is the Row_GUID just read.
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_TB_CORPSQINFO      where Row_GUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_CORPSQINFO where Row_GUID='" + strGUID + "'";
                // The application row is deleted first. The child deletes select by SQGUID, so
                // they do not need the parent row, with one exception: the content delete depends
                // on SLB_tbCorpAptitudeInfo.
                Command.ExecuteNonQuery();

                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_TB_SBCORPBASEINFO       where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_SBCORPBASEINFO  where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL)  
                    Command.CommandText = @"delete SLB_TB_SQFIRSTMANORG       where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_SQFIRSTMANORG  where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                // Content rows are found through SLB_tbCorpAptitudeInfo. They must be deleted
                // before those parent rows, or the subquery finds nothing and the content rows
                // stay behind.
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbCorpAptitudeContent  where SQGUID in  (select Row_GUID  from    SLB_tbCorpAptitudeInfo where  SQGUID ='" + strGUID + "')";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete  from   SLB_tbCorpAptitudeContent  where SQGUID in  (select Row_GUID  from    SLB_tbCorpAptitudeInfo where  SQGUID ='" + strGUID + "')";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbCorpAptitudeInfo      where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbDeclareContent      where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_tbDeclareContent where SQGUID='" + strGUID + "'";
                // After this last delete, no row of the old application remains within the
                // transaction. The inserts below recreate it under a new key.
                Command.ExecuteNonQuery();



                if (true)
                {
                    // The application always gets a new Row_GUID. All child rows inserted below
                    // point to this value, never to the old key.
                    strGUID = System.Guid.NewGuid().ToString();
                    // Every row in this table is inserted with the same new strGUID as its
                    // Row_GUID. AcceptDate is set from the current time rather than taken from the
                    // row.
                    foreach (DataRow row in ds.Tables["SLB_TB_CORPSQINFO"].Rows)
                    {
                        Command.Parameters.Clear();
                        Command.CommandText = @"insert into SLB_TB_CORPSQINFO(Row_GUID,SQType,Zzlx,corpname,SQTableCount,FuJianCout,ceshu,EtableCout,Remarks,ZiZhiShenQingUpFileNum,areaid,FirstmanOrgName,OrgID,AcceptDate,upfilenum) 
 values(@Row_GUID,@SQType,@Zzlx,@corpname,@SQTableCount,@FuJianCout,@ceshu,@EtableCout,@Remarks,@ZiZhiShenQingUpFileNum,@areaid,@FirstmanOrgName,@OrgID,@AcceptDate,@upfilenum)";
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", strGUID));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQType", row["SQType"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Zzlx", row["Zzlx"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", row["CorpName"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQTableCount", row["SQTableCount"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@FuJianCout", row["FuJianCout"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@ceshu", row["ceshu"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@EtableCout", row["EtableCout"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Remarks", row["Remarks"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@ZiZhiShenQingUpFileNum", row["ZiZhiShenQingUpFileNum"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@areaid", row["areaid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@FirstmanOrgName", row["FirstmanOrgName"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@OrgID", row["OrgID"]));
                        // SQLite stores AcceptDate as a date-only string; the other databases get
                        // date and time.
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@AcceptDate", System.DateTime.Now.ToString("yyyy-MM-dd"), 2));
                        else
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@AcceptDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 2));
                        // The stored UpFileNum is strNewID, not the number the old rows were found
                        // by.
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strNewID));
                        // Rows are inserted one at a time with ExecuteNonQuery. The first failure
                        // throws to the catch block, which rolls back the deletes as well.
                        Command.ExecuteNonQuery();
                    }

                    // Each company-information row gets a fresh Row_GUID and is tied to the new
                    // application through SQGUID. Any Row_GUID or SQGUID the row already carried
                    // in ds is ignored.
                    foreach (DataRow row in ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows)
                    {
                        Command.Parameters.Clear();
                        Command.CommandText = @"insert into SLB_TB_SBCORPBASEINFO(Row_GUID,SQGUID,corpname,orgid,WordPhone,Regpostcode,corpaddr,regdate,corptype,regcapital,regcapitalunit,legalMan,LegalManDuty,Unitman,UnitManDuty,YingYeID,techman,techmanprotitle,LinkMan,LinkTel,LinkPhone,LinkAddr,LinkPostCode,IsPostCert,regaddr,regprovince,regcity,RegCountry) 
 values(@Row_GUID,@SQGUID,@corpname,@orgid,@WordPhone,@Regpostcode,@corpaddr,@regdate,@corptype,@regcapital,@regcapitalunit,@legalMan,@LegalManDuty,@Unitman,@UnitManDuty,@YingYeID,@techman,@techmanprotitle,@LinkMan,@LinkTel,@LinkPhone,@LinkAddr,@LinkPostCode,@IsPostCert,@regaddr,@regprovince,@regcity,@RegCountry)";
                        // Row_GUID here uses the plain hyphenated GUID format, unlike the braced
                        // format used for declare rows.
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString()));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", strGUID));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@corpname", row["corpname"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@orgid", row["orgid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@WordPhone", row["WordPhone"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Regpostcode", row["Regpostcode"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@corpaddr", row["corpaddr"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regdate", row["regdate"], 2));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@corptype", row["corptype"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regcapital", row["regcapital"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regcapitalunit", row["regcapitalunit"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@legalMan", row["legalMan"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", row["LegalManDuty"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Unitman", row["Unitman"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@UnitManDuty", row["UnitManDuty"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@YingYeID", row["YingYeID"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@techman", row["techman"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@techmanprotitle", row["techmanprotitle"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", row["LinkMan"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkTel", row["LinkTel"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row["LinkPhone"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkAddr", row["LinkAddr"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkPostCode", row["LinkPostCode"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@IsPostCert", row["IsPostCert"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regaddr", row["regaddr"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regprovince", row["regprovince"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@regcity", row["regcity"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@RegCountry", row["RegCountry"]));
                        Command.ExecuteNonQuery();
                    }

                    foreach (DataRow row in ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows)
                    {
                        Command.Parameters.Clear();
                        Command.CommandText = @"insert into SLB_TB_SQFIRSTMANORG(ManOrgID,ManOrgName,Row_GUID,SQGUID) 
 values (@ManOrgID,@ManOrgName,@Row_GUID,@SQGUID)";
                        // ManOrgID goes through ToString, so a DBNull value is stored as an empty
                        // string rather than as null.
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@ManOrgID", row["ManOrgID"].ToString()));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@ManOrgName", row["ManOrgName"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString()));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGUID", strGUID));
                        Command.ExecuteNonQuery();
                    }
                    // Kind "13" takes its declared items from YTH_aptitude; every other kind takes
                    // them from tbaptitude. Each source has its own column names.
                    if (strSLB_Aptitudekindnum != "13")
                    {
                        // Columns are renamed on the way in: trade becomes tradeid, tradeboundnum
                        // becomes specialityid, applevel becomes TitleLevelID and atypenum becomes
                        // ThingSubID. zzlx comes from the kind argument for every row, and
                        // childsubid is the literal -1 in the SQL.
                        foreach (DataRow row in ds_zizhi.Tables["tbaptitude"].Rows)
                        {
                            Command.Parameters.Clear();
                            Command.CommandText = @"insert into SLB_tbDeclareContent(Row_GUID,SQGuid,zzlx,tradeid,specialityid,TitleLevelID,thingsubid,childsubid,TradeBoundChildName) 
 values (@Row_GUID,@SQGuid,@zzlx,@tradeid,@specialityid,@TitleLevelID,@thingsubid,-1,@TradeBoundChildName)";
                            // Declare rows use the brace-formatted GUID, for example
                            // "{xxxxxxxx-...}", unlike the plain format used for the other tables.
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B")));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", strGUID));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", strSLB_Aptitudekindnum));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@tradeid", row["trade"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@specialityid", row["tradeboundnum"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelID", row["applevel"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@ThingSubID", row["atypenum"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildName", row["TradeBoundChildName"]));
                            Command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // The integrated-kind rows have no bound column. tradetypenum supplies
                        // tradeid, and with "00" appended it also supplies specialityid.
                        // applylevelnum supplies the level, and TradeBoundChildName is stored as
                        // null.
                        foreach (DataRow row in ds_zizhi.Tables["YTH_aptitude"].Rows)
                        {
                            Command.Parameters.Clear();
                            Command.CommandText = @"insert into SLB_tbDeclareContent(Row_GUID,SQGuid,zzlx,tradeid,specialityid,TitleLevelID,thingsubid,childsubid,TradeBoundChildName) 
 values (@Row_GUID,@SQGuid,@zzlx,@tradeid,@specialityid,@TitleLevelID,@thingsubid,-1,@TradeBoundChildName)";
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B")));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", strGUID));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", strSLB_Aptitudekindnum));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@tradeid", row["tradetypenum"]));
                            // The speciality is the trade type followed by "00". For example,
                            // "13001" gives "1300100".
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@specialityid", row["tradetypenum"] + "00"));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelID", row["applylevelnum"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@ThingSubID", row["atypenum"]));
                            Command.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildName", System.DBNull.Value));
                            Command.ExecuteNonQuery();
                        }
                    }
                    foreach (DataRow row in ds.Tables["SLB_tbCorpAptitudeInfo"].Rows)
                    {
                        Command.Parameters.Clear();
                        Command.CommandText = @"insert into SLB_tbCorpAptitudeInfo(Row_GUID,SQGuid,certFBenCount,certid,Aptitudecontent,FZdate,validitydate,departmentid,zzlx,AwardDepart,certZBenCount) 
                            values(@Row_GUID,@SQGuid,@certFBenCount,@certid,@Aptitudecontent,@FZdate,@validitydate,@departmentid,@zzlx,@AwardDepart,@certZBenCount)";
                        // Every original-qualification row gets a newly generated key. The old
                        // Row_GUID from ds is used only to find that row's content rows.
                        string strSQLGUID = System.Guid.NewGuid().ToString();
                        // Before each original-qualification row is inserted, its content rows in
                        // ds are re-pointed from the row's old Row_GUID to the new key. This
                        // changes the caller's DataSet, and it must finish before the content rows
                        // are inserted below.
                        if (ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Count > 0)
                        {
                            for (int jj = 0; jj < ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Count; jj++)
                            {
                                // Keys are compared as strings, so a DBNull on either side reads
                                // as an empty string. Content rows that match no parent in this
                                // loop keep their old SQGUID and are inserted with it below.
                                if (ds.Tables["SLB_tbCorpAptitudeContent"].Rows[jj]["SQGUID"].ToString() == row["Row_GUID"].ToString())
                                {
                                    ds.Tables["SLB_tbCorpAptitudeContent"].Rows[jj]["SQGUID"] = strSQLGUID;
                                }
                            }

                        }
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", strSQLGUID));
                        // The parent application key is the new strGUID created above, not any
                        // SQGuid the row carried.
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", strGUID));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@certFBenCount", row["certFBenCount"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@certid", row["certid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Aptitudecontent", row["Aptitudecontent"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@FZdate", row["FZdate"], 2));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@validitydate", row["validitydate"], 2));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@departmentid", row["departmentid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", row["zzlx"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", row["AwardDepart"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@certZBenCount", row["certZBenCount"]));
                        Command.ExecuteNonQuery();
                    }
                    // Content rows are inserted last, so their SQGuid values already hold the new
                    // parent keys assigned in the loop above.
                    foreach (DataRow row in ds.Tables["SLB_tbCorpAptitudeContent"].Rows)
                    {
                        Command.Parameters.Clear();
                        Command.CommandText = @"insert into SLB_tbCorpAptitudeContent(Row_GUID,SQGuid,zzlx,tradeid,specid,levelid,Approvedate) values (@Row_GUID,@SQGuid,@zzlx,@tradeid,@specid,@levelid,@Approvedate)";
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString()));
                        // The value was updated as SQGUID in the loop above. DataRow column lookup
                        // ignores case when the name is unambiguous, so SQGuid reads that same
                        // column.
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQGuid", row["SQGuid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@zzlx", row["zzlx"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@tradeid", row["tradeid"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SpecID", row["SpecID"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@levelid", row["LevelId"]));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Approvedate", row["Approvedate"], 2));
                        Command.ExecuteNonQuery();
                    }
                }
                // Commit only after all deletes and inserts succeeded. Any exception goes to the
                // catch block, which rolls back, leaving the old application intact.
                Transaction.Commit();
                return true;
            }
            catch (Exception err)
            {
                // Rollback undoes the deletes as well. A failed insert therefore leaves the
                // previously saved application unchanged.
                if (Transaction != null) Transaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (DataReader != null)
                {
                    DataReader.Close();
                    DataReader.Dispose();
                }
                if (Transaction != null) Transaction.Dispose();
                if (Command != null) Command.Dispose();

                Command = null;
                Transaction = null;
                DataReader = null;
                m_UserInfo.CloseConnection();
            }
        }
      
        /// <summary>
        /// 根据上报文件编号获取资质申报表主键
        /// </summary>
        /// <param name="strUpFilenum">[in]上报文件编号</param>
        /// <param name="strErrMsg">[out]错误信息</param>
        /// <returns>
        /// 申报表主键, 未找到或出错时为 -1
        /// </returns>
        public string GetGUID(string strUpFilenum, out string strErrMsg)
        {
            // Returns the application's Row_GUID. It returns "-1" when no application has this
            // upload number or the query throws, and "" when the connection cannot be opened.
            strErrMsg = "";

            DataSet ds = null;
            BelralinDataAdapter Adapter = null;

            BelralinTransaction Transaction = null;
            BelralinCommand Command = null;

            object objCount = null;
            string strGUID = "";
            string strSQLSLB_TB_CORPSQINFO = "";
            string strSQLSLB_TB_SBCORPBASEINFO = "";//注册地方建设主管部门的信息表 
            string strSQLSLB_tbCorpAptitudeInfo = "";//原有资质表
            string strSQLSLB_tbCorpAptitudeContent = "";//原资质
            string strSQLSLB_tbDeclareContent = "";//申报资质
            string strSQLSLB_TB_SQFIRSTMANORG = "";
            string strSql = "";
            int Flag = 0;
            string strUpFileNum = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return "";
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                string strSQLDelete_STYRSTYRESULTBY = "";
                int nFilterCount = -1;
                string strFilter = "";

                // The transaction holds only this one read and is committed straight after it.
                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;


                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum   ";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFilenum));
                objCount = Command.ExecuteScalar();
                // Only null and DBNull count as missing. A stored empty Row_GUID is therefore
                // returned as "" rather than "-1".
                if (objCount != null && objCount != DBNull.Value)
                {
                    strGUID = objCount.ToString();
                }
                else
                {
                    strGUID = "-1";
                }

                Transaction.Commit();
                // Commit is reached for both the found and the not-found result; only an exception
                // leads to rollback.
                return strGUID;
            }
            catch (Exception err)
            {
                if (Transaction != null) Transaction.Rollback();
                strErrMsg = err.Message;
                return "-1";
            }
            finally
            {
                if (Transaction != null) Transaction.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 新资质
        /// <summary>
        /// 根据上报文件类型获取上报文件编号
        /// </summary>
        /// <param name="strAptitudeKindNum">[in]上报文件类型</param>
        /// <param name="strErrMsg">[out]错误信息</param>
        /// <returns>
        /// 上报文件编号, 未找到或出错时为 -1
        /// </returns>
        public string GetUpfileNum(string strAptitudeKindNum, out string strErrMsg)
        {
            // Returns the first UpFileNum whose UpFileTypeNum equals the given kind. It returns
            // "-1" when there is none or the query throws, and "" when the connection cannot be
            // opened.
            strErrMsg = "";

            DataSet ds = null;
            BelralinDataAdapter Adapter = null;

            BelralinTransaction Transaction = null;
            BelralinCommand Command = null;

            object objCount = null;
            string strGUID = "";
            string strSQLSLB_TB_CORPSQINFO = "";
            string strSQLSLB_TB_SBCORPBASEINFO = "";//注册地方建设主管部门的信息表 
            string strSQLSLB_tbCorpAptitudeInfo = "";//原有资质表
            string strSQLSLB_tbCorpAptitudeContent = "";//原资质
            string strSQLSLB_tbDeclareContent = "";//申报资质
            string strSQLSLB_TB_SQFIRSTMANORG = "";
            string strSql = "";
            int Flag = 0;
            string strUpFileNum = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return "";
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                string strSQLDelete_STYRSTYRESULTBY = "";
                int nFilterCount = -1;
                string strFilter = "";

                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;


                // The kind is compared with UpFileTypeNum. No ORDER BY is given, so with several
                // matches the first row the database returns wins.
                Command.CommandText = "select UpFileNum from tbUpFile where UpFileTypeNum=@UpFileTypeNum   ";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", strAptitudeKindNum));
                objCount = Command.ExecuteScalar();
                if (objCount != null && objCount != DBNull.Value)
                {
                    strGUID = objCount.ToString();
                }
                else
                {
                    strGUID = "-1";
                }

                Transaction.Commit();
                return strGUID;
            }
            catch (Exception err)
            {
                if (Transaction != null) Transaction.Rollback();
                strErrMsg = err.Message;
                return "-1";
            }
            finally
            {
                if (Transaction != null) Transaction.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// This looks up aptitudekindnum in tbAptitudeBasicInfo by aptitude number. The result is
        /// "-1" when not found or on error, and "" when the connection cannot be opened.
        /// </summary>
        public string GetAptitudeKindNum(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet ds = null;
            BelralinDataAdapter Adapter = null;

            BelralinTransaction Transaction = null;
            BelralinCommand Command = null;

            object objCount = null;
            string strGUID = "";
            string strSQLSLB_TB_CORPSQINFO = "";
            string strSQLSLB_TB_SBCORPBASEINFO = "";//注册地方建设主管部门的信息表 
            string strSQLSLB_tbCorpAptitudeInfo = "";//原有资质表
            string strSQLSLB_tbCorpAptitudeContent = "";//原资质
            string strSQLSLB_tbDeclareContent = "";//申报资质
            string strSQLSLB_TB_SQFIRSTMANORG = "";
            string strSql = "";
            int Flag = 0;
            string strAptitudeKindNum = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return "";
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                string strSQLDelete_STYRSTYRESULTBY = "";
                int nFilterCount = -1;
                string strFilter = "";

                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;


                Command.CommandText = "select aptitudekindnum from tbAptitudeBasicInfo where aptitudenum=@aptitudenum   ";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@aptitudenum", strUpFileNum));
                objCount = Command.ExecuteScalar();
                if (objCount != null && objCount != DBNull.Value)
                {
                    // The input variable is reused to hold the result. The found aptitudekindnum,
                    // not the upload number passed in, is what gets returned.
                    strUpFileNum = objCount.ToString();
                }
                else
                {
                    strUpFileNum = "-1";
                }

                Transaction.Commit();
                return strUpFileNum;
            }
            catch (Exception err)
            {
                if (Transaction != null) Transaction.Rollback();
                strErrMsg = err.Message;
                return "-1";
            }
            finally
            {
                if (Transaction != null) Transaction.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除资质申报【删除申报材料】
        /// </summary>
        /// <param name="strID">[in]上报文件编号</param>
        /// <param name="strErrMsg">[out]错误信息</param>
        /// <returns>
        /// true  : 删除成功
        /// false : 删除失败
        /// </returns>
        public bool DeleteAptitudeUpload_CheckAptitude(string strID
            , out string strErrMsg)
        {
            // Returns true once the deletes have been committed, including when no application
            // matches strID and nothing is removed. On an exception everything is rolled back and
            // false is returned.
            strErrMsg = "";

            BelralinTransaction Transaction = null;
            BelralinCommand Command = null;
            BelralinDataReader DataReader = null;

            object objCount = null;
            string strGUID = "";
            string strSQLSLB_TB_CORPSQINFO = "";
            string strSQLSLB_TB_SBCORPBASEINFO = "";//注册地方建设主管部门的信息表 
            string strSQLSLB_tbCorpAptitudeInfo = "";//原有资质表
            string strSQLSLB_tbCorpAptitudeContent = "";//原资质
            string strSQLSLB_tbDeclareContent = "";//申报资质
            string strSQLSLB_TB_SQFIRSTMANORG = "";
            string strSql = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                Command = m_UserInfo.CreateCommand();
                string strSQLDelete_SLB_TB_CORPSQINFO = "";
                string strSQLDelete_SLB_TB_SBCORPBASEINFO = "";
                string strSQLDelete_SLB_TB_SQFIRSTMANORG = "";
                string strSQLDelete_SLB_tbCorpAptitudeContent = "";
                string strSQLDelete_SLB_tbCorpAptitudeInfo = "";
                string strSQLDelete_SLB_tbDeclareContent = "";
                int nFilterCount = -1;
                string strFilter = "";

                Transaction = m_UserInfo.BeginTransaction();
                Command.Transaction = Transaction;




                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                objCount = Command.ExecuteScalar();
                Command.Parameters.Clear();
                if (objCount != null && objCount != DBNull.Value)
                {
                    strGUID = objCount.ToString();
                }
                else
                {
                    // With no match the empty key is used, so the deletes below reach only rows
                    // whose key is the empty string.
                    strGUID = "";
                }
                // The six deletes match those in SaveAptitudeUpload_CheckAptitude and run in the
                // same order, but nothing is inserted afterwards.
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_TB_CORPSQINFO      where Row_GUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_CORPSQINFO where Row_GUID='" + strGUID + "'";
                Command.ExecuteNonQuery();

                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_TB_SBCORPBASEINFO       where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_SBCORPBASEINFO  where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_TB_SQFIRSTMANORG       where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_TB_SQFIRSTMANORG  where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbCorpAptitudeContent       where SQGUID in  (select Row_GUID  from    SLB_tbCorpAptitudeInfo where  SQGUID ='" + strGUID + "') ";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_tbCorpAptitudeContent  where SQGUID in  (select Row_GUID  from    SLB_tbCorpAptitudeInfo where  SQGUID ='" + strGUID + "') ";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbCorpAptitudeInfo      where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_tbCorpAptitudeInfo where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                if (m_UserInfo.DataType == DatabaseType.MSSQL) 
                    Command.CommandText = @"delete SLB_tbDeclareContent      where SQGUID='" + strGUID + "'";

                else if (m_UserInfo.DataType == DatabaseType.Access
                        || m_UserInfo.DataType == DatabaseType.SQLite)
                    Command.CommandText = @"delete from SLB_tbDeclareContent where SQGUID='" + strGUID + "'";
                Command.ExecuteNonQuery();
                Transaction.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (Transaction != null) Transaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (DataReader != null)
                {
                    DataReader.Close();
                    DataReader.Dispose();
                }
                if (Transaction != null) Transaction.Dispose();
                if (Command != null) Command.Dispose();

                Command = null;
                Transaction = null;
                DataReader = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        /// <summary>
        /// This loads one application for editing. Content rows are read only for the first
        /// original-qualification row that ExecuteScalar returns.
        /// </summary>
        public DataSet SLB_CertShenQing_Read(string strUpFileID, out string strErrMsg)
        {
            // Returns null with a message on failure, otherwise seven tables. When the upload
            // number matches no application, the tables are present but empty, except
            // tbCorpbasicinfo, which has no filter.
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;
            string strSQL_GU = "";
            object obj = null;
            string strSQLSQID = "";
            string strID = "";
            string strSQLSLB_TB_CORPSQINFO = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            string strSQLSLB_TB_SBCORPBASEINFO = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
            string strSQLSLB_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            // Unlike ReadUpdateInfoDataSet, content rows are selected by a single parent key,
            // filled in below from the first original-qualification row.
            string strSQLSLB_tbCorpAptitudeContent = @"select * from SLB_tbCorpAptitudeContent where SQGUID='{0}' ";
            string strSQLSLB_tbDeclareContent = @"select * from SLB_tbDeclareContent where SQGUID='{0}' ";
            string strSQLSLB_TB_SQFIRSTMANORG = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";

            string strSQLtbCorpbasicinfo =
@"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLtbCorpbasicinfo = @"select t1.*,t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID));
                obj = Command.ExecuteScalar();
                Command.Parameters.Clear();

                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strID = obj.ToString();
                }
                else
                {
                    strID = "";
                }
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();

                Command.CommandText = string.Format(strSQLSLB_TB_CORPSQINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_CORPSQINFO");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SBCORPBASEINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SBCORPBASEINFO");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo");

                // ExecuteScalar returns only the first Row_GUID, so content belonging to any
                // further original-qualification rows is not loaded here.
                Command.CommandText = "select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strID + "'";
                obj = Command.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strSQL_GU = obj.ToString();
                }
                else
                {
                    strSQL_GU = "";
                }
                // With no original-qualification row, strSQL_GU is empty and the content query
                // returns no rows.
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeContent, strSQL_GU);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeContent");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbDeclareContent");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SQFIRSTMANORG, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SQFIRSTMANORG");

                // The company query has no WHERE clause, so every tbCorpbasicinfo row is returned
                // regardless of the application.
                Adapter.SelectCommand.CommandText = strSQLtbCorpbasicinfo;
                // The table name ends with a space. DataTableCollection lookups ignore case but
                // not spaces, so the table is found only as "tbCorpbasicinfo " with the trailing
                // space.
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpbasicinfo ");
                return ds;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        #region 上报
        /// <summary>
        /// This is the pre-submission check. It fails when no application exists for the upload
        /// file, or when a kind that needs an original qualification has no original-qualification
        /// or content rows.
        /// </summary>
        public bool IsAllowUploadZZSB(string strUpFileNum, string strUpFileTypeNum, out string strErrMsg)
        {
            // Returns true when the application exists and, if any declared item is of a kind that
            // needs original data, at least one original-qualification row and one content row
            // exist. Otherwise it returns false with a message. Connection and query failures also
            // return false.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;
            string strGUID = "";
            object obj = null;
            string strSQL = "";
            string strID = "";
            string strSQLSLB_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            string strSQLSLB_tbCorpAptitudeContent = "";
            // AptitudeContentID is built from dictionary codes as text. With no trade-bound match
            // it is the trade code followed by "0000" and the level. With a match it is the bound
            // code followed by "00" and the level.
            strSQLSLB_tbCorpAptitudeContent = @"select t1.Row_GUID, t1.SQGUID, 
  case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum+'0000'+t4.CertLevelID
          else  t3.SLB_TBTradeBoundNum+'00'+t4.CertLevelID  end  as  AptitudeContentID,
t1.ZZLX, 
 t2.SLB_TBTradeTypeNum  as   TradeID, 
 case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum+'00'
          else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as LevelID,t1.ApproveDate
  from SLB_tbCorpAptitudeContent    t1   
  left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' )    ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite version concatenates with || and pads less: "00" when there is no
                // bound match, and nothing when there is. For example, bound "10210300" and level
                // "7" give "102103007".
                strSQLSLB_tbCorpAptitudeContent = @"select t1.Row_GUID, t1.SQGUID, 
  case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum || '00' || t4.CertLevelID
          else  t3.SLB_TBTradeBoundNum || t4.CertLevelID  end  as  AptitudeContentID,
t1.ZZLX, 
 t2.SLB_TBTradeTypeNum  as   TradeID, 
 case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum || '00'
          else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as LevelID,t1.ApproveDate
  from SLB_tbCorpAptitudeContent    t1   
  left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' )    ";
            }

            string strSQLSLB_tbDeclareContent = "";
            // Upload type "12" maps thingsubid with a fixed table: '1' to 1, '2' to 2, '4' to 3,
            // '5' to 4 and '113' to 99. Declared items '2', '4' and '5' therefore trigger the
            // original-data check below, and no item can map to 6.
            if (strUpFileTypeNum == "12")
            {
                strSQLSLB_tbDeclareContent = @"select   ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult, 
  SQGUID, SQGUID2, ZZLX, 

  case t1.thingsubid
    when '1' then 1
    when '2' then 2
    when '4' then 3
    when '5' then 4
    when '113' then 99
    else       null end as thingsubid,

  AptitudeContentID   
  from SLB_tbDeclareContent t1
  where SQGUID='{0}' ";
            }
            else
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // In this mapping '007' becomes 1, '016' becomes 13, and '005' and '012'
                    // become 99. An application whose declared items carry only those codes passes
                    // without original data. Codes the CASE does not list give ''.
                    strSQLSLB_tbDeclareContent = @"select      ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum||'00' 
  else  t3.SLB_TBTradeBoundNum  end as  SpecialityID, SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX,   case t1.ThingSubID    when '001' then 6    when '002' then 2    when '004' then 3    when '013' then 4    when '005' then 99    when '007' then 1    when '014' then 6    when '010' then 6    when '015' then 6    when '016' then 13    when '012' then 99    else            ''     end as ThingSubID , AptitudeContentID  
  from SLB_tbDeclareContent t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID   
 left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum  
  where SQGUID='{0}' ";
                }
                else
                {
                    // This is the same as the SQLite query, except that + concatenates text
                    // instead of ||.
                    strSQLSLB_tbDeclareContent = @"select      ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum+'00' 
  else  t3.SLB_TBTradeBoundNum  end as  SpecialityID, SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX,   case t1.ThingSubID    when '001' then 6    when '002' then 2    when '004' then 3    when '013' then 4    when '005' then 99    when '007' then 1    when '014' then 6    when '010' then 6    when '015' then 6    when '016' then 13    when '012' then 99    else            ''     end as ThingSubID , AptitudeContentID  
  from SLB_tbDeclareContent t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID   
 left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum  
  where SQGUID='{0}' ";
                }
            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum));
                obj = Command.ExecuteScalar();
                Command.Parameters.Clear();

                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strID = obj.ToString();
                }
                else
                {
                    strID = "";
                }
                // A missing application is reported as a failure with a message before any other
                // table is read.
                if (strID == "")
                {
                    strErrMsg = "暂无资质证书申报数据，请重新生成！";
                    return false;
                }
                // The adapter reuses the command whose parameters were just cleared, so the
                // formatted queries run without parameters.
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo");

                // Unlike the check in ReadAptitudeDataSetFor_Upload, this method does not reject
                // content rows whose AptitudeContentID came out null.
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeContent");
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbDeclareContent");
                // The codes 2, 3, 4 and 6 come from the ThingSubID CASE above. Those kinds require
                // the original-qualification data to be filled in.
                if (ds.Tables["SLB_tbDeclareContent"].Select("ThingSubID in (2,3,4,6)").Length > 0)
                {
                    // Content rows are read through their original-qualification parents. An empty
                    // SLB_tbCorpAptitudeInfo therefore also leaves SLB_tbCorpAptitudeContent
                    // empty, and either count being zero fails the check.
                    if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count == 0 || ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Count == 0)
                    {
                        strErrMsg = "报受理办信息采集表中未填写原资质信息，请重新生成并根据实际证书情况完善原资质内容！";
                        return false;
                    }
                }

                // Items whose codes map to 1, 13, 99 or '' need no original data. An application
                // with only such items passes here even when both original-qualification tables
                // are empty.
                return true;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        /// <summary>
        /// 【上报】读取资质申报信息数据
        /// </summary>
        /// <param name="iSendType">0 保存磁盘 其他 上报</param>
        /// <param name="strDestDir">保存目录</param>
        /// <param name="strUpFileNum">上报文件编号</param>
        /// <param name="strUpFileTypeNum">上报文件类型</param>
        /// <param name="nSendDest">1 保存为文件</param>
        /// <param name="CorpBasicTable">随数据上报的文件内容</param>
        /// <param name="tempQEIDownLoadDataState">进度显示</param>
        /// <returns></returns>
        public bool ReadAptitudeDataSetFor_Upload(int iSendType,
                                        string strDestDir,
                                        string strUpFileNum,
                                        string strUpFileTypeNum,
                                        int nSendDest,
                                        byte[] CorpBasicTable, QEIDownLoadDataState tempQEIDownLoadDataState) //主管部门发送数据
        {
            // Nothing is returned through out parameters here. Every message goes to
            // tempQEIDownLoadDataState, and the result is only true or false.
            string strErrMsg = "";
            //给主管部门上报
            string strXML = "";
            string strFileName = "";
            string strBarCode = "";
            string strZZLX = "";//资质类型
            string strSQSX = "";//申请类型
            string strCorpName = "";
            string strCorpCode = "";
            string strCertCode = "";
            string strDivisionID = "";
            string strSQLSLB_TB_CORPSQINFO = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            string strSQLSLB_TB_SBCORPBASEINFO = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";//注册地方建设主管部门的信息表 
            DataSet ds2 = null;
            // This progress call runs before the try block. A null tempQEIDownLoadDataState
            // therefore throws straight to the caller instead of producing false.
            tempQEIDownLoadDataState.SetDUpdateText("读取受理办证书申报数据...\r\n");
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;
            byte[] xmlByte = null;
            object obj = null;
            string strGUID = "";
            string strSQL = "";
            string strID = "";


            string strSQLSLB_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
            string strSQLSLB_tbCorpAptitudeContent = "";
            // The content query is the same one IsAllowUploadZZSB uses. AptitudeContentID is
            // derived here in SQL and checked for null further down.
            strSQLSLB_tbCorpAptitudeContent = @"select t1.Row_GUID, t1.SQGUID, 
  case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum+'0000'+t4.CertLevelID
          else  t3.SLB_TBTradeBoundNum+'00'+t4.CertLevelID  end  as  AptitudeContentID,
t1.ZZLX, 
 t2.SLB_TBTradeTypeNum  as   TradeID, 
 case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum+'00'
          else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as LevelID,t1.ApproveDate
  from SLB_tbCorpAptitudeContent    t1   
  left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' )    ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLSLB_tbCorpAptitudeContent = @"select t1.Row_GUID, t1.SQGUID, 
  case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum || '00' || t4.CertLevelID
          else  t3.SLB_TBTradeBoundNum || t4.CertLevelID  end  as  AptitudeContentID,
t1.ZZLX, 
 t2.SLB_TBTradeTypeNum  as   TradeID, 
 case when   t3.SLB_TBTradeBoundNum is null 
          then  t2.SLB_TBTradeTypeNum || '00'
          else  t3.SLB_TBTradeBoundNum   end  as   SpecID,t4.CertLevelID as LevelID,t1.ApproveDate
  from SLB_tbCorpAptitudeContent    t1   
  left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecID  and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4 on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' )    ";
            }

            string strSQLSLB_tbDeclareContent = "";
            // Upload type "12" maps the declare rows with fixed code tables instead of dictionary
            // joins. ThingSubID values outside '1', '2', '4', '5' and '113' become null and so
            // never match the original-qualification checks below.
            if (strUpFileTypeNum == "12")
            {
                // Type "12" rewrites codes with fixed tables instead of joins. For example,
                // TradeID '13002' becomes TradeID '113020' and SpecialityID '11302000', and
                // TitleLevelID '42' becomes '76'. Values outside the tables become null.
                strSQLSLB_tbDeclareContent = @"select   ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult, 
  SQGUID, SQGUID2, ZZLX, 

  case t1.TradeID
    when '13001' then   '113010'
    when '13002' then   '113020'
    when '13003' then   '113030'
    when '13004' then  '113040'
    else            null
     end as TradeID, 

  case t1.TradeID
    when '13001' then   '11301000'
    when '13002' then   '11302000'
    when '13003' then   '11303000'
    when '13004' then  '11304000'
    else            null
     end as SpecialityID, 

  case t1.TitleLevelID
    when '41' then '77'
    when '42' then '76'
    when '43' then '75'
    else            null
     end as TitleLevelID,

  case t1.thingsubid
    when '1' then 1
    when '2' then 2
    when '4' then 3
    when '5' then 4
    when '113' then 99
    else       null end as thingsubid,

  AptitudeContentID   
  from SLB_tbDeclareContent t1
  where SQGUID='{0}' ";
            }
            else
            {
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // Besides the numeric ThingSubID, this query adds ATypeName, the text name of
                    // the same code, which the type "12" branch does not provide.
                    strSQLSLB_tbDeclareContent = @"select      ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum||'00' 
  else  t3.SLB_TBTradeBoundNum  end as  SpecialityID, SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX,   case t1.ThingSubID    when '001' then 6    when '002' then 2    when '004' then 3    when '013' then 4    when '005' then 99    when '007' then 1    when '014' then 6    when '010' then 6    when '015' then 6    when '016' then 13    when '012' then 99    else            ''     end as ThingSubID , case t1.ThingSubID    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    when '007' then '首次申请'    when '014' then '重新核定'    when '010' then '吸收合并'    when '015' then '整体改制'    when '016' then '换证'    when '012' then '跨省变更'    else                    ''     end as ATypeName ,  AptitudeContentID  
  from SLB_tbDeclareContent t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID   
 left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum  
  where SQGUID='{0}' ";
                }
                else
                {
                    strSQLSLB_tbDeclareContent = @"select      ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum+'00' 
  else  t3.SLB_TBTradeBoundNum  end as  SpecialityID, SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX,   case t1.ThingSubID    when '001' then 6    when '002' then 2    when '004' then 3    when '013' then 4    when '005' then 99    when '007' then 1    when '014' then 6    when '010' then 6    when '015' then 6    when '016' then 13    when '012' then 99    else            ''     end as ThingSubID ,  case t1.ThingSubID    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    when '007' then '首次申请'    when '014' then '重新核定'    when '010' then '吸收合并'    when '015' then '整体改制'    when '016' then '换证'    when '012' then '跨省变更'    else                    ''     end as ATypeName ,  AptitudeContentID  
  from SLB_tbDeclareContent t1   left join tbTradeTypeDic t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID   
 left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum  
  where SQGUID='{0}' ";
                }
            }
            // All area departments are read. No province filter is applied for the upload.
            string strSQLSLB_tb_AREADEPT = @"select * from SLB_TB_AREADEPT       ";

            string strSQLfun_SLB_TB_SQFIRSTMANORG = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                Command = m_UserInfo.CreateCommand();
                // This clears AcceptDate of the application being sent only; a new bar code below
                // sets it again.
                Command.CommandText = "update SLB_TB_CORPSQINFO set AcceptDate=null where UpFileNum=@UpFileNum";
                // The @UpFileNum parameter added for the update stays on the command and is reused
                // by the select on the next lines. It is cleared only after that select.
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum));
                Command.ExecuteNonQuery();

                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                obj = Command.ExecuteScalar();
                Command.Parameters.Clear();

                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strID = obj.ToString();
                }
                else
                {
                    strID = "";
                }
                if (strID == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("暂无资质证书申报数据，请重新生成！\r\n");
                    return false;
                }
                // From here on, queries run without parameters and receive the Row_GUID by string
                // formatting.
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds2 = new DataSet();
                Command.CommandText = string.Format(strSQLSLB_TB_CORPSQINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_TB_CORPSQINFO");
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SBCORPBASEINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_TB_SBCORPBASEINFO");
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_tbCorpAptitudeInfo");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_tbCorpAptitudeContent");
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_tbDeclareContent");

                // The codes tested here come from the CASE mapping in the declare query: 2, 3 and
                // 4 come from '002', '004' and '013'; 6 comes from '001', '014', '010' and '015'.
                // For those kinds, at least one original-qualification row and one content row
                // must exist.
                if (ds2.Tables["SLB_tbDeclareContent"].Select("ThingSubID in (2,3,4,6)").Length > 0)
                {
                    if (ds2.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count == 0 || ds2.Tables["SLB_tbCorpAptitudeContent"].Rows.Count == 0)
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("报受理办信息采集表中未填写原资质信息，请重新生成并根据实际证书情况完善原资质内容！\r\n");
                        return false;
                    }
                }
                // This is a second check for the same kinds. The content rows must each map to a
                // dictionary entry; a failed left join leaves AptitudeContentID null, and the
                // application is rejected.
                if (ds2.Tables["SLB_tbDeclareContent"].Select("ThingSubID in (2,3,4,6)").Length > 0)
                {
                    if (ds2.Tables["SLB_tbCorpAptitudeContent"].Select("AptitudeContentID is null").Length > 0)
                    {
                        tempQEIDownLoadDataState.SetDUpdateText("报受理办信息采集表中原资质信息填写有误，请重新生成并根据实际证书情况完善原资质内容！\r\n");
                        return false;
                    }
                }
                if (ds2.Tables["SLB_tbDeclareContent"].Rows.Count > 0)
                {
                    // The loop rewrites declare rows in memory only; the database rows are left
                    // unchanged. For example, with type "12", SpecialityID '11302000' and
                    // TitleLevelID '76' give AptitudeContentID "1130200076", and TradeID '113020'
                    // is left as it is.
                    for (int i = 0; i < ds2.Tables["SLB_tbDeclareContent"].Rows.Count; i++)
                    {
                        // For trade "102100" with an 8-character SpecialityID, the trade is
                        // replaced by the first six characters of the speciality. For example,
                        // SpecialityID "10210300" makes TradeID "102103". Shorter or longer
                        // speciality codes leave the trade unchanged.
                        if (ds2.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"].ToString() == "102100"
                            && ds2.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Length == 8)
                        {
                            ds2.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"] = ds2.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Substring(0, 6);
                        }
                        // Each declare row gets a fresh brace-formatted GUID on every send, so the
                        // Row_GUID values in the package never match the ones stored locally.
                        ds2.Tables["SLB_tbDeclareContent"].Rows[i]["Row_Guid"] = System.Guid.NewGuid().ToString("B");
                        // The content ID is the speciality code followed by the level code as
                        // plain text. For example, "10210300" and "7" give "102103007". When
                        // either value is DBNull it contributes an empty string.
                        ds2.Tables["SLB_tbDeclareContent"].Rows[i]["AptitudeContentID"] = ds2.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString() + ds2.Tables["SLB_tbDeclareContent"].Rows[i]["TitleLevelID"].ToString();
                    }
                }
                // The area-department list is read from the XML cache under Report when that file
                // exists. Otherwise it is queried and the cache file is written, and later calls
                // never refresh it.
                bool IsExists = false;
                string strRepPath1 = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Report\{0}.xml");
                // Only the area cache is used here; the organisation cache and the
                // province-filtered list are not needed for upload.
                string[] strXMLS = new string[1] { "TB_AREADEPT:SLB_tb_AreaDept"  };
                if (File.Exists(string.Format(strRepPath1, strXMLS[0].Split(':')[0])))
                {
                    DataTable dtText = new DataTable();
                    dtText.ReadXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]));
                    dtText.TableName = strXMLS[0].Split(':')[1];
                    if (dtText != null)
                    {
                        IsExists = true;
                        ds2.Tables.Add(dtText);
                    }
                    else
                    {
                        IsExists = false;
                    }
                }
                if (!IsExists)
                {
                    Adapter.SelectCommand.CommandText = strSQLSLB_tb_AREADEPT;
                    m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_TB_AREADEPT");
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"))) System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report"));
                    // The cache file written here holds every department, the same content the
                    // survey and read loads write. Any of the three methods can therefore create
                    // the cache for the others.
                    ds2.Tables["SLB_tb_AreaDept"].WriteXml(string.Format(strRepPath1, strXMLS[0].Split(':')[0]), XmlWriteMode.WriteSchema);
                }
                Adapter.SelectCommand.CommandText = string.Format(strSQLfun_SLB_TB_SQFIRSTMANORG, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds2, "SLB_TB_SQFIRSTMANORG");
                if (ds2.Tables["SLB_TB_SQFIRSTMANORG"].Rows.Count > 0)
                {
                    // Only the first first-instance organisation row is resolved, by matching its
                    // name against AREADEPTNAME. If several departments share that name, the last
                    // match wins. If none match, ManOrgID keeps its stored value.
                    for (int i = 0; i < ds2.Tables["SLB_TB_AREADEPT"].Rows.Count; i++)
                    {
                        if (ds2.Tables["SLB_TB_AREADEPT"].Rows[i]["AREADEPTNAME"].ToString() == ds2.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgName"].ToString())
                        {
                            ds2.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgID"] = ds2.Tables["SLB_TB_AREADEPT"].Rows[i]["areadeptid"].ToString();
                        }
                    }
                }
                string strSQLType = "";
                string strSQLZZLXType = "";
                // The SQType and zzlx labels are used only in the file name built further down;
                // they do not change the packaged data.
                if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows.Count > 0)
                {
                    if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString() == "20")
                    {
                        strSQLType = "申请";
                    }
                    else if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString() == "30")
                    {
                        strSQLType = "变更";
                    }
                    if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "1")
                    {
                        strSQLZZLXType = "勘察";
                    }
                    else if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "2")
                    {
                        strSQLZZLXType = "设计";
                    }
                    else if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString() == "13")
                    {
                        strSQLZZLXType = "一体化";
                    }
                }
                // Rows[0] throws when the application has no SLB_TB_SBCORPBASEINFO row. The outer
                // catch turns that into a progress message and a false result.
                strCorpName = ds2.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["corpname"].ToString();
                // corpname and orgid come from the application's own company-information row, not
                // from tbCorpbasicinfo.
                strCorpCode = ds2.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["orgid"].ToString();
                // The organisation code is sent without hyphens. For example, "12345678-9" becomes
                // "123456789".
                strCorpCode = strCorpCode.Replace("-", "");
                strCertCode = strCorpCode;
                // SQType, AreaID and zzlx are read from the first application row. That row exists
                // because strID was just read from the same table.
                strSQSX = ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQType"].ToString();
                strDivisionID = ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AreaID"].ToString();
                strZZLX = ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["zzlx"].ToString();
                // iSendType 0 prepares a package for saving to disk. Any other value sends the
                // package to the acceptance server and may need a barcode first.
                if (iSendType == 0)
                {
                    // When saving to disk, the packaged copy carries no barcode and today's date.
                    // Only the in-memory row changes; the database keeps whatever barcode it had.
                    ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = DBNull.Value;
                    // SQLite receives the date as 'yyyy-MM-dd' text. The other databases get a
                    // DateTime that includes the current time.
                    if (m_UserInfo.DataType == DatabaseType.SQLite)
                        ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    else
                        ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now;
                }
                else//上报获取条形码
                {
                    // A barcode is requested only when the row has none. Re-sending an application
                    // that already has a barcode reuses it instead of asking the service again.
                    if (ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString().Trim() == "")
                    {
                        // AreaID is passed to the barcode service as the department number, so an
                        // empty value has to be refused here. A non-numeric value makes
                        // Convert.ToInt32 throw, and the outer catch reports it.
                        if (string.IsNullOrEmpty(strDivisionID))
                        {
                            tempQEIDownLoadDataState.SetDUpdateText(" 请选择初审部门！\r\n");
                            return false;
                        }

                        int nVer = 0;
                        // AreaID is converted to a number and passed as the department number. A
                        // null or empty barcode ends the send with the fixed network message shown
                        // below, not the service's own strErrMsg.
                        strBarCode = GetBarCode(Convert.ToInt32(strDivisionID), out strErrMsg, out nVer);
                        if (string.IsNullOrEmpty(strBarCode))
                        {
                            tempQEIDownLoadDataState.SetDUpdateText(" 获取条形码失败，可能网络出错，稍候再试，如果还不能上报，请保存上报文件，使用U盘或光盘上报！！\r\n");
                            return false;
                        }
                        // The barcode is set both on the in-memory row, which is what gets
                        // packaged, and in the database below, so a later send finds it and skips
                        // the service call.
                        ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = strBarCode;
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                        else
                            ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = DateTime.Now;
                        // Both branches build the same statement. AcceptDate is written as a
                        // "yyyy-MM-dd" text literal for every database type, while the in-memory
                        // row above gets a DateTime for non-SQLite databases.
                        strSQL = "update SLB_TB_CORPSQINFO set SQBarCode=@SQBarCode"
                                    + ",AcceptDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                                    + "'  where Row_GUID=@Row_GUID   ";
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            strSQL = "update SLB_TB_CORPSQINFO set SQBarCode=@SQBarCode"
                                       + ",AcceptDate='" + DateTime.Now.ToString("yyyy-MM-dd")
                                       + "'  where Row_GUID=@Row_GUID   ";
                        Command.CommandText = strSQL;
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@SQBarCode", strBarCode));
                        Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", strID));
                        // This method uses no transaction, so the barcode update is not undone if
                        // packaging or sending fails later.
                        Command.ExecuteNonQuery();
                        Command.Parameters.Clear();
                    }
                }
                // The area-department table was only needed to resolve ManOrgID. It is removed
                // before packaging so it is neither encrypted nor sent. DataTableCollection name
                // lookup ignores case when only one table matches, so this also finds the table
                // when it was loaded from XML as "SLB_tb_AreaDept".
                ds2.Tables.Remove("SLB_TB_AREADEPT");

                strFileName = "";
                // The file name has the form corpname_kind_type_yyyyMMddHHmmss.slb. An unknown
                // SQType or zzlx leaves an empty segment, as in "X__设计_20240101120000.slb".
                strFileName = ds2.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["corpname"] + "_" + strSQLType + "_" + strSQLZZLXType + "_" + string.Format("{0}.slb", DateTime.Now.ToString("yyyyMMddHHmmss"));
                tempQEIDownLoadDataState.SetDUpdateText("读取受理办资质证书数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包受理办资质证书申报数据...\r\n");
                // The dataset is encrypted and compressed here, while its tables still carry their
                // full "SLB_..." names. The renaming further down happens afterwards, so it does
                // not change these bytes.
                xmlByte = EncryptSymmetricDS(ds2, out strErrMsg);
                // A null result means EncryptCore failed. Its message is shown, and nothing is
                // saved or sent.
                if (xmlByte == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包受理办资质证书申报数据成功！\r\n");

                if (iSendType == 0)//保存磁盘
                {
                    // When iSendType is 0 and nSendDest is not 1, nothing is written, yet the
                    // method still returns true.
                    if (nSendDest == 1)
                    {
                        foreach (DataTable dt in ds2.Tables)
                        {
                            // Substring(4) drops the first four characters of each table name,
                            // turning "SLB_TB_CORPSQINFO" into "TB_CORPSQINFO". Every table left
                            // in ds2 must therefore have a name of at least four characters that
                            // starts with a four-character prefix, or this throws or produces a
                            // wrong name.
                            dt.TableName = dt.TableName.Substring(4);
                        }
                        // The package header carries the company name, the hyphen-free
                        // organisation code, the kind, the application type, a Ver entry taken
                        // from Ver.V, and today's date. The renamed tables become its detail data.
                        DataPackage pck = new DataPackage();
                        pck.SetItemValue("CorpName", strCorpName);
                        pck.SetItemValue("CorpCode", strCertCode);
                        pck.SetItemValue("ZZLX", strZZLX);
                        pck.SetItemValue("SQSX", strSQSX);
                        pck.SetItemValue("Ver", Ver.V.ToString());
                        pck.SetItemValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd"));
                        pck.SetDetailData(ds2);
                        // strDestDir is joined to the name by plain concatenation, so it must
                        // already end with a path separator.
                        pck.SaveToXml(strDestDir + strFileName);
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质证书变更数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    }
                    return true;
                }
                //上报
                DataPackage pck2 = new DataPackage();
                pck2.SetItemValue("CorpName", strCorpName);
                pck2.SetItemValue("CorpCode", strCertCode);
                pck2.SetItemValue("ZZLX", strZZLX);
                pck2.SetItemValue("SQSX", strSQSX);
                pck2.SetItemValue("Ver", Ver.V.ToString());
                pck2.SetItemValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd"));
                // The barcode is read from the in-memory row, so it is either the one already
                // stored or the one just obtained.
                string barcode = ds2.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString();

                foreach (DataTable dt in ds2.Tables)
                {
                    // This is the same prefix strip as in the save-to-disk branch, so the package
                    // sent to the server uses the short table names. SLB_TB_AREADEPT was removed
                    // earlier, so it is not renamed or sent.
                    dt.TableName = dt.TableName.Substring(4);
                }
                pck2.SetDetailData(ds2);
                strXML = pck2.ToXml();
                // CorpBasicTable goes to the service as the byte payload alongside the XML. The
                // barcode, company name and code are sent as separate arguments.
                bool retbool = UpLoad(ds2, barcode, strCorpName, strCorpCode, strXML, strZZLX, strSQSX, CorpBasicTable, out strErrMsg);
                
                if (!retbool)
                    tempQEIDownLoadDataState.SetDUpdateText("发送受理办资质证书申报数据报错：" + strErrMsg + "\r\n");
                else
                {
                    tempQEIDownLoadDataState.SetDUpdateText("已经成功将数据发送到主管部门服务器！\r\n");
                }
                // A failed UpLoad returns false after the progress text above.
                return retbool;
            }
            catch (Exception err)
            {
                // Exceptions from any step are reported only as progress text, and the method
                // returns false. This includes a failed barcode update, a missing row and a failed
                // package write.
                tempQEIDownLoadDataState.SetDUpdateText(err.Message + "\r\n");
                return false;
            }
            finally
            {
                if (ds2 != null) ds2.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds2 = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        #region 获取url接口服务器及WebService服务器及统计报表接收服务器 调用方法2
        /// <summary>
        /// 获取url接口服务器及WebService服务器及统计报表接收服务器
        /// </summary>
        /// <param name="IsReGet">true:重新获取 false:使用本地保存的</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetServerUrl(bool IsReGet, out string strErrMsg)
        {
            // Returns true once the three required addresses are set in m_UserInfo. It returns
            // false with a message when the client is unregistered, a lookup throws, or a required
            // address comes back empty.
            strErrMsg = "";
            // Unless IsReGet is true, an already known ServerIP ends the method at once. No web
            // call is made and tbFtp is not updated.
            if (!IsReGet && m_UserInfo.ServerIP != "")
            {
                return true;
            }
            // An empty or placeholder corp code means the client is not registered. The province
            // prefix below could not be derived from it.
            if (m_UserInfo.FullCorpCode == "" || m_UserInfo.FullCorpCode == "000001" || m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            // The province key is "0" followed by the first two digits of the corp code. For
            // example, "320100" gives "032". A code shorter than two characters throws outside the
            // try block.
            string provstr = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string turlvalue = "";
            string sturlvalue = "";
            string pturlvalue = "";
            string zcry_turlvalue = "";
            string zcry_sturlvalue = "";
            NameServer ns = new NameServer();
            if (m_UserInfo.ProxyUrl != "")
            {
                // The second WebProxy argument makes local addresses bypass the proxy. Credentials
                // are attached only when a proxy user name is set.
                ns.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    ns.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
            string strProvNum2;
            try
            {
                // The province-specific addresses use provstr. The P2P address and the ZCRY centre
                // address use "0" instead.
                turlvalue = ns.getConfigUrl(2602, "0", provstr);
                // Each address is stored in m_UserInfo as soon as it arrives, before any of the
                // emptiness checks below.
                m_UserInfo.ServerIP = turlvalue;

                sturlvalue = ns.getConfigUrl(2601, "0", provstr);
                m_UserInfo.ReportServerIP = sturlvalue;

                pturlvalue = ns.getConfigUrl(2520, "0", "0");
                // A trailing slash is added when missing, so a value such as "p2p" becomes "p2p/".
                // An empty value stays empty and fails the check further down.
                if (pturlvalue != "" && pturlvalue.Substring(pturlvalue.Length - 1) != "/")
                    pturlvalue += "/";
                m_UserInfo.P2pServerIP = pturlvalue;

                if (m_UserInfo.ProvinceNum != "")
                {
                    // int.Parse drops leading zeros, so "032" becomes "32". A non-numeric
                    // ProvinceNum throws inside the try block and ends in the generic read-failure
                    // message.
                    strProvNum2 = int.Parse(m_UserInfo.ProvinceNum).ToString();
                }
                else
                    strProvNum2 = "0";
                // The two ZCRY addresses are stored and saved, but unlike the first three they are
                // never checked for emptiness.
                zcry_turlvalue = ns.getConfigUrl(20, "20", strProvNum2);
                m_UserInfo.ZCRY_NameServerUrl = zcry_turlvalue;

                zcry_sturlvalue = ns.getConfigUrl(20, "20", "0");
                m_UserInfo.ZCRY_NameServerUrl_Center = zcry_sturlvalue;
             
            }
            catch (Exception)
            {
                // The exception itself is discarded, so every failure here gives the same message.
                strErrMsg = "读取资质申报接收接收服务器以及信息服务平台地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                ns.Dispose(); ns = null;
            }
            // These checks run after the values were already assigned to m_UserInfo, so a failed
            // call can still leave partial addresses cached there.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "资质申报接收服务器地址不存在！";
                return false;
            }
            if (m_UserInfo.ReportServerIP == "")
            {
                strErrMsg = "统计报表接收服务器地址不存在！";
                return false;
            }
            if (m_UserInfo.P2pServerIP == "")
            {
                strErrMsg = "信息服务平台服务器地址不存在！";
                return false;
            }
            BelralinCommand Command = null;
            // When InitConnection fails, strErrMsg holds whatever it wrote, but the method still
            // returns true because the addresses are already in m_UserInfo.
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    Command = m_UserInfo.CreateCommand();

                    // There is no WHERE clause, so every row of tbFtp receives the new addresses.
                    Command.CommandText = "update tbFtp set APTITUDECASEWSURL=@APTITUDECASEWSURL,WEBSERVICEURL=@WEBSERVICEURL,P2pUrl=@P2pUrl,StateNum=@StateNum,ZCRY_NameServerUrl=@ZCRY_NameServerUrl,ZCRY_NameServerUrl_Center=@ZCRY_NameServerUrl_Center";
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDECASEWSURL", turlvalue));
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@WEBSERVICEURL", sturlvalue));
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@P2pUrl", pturlvalue));
                    // StateNum stores the three-character province key, such as "032", not
                    // ProvinceNum.
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", provstr));
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@ZCRY_NameServerUrl", zcry_turlvalue));
                    Command.Parameters.Add(m_UserInfo.CreateParamter("@ZCRY_NameServerUrl_Center", zcry_sturlvalue));

                    // An update failure is swallowed by the empty catch below, so the result
                    // depends only on the address lookup.
                    Command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (Command != null) Command.Dispose(); Command = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// 将数据集通过对称加密的方式加密并压缩成字节数组
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        private byte[] EncryptSymmetricDS(DataSet ds, out string strErrMsg)
        {
            // Returns the DataSet encrypted by EncryptCore and then compressed. It returns null
            // with EncryptCore's message when encryption fails. Because compression comes last,
            // reading the bytes back means decompressing before decrypting.
            strErrMsg = "";
            EncryptCore core = new EncryptCore();
            byte[] encryStream = core.EncryptSymmetricObject(ds, ref strErrMsg);
            if (encryStream == null)
                return null;
            //压缩
            CompressionHelper ch = new CompressionHelper();
            encryStream = ch.CompressToBytes(encryStream);
            return encryStream;
        }
        /// <summary>
        /// 取数据打印
        /// </summary>
        /// <param name="strUpFileID"></param>
        /// <param name="_strAptitudeKindNum"></param>
        /// <param name="IsSend"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet SLB_CertShenQing_Print(string strUpFileID, string _strAptitudeKindNum, out bool IsSend, out string strErrMsg)
        {
            // IsSend becomes true only when a barcode value is found for the upload number. The
            // result is null with a message when the application is missing or a query fails.
            IsSend = false;
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Command = null;
            BelralinDataAdapter Adapter = null;
            string strSQL_GU = "";
            object obj = null;
            string strBannerBiao = "";
            string strSQLSQID = "";
            string strID = "";
            string strSQLSLB_TB_CORPSQINFO = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
            string strSQLSLB_TB_SBCORPBASEINFO;
            // The empty date column is a placeholder that the loop below fills with the formatted
            // registration date.
            strSQLSLB_TB_SBCORPBASEINFO = @"select t1.*,'' as date,t2.ECONTYPENAME,t3.PRINCIPALUNITNAME  from SLB_TB_SBCORPBASEINFO t1 
    left join TBECONTYPEDIC t2  on t1.CorpType =t2.ECONTYPENUM  left join TBPRINCIPALUNITDIC t3 on t1.RegCapitalUnit =t3.PRINCIPALUNITNUM  where SQGUID='{0}'    ";
            // departmentid 1 and 2 split the original qualifications into two tables. Both are
            // sorted by zzlx descending.
            string strSQLSLB_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where departmentid=1 and  SQGUID='{0}'  order by zzlx desc   ";
            string strSQLSLB_tbCorpAptitudeInfo1 = @"select * from SLB_tbCorpAptitudeInfo where departmentid=2 and  SQGUID='{0}'    order by zzlx desc   ";
            // The 0<>0 condition returns no rows, so these queries only create empty tables with
            // the four text columns that the summary rows are filled into below.
            string strSQLSLB_tbCorpAptitudeInfo_YiTiHua_Depart = @"select '' as zhengben,'' as fuben,'' as certcode,'' as content from SLB_tbCorpAptitudeInfo where  0<>0 ";
            string strSQLSLB_tbCorpAptitudeInfo_YiTiHua_DeFang = @"select  '' as zhengben,'' as fuben,'' as certcode,'' as content  from SLB_tbCorpAptitudeInfo where  0<>0 ";
            string strSQLSLB_tbCorpAptitudeContent = @"select * from SLB_tbCorpAptitudeContent   where SQGUID='{0}' ";
            // For SQLite, the bound name gets TradeBoundChildName appended, with IFNULL turning a
            // null child name into ''. This query returns the dictionary bound name alone.
            string strSQLSLB_tbDeclareContent = @"select *, t4.LevelName,  case t1.thingsubid    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    when '007' then '首次申请'    when '014' then '重新核定'    when '010' then '吸收合并'    when '015' then '整体改制'    when '016' then '换证'    when '012' then '跨省变更'    else            ''     end as ATypeName ,SLB_tb_TRADETYPEDIC.TRADETYPENAME as TRADETYPENAME ,SLB_tb_TRADETYPEBOUNDDIC.TRADEBOUNDNAME as TRADEBOUNDNAME
  from ((SLB_tbDeclareContent t1 
  left join tbTradeTypeDic  t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID 
   left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum) left join 
  SLB_tb_TRADETYPEDIC   on    SLB_tb_TRADETYPEDIC.TRADETYPENUM=t2.SLB_TBTradeTypeNum   )
  left join  SLB_tb_TRADETYPEBOUNDDIC    on  SLB_tb_TRADETYPEBOUNDDIC.TRADEBOUNDNUM=t3.SLB_TBTradeBoundNum
  where SQGUID='{0}' ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLSLB_tbDeclareContent = @"select *, t4.LevelName,  case t1.thingsubid    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '013' then '延续'    when '005' then '其他'    when '007' then '首次申请'    when '014' then '重新核定'    when '010' then '吸收合并'    when '015' then '整体改制'    when '016' then '换证'    when '012' then '跨省变更'    else            ''     end as ATypeName ,SLB_tb_TRADETYPEDIC.TRADETYPENAME as TRADETYPENAME ,SLB_tb_TRADETYPEBOUNDDIC.TRADEBOUNDNAME||IFNULL(t1.TradeBoundChildName,'') as TRADEBOUNDNAME
  from ((SLB_tbDeclareContent t1 
  left join tbTradeTypeDic  t2  on t1.TradeID =t2.TradeTypeNum  left join 
  tbTradeTypeBoundDic t3 on t3.TradeBoundNum= t1.SpecialityID  and  t3.TradeTypeNum= t1.TradeID 
   left join SLB_tb_CertTitleLevelDic t4 on t1.TitleLevelID =t4.EI_CertTitleLevelNum) left join 
  SLB_tb_TRADETYPEDIC   on    SLB_tb_TRADETYPEDIC.TRADETYPENUM=t2.SLB_TBTradeTypeNum   )
  left join  SLB_tb_TRADETYPEBOUNDDIC    on  SLB_tb_TRADETYPEBOUNDDIC.TRADEBOUNDNUM=t3.SLB_TBTradeBoundNum
  where SQGUID='{0}' ";
            }
            // The integrated list maps codes with fixed CASE tables instead of joins. It covers
            // TradeID '13001' to '13004', TitleLevelID '41' to '43', and thingsubid '1', '2', '4',
            // '5' and '113'; other values give ''.
            string strSQLSLB_tbDeclareContent_YiTiHua = @"select *,   case t1.TradeID    when '13001' then '建筑智能化工程设计与施工'    when '13002' then '消防设施工程设计与施工'    when '13003' then '建筑装饰装修工程设计与施工'    when '13004' then '建筑幕墙工程设计与施工'    else            ''     end as tradetypeName,  case t1.TitleLevelID    when '41' then '一级'    when '42' then '二级'    when '43' then '三级'    else            ''     end as applylevelname,  case t1.thingsubid    when '1' then '核定'    when '2' then '升级'    when '4' then '增项'    when '5' then '延续'    when '113' then '其他'    else            ''     end as atypename   from SLB_tbDeclareContent t1  where SQGUID='{0}' ";
            string strSQLSLB_TB_FIRSTMANORG = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";
            string strSQLtbCorpbasicinfo =
@"select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQLtbCorpbasicinfo = @"select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME,
  t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY,
  t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle
  from tbCorpbasicinfo t1
  left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM
  left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM
  left join tbUserInfo t4 on t1.TECHMAN=t4.UserName
  left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
            }
            string strSQLtbAptitude = string.Format("select * from tbaptitude where aptitudenum='{0}'", strUpFileID);
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                Command = m_UserInfo.CreateCommand();
                Command.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum=@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID));
                obj = Command.ExecuteScalar();
                Command.Parameters.Clear();

                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strID = obj.ToString();
                }
                else
                {
                    strID = "";
                }
                if (strID == "")
                {
                    strErrMsg = "暂无资质证书申报数据，请重新生成！";
                    return null;
                }
                Adapter = m_UserInfo.CreateDataAdapter(Command);
                ds = new DataSet();

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_CORPSQINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_CORPSQINFO");

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_SBCORPBASEINFO, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SBCORPBASEINFO"); //注册地建设主管部门

                // The two summary tables are created here for every kind, but rows are added to
                // them only in the kind 004 branch.
                Adapter.SelectCommand.CommandText = strSQLSLB_tbCorpAptitudeInfo_YiTiHua_Depart;
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo_YiTiHua_Depart");
                Adapter.SelectCommand.CommandText = strSQLSLB_tbCorpAptitudeInfo_YiTiHua_DeFang;
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo_YiTiHua_DeFang");



                // The cast expects RegDate to hold a DateTime. Any other non-null type throws, and
                // the method returns null.
                foreach (DataRow dr in ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows)
                {
                    // The registration date is shown in Chinese long form. For example, 2020-03-05
                    // becomes "2020年03月05日". Rows with a null RegDate keep the empty string that
                    // the query selects.
                    if (dr["RegDate"] != DBNull.Value)
                        dr["date"] = ((DateTime)dr["RegDate"]).ToString("yyyy年MM月dd日");
                }
                // The banner follows the kind: 001 and 005 use the survey form, 002 and 003 the
                // design form, and 004 the integrated form. Any other kind leaves the header
                // empty.
                if (_strAptitudeKindNum == "001" || _strAptitudeKindNum == "005") //005其他暂时当做首次申请
                {
                    strBannerBiao = "建设工程企业资质申请受理信息采集表（勘察）";
                }
                else if (_strAptitudeKindNum == "002" || _strAptitudeKindNum == "003")
                {
                    strBannerBiao = "建设工程企业资质申请受理信息采集表（设计）";
                }
                else if (_strAptitudeKindNum == "004")
                {
                    strBannerBiao = "建设工程企业资质申请受理信息采集表（一体化）";
                }
                // HeaderName is added to the application table when it is absent and set on the
                // first row. The report therefore always finds the column, even when the banner is
                // empty.
                if (!ds.Tables["SLB_TB_CORPSQINFO"].Columns.Contains("HeaderName")) ds.Tables["SLB_TB_CORPSQINFO"].Columns.Add("HeaderName", typeof(string));
                if (ds.Tables["SLB_TB_CORPSQINFO"].Rows.Count > 0)
                {
                    ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["HeaderName"] = strBannerBiao;
                }
                // Kind 004 builds one-row summaries from the two original-qualification tables.
                // Other kinds only mark the first row of each table with count.
                if (_strAptitudeKindNum == "004")
                {
                    string strInfo_content = "";
                    string strInfo_content1 = "";
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo");
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo1, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo1");
                    if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count > 0)
                    {
                        DataRow newRow = ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].NewRow();
                        // The row is added before its values are set, so Rows[0] below refers to
                        // it. zhengben, fuben and certcode stay empty when no zzlx 13 row exists.
                        ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows.Add(newRow);
                        // Only the first zzlx 13 row gives the certificate numbers. The original
                        // copy count is always shown as 1.
                        DataRow[] rows = ds.Tables["SLB_tbCorpAptitudeInfo"].Select("zzlx=13");
                        if (rows.Length > 0)
                        {
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["zhengben"] = 1;
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["fuben"] = rows[0]["CertFBenCount"].ToString();
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["certcode"] = rows[0]["CertID"].ToString();
                        }
                        // Every row adds one line, "label：content", to the summary. zzlx 13 and 2
                        // get their own labels, and any other value counts as construction.
                        for (int j = 0; j < ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count; j++)
                        {
                            string strDepatName = "";
                            if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[j]["zzlx"].ToString() == "13")
                            {
                                strDepatName = "一体化：";
                            }
                            else if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[j]["zzlx"].ToString() == "2")
                            {
                                strDepatName = "设计：";
                            }
                            else
                            {
                                strDepatName = "施工：";
                            }
                            // For example, a zzlx 2 row whose AptitudeContent is "A" adds "设计：A"
                            // followed by a line break.
                            strInfo_content += strDepatName + ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[j]["AptitudeContent"].ToString() + "\r\n";
                        }

                        ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_Depart"].Rows[0]["content"] = strInfo_content;
                    }
                    if (ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows.Count > 0)
                    {
                        DataRow newRow = ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].NewRow();
                        ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].Rows.Add(newRow);
                        DataRow[] rows = ds.Tables["SLB_tbCorpAptitudeInfo1"].Select("zzlx=13");
                        if (rows.Length > 0)
                        {
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].Rows[0]["zhengben"] = 1;
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].Rows[0]["fuben"] = rows[0]["CertFBenCount"].ToString();
                            ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].Rows[0]["certcode"] = rows[0]["CertID"].ToString();
                        }

                        for (int j = 0; j < ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows.Count; j++)
                        {
                            string strDepatName = "";
                            if (ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows[j]["zzlx"].ToString() == "13")
                            {
                                strDepatName = "一体化：";
                            }
                            else if (ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows[j]["zzlx"].ToString() == "2")
                            {
                                strDepatName = "设计：";
                            }
                            else
                            {
                                strDepatName = "施工：";
                            }
                            strInfo_content1 += strDepatName + ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows[j]["AptitudeContent"].ToString() + "\r\n";
                        }
                        ds.Tables["SLB_tbCorpAptitudeInfo_YiTiHua_DeFang"].Rows[0]["content"] = strInfo_content1;
                    }
                    if (ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows.Count > 0)
                    {
                        if (!ds.Tables["SLB_tbCorpAptitudeInfo1"].Columns.Contains("count"))
                        {
                            ds.Tables["SLB_tbCorpAptitudeInfo1"].Columns.Add("count", typeof(string));
                        }
                        // Only the first row gets count = 1, presumably so the report marks a
                        // single starting row; the column is added when the query did not return
                        // it.
                        ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows[0]["count"] = 1;
                    }
                }
                else
                {
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo");
                    if (ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Count > 0)
                    {
                        if (!ds.Tables["SLB_tbCorpAptitudeInfo"].Columns.Contains("count"))
                        {
                            ds.Tables["SLB_tbCorpAptitudeInfo"].Columns.Add("count", typeof(string));
                        }
                        ds.Tables["SLB_tbCorpAptitudeInfo"].Rows[0]["count"] = 1;
                    }
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeInfo1, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeInfo1");
                    if (ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows.Count > 0)
                    {
                        if (!ds.Tables["SLB_tbCorpAptitudeInfo1"].Columns.Contains("count"))
                        {
                            ds.Tables["SLB_tbCorpAptitudeInfo1"].Columns.Add("count", typeof(string));
                        }
                        ds.Tables["SLB_tbCorpAptitudeInfo1"].Rows[0]["count"] = 1;
                    }
                }

                // Content rows come only from the application's first original-qualification row,
                // as in SLB_CertShenQing_Read, and they are loaded for every kind.
                Command.CommandText = "select Row_GUID from SLB_tbCorpAptitudeInfo where SQGUID='" + strID + "'";
                obj = Command.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString() != "")
                {
                    strSQLSQID = obj.ToString();
                }
                else
                {
                    strSQLSQID = "";
                }
                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbCorpAptitudeContent, strSQLSQID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbCorpAptitudeContent");
                if (_strAptitudeKindNum != "004")
                {
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbDeclareContent");

                    // The node column is added when the query did not return one, so the numbering
                    // below has a column to write to.
                    if (!ds.Tables["SLB_tbDeclareContent"].Columns.Contains("node")) ds.Tables["SLB_tbDeclareContent"].Columns.Add("node", typeof(string));

                    if (ds.Tables["SLB_tbDeclareContent"].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables["SLB_tbDeclareContent"].Rows.Count; i++)
                        {
                            // TRADEBOUNDNAME is overwritten with TRADEBOUNDNAME2 from the select
                            // *. Without that column in SLB_tbDeclareContent this throws, and the
                            // method returns null.
                            ds.Tables["SLB_tbDeclareContent"].Rows[i]["TRADEBOUNDNAME"] = ds.Tables["SLB_tbDeclareContent"].Rows[i]["TRADEBOUNDNAME2"];
                            // Rows are numbered from 1 in query order for the printed list.
                            ds.Tables["SLB_tbDeclareContent"].Rows[i]["node"] = Convert.ToString(i + 1);
                        }
                    }
                }
                else
                {
                    // Kind 004 uses the integrated declare query, whose names come from CASE
                    // tables rather than joins, and numbers its rows the same way.
                    Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_tbDeclareContent_YiTiHua, strID);
                    m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_tbDeclareContent_YiTiHua");

                    if (!ds.Tables["SLB_tbDeclareContent_YiTiHua"].Columns.Contains("node")) ds.Tables["SLB_tbDeclareContent_YiTiHua"].Columns.Add("node", typeof(string));

                    if (ds.Tables["SLB_tbDeclareContent_YiTiHua"].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables["SLB_tbDeclareContent_YiTiHua"].Rows.Count; i++)
                        {
                            ds.Tables["SLB_tbDeclareContent_YiTiHua"].Rows[i]["node"] = Convert.ToString(i + 1);
                        }
                    }
                }

                Adapter.SelectCommand.CommandText = string.Format(strSQLSLB_TB_FIRSTMANORG, strID);
                m_UserInfo.DataAdapterFill(Adapter, ds, "SLB_TB_SQFIRSTMANORG");

                Adapter.SelectCommand.CommandText = strSQLtbCorpbasicinfo;
                m_UserInfo.DataAdapterFill(Adapter, ds, "tbCorpbasicinfo ");
                // Setting Command.CommandText also changes the adapter's select command, so the
                // ExecuteScalar call through Adapter.SelectCommand runs this barcode query.
                Command.CommandText = "select SQbarcode from SLB_TB_CORPSQINFO where UpFileNum =@UpFileNum";
                Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileID));
                // The barcode is looked up by upload file number. A stored empty string also
                // counts as sent, because only null and DBNull are rejected.
                object objSQBarCode = Adapter.SelectCommand.ExecuteScalar();
                if (objSQBarCode != null && objSQBarCode != DBNull.Value)
                    IsSend = true;
                return ds;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Command != null) Command.Dispose();
                Command = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(Adapter);
                m_UserInfo.CloseConnection();
                Adapter = null;
            }
        }
        #region 联接网站
        /// <summary>
        /// 取得受理办接收服务器的url地址
        /// </summary>
        /// <returns></returns>
        private string GetSLBServerURL(out string strErrMsg)
        {
            // Returns the acceptance server address from NameServer. On an exception it returns ""
            // with a message; an empty address from the service also comes back as "", but without
            // a message.
            strErrMsg = "";
            NameServer ns = new NameServer();
            if (m_UserInfo.ProxyUrl != "")
            {
                ns.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    ns.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
            try
            {
                return ns.getConfigUrl(9000, "0", "0");
            }
            catch (Exception)
            {
                strErrMsg = "读取受理办接收服务器地址失败，请稍候再试！";
                return "";
            }
            finally
            {
                ns.Dispose(); ns = null;
            }
        }
        /// <summary>
        /// 上传数据
        /// </summary>
        internal bool UpLoad(DataSet data, string barCode, string corpName, string corpCode, string xml, string zzlx, string sqsx, byte[] buf, out string strErrMsg)
        {
            // Returns true only when the web service answers 1. The server address is looked up on
            // every call, and when none is found the method returns false with GetSLBServerURL's
            // message.
            strErrMsg = "";
            string turl = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(turl)) return false;
            wsSLBReceiveData.wsSLBReceiveData tempWsProcessV4 = null;
            try
            {
                tempWsProcessV4 = new wsSLBReceiveData.wsSLBReceiveData();
                // The endpoint comes from NameServer, not from the service proxy's defaults. The
                // same proxy settings as for NameServer are applied.
                tempWsProcessV4.Url = turl;
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempWsProcessV4.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempWsProcessV4.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                string ver = "YOUR_SERVICE_CLIENT_ID";
                // The same fixed identifier and encoded secret are sent on every web-service call.
                // The encoding is the Base64 produced by base64encode below.
                string md5 = base64encode("YOUR_SERVICE_CLIENT_SECRET");
                // Any other return value counts as failure, and the message is whatever the
                // service wrote into strErrMsg.
                int iret = tempWsProcessV4.ReceiveCorpDataAndFileByComPress(ver, md5, corpName, corpCode, barCode, xml, buf, out strErrMsg);
                if (iret == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempWsProcessV4 != null)
                    tempWsProcessV4.Dispose(); tempWsProcessV4 = null;
            }
        }
        /// <summary>
        /// This overload also returns the version number reported by the service. It returns null
        /// when no server address is found or the call throws.
        /// </summary>
        internal string GetBarCode(int ProvID, out string strErrMsg, out int Version)
        {
            // Version is set to 0 first, so it reads 0 whenever the service is not reached.
            Version = 0;
            strErrMsg = "";

            string turl = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(turl)) return null;
            wsSLBReceiveData.wsSLBReceiveData tempWsProcessV4 = null;
            try
            {
                tempWsProcessV4 = new wsSLBReceiveData.wsSLBReceiveData();
                tempWsProcessV4.Url = turl;
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempWsProcessV4.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempWsProcessV4.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                string ver = "YOUR_SERVICE_CLIENT_ID";
                string md5 = base64encode("YOUR_SERVICE_CLIENT_SECRET");
                // The service's result is returned unchanged. ReadAptitudeDataSetFor_Upload treats
                // a null or empty value as failure.
                return tempWsProcessV4.GetBarCodeVer(ver, md5, ProvID, out strErrMsg, out Version);

            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tempWsProcessV4 != null)
                    tempWsProcessV4.Dispose(); tempWsProcessV4 = null;
            }
        }
        /// <summary>
        /// This overload has no version output. Unlike the overload above, it assigns strErrMsg
        /// only from GetSLBServerURL and the service call.
        /// </summary>
        internal string GetBarCode(int ProvID, out string strErrMsg)
        {
            // GetSLBServerURL assigns strErrMsg first, which satisfies the out parameter before
            // the early return.
            string turl = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(turl)) return null;
            wsSLBReceiveData.wsSLBReceiveData tempWsProcessV4 = null;
            try
            {
                tempWsProcessV4 = new wsSLBReceiveData.wsSLBReceiveData();
                tempWsProcessV4.Url = turl;
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempWsProcessV4.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempWsProcessV4.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                string ver = "YOUR_SERVICE_CLIENT_ID";
                string md5 = base64encode("YOUR_SERVICE_CLIENT_SECRET");
                // This overload calls the service's GetBarCode method rather than GetBarCodeVer
                // and returns its value unchanged.
                return tempWsProcessV4.GetBarCode(ver, md5, ProvID, out strErrMsg);

            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tempWsProcessV4 != null)
                    tempWsProcessV4.Dispose(); tempWsProcessV4 = null;
            }
        }
        /// <summary>
        /// 【上报】字符串Base64编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string base64encode(string str)
        {
            // This is the standard Base64 alphabet: indexes 0 to 25 are upper-case letters, 26 to
            // 51 lower-case letters, 52 to 61 digits, then '+' and '/'. An empty input returns "".
            string code = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            String rc = "";
            // Each char contributes only its low eight bits, so the text is treated as one byte
            // per character. Characters above 0xFF lose their high bits.
            int i = 0, len = str.Length;//字符串的长度 
            while (i < len)
            {
                // Only the first character of each group is masked with 0xff. For the second and
                // third, the shifts and masks below already keep the index within 0–63.
                char c1 = Convert.ToChar(str[i++] & 0xff);
                // The loop ends with one leftover character: two symbols are produced from its
                // eight bits, followed by "==".
                if (i == len)
                {
                    // For example, "M" (77) gives 77>>2 = 19, which is 'T', and (77&3)<<4 = 16,
                    // which is 'Q', so the result is "TQ==".
                    rc = rc + code[c1 >> 2];
                    rc = rc + code[((c1 & 0x3) << 4)];
                    rc += "==";
                    break;
                }
                char c2 = str[i++];
                // The loop ends with two leftover characters: three symbols are produced from
                // their sixteen bits, followed by "=".
                if (i == len)
                {
                    // For example, "Ma" gives 'T' and 'W', then ((97&15)<<2) = 4, which is 'E', so
                    // the result is "TWE=".
                    rc = rc + code[c1 >> 2];
                    rc = rc + code[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                    rc = rc + code[((c2 & 0xF) << 2)];
                    rc += "=";
                    break;
                }
                // A full group of three characters gives four symbols. For "Man" (77, 97, 110):
                // 77>>2 = 19 gives 'T'. ((77&3)<<4)|(97>>4) = 16|6 = 22 gives 'W'.
                // ((97&15)<<2)|(110>>6) = 4|1 = 5 gives 'F'. 110&63 = 46 gives 'u'. The result is
                // "TWFu".
                char c3 = str[i++];
                rc = rc + code[c1 >> 2];
                rc = rc + code[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                rc = rc + code[((c2 & 0xF) << 2) | ((c3 & 0xC0) >> 6)];
                rc = rc + code[(c3 & 0x3F)];
            }
            return rc;
        }
        #endregion

        #endregion
    }
}
