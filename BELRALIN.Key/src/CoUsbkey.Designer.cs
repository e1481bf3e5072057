namespace BELRALIN.Key
{
    partial class CoUsbkey
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoUsbkey));
            this.axCoUsbkeyp1 = new AxCoUsbkeypLib.AxCoUsbkeyp();
            ((System.ComponentModel.ISupportInitialize)(this.axCoUsbkeyp1)).BeginInit();
            this.SuspendLayout();
            // 
            // axCoUsbkeyp1
            // 
            this.axCoUsbkeyp1.Enabled = true;
            this.axCoUsbkeyp1.Location = new System.Drawing.Point(82, 64);
            this.axCoUsbkeyp1.Name = "axCoUsbkeyp1";
            this.axCoUsbkeyp1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCoUsbkeyp1.OcxState")));
            this.axCoUsbkeyp1.Size = new System.Drawing.Size(100, 50);
            this.axCoUsbkeyp1.TabIndex = 0;
            // 
            // CoUsbkey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.axCoUsbkeyp1);
            this.Name = "CoUsbkey";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axCoUsbkeyp1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxCoUsbkeypLib.AxCoUsbkeyp axCoUsbkeyp1;
    }
}
