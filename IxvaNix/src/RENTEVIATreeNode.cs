/*
 * Tree node that carries a DataRowView, its index in the bound list, and node and parent
 * identifier values, so a tree view can map a selected node back to a list position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace IxvaNix
{
    class RENTEVIATreeNode : TreeNode, IECATreeDataItem
    {
        /// <summary>
        /// A default node has empty text, no bound row and Position -1, which the tree view treats
        /// as not tied to any list entry.
        /// </summary>
        public RENTEVIATreeNode() : this(string.Empty, null, -1) { }

        public RENTEVIATreeNode(string text, DataRowView dataItem, int position) : base(text) 
        {
            this.DataBoundItem = dataItem;
            this.Position = position;
        }

        public DataRowView DataBoundItem { get; private set; }
        public int Position { get; private set; }

        public string NodeValue { get; set; }
        public string PNodeValue { get; set; }
        public string Row_Guid { get; set; }

        /// <summary>
        /// When isDeleteDataBoundItem is true and a row is bound, deletes that row before detaching
        /// the node; otherwise only the node is removed.
        /// </summary>
        public void Remove(bool isDeleteDataBoundItem)
        {
            if (this.DataBoundItem != null)
            {
                if (isDeleteDataBoundItem)
                {
                    DataRowView drv = DataBoundItem;
                    if (drv == null)
                        throw new Exception("不支持的数据绑定项类型："+DataBoundItem.GetType().ToString());
                    drv.Row.Delete();
                }
            }
            this.Remove();
        }

        /// <summary>
        /// The clone shares the same DataRowView, copies identifiers and image indexes, and gets no
        /// child nodes.
        /// </summary>
        public override object Clone()
        {
            RENTEVIATreeNode node = new RENTEVIATreeNode(this.Text, this.DataBoundItem, this.Position)
            {
                Row_Guid = this.Row_Guid,
                NodeValue = this.NodeValue,
                PNodeValue = this.PNodeValue
            };
            node.ImageIndex = this.ImageIndex;
            node.SelectedImageIndex = this.SelectedImageIndex;

            return node;
        }

        /// <summary>
        /// Expands this node and then each collapsed ancestor, stopping at the first ancestor that
        /// is already expanded.
        /// </summary>
        public void Expand()
        {
            expand(this);
        }

        private void expand(TreeNode node)
        {
            node.Expand();
            if (node.Parent != null)
            {
                if (!node.Parent.IsExpanded)
                    expand(node.Parent);
            }
        }

    }
}
