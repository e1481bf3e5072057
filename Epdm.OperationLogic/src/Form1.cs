/*
 * Hosts a USB key ActiveX control on a form so callers can read the key's serial number; the
 * constructor runs InitializeComponent, which creates and restores the control, so it must finish
 * before ReadKeyValue uses it.
 */
using System;

namespace Epdm.OperationLogic
{
    public class Form1 : System.Windows.Forms.Form
    {
        private AxCoUsbkeypLib.AxCoUsbkeyp axCoUsbkeyp1;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 返回硬件加密狗的ID
        /// </summary>
        public string ReadKeyValue(out string strErrMsg)
        {
            strErrMsg = "";
            try
            {
                return this.axCoUsbkeyp1.GetSerail();
            }
            catch (Exception e)
            {
                // Any exception from the control is reported as a missing driver, with an empty
                // serial, rather than thrown.
                strErrMsg = "身份锁没有驱动！";
                return "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axCoUsbkeyp1 = new AxCoUsbkeypLib.AxCoUsbkeyp();
            ((System.ComponentModel.ISupportInitialize)(this.axCoUsbkeyp1)).BeginInit();
            this.SuspendLayout();
            // 
            // axCoUsbkeyp1
            // 
            this.axCoUsbkeyp1.Enabled = true;
            this.axCoUsbkeyp1.Location = new System.Drawing.Point(100, 92);
            this.axCoUsbkeyp1.Name = "axCoUsbkeyp1";
            this.axCoUsbkeyp1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCoUsbkeyp1.OcxState")));
            this.axCoUsbkeyp1.Size = new System.Drawing.Size(100, 50);
            this.axCoUsbkeyp1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.axCoUsbkeyp1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axCoUsbkeyp1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
