/*
 * Lets the user pick a project, either from the local history table in the list view or by a
 * keyword search on the report web service, and confirm it. Picking a history row, picking from
 * the search dialog and double-clicking all set the shared dataRow and call SetPrjInfo, and each
 * marks the project as NeedConfirm. Confirming fills the Project singleton from the row and the
 * phase combo, saves the row to the history XML as the last project, fetches the project state,
 * and opens BuildCatalog in the main panel. OnLoad must run before confirming, because it looks up
 * the toolbar button used at the end.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ConfirmState = IxvaNix.ECAEnums.ConfirmState;
using RENTEVIAUtility.Commen;
using IxvaNix.Properties;

namespace IxvaNix
{
	/// <summary>
	/// 项目信息窗体
	/// </summary>
	internal partial class SearchProject : BaseForm
	{
		public SearchProject()
		{
			InitializeComponent();
		}

		#region 字段
		/// <summary>
		/// Toolbar button from the main form, looked up in OnLoad; confirming passes it to AddForm
		/// and changes its image.
		/// </summary>
		ToolStripButton tsb;

		#endregion

		#region 私有方法



		/// <summary>
		/// 控件赋值
		/// </summary>
		/// <param name="dr">赋值用的Datarow对象</param>
		private void SetPrjInfo(DataRow dr)
		{
			// Each IECAControl in the info group is emptied and then bound to the row; labels and
			// the button are skipped.
			foreach (Control ct in gpPrjInfo.Controls)
			{
				if (ct is IECAControl)
				{
					ct.Text = string.Empty;
					(ct as IECAControl).BindData(dr);
				}
			}
		}
		#endregion

		#region 事件

		#region 代码自定义
		/// <summary>
		/// Row of the project currently shown; every selection path sets it and btnEnterPrj_Click
		/// reads it, and it stays null until something is chosen.
		/// </summary>
		DataRow dataRow;
		#endregion

		#region VS生成
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// SelectedValue is the dicCode and Text is the dicName; confirming stores both.
			this.cbCensorPhase.DataSource = SysDic.dtblCensorStageDic;
			this.cbCensorPhase.DisplayMember = "dicName";
			this.cbCensorPhase.ValueMember = "dicCode";
			
			//上次打开的工程窗体  编辑
			tsb = (ToolStripButton)UpToolMainForm.toolStrip.Items["tsbBuildCatalog"];

			// Reopens the history row flagged as last project; confirming leaves exactly one row
			// with the flag.
			DataRow[] drs = ECAUtility.dtblHistoryPrj.Select("isLastPrj = 1");
			if (drs.Length > 0)
			{
				dataRow = drs[0];

				this.SetPrjInfo(dataRow);
			}


			//实现重新检索项目
			if (string.IsNullOrEmpty(Project.Instance.CurrPrjDesc.strPrjID))
			{
				// Without a current project the state is UnConfirm; a project still set from
				// before goes from UnConfirm to NeedConfirm below, so it must be confirmed again.
				Project.Instance.PrjConfirmState = ConfirmState.UnConfirm;
			}
			//实现打开的项目状态变为需要确认
			if (!string.IsNullOrEmpty(Project.Instance.CurrPrjDesc.strPrjID) && Project.Instance.PrjConfirmState == ConfirmState.UnConfirm)
			{
				Project.Instance.PrjConfirmState = ConfirmState.NeedConfirm;
			}

			lvHistroyPrj.ListViewItemSorter = new ListViewColumnSorter();
			lvHistroyPrj.ColumnClick += new ColumnClickEventHandler(ListViewHelper.ListView_ColumnClick);

			// Attached only after the data source and the last project's values are set, so those
			// assignments do not mark the project as needing confirmation.
			this.cbCensorPhase.SelectedValueChanged += new EventHandler(cbCensorPhase_SelectedValueChanged);

			DataView dv = new DataView(ECAUtility.dtblHistoryPrj);
			// Most recently accessed first, with ties broken by the last-project flag and then ID.
			dv.Sort = "LastAccessTime desc,isLastPrj desc,ID";
			lvHistroyPrj.DataSource = dv;
		}

		/// <summary>
		/// 列表检索
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSearchPrj_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(Project.Instance.CurrUnit.strDesignCode))
			{
				ECAUtility.ShowInfo("请先设置您的设计号！", this);
				return;
			}
			if (string.IsNullOrEmpty(txtQueryKeyWord.Text))
			{
				ECAUtility.ShowInfo("请输入查询项目关键字！", this);
				txtQueryKeyWord.Focus();
				return;
			}
			var designCode = Project.Instance.CurrUnit.strDesignCode;
			var prjKeyWord = txtQueryKeyWord.Text;
			string msg = string.Empty;
			string errMsg = string.Empty;
			DataTable dtbl = null;
			try
			{
				using (new ProgressBarHelper("正在检索数据，请稍候..."))
				{
					// A failed call, including one that returns no DataSet, lands in the catch,
					// which adds any errMsg the service set.
					dtbl = WebService.wsReportService.GetPrjInfoByKey(designCode, prjKeyWord, out errMsg).Tables[0];
				}

				if (dtbl == null || dtbl.Rows.Count == 0)
				{
					ECAUtility.ShowInfo("未查询到符合条件的项目信息！", this);
					return;
				}
			}
			catch (Exception err)
			{
				ECAUtility.ShowInfo("出错！原因如下：\r\n" + err.Message + "\r\n" + errMsg, this);
				return;
			}

			// The chosen row belongs to the dialog's table rather than the history table, which
			// decides the copy step when confirming.
			PrjList CurrPrjList = new PrjList(dtbl);

			if (CurrPrjList.ShowDialog() == DialogResult.OK)
			{
				Project.Instance.PrjConfirmState = ConfirmState.NeedConfirm;
				dataRow = CurrPrjList.dr;

				this.SetPrjInfo(dataRow);
			}
		}

		/// <summary>
		/// 项目确认
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnterPrj_Click(object sender, EventArgs e)
		{
			Project.Instance.Reset();
			Project.Instance.CurrPrjDesc.strPrjID = dataRow == null ? string.Empty : dataRow["prjid"].ToString();
			Project.Instance.CurrPrjDesc.strPrjGuid = Project.Instance.CurrPrjDesc.strPrjID;
			Project.Instance.CurrPrjDesc.strCensorPhaseID = cbCensorPhase.SelectedValue.ToString();
			Project.Instance.CurrPrjDesc.strCensorPhase = cbCensorPhase.Text;
			Project.Instance.CurrPrjDesc.strPrjName = txtPrjName.Text;

			// This check only warns; confirming goes on.
			if (string.IsNullOrEmpty(Project.Instance.CurrUnit.strDesignCode))
			{
				ECAUtility.ShowInfo("请先设置您的设计号！", this);
			}
			if (string.IsNullOrEmpty(Project.Instance.CurrPrjDesc.strPrjID))
			{
				ECAUtility.ShowInfo("请您先选择要上报的项目！", this);
				return;
			}

			if (string.IsNullOrEmpty(cbCensorPhase.Text))
			{
				ECAUtility.ShowInfo("请您选择本次上报项目的审查阶段！", this);
				return;
			}

			// dataRow is not null here because an empty project id returned above; the filter
			// compares prjid with the raw value.
			DataRow[] drs = ECAUtility.dtblHistoryPrj.Select("prjid = " + dataRow["prjID"].ToString());
			// A row from the search is copied as strings into a new history row; a row taken from
			// the history list is used as is.
			if (dataRow.Table != ECAUtility.dtblHistoryPrj)
			{
				//判断是否已经添加至最近打开记录
				// A project already in the history is deleted here, when it is confirmed, so the
				// fresh server row is added instead of keeping the old copy.
				if (drs.Length > 0)
				{
					drs[0].Delete();
				}
				//替换掉影响上报项目的字段
				DataRow newdr = ECAUtility.dtblHistoryPrj.NewRow();
				foreach (DataColumn dc in dataRow.Table.Columns)
				{
					// Every column of the source table must also exist in the history table, or
					// the indexer throws.
					newdr[dc.ColumnName] = dataRow[dc].ToString();
				}
				ECAUtility.dtblHistoryPrj.Rows.Add(newdr);
				dataRow = newdr;
				ECAUtility.dtblHistoryPrj.AcceptChanges();
			}

			// Clearing the flag on all rows first keeps a single last project, and the new access
			// time moves it to the top of the list.
			foreach (DataRow dr in ECAUtility.dtblHistoryPrj.Rows)
			{
				dr["isLastPrj"] = 0;
			}
			dataRow["isLastPrj"] = 1;
			dataRow["LastAccessTime"] = DateTime.Now;
			dataRow["CensorPhase"] = cbCensorPhase.Text;

			// Changes are accepted before writing, so the old copy deleted above is dropped from
			// the saved file.
			ECAUtility.dtblHistoryPrj.AcceptChanges();
			ECAUtility.dtblHistoryPrj.WriteXml(AppInfo.strPrjInfoPath, XmlWriteMode.WriteSchema);
		    UpToolMainForm.Bottomlabel.Text = "项目名称："+ Project.Instance.CurrPrjDesc.strPrjName +"\r\n审查阶段："+ Project.Instance.CurrPrjDesc.strCensorPhase ;

		    string errMsg;
			DataSet ds;
			try
			{
				errMsg = string.Empty;
				ds = WebService.wsReportService.GetPrjState(Project.Instance.CurrPrjDesc.strPrjID, Project.Instance.CurrPrjDesc.strCensorPhaseID,
					Project.Instance.CurrUnit.strDesignCode, out errMsg);
				// A non-empty errMsg stops here, before the catalog opens, so the state is not set
				// to Confirmed; an exception or an empty result gives state "0".
				if (errMsg != "")
				{
					ECAUtility.ShowError("获取项目状态失败！原因：\r\n" + errMsg, this);
					return;
				}
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					Project.Instance.CurrPrjDesc.strPrjState = ds.Tables[0].Rows[0]["PrjState"].ToString();
				}
				else
				{
					Project.Instance.CurrPrjDesc.strPrjState = "0";
				}
			}
			catch
			{
				Project.Instance.CurrPrjDesc.strPrjState = "0";
			}

			//跳转至报告编辑窗体
            Form frm = new BuildCatalog();
            // Confirmed is set only after the catalog form has been added.
            UpToolMainForm.AddForm(UpToolMainForm.panel, frm, tsb);
            tsb.Image = Resources.BuildCatalog;
            Project.Instance.PrjConfirmState = ConfirmState.Confirmed;

        }
		#endregion

		#region 零星控件事件
		private void cbCensorPhase_SelectedValueChanged(object sender, EventArgs e)
		{
			Project.Instance.PrjConfirmState = ConfirmState.NeedConfirm;
		}

		private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
			{
				Project.Instance.PrjConfirmState = ConfirmState.NeedConfirm;
				dataRow = (e.Item as ECAListViewItem).DataBoundItem.Row;
				this.SetPrjInfo(dataRow);
			}
		}

		private void SearchProject_Resize(object sender, EventArgs e)
		{
			foreach (ColumnHeader col in lvHistroyPrj.Columns)
			{
				// With a list 344 wide and 2 columns, each column gets (344 - 20) / 2 = 162.
				col.Width = (lvHistroyPrj.Width - 20) / lvHistroyPrj.Columns.Count;
			}
		}
		private void lvHistroyPrj_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && lvHistroyPrj.SelectedItems.Count > 0)
			{
				var selectItem = lvHistroyPrj.SelectedItems[0] as ECAListViewItem;
				dataRow = selectItem.DataBoundItem.Row;
				// Passes null sender and arguments, which btnEnterPrj_Click does not read.
				btnEnterPrj_Click(null, null);
			}
		}
		#endregion

		#endregion
	}
}
