/*
 * Loads everything about one aptitude record, identified by a numeric AptitudeNum, into a DataSet
 * with one named table per source table, and fills shared lookup tables on first use. Both public
 * readers follow the same order: check the number, open the connection held by m_UserInfo, run a
 * series of SELECTs through one reused data adapter, then close the adapter and the connection in
 * finally. The lookup tables go into m_UserInfo.DidscDS rather than the returned DataSet, so they
 * persist between calls. Both readers signal failure by returning null with the reason in
 * strErrMsg.
 */
using System;

namespace Epdm.OperationLogic
{
    public partial class CheckAptitude_Class
    {
        /// <summary>
        /// Supplies the connection, command and adapter factories, the fill helper and the DidscDS
        /// lookup cache that every read in this class goes through.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public CheckAptitude_Class()
        {
            // Obtained once per instance, so both readers on the same object share one connection
            // holder and one DidscDS.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Accepts only a non-empty run of ASCII digits '0' to '9'. The readers append the caller's
        /// string straight into each WHERE clause, so this check decides what text can reach the
        /// SQL.
        /// </summary>
        private static bool IsAptitudeNum(string value)
        {
            if (value == null)
                return false;
            // Surrounding whitespace is ignored, so " 0042 " passes while "12a", "-5", "" and "
            // " all fail. The untrimmed original is what the callers concatenate.
            string s = value.Trim();
            if (s.Length == 0)
                return false;
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 读取资质表的一条记录
        /// </summary>
        /// <param name="strUpFileNum">资质文件编号</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public System.Data.DataSet ReadAptitudeDataSet_CheckAptitude_New(string strUpFileNum, out string strErrMsg)
        {
            // Returns null with a message when the number is invalid, the connection cannot be
            // opened, or any query throws. Otherwise it returns a DataSet whose table names match
            // the names passed to each fill.
            strErrMsg = "";
            System.Data.DataSet myDataSet = null;
            BelralinCommand cmdSelClient = null;
            BelralinDataAdapter fmdo = null;
            // Validation runs before any connection is opened, so a bad number costs no database
            // work.
            if (!IsAptitudeNum(strUpFileNum))
            {
                strErrMsg = "资质文件编号无效";
                return null;
            }
            ///资质参数
            string strSql_Clientbase = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum    " +
            "when '001' then '核定'    " +
            "when '002' then '升级'    " +
            "when '004' then '增项'    " +
            "when '013' then '延续'    " +
            "when '005' then '其他'    " +
            "else            ''     end as ATypeName " +
            "from TBAPTITUDE TBAPTITUDE " +
            "left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade" +
            " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum    = TBAPTITUDE.TradeBoundNum)" +
            " left join tbCertTitleLevelDic    on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel" +
            " where TBAPTITUDE.AptitudeNum=" + strUpFileNum;
            // Each detail query selects every row for this aptitude number, so a table can hold
            // zero, one or many rows. Only the award query adds a filter, IsAward=0.
            string strSql_Comp = "select * from tbTradeComp         where AptitudeNum=" + strUpFileNum;
            string strSql_OwnerComp = "select * from tbUserOwner         where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech = "select * from tbAptitudeTech      where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Detail = "select * from tbAptitudeRegPeople where AptitudeNum= " + strUpFileNum;
            string strSql_BaseTech_Project = "select * from tbAptitudeProject   where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Device = "select * from tbAptitudeEquip     where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Award = "select * from tbAptitudeAward     where IsAward=0 and AptitudeNum=" + strUpFileNum;
            string strSql_AptitudeCode = "select * from tbAptitude    where   AptitudeNum=" + strUpFileNum;
            // Only three columns of the basic-info table are read, unlike the select-all queries
            // above it.
            string strSql_Aptitude = "select AptitudeKindNum,checkMemo,OldAptitudeContent from tbAptitudeBasicInfo where AptitudeNum=" + strUpFileNum;
            // On failure strErrMsg carries the connection error. This return sits before try, so
            // the finally cleanup does not run and CloseConnection is not called.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmdSelClient = m_UserInfo.CreateCommand();

                // The main query left-joins three dictionary tables, so the aptitude row is
                // returned even without matching names, and those name columns are then null. Its
                // CASE maps five ATypeNum codes to labels and any other code to an empty string.
                cmdSelClient.CommandText = strSql_Clientbase;
                // A single adapter serves every query. Each step below only swaps
                // SelectCommand.CommandText before filling the next named table.
                fmdo = m_UserInfo.CreateDataAdapter(cmdSelClient);
                myDataSet = new System.Data.DataSet();
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "TBAPTITUDE");

                fmdo.SelectCommand.CommandText = strSql_Comp;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbTradeComp");

                fmdo.SelectCommand.CommandText = strSql_OwnerComp;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbUserOwner");

                fmdo.SelectCommand.CommandText = strSql_BaseTech;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeTech");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Detail;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeRegPeople");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Project;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeProject");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Device;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeEquip");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Award;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeAward");

