/*
 * Loads the specialty dictionary DataSet from the report web service on first use and exposes its
 * first three tables by position.
 */
using System;
using System.Data;

namespace IxvaNix
{
    static class SysDic
    {
        static DataSet _dstDic;
        public static DataSet dstDic
        {
            get
            {
                // Fetches again when nothing is cached or the cached set has no tables, so an
                // empty result is retried on the next access.
                if (_dstDic == null || _dstDic.Tables.Count == 0)
                {
                    string strErrorMsg = string.Empty;
                    try
                    {
                        _dstDic = WebService.wsReportService.GetSpecDic(ref strErrorMsg);

                        if (strErrorMsg != "")
                            throw new Exception(strErrorMsg);

                        // Renaming happens only when the first table has rows, and it also renames
                        // index 1, so the set must then hold at least two tables.
                        if (_dstDic != null && _dstDic.Tables.Count > 0 && _dstDic.Tables[0].Rows.Count > 0)
                        {
                            _dstDic.Tables[0].TableName = "specList";
                            _dstDic.Tables[1].TableName = "subPrjList";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is carried over; the original exception type and stack
                        // trace are not kept.
                        throw new Exception(ex.Message);
                    }
                }

                return _dstDic;
            }
        }



        /// <summary>
        /// Each of these dictionary properties goes through dstDic, so any of them can trigger the
        /// service call.
        /// </summary>
        public static DataTable dtblSpecDic
        {
            get { return dstDic.Tables[0]; }
        }

        public static DataTable dtblSubPrjDic
        {
            get { return dstDic.Tables[1]; }
        }

        public static DataTable dtblCensorStageDic
        {
            get { return dstDic.Tables[2]; }
        }
    }
}
