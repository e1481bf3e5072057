/*
 * Provides a WinForms base window that, on load, collects every nested IECAControl, adjusts
 * background colors depending on EIAppInfo.UnderEI, and binds CurrentRow into those controls. When
 * the form closes with OK, closing is first cancelled if any control's ValidateIsNull returns
 * true. Once the form has closed, each control writes its values back into the same CurrentRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 扩展的基础窗口，作为所有业务窗口的父类
    /// </summary>
    public class BaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Filled in OnLoad and then iterated by both closing handlers, so those handlers depend on
        /// OnLoad having run first.
        /// </summary>
        private List<IECAControl> EcaControls { get; set; }

        /// <summary>
        /// The single row shared by binding on load and write-back on an OK close; binding is
        /// skipped when it is null.
        /// </summary>
        protected DataRow CurrentRow { get; set; }

        public BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the row is
        /// stored.
        /// </summary>
        public BaseForm(DataRow currentRow)
            : this()
        {
            this.CurrentRow = currentRow;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.EcaControls = this.getEcaControls(this, null);

            if (EIAppInfo.UnderEI)
            {
                this.BackColor = Color.White;
                this.setControlsBackColor(this, Color.White);
            }
            else
            {
                this.BackColor = Color.MintCream;
            }

            // Forms named SearchProject or PrjList skip the button-enabling call.
            if (!this.Name.Equals("SearchProject") && !this.Name.Equals("PrjList"))
            {
                ECAUtility.SetFormButtonEnabled(this, "");
            }

            if (this.CurrentRow != null)
            {
                foreach (var control in this.EcaControls)
                {
                    control.BindData(this.CurrentRow);
                }
            }

            // base.OnLoad runs last, so Load event handlers in derived forms see controls that are
            // already bound.
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                foreach (var control in this.EcaControls)
                {
                    control.WriteBackData(this.CurrentRow);
                }
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// 检查数据合法性
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK result is validated; the first control that returns true cancels the
            // close, and the remaining controls are not checked.
            if (this.DialogResult == DialogResult.OK)
            {
                foreach (var control in this.EcaControls)
                {
                    if (control.ValidateIsNull())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            base.OnFormClosing(e);
        }

        private void setControlsBackColor(Control p, Color color)
        {
            foreach (Control ctl in p.Controls)
            {
                // Children are recursed into before their own type check; Panels and GroupBoxes
                // become transparent so the form's color shows through, and TreeViews take the
                // given color.
                if (ctl.HasChildren) this.setControlsBackColor(ctl, color);

                if (ctl is Panel || ctl is GroupBox)
                {
                    ctl.BackColor = Color.Transparent;
                    ctl.BackgroundImage = null;
                }

                if (ctl is TreeView)
                {
                    ctl.BackColor = color;
                }
            }
        }


        private List<IECAControl> getEcaControls(Control p, List<IECAControl> results)
        {
            results = results ?? new List<IECAControl>();
            foreach (Control ctl in p.Controls)
            {
                // The same results list is passed down the recursion, so a nested IECAControl is
                // added before any IECAControl container that holds it.
                if (ctl.HasChildren) this.getEcaControls(ctl, results);
                if (ctl is IECAControl)
                {
                    results.Add(ctl as IECAControl);
                }
            }

            return results;
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
