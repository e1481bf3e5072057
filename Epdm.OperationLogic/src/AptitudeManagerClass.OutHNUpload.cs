/*
 * Checks that every scanned attachment required for one aptitude application has been recorded,
 * and exchanges application data with remote SOAP services. JudgeAttachFileIsExist loads the
 * application, its projects, awards, attachments and personnel lists into one DataSet. It works
 * out the certificate type, grade and apply type and finds the matching requirement block in
 * AttachTypeDef.xml. It then maps each required attachment name to an ID through AttachDict.xml
 * and checks for it per category, per person or per project. SendOutHNData uploads a DataSet and
 * then saves the upload status, while OutCorpHNInfo downloads feedback that UploadOutCorp writes
 * into HN_OutApp. Every database method opens the connection through m_UserInfo.InitConnection
 * before creating commands and closes it in its finally block.
 */
using System;
using System.Text;
using Epdm.OperationLogic.GanSuOutProRecordService;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Epdm.OperationLogic.EIReceiveService;


namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 附件文件是否包含所需的扫描件
        /// </summary>
        public bool JudgeAttachFileIsExist(string strAptitudeNum, string strAptitudeKindNum, out string strErrMsg)
        {
            // An empty strErrMsg with a true result means every checked attachment was found or no
            // requirement applied; a false result always carries a message.
            strErrMsg = "";
            XmlDocument doc = null;
            XmlNode node1 = null;
            XmlNode node2 = null;
            DataSet dsDict = null;
            DataRow[] drsAttachType = null;
            DataRow[] drs1;
            BelralinCommand curCommand = null;
            BelralinDataAdapter curDataAdapter = null;
            DataSet dsOnline = null;
            // The connection must be open before commands are created; this return happens before
            // the try block, so the finally cleanup does not run and strErrMsg keeps the text from
            // InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // One command and adapter are reused for every query below by replacing
                // SelectCommand.CommandText; each fill adds a table under its own name to
                // dsOnline, and the checks later look these names up.
                curCommand = m_UserInfo.CreateCommand();
                curDataAdapter = m_UserInfo.CreateDataAdapter(curCommand);
                dsOnline = new DataSet();
                //附件表
                curDataAdapter.SelectCommand.CommandText = string.Format("select * from tbAptitudeAttachFile where AptitudeNum='{0}'", SqlText(strAptitudeNum));
                m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbAptitudeAttachFile");
                // Only the first row of this result is read later, and the ordering by AppCertNum
                // decides which row that is; with no rows, Rows[0] throws and the catch block
                // returns false with the exception message.
                curDataAdapter.SelectCommand.CommandText = string.Format("select A.ATypeNum,A.Trade,A.TradeBoundNum,A.AppLevel,B.TitleLevelName,C.ATypeName from tbAptitude A left join tbCertTitleLevelDic B on A.AppLevel=B.TitleLevel left join tbAptitudeType C on A.ATypeNum=C.ATypeNum where A.AptitudeNum='{0}' order by AppCertNum", SqlText(strAptitudeNum));
                m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbAptitude");
                curDataAdapter.SelectCommand.CommandText = string.Format("select distinct ProjectNum,OpName from tbAptitudeProject where AptitudeNum='{0}'", SqlText(strAptitudeNum));
                m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbAptitudeProject");
                curDataAdapter.SelectCommand.CommandText = string.Format("select distinct AwardNum,ProjectName from tbAptitudeAward where AptitudeNum='{0}'", SqlText(strAptitudeNum));
                m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbAptitudeAward");
                // With kind "004" no personnel tables are loaded, but the per-person branches
                // below still read them by table name.
                if (strAptitudeKindNum != "004")
                {
                    // For kind "002", registered people are split on REGENGINEERTYPENUM: types
                    // 231, 232 and 201 go into tbUserInfo_XMGLReg and all others into
                    // tbUserInfo_KCSJReg; technical staff with TechType 12 are also loaded.
                    if (strAptitudeKindNum == "002")
                    {
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and B.TechType=12 order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_SheJiZongHeTechUser");
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum where A.AptitudeNum='{0}' and B.REGENGINEERTYPENUM not in ('231','232','201') order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_KCSJReg");
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum where A.AptitudeNum='{0}' and B.REGENGINEERTYPENUM in ('231','232','201') order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_XMGLReg");
                    }
                    else
                    {
                        // Other kinds put every registered person into tbUserInfo_KCSJReg without
                        // a split, so tbUserInfo_XMGLReg and tbUserInfo_SheJiZongHeTechUser are
                        // not created.
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum where A.AptitudeNum='{0}' order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_KCSJReg");
                    }
                    // Kind "005" picks owner rows by KTechType 12 and by KTechType 15 split on the
                    // trade node name, while other kinds use KTechType 13 and 14; "005" also
                    // selects the other industry node in the XML below.
                    if (strAptitudeKindNum == "005")
                    {
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=12 order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_KanChaTechWorker");
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=15 and E.NodeName='主导专业' order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_KCNotReg_ZhuDao");
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=15 and E.NodeName='非主导专业' order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_KCNotReg_FeiZhuDao");
                    }
                    else
                    {
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=13 order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_NotReg_ZhuDao");
                        curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=14 order by B.UserName", SqlText(strAptitudeNum));
                        m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_NotReg_FeiZhuDao");
                    }
                    // Owner rows with KTechType 11 are loaded for every kind except "004" and feed
                    // the technical-head check.
                    curDataAdapter.SelectCommand.CommandText = string.Format("select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.AptitudeNum='{0}' and D.KTechType=11 order by B.UserName", SqlText(strAptitudeNum));
                    m_UserInfo.DataAdapterFill(curDataAdapter, dsOnline, "tbUserInfo_TechMan");
                }
                string strCertType = "";
                string strGrade = "";
                string strApplyType = "";
                // The certificate type comes from the first row's Trade: 951 or 900 give 综合资质, 931
                // to 933 give 事务所资质, and any other trade gives 行业资质 when TradeBoundNum trims to
                // empty, otherwise 专业资质.
                if (dsOnline.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "951" || dsOnline.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "900")
                {
                    strCertType = "综合资质";
                }
                else
                if (dsOnline.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "931" || dsOnline.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "932" || dsOnline.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "933")
                {
                    strCertType = "事务所资质";
                }
                else
                {
                    if (dsOnline.Tables["tbAptitude"].Rows[0]["TradeBoundNum"].ToString().Trim() == "")
                        strCertType = "行业资质";
                    else
                        strCertType = "专业资质";
                }
                // Grade and apply type are rewritten into the wording used by the XML attributes,
                // for example "无级别" becomes "不分级" and "新申请" becomes "首次申请"; names with no mapping
                // are kept unchanged.
                strGrade = dsOnline.Tables["tbAptitude"].Rows[0]["TitleLevelName"].ToString();
                if (strGrade == "无级别") strGrade = "不分级";
                strApplyType = dsOnline.Tables["tbAptitude"].Rows[0]["ATypeName"].ToString();
                if (strApplyType == "延续") strApplyType = "资质延续";
                else if (strApplyType == "升级") strApplyType = "资质升级";
                else if (strApplyType == "吸收合并" || strApplyType == "整体改制") strApplyType = "吸收合并、整体改制资质变更";
                else if (strApplyType == "跨省变更") strApplyType = "跨省重新核定";
                else if (strApplyType == "重新核定" || strApplyType == "核定") strApplyType = "企业分立、重组重新核定";
                else if (strApplyType == "新申请") strApplyType = "首次申请";
                else if (strApplyType == "增项") strApplyType = "增加其他专业资质";
                // Both XML files are read from the application's startup folder; a missing or
                // malformed file throws and is reported through the catch block.
                dsDict = new DataSet();
                dsDict.ReadXml(Application.StartupPath + "\\AttachDict.xml");
                doc = new XmlDocument();
                doc.Load(Application.StartupPath + "\\AttachTypeDef.xml");
                // The industry node is chosen only by kind: "005" reads 工程勘察, every other kind
                // reads 工程设计.
                if (strAptitudeKindNum == "005") node1 = doc.SelectSingleNode("/attachTypeDef/industry[@name='工程勘察']");
                else node1 = doc.SelectSingleNode("/attachTypeDef/industry[@name='工程设计']");
                // Without a matching industry node nothing is required, so the method reports
                // success.
                if (node1 == null) return true;
                // Children are scanned in document order and the first certApplyItem matching all
                // three attributes wins; a child that lacks one of the attributes makes
                // GetNamedItem return null and the access throws.
                foreach (XmlNode node in node1.ChildNodes)
                {
                    if (node.Name.ToUpper() != "CERTAPPLYITEM")
                        continue;
                    // Grade uses Contains rather than equality, so an attribute listing several
                    // grades matches any of them; certType and applyType must match exactly after
                    // trimming.
                    if (node.Attributes.GetNamedItem("certType").InnerText.Trim() == strCertType &&
                        node.Attributes.GetNamedItem("grade").InnerText.Trim().Contains(strGrade) &&
                        node.Attributes.GetNamedItem("applyType").InnerText.Trim() == strApplyType)
                    {
                        node2 = node;
                        break;
                    }
                }
                // When no requirement block fits this combination of type, grade and apply type,
                // no attachments are checked and true is returned.
                if (node2 == null) return true;
                foreach (XmlNode node in node2.ChildNodes)
                {
                    // Comment nodes have no attributes, so they are skipped before GetNamedItem is
                    // called.
                    if (node.NodeType == XmlNodeType.Comment)
                        continue;
                    if (node.Name.ToUpper() != "ATTACHCATEGORY")
                        continue;
                    // The category value selects which of the branches below runs; a value
                    // matching none of them is not checked.
                    string strItem = node.Attributes.GetNamedItem("value").InnerText.Trim();
                    // Full-width parentheses in the category value are turned into ASCII ones.
                    // This lets the comparison with "从事工程勘察非注册专业技术人员(主导专业)" and its non-leading
                    // twin match. The two design non-registered categories are likewise written
                    // with ASCII parentheses.
                    strItem=strItem.Replace("（", "(").Replace("）", ")");
                    string strScore = "";
                    foreach (XmlNode node3 in node.ChildNodes)
                    {
                        if (node3.NodeType == XmlNodeType.Comment)
                            continue;
                        // Each child names one attachment type by its typeName, which is the key
                        // into the dictionary lookup below.
                        string strItem2 = node3.Attributes.GetNamedItem("typeName").InnerText.Trim();
                        string strDescription = node3.Attributes.GetNamedItem("description").InnerText.Trim();
                        string strTypeValue = "";
                        // These attachment names are never checked here, whatever category they
                        // appear in.
                        if (strItem2 == "身份证明")
                            continue;
                        if (strItem2 == "中标通知书")
                            continue;
                        if (strItem2 == "退休证")
                            continue;
                        // The capital verification report is exempt only for kind "005".
                        if (strItem2 == "验资报告（含所有附件）" && strAptitudeKindNum == "005")
                            continue;
                        // A technical head is not required to have the registered practice
                        // certificate scanned.
                        if (strItem == "企业主要技术负责人" && strItem2 == "工程建设类注册执业资格证书")
                            continue;
                        // The dictionary's first table gives the Dict_ID of the entry named
                        // AttachType; the second table is filtered by that ID and the typeName to
                        // get the numeric Value stored as AttachTypeID. For example, with Dict_ID
                        // 3 the filter reads "Dict_ID=3 and Name='<typeName>'".
                        string strSubmitType = dsDict.Tables[0].Select("Name='AttachType'")[0]["Dict_ID"].ToString();
                        drsAttachType = dsDict.Tables[1].Select("Dict_ID=" + strSubmitType + " and Name='" + strItem2 + "'");
                        // An attachment type missing from the dictionary is skipped rather than
                        // reported.
                        if (drsAttachType != null && drsAttachType.Length > 0)
                            strTypeValue = drsAttachType[0]["Value"].ToString();
                        else
                            continue;
                        // Company-level categories need at least one attachment of the type for
                        // the whole application, not one per person.
                        if (strItem == "企业基本情况")
                        {
                            drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue);
                            if ((drs1 == null) || ((drs1 != null)
                                && (drs1.Length <= 0)))
                            {
                                strErrMsg = "企业基本情况中的证明文件("+ strItem2 + ")未添加扫描件";
                                return false;
                            }
                        }
                        else if (strItem == "企业吸收合并、整体改制资质变更")
                        {
                            drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue);
                            if ((drs1 == null) || ((drs1 != null)
                                && (drs1.Length <= 0)))
                            {
                                strErrMsg = "企业吸收合并、整体改制资质变更中的证明文件(" + strItem2 + ")未添加扫描件";
                                return false;
                            }
                        }
                        else if (strItem == "企业改制、分立、合并或重组情况")
                        {
                            drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue);
                            if ((drs1 == null) || ((drs1 != null)
                                && (drs1.Length <= 0)))
                            {
                                strErrMsg = "企业改制、分立、合并或重组情况中的证明文件(" + strItem2 + ")未添加扫描件";
                                return false;
                            }
                        }
                        else if (strItem == "企业主要技术负责人")
                        {
                            // Each technical head must own an attachment of this type under their
                            // IDCard; the first person without one ends the check with a message
                            // naming that person. An empty table passes.
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_TechMan"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = "企业主要技术负责人中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程勘察注册人员" || strItem == "从事工程设计注册人员")
                        {
                            // Survey and design registered categories both read
                            // tbUserInfo_KCSJReg, which the loading step fills for every kind
                            // except "004".
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_KCSJReg"].Rows)
                            {
                                
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程勘察非注册专业技术人员(主导专业)")
                        {
                            // For this category and its twin, the XML value must match after the
                            // bracket replacement above, since the comparison uses ASCII brackets.
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_KCNotReg_ZhuDao"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程勘察非注册专业技术人员(非主导专业)")
                        {
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_KCNotReg_FeiZhuDao"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    // For non-leading survey staff a missing personal performance
                                    // proof is tolerated; any other missing type still fails.
                                    if (strItem2 != "个人业绩证明材料")
                                    {
                                        strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                        return false;
                                    }
                                }
                            }
                        }
                        else if (strItem == "从事工程勘察专业技术工人")
                        {
                            // Technical workers are loaded only for kind "005", so this branch
                            // expects that kind.
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_KanChaTechWorker"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程设计非注册人员(主导专业)")
                        {
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_NotReg_ZhuDao"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程设计非注册人员(非主导专业)")
                        {
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_NotReg_FeiZhuDao"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程项目管理注册人员")
                        {
                            // tbUserInfo_XMGLReg exists only for kind "002", where it holds
                            // registered types 231, 232 and 201.
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_XMGLReg"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                        else if (strItem == "从事工程设计专业技术人员")
                        {
                            // This table is loaded only for kind "002" and holds the TechType 12
                            // staff.
                            foreach (DataRow drUser in dsOnline.Tables["tbUserInfo_SheJiZongHeTechUser"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and IDCard='" + drUser["IDCard"].ToString() + "'");
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    // For this category a missing registered practice certificate
                                    // is tolerated; other types are still required per person.
                                    if (strItem2 != "工程建设类注册执业资格证书")
                                    {
                                        strErrMsg = strItem + "中的" + drUser["UserName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                        return false;
                                    }
                                }
                            }
                        }
                        else if (strItem == "企业业绩")
                        {
                            // Each distinct project must have an attachment whose OpName and OpNum
                            // match; ProjectNum is placed in the filter without quotes, so it is
                            // compared as a number.
                            foreach (DataRow drOp in dsOnline.Tables["tbAptitudeProject"].Rows)
                            {
                                drs1 = dsOnline.Tables["tbAptitudeAttachFile"].Select("AttachTypeID=" + strTypeValue + " and OpName='" + drOp["OpName"].ToString() + "' and OpNum=" + drOp["ProjectNum"].ToString());
                                if ((drs1 == null) || ((drs1 != null)
                                    && (drs1.Length <= 0)))
                                {
                                    strErrMsg = strItem + "中的" + drOp["OpName"].ToString() + "的" + strItem2 + "未添加扫描件";
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Reached only after every category and attachment type in the matched block has
                // passed.
                return true;
            }
            catch (Exception objError)
            {
                // Any exception, such as a missing table, column or attribute, becomes the
                // returned error text.
                strErrMsg = objError.Message;
                return false;
            }
            finally
            {
                // The cleanup also runs after the early returns inside try, so the DataSet,
                // command and adapter are released and the connection closed on every path that
                // got past InitConnection.
                doc = null;
                node1 = null;
                node2 = null;
                if (dsOnline != null) dsOnline.Dispose();
                if (curCommand != null) curCommand.Dispose();
                curCommand = null;
                m_UserInfo.CloseDbDataAdapter(curDataAdapter);
                curDataAdapter = null;
                dsOnline = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public DateTime GetServerDateTime()
        {
            // The service object comes from m_UserInfo; only the remote call is guarded.
            Epdm.OperationLogic.GanSuOutProRecordService.GanSuOutProRecordService service = null;
            service = m_UserInfo.GetGanSuOutProRecordService();
            try
            {
                return service.GetServerTime();
            }
            catch (Exception)
            {
                // When the server time cannot be fetched, the local clock is used, so callers
                // cannot tell the two sources apart.
                return DateTime.Now;
            }

        }
        /// <summary>
        /// Uploads the given DataSet for the company code and marks the upload record as sent; the
        /// status is saved only after the service reports success.
        /// </summary>
        public bool SendOutHNData(string strUpFileNum, DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            bool bLocal = false;
            // A blank BeiJingServerIP switches GetBeiJingServerUrl into local mode; a false result
            // from it stops the upload with its message.
            if (m_UserInfo.BeiJingServerIP.Trim() == "")
                bLocal = true;

            bool bl = GetBeiJingServerUrl(bLocal, out strErrMsg);

            if (!bl) return false;

            string strSoapUserName = "YOUR_SOAP_USER_NAME";
            // The password is sent as Base64 of its bytes in Encoding.Default, so non-ASCII
            // characters would encode according to the machine's code page.
            string strSoapWebPassword = System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SOAP_PASSWORD"));
            EIReceiveService.EIReceiveService service = null;
            // The service is built against HeNanServerIP, not the address checked above.
            GetEIReceiveService(m_UserInfo.HeNanServerIP, out service);
            try
            {
                // Only a result of 1 counts as success; on any other value the method returns
                // false with whatever message the service set.
                int intResult = service.UploadOutHNData(strSoapUserName, strSoapWebPassword, m_UserInfo.FullCorpCode, ds, out strErrMsg);
                if (intResult != 1)
                    return false;
            }
            catch (Exception objError)
            {
                // Any exception from the call, including a connection failure, is reported with
                // this prefix followed by the exception text.
                strErrMsg = "无法连接主管部门远程服务器！" + objError.Message;
                return false;
            }
            finally
            {
                // The service is disposed on every path, including the early return for a failed
                // result.
                service.Dispose();
                service = null;
            }


            //保存上传状态
            bl = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "网络发送", out strErrMsg);
            if (!bl) return false;

            return true;
        }
        //参建接收反馈
        public bool OutCorpHNInfo(string strBarCode,string strProjectName,out string strErrMsg)
        {
            // Downloads approval feedback for one barcode and project on behalf of the current
            // company and stores it through UploadOutCorp.
            strErrMsg = "";

            EIReceiveService.EIReceiveService service = null;
            GetEIReceiveService(m_UserInfo.HeNanServerIP, out service);
            DataSet ds = new DataSet();

            bool bResult = false;
            try
            {
                ds = service.OutCorpHNInfo(strBarCode, strProjectName, m_UserInfo.CorpCode,m_UserInfo.CorpName,out strErrMsg);
                // A null result or an empty first table counts as nothing downloaded; a DataSet
                // with no tables throws on Tables[0] and lands in the catch block.
                if (ds == null || ds.Tables[0].Rows.Count==0)
                {
                    strErrMsg = "没有下载到相关的批复信息";
                    return false;
                }
                bResult = UploadOutCorp(ds, strBarCode, strProjectName, out strErrMsg);
                // The detailed message from UploadOutCorp is replaced with this generic text.
                if (!bResult)
                {
                    strErrMsg = "更新批复信息失败";
                    return false;
                }
                return true;
            }
            catch (Exception objError)
            {
                // UploadOutCorp catches its own exceptions, so errors caught here come from the
                // service call or from reading the returned DataSet.
                strErrMsg = "无法连接主管部门远程服务器！" + objError.Message;
                return false;
            }
            finally
            {
                // Disposal runs after every return above, including the successful one.
                service.Dispose();
                service = null;
            }

        }

        //更新批复信息
        public bool UploadOutCorp(DataSet ds, string strBarCode, string strProjectName, out string strErrMsg)
        {
            // Writes the first row of the downloaded feedback into HN_OutApp for the row matching
            // barcode and project name; the connection is opened here and closed in finally.
            strErrMsg = "";
            BelralinCommand cmd = null;

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // A CensorResult of "0" updates only result, detail and acceptance number; any
                // other value also writes the review date and validity range.
                if (ds.Tables[0].Rows[0]["CensorResult"].ToString() == "0")
                {
                    // Placeholders are numbered out of order: {0} and {3} are the WHERE keys, and
                    // {1}, {2}, {4} are the new values.
                    cmd.CommandText = string.Format("update HN_OutApp set CensorResult='{1}',CensorDetail='{2}',AcceptNum='{4}' where BarCode='{0}' and ProjectName='{3}'",
                        SqlText(strBarCode), SqlText(ds.Tables[0].Rows[0]["CensorResult"].ToString()),
                        SqlText(ds.Tables[0].Rows[0]["CensorDetail"]), SqlText(strProjectName),
                        SqlText(ds.Tables[0].Rows[0]["AcceptNum"]));
                }
                else
                {
                    // The three dates are cast straight to DateTime, so a DBNull value throws and
                    // the method returns false; a date of 5 March 2021 is written as "2021-03-05".
                    cmd.CommandText = string.Format("update HN_OutApp set CensorResult='{1}',CensorDetail='{2}',CensorDate='{3}',AcceptNum='{5}',DateFrm='{6}',DateTo='{7}' where BarCode='{0}' and ProjectName='{4}'",
                       SqlText(strBarCode), SqlText(ds.Tables[0].Rows[0]["CensorResult"].ToString()),
                       SqlText(ds.Tables[0].Rows[0]["CensorDetail"]),
                       ((DateTime)ds.Tables[0].Rows[0]["CensorDate"]).ToString("yyyy-MM-dd"),
                        SqlText(strProjectName), SqlText(ds.Tables[0].Rows[0]["AcceptNum"]),
                        ((DateTime)ds.Tables[0].Rows[0]["DateFrm"]).ToString("yyyy-MM-dd"),
                         ((DateTime)ds.Tables[0].Rows[0]["DateTo"]).ToString("yyyy-MM-dd"));
                }

                // The affected row count is not checked, so an update that matches no row still
                // returns true.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception objError)
            {
                strErrMsg = objError.Message;
                return false;
            }
            finally
            {
                //关闭
                if (cmd != null) cmd.Dispose();

                // The command is disposed and the connection closed on every path after
                // InitConnection succeeded.
                m_UserInfo.CloseConnection();
            }
        }

        //SQL文本转义
        private static string SqlText(object value)
        {
            // Null becomes an empty string; otherwise each single quote is doubled so the value
            // stays inside its SQL quotes, for example O'Neil becomes O''Neil.
            if (value == null) return "";
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取办公系统返回的参建记录申请编号和网报系统分配的五位数等信息
        /// </summary>
        /// <param name="strAccepNum">办公系统的统一受理编号</param>
        public DataSet GetEiRecord(string strAccepNum,out string strErrMsg)
        {
            // Queries the service at BeiJingServerIP by acceptance number; the returned DataSet is
            // passed through unchanged, and null is returned only when the call throws.
            strErrMsg = "";

            EIReceiveService.EIReceiveService service = null;
            GetEIReceiveService(m_UserInfo.BeiJingServerIP, out service);
            DataSet ds = new DataSet();

            bool bResult = false;
            try
            {
                ds = service.GetEiRecord(strAccepNum, out strErrMsg);
                
                return ds;
            }
            catch (Exception objError)
            {
                strErrMsg = "无法连接主管部门远程服务器！" + objError.Message;
                return null;
            }
            finally
            {
                // Disposal happens after the return value has been taken, so the returned DataSet
                // stays usable.
                service.Dispose();
                service = null;
            }

        }
    }
}
