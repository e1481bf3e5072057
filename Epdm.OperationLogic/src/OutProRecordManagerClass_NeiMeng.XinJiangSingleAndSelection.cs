/*
 * Loads and saves the Xinjiang single-item declaration, and reads enterprise certificate, project
 * and personnel lists, all through m_UserInfo's connection, command, adapter and transaction
 * helpers. Every method opens the connection with InitConnection, does its work, and closes it in
 * finally, so no open connection is shared between calls. The read method fills four named tables
 * keyed on one CaseNum, then adds derived display columns such as combined duty/title text, check
 * marks and renumbered rows. Both save methods first look up the case in TBUPFILE; if it was
 * already sent and the user agrees, they issue a new barcode and clear the send time in the same
 * transaction as their data write. Read methods return null and set strErrMsg on failure, while
 * save methods show a message box and return 1, 0 or -1.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        //新建申报-单项信息类申报
        //新疆-读取单项报建信息数据集
        public DataSet ReadXinJiangSinglePrintDataSet(string strID,out string strErrMsg)
        {
            // Reset up front so callers get an empty message on success and on every early return.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand myCmd = null;
            BelralinDataAdapter da=null;

            // The left join keeps case rows that have no matching unit; PrincipalUnitName is then
            // DBNull.
            string strSql1 = "select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A left join tbPrincipalUnitDic B"
                            + "        on A.PrincipalUnitNum =B.PrincipalUnitNum "
                            + "where A.CaseNum=@CaseNum ";

            string strSql2 = "select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A left join tbXJCaseUndertakeWayDic B"
                            + "        on A.UndertakeWay =B.WayNum"
                            + " where A.CaseNum=@CaseNum ";

            // Node and TitleRegType are selected as placeholder columns so the loop further down
            // can write them without adding columns; both values are overwritten there.
            string strSql3 = "select A.*,B.TechTitleName,C.RegEngineerTypeName,A.SortNum as Node,'' as TitleRegType,D.SexName from tbXJCaseSingleTechPeople A left join tbTechTitleDic B"
                            + "       on A.TechTitleNum        =B.TechTitleNum "
                            + " left join tbRegEngineerTypeDic C"
                            + "       on A.RegEngineerTypeNum        =C.RegEngineerTypeNum "
                            + " left join tbSexDic D"
                            + "       on A.Sex        =D.SexNum"
                            + " where A.CaseNum=@CaseNum order by SortNum";//params:Node--序号,以项目负责人为首，依次给出

            // Node again starts as a copy of SortNum and is replaced by a 1-based position later.
            string strSql4 = "select *,SortNum as Node from tbXJCaseSingleHead where CaseNum=@CaseNum order by SortNum";//params:Node--序号

            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;
            try
            {
                myCmd=m_UserInfo.CreateCommand();
                myCmd.CommandText = strSql1;
                // This is the only parameter added. The later queries change only the text of
                // da.SelectCommand, so they rely on @CaseNum staying on that command.
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                da = m_UserInfo.CreateDataAdapter(myCmd);
                ds = new DataSet();
                // Each fill gets its own table name, and every later step looks tables up by these
                // exact names.
                m_UserInfo.DataAdapterFill(da,ds, "tbXJCaseSingleBasicInfo");
                da.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleProject");
                da.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleTechPeople");
                da.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleHead");

                //字段处理
                //对应tbXJCaseSingleBasicInfo表列
                #region 对应tbXJCaseSingleBasicInfo表列
                if (!ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("StrDeclareDate")) //是否存在列“缩放后的申报日期"
                    ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));//不存在则增加

                // The columns are added only when the select did not already return them, because
                // adding an existing column name to a DataTable throws.
                if (!ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("LegalManDutyTitle")) //是否存在列”缩放后的法定代表人“
                    ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("LegalManDutyTitle", typeof(string));//不存在则增加

                if (!ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("TechManDutyTitle")) //是否存在列”缩放后的技术负责人“
                    ds.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("TechManDutyTitle", typeof(string));//不存在则增加

                //更新值
                foreach (DataRow dr in ds.Tables["tbXJCaseSingleBasicInfo"].Rows)
                {
                    // A null DeclareDate leaves StrDeclareDate as DBNull. The cast assumes the
                    // column comes back as DateTime.
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        DateTime aa = (DateTime)dr["DeclareDate"];
                        // The year is passed as four digits and the month and day as two digits
                        // with a leading zero, one string each to the matching UserInfo helper.
                        // The results are joined with the 年, 月 and 日 markers.
                        string bb = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(aa.ToString("yyyy")),
                            UserInfo.GetChineseMonth(aa.ToString("MM")), UserInfo.GetChineseDay(aa.ToString("dd")));
                        dr["StrDeclareDate"] = bb;
                    }

                    // With both parts non-blank the text is "duty/title". With one part it is that
                    // part alone, untrimmed, because only the test trims. With neither, the column
                    // stays DBNull. For example, duty "A" and title "" give "A".
                    if (dr["LegalManDuty"].ToString().Trim() != "" && dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString() + "/" + dr["LegalManTitleName"].ToString();
                    }
                    else if (dr["LegalManDuty"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString();
                    }
                    else if (dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManTitleName"].ToString();
                    }

                    // Same combination rule as the legal-representative columns, applied to the
                    // technical lead.
                    if (dr["TechManDuty"].ToString().Trim() != "" && dr["TechManTitleName"].ToString().Trim() != "")
                    {
                        dr["TechManDutyTitle"] = dr["TechManDuty"].ToString() + "/" + dr["TechManTitleName"].ToString();
                    }
                    else if (dr["TechManDuty"].ToString().Trim() != "")
                    {
                        dr["TechManDutyTitle"] = dr["TechManDuty"].ToString();
                    }
                    else if (dr["TechManTitleName"].ToString().Trim() != "")
                    {
                        dr["TechManDutyTitle"] = dr["TechManTitleName"].ToString();
                    }
                }
                #endregion

                //对应tbXJCaseSingleProject表列
                #region 对应tbXJCaseSingleProject表列
                ds.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_1", typeof(string));//委托方式1
                ds.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_2", typeof(string));//委托方式2
                ds.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_3", typeof(string));//委托方式3               
                // This date uses numeric year, month and day with the same markers, unlike
                // StrDeclareDate, which goes through the Chinese-numeral helpers.
                ds.Tables["tbXJCaseSingleProject"].Columns.Add("StrEconDesignDate", typeof(string));//经济设计开始日期
                ds.Tables["tbXJCaseSingleProject"].Columns.Add("OpHeadDutyTitle", typeof(string));//缩放后的企业负责人

                foreach (DataRow dr in ds.Tables["tbXJCaseSingleProject"].Rows) //更新值
                {
                    // A null EconDesignDate leaves StrEconDesignDate as DBNull.
                    if (dr["EconDesignDate"] != DBNull.Value)
                        dr["StrEconDesignDate"] = ((DateTime)dr["EconDesignDate"]).ToString("yyyy年MM月dd日");
                    if (dr["UndertakeWay"] != DBNull.Value)
                    {
                        // The value is compared as text, so only "1", "2" or "3" puts a check mark
                        // in the matching column. Any other value leaves all three columns DBNull.
                        if (dr["UndertakeWay"].ToString() == "1")
                            dr["UndertakeWay_1"] = "√";
                        else if (dr["UndertakeWay"].ToString() == "2")
                            dr["UndertakeWay_2"] = "√";
                        else if (dr["UndertakeWay"].ToString() == "3")
                            dr["UndertakeWay_3"] = "√";
                    }

                    // Same duty/title combination rule, using OpHeadDuty and OpHeadTitle.
                    if (dr["OpHeadDuty"].ToString().Trim() != "" && dr["OpHeadTitle"].ToString().Trim() != "")
                    {
                        dr["OpHeadDutyTitle"] = dr["OpHeadDuty"].ToString() + "/" + dr["OpHeadTitle"].ToString();
                    }
                    else if (dr["OpHeadDuty"].ToString().Trim() != "")
                    {
                        dr["OpHeadDutyTitle"] = dr["OpHeadDuty"].ToString();
                    }
                    else if (dr["OpHeadTitle"].ToString().Trim() != "")
                    {
                        dr["OpHeadDutyTitle"] = dr["OpHeadTitle"].ToString();
                    }
                }
                #endregion

                //对应tbXJCaseSingleTechPeople表列

                #region 对应tbXJCaseSingleTechPeople表列

                for (int i = 0; i < ds.Tables["tbXJCaseSingleTechPeople"].Rows.Count; i++)
                {
                    // The query orders by SortNum, so rows keep that order but gaps are closed:
                    // SortNum 2, 5, 9 become Node 1, 2, 3.
                    ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["Node"] = i + 1;//按照顺序给与序号"Node"

                    // With a registration type the text is "title/type", which gives "/type" when
                    // the title is blank. Otherwise it is the title alone, possibly empty.
                    if (ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] =
                            ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString() + "/" +
                            ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString();
                    }
                }

                #endregion

                //对应tbXJCaseSingleHead表列
                #region 对应tbXJCaseSingleHead表列
                for (int i = 0; i < ds.Tables["tbXJCaseSingleHead"].Rows.Count; i++)
                {
                    // Head rows are renumbered 1..n in SortNum order, the same way as the
                    // tech-people rows.
                    ds.Tables["tbXJCaseSingleHead"].Rows[i]["Node"] = i + 1;//按照顺序给与序号"Node"
                }
                #endregion

                return ds;
            }
            catch (Exception ex)
            {
                // Callers detect failure by the null return and read the reason from strErrMsg.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();

                if (myCmd != null) myCmd.Dispose();
                myCmd = null;
                ds = null;

                // This runs on every path out of the try block, after the return value has been
                // taken, and releases the adapter and the connection opened above.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        //单项申报方式-保存新疆提交的信息
        public int SaveDanXiang_XinJiang_Project(string strID,DataTable dt,out string strBarCode)
        {
            // strBarCode stays empty unless a new barcode is issued below, so callers can tell
            // whether one was issued.
            strBarCode = "";
            string strErrMsg = "";
            string str2;
            BelralinCommand myCmd=null;
            BelralinTransaction myTrans=null;
            object obj=null;

            // A connection failure is reported to the user and returns 0, the same code as a
            // failed save.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                myCmd = m_UserInfo.CreateCommand();
                // One transaction covers the send-state check, the barcode renewal and the project
                // replacement, so the rollback in catch undoes all of them together.
                myTrans = m_UserInfo.BeginTransaction();
                myCmd.Transaction = myTrans;

                //判断是否已经上报
                myCmd.CommandText = @"select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
               // ExecuteScalar gives null when there is no TBUPFILE row and DBNull when the send
               // time is empty. Both count as not sent and skip the prompt.
               obj = myCmd.ExecuteScalar();
               if (obj != null && obj != DBNull.Value)
               {
                   if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                   {
                       // Declining returns -1 before anything is written. The uncommitted
                       // transaction is then only disposed in finally.
                       return -1;
                   }
                   else
                   {//如果保存新的修改，重新生成条形码
                       string barCodeN = "";
                       // A new barcode is FullCorpCode, the current year and month as yyyyMM, and
                       // the fixed text "52", followed by a six-digit sequence.
                       strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                       myCmd.Parameters.Clear();
                       myCmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'", strBarCode);
                       // This takes the highest barcode that already has this prefix. Both save
                       // methods read it from tbXJCaseSingleBasicInfo, so they share one sequence.
                       obj = myCmd.ExecuteScalar();
                       // The first barcode for a prefix gets sequence 000001.
                       if (obj == null || obj == DBNull.Value)
                           barCodeN = "000001";
                       else
                       {
                           // The last six characters are parsed, then 1000000 is added so the
                           // leading 1 can be dropped to zero-pad. For example, a maximum ending
                           // in 000041 gives 1000042, and "000042" is used.
                           barCodeN = obj.ToString().Substring(obj.ToString().Length - 6);
                           barCodeN = (1000000 + int.Parse(barCodeN) + 1).ToString();
                           barCodeN = barCodeN.Substring(1);
                       }
                       strBarCode = strBarCode + barCodeN;


                       myCmd.CommandText = @"Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                       myCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                       myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                       myCmd.ExecuteNonQuery();

                       // This clears the BarCode and CaseNum parameters from the previous
                       // statement before the next one binds its own.
                       myCmd.Parameters.Clear();
                       // Emptying SENDSUCCESSTIME marks the record as not sent, so the next save
                       // skips the prompt until it is sent again.
                       myCmd.CommandText = @"Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                       myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                       myCmd.ExecuteNonQuery();
                   }
               }

                //删除原项目信息,更新项目信息表
                myCmd.Parameters.Clear();
                // Project rows for the case are replaced rather than updated: all are deleted,
                // then one row is inserted from dt.
                myCmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                myCmd.ExecuteNonQuery();
                myCmd.Parameters.Clear();
                str2 = "insert into tbXJCaseSingleProject({0}) values({1})";
                string filedList = "";
                string valList = "";
                // The column list is built from dt itself. UNDERTAKEWAYNAME is skipped because the
                // read query derives it from a join, not from a stored column. For example,
                // columns CaseNum and OpName give "[CASENUM],[OPNAME]" and "@CaseNum,@OpName".
                foreach (DataColumn dr in dt.Columns)
                {
                    if (dr.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                        continue;
                    filedList += ",[" + dr.ColumnName.ToUpper() + "]";
                    valList += ",@" + dr.ColumnName;
                }
                // Substring(1) drops the leading comma. If no usable column remains, the list is
                // empty and Substring throws, which leads to rollback and a return of 0.
                filedList = filedList.Substring(1);
                valList = valList.Substring(1);
                str2 = string.Format(str2, filedList, valList);


                myCmd.CommandText = str2;
                foreach (DataColumn dr in dt.Columns)
                {
                    if (dr.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                        continue;
                    // Values come only from the first row, so dt must have at least one row;
                    // otherwise Rows[0] throws and the delete is rolled back.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dr.ColumnName.ToUpper(), dt.Rows[0][dr.ColumnName], -1));
                }
                myCmd.ExecuteNonQuery();
                // The commit comes last, so the barcode change, the cleared send time and the
                // replaced project row persist only together.
                myTrans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // The rollback restores the deleted project rows and the earlier barcode and send
                // time before the error is shown.
                if (myTrans != null) myTrans.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (myTrans != null) myTrans.Dispose();
                if (myCmd != null) myCmd.Dispose();
                m_UserInfo.CloseConnection();
                myTrans = null;
                myCmd = null;
            }
        }

        //单项申报方式-保存新疆自治区审批承接方信息
        public int SaveDanXiang_XinJiang_BasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // This uses the same send-state check and barcode renewal as the project save; only
            // the final update differs.
            strBarCode = "";
            string strErrMsg = "";
            BelralinCommand myCmd = null;
            BelralinTransaction myTrans = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                myCmd = m_UserInfo.CreateCommand();
                myTrans = m_UserInfo.BeginTransaction();
                myCmd.Transaction = myTrans;

                //判断是否已经上报
                myCmd.CommandText = @"select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                object obj = myCmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        // -1 means the user declined to overwrite a record that was already sent.
                        // Nothing has been written at this point.
                        return -1;
                    }
                    else
                    {//如果保存新的修改，重新生成条形码
                        string barCodeN = "";
                        // Built the same way as in the project save: prefix, then the next
                        // six-digit sequence after the current maximum.
                        strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                        myCmd.Parameters.Clear();
                        myCmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'", strBarCode);
                        obj = myCmd.ExecuteScalar();
                        if (obj == null || obj == DBNull.Value)
                            barCodeN = "000001";
                        else
                        {
                            barCodeN = obj.ToString().Substring(obj.ToString().Length - 6);
                            barCodeN = (1000000 + int.Parse(barCodeN) + 1).ToString();
                            barCodeN = barCodeN.Substring(1);
                        }
                        strBarCode = strBarCode + barCodeN;


                        myCmd.CommandText = @"Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                        myCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        myCmd.ExecuteNonQuery();

                        myCmd.Parameters.Clear();
                        // Clearing the send time makes the record count as unsent again.
                        myCmd.CommandText = @"Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                        myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                        myCmd.ExecuteNonQuery();
                    }
                }

                //更新基本信息表
                myCmd.Parameters.Clear();
                // Only these three columns change, taken from the first row of dt. ToString turns
                // DBNull cells into empty strings, so the database receives empty text, not NULL.
                myCmd.CommandText = "update tbXJCaseSingleBasicInfo set AptitudeContent=@AptitudeContent,CertNum=@CertNum,TechManPhone=@TechManPhone where CaseNum=@CaseNum";
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", dt.Rows[0]["AptitudeContent"].ToString(), -1));
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dt.Rows[0]["CertNum"].ToString(), -1));
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManPhone", dt.Rows[0]["TechManPhone"].ToString(), -1));
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                // The affected-row count is not checked, so a CaseNum with no basic-info row still
                // commits and returns 1.
                myCmd.ExecuteNonQuery();
 
                myTrans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (myTrans != null) myTrans.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (myTrans != null) myTrans.Dispose();
                if (myCmd != null) myCmd.Dispose();
                m_UserInfo.CloseConnection();
                myTrans = null;
                myCmd = null;
            }
        }

        //读取企业甲、乙、丙级资质信息
        public DataTable ReadCorpCertInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand myCmd = null;
            BelralinDataAdapter da = null;

            string strSql = "";

            // Only three certificate type numbers are included. strFilter follows that condition
            // directly, so it must be empty or begin with a connector such as "and". Rows with a
            // higher NeiMengIsBackUp come first, then rows are ordered by CertTypeNum.
            strSql = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,
(select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName from tbCorpCertInfo tbCorpCertInfo
left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel
where (tbCorpCertInfo.CERTTYPENUM in (200,300,801)) {0} order by tbCorpCertInfo.NeiMengIsBackUp desc,tbCorpCertInfo.CertTypeNum";

            // The filter text is placed into the statement exactly as given.
            strSql = string.Format(strSql, strFilter);

            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg)==false)
                return null;
            try
            {
                myCmd = m_UserInfo.CreateCommand();
                myCmd.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(myCmd);
                dt = new DataTable();
                // The result goes into an unnamed DataTable, unlike the named tables of the
                // DataSet reads.
                m_UserInfo.DataAdapterFill(da, dt);

                return dt;
            }
            catch (Exception ex)
            {
                // As with the other reads, a null return together with strErrMsg signals the
                // failure.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();

                if (myCmd != null) myCmd.Dispose();
                myCmd = null;
                dt = null;

                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        //读取内蒙1时间点前的项目负责人人员信息
        public DataSet ReadNeiMengFirstRecordUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oCmd = null;
            BelralinDataAdapter oDataAdapter = null;
            DataSet oDataSet = null;

            // A row is kept if IsTechUser=1, or if the person has one of three work-thing codes,
            // is engaged on today's date and meets one of three title or registration tests. In
            // every case the birthday must be present, the year difference to {1} must be at most
            // 60, and the work-thing code must not be one of three excluded ones.
            // substring(...,3,3) takes up to three characters from the third position, so it
            // equals a one-character literal only when exactly one character remains.
            string strSql1 = @"select  tbUserInfo.NeiMengIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,
tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,
tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM
left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
where (tbUserInfo.IsTechUser=1 or 
((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substring(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')) or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-year(tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";

            #region SQLite数据库
            // For SQLite the filter is the same, written with substr and with strftime('%Y', ...)
            // in place of substring and year.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql1 = @"select  tbUserInfo.NeiMengIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NOWSPECIALITYBDATE,tbUserInfo.NATIVEPLACE,
tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,
tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM
left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
where (tbUserInfo.IsTechUser=1 or 
((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')) and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10) and substr(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,3)='1')) or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2')))) and (tbUserInfo.birthday is not null and ({1}-strftime('%Y',tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";


            }
            #endregion

            // {0} becomes today as yyyy-MM-dd, compared as a quoted literal with the engagement
            // dates. {1} becomes the current year, so age counts calendar years only: anyone born
            // in the year 60 years back passes, whatever the month.
            strSql1 = string.Format(strSql1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);

            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;
            try
            {

                oCmd = m_UserInfo.CreateCommand();
                oDataSet = new DataSet();

                oDataAdapter = m_UserInfo.CreateDataAdapter(oCmd);
                oDataAdapter.SelectCommand.CommandText = strSql1;
                // The table name tbUserInfo1 matches ReadAllUserInfoDataSet, so callers can treat
                // both results alike.
                m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbUserInfo1");
                return oDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (oDataSet != null) oDataSet.Dispose();

                if (oCmd != null) oCmd.Dispose();
                oCmd = null;
                oDataSet = null;

                m_UserInfo.CloseDbDataAdapter(oDataAdapter);
                m_UserInfo.CloseConnection();
                oDataAdapter = null;
            }
        }

        //读取工程信息表
        public DataTable ReadProjectInfoDataTable(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            // The inner join to tbOpInfoDetail drops projects that have no detail row. A project
            // with several design phases appears once per distinct phase; distinct removes only
            // fully identical rows.
            string strSql2 = @"SELECT  distinct tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,tbOp.BuildArea, tbOp.OpName,
tbOp.OpTypeNum, tbOp.OpSize,tbDesignWorkPhaseDic.DWorkPhaseName,tbOpInfoDetail.DWorkPhaseNum,
tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, tbOp.CrDate, tbOp.Memo,tbOp.BDate,tbOp.EDate,tbOpTypeDic.OpTypeName,
tbOp.JobAlwaysTime, tbOp.PriUserNum,  tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup,
tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.NeiMengIsBackUp, tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum,
tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,
tbBargain.BargainName  FROM tbOp tbOp 
         left join tbBargain         tbBargain         on tbBargain.BargainNum          = tbOp.BARGAINNUM
         left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID
         left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum
         left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum
         left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum
         inner join tbOpInfoDetail    tbOpInfoDetail    on tbOpInfoDetail.OpNuM           = tbOp.OpNum
         left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum
         left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum
          WHERE (1=1) {0} order by tbOp.NeiMengIsBackUp desc";

            #region Access数据库
            // The Access version nests joins in parentheses, skips tbOpInfoDetail, tbOpTypeDic and
            // distinct, and joins tbBargain on BargainCode rather than BARGAINNUM. Its rows
            // therefore lack BuildArea, BDate, EDate, DWorkPhaseName, DWorkPhaseNum and
            // OpTypeName.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql2 = @"SELECT     tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,
                              tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize,
                              tbOp.Status, tbOp.SetDoc, tbOp.OpWorkNum, tbOp.ComDate,
                              tbOp.OpMemo, tbOp.CrDate, tbOp.Memo, 
                              tbOp.JobAlwaysTime, tbOp.PriUserNum, 
                              tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp, tbOp.IsBackup,
                              tbOp.ChargeManPhone, tbOp.BuildAddress, tbOp.NeiMengIsBackUp,
                              tbOp.BARGAINCODE, tbOp.PrjGroupID, tbOp.ProvinceNum,
                              tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,
                              tbBargain.BargainName  FROM (((((tbOp 
         left join tbBargain         tbBargain         on tbBargain.BargainCode          = tbOp.BargainCode)
         left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)
         left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum)
         left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)
         left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)
          WHERE (1=1) {0} order by tbOp.NeiMengIsBackUp desc";
            }
            #endregion

            // strFilter is inserted after "(1=1)" exactly as given, so it must be empty or start
            // with "and" or "or".
            strSql2 = string.Format(strSql2, strFilter);
            DataTable dt = null;
            BelralinDataAdapter da = null;
            BelralinCommand myCmd = null;
            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;
            try
            {
                myCmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(myCmd);
                dt = new DataTable();
                da.SelectCommand.CommandText = strSql2;
                // Both database variants fill the same unnamed table. Only the set of columns
                // differs.
                m_UserInfo.DataAdapterFill(da, dt);

                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);

                
                dt = null;
                da = null;
                m_UserInfo.CloseConnection();
            }
        }

        //读取所有人员信息
        public DataSet ReadAllUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oCmd = null;
            BelralinDataAdapter oDataAdapter = null;
            DataSet oDataSet = null;

            // No filter is applied. The columns are the same set as in
            // ReadNeiMengFirstRecordUserInfoDataSet, in a different order.
            string strSql1 = @"select tbUserInfo.NeiMengIsBackUp,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.SEX,tbUserInfo.NATIONNUM,tbUserInfo.BIRTHDAY,tbUserInfo.NATIVEPLACE,
tbUserInfo.IDTYPENUM,tbUserInfo.IDCARD,tbUserInfo.FINISHSCHOOL,tbUserInfo.EDULEVELNUM,
tbUserInfo.DEGREE,tbUserInfo.LEARNSPECIALITY,tbUserInfo.SPECIALITYNAME,tbUserInfo.NOWSPECIALITYBDATE,TBWORKTHINGDIC.WORKTHINGNAME from tbUserInfo tbUserInfo
left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM";
            
          
            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return null;
            try
            {

                oCmd = m_UserInfo.CreateCommand();
                oDataSet = new DataSet();

                oDataAdapter = m_UserInfo.CreateDataAdapter(oCmd);
                oDataAdapter.SelectCommand.CommandText = strSql1;
                // The table is named tbUserInfo1, the same as in the filtered personnel read.
                m_UserInfo.DataAdapterFill(oDataAdapter, oDataSet, "tbUserInfo1");
                return oDataSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (oDataSet != null) oDataSet.Dispose();
                if (oCmd != null) oCmd.Dispose();
                oCmd = null;
                oDataSet = null;

                m_UserInfo.CloseDbDataAdapter(oDataAdapter);
                m_UserInfo.CloseConnection();
                oDataAdapter = null;
            }
        }

        //执行SQL语句
        int ExcuteNoQ(string sql, System.Data.SqlClient.SqlParameter[] par, out string strErrMsg)
        {
            // Unlike the save methods, this helper runs without a transaction and reports failure
            // through strErrMsg instead of a message box.
            strErrMsg = "";
            BelralinCommand myCmd = null;
            //打开连接
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return 0;
            try
            {
                myCmd = m_UserInfo.CreateCommand();
                myCmd.CommandText = sql;
                // A null array means the statement runs with no parameters.
                if (par!=null)
                {
                    foreach (System.Data.SqlClient.SqlParameter p in par)
                    {
                        myCmd.Parameters.Add(p);
                    }
                }
                
                // Returns the affected-row count. 0 also means failure, so only strErrMsg
                // separates an error from a statement that matched no rows.
                return myCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return 0;
            }
            finally
            {
                if (myCmd != null) myCmd.Dispose();
                myCmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        //设置当前人员备案的优先级
        public void SetUserSelected(string strUserNum, out string strErrMsg)
        {
            // The flag is set to 1 for this user only and is never reset here, so several users
            // can carry it at once.
            string sql = "update tbUserInfo set NeiMengIsBackUp =1 where UserNum=@UserNum";
            System.Data.SqlClient.SqlParameter[] pars = new System.Data.SqlClient.SqlParameter[]
            {new System.Data.SqlClient.SqlParameter("@UserNum",strUserNum)};
            // The row count is discarded; callers learn of a failure only through strErrMsg.
            ExcuteNoQ(sql, pars, out strErrMsg);
        }
    }   
}
