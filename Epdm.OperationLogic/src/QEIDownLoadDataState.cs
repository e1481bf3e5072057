/*
 * Carries the paging position, result, data and error text of one download step between the code
 * that runs the step and the code that shows its progress. It also lets a background thread append
 * status text to a RichTextBox on the form's thread.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.Remoting;
using System;

namespace Epdm.OperationLogic 
{
    #region QEIDownLoadDataState
    [System.Serializable]
    public class QEIDownLoadDataState
    {
        /// <summary>
        /// 当前页号
        /// </summary>
        public int PageIndex = 0;
        /// <summary>
        /// 记录集总数
        /// </summary>
        public int RecordSetCount = 0;
        /// <summary>
        /// 记录集总页数
        /// </summary>
        public int PageCount = 0;
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize = 0;
        public bool IsEnd = false;

        public bool Result = false;
        public System.Data.DataSet ds = null;
        public string ErrMsg = "";
        public string ServerIP = "";
        public string Tag = "";
        public string PrjNum = "";
        public bool IsInternet = true;
        public string SoftProvinceNum = "";
        public string PrjName2=""; //用于下载数据时显示项目名称
        public RichTextBox UpdateRichTextBox = null;
        public QEIDownLoadDataState()
        { 
        }
        /// <summary>
        /// Does nothing when no text box is attached.
        /// </summary>
        public void SetDUpdateText(string strText)
        {
            if (UpdateRichTextBox == null)
                return;
            // When called off the UI thread, the method re-invokes itself through the form's
            // Invoke, which blocks until the form's thread has appended the text. On that thread
            // the second call takes the else branch.
            if (UpdateRichTextBox.FindForm().InvokeRequired)
            {
                UpdateRichTextBox.FindForm().Invoke(new CommonFunction.SetUpdateTextCallback(SetDUpdateText), strText);
            }
            else
                UpdateRichTextBox.AppendText(strText);
        }
    }
    #endregion
}
