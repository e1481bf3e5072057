/*
 * Reads supervision-check data into ADO.NET tables through the connection helper held in
 * m_UserInfo. Each method opens the connection before its try block, creates one command and one
 * adapter, and fills one or more named tables by changing the adapter's SelectCommand text between
 * fills. The adapter and then the connection are closed in finally. ReadGHApSuperviseCheckDataSet
 * filters most of its queries by an aptitude ID, and it loads shared lookup tables into
 * m_UserInfo.DidscDS only when they are not already there. Failures return null with the exception
 * message in strErrMsg.
 */
using System;
using System.Linq;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 监督检查Logic组件
    /// </summary>
    public partial class GHApSuperviseCheckClass
    {
        //登录用户共用信息类
        private UserInfo m_UserInfo = null;

        /// <summary>
        /// Every method of this instance opens and closes its own connection through the m_UserInfo
        /// created here, so no connection stays open between calls.
        /// </summary>
        public GHApSuperviseCheckClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 读取上报文件信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadGHUpFileDataSet(string strAptitudeNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet myDataSet = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter myAdapter = null;

            // There is no WHERE clause, so every row of GH_TBUPFILE is read. The three quoted
            // columns are constants that repeat unchanged in every row.
            string sql = "SELECT  ID, UPFILENAME, CREATEDATE, USERNUM, CORPID,'123' AS SendType,'321' AS SendSuccessTime,'112' AS UpFileTypeName FROM GH_TBUPFILE";

            // The connection is opened outside the try block. If it fails, the method returns null
            // with strErrMsg set by InitConnection, and the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                myAdapter = m_UserInfo.CreateDataAdapter(cmd);

                myDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBUPFILE");

                // A DataSet that has no tables gives a null result instead of an exception.
                return myDataSet.Tables.Count > 0 ? myDataSet.Tables[0] : null;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // This cleanup runs on success and on failure alike. The adapter is closed before
                // the connection it uses.
                if (myDataSet != null) myDataSet.Dispose();
                if (cmd != null) cmd.Dispose(); cmd = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);

                m_UserInfo.CloseConnection();
                myAdapter = null;
            }
        }


        /// <summary>
        /// 读取监检测信息DataSet
        /// </summary>
        /// <returns>监督检查信息DataSet</returns>
        public DataSet ReadGHApSuperviseCheckDataSet(string strAptitudeNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet myDataSet = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter myAdapter = null;

            // Each single quote is doubled so that the value stays inside the quoted literal of
            // every query below, so O'1 becomes O''1. A null ID stays null, and both string.Format
            // and concatenation turn it into an empty string in the SQL.
            string safeAptitudeNum = strAptitudeNum == null ? null : strAptitudeNum.Replace("'", "''");

            string sql = @"SELECT * FROM dbo.tbCorpBasicInfo a 
                    LEFT JOIN dbo.tbCorpBasicInfo_ext b ON a.CorpCode = b.CorpCode ";

            // This lists every user whose UserStateNum is 1, NULL or empty. Because the join to
            // GH_tbaptitudeuser is a LEFT JOIN on this aptitude's row_guid, userinfoid is filled
            // only for users already attached to it. tbSpecialityDic is joined twice: learnDic for
            // LearnSpeciality and specDic for SpecialityName. DATEDIFF(year) counts year
            // boundaries, so a birth year 30 years back gives 29.
            string sqlUserInfo = string.Format(@"select DATEDIFF(year,tbuserinfo.Birthday,GETDATE()) -1 userage,tbuserinfo.*,tbTechTitleDic.Techtitlename,
specDic.Specialityname specName,tbEduLevelDic.Edulevelname eduName,specDic.Specialitynum,
learnDic.Specialityname learnName,tbuserinfo.Mark,
tbaptitudeuser.userinfoid,tbTechTitleDic.TechTitleLevel from tbuserinfo
left join tbTechTitleDic on tbTechTitleDic.Techtitlenum=tbuserinfo.techtitlenum
left join tbSpecialityDic learnDic on learnDic.Specialitynum=tbuserinfo.LearnSpeciality
left join tbSpecialityDic specDic on specDic.Specialitynum=tbuserinfo.SpecialityName 
left join tbEduLevelDic on tbEduLevelDic.Edulevelnum=tbuserinfo.edulevelnum
left join GH_tbaptitudeuser AS tbaptitudeuser on tbaptitudeuser.userinfoid=tbuserinfo.UserNum and tbaptitudeuser.to_row_guid=(select row_guid from GH_tbAptitude where id='{0}')
left join gh_tbAptitude on gh_tbAptitude.Row_Guid=tbaptitudeuser.to_row_guid and gh_tbAptitude.id='{0}'
where (UserStateNum=1 or UserStateNum is null or UserStateNum='')
order by specDic.Specialitynum,tbuserinfo.TechTitleNum", safeAptitudeNum);

            // Each child query finds the row_guid of the GH_tbAptitude row with this id and
            // matches it against to_row_guid. If no row has that id, the subquery yields NULL, the
            // comparison is never true, and the table is filled with no rows.
            string sqlUnderCorpInfo = "select * from GH_tbAptitudeBasicInfo where to_row_guid=(select row_guid from GH_tbAptitude where id='" + safeAptitudeNum + "')";
            string sqlAptitudeUser = string.Format(@"select * from GH_tbaptitudeuser where to_row_guid=(select row_guid from GH_tbAptitude where id='{0}') order by specialityname", safeAptitudeNum);
            string sqlEquipInfo = string.Format(@"select * from GH_TBAPTITUDEEQUIP where to_row_guid=(select row_guid from GH_tbAptitude where id='{0}')", safeAptitudeNum);
            string sqlPriseInfo = string.Format(@"select * from GH_TBAPTITUDEAWARD where to_row_guid=(select row_guid from GH_tbAptitude where id='{0}')", safeAptitudeNum);
            string sqlProjectInfo = string.Format(@"select * from GH_tbaptitudeproject where to_row_guid=(select row_guid from GH_tbaptitude where id='{0}')", safeAptitudeNum);
            string sqlBranchInfo = string.Format(@"select * from GH_tbaptitudebranch where to_row_guid=(select row_guid from GH_tbaptitude where id='{0}')", safeAptitudeNum);
            string sqlSpecInfo = string.Format(@"select * from GH_tbaptitudespecification where to_row_guid=(select row_guid from GH_tbaptitude where id='{0}')", safeAptitudeNum);
            string sqlPeopleInfo = "select * from GH_tbAptitudePeople where to_row_guid=(select row_guid from GH_tbAptitude where id='" + safeAptitudeNum + "')";
            string sqlPopInfo = "select * from GH_tbAptitudeProOperate where to_row_guid=(select row_guid from GH_tbAptitude where id='" + safeAptitudeNum + "')";
            string sqlAptitude = "select * from GH_tbAptitude where id='" + safeAptitudeNum + "'";

            // These two queries compare the table's own row_guid with the row_guid looked up in
            // tbAptitude. CONVERT with style 120 returns the stored date columns as DATETIME
            // values.
            string sqlsq = @"select id,row_guid,Sqbarcode,Sqtablecount,Fujiancout,Ceshu,Etablecout,Remark,Wenhao,DepartID,AreaID,FirstManOrgName,
                                CONVERT(DATETIME,GH_CorpSQInfo.FillDate,120) FillDate from GH_CorpSQInfo where row_guid=(select row_guid from tbAptitude where id='" + safeAptitudeNum + "')";

            string sqloldinfo = string.Format(@"select id,row_guid,Sqguid,Zzlx,Certtype,Certid,Certfbencount,CONVERT(DATETIME,GH_OldCertInfo.Fzdate,120) Fzdate,
                                CONVERT(DATETIME,GH_OldCertInfo.Validitydate,120) Validitydate,Certcontent from GH_OldCertInfo 
                                            where row_guid=(select row_guid from tbAptitude where id='{0}')", safeAptitudeNum);

            // The connection is opened only after every SQL string has been built.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;


            try
            {
                // One command serves every fill. Only its text changes, so the order of the fills
                // below does not change what each one reads.
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                myAdapter = m_UserInfo.CreateDataAdapter(cmd);

                myDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbCorpBasicInfo");

                // Each fill stores its rows under the name given here, and some of these names
                // differ from the source table. GH_tbAptitudeBasicInfo is stored as
                // tbAptitudeCorpbasicInfo, GH_TBAPTITUDEEQUIP as GH_tbEquipInfo, and
                // GH_TBAPTITUDEAWARD as GH_tbPriseInfo. Callers must look tables up by these
                // names.
                myAdapter.SelectCommand.CommandText = sqlUnderCorpInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbAptitudeCorpbasicInfo");

                myAdapter.SelectCommand.CommandText = sqlUserInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbuserinfo");

                myAdapter.SelectCommand.CommandText = sqlAptitudeUser;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbaptitudeuser");

                myAdapter.SelectCommand.CommandText = sqlEquipInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbEquipInfo");

                myAdapter.SelectCommand.CommandText = sqlPriseInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbPriseInfo");

                myAdapter.SelectCommand.CommandText = sqlProjectInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbaptitudeproject");

                myAdapter.SelectCommand.CommandText = sqlBranchInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbaptitudebranch");

                myAdapter.SelectCommand.CommandText = sqlSpecInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbaptitudespecification");

                myAdapter.SelectCommand.CommandText = sqlPeopleInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbAptitudePeople");

                myAdapter.SelectCommand.CommandText = sqlPopInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbAptitudeProOperate");

                myAdapter.SelectCommand.CommandText = sqlAptitude;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBAPTITUDE");

                myAdapter.SelectCommand.CommandText = sqlsq;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_CorpSQInfo");

                myAdapter.SelectCommand.CommandText = sqloldinfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_OldCertInfo");

                // Lookup tables go into m_UserInfo.DidscDS, not into the returned DataSet. Each
                // one is read only when DidscDS does not yet hold a table of that name, so later
                // calls reuse the first load.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbEconTypeDic"))
                {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbEconTypeDic");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("GH_tbDepartment"))
                {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM GH_tbDepartment ORDER BY ID";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "GH_tbDepartment");
                }

                if (!m_UserInfo.DidscDS.Tables.Contains("GH_tbAptitudeLevelDic"))
                {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM GH_tbAptitudeLevelDic ORDER BY APLEVELNUM";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "GH_tbAptitudeLevelDic");
                }

                // IsSelected can be added only after the fills, because each table must already
                // exist under its name. The new column starts as DBNull in every row. Of the
                // tables in the returned DataSet, only these six get it.
                myDataSet.Tables["GH_tbaptitudebranch"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["tbuserinfo"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_tbaptitudeproject"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_tbPriseInfo"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_tbaptitudespecification"].Columns.Add("IsSelected", typeof(bool));
                return myDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The same cleanup as in ReadGHUpFileDataSet runs here, on success and on failure
                // alike.
                if (myDataSet != null) myDataSet.Dispose();
                if (cmd != null) cmd.Dispose(); cmd = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);

                m_UserInfo.CloseConnection();
                myAdapter = null;
            }
        }

        /// <summary>
        /// 读取企业监检测信息DataSet
        /// </summary>
        /// <returns>企业监检测信息DataSet</returns>
        public DataSet ReadGHApSuperviseCheckUserInfoDataSet(string strAptitudeKindNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet myDataSet = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter myAdapter = null;

            // None of these queries has a WHERE clause, so each table is read in full.
            string sql = @"SELECT * FROM dbo.GH_TBUNDERCORPINFO";
            string sqlEquipInfo = "SELECT * FROM dbo.GH_TBEQUIPINFO";
            string sqlPriseInfo = "SELECT * FROM dbo.GH_tbPriseInfo";
            string sqlSpecInfo = "SELECT * FROM dbo.GH_TBSPECIFICATION";
            string sqlOpInfo = "SELECT * FROM dbo.GH_TBOP";
            string sqlAptitudeTypeOneInfo = "select ATypeNum,ATypeName from GH_TBAPTITUDETYPE";
            string sqlAptitudeTypeTwoInfo = "select id,name from GH_TBAPTITUDETYPETWO";
            string sqlCheckDeptInfo = "SELECT  ID, DEPTNAME FROM GH_TBCHECKDEPARTMENT";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = sql;
                myAdapter = m_UserInfo.CreateDataAdapter(cmd);
                myDataSet = new DataSet();

                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbUnderCorpInfo");

                myAdapter.SelectCommand.CommandText = sqlEquipInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBEQUIPINFO");

                myAdapter.SelectCommand.CommandText = sqlPriseInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_tbPriseInfo");

                myAdapter.SelectCommand.CommandText = sqlSpecInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBSPECIFICATION");

                myAdapter.SelectCommand.CommandText = sqlOpInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBOP");

                // The two type tables are read with only their key and name columns.
                myAdapter.SelectCommand.CommandText = sqlAptitudeTypeOneInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBAPTITUDETYPE");

                myAdapter.SelectCommand.CommandText = sqlAptitudeTypeTwoInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBAPTITUDETYPETWO");

                myAdapter.SelectCommand.CommandText = sqlCheckDeptInfo;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GH_TBCHECKDEPARTMENT");

                // IsSelected is added to the five list tables. The two type tables and the
                // check-department table do not get it.
                myDataSet.Tables["GH_tbUnderCorpInfo"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_TBEQUIPINFO"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_tbPriseInfo"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_TBSPECIFICATION"].Columns.Add("IsSelected", typeof(bool));
                myDataSet.Tables["GH_TBOP"].Columns.Add("IsSelected", typeof(bool));

                return myDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The adapter is closed before the connection here too, whether the fills
                // succeeded or failed.
                if (myDataSet != null) myDataSet.Dispose();
                if (cmd != null) cmd.Dispose(); cmd = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);

                m_UserInfo.CloseConnection();
                myAdapter = null;
            }
        }
    }
}
