/*
 * Imports and reads staff registration (practice) records in tbRegThing and lists currently
 * engaged staff from tbUserInfo. Every method opens the connection with m_UserInfo.InitConnection,
 * builds its command and adapter from m_UserInfo, and closes the adapter and connection in its
 * finally block, so no connection stays open between calls. BatchSaveRegThingInfo checks each
 * input row, finds the person by name and ID card, maps dictionary names to codes using dictionary
 * tables cached in m_UserInfo.DidscDS, then inserts or updates the row in its own transaction. It
 * reports each row's outcome in that row's ErrMsg column. The read methods pick SQL for the
 * database dialect and return a filled DataTable, with failures reported through strErrMsg and a
 * false, null or -1 result.
 */
using System;
using System.Data;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 人员信息类
    /// </summary>
    public partial class UserBasicInfoClass
    {
        /// <summary>
        /// 批量保存人员执业信息
        /// </summary>
        /// <param name="dt">人员执业信息数据</param>
        /// <param name="strErrMsg">出错信息</param>
        /// <returns>成功true，失败false</returns>
        public bool BatchSaveRegThingInfo(System.Data.DataTable dt, string strForeignKey, out string strErrMsg)
        {
            // The out parameter must be assigned before the early return on connection failure.
            strErrMsg="";
            BelralinTransaction m_Trans=null;
            BelralinDataAdapter m_DA=null;
            BelralinCommand m_Command=null;
            Object obj=null;
            string insertFieldStr="";
            string insertFieldArgStr="";
            string updateFieldStr="";

            string m_EngineerTypeNum="";
            string m_GetTitleModeNum="";
            string m_RegSpecialtyNum="";
            string m_CopyRegSpecialtyNum="";
            String m_UserNum="";
            DataTable m_DataTable=null;
            DataRow[] vv;
            string insertSQL="insert into tbRegThing({0}{2}) values({1}{3})";
            // UserNum plus RegEngineerTypeNum identify the row to update, so both are kept out of
            // the SET list built below and appear only in the WHERE clause.
            string updateSQL="update tbRegThing set {0} where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
            // This runs before the try, so when the connection cannot be opened the method returns
            // false with InitConnection's message and skips the cleanup block.
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            bool bIsExist=false;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_DA=m_UserInfo.CreateDataAdapter(m_Command);

                // The condition is never true, so the fill returns no rows but gives m_DataTable
                // the tbRegThing column schema. Both the SQL column lists and the per-row
                // parameter binding are driven from these columns.
                m_DA.SelectCommand.CommandText="select * from tbRegThing where 1>2";
                m_DataTable=new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(m_DA,m_DataTable);
                // The dictionary tables are loaded into the shared DidscDS only when absent, so
                // later calls reuse them. The lookups for type, title mode and specialty read
                // these exact table names.
                if(!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    m_DA.SelectCommand.CommandText="SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(m_DA,m_UserInfo.DidscDS,"tbRegEngineerTypeDic");
                }
                if(!m_UserInfo.DidscDS.Tables.Contains("tbGetTitleModeDic"))
                {
                    m_DA.SelectCommand.CommandText="SELECT * FROM TBGETTITLEMODEDIC";
                    m_UserInfo.DataAdapterFill(m_DA,m_UserInfo.DidscDS,"tbGetTitleModeDic");
                }
                if(!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerSpecialtyDic"))
                {
                    m_DA.SelectCommand.CommandText="SELECT * FROM TBREGENGINEERSPECIALTYDIC";
                    m_UserInfo.DataAdapterFill(m_DA,m_UserInfo.DidscDS,"tbRegEngineerSpecialtyDic");
                }

                // Only columns present in both tbRegThing and the input table are written, and
                // input columns unknown to tbRegThing are ignored. For example, if dt shares
                // UserNum, RegEngineerTypeNum and RegCertNum with tbRegThing, the insert list is
                // "USERNUM,REGENGINEERTYPENUM,REGCERTNUM" and the SET list is
                // "REGCERTNUM=@REGCERTNUM".
                foreach(DataColumn dc in m_DataTable.Columns)
                {
                    if(!dt.Columns.Contains(dc.ColumnName))
                        continue;
                    insertFieldStr+=","+dc.ColumnName.ToUpper();
                    insertFieldArgStr+=",@"+dc.ColumnName.ToUpper();
                    if(string.Compare(dc.ColumnName,"UserNum",true)==0 || string.Compare(dc.ColumnName,"RegEngineerTypeNum",true)==0)
                        continue;
                    updateFieldStr+=string.Format(",{0}=@{0}",dc.ColumnName.ToUpper());
                }
                // Substring(1) strips the leading comma. If no column matched, or only the two key
                // columns matched for the SET list, the string is empty and Substring throws. The
                // outer catch then aborts the whole batch with that message.
                insertFieldStr=insertFieldStr.Substring(1);
                insertFieldArgStr=insertFieldArgStr.Substring(1);
                updateFieldStr=updateFieldStr.Substring(1);

                insertSQL=string.Format(insertSQL,insertFieldStr,insertFieldArgStr,"","");
                updateSQL=string.Format(updateSQL,updateFieldStr);

                // Rows are never removed. Each row's result, whether a check failure, success or
                // exception text, is written into its ErrMsg column. The input table must contain
                // ErrMsg and the checked columns, because a missing column throws outside the
                // per-row try and ends the batch.
                foreach(DataRow dr in dt.Rows)
                {
                    // The required fields are checked in this order, and only the first empty one
                    // is reported before the row is skipped.
                    if(dr["UserName"].ToString().Trim()=="")
                    {
                        dr["ErrMsg"]="姓名不能为空！";
                        continue;
                    }
                    if(dr["IDCard"].ToString().Trim()=="")
                    {
                        dr["ErrMsg"]="证件号码不能为空！";
                        continue;
                    }
                    if(dr["RegEngineerTypeName"].ToString().Trim()=="")
                    {
                        dr["ErrMsg"]="注册类别与级别不能为空！";
                        continue;
                    }
                    if(dr["RegCertNum"].ToString().Trim()=="")
                    {
                        dr["ErrMsg"]="注册证书号不能为空！";
                        continue;
                    }
                    if(dr["GetCertDate"].ToString().Trim()=="")
                    {
                        dr["ErrMsg"]="取得资格时间不能为空！";
                        continue;
                    }
                    // Errors from here on affect only the current row: they are rolled back and
                    // recorded, and the loop continues with the next row.
                    try
                    {
                        bIsExist=false;
                        // The command object is reused for every row, so its parameters are
                        // cleared to stop the previous row's values from piling up.
                        m_Command.Parameters.Clear();
                        m_Command.CommandText="select UserNum from tbUserInfo where UserName=@UserName and IDCard=@IDCard";
                        m_Command.Parameters.Add(m_UserInfo.CreateParamter("@UserName",dr["UserName"].ToString().Trim()));
                        m_Command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard",dr["IDCard"].ToString().Trim()));
                        // ExecuteScalar returns the first column of the first row, so if several
                        // persons share the name and ID card, the first UserNum returned is used.
                        obj=m_Command.ExecuteScalar();
                        // The parameters are cleared again so that the parameterless existence
                        // query below, and the insert or update binding, start from an empty
                        // collection.
                        m_Command.Parameters.Clear();
                        if(obj!=null && obj!=DBNull.Value)
                        {
                            m_UserNum=obj.ToString();
                        }
                        else
                        {
                            dr["ErrMsg"]=string.Format("人员：{0} 不存在，未能导入他的执业信息！",dr["UserName"].ToString().Trim());
                            continue;
                        }

                        m_EngineerTypeNum="";
                        // The name must match the type dictionary exactly after trimming,
                        // otherwise the row is rejected. Because this name is required above,
                        // m_EngineerTypeNum is always non-empty once this block is passed.
                        if(dt.Columns.Contains("RegEngineerTypeName") && dr["RegEngineerTypeName"].ToString().Trim()!="")
                        {
                            vv=m_UserInfo.DidscDS.Tables["tbRegEngineerTypeDic"].Select(string.Format("RegEngineerTypeName='{0}'",dr["RegEngineerTypeName"].ToString().Trim()));
                            if(vv!=null && vv.Length>0)
                                m_EngineerTypeNum=vv[0]["RegEngineerTypeNum"].ToString();
                            else
                            {
                                dr["ErrMsg"]=string.Format("人员：{0} 的注册类别与级别填写不正确，未能导入他的执业信息！",dr["UserName"].ToString().Trim());
                                continue;
                            }
                        }

                        // The title mode is optional. A blank or unknown name leaves the code
                        // empty, which is later bound as DBNull and does not reject the row.
                        m_GetTitleModeNum="";
                        if(dt.Columns.Contains("GetTitleModeName") && dr["GetTitleModeName"].ToString().Trim()!="")
                        {
                            vv=m_UserInfo.DidscDS.Tables["tbGetTitleModeDic"].Select(string.Format("GetTitleModeName='{0}'",dr["GetTitleModeName"].ToString().Trim()));
                            if(vv!=null && vv.Length>0)
                                m_GetTitleModeNum=vv[0]["GetTitleModeNum"].ToString();
                        }

                        m_RegSpecialtyNum="";
                        if(dt.Columns.Contains("RegSpecialtyName") && dr["RegSpecialtyName"].ToString().Trim()!="")
                        {
                            // A specialty is resolved only for these three type codes, and the
                            // match requires both the specialty name and the current type code.
                            // For any other type, or when nothing matches, the code stays empty
                            // and is stored as NULL.
                            if(m_EngineerTypeNum=="231" || m_EngineerTypeNum=="232" || m_EngineerTypeNum=="201")
                            {
                                vv=m_UserInfo.DidscDS.Tables["tbRegEngineerSpecialtyDic"].Select(string.Format("RegSpecialtyName='{0}' and RegEngineerTypeNum='{1}'",dr["RegSpecialtyName"].ToString().Trim(),m_EngineerTypeNum));
                                if(vv!=null && vv.Length>0)
                                    m_RegSpecialtyNum=vv[0]["RegSpecialtyNum"].ToString();
                            }
                        }

                        // The second specialty uses the same dictionary and the same type
                        // restriction as the first, reading the name from CopyRegSpecialtyName.
                        m_CopyRegSpecialtyNum="";
                        if(dt.Columns.Contains("CopyRegSpecialtyName") && dr["CopyRegSpecialtyName"].ToString().Trim()!="")
                        {
                            if(m_EngineerTypeNum=="231" || m_EngineerTypeNum=="232" || m_EngineerTypeNum=="201")
                            {
                                vv=m_UserInfo.DidscDS.Tables["tbRegEngineerSpecialtyDic"].Select(string.Format("RegSpecialtyName='{0}' and RegEngineerTypeNum='{1}'",dr["CopyRegSpecialtyName"].ToString().Trim(),m_EngineerTypeNum));
                                if(vv!=null && vv.Length>0)
                                    m_CopyRegSpecialtyNum=vv[0]["RegSpecialtyNum"].ToString();
                            }
                        }

                        // If this person already has a record with the resolved type code, the row
                        // takes the update path; otherwise it is inserted. The query runs before
                        // the transaction is started.
                        m_Command.CommandText=string.Format("select UserNum from tbRegThing where UserNum={0} and RegEngineerTypeNum='{1}'",m_UserNum,m_EngineerTypeNum);
                        obj=m_Command.ExecuteScalar();
                        if(obj!=null && obj!=DBNull.Value)
                        {
                            bIsExist=true;
                        }

                        // Each row gets its own transaction, and the command is enlisted in it, so
                        // each row's statement commits or rolls back on its own.
                        m_Trans=m_UserInfo.BeginTransaction();
                        m_Command.Transaction=m_Trans;

                        // The resolved UserNum is written back into the input row so the generic
                        // binding below supplies it for @USERNUM. If dt has no UserNum column,
                        // this assignment throws and the row is reported as failed.
                        dr["UserNum"]=m_UserNum;
                        if(bIsExist)
                            m_Command.CommandText=updateSQL;
                        else
                            m_Command.CommandText=insertSQL;
                        foreach(DataColumn dc in m_DataTable.Columns)
                        {
                            if(!dt.Columns.Contains(dc.ColumnName))
                                continue;
                            if(string.Compare(dc.ColumnName,"RegEngineerTypeNum",true)==0)
                            {
                                if(m_EngineerTypeNum!="")
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum",m_EngineerTypeNum));
                                else
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum",System.DBNull.Value));
                                continue;
                            }
                            if(string.Compare(dc.ColumnName,"GetTitleModeNum",true)==0)
                            {
                                if(m_GetTitleModeNum!="")
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum",m_GetTitleModeNum));
                                else
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@GetTitleModeNum",System.DBNull.Value));
                                continue;
                            }
                            if(string.Compare(dc.ColumnName,"RegSpecialtyNum",true)==0)
                            {
                                if(m_RegSpecialtyNum!="")
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum",m_RegSpecialtyNum));
                                else
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum",System.DBNull.Value));
                                continue;
                            }
                            if(string.Compare(dc.ColumnName,"CopyRegSpecialtyNum",true)==0)
                            {
                                if(m_CopyRegSpecialtyNum!="")
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum",m_CopyRegSpecialtyNum));
                                else
                                    m_Command.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum",System.DBNull.Value));
                                continue;
                            }
                            // Binary and DateTime columns use the three-argument CreateParamter,
                            // passing 1 and 2 respectively. All other columns pass the row value
                            // through the two-argument form.
                            if(dc.DataType==typeof(System.Byte[]))
                            {
                                m_Command.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],1));
                                continue;
                            }
                            if(dc.DataType==typeof(System.DateTime))
                            {
                                m_Command.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName],2));
                                continue;
                            }
                            m_Command.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dr[dc.ColumnName]));
                        }
                        // The commit happens only after the statement succeeds. The success
                        // message depends on whether the update or the insert path was taken.
                        m_Command.ExecuteNonQuery();
                        m_Trans.Commit();
                        if(bIsExist)
                            dr["ErrMsg"]="更新人员执业信息成功！";
                        else
                            dr["ErrMsg"]="新增人员执业信息成功！";
                    }
                    catch(System.Exception exp)
                    {
                        if(m_Trans!=null)
                            m_Trans.Rollback();
                        if(bIsExist)
                            dr["ErrMsg"]="更新人员执业信息失败："+exp.Message;
                        else
                            dr["ErrMsg"]="新增人员执业信息失败："+exp.Message;
                    }
                    finally
                    {
                        // The transaction is disposed and cleared after every row, so the next
                        // row's catch cannot roll back a finished transaction and the outer
                        // cleanup does not dispose it again.
                        if(m_Trans!=null)
                            m_Trans.Dispose();
                        m_Trans=null;
                    }
                }
                // Returns true even when every row failed. The per-row outcome is only in the
                // ErrMsg column.
                return true;
            }
            catch(System.Exception exp)
            {
                // Reached for failures in setup, such as the schema fill, a dictionary load, an
                // empty column list or a missing input column. In those cases the whole batch
                // stops.
                strErrMsg=exp.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on both paths. The adapter is closed only if it was created, and
                // the connection is always closed because it was opened before the try.
                if(m_DataTable!=null)
                    m_DataTable.Dispose();
                if(m_Trans!=null)
                    m_Trans.Dispose();
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_Trans=null;
                m_DataTable=null;
                if(m_DA!=null)
                    m_UserInfo.CloseDbDataAdapter(m_DA);
                m_UserInfo.CloseConnection();
                m_DA=null;
            }
        }
        /// <summary>
        /// 读取设备与电气专业的注册人员
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>设备与电气专业的注册人员ＤＡＴＡＴＡＢＯＬＥ</returns>
        public System.Data.DataTable ReadUserRegInfo_EquipElec(out string strErrMsg)
        {
            strErrMsg="";
            System.Data.DataTable m_DataTable=null;
            BelralinCommand m_Command=null;
            BelralinDataAdapter m_DA=null;

            // The inner join keeps only persons with a registration record, and the left join
            // keeps records whose type code has no dictionary entry, with a null type name. Only
            // the two listed type codes are returned, ordered by code, so a person holding both
            // codes appears once per code.
            string strSQL="select A.UserName,A.UserNum,B.RegEngineerTypeNum, C.RegEngineerTypeName "+
                " from tbUserInfo A inner join tbRegThing B on A.UserNum=B.UserNum "+
                " left join tbRegEngineerTypeDic C on B.RegEngineerTypeNum=C.RegEngineerTypeNum "+
                " where B.RegEngineerTypeNum in ('071','041') order by B.RegEngineerTypeNum";
            // Returns null when the connection cannot be opened, with the reason in strErrMsg.
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_DA=m_UserInfo.CreateDataAdapter(m_Command);

                m_DA.SelectCommand.CommandText=strSQL;
                m_DataTable=new System.Data.DataTable();
                // The adapter fills a new table with the query's columns and rows. An empty result
                // gives a table with columns but no rows, which is different from the null
                // returned on error.
                m_UserInfo.DataAdapterFill(m_DA,m_DataTable);

                return m_DataTable;
            }
            catch(System.Exception exp)
            {
                strErrMsg=exp.Message;
                return null;
            }
            finally
            {
                // Cleanup closes the adapter and connection whether the fill succeeded or threw.
                if(m_DataTable!=null)
                    m_DataTable.Dispose();
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_DataTable=null;
                m_UserInfo.CloseDbDataAdapter(m_DA);
                m_DA=null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取设备与电气专业的注册人员个数
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>设备与电气专业的注册人员个数</returns>
        public int ReadUserRegInfo_EquipElecCount(out string strErrMsg)
        {
            strErrMsg="";
            BelralinCommand m_Command=null;

            // Uses the same join and code filter as ReadUserRegInfo_EquipElec but without the
            // dictionary join. It therefore counts the same rows as long as each code appears only
            // once in tbRegEngineerTypeDic.
            string strSQL="select count(*) from tbUserInfo A inner join tbRegThing B "+
                " on A.UserNum=B.UserNum "+
                " where B.RegEngineerTypeNum in ('071','041')";
            // -1 marks failure, which keeps it distinct from a valid count of zero.
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return -1;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_Command.CommandText=strSQL;

                // count(*) always yields one value. If it cannot be parsed, the catch reports the
                // error and returns -1.
                return int.Parse(m_Command.ExecuteScalar().ToString());
            }
            catch(System.Exception exp)
            {
                strErrMsg=exp.Message;
                return -1;
            }
            finally
            {
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 更新执业资格类别
        /// </summary>
        /// <param name="strUserNum">人员编号</param>
        /// <param name="strOldRegEngineerTypeNum">原注册类别与级别</param>
        /// <param name="strNewRegEngineerTypeNum">新注册类别与级别</param>
        /// <param name="strErrMsg">出错信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool UpdateUserRegEngineerType(string strUserNum,string strOldRegEngineerTypeNum,string strNewRegEngineerTypeNum,out string strErrMsg)
        {
            strErrMsg="";
            BelralinCommand m_Command=null;

            // Only the code on the record matching both the user and the old code is changed. The
            // affected-row count is not checked, so the method returns true even when no record
            // matched.
            string strSQL="update tbRegThing set RegEngineerTypeNum=@NewRegEngineerTypeNum "+
                " where UserNum=@UserNum and RegEngineerTypeNum=@OldRegEngineerTypeNum";
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_Command.CommandText=strSQL;
                // The parameters are added in the order their placeholders appear in the
                // statement: new code, user, then old code.
                m_Command.Parameters.Add(m_UserInfo.CreateParamter("@NewRegEngineerTypeNum",strNewRegEngineerTypeNum));
                m_Command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",strUserNum));
                m_Command.Parameters.Add(m_UserInfo.CreateParamter("@OldRegEngineerTypeNum",strOldRegEngineerTypeNum));

                m_Command.ExecuteNonQuery();
                return true;
            }
            catch(System.Exception exp)
            {
                strErrMsg=exp.Message;
                return false;
            }
            finally
            {
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取人员推休年龄数据
        /// </summary>
        /// <param name="strFilter">条件，可选</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>人员推休年龄数据</returns>
        public System.Data.DataTable ReadAllTuiXiuUserInfoDataTable(string strFilter,out string strErrMsg)
        {
            strErrMsg="";
            BelralinCommand m_Command=null;
            BelralinDataAdapter m_DA=null;
            System.Data.DataTable m_DataTable=null;
            string strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
                "tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
                "({1}-year(tbUserInfo.birthday))           as age, "+
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
                " from tbUserInfo tbUserInfo "+
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
                " left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM "+
                " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
                " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                " and tbUserInfo.WORKTHINGNUM not in('006','007','008') "+
                " and {1}-year(tbUserInfo.birthday)>=60  "+   
                " order by tbUserInfo.UserName ";
            // SQLite has no year() function, so the birth year is taken with strftime('%Y', ...).
            // Apart from that, and the nested join syntax in the Access branch, the three
            // statements select, filter and order the same way.
            if(m_UserInfo.DataType==DatabaseType.SQLite)
            {
                strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                    "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                    "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
					"tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
					"({1}-strftime('%Y',tbUserInfo.birthday))           as age, "+
					"({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
					" from tbUserInfo tbUserInfo "+
					" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
					" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
					" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
					" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
					" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
					" left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM "+
					" where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
					" and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                    " and tbUserInfo.WORKTHINGNUM not in('006','007','008') "+
                    " and {1}-strftime('%Y',tbUserInfo.birthday)>=60  "+   
                    " order by tbUserInfo.UserName ";
            }
            // Access needs multiple joins nested in parentheses, so the joins are wrapped in that
            // form.
            if(m_UserInfo.DataType==DatabaseType.Access)
            {
                strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                    "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                    "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
                    "tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
                    "({1}-year(tbUserInfo.birthday))           as age, "+
                    "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
                    " from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) "+
                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) "+
                    " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) "+
                    " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) "+
                    " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) "+
                    " left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM) "+
                    " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
                    " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                    " and tbUserInfo.WORKTHINGNUM not in('006','007','008') "+
                    " and {1}-year(tbUserInfo.birthday)>=60  "+   
                    " order by tbUserInfo.UserName ";
            }
            // The connection is opened only after the dialect-specific SQL has been chosen from
            // m_UserInfo.DataType.
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_DataTable=new System.Data.DataTable();
                m_DA=m_UserInfo.CreateDataAdapter(m_Command);

                // Both placeholders are filled from the same clock reading source, DateTime.Now,
                // with the date as text for string comparison in the WHERE clause and the year as
                // a number.
                m_DA.SelectCommand.CommandText=string.Format(strSQL,System.DateTime.Now.ToString("yyyy-MM-dd"),System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(m_DA,m_DataTable);

                // Up to three specialty columns are merged into SpecialityName with a full-width
                // comma, skipping blank ones. For example, "A", "" and "C" become "A，C", and "",
                // "B" and "" become "B". SpecialityName2 and SpecialityName3 are left unchanged.
                foreach(DataRow dr in m_DataTable.Rows)
                {
                    if(dr["SpecialityName2"].ToString().Trim()!="")
                    {
                        if(dr["SpecialityName"].ToString().Trim()!="")
                            dr["SpecialityName"]=dr["SpecialityName"].ToString().Trim()+"，"+dr["SpecialityName2"].ToString().Trim();
                        else
                            dr["SpecialityName"]=dr["SpecialityName2"].ToString().Trim();
                    }
                    if(dr["SpecialityName3"].ToString().Trim()!="")
                    {
                        if(dr["SpecialityName"].ToString().Trim()!="")
                            dr["SpecialityName"]=dr["SpecialityName"].ToString().Trim()+"，"+dr["SpecialityName3"].ToString().Trim();
                        else
                            dr["SpecialityName"]=dr["SpecialityName3"].ToString().Trim();
                    }
                    // Only the text "1" maps to 是. Any other value, including NULL, maps to 否.
                    dr["IsTechUserName"]=dr["IsTechUser"].ToString()=="1"?"是":"否";
                }

                return m_DataTable;
            }
            catch(System.Exception exp)
            {
                strErrMsg=exp.Message;
                return null;
            }
            finally
            {
                if(m_DataTable!=null)
                    m_DataTable.Dispose();
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_DataTable=null;
                m_UserInfo.CloseDbDataAdapter(m_DA);
                m_UserInfo.CloseConnection();
                m_DA=null;
            }
        }
        /// <summary>
        /// 读取非推休年龄数据
        /// </summary>
        /// <param name="strFilter">条件，可选</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>非推休年龄数据</returns>
        public System.Data.DataTable ReadAllAgeNotTechUserInfoDataTable(string strFilter,out string strErrMsg)
        {
            strErrMsg="";
            BelralinCommand m_Command=null;
            BelralinDataAdapter m_DA=null;
            System.Data.DataTable m_DataTable=null;
            // Uses the same columns, joins and engagement filter as
            // ReadAllTuiXiuUserInfoDataTable, but keeps only IsTechUser=1 and has no age
            // condition. A row qualifies if any one of these holds: workyear below 10, an
            // EduLevelNum that sorts before '015' as text (so '010' qualifies and '020' does not),
            // or a TechTitleNum outside the listed codes. A NULL TechTitleNum does not satisfy the
            // NOT IN branch.
            string strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
                "tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
                "({1}-year(tbUserInfo.birthday))           as age, "+
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
                " from tbUserInfo tbUserInfo "+
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
                " left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM "+
                " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
                " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                " and tbUserInfo.IsTechUser=1 and ((({1}-tbUserInfo.NOWSPECIALITYBDATE<10 or tbUserInfo.EduLevelNum<'015' or "+
                    "tbUserInfo.TechTitleNum not in('091','092','093','011','012','013','022','023','081','082','083'))))  "+   
                " order by tbUserInfo.UserName ";
            // The SQLite form differs only in taking the birth year with strftime; the Access form
            // below differs only in its parenthesized joins.
            if(m_UserInfo.DataType==DatabaseType.SQLite)
            {
                strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                    "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                    "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
					"tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
					"({1}-strftime('%Y',tbUserInfo.birthday))           as age, "+
					"({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
					" from tbUserInfo tbUserInfo "+
					" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
					" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
					" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
					" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
					" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
					" left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM "+
					" where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
					" and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                    " and tbUserInfo.IsTechUser=1 and ((({1}-tbUserInfo.NOWSPECIALITYBDATE<10 or tbUserInfo.EduLevelNum<'015' or "+
                    "tbUserInfo.TechTitleNum not in('091','092','093','011','012','013','022','023','081','082','083'))))  "+   
                    " order by tbUserInfo.UserName ";
            }
            if(m_UserInfo.DataType==DatabaseType.Access)
            {
                strSQL="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"+
                    "tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"+
                    "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"+
                    "tbUserInfo.EDULEVELNUM,tbUserInfo.NowEngageDate,tbUserInfo.memo,tbUserInfo.IDCard,"+
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,TBWORKTHINGDIC.WORKTHINGNAME,'' as IsTechUserName, "+
                    "({1}-year(tbUserInfo.birthday))           as age, "+
                    "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+ 
                    " from (((((tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) "+
                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) "+
                    " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) "+
                    " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) "+
                    " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) "+
                    " left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM= TBWORKTHINGDIC.WORKTHINGNUM) "+
                    " where tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' "+
                    " and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+
                    " and tbUserInfo.IsTechUser=1 and ((({1}-tbUserInfo.NOWSPECIALITYBDATE<10 or tbUserInfo.EduLevelNum<'015' or "+
                    "tbUserInfo.TechTitleNum not in('091','092','093','011','012','013','022','023','081','082','083'))))  "+   
                    " order by tbUserInfo.UserName ";
            }
            // Returns null with InitConnection's message when the connection cannot be opened.
            if(!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                m_Command=m_UserInfo.CreateCommand();
                m_DataTable=new System.Data.DataTable();
                m_DA=m_UserInfo.CreateDataAdapter(m_Command);

                // {1} is used both in the age column and in the workyear condition, so both use
                // the current year.
                m_DA.SelectCommand.CommandText=string.Format(strSQL,System.DateTime.Now.ToString("yyyy-MM-dd"),System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(m_DA,m_DataTable);

                // Applies the same three-way specialty merge and the same 是/否 mapping as
                // ReadAllTuiXiuUserInfoDataTable, so callers of both methods get identically
                // shaped rows.
                foreach(DataRow dr in m_DataTable.Rows)
                {
                    if(dr["SpecialityName2"].ToString().Trim()!="")
                    {
                        if(dr["SpecialityName"].ToString().Trim()!="")
                            dr["SpecialityName"]=dr["SpecialityName"].ToString().Trim()+"，"+dr["SpecialityName2"].ToString().Trim();
                        else
                            dr["SpecialityName"]=dr["SpecialityName2"].ToString().Trim();
                    }
                    if(dr["SpecialityName3"].ToString().Trim()!="")
                    {
                        if(dr["SpecialityName"].ToString().Trim()!="")
                            dr["SpecialityName"]=dr["SpecialityName"].ToString().Trim()+"，"+dr["SpecialityName3"].ToString().Trim();
                        else
                            dr["SpecialityName"]=dr["SpecialityName3"].ToString().Trim();
                    }
                    dr["IsTechUserName"]=dr["IsTechUser"].ToString()=="1"?"是":"否";
                }

                return m_DataTable;
            }
            catch(System.Exception exp)
            {
                strErrMsg=exp.Message;
                return null;
            }
            finally
            {
                // Cleanup closes the adapter and connection on both the success and the failure
                // path.
                if(m_DataTable!=null)
                    m_DataTable.Dispose();
                if(m_Command!=null)
                    m_Command.Dispose();
                m_Command=null;
                m_DataTable=null;
                m_UserInfo.CloseDbDataAdapter(m_DA);
                m_UserInfo.CloseConnection();
                m_DA=null;
            }
        }
    }
}
