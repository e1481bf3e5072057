/*
 * Reads the serial number from the key through the ActiveX control that InitializeComponent places
 * on this form, so the form must be constructed before GetKeyNum is called.
 */
using System;
using System.Windows.Forms;

namespace BELRALIN.Key
{
    public partial class CoUsbkey : Form
    {
        public CoUsbkey()
        {
            InitializeComponent();

        }

        //返回锁序列号
        public string GetKeyNum(out string strMsg)
        {
            // Stays empty on failure, so callers get "" plus a message in strMsg.
            string strReadString = string.Empty;
            strMsg = "";
            try
            {
                // The inner catch takes every exception from GetSerail, so the outer catch only
                // sees one raised inside that handler.
                try
                {
                    strReadString = axCoUsbkeyp1.GetSerail();
                    return strReadString;
                }
                //未插入大名的锁设备!
                catch (Exception)
                {
                    strMsg = "未插入大名的锁设备!";
                    return strReadString;
                }
            }
            catch (Exception)
            {
                strMsg = "未找到大名的锁驱动!";
                return strReadString;
            }
        }
    }
}
