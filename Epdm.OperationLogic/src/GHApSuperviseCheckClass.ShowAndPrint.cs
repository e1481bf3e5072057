/*
 * Loads a qualification application's records into DataSets for display and for printing, builds
 * text summaries of a company's certificate items and a person's current registrations, and saves
 * the supervising-review fields of an application. Each public method opens its own connection
 * through m_UserInfo.InitConnection and closes it in a finally block. ReadQualification is
 * different: it runs on a command the caller passes in, so that command's connection must already
 * be open. Before numeric ids go into SQL text they pass through SqlNumber, and before free text
 * goes into a quoted literal it passes through EscapeSqlText. The save method runs its barcode,
 * send-status and field updates in one transaction, so they all commit or all roll back together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Common;
namespace Epdm.OperationLogic
{
    public partial class GHApSuperviseCheckClass
    {
        /// <summary>
        /// Returns the short names of a user's current registrations as one string joined by ";",
        /// e.g. rows "A" and "B" give "A;B", and no rows give "". It neither opens nor closes a
        /// connection. A FormatException from SqlNumber on a non-numeric user number is not caught
        /// here and reaches the caller.
        /// </summary>
        private string ReadQualification(BelralinCommand comm, string strUserNum)
        {
            string result = "";
            BelralinDataReader dataReader = null;
            BelralinDataAdapter dataAdapter = null;
            DataTable dt = null;

            // Type 600 is left out. Only rows with no expiry date, or with an expiry date that has
            // not yet passed, are kept. This default text uses getdate(). The SQLite form below
            // compares against a literal date and the Access form uses now().
            comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               "  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum={0}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                                   "  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum={0}";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                                   "  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum={0}";
            }
            // {0} is the checked user number. {1} is today's date as yyyy-MM-dd and appears only
            // in the SQLite text. For the other two forms string.Format ignores the extra
            // argument.
            comm.CommandText = string.Format(comm.CommandText, SqlNumber(strUserNum), System.DateTime.Now.ToString("yyyy-MM-dd"));
            // The table is filled through m_UserInfo instead of the adapter directly. Both the
            // table and the adapter are released right after the rows are read.
            dataAdapter = (BelralinDataAdapter)m_UserInfo.CreateDataAdapter(comm);
            dt = new DataTable();
            m_UserInfo.DataAdapterFill(dataAdapter, dt);
            foreach (DataRow dr in dt.Rows)
            {
                // Every name gets a ";" in front, so the one extra separator before the first name
                // can be stripped once at the end.
                result = result + ";" + dr["REGENGINEERTYPESHORTNAME"].ToString();
            }
            dt.Dispose();
            dt = null;
            m_UserInfo.CloseDbDataAdapter(dataAdapter);
            dataAdapter = null;
            // Substring(1) drops the leading ";". The check keeps an empty result from throwing.
            if (result != "")
                result = result.Substring(1);
            return result;
        }

        /// <summary>
        /// 读取证书名称（显示版）
        /// </summary>
        /// <param name="strCertTypeNum"></param>
        /// <param name="strCertNum"></param>
        /// <param name="dt0022"></param>
        /// <returns></returns>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            // Builds the display text for one certificate from dt0022. It reads the CertNum,
            // TradeTypeNum, TRADETYPEName, TradeBoundName, TitleLevelNum and TitleLevelName
            // columns, which column lookup matches without regard to case. The certificate type
            // picks the format: 200 and 300 merge items that share a trade and level, 800 and 500
            // write one line per row, and any other type returns "".
            string result = "";
            string strTemp = "";

            string zhuanyeName = "";
            string zhuanyeBound = "";
            string zhuanyeLevel = "";

            //专业、专项
            string tempSpeName = "专业";

            string strBoundTemp = "";

            DataTable dtTemp = null;
            DataRow[] drsTemp = null;
            DataRow[] drsTemp1 = null;
            // Bound names that, for type 300, drop the trailing 专业/专项 word after the bracketed
            // bounds.
            string[] gcStr = { "建筑工程", "人防工程" };
            // Trade names that type 300 labels 专项 instead of 专业.
            string[] zxStr = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程", "照明工程设计专项" };
            //复制数据
            DataTable dtSelect = dt0022.Clone();
            // strCertNum is pasted directly into the filter expression, so it has to be text the
            // expression can compare with CertNum.
            drsTemp = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow dr in drsTemp)
            {
                DataRow dr0 = dr;
                dtSelect.ImportRow(dr0);
            }
            // The -1 stands for an empty level in the filter expressions below.
            strBoundTemp = "-1";
            if (strCertTypeNum == "200")        //建筑业企业资质证书
            {
                // A working copy that the loop consumes. Each pass handles the first remaining row
                // and deletes it along with every row grouped with it, so the loop stops once the
                // table is empty.
                dtTemp = dtSelect.Copy();

                while (dtTemp.Rows.Count > 0)
                {
                    zhuanyeName = dtTemp.Rows[0]["TRADETYPEName"].ToString();
                    zhuanyeBound = dtTemp.Rows[0]["TradeBoundName"].ToString();
                    zhuanyeLevel = dtTemp.Rows[0]["TitleLevelName"].ToString();
                    // When the level is blank it becomes -1 so the filter below still parses. A
                    // row whose level is null then matches no row, not even itself, and falls
                    // through to the single-row branch.
                    strBoundTemp = dtTemp.Rows[0]["TitleLevelNum"].ToString();
                    if (strBoundTemp == "")
                        strBoundTemp = "-1";
                    // Rows that share the first row's trade and level form one group. The first
                    // row is always in its own group when its level is set.
                    drsTemp1 = dtTemp.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dtTemp.Rows[0]["TradeTypeNum"].ToString(), strBoundTemp));

                    // A group of several rows becomes one entry, with the non-blank bound names
                    // joined by "、". For example, trade N, bounds X and Y and level L give
                    // "N（X、Y）专业L". If every bound is blank the entry is just N followed by L.
                    if (drsTemp1 != null && drsTemp1.Length > 1)
                    {
                        strTemp = "";
                        foreach (DataRow dr in drsTemp1)
                        {
                            DataRow dr0 = dr;
                            if (dr0["TradeBoundName"].ToString() == "" || dr0["TradeBoundName"].ToString() == "")
                            {
                                continue;
                            }
                            if (strTemp == "")
                                strTemp = dr0["TradeBoundName"].ToString();
                            else
                                strTemp = strTemp + "、" + dr0["TradeBoundName"].ToString();
                        }
                        if (strTemp != "")
                            strTemp = "（" + strTemp + "）专业";
                        
                        if (result == "")
                            result = zhuanyeName + strTemp + zhuanyeLevel;
                        else
                            result += "；" + zhuanyeName + strTemp + zhuanyeLevel;

                        // Every row of the group is marked deleted. The rows only leave the table
                        // at AcceptChanges below.
                        for (int i = drsTemp1.Length - 1; i >= 0; i--)
                            drsTemp1[i].Delete();
                    }
                    else
                    {
                        // A single row gives "N（X）专业L" when it has bound X, or N followed by L
                        // when it has none.
                        if (zhuanyeBound != "")
                        {
                            strTemp = zhuanyeName + "（" + zhuanyeBound + "）专业" + zhuanyeLevel;
                        }
                        else
                            strTemp = zhuanyeName + zhuanyeLevel;
                        if (result == "")
                            result = strTemp;
                        else
                            result = result + "；" + strTemp;

                        dtTemp.Rows[0].Delete();
                    }
                    // AcceptChanges removes the rows marked deleted. Rows[0] is then the next
                    // unhandled row, and Rows.Count falls until the loop ends.
                    dtTemp.AcceptChanges();
                }
                // Entries are separated by "；". A closing "。" is added only when at least one
                // entry was written.
                if (result != "")
                    result += "。";
            }
            //工程设计企业资质证书
            else if (strCertTypeNum == "300")
            {
                // If any row has trade 900, the whole description is that trade's name plus 甲级 and
                // nothing else, with no closing "。".
                drsTemp = dtSelect.Select("TradeTypeNum=900");
                if (drsTemp != null && drsTemp.Length > 0)
                {
                    result = drsTemp[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dtTemp = dtSelect.Copy();

                    while (dtTemp.Rows.Count > 0)
                    {
                        zhuanyeName = dtTemp.Rows[0]["TRADETYPEName"].ToString();
                        zhuanyeBound = dtTemp.Rows[0]["TradeBoundName"].ToString();
                        zhuanyeLevel = dtTemp.Rows[0]["TitleLevelName"].ToString();
                        // Reset on every pass, because the previous row may have switched it to
                        // 专项.
                        tempSpeName = "专业";
                        //是否是专项
                        foreach (string t in zxStr)
                        {
                            if (t.Equals(zhuanyeName))
                            {
                                tempSpeName = "专项";
                                break;
                            }
                        }
                        // Same grouping as for type 200: a blank level becomes -1, and the group
                        // is the rows with the first row's trade and level.
                        strBoundTemp = dtTemp.Rows[0]["TitleLevelNum"].ToString();
                        if (strBoundTemp == "")
                            strBoundTemp = "-1";
                        drsTemp1 = dtTemp.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dtTemp.Rows[0]["TradeTypeNum"].ToString(), strBoundTemp));
                        if (drsTemp1 != null && drsTemp1.Length > 1)
                        {
                            strTemp = "";
                            foreach (DataRow dr in drsTemp1)
                            {
                                DataRow dr0 = dr;
                                if (dr0["TradeBoundName"].ToString() == "")
                                {
                                    continue;
                                }
                                if (strTemp == "")
                                    strTemp = dr0["TradeBoundName"].ToString();
                                else
                                    strTemp = strTemp + "、" + dr0["TradeBoundName"].ToString();
                            }
                            // If the joined bound names contain any gcStr entry as a substring,
                            // the brackets stand alone. Otherwise 专业 or 专项 follows them, e.g.
                            // "N（X、Y）专项L" when N is listed in zxStr.
                            if (strTemp != "")
                            {
                                bool special = false;
                                //判断是否是专项
                                foreach (string t1 in gcStr)
                                {
                                    if (strTemp.Contains(t1))
                                    {
                                        special = true;
                                        break;
                                    }
                                }
                                if (special)
                                {
                                    strTemp = "（" + strTemp + "）";
                                }
                                else
                                {
                                    strTemp = "（" + strTemp + "）" + tempSpeName;
                                }
                             
                            }
                          
                            if (result == "")
                                result = zhuanyeName + strTemp + zhuanyeLevel;
                            else
                                result += "；" + zhuanyeName + strTemp + zhuanyeLevel;

                            // As for type 200, the whole group is marked deleted and is removed at
                            // AcceptChanges.
                            for (int i = drsTemp1.Length - 1; i >= 0; i--)
                                drsTemp1[i].Delete();
                        }
                        else
                        {
                            if (zhuanyeBound != "")
                            {
                                // For a single row, the bound must equal a gcStr entry exactly to
                                // drop the 专业/专项 word. This differs from the substring test used
                                // for groups.
                                List<string> list = new List<string>(gcStr);
                                if (list.Contains(zhuanyeBound))
                                {
                                    strTemp = zhuanyeName + "（" + zhuanyeBound + "）" + zhuanyeLevel;
                                }
                                else
                                {
                                    strTemp = zhuanyeName + "（" + zhuanyeBound + "）" + tempSpeName + zhuanyeLevel;
                                }
                               
                            }
                            else
                                strTemp = zhuanyeName + zhuanyeLevel;
                            if (result == "")
                                result = strTemp;
                            else
                                result = result + "；" + strTemp;

                            dtTemp.Rows[0].Delete();
                        }
                        dtTemp.AcceptChanges();
                    }
                    if (result != "")
                        result += "。";
                }
            }
            //招标代理机构资格证书
            else if (strCertTypeNum == "800")
            {
                // Type 800 writes one line per row: bound, then trade, then level. Every line, the
                // first included, starts with "\r\n", so the result begins with a line break.
                foreach (DataRow dr0 in dtSelect.Rows)
                {
                    DataRow dr = dr0;
                    zhuanyeName = dr["TRADETYPEName"].ToString();
                    zhuanyeBound = dr["TradeBoundName"].ToString();
                    zhuanyeLevel = dr["TitleLevelName"].ToString();
                    result = result + "\r\n" + zhuanyeBound + zhuanyeName + zhuanyeLevel;
                }
            }
            //建设监理交流合作会员证书
            else if (strCertTypeNum == "500")
            {
                // Type 500 works the same way with trade and level only, and no closing "。" is
                // added.
                foreach (DataRow dr0 in dtSelect.Rows)
                {
                    DataRow dr = dr0;
                    zhuanyeName = dr["TRADETYPEName"].ToString();
                    zhuanyeLevel = dr["TitleLevelName"].ToString();
                    result = result + "\r\n" + zhuanyeName + zhuanyeLevel;
                }
            }

            if (dtSelect != null)
                dtSelect.Dispose();
            // dtTemp is assigned only on the 200 path and the non-900 part of the 300 path, so it
            // can still be null here.
            if (dtTemp != null)
                dtTemp.Dispose();

            return result;
        }
        /// <summary>
        /// 市工程质量安全监督机构企业须知
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strAptitudeKindNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadApSuperviceCheckShowDataSet(string strUpFileNum, string strAptitudeKindNum, out string strErrMsg)
        {
            // Returns a DataSet of nine tables for application strUpFileNum, each named after its
            // source table. It returns null with strErrMsg set if the connection cannot open or
            // any fill throws. A non-numeric number is reported the same way, because SqlNumber
            // runs inside the try.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter sqlda = null;


            //读取基本信息
            string strSqlTBAPTITUDE = @"select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum " +
                                                  "   when '001' then '核定'  " +
                                                  "   when '002' then '升级'  " +
                                                  "   when '004' then '增项'  "+
                                                  "   when '013' then '延续'  " +
                                                  "   when '005' then '其他'  "+
                                                  "   else       "+
                                                  "   ''    "+
                                                  "   end as ATypeName"+ 
                                                  " from TBAPTITUDE TBAPTITUDE" +
                                                  " left join tbTradeTypeDic" +
                                                  "   on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade" +
                                                  " left join tbTradeTypeBoundDic" +
                                                  "   on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum" +
                                                  "   and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)" +
                                                  " left join tbCertTitleLevelDic" +
                                                  "   on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel" +
                                                  " where TBAPTITUDE.AptitudeNum={0}";
            //取庄类别及数量
            string strSqltbTradeComp = "select * from tbTradeComp " +
                     " where AptitudeNum={0}";
            //拥有自主知识产权的建筑工程专利技术、工法
            //state--1:term;2:construction;3:oversea;4:Supervise
            string strSqlGetTable2 = "select * from tbUserOwner " +
                                     "  where AptitudeNum={0}";
            //读取技术人员名单
            string strSqlApTech = "select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech " +
                                  " tbAptitudeTech left join tbsexdic" +
                                  "   on tbsexdic.sexnum             = tbAptitudeTech.sex" +
                                  " left join tbTechTitleDic" +
                                  "   on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum" +
                                  " where tbAptitudeTech.AptitudeNum={0}" +
                                  "  order by tbAptitudeTech.SortNum";

            //注册建造师资料情况
            string strSqlRegPeople = @"select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName,
            case tbAptitudeRegPeople.IsRetire
            when 1 then '是'
            else
                '否' end as IsRetireName
            from tbAptitudeRegPeople tbAptitudeRegPeople" +
                                    " left join tbRegEngineerTypeDic" +
                                    "   on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum" +
                                    " left join TBREGENGINEERSPECIALTYDIC" +
                                    "   on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum" +
                                    " where tbAptitudeRegPeople.AptitudeNum={0}" +
                                    "  order by tbAptitudeRegPeople.SortNum";

            //读取承包工程情况
            string strSqlProject = "select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName from tbAptitudeProject " +
                                   " tbAptitudeProject left join tbOpTypeDic" +
                                   "   on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum" +
                                   " left join tbDesignWorkPhaseDic" +
                                   "   on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum" +
                                   "   where tbAptitudeProject.AptitudeNum={0}" +
                                   "  order by tbAptitudeProject.SortNum";

            //读取检测仪器设备
            string strSqlEquip = "select * from tbAptitudeEquip" +
                                 "  where AptitudeNum={0} order by SortNum";

            //读取申报单位基本信息
            string strSqlBasicInfo = @"select tbAptitudeBasicInfo.*,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo" +
                                 " left join tbPrincipalUnitDic" +
                                 "   on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum" +
                                 " left join tbStateDic" +
                                 "   on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum" +
                                 " left join tbAptitudeEconTypeDic" +
                                 "   on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum" +
                                 "  where tbAptitudeBasicInfo.AptitudeNum={0}";

            //意见
            string strSqlSuperviseCheck = "select * from tbAptitudeSuperviseCheck" +
                                 "  where AptitudeNum={0}";
           

            // If the connection fails, the method returns null at once with the message from
            // InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // The number is checked once here and reused, so every {0} below receives the same
                // numeric text.
                strUpFileNum = SqlNumber(strUpFileNum);
                comm = m_UserInfo.CreateCommand();

                #region 填充申报信息
                // In TBAPTITUDE, ATypeNum codes 001, 002, 004, 013 and 005 become ATypeName
                // labels, and any other code gives ''.
                comm.CommandText = string.Format(strSqlTBAPTITUDE, strUpFileNum);
                // One adapter serves all the queries. Each later fill replaces its SelectCommand
                // text and adds a new named table to the same DataSet.
                sqlda = (BelralinDataAdapter)m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(sqlda, ds, "TBAPTITUDE");

                sqlda.SelectCommand.CommandText = string.Format(strSqltbTradeComp, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbTradeComp");

                sqlda.SelectCommand.CommandText = string.Format(strSqlGetTable2, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbUserOwner");

                // Technician rows carry SpecialityNum three more times, as SpecialityNum2,
                // SpecialityNum3 and SpecialityNum4, and are sorted by SortNum.
                sqlda.SelectCommand.CommandText = string.Format(strSqlApTech, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeTech");

                // IsRetire 1 becomes 是 in IsRetireName, and any other value, null included,
                // becomes 否.
                sqlda.SelectCommand.CommandText = string.Format(strSqlRegPeople, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeRegPeople");

                sqlda.SelectCommand.CommandText = string.Format(strSqlProject, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeProject");

                sqlda.SelectCommand.CommandText = string.Format(strSqlEquip, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeEquip");

                sqlda.SelectCommand.CommandText = string.Format(strSqlBasicInfo, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeBasicInfo");

                sqlda.SelectCommand.CommandText = string.Format(strSqlSuperviseCheck, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeSuperviseCheck");


                // The finally block still runs after this return. It disposes ds and closes the
                // adapter and connection before the caller receives the set.
                return ds;
                #endregion
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Cleanup runs on every path, including a failed fill.
                if (ds != null)
                    ds.Dispose();

                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(sqlda);
                m_UserInfo.CloseConnection();
                sqlda = null;
            }

         }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks that value parses as a number in the invariant culture, then returns the original
        /// text unchanged. The styles allow a sign, surrounding white space and a decimal point,
        /// but no thousands separator or exponent. So "12" and "-3.5" pass, while "1,000", "1e3"
        /// and null throw a FormatException that quotes the value.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (value == null || !decimal.TryParse(value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                throw new FormatException("编号格式不正确：" + value);
            return value;
        }

        public int UpdateAptitudeSuperviseCheckInfo(string strID, string strOfficePlace, string strJsbApContent, string strJsbCertCode, string strJstApContent, string strJstCertCode,string strMarketAction,string strWorkQuality,int iType, out string strBarCode)
        {
            // Saves one group of review fields for application strID. It returns 1 on success, 0
            // after showing a message when the connection or any step fails, and -1 when the user
            // declines to edit an application already sent. strBarCode stays "" unless a new
            // barcode is issued.
            strBarCode = "";
            string strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            Object obj = null;

            // If the connection cannot open, the user sees the reason and gets 0, and nothing else
            // runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            try
            {
                // A non-numeric id throws here before any transaction exists. The catch then shows
                // the error and returns 0 without a rollback.
                strID = SqlNumber(strID);
                comm = m_UserInfo.CreateCommand();
                // Every statement below is bound to this transaction, so the barcode, send-status
                // and field updates commit or roll back as one unit.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;

                // A non-null SENDSUCCESSTIME marks the application as already sent. Editing it
                // then needs the user's confirmation, a new barcode, and clearing that time.
                comm.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strID);
                obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    // If the user declines, the method returns -1 before anything is written.
                    // finally then disposes the transaction without a commit.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;

                    string strTemp = "";
                    // The barcode is the company code, then year and month, then "41", then a
                    // six-digit sequence. The highest existing code with this prefix supplies the
                    // last sequence.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "41";
            
                    comm.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", EscapeSqlText(strBarCode));
                    obj = comm.ExecuteScalar();
                    if (obj == null || obj == DBNull.Value)
                        strTemp = "000001";
                    else
                    {
                        // Only the last six characters are parsed as the previous sequence number.
                        strTemp = obj.ToString().Substring(obj.ToString().Length - 6);
                        // Adding 1000000 pads the number to seven digits, and Substring(1) removes
                        // the leading 1. For example, a last sequence of 000041 gives 1000042,
                        // then 000042. When no code matches, the sequence starts at 000001.
                        strTemp = (1000000 + int.Parse(strTemp) + 1).ToString();
                        strTemp = strTemp.Substring(1);
                    }
                    strBarCode = strBarCode + strTemp;
                    comm.CommandText = string.Format("Update tbAptitudeBasicInfo set BarCode='{1}' where AptitudeNum={0}", strID, strBarCode);
                    comm.ExecuteNonQuery();

                    // Clearing SENDSUCCESSTIME marks the application as not sent, so it has to be
                    // sent again, as the confirmation text warns.
                    comm.CommandText = string.Format("Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM={0}", strID);
                    comm.ExecuteNonQuery();
                }

                //工程建设项目行政许可审查信息表
                if (iType == 1)
                {
                    // iType 1 saves the office place and the two pairs of approval content and
                    // certificate code. Any other iType saves only market action and work quality.
                    // Every text value is quote-escaped first.
                    comm.CommandText = string.Format("update tbAptitudeSuperviseCheck set OfficePlace='{1}',JsbApContent='{2}',JsbCertCode='{3}',JstApContent='{4}',JstCertCode='{5}' where AptitudeNum={0}", strID, EscapeSqlText(strOfficePlace), EscapeSqlText(strJsbApContent), EscapeSqlText(strJsbCertCode), EscapeSqlText(strJstApContent), EscapeSqlText(strJstCertCode));
                }
                else
                    comm.CommandText = string.Format("update tbAptitudeSuperviseCheck set MarketAction='{1}',WorkQuality='{2}' where AptitudeNum={0}", strID, EscapeSqlText(strMarketAction), EscapeSqlText(strWorkQuality));
               
                comm.ExecuteNonQuery();

                // The commit comes only after every statement succeeds. An exception at any
                // earlier step rolls back the barcode, the send-status and the field changes
                // together.
                trans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // trans is null only when the failure came before BeginTransaction.
                if (trans != null)
                    trans.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                // The connection is closed on every path, including the -1 return.
                if (trans != null)
                    trans.Dispose();

                if (comm != null)
                    comm.Dispose();

                m_UserInfo.CloseConnection();

                trans = null;
            }
        }

        #region 用于附件的整套资料的打印
        /// <summary>
        /// Builds the dataset for printing the full application. It resembles
        /// ReadApSuperviceCheckShowDataSet but drops the project table and the technician
        /// speciality aliases. It adds a one-row CanShu table, the company's certificates of types
        /// 200, 300, 500 and 800 with their items, and columns formatted for print. IsSend reports
        /// whether the application was already sent. On failure it returns null with strErrMsg set.
        /// </summary>
        public DataSet ReadApSuperviseCheckDataSet_Print(string strUpFileNum, string strAptitudeKindNum, out bool IsSend, out string strErrMsg)
        {
            IsSend = false;
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand comm = null;
            BelralinDataAdapter sqlda = null;


            //读取基本信息
            string strSqlTBAPTITUDE = @"select TBAPTITUDE.*,'' as declare_date, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum " +
                                                  "   when '001' then '核定'  " +
                                                  "   when '002' then '升级'  " +
                                                  "   when '004' then '增项'  " +
                                                  "   when '013' then '延续'  " +
                                                  "   when '005' then '其他'  " +
                                                  "   else       " +
                                                  "   ''    " +
                                                  "   end as ATypeName" +
                                                  " from TBAPTITUDE TBAPTITUDE" +
                                                  " left join tbTradeTypeDic" +
                                                  "   on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade" +
                                                  " left join tbTradeTypeBoundDic" +
                                                  "   on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum" +
                                                  "   and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum)" +
                                                  " left join tbCertTitleLevelDic" +
                                                  "   on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel" +
                                                  " where TBAPTITUDE.AptitudeNum={0}";
            //取庄类别及数量
            string strSqltbTradeComp = "select * from tbTradeComp " +
                     " where AptitudeNum={0}";
            //拥有自主知识产权的建筑工程专利技术、工法
            //state--1:term;2:construction;3:oversea;4:Supervise
            string strSqlGetTable2 = "select * from tbUserOwner " +
                                     "  where AptitudeNum={0}";
            //读取技术人员名单
            string strSqlApTech = "select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech " +
                                  " tbAptitudeTech left join tbsexdic" +
                                  "   on tbsexdic.sexnum             = tbAptitudeTech.sex" +
                                  " left join tbTechTitleDic" +
                                  "   on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum" +
                                  " where tbAptitudeTech.AptitudeNum={0}" +
                                  "  order by tbAptitudeTech.SortNum";

            //注册建造师资料情况
            string strSqlRegPeople = @"select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName,
            case tbAptitudeRegPeople.IsRetire
            when 1 then '是'
            else
                '否' end as IsRetireName
            from tbAptitudeRegPeople tbAptitudeRegPeople" +
                                    " left join tbRegEngineerTypeDic" +
                                    "   on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum" +
                                    " left join TBREGENGINEERSPECIALTYDIC" +
                                    "   on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum" +
                                    " where tbAptitudeRegPeople.AptitudeNum={0}" +
                                    "  order by tbAptitudeRegPeople.SortNum";

            //读取检测仪器设备
            string strSqlEquip = "select * from tbAptitudeEquip" +
                                 "  where AptitudeNum={0} order by SortNum";

            //读取申报单位基本信息
            string strSqlBasicInfo = @"select tbAptitudeBasicInfo.*, '' as corp_Intro,FirstBirthYear as FirstBirth_Year,CorpBirthYear as CorpBirth_Year,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo" +
                                 " left join tbPrincipalUnitDic" +
                                 "   on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum" +
                                 " left join tbStateDic" +
                                 "   on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum" +
                                 " left join tbAptitudeEconTypeDic" +
                                 "   on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum" +
                                 "  where tbAptitudeBasicInfo.AptitudeNum={0}";

            //意见
            string strSqlSuperviseCheck = "select * from tbAptitudeSuperviseCheck" +
                                 "  where AptitudeNum={0}";
            //合体表
            string strSqlConnect = @"select CertMark as tradeName,CertMark as KanCha,CertMark as SQNR,AdminSubjectionName as HeDing,AdminSubjectionName as ShengJi,AdminSubjectionName as ZengXiang,AdminSubjectionName as YanXu,AdminSubjectionName as QiTa
                    from tbAptitudeBasicInfo as  CanShu where 1<>1";

            // If the connection fails, the method returns null with InitConnection's message.
            // IsSend stays false.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // The number is checked inside the try, so a bad number ends in the catch as
                // strErrMsg.
                strUpFileNum = SqlNumber(strUpFileNum);
                comm = m_UserInfo.CreateCommand();

                #region 填充申报信息
                // TBAPTITUDE gets an empty declare_date column here. After all fills it receives
                // the formatted declaration date.
                comm.CommandText = string.Format(strSqlTBAPTITUDE, strUpFileNum);
                sqlda = (BelralinDataAdapter)m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(sqlda, ds, "TBAPTITUDE");

                sqlda.SelectCommand.CommandText = string.Format(strSqltbTradeComp, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbTradeComp");

                sqlda.SelectCommand.CommandText = string.Format(strSqlGetTable2, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbUserOwner");

                sqlda.SelectCommand.CommandText = string.Format(strSqlApTech, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeTech");

                sqlda.SelectCommand.CommandText = string.Format(strSqlRegPeople, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeRegPeople");

                sqlda.SelectCommand.CommandText = string.Format(strSqlEquip, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeEquip");

                // Basic info adds an empty corp_Intro column for the decoded introduction. It also
                // repeats FirstBirthYear and CorpBirthYear under the names FirstBirth_Year and
                // CorpBirth_Year.
                sqlda.SelectCommand.CommandText = string.Format(strSqlBasicInfo, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeBasicInfo");

                sqlda.SelectCommand.CommandText = string.Format(strSqlSuperviseCheck, strUpFileNum);
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbAptitudeSuperviseCheck");

                // 1<>1 is never true, so this fill creates CanShu with its eight columns, typed
                // like CertMark and AdminSubjectionName, and no rows. One row is added below.
                sqlda.SelectCommand.CommandText = strSqlConnect;
                m_UserInfo.DataAdapterFill(sqlda, ds, "CanShu");

                // This query is not limited by the application number. It takes every
                // tbCorpCertInfo row of the four types, ordered by type, joined to its level name.
                sqlda.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo " +
                    " left join tbCertTitleLevelDic" +
                    " on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel" +
                    " where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbCorpCertInfo");

                // Items of those certificates, ordered by certificate, then primary trade first,
                // then level. These rows carry the columns that ReadCertPrintDescriptionForShow
                // reads.
                sqlda.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo" +
                                                      " left join tbTradeTypeDic" +
                                                      "   on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum" +
                                                      " left join tbTradeTypeBoundDic" +
                                                      "   on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum" +
                                                      "   and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum)" +
                                                      " left join tbCertTitleLevelDic" +
                                                      "   on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum" +
                                                      " where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(sqlda, ds, "tbCertListInfo");

                sqlda.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strUpFileNum);
                // Runs a scalar read on the adapter's own select command, which still uses the
                // open connection. A non-null send time sets IsSend.
                Object obj = sqlda.SelectCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                    IsSend = true;

                // The single CanShu row starts with KanCha and SQNR as empty text and the other
                // six columns null.
                DataRow dr = ds.Tables["CanShu"].NewRow();
                dr["KanCha"] = "";
                dr["SQNR"] = "";
                ds.Tables["CanShu"].Rows.Add(dr);

                foreach (DataRow tbAptitude_row in ds.Tables["TBAPTITUDE"].Rows)
                {
                    // DeclareDate must hold a DateTime. It is written as year年month月day日, with
                    // two-digit month and day. A null date leaves declare_date as ''.
                    if (tbAptitude_row["DeclareDate"] != System.DBNull.Value)
                        tbAptitude_row["declare_date"] = ((DateTime)tbAptitude_row["DeclareDate"]).ToString("yyyy年MM月dd日");
                }
                // Node numbers the equipment rows 1, 2, 3 and so on in SortNum order. The column
                // is added only if the query did not already return one.
                if (!ds.Tables["tbAptitudeEquip"].Columns.Contains("Node"))
                    ds.Tables["tbAptitudeEquip"].Columns.Add("Node", typeof(string));
                for (int i = 0; i < ds.Tables["tbAptitudeEquip"].Rows.Count; i++)
                {
                    ds.Tables["tbAptitudeEquip"].Rows[i]["Node"] = (i + 1).ToString();
                }
                foreach (DataRow tbAptitudeBasicInfo_row in ds.Tables["tbAptitudeBasicInfo"].Rows)
                {
                    // corpIntro holds raw bytes, which are decoded into corp_Intro with the
                    // system's default encoding. A null value leaves corp_Intro as ''.
                    if (tbAptitudeBasicInfo_row["corpIntro"] != System.DBNull.Value)
                        tbAptitudeBasicInfo_row["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])tbAptitudeBasicInfo_row["corpIntro"]);
                }
                return ds;
                #endregion
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Same cleanup as the display method: disposal and closing run after the return
                // and on every failure path.
                if (ds != null)
                    ds.Dispose();

                if (comm != null)
                    comm.Dispose();
                comm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(sqlda);
                m_UserInfo.CloseConnection();
                sqlda = null;
            }

        }
        #endregion
    }
}