                fmdo.SelectCommand.CommandText = strSql_AptitudeCode;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitude");

                fmdo.SelectCommand.CommandText = strSql_Aptitude;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeBasicInfo");
                // The lookup tables are loaded only when DidscDS lacks them, so the first call on
                // a given DidscDS pays for these four queries and later calls skip them.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                //专业类别
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                //  专业范围
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                //  等级
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                // Returning inside try still runs the finally block before control reaches the
                // caller.
                return myDataSet;
            }
            catch (Exception ex)
            {
                // Any exception from a fill stops the remaining queries, and only its message
                // survives.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Cleanup runs on both the success and exception paths once the connection is
                // open.
                if (myDataSet != null)
                    myDataSet.Dispose();
                if (cmdSelClient != null)
                    cmdSelClient.Dispose();
                cmdSelClient = null;
                myDataSet = null;
                // The adapter is closed before the connection it used.
                m_UserInfo.CloseDbDataAdapter(fmdo);
                m_UserInfo.CloseConnection();
                fmdo = null;
            }


        }    /// <summary>
        /// 读取资质表的一条记录
        /// </summary>
        /// <param name="strUpFileNum">资质文件编号</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public System.Data.DataSet ReadAptitudeDataSet_CheckAptitude(string strUpFileNum, out string strErrMsg)
        {
            // Reads only the six technical and attachment tables plus the shared lookups. It skips
            // the joined main record, tbTradeComp, tbUserOwner and tbAptitudeBasicInfo that
            // ReadAptitudeDataSet_CheckAptitude_New also loads.
            strErrMsg = "";
            System.Data.DataSet myDataSet = null;
            BelralinCommand cmdSelClient = null;
            BelralinDataAdapter fmdo = null;
            // Same digit-only check as the fuller reader, so the same inputs are rejected with the
            // same message.
            if (!IsAptitudeNum(strUpFileNum))
            {
                strErrMsg = "资质文件编号无效";
                return null;
            }

            string strSql_BaseTech = "select * from tbAptitudeTech      where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Detail = "select * from tbAptitudeRegPeople where AptitudeNum= " + strUpFileNum;
            string strSql_BaseTech_Project = "select * from tbAptitudeProject   where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Device = "select * from tbAptitudeEquip     where AptitudeNum=" + strUpFileNum;
            string strSql_BaseTech_Award = "select * from tbAptitudeAward     where IsAward=0 and AptitudeNum=" + strUpFileNum;
            string strSql_AptitudeCode = "select * from tbAptitude    where   AptitudeNum=" + strUpFileNum;
            // As in the fuller reader, a failed open returns before try, so no cleanup runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmdSelClient = m_UserInfo.CreateCommand();
                // The adapter is built around a command whose text is still unset. Every query
                // text is assigned through SelectCommand just before its fill.
                fmdo = m_UserInfo.CreateDataAdapter(cmdSelClient);
                myDataSet = new System.Data.DataSet();

                fmdo.SelectCommand.CommandText = strSql_BaseTech;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeTech");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Detail;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeRegPeople");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Project;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeProject");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Device;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeEquip");

                fmdo.SelectCommand.CommandText = strSql_BaseTech_Award;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitudeAward");

                fmdo.SelectCommand.CommandText = strSql_AptitudeCode;
                m_UserInfo.DataAdapterFill(fmdo, myDataSet, "tbAptitude");

                // Shares DidscDS with the other reader, so whichever reader runs first on this
                // instance loads these lookups for both.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }

                //  专业类别
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                //  专业范围
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                //  等级
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    fmdo.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(fmdo, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }

                // The finally block runs before the caller receives this DataSet.
                return myDataSet;
            }
            catch (Exception ex)
            {
                // A failure part-way through discards the tables already filled, because null is
                // returned.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // Disposes the command, then closes the adapter and the connection on both success
                // and exception paths.
                if (myDataSet != null)
                    myDataSet.Dispose();
                if (cmdSelClient != null)
                    cmdSelClient.Dispose();
                cmdSelClient = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(fmdo);
                m_UserInfo.CloseConnection();
                fmdo = null;
            }
        }


    }
}
