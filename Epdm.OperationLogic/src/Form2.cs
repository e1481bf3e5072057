/*
 * Shows a small progress window while an export delegate runs on a background thread with the
 * given output file name. Loading the form starts a 200 ms timer and the thread, and each tick
 * advances the bar. The window closes itself once the TagList of the UserInfo from CreateInstance
 * has no "IsExport" entry or holds "1" there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 导出文件：Form2 runs it on a background thread with the output file name.
	/// </summary>
	public delegate void ExportFileDelegate(string strFileName);

	/// <summary>
	/// Form2 的摘要说明。
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;
		UserInfo m_UserInfo = null;
		ExportFileDelegate m_ExportFileDelegate = null;
		string m_strOutFileName = "";
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Form2(ExportFileDelegate tempExportFileDelegate, string strFileName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			m_UserInfo = UserInfo.CreateInstance();
			m_ExportFileDelegate = tempExportFileDelegate;
			m_strOutFileName = strFileName;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// With the default Maximum of 100 the bar goes 0, 10, …, 90, then 100, then back to 0,
			// so one sweep takes 11 ticks, about 2.2 s. It loops and does not reflect real
			// progress.
			if (this.progressBar1.Value == this.progressBar1.Maximum)
				this.progressBar1.Value = 0;
			else if ((this.progressBar1.Value + 10) < this.progressBar1.Maximum)
				this.progressBar1.Value = this.progressBar1.Value + 10;
			else
				this.progressBar1.Value = this.progressBar1.Maximum;

			if (m_UserInfo.TagList.ContainsKey("IsExport") == false || m_UserInfo.TagList["IsExport"] == "1")
			{
				timer1.Stop();
				timer1.Enabled = false;
				this.progressBar1.Value = this.progressBar1.Maximum;
				Close();
				this.Dispose();
			}
		}

		private void Form2_Load(object sender, System.EventArgs e)
		{
			this.BringToFront();
			timer1.Enabled = true;
			timer1.Start();
			System.Threading.Thread docExportThread = new System.Threading.Thread(ExportFile);
			// A background thread does not keep the process alive. The delegate runs off the UI
			// thread, so it must not touch this form's controls directly.
			docExportThread.IsBackground = true;
			docExportThread.Start();
		}
		void ExportFile()
		{
			if (m_ExportFileDelegate != null)
				m_ExportFileDelegate.Invoke(m_strOutFileName);
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(342, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// timer1
			// 
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Form2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(373, 52);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导出进度";
			this.Load += new System.EventHandler(this.Form2_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
