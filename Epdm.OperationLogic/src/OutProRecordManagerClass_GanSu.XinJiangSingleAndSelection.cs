/*
 * Builds the print data set for a Xinjiang single-item declaration, saves its project and
 * basic-info edits, and runs several list reads and one flag update on certificates, personnel and
 * projects. Every method opens the connection through m_UserInfo.InitConnection and closes it in a
 * finally block, so no connection stays open between calls. The two save methods share one
 * transactional preamble: if TBUPFILE shows the record was already sent, the user is asked to
 * confirm, a new barcode is issued, and the sent time is cleared before the actual edit is
 * written. The read methods report errors through strErrMsg and return null, while the save
 * methods show a message box and return 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Common;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {

        #region 文本文件操作

#region 新疆单项读取打印数据
        /// <summary>
        /// Fills four tables keyed by the same case number and then adds display-only columns that
        /// a print layout can bind to. The return is null when the connection fails or any step
        /// throws, with the reason in strErrMsg.
        /// </summary>
        public DataSet ReadXinJiangSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dsContract = null;
            BelralinCommand mCommand = null;
            BelralinDataAdapter mAdapter = null;

            //项目名称
            string strBasicInfo = @"select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A left join tbPrincipalUnitDic B
       on A.PrincipalUnitNum =B.PrincipalUnitNum where A.CaseNum=@CaseNum ";
            //承接方式
            string strProject = @"select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A left join tbXJCaseUndertakeWayDic B
       on A.UndertakeWay =B.WayNum where A.CaseNum=@CaseNum ";
            // TitleRegType is selected as an empty placeholder so the column exists, and it is
            // filled per row further down. Node starts as a copy of SortNum and is renumbered
            // later.
            string strTechPeople = @"select A.*,B.TechTitleName,C.RegEngineerTypeName,A.SortNum as Node,'' as TitleRegType,D.SexName from tbXJCaseSingleTechPeople A left join tbTechTitleDic B
       on A.TechTitleNum        =B.TechTitleNum 
 left join tbRegEngineerTypeDic C
       on A.RegEngineerTypeNum        =C.RegEngineerTypeNum 
 left join tbSexDic D
       on A.Sex        =D.SexNum where A.CaseNum=@CaseNum order by SortNum";
            string strTechHead = "select *,SortNum as Node from tbXJCaseSingleHead where CaseNum=@CaseNum order by SortNum";

            // Returns before the try block, so the finally cleanup does not run for a connection
            // that never opened.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                mCommand = m_UserInfo.CreateCommand();
                mCommand.CommandText = strBasicInfo;
                // The @CaseNum parameter is added only once, and the three later fills reuse it
                // because they change just the adapter's command text.
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                mAdapter = m_UserInfo.CreateDataAdapter(mCommand);
                dsContract = new DataSet();
                // The table names given here are the keys that all the later column and row steps
                // look up, so renaming one means renaming every reference below.
                m_UserInfo.DataAdapterFill(mAdapter, dsContract, "tbXJCaseSingleBasicInfo");

                mAdapter.SelectCommand.CommandText = strProject;
                m_UserInfo.DataAdapterFill(mAdapter, dsContract, "tbXJCaseSingleProject");	//设计项目

                mAdapter.SelectCommand.CommandText = strTechPeople;
                m_UserInfo.DataAdapterFill(mAdapter, dsContract, "tbXJCaseSingleTechPeople");	//技术负责人，项目负责人,专业负责人

                mAdapter.SelectCommand.CommandText = strTechHead;
                m_UserInfo.DataAdapterFill(mAdapter, dsContract, "tbXJCaseSingleHead");	//技术领导

                //合同基本信息中
                if (!dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("StrDeclareDate"))
                    dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));  // 签订日期
                // The basic-info columns are added only when absent, so a query that already
                // returns them does not cause a duplicate-column exception.
                if (!dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("LegalManDutyTitle"))
                    dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("LegalManDutyTitle", typeof(string));// 企业法人职务/职称组合
                if (!dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Contains("TechManDutyTitle"))
                    dsContract.Tables["tbXJCaseSingleBasicInfo"].Columns.Add("TechManDutyTitle", typeof(string));// 企业技术负责人职务/职称组合

                //设置日期输出内容
                foreach (DataRow dr in dsContract.Tables["tbXJCaseSingleBasicInfo"].Rows)
                {
                    // The cast below needs DeclareDate to arrive as a DateTime, and DBNull rows
                    // are skipped so that StrDeclareDate stays null for them.
                    if (dr["DeclareDate"] != System.DBNull.Value)
                    {
                        DateTime dt1 = (DateTime)dr["DeclareDate"];
                        // The year, month and day are passed as two-digit or four-digit strings to
                        // the UserInfo helpers, and their results are joined into the 年/月/日
                        // pattern.
                        string strDate = String.Format("{0}年{1}月{2}日",
                            UserInfo.GetChineseYear(dt1.ToString("yyyy")), UserInfo.GetChineseMonth(dt1.ToString("MM")), UserInfo.GetChineseDay(dt1.ToString("dd")));
                        dr["StrDeclareDate"] = strDate;
                    }

                    // A title combination follows this rule: when both parts are non-blank it
                    // becomes "duty/title"; when only one is non-blank it is that part alone; when
                    // both are blank the column stays null. For example, duty "院长" with a blank
                    // title gives "院长".
                    if (dr["LegalManDuty"].ToString().Trim() != "" && dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString() + "/" + dr["LegalManTitleName"].ToString();	//法人职务职称
                    }
                    else if (dr["LegalManDuty"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString();
                    }
                    else if (dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManTitleName"].ToString();
                    }

                    // This uses the same three-way combination rule as the legal representative,
                    // applied to the technical head's duty and title.
                    if (dr["TechManDuty"].ToString().Trim() != "" && dr["TechManTitleName"].ToString().Trim() != "")
                    {
                        dr["TechManDutyTitle"] = dr["TechManDuty"].ToString() + "/" + dr["TechManTitleName"].ToString();//技术负责人职务职称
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

                //项目表中
                dsContract.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_1", typeof(string));
                // Unlike the basic-info columns, these are added without checking first, so the
                // project query must not already return any of these names. If it did, Add would
                // throw, and the method would return null.
                dsContract.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_2", typeof(string));
                dsContract.Tables["tbXJCaseSingleProject"].Columns.Add("UndertakeWay_3", typeof(string));
                dsContract.Tables["tbXJCaseSingleProject"].Columns.Add("StrEconDesignDate", typeof(string));  // 签订日期
                dsContract.Tables["tbXJCaseSingleProject"].Columns.Add("OpHeadDutyTitle", typeof(string));// 审核人职务/职称组合

                //设置日期输出内容
                foreach (DataRow dr in dsContract.Tables["tbXJCaseSingleProject"].Rows)
                {
                    // EconDesignDate is formatted directly with a numeric yyyy年MM月dd日 pattern, so
                    // a date with month 3 prints as "03月".
                    if (dr["EconDesignDate"] != System.DBNull.Value)
                        dr["StrEconDesignDate"] = ((DateTime)dr["EconDesignDate"]).ToString("yyyy年MM月dd日");


                    //承接方式
                    if (dr["UndertakeWay"] != System.DBNull.Value)
                    {
                        // Each UndertakeWay code of 1, 2 or 3 puts a check mark in its own column
                        // so a form can tick one box. Any other code leaves all three columns
                        // null.
                        if (dr["UndertakeWay"].ToString() == "1")
                            dr["UndertakeWay_1"] = "√";
                        else if (dr["UndertakeWay"].ToString() == "2")
                            dr["UndertakeWay_2"] = "√";
                        else if (dr["UndertakeWay"].ToString() == "3")
                            dr["UndertakeWay_3"] = "√";
                    }


                    // This uses the same three-way combination rule for the project's OpHead duty
                    // and title columns.
                    if (dr["OpHeadDuty"].ToString().Trim() != "" && dr["OpHeadTitle"].ToString().Trim() != "")
                    {
                        dr["OpHeadDutyTitle"] = dr["OpHeadDuty"].ToString() + "/" + dr["OpHeadTitle"].ToString();//技术负责人职务职称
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

                // Rows already arrive ordered by SortNum, so Node becomes a gap-free 1..n
                // sequence. For example, SortNum values 2, 5, 9 give Node values 1, 2, 3.
                for (int i = 0; i < dsContract.Tables["tbXJCaseSingleTechPeople"].Rows.Count; i++)
                {
                    dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["Node"] = i + 1;

                    //职务/职称/专业
                    if (dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        // When a registered engineer type exists, TitleRegType becomes
                        // "title/type"; otherwise it is the title alone, which may be empty.
                        dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] =
                            dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString() + "/"
                            + dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TitleRegType"] =
                            dsContract.Tables["tbXJCaseSingleTechPeople"].Rows[i]["TechTitleName"].ToString();
                    }
                }

                // The head table gets the same 1..n renumbering as the technical staff.
                for (int i = 0; i < dsContract.Tables["tbXJCaseSingleHead"].Rows.Count; i++)
                {
                    dsContract.Tables["tbXJCaseSingleHead"].Rows[i]["Node"] = i + 1;
                }
                return dsContract;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The cleanup runs on every path that got past InitConnection, including a
                // successful return. The adapter is closed through m_UserInfo before the
                // connection itself.
                if (dsContract != null)
                    dsContract.Dispose();
                if (mCommand != null)
                    mCommand.Dispose();
                mCommand = null;
                dsContract = null;
                m_UserInfo.CloseDbDataAdapter(mAdapter);
                m_UserInfo.CloseConnection();
                mAdapter = null;
            }
        }

        /// <summary>
        /// 新疆保存单项申报基本信息项目信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strBarCode"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SaveDanXiang_XinJiang_Project(string strID, DataTable dt, out string strBarCode)
        {
            // The return codes are 1 for saved, 0 for a connection failure or exception (after a
            // message box), and -1 when the user declines to re-save an already-sent record.
            // strBarCode is non-empty only when a new barcode was issued.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand mCommand = null;
            BelralinTransaction Transaction = null;

            object objBarcode = null;


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                mCommand = m_UserInfo.CreateCommand();
                // The barcode reissue, the sent-time reset, the delete and the insert all share
                // this one transaction, so a failure in any of them rolls back all of them.
                Transaction = m_UserInfo.BeginTransaction();
                mCommand.Transaction = Transaction;
                //有commit，说明已经上过报了，需要重新生成条码号
                mCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                objBarcode = mCommand.ExecuteScalar();
                mCommand.Parameters.Clear();
                // A non-null SENDSUCCESSTIME for this record means it was already reported. In
                // that case, saving invalidates the earlier upload, so a new barcode is required.
                if (objBarcode != null && objBarcode != System.DBNull.Value)
                {
                    DialogResult rt = MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Returning -1 here leaves the transaction uncommitted, and the finally block
                    // disposes it, so nothing is written.
                    if (rt != DialogResult.Yes)
                        return -1;
                    string sequename = "";
                    //生成条码
                    // 条码规则： 企业唯一号 + 日期 + “类型（甘肃项目是50 ，兰州项目是51，新疆单项是52）201111”+6 位流水码 
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                    mCommand.CommandText = "Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like @BarCodePrefix";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBarCode + "%", -1));
                    objBarcode = mCommand.ExecuteScalar();
                    mCommand.Parameters.Clear();
                    // When no barcode with this prefix exists yet, numbering starts at 000001.
                    // Otherwise the last six characters of the highest existing barcode are parsed
                    // and incremented.
                    if (objBarcode == null || objBarcode == System.DBNull.Value)
                        sequename = "000001";
                    else
                    {
                        //获取最后的6位数字
                        sequename = objBarcode.ToString().Substring(objBarcode.ToString().Length - 6);
                        // Adding 1000000 and then dropping the first character keeps the zero
                        // padding. For example, a last serial of "000041" gives 1000042, which
                        // becomes "000042".
                        sequename = (1000000 + int.Parse(sequename) + 1).ToString();
                        sequename = sequename.Substring(1);
                    }

                    strBarCode = strBarCode + sequename;
                    mCommand.CommandText = "Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    // The new barcode goes onto the basic-info row of the same case, and then
                    // SENDSUCCESSTIME is cleared so the record counts as unsent until it is
                    // uploaded again.
                    mCommand.ExecuteNonQuery();
                    mCommand.Parameters.Clear();
                    //tbUpfile中SENDSUCCESSTIME赋值为NULL
                    mCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    mCommand.ExecuteNonQuery();
                    mCommand.Parameters.Clear();
                }
                // The project rows for the case are replaced rather than updated: everything for
                // the case is deleted, and then one row is inserted.
                mCommand.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                mCommand.ExecuteNonQuery();
                mCommand.Parameters.Clear();

                //新增数据
                strSql = "insert into tbXJCaseSingleProject({0}) values({1})";
                string strField = "";//存储字段
                string strParamter = "";//存储参数
                // The column list and parameter list are built from dt's own columns, so dt must
                // use the database column names. UNDERTAKEWAYNAME is skipped because it is the
                // display alias from the read join and not a stored column.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                    {
                        continue;
                    }
                    strField += ",[" + dc.ColumnName.ToUpper() + "]";
                    strParamter += ",@" + dc.ColumnName;
                }
                // Both lists start with a comma that is removed here. If dt has no usable columns,
                // Substring(1) on an empty string throws, and the transaction is rolled back.
                strField = strField.Substring(1);
                strParamter = strParamter.Substring(1);
                strSql = string.Format(strSql, strField, strParamter);

                mCommand.CommandText = strSql;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToUpper() == "UNDERTAKEWAYNAME")
                    {
                        continue;
                    }
                    // Only the first row of dt is saved, so dt must hold at least one row. A value
                    // of DBNull in a cell is passed through as the parameter value.
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                mCommand.ExecuteNonQuery();
                Transaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                // Rollback runs only when the transaction was begun, since the exception may come
                // from CreateCommand before it exists.
                if (Transaction != null)
                    Transaction.Rollback();
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (Transaction != null)
                    Transaction.Dispose();
                if (mCommand != null)
                    mCommand.Dispose();
                m_UserInfo.CloseConnection();
                Transaction = null;
                mCommand = null;
            }
        }

        /// <summary>
        /// This shares the same reported-record check, barcode reissue and 1 / 0 / -1 return codes
        /// as the project save, but it then updates three basic-info fields instead of replacing
        /// rows.
        /// </summary>
        public int SaveDanXiang_XinJiang_BasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand mCommand = null;
            BelralinTransaction Transaction = null;

            object objBarcode = null;


            // A connection failure is shown to the user and returns 0 before any transaction
            // exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                mCommand = m_UserInfo.CreateCommand();
                Transaction = m_UserInfo.BeginTransaction();
                mCommand.Transaction = Transaction;
                //有commit，说明已经上过报了，需要重新生成条码号
                mCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                objBarcode = mCommand.ExecuteScalar();
                mCommand.Parameters.Clear();
                // When a sent time exists, the user must confirm, and a new barcode built from the
                // 52-typed prefix is written together with the reset of the sent time.
                if (objBarcode != null && objBarcode != System.DBNull.Value)
                {
                    DialogResult rt = MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rt != DialogResult.Yes)
                        return -1;
                    string sequename = "";
                    //生成条码
                    // 条码规则： 企业唯一号 + 日期 + “类型（甘肃项目是50 ，兰州项目是51，新疆单项是52）201111”+6 位流水码 
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "52";
                    mCommand.CommandText = "Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like @BarCodePrefix";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBarCode + "%", -1));
                    objBarcode = mCommand.ExecuteScalar();
                    mCommand.Parameters.Clear();
                    if (objBarcode == null || objBarcode == System.DBNull.Value)
                        sequename = "000001";
                    else
                    {
                        //获取最后的6位数字
                        sequename = objBarcode.ToString().Substring(objBarcode.ToString().Length - 6);
                        // The serial step is the same as in the project save: for example,
                        // "000099" gives 1000100, which becomes "000100".
                        sequename = (1000000 + int.Parse(sequename) + 1).ToString();
                        sequename = sequename.Substring(1);
                    }

                    strBarCode = strBarCode + sequename;
                    mCommand.CommandText = "Update tbXJCaseSingleBasicInfo set BarCode=@BarCode where CaseNum=@CaseNum";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    mCommand.ExecuteNonQuery();
                    mCommand.Parameters.Clear();
                    //tbUpfile中SENDSUCCESSTIME赋值为NULL
                    mCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UpFileNum";
                    mCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    mCommand.ExecuteNonQuery();
                    mCommand.Parameters.Clear();
                }
                // Only AptitudeContent, CertNum and TechManPhone are written, taken from the first
                // row of dt. ToString turns DBNull into an empty string, so a null cell is stored
                // as empty text.
                mCommand.CommandText = @"update tbXJCaseSingleBasicInfo set AptitudeContent=@AptitudeContent,CertNum=@CertNum,
TechManPhone=@TechManPhone where CaseNum=@CaseNum";
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", dt.Rows[0]["AptitudeContent"].ToString(), -1));
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dt.Rows[0]["CertNum"].ToString(), -1));
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechManPhone", dt.Rows[0]["TechManPhone"].ToString(), -1));
                mCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                mCommand.ExecuteNonQuery();
                Transaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (Transaction != null)
                    Transaction.Rollback();
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (Transaction != null)
                    Transaction.Dispose();
                if (mCommand != null)
                    mCommand.Dispose();
                m_UserInfo.CloseConnection();
                Transaction = null;
                mCommand = null;
            }
        }

#endregion

        /// <summary>
        /// 证书查询
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadCorpCertInfoDataSet(string strFilter, out string strErrMsg)
        {
            // strFilter is inserted into the query text right after the fixed certificate-type
            // condition, so it must be empty or start with a connector such as " and ".
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;

            string strNationalSQL = "";	//全国证书
            string strProvinceSQL = "";	//本省证书

            // The TradeName subquery takes the certificate's row marked IsPriTrade=1. Rows with
            // the flag set come first (GanSuIsBackUp descending), and then the rows are ordered by
            // certificate type number.
            strNationalSQL = @"select tbCorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,
		(select TradeName from tbCertListInfo where CertNum=tbCorpCertInfo.CertNum and IsPriTrade=1) as TradeName
		from tbCorpCertInfo tbCorpCertInfo
		left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum     = tbCorpCertInfo.CertTypeNum
		left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel= tbCorpCertInfo.TitleLevel
           where (tbCorpCertInfo.CERTTYPENUM in (200,300,801)) {0} order by tbCorpCertInfo.GanSuIsBackUp desc,tbCorpCertInfo.CertTypeNum";

            //strNationalSQL应该是只读取全国证书：建设部证200，工程咨询协会证300，其它部门801

            strNationalSQL = string.Format(strNationalSQL, strFilter);
            strProvinceSQL = string.Format(strProvinceSQL, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strNationalSQL;
                da = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                // Only the national certificate query is filled into the returned table.
                m_UserInfo.DataAdapterFill(da, dt);	//读取全国证书

                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The finally block runs after the return value is chosen. It closes the adapter
                // and the connection on both the success path and the failure path.
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 首次登记一级人员
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadGanSuFirstRecordUserInfoDataSet(out string strErrMsg)
        {
            // This selects staff for a first registration: technical users, plus staff with work
            // type 001–003 who are currently engaged and who hold a title or registration matching
            // the code tests. In both cases they must have a birthday, be at most 60 by year
            // difference, and not have work type 006–008.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet dsSource = null;
            string strSQL = @"select  tbUserInfo.GanSuIsBackUp,tbUserInfo.UserNum,
		tbUserInfo.UserName,
        tbUserInfo.SEX,
        tbUserInfo.NATIONNUM,
        tbUserInfo.BIRTHDAY,
		tbUserInfo.NOWSPECIALITYBDATE,
        tbUserInfo.NATIVEPLACE,
        tbUserInfo.IDTYPENUM,
        tbUserInfo.IDCARD,
        tbUserInfo.FINISHSCHOOL,
        tbUserInfo.EDULEVELNUM,
        tbUserInfo.DEGREE,
        tbUserInfo.LEARNSPECIALITY,
        tbUserInfo.SPECIALITYNAME,
		TBWORKTHINGDIC.WORKTHINGNAME
		from tbUserInfo tbUserInfo
        left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum
        left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
        left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM
        left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
        where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003')
        and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' 
        AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}'))
        and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10)
        and substring(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in
        (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1'))
        or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))
         and (tbUserInfo.birthday is not null 
        and ({1}-year(tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";
            // SQLite needs substr and strftime('%Y') where the default text uses substring and
            // year(). Otherwise the two texts select the same columns with the same conditions.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSQL = @"select  tbUserInfo.GanSuIsBackUp,tbUserInfo.UserNum,
		tbUserInfo.UserName,
        tbUserInfo.SEX,
        tbUserInfo.NATIONNUM,
        tbUserInfo.BIRTHDAY,
		tbUserInfo.NOWSPECIALITYBDATE,
        tbUserInfo.NATIVEPLACE,
        tbUserInfo.IDTYPENUM,
        tbUserInfo.IDCARD,
        tbUserInfo.FINISHSCHOOL,
        tbUserInfo.EDULEVELNUM,
        tbUserInfo.DEGREE,
        tbUserInfo.LEARNSPECIALITY,
        tbUserInfo.SPECIALITYNAME,
		TBWORKTHINGDIC.WORKTHINGNAME
		from tbUserInfo tbUserInfo
        left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum
        left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum
        left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM
        left join tbdepart       tbdepart       on tbUserInfo.departnum    = tbdepart.departnum  
        where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003')
        and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' 
        AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}'))
        and ((({1}-tbUserInfo.NOWSPECIALITYBDATE>=10)
        and substr(tbUserInfo.techtitlenum,3,3)='3') or (tbUserInfo.UserNum in
        (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,3)='1'))
        or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))
         and (tbUserInfo.birthday is not null 
        and ({1}-strftime('%Y',tbUserInfo.birthday))<=60) and tbUserInfo.WorkThingNum not in ('006','007','008')";
            }
            // {0} becomes today's date as yyyy-MM-dd and is compared as text with the engagement
            // dates. {1} becomes the current year, used both for the ten-year speciality test and
            // for the age limit.
            strSQL = string.Format(strSQL, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dsSource = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSQL;
                // The result lands in a table named tbUserInfo1, the same name
                // ReadAllUserInfoDataSet uses, so both results can be bound the same way.
                m_UserInfo.DataAdapterFill(da, dsSource, "tbUserInfo1");
                return dsSource;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsSource != null)
                    dsSource.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dsSource = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 读取项目数据表
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadProjectInfoDataTable(string strFilter, out string strErrMsg)
        {
            // strFilter is appended after WHERE (1=1), so it must be empty or start with " and ".
            strErrMsg = "";
            // The inner join to tbOpInfoDetail drops projects that have no detail row, and a
            // project with several work phases comes back once per distinct phase.
            string strSQL = @"SELECT  distinct tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,tbOp.BuildArea,
                tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize,tbDesignWorkPhaseDic.DWorkPhaseName,tbOpInfoDetail.DWorkPhaseNum,
                tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, 
                tbOp.CrDate, tbOp.Memo,tbOp.BDate,tbOp.EDate,tbOpTypeDic.OpTypeName,
                tbOp.JobAlwaysTime, tbOp.PriUserNum,
                tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp,
                tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, 
                tbOp.GanSuIsBackUp, tbOp.BARGAINCODE, tbOp.PrjGroupID,
                tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName  
FROM tbOp tbOp
 left join tbBargain         tbBargain         on tbBargain.BargainNum          = tbOp.BARGAINNUM
 left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID
 left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum
 left join tbOpTypeDic tbOpTypeDic on tbOpTypeDic.OpTypeNum = tbOp.OpTypeNum
 left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum
 inner join tbOpInfoDetail    tbOpInfoDetail    on tbOpInfoDetail.OpNuM           = tbOp.OpNum
 left join tbDesignWorkPhaseDic tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum
 left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum
WHERE (1=1) {0} order by tbOp.GanSuIsBackUp desc";
            // The Access text nests its joins in parentheses and joins the bargain on BargainCode.
            // It has no distinct and no detail or phase join, so BuildArea, BDate, EDate,
            // OpTypeName, DWorkPhaseName and DWorkPhaseNum are absent from its result.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSQL = @"SELECT  tbOp.OpNum, tbOp.OpCode, tbOp.TradeBoundNum,
                tbOp.OpName, tbOp.OpTypeNum, tbOp.OpSize,
                tbOp.Status, tbOp.SetDoc,tbOp.OpWorkNum, tbOp.ComDate, tbOp.OpMemo, 
                tbOp.CrDate, tbOp.Memo, tbOp.JobAlwaysTime, tbOp.PriUserNum,
                tbOp.ProLevelName, tbOp.IsChildOp, tbOp.DepartName, tbOp.ArmyInnerOp,
                tbOp.IsBackup, tbOp.ChargeManPhone, tbOp.BuildAddress, 
                tbOp.GanSuIsBackUp, tbOp.BARGAINCODE, tbOp.PrjGroupID,
                tbOp.ProvinceNum, tbOp.CityNum, tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName,tbBargain.ProjectPlaceNum,tbBargain.BargainName  
FROM (((((tbOp 
 left join tbBargain         tbBargain         on tbBargain.BargainCode          = tbOp.BargainCode)
 left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID)
 left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum)
 left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum)
 left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum)
WHERE (1=1) {0} order by tbOp.GanSuIsBackUp desc";
            }
            // The filter goes into whichever query text was chosen, so it may reference only
            // aliases that exist in both texts.
            strSQL = string.Format(strSQL, strFilter);
            DataTable dtProInfo = null;
            BelralinDataAdapter da = null;
            BelralinCommand m_Command = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                m_Command = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(m_Command);
                dtProInfo = new DataTable();
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, dtProInfo);
                return dtProInfo;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // There is no command Dispose here, unlike the sibling reads. The adapter and the
                // connection are closed through m_UserInfo on every path.
                if (dtProInfo != null)
                    dtProInfo.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                dtProInfo = null;
                m_UserInfo.CloseConnection();
            }


        }

        /// <summary>
        /// This returns every row of tbUserInfo with no filter and no ordering, using the same
        /// column set as the first-registration read, in a table named tbUserInfo1.
        /// </summary>
        public DataSet ReadAllUserInfoDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet dsSource = null;
            string strSQL = @"select tbUserInfo.GanSuIsBackUp,tbUserInfo.UserNum,
		tbUserInfo.UserName,
        tbUserInfo.SEX,
        tbUserInfo.NATIONNUM,
        tbUserInfo.BIRTHDAY,
        tbUserInfo.NATIVEPLACE,
        tbUserInfo.IDTYPENUM,
        tbUserInfo.IDCARD,
        tbUserInfo.FINISHSCHOOL,
        tbUserInfo.EDULEVELNUM,
        tbUserInfo.DEGREE,
        tbUserInfo.LEARNSPECIALITY,
        tbUserInfo.SPECIALITYNAME,
		tbUserInfo.NOWSPECIALITYBDATE,
		TBWORKTHINGDIC.WORKTHINGNAME
		from tbUserInfo tbUserInfo
        left join TBWORKTHINGDIC TBWORKTHINGDIC on tbUserInfo.WORKTHINGNUM = TBWORKTHINGDIC.WORKTHINGNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dsSource = new DataSet();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(da, dsSource, "tbUserInfo1");
                return dsSource;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsSource != null)
                    dsSource.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dsSource = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// Runs one non-query statement outside any transaction. It returns the affected row count,
        /// or 0 with strErrMsg set when the connection or the command fails, so 0 alone does not
        /// tell failure apart from zero affected rows.
        /// </summary>
        private int ExcuteNoQ(string sql, System.Data.SqlClient.SqlParameter[] par, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return 0;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = sql;
                // A null parameter array is allowed and means the statement runs without
                // parameters.
                if (par != null)
                {
                    foreach (System.Data.SqlClient.SqlParameter p in par)
                    {
                        myCommand.Parameters.Add(p);
                    }
                }
                return myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return 0;
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 设置勾选的人员
        /// </summary>
        /// <param name="strUserNum"></param>
        public void SetUserSelected(string strUserNum, out string strErrMsg)
        {
            // Sets GanSuIsBackUp to 1 for one user. This is the column that the user reads return,
            // and that the certificate and project reads sort on in their own tables.
            string strSQL = "update tbUserInfo set GanSuIsBackUp =1 where UserNum=@UserNum";
            System.Data.SqlClient.SqlParameter[] par = new System.Data.SqlClient.SqlParameter[]
            {
                new System.Data.SqlClient.SqlParameter("@UserNum",strUserNum)
            };
            // The affected row count is discarded, so callers learn of a failure only through
            // strErrMsg, and an unknown UserNum passes silently.
            ExcuteNoQ(strSQL, par, out strErrMsg);
        }
        #endregion

    }
}
