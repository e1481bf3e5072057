/*
 * Checks one annual-report submission held in a DataSet by testing totals against their parts
 * across three tables: tbSRPeople, tbSROperation and tbSRFinance. Only the first row of each table
 * is read. Each rule first TryParses every cell it needs, and the rule is skipped without a
 * message if any of those cells fails to parse; otherwise the cells are parsed again and compared.
 * Each broken rule appends its own line-break-prefixed message to the out string, so one call
 * reports every failure, in the order the rules appear. The method returns true only when no rule
 * added a message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 年报资质年报数据上报检查数据的有效性
        /// </summary>
        public bool CheckNianBaoUploadData(DataSet ds, out string strErrMsg)
        {
            // Starts empty so that the final test can tell whether any rule fired; every failing
            // rule below appends to this string instead of replacing it.
            strErrMsg = "";
            // Only the out target of each int.TryParse guard; its value is overwritten by each
            // guard and never read, because the comparisons parse the cells again.
            int intTmpA = 0;
            // Same role as intTmpA for the double.TryParse guards of the contract and finance
            // rules.
            double douTmpA = 0;
            // Another reference to the same DataSet, not a copy. Every table below is looked up by
            // name and only row 0 is read, so each of the three tables must exist and hold at
            // least one row, or the indexing throws before any later rule runs.
            DataSet dsAptitudeRecord = ds;

            #region 单位基本情况表
            /*##############################################################################################################################*/
            /*######单位基本情况表中设计相关内容数据有效性检查 ##############################*/
            /*##############################################################################################################################*/
            #region 期末从业人员合计应大于等于勘察人员丶 设计人员丶  施工人员三项之和！
            if (int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TOTALPEOPLECOUNT"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["EconPersonCount"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["DesignPersonCount"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["CtionPersonCount"].ToString(), out intTmpA))
            {
                // Reached only when all four cells parse as whole numbers. A cell whose text has a
                // fraction, such as "3.0", fails int.TryParse and skips the whole rule. Example:
                // total 50 with 10, 30 and 15 gives 50 < 55, so the message is added; a total of
                // 55 passes.
                if (int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TOTALPEOPLECOUNT"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["EconPersonCount"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["DesignPersonCount"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["CtionPersonCount"].ToString()))
                {
                    // The "\r\n" prefix means a non-empty result always begins with a line break,
                    // and each message sits on its own line.
                    strErrMsg = strErrMsg + "\r\n期末从业人员合计应大于等于勘察人员丶 设计人员丶  施工人员三项之和！";
                }
            }
            #endregion

            #region 期末专业技术人员合计应大于等于高级职称人员丶 中级职称人员丶  初级职称人员三项之和！
            // Guards the second headcount rule: TechPeopleCount against HighPlace, MiddlePlace and
            // BasicPlace. If any of the four cells is blank or non-numeric, this rule adds
            // nothing.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["HighPlace"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["MiddlePlace"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BasicPlace"].ToString(), out intTmpA))
            {
                // Equality passes. For example, 20 against 5, 10 and 5 gives 20 < 20, which is
                // false, so no message is added.
                if (int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["HighPlace"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["MiddlePlace"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BasicPlace"].ToString()))
                {
                    // Appended independently of the previous rule, so one row can trigger several
                    // headcount messages in one call.
                    strErrMsg = strErrMsg + "\r\n期末专业技术人员合计应大于等于高级职称人员丶 中级职称人员丶  初级职称人员三项之和！";
                }
            }
            #endregion

            #region 期末专业技术人员合计必须大于等于勘察专业技术人员丶设计专业技术人员二项之和！
            // TechPeopleCount is checked a second time here, against a different split into two
            // parts: ElyeeSpecialtyCount and DesignSpecialtyCount.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ElyeeSpecialtyCount"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["DesignSpecialtyCount"].ToString(), out intTmpA))
            {
                // Example: TechPeopleCount 12 with 8 and 6 gives 12 < 14, which fails the rule.
                if (int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ElyeeSpecialtyCount"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["DesignSpecialtyCount"].ToString()))
                {
                    // Each rule tests only its own cells, so this message can appear alongside the
                    // previous one or without it.
                    strErrMsg = strErrMsg + "\r\n期末专业技术人员合计必须大于等于勘察专业技术人员丶设计专业技术人员二项之和！";
                }
            }
            #endregion

            #region 期末专业技术人员合计应小于等于期末从业人员合计！
            // Links the two totals checked above: the technical count may not exceed the overall
            // count.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TOTALPEOPLECOUNT"].ToString(), out intTmpA) &&
                 int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString(), out intTmpA))
            {
                // Example: TOTALPEOPLECOUNT 40 and TechPeopleCount 45 gives 40 < 45, so the
                // message is added; equal values pass.
                if (int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TOTALPEOPLECOUNT"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TechPeopleCount"].ToString()))
                {
                    // The wording of this message says "less than or equal", while the test itself
                    // flags the case where the total is below the technical count.
                    strErrMsg = strErrMsg + "\r\n期末专业技术人员合计应小于等于期末从业人员合计！";
                }
            }
            #endregion

            #region 所有注册师数量统计必须等于期末注册执业人次合计的数量！

            // All fifteen cells must parse: RegManTotalCount plus fourteen component counts. If
            // even one component is blank, the equality below is never checked.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["RegManTotalCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["AArchitect"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BArchitect"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["OneStruct"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TwoStruct"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["Rock"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["EquipEngineerCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ElecEngineerCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ChemEngineerCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["LAYOUTENGINEERCOUNT"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BUILDINGENGINEERCOUNT"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["HAVENENGINEERCOUNT"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["AConstruct"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BConstruct"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["OTHERREGENGINEER"].ToString(), out intTmpA))
            {
                // This is the only tbSRPeople rule that demands exact equality, so a total above
                // the sum fails too. Example: components summing to 9 pass only with
                // RegManTotalCount 9; both 8 and 10 add the message.
                if (int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["RegManTotalCount"].ToString()) !=
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["AArchitect"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BArchitect"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["OneStruct"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["TwoStruct"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["Rock"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["EquipEngineerCount"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ElecEngineerCount"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["ChemEngineerCount"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["LAYOUTENGINEERCOUNT"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BUILDINGENGINEERCOUNT"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["HAVENENGINEERCOUNT"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["AConstruct"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["BConstruct"].ToString()) +
                    int.Parse(dsAptitudeRecord.Tables["tbSRPeople"].Rows[0]["OTHERREGENGINEER"].ToString()))
                {
                    // The text of this message differs slightly from the region title above it;
                    // callers see the text appended here.
                    strErrMsg = strErrMsg + "\r\n所有注册师数量之和必须等于期末注册执业人次合计的数量！";
                }
            }
            #endregion

            /*##############################################################################################################################*/
            /*##### 企业经营情况表中数据核实 ##############################*/
            /*##############################################################################################################################*/
            #region 企业经营情况表中数据核实
            #region 境外工程勘察新签合同额应小于等于工程勘察新签合同额！
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"].ToString(), out douTmpA) &&
                 double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutPrjEcon_NewContractInvest"].ToString(), out douTmpA))
            {
                // A plain comparison with no tolerance, because there is no summation whose
                // rounding could drift. Example: EngSurveyCombined 100.5 with
                // OutPrjEcon_NewContractInvest 100.6 fails the rule.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngSurveyCombined"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutPrjEcon_NewContractInvest"].ToString()))
                {
                    // Appended under the same "\r\n" convention as the people rules.
                    strErrMsg = strErrMsg + "\r\n境外工程勘察新签合同额应小于等于工程勘察新签合同额！";
                }

            }
            #endregion

            #region 工程设计新签合同额合计应大于等于工程总承包新签合同额中设计部分！
            // Uses double parsing, so text such as "12.5" is accepted. Parse and TryParse here
            // take no format provider, so the decimal separator follows the current culture.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngGeneralContracting"].ToString(), out douTmpA))
            {
                // EngDesignCombined must be at least EngGeneralContracting. Equal values pass.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngGeneralContracting"].ToString()))
                {
                    // This is one of three checks that use EngDesignCombined as the whole; the two
                    // below compare it with other parts.
                    strErrMsg = strErrMsg + "\r\n工程设计新签合同额合计应大于等于工程总承包新签合同额中设计部分！";
                }
            }
            #endregion

            #region 工程设计新签合同额合计应大于等于 房屋建筑工程设计新签合同额丶  市政工程设计新签合同额二项之和！
            // TryParse checks all three cells before any sum is formed, so a blank part never
            // counts as zero; the whole rule is skipped instead.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["FJEngDesignContractInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SZEngDesignContractInvest"].ToString(), out douTmpA))
            {
                // The 0.0000001 added to the total absorbs binary rounding in the sum. Example:
                // parts 0.1 and 0.2 sum to 0.30000000000000004, so a total of 0.3 would fail on a
                // plain comparison but passes with the tolerance.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["FJEngDesignContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SZEngDesignContractInvest"].ToString()))
                {
                    // The message is added only when the total is short by more than the
                    // tolerance, so a shortfall such as 0.01 is still reported.
                    strErrMsg = strErrMsg + "\r\n工程设计新签合同额合计应大于等于 房屋建筑工程设计新签合同额丶  市政工程设计新签合同额二项之和！";
                }
            }
            #endregion

            #region 工程设计新签合同额合计应大于等于境外工程设计新签合同额！
            // This pairwise rule has no tolerance, like the other rules that compare two cells
            // without summing.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString(), out douTmpA) &&
                              double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutEngNewContractInvest"].ToString(), out douTmpA))
            {
                // Example: EngDesignCombined 80 and OutEngNewContractInvest 80 pass; 79.99 against
                // 80 fails.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignCombined"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutEngNewContractInvest"].ToString()))
                {
                    // Appended independently, so one EngDesignCombined value can fail this rule
                    // and the sum rule together.
                    strErrMsg = strErrMsg + "\r\n工程设计新签合同额合计应大于等于境外工程设计新签合同额！";
                }

            }
            #endregion

            #region 工程设计新签合同数合计应大于等于房屋建筑工程设计新签合同数丶市政工程设计新签合同数二项之和！
            // Counts go through int parsing, unlike the amounts in the neighbouring rules, so a
            // fractional count skips this rule.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignContractCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["FJEngDesignCoutractCount"].ToString(), out intTmpA) &&
                               int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SZEngContractCount"].ToString(), out intTmpA))
            {
                // Example: EngDesignContractCount 7 with FJEngDesignCoutractCount 4 and
                // SZEngContractCount 4 gives 7 < 8, so the rule fails.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngDesignContractCount"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["FJEngDesignCoutractCount"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SZEngContractCount"].ToString()))
                {
                    // Reported once per call, however large the shortfall is.
                    strErrMsg = strErrMsg + "\r\n工程设计新签合同数合计应大于等于房屋建筑工程设计新签合同数丶市政工程设计新签合同数二项之和！";
                }
            }
            #endregion

            #region 前期、招标、监理、项目、造价新签合同额必须小于等于新签合同额合计！
            // Six amounts must parse: the total, OtherEngContractInvest, and five parts.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OtherEngContractInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PrseNewContractInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["BidingAgent_NewContractInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngSupervisionNewSignedContracts"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PrjManage_NewContractInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Constrost_NewContractInvest"].ToString(), out douTmpA))
            {
                // The total is tested against the sum of all five parts, with the same tolerance
                // as the other sums. Example: parts 10, 20, 5, 5 and 10 sum to 50; a total of 49.5
                // fails and 50 passes.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OtherEngContractInvest"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PrseNewContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["BidingAgent_NewContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngSupervisionNewSignedContracts"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PrjManage_NewContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Constrost_NewContractInvest"].ToString()))
                {
                    // The message states the rule from the side of the parts; the test itself is
                    // the same "total at least the sum" check.
                    strErrMsg = strErrMsg + "\r\n前期、招标、监理、项目、造价新签合同额必须小于等于新签合同额合计！";
                }
            }
            #endregion

            #region 其他工程咨询业务新签合同额合计应大于等于境外其他工程咨询业务新签合同额！
            // OtherEngContractInvest is the total for this rule as well as for the five-part rule
            // above.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OtherEngContractInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutotherEngContractInvest"].ToString(), out douTmpA))
            {
                // Example: a total of 30 against an overseas part of 30.5 fails the rule; no
                // tolerance is applied.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OtherEngContractInvest"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OutotherEngContractInvest"].ToString()))
                {
                    // Appended regardless of whether the five-part rule above also fired.
                    strErrMsg = strErrMsg + "\r\n其他工程咨询业务新签合同额合计应大于等于境外其他工程咨询业务新签合同额！";
                }
            }
            #endregion

            #region 工程总承包新签合同额合计应大于等于房屋建筑工程总承包新签合同额、市政工程总承包新签合同额丶专项设计施工一体化新签合同额三项之和！
            // NewSigningCombined is the total, tested against three parts. All four cells must
            // parse, or the rule is skipped.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Fj_EngAllNewContractInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Sz_EngNewContractInvest"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SpeDesignContractInvest"].ToString(), out douTmpA))
            {
                // Example: parts 100, 50 and 25.5 sum to 175.5. A total of 175.5 passes thanks to
                // the tolerance even if the sum comes out a hair above it; a total of 175 fails.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Fj_EngAllNewContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Sz_EngNewContractInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SpeDesignContractInvest"].ToString()))
                {
                    // A shortfall of exactly the tolerance or less is treated as equal and reports
                    // nothing.
                    strErrMsg = strErrMsg + "\r\n工程总承包新签合同额合计应大于等于房屋建筑工程总承包新签合同额、市政工程总承包新签合同额丶专项设计施工一体化新签合同额三项之和！";
                }
            }
            #endregion

            #region 工程总承包新签合同额合计应大于等于境外工程总承包新签合同额！
            // Second check on NewSigningCombined, this time against the single overseas cell
            // OverEngGeneralContracting.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OverEngGeneralContracting"].ToString(), out douTmpA))
            {
                // A strict "less than", so equal values pass.
                if (double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewSigningCombined"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OverEngGeneralContracting"].ToString()))
                {
                    // Appended independently of the three-part rule above.
                    strErrMsg = strErrMsg + "\r\n工程总承包新签合同额合计应大于等于境外工程总承包新签合同额！";
                }
            }
            #endregion

            #region 工程总承包新签合同数合计应大于等于房屋建筑工程总承包新签合同数丶市政工程总承包新签合同数二项之和！
            // Contract counts for the same area as the amounts above, parsed as int.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngNewCoutractCount"].ToString(), out intTmpA) &&
                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Fj_EngAllNewContractCount"].ToString(), out intTmpA) &&
                               int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Sz_EngNewContractCount"].ToString(), out intTmpA))
            {
                // Example: EngNewCoutractCount 3 with Fj_EngAllNewContractCount 2 and
                // Sz_EngNewContractCount 2 gives 3 < 4, so the message is added.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EngNewCoutractCount"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Fj_EngAllNewContractCount"].ToString()) +
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["Sz_EngNewContractCount"].ToString()))
                {
                    // Like every message, it is added only when all of the rule's cells parse.
                    strErrMsg = strErrMsg + "\r\n工程总承包新签合同数合计应大于等于房屋建筑工程总承包新签合同数丶市政工程总承包新签合同数二项之和！";
                }
            }
            #endregion

            #region 企业累计拥有专利应大于等于企业新增专利！
            // A cumulative count against a count for the period: PATENT must be at least
            // EnterpriseNewPatent.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PATENT"].ToString(), out intTmpA) &&
                                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EnterpriseNewPatent"].ToString(), out intTmpA))
            {
                // Example: PATENT 5 with EnterpriseNewPatent 6 fails the rule; 6 with 6 passes.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["PATENT"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EnterpriseNewPatent"].ToString()))
                {
                    // This and the similar count rules below follow the same two-cell "total at
                    // least the part" pattern.
                    strErrMsg = strErrMsg + "\r\n企业累计拥有专利应大于等于企业新增专利！";
                }
            }
            #endregion

            #region  企业累计拥有专有技术应大于等于企业新增专有技术！
            // Same shape as the patent rule, using the OWNTECH and NewProTechnologyEnterprises
            // columns.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OWNTECH"].ToString(), out intTmpA) &&
                                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewProTechnologyEnterprises"].ToString(), out intTmpA))
            {
                // Integer comparison, so counts with fractions never get this far.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OWNTECH"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["NewProTechnologyEnterprises"].ToString()))
                {
                    // Appended on its own line after any earlier messages.
                    strErrMsg = strErrMsg + "\r\n企业累计拥有专有技术应大于等于企业新增专有技术！";
                }
            }
            #endregion

            #region 企业获国家级、省部级奖应大于等于国家级！
            // RECONBARGAIN is the whole and SCALEREPORTS the part here, matching the region
            // title's wording about awards.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["RECONBARGAIN"].ToString(), out intTmpA) &&
                                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SCALEREPORTS"].ToString(), out intTmpA))
            {
                // The if has no braces; only the single append below belongs to it.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["RECONBARGAIN"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["SCALEREPORTS"].ToString()))
                    strErrMsg = strErrMsg + "\r\n企业获国家级、省部级奖应大于等于国家级！";
            }
            #endregion


            #region 参加编制国家、行业、地方技术标准应大于等于国家级！
            // TERRAREPORTS is the whole and WATERREPORTS the part for the technical-standards rule
            // named in the region title.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["TERRAREPORTS"].ToString(), out intTmpA) &&
                                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["WATERREPORTS"].ToString(), out intTmpA))
            {
                // Example: TERRAREPORTS 2 with WATERREPORTS 3 fails the rule.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["TERRAREPORTS"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["WATERREPORTS"].ToString()))
                {
                    strErrMsg = strErrMsg + "\r\n参加编制国家、行业、地方技术标准应大于等于国家级！";
                }
            }
            #endregion

            #region 参加编制国家、行业、地方标准设计应大于等于国家级！
            // OBJECTREPORTS is the whole and EARTHBARGAIN the part for the standard-design rule in
            // the region title.
            if (int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OBJECTREPORTS"].ToString(), out intTmpA) &&
                                int.TryParse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EARTHBARGAIN"].ToString(), out intTmpA))
            {
                // A braceless if, like the award rule: one append on failure.
                if (int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["OBJECTREPORTS"].ToString()) <
                  int.Parse(dsAptitudeRecord.Tables["tbSROperation"].Rows[0]["EARTHBARGAIN"].ToString()))
                    strErrMsg = strErrMsg + "\r\n参加编制国家、行业、地方标准设计应大于等于国家级！";
            }
            #endregion
            /*##############################################################################################################################*/
            /*##### 经营财务情况表中数据核实 ##############################*/
            /*##############################################################################################################################*/
            #region 经营财务情况表中数据核实
            #region 营业收入合计>=勘察收入+设计收入+咨询业务收入+工程总承包收入-工程总承包收入中的设计部分！

            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RecoIncome"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngAllInvest"].ToString(), out douTmpA))
            {

                // This is the only rule that subtracts a part. It requires TakingAllYear +
                // 0.0000001 >= RecoIncome + DesignIncome + ReniEngInvest + CONTRACTINCOME −
                // EngAllInvest. Example: 10, 50, 20 and 100 minus 30 gives 150; a TakingAllYear of
                // 149 fails and 150 passes.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["TakingAllYear"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RecoIncome"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString()) -
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngAllInvest"].ToString()))
                    strErrMsg = strErrMsg + "\r\n营业收入合计>=勘察收入+设计收入+咨询业务收入+工程总承包收入-工程总承包收入中的设计部分！";
            }
            #endregion

            #region 工程勘察收入应大于等于境外工程勘察收入！

            // RecoIncome must be at least OutRecoIncome. RecoIncome is also one of the summed
            // parts in the rule above.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RecoIncome"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutRecoIncome"].ToString(), out douTmpA))
            {
                // No tolerance; equal amounts pass.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RecoIncome"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutRecoIncome"].ToString()))
                    strErrMsg = strErrMsg + "\r\n工程勘察收入应大于等于境外工程勘察收入！";
            }
            #endregion

            #region 工程设计收入应大于等于工程总承包收入中的设计部分！
            // Pairs DesignIncome with EngAllInvest, the same cell that the rule above subtracts.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngAllInvest"].ToString(), out douTmpA))
            {
                // Example: DesignIncome 40 with EngAllInvest 45 fails the rule.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngAllInvest"].ToString()))
                    strErrMsg = strErrMsg + "\r\n工程设计收入应大于等于工程总承包收入中的设计部分！";
            }
            #endregion

            #region 工程设计收入应大于等于房屋建筑工程设计收入丶市政工程设计收入二项之和！

            // DesignIncome is the total in three finance rules: this one and the two around it.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FjEngDesignInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SzEngDesignInvest"].ToString(), out douTmpA))
            {
                // Tolerance applies because two parts are summed. Example: 12.3 and 7.7 against a
                // DesignIncome of 20 passes even if the sum comes out slightly above 20.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FjEngDesignInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SzEngDesignInvest"].ToString()))
                    strErrMsg = strErrMsg + "\r\n工程设计收入应大于等于房屋建筑工程设计收入丶市政工程设计收入二项之和！";
            }
            #endregion

            #region 工程设计收入应大于等于境外工程设计收入！
            // Third check on DesignIncome, against the single overseas cell OutDesignIncome.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutDesignIncome"].ToString(), out douTmpA))
            {
                // Plain comparison; a shortfall of any size fails the rule.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["DesignIncome"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutDesignIncome"].ToString()))
                    strErrMsg = strErrMsg + "\r\n工程设计收入应大于等于境外工程设计收入！";
            }
            #endregion

            #region 前期、招标、监理、项目、造价收入之和必须小于等于其他工程咨询业务收入！
            // Six finance cells must parse: ReniEngInvest as the total and five parts.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["PheInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["BidAgentInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngSuperInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ProjectManageInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CtnCost"].ToString(), out douTmpA))
            {
                // Example: parts 5, 5, 10, 10 and 5 sum to 35; a ReniEngInvest of 34.99 fails the
                // rule.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["PheInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["BidAgentInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["EngSuperInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ProjectManageInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CtnCost"].ToString()))
                    strErrMsg = strErrMsg + "\r\n前期、招标、监理、项目、造价收入之和必须小于等于其他工程咨询业务收入！";
            }
            #endregion

            #region 其他工程咨询业务收入应大于等于境外其他工程咨询业务收入！
            // ReniEngInvest again, this time against the single cell OutOtherEngInvest.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutOtherEngInvest"].ToString(), out douTmpA))
            {
                // Equal values pass.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ReniEngInvest"].ToString()) <
                double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutOtherEngInvest"].ToString()))
                    strErrMsg = strErrMsg + "\r\n其他工程咨询业务收入应大于等于境外其他工程咨询业务收入！";
            }
            #endregion

            #region 工程总承包收入应大于等于房屋建筑工程总承包收入 丶市政工程总承包收入丶专项设计施工一体化收入三项之和！

            // CONTRACTINCOME is the total against three parts: FJEngInvest, SzEngInvest and
            // SpeDesignInvest.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FJEngInvest"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SzEngInvest"].ToString(), out douTmpA) &&
                                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SpeDesignInvest"].ToString(), out douTmpA))
            {
                // Same tolerance pattern as the other sums. Example: parts 60, 30 and 10 against
                // 100 pass, and 99.9 fails.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FJEngInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SzEngInvest"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["SpeDesignInvest"].ToString()))
                {
                    // This is the only finance rule whose append sits inside braces; it behaves
                    // the same as the braceless ones.
                    strErrMsg = strErrMsg + "\r\n工程总承包收入应大于等于房屋建筑工程总承包收入 丶市政工程总承包收入丶专项设计施工一体化收入三项之和！";
                }
            }
            #endregion

            #region 工程总承包收入应大于等于境外工程总承包收入！
            // Second check on CONTRACTINCOME, against the single cell OutContractIncome.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutContractIncome"].ToString(), out douTmpA))
            {
                // A strict "less than" with no tolerance.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["CONTRACTINCOME"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutContractIncome"].ToString()))
                    strErrMsg = strErrMsg + "\r\n工程总承包收入应大于等于境外工程总承包收入！";
            }
            #endregion

            #region 营业外收入合计应大于等于政府补助！
            // OutOperatingIncome must be at least GovernmentSubsidies.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutOperatingIncome"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["GovernmentSubsidies"].ToString(), out douTmpA))
            {
                // Example: 3.5 against 4 fails the rule.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OutOperatingIncome"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["GovernmentSubsidies"].ToString()))
                    strErrMsg = strErrMsg + "\r\n营业外收入合计应大于等于政府补助！";
            }
            #endregion

            #region 管理费用应大于等于差旅费！
            // ManagementFees must be at least Travel.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ManagementFees"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["Travel"].ToString(), out douTmpA))
            {
                // Equal values pass.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ManagementFees"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["Travel"].ToString()))
                    strErrMsg = strErrMsg + "\r\n管理费用应大于等于差旅费！";
            }
            #endregion

            #region 净利润（损失以“-”号填列）应等于利润总额（损失以“-”号填列）减去所得税费用！
            // An equality rule; its three cells must all parse before it is tested.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RETAINEDPROFITS"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ProfitTotal"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["IncomeTax"].ToString(), out douTmpA))
            {

                // Both sides are rounded to 2 decimal places before the exact compare, so tiny
                // float differences do not matter. Example: ProfitTotal 100.10 minus IncomeTax
                // 25.03 rounds to 75.07, which matches a RETAINEDPROFITS of 75.07 or 75.071, but
                // not 75.08. Negative values are accepted by the parsing.
                if (!(Math.Round(double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["RETAINEDPROFITS"].ToString()), 2) ==
                  Math.Round(double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ProfitTotal"].ToString()) -
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["IncomeTax"].ToString()), 2)))
                    strErrMsg = strErrMsg + "\r\n净利润（损失以“-”号填列）应等于利润总额（损失以“-”号填列）减去所得税费用！";
            }
            #endregion

            #region 资产合计应大于等于流动资产丶固定资产二项之和！
            // ASSETTOTAL is the total against FLOATINGASSETS and FIXEDASSETS.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ASSETTOTAL"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FLOATINGASSETS"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FIXEDASSETS"].ToString(), out douTmpA))
            {
                // Example: parts 300.25 and 199.75 sum to 500; an ASSETTOTAL of 500 passes and 499
                // fails.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ASSETTOTAL"].ToString()) + 0.0000001 <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FLOATINGASSETS"].ToString()) +
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["FIXEDASSETS"].ToString()))
                    strErrMsg = strErrMsg + "\r\n资产合计应大于等于流动资产丶固定资产二项之和！";
            }
            #endregion

            #region 负债合计应大于等于应付职工薪酬！
            // OWESTOTAL must be at least Compensation. OWESTOTAL is reused in the equality rule
            // below.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWESTOTAL"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["Compensation"].ToString(), out douTmpA))
            {
                // Plain comparison without tolerance.
                if (double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWESTOTAL"].ToString()) <
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["Compensation"].ToString()))
                    strErrMsg = strErrMsg + "\r\n负债合计应大于等于应付职工薪酬！";
            }
            #endregion

            #region 所有者权益合计应等于资产合计减去负债合计！
            // ASSETTOTAL and OWESTOTAL, both checked above, are combined here; their own rules do
            // not affect this one.
            if (double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWNERRIGHTS"].ToString(), out douTmpA) &&
                double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ASSETTOTAL"].ToString(), out douTmpA) &&
                               double.TryParse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWESTOTAL"].ToString(), out douTmpA))
            {

                // Uses the same round-to-2 equality as the profit rule. Example: ASSETTOTAL 500
                // minus OWESTOTAL 320.5 gives 179.5, so OWNERRIGHTS must round to 179.5.
                if (!(Math.Round(double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWNERRIGHTS"].ToString()), 2) ==
                  Math.Round(double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["ASSETTOTAL"].ToString()) -
                  double.Parse(dsAptitudeRecord.Tables["tbSRFinance"].Rows[0]["OWESTOTAL"].ToString()), 2)))
                    strErrMsg = strErrMsg + "\r\n所有者权益合计应等于资产合计减去负债合计！";
            }
            #endregion
            #endregion
            #endregion
            #endregion
            // Any rule that fired has made the string non-empty, because every append starts with
            // "\r\n".
            if (strErrMsg == "")
            {
                // No rule fired. Rules skipped because a cell failed to parse also count as
                // passing.
                return true;
            }
            else
            {
                // At least one rule fired; strErrMsg holds every message, one per line, in the
                // order the rules were checked.
                return false;
            }
        }
    }

}
