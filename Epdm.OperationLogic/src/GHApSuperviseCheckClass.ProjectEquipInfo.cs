/*
 * Loads project and equipment rows into a caller-supplied DataSet for a selection check. Project
 * rows are joined with their type, design phase and contract details and ordered newest-created
 * first. Access databases get a parenthesized version of the same join. Both tables then get an
 * IsSelected column.
 */
using System.Data;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    public partial class GHApSuperviseCheckClass
    {
        private void ReadApSuperviseCheckProjectEquipInfoDataSet(BelralinDataAdapter da, ref DataSet ds)
        {
            // The inner join drops projects without a tbOpInfoDetail row and repeats a project
            // once per matching detail row. BEDate holds the same constant on every row.
            string strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From tbOp tbOp  left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum  order by tbOp.CrDate desc";

            string strSql_tbEquipInfo = @"select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";

            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access only accepts multiple joins when each one is nested in parentheses, so
                // this query nests them while keeping the same columns and ordering.
                strSql = @" select tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate  From ((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)  order by tbOp.CrDate desc";
            }

            // One adapter's SelectCommand is reused, so each fill must finish before its text is
            // replaced.
            da.SelectCommand.CommandText = strSql;
            this.m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = strSql_tbEquipInfo;
            this.m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            // IsSelected is added after filling, so existing rows start with DBNull rather than
            // false.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
        }
    }
}
