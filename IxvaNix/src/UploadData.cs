/*
 * Shows the current project's drawings and its catalog-type-1 materials in two tabs. Labels count
 * how many are already submitted, and a button marks everything submitted through a web-service
 * call. The constructor binds both lists, turns submitted items into green 已提交 items, and records
 * each column's width as a share of its list's width. On resize only the visible tab's list gets
 * new column widths; the hidden one is flagged and recalculated when its tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxvaNix
{
    internal partial class UploadData : BaseForm
    {
        #region 数据加载

        /// <summary>
        /// Column width divided by list width, for every header of both lists; filled once in the
        /// constructor.
        /// </summary>
        private Dictionary<ColumnHeader, decimal> dicColumnRate = new Dictionary<ColumnHeader, decimal>();
        /// <summary>
        /// True once a list's columns have been fitted to its current width; reset by every resize.
        /// </summary>
        private Dictionary<ListView, bool> dicIsResized = new Dictionary<ListView, bool>();

        public UploadData()
        {
            InitializeComponent();
            listView1.DataSource = Project.Instance.CurrPrjData.GetUploadDataTable(false);
            // Only material rows with CatalogType 1 are shown, the same filter button1_Click uses
            // when marking rows submitted.
            DataView dvImageReport = new DataView(Project.Instance.CurrPrjData.dtblMaterial, "CatalogType = 1", "", DataViewRowState.CurrentRows);
            listView2.DataSource = dvImageReport;
            foreach (ListViewItem item in listView1.Items)
            {
                // Only items whose raw value is "1" are changed; other items keep the raw text in
                // that column and are not counted.
                if (item.SubItems["isSubmit"].Text == "1")
                {
                    string state = item.SubItems["isSubmit"].Text;
                    item.SubItems["isSubmit"].Text = state == "1" ? "已提交" : "未提交";
                    item.BackColor = Color.LightGreen;
                    SubmitCount1++;
                }
            }
            foreach (ListViewItem item in listView2.Items)
            {
                if (item.SubItems["isSubmit"].Text == "1")
                {
                    string state = item.SubItems["isSubmit"].Text;
                    item.SubItems["isSubmit"].Text = state == "1" ? "已提交" : "未提交";
                    item.BackColor = Color.LightGreen;
                    SubmitCount2++;
                }
            }
            Setlb();
            // Ratios are recorded from the designer widths, and each list enters dicIsResized only
            // afterwards, which the resize guard relies on.
            RecordColumnRate(listView1);
            dicIsResized.Add(listView1, false);
            RecordColumnRate(listView2);
            dicIsResized.Add(listView2, false);
        }

        /// <summary>
        /// 记录列表初始的宽度信息
        /// </summary>
        /// <param name="lv"></param>
        private void RecordColumnRate(ListView lv)
        {
            foreach (ColumnHeader header in lv.Columns)
            {
                // With the designer sizes, SpecName is 68 wide in a list 815 wide, which gives
                // about 0.0834.
                decimal rate = decimal.Parse(header.Width.ToString()) / decimal.Parse(lv.Width.ToString());
                // Add throws on a repeated header, so each list may be recorded only once.
                dicColumnRate.Add(header, rate);
            }
        }

        /// <summary>
        /// 重新计算各列表列的宽度
        /// </summary>
        /// <param name="lv"></param>
        private void RecalculateColumnWidth(ListView lv)
        {
            dicIsResized[lv] = true;
            decimal tmpColumnWidth;
            foreach (ColumnHeader header in lv.Columns)
            {
                // Multiplies the list width by the stored ratio and rounds to whole pixels with
                // decimal.Round's default banker's rounding. For example, a list widened to 1000
                // gives SpecName 1000 × 0.0834 ≈ 83.
                tmpColumnWidth = decimal.Round(decimal.Parse(lv.Width.ToString()) * dicColumnRate[header], 0);
                header.Width = int.Parse(tmpColumnWidth.ToString());
            }
        }

        #region 图纸资料绑定

        /// <summary>
        /// Counts the items in the list view, not the rows of the underlying table.
        /// </summary>
        private int DrawingsCount1
        {
            get { return listView1.Items.Count; }
        }

        private int DrawingsCount2
        {
            get { return listView2.Items.Count; }
        }

        /// <summary>
        /// Rebuilds listView1 from the given rows, numbering from 1, recounting SubmitCount1 and
        /// advancing a progress bar one step per row; with no rows the bar becomes a marquee.
        /// </summary>
        private void SetDrawingInfoListView(DataRow[] drs)
        {
            int AutoSerialNum = 0;
            SubmitCount1 = 0;

            using (ProgressBarHelper prg = new ProgressBarHelper(drs.Length, "正在加载数据，请稍候..."))
            {
                // Repainting is suspended until EndUpdate, which runs inside the using, so the
                // progress window closes only after the list is filled.
                listView1.BeginUpdate();
                listView1.Items.Clear();
                foreach (DataRow dr in drs)
                {
                    AutoSerialNum++;
                    ECAListViewItem item = new ECAListViewItem();
                    item.Text = AutoSerialNum.ToString();
                    // Sub-items are added by position, so their order must match the column order
                    // set in the designer.
                    item.SubItems.Add(dr["SpecName"].ToString());
                    item.SubItems.Add(dr["SubPrjName"].ToString());
                    item.SubItems.Add(dr["SpecManager"].ToString());
                    item.SubItems.Add(dr["SJR"].ToString());
                    item.SubItems.Add(dr["FileName"].ToString());
                    item.SubItems.Add(dr["FileCode"].ToString());
                    item.SubItems.Add(dr["isSubmit"].ToString() == "1" ? "已提交" : "未提交");
                    if (dr["isSubmit"].ToString() == "1")
                    {
                        item.BackColor = Color.LightGreen;
                        SubmitCount1++;
                    }
                    this.listView1.Items.Add(item);
                    prg.Next();
                }
                this.listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Same as SetDrawingInfoListView, for listView2 with its three text columns and
        /// SubmitCount2.
        /// </summary>
        private void SetOtherDataListView(DataRow[] drs)
        {
            int AutoSerialNum = 0;
            SubmitCount2 = 0;

            using (ProgressBarHelper prg = new ProgressBarHelper(drs.Length, "正在加载数据，请稍候..."))
            {
                listView2.BeginUpdate();
                listView2.Items.Clear();
                foreach (DataRow dr in drs)
                {
                    AutoSerialNum++;
                    ListViewItem item = new ListViewItem();
                    item.Text = AutoSerialNum.ToString();
                    item.SubItems.Add(dr["CatalogName"].ToString());
                    item.SubItems.Add(dr["FileVirtualPath"].ToString());
                    item.SubItems.Add(dr["isSubmit"].ToString() == "1" ? "已提交" : "未提交");
                    if (dr["isSubmit"].ToString() == "1")
                    {
                        item.BackColor = Color.LightGreen;
                        SubmitCount2++;
                    }
                    this.listView2.Items.Add(item);
                    prg.Next();
                }
                this.listView2.EndUpdate();
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// 提交送审
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // The counts are set to the full item counts because a successful submission marks
            // every item.
            SubmitCount1 = listView1.Items.Count;
            SubmitCount2 = listView2.Items.Count;
            foreach (DataRow dr in Project.Instance.CurrPrjData.dtblDrawing.Rows)
            {
                // Rows are marked locally first, so a failure can undo them with RejectChanges and
                // a success can commit them with AcceptChanges.
                dr["isSubmit"] = 1;
            }

            foreach (DataRow dr in Project.Instance.CurrPrjData.dtblMaterial.Select("catalogType = 1"))
            {
                dr["isSubmit"] = 1;
            }

            string result = string.Empty;
            // An empty result string means success; any other text is shown as the error.
            WebService.wsReportService.SetUpFileState(Project.Instance.CurrPrjDesc.strPrjID, Project.Instance.CurrPrjDesc.strCensorPhaseID, Project.Instance.CurrUnit.strDesignCode, ref result);
            {
                if (result != "")
                {
                    ECAUtility.ShowError(result, this);
                    // RejectChanges reverts every pending change in these tables, not only the
                    // isSubmit edits.
                    Project.Instance.CurrPrjData.dtblDrawing.RejectChanges();
                    Project.Instance.CurrPrjData.dtblMaterial.RejectChanges();
                }
                else
                {
                    Project.Instance.CurrPrjData.dtblDrawing.AcceptChanges();
                    Project.Instance.CurrPrjData.dtblMaterial.AcceptChanges();
                    this.UpdateItemBackColorMethod(listView1);
                    this.UpdateItemBackColorMethod(listView2);
                    Setlb();
                }
            }
        }

        private void UpdateItemBackColorMethod(ListView lv)
        {
            foreach (ListViewItem item in lv.Items)
            {
                item.BackColor = Color.LightGreen;
                item.SubItems["isSubmit"].Text = "已提交";
            }
        }
        /// <summary>
        /// Number of items shown as submitted in each list; set in the constructor, the two list
        /// builders and button1_Click.
        /// </summary>
        int SubmitCount1 = 0, SubmitCount2 = 0;
        private void Setlb()
        {
            label1.Text = "当前共" + DrawingsCount1 + "份图纸，已提交：" + SubmitCount1 + "，未提交：" + (DrawingsCount1 - SubmitCount1) + "。";
            label2.Text = "当前共" + DrawingsCount2 + "份材料，已提交：" + SubmitCount2 + "，未提交：" + (DrawingsCount2 - SubmitCount2) + "。";
            label1.Update();
            label2.Update();
            // label1 sizes itself to its text, so the button is moved to sit 10 pixels to its
            // right. For example, a label at X 12 with width 300 puts the button at 322.
            button1.Location = new Point(label1.Location.X + label1.Width + 10, button1.Location.Y);
        }
        /// <summary>
        /// 当窗口大小发生变化的时候列表排版的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UploadData_Resize(object sender, EventArgs e)
        {
            // The form's own layout (font scaling) can resize it while it is being built, before
            // the column ratios are recorded; there is nothing to recalculate yet.
            if (dicIsResized.Count == 0) return;
            // The keys are copied to an array first, so the dictionary is not written while its
            // key collection is being enumerated.
            ListView[] lvs = new ListView[dicIsResized.Keys.Count];
            dicIsResized.Keys.CopyTo(lvs, 0);
            foreach (ListView lv in lvs)
            {
                dicIsResized[lv] = false;
            }
            ListView tmpListView;
            // Only the visible tab's list is recalculated now; the other stays flagged false until
            // tabControl1_SelectedIndexChanged reaches it.
            foreach (Control cl in tabControl1.SelectedTab.Controls)
            {
                if (cl is ListView)
                {
                    tmpListView = cl as ListView;
                    this.RecalculateColumnWidth(tmpListView);
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabCtrl = sender as TabControl;
            if (tabCtrl == null) return;
            ListView tmpListView;
            foreach (Control cl in tabCtrl.SelectedTab.Controls)
            {
                if (cl is ListView)
                {
                    tmpListView = cl as ListView;
                    // Skips a list already fitted since the last resize.
                    if (!dicIsResized[tmpListView])
                    {
                        this.RecalculateColumnWidth(tmpListView);
                    }
                }
            }
        }
    }
}
