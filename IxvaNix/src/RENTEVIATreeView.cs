/*
 * Tree view that builds a hierarchy from a bound list of DataRowViews. Rows whose parent field
 * equals '-1' become roots, and each row's children are the rows whose parent field equals its
 * node field. Setting DataSource, or changing BindingContext once a source is set, fetches a
 * CurrencyManager for the source and rebuilds. The rows are first copied into a three-column table
 * used for filtering, and a node's Position is its row's index in that copy. Selecting a bound
 * node moves the CurrencyManager to that position, and AfterBuildTree fires after each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;



namespace IxvaNix
{
    class RENTEVIATreeView : TreeView ,IECADataControl
    {
        EventHandler onAfterBuildTree;
        public event EventHandler AfterBuildTree
        {
            add
            {
                onAfterBuildTree += value;
            }
            remove
            {
                onAfterBuildTree -= value;
            }
        }

        protected virtual void OnAfterBuildTree(EventArgs e)
        {
            if (onAfterBuildTree != null)
                onAfterBuildTree(this, e);
        }
        public string DisplayMember { get; set; }
        public string NodeFieldName { get; set; }
        public string PNodeFieldName { get; set; }

        /// <summary>
        /// Returns the children of the selected node, or the root collection when nothing is
        /// selected.
        /// </summary>
        public TreeNodeCollection CurrNodes {
            get{
                return SelectedNode == null ? this.Nodes : SelectedNode.Nodes; 
            } 
        }
        public TreeNode CurrNode {
            get {
                return SelectedNode;
            }
        }

        private DataTable _dtblDataSource;
        /// <summary>
        /// Lazily builds string columns for DisplayMember, NodeFieldName and PNodeFieldName from
        /// every list item in list order. It rebuilds whenever the copy is null or has no rows, so
        /// an empty list is read again on each access. It throws when DataSource is null.
        /// </summary>
        private DataTable dtblDataSource
        {
            get
            {
                if (DataSource == null)
                    throw new Exception("The DataSource cannot be empty!");

                if (_dtblDataSource == null || _dtblDataSource.Rows.Count == 0)
                {
                    _dtblDataSource = new DataTable();
                    _dtblDataSource.Columns.Add(DisplayMember);
                    _dtblDataSource.Columns.Add(NodeFieldName);
                    _dtblDataSource.Columns.Add(PNodeFieldName);

                    // Without a currency manager the copy stays empty, and the tree gets no nodes.
                    if (currencyManager != null && currencyManager.List != null)
                    {
                        foreach (var drv in currencyManager.List)
                        {
                            string displayValue = ((DataRowView)drv)[DisplayMember].ToString();
                            string nodeValue = ((DataRowView)drv)[NodeFieldName].ToString();
                            string pNodeValue = ((DataRowView)drv)[PNodeFieldName].ToString();
                            _dtblDataSource.Rows.Add(new object[] { displayValue, nodeValue, pNodeValue });
                        }
                    }
                }

                return _dtblDataSource;
            }
        }

        object dataSource;
        [AttributeProvider(typeof(IListSource))]
        [Category("Data")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("Indicates the source of data for the control.")]
        public object DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                // Null clears the source and the nodes without raising AfterBuildTree.
                if (value == null)
                {
                    dataSource = null;
                    this.Nodes.Clear();
                    return;
                }
                // DataTable and DataSet implement IListSource and DataView implements
                // IBindingList, so they are accepted; other types throw.
                if (!(value is IListSource || value is IBindingList))
                {
                    throw new ArgumentException("DataSource must support IListSource or IBindingList!");
                }
                dataSource = value;
                // Dropping the cached copy makes the next build read the new source.
                _dtblDataSource = null;

                // Selecting a node later moves this manager's Position so other bound controls
                // follow.
                // Without a binding context yet, the tree is built once one is assigned.
                if (this.BindingContext == null)
                    return;
                currencyManager = this.BindingContext[value] as CurrencyManager;

                this.BuildTree();
            }
        }

        private CurrencyManager currencyManager;

        public RENTEVIATreeView() : this("", "") { }
        public RENTEVIATreeView(string nodeFieldName, string pNodeFieldName)
        {
            NodeFieldName = nodeFieldName; ;
            PNodeFieldName = pNodeFieldName;
        }


        private void BuildTree()
        {
            this.Nodes.Clear();
            // Repainting is suspended while nodes are added recursively.
            this.BeginUpdate();

            // Columns added by name in the copy are strings, so the parent value is compared as
            // the quoted text '-1'.
            string filter = PNodeFieldName + " = '-1'";

            AddNodesByFilter(filter, this.Nodes);

            this.EndUpdate();
            OnAfterBuildTree(new EventArgs());
        }

        /// <summary>
        /// The node's Name is the display text, and both NodeValue and Row_Guid take the node field
        /// value.
        /// </summary>
        public RENTEVIATreeNode AddNode(TreeNodeCollection currNodes, DataRowView dataItem, string displayValue, string nodeGuid, string pNodeGuid, int position)
        {
            RENTEVIATreeNode node = new RENTEVIATreeNode(displayValue, dataItem, position)
            {
                Name = displayValue,
                NodeValue = nodeGuid,
                PNodeValue = pNodeGuid,
                Row_Guid = nodeGuid,
            };

            currNodes.Add(node);

            return node;
        }

        /// <summary>
        /// Selects the rows that match the filter, adds a node for each, and recurses with that
        /// node's value as the next parent filter. For example, a row whose node value is A leads
        /// to the filter PNodeFieldName = 'A', whose matches fill that node's Nodes.
        /// </summary>
        private void AddNodesByFilter(string filter, TreeNodeCollection currNodes)
        {
            DataRow[] rows = dtblDataSource.Select(filter);

            foreach (DataRow row in rows)
            {
                string displayValue = row[DisplayMember].ToString();
                string nodeGuid = row[NodeFieldName].ToString();
                string pNodeGuid = row[PNodeFieldName].ToString();

                // The row's index in the copy equals its index in currencyManager.List, because
                // the copy was filled in list order.
                int pos = dtblDataSource.Rows.IndexOf(row);
                var drv = currencyManager.List[pos] as DataRowView;
                RENTEVIATreeNode node = this.AddNode(currNodes, drv, displayValue, nodeGuid, pNodeGuid, pos);

                AddNodesByFilter(PNodeFieldName + " = '" + node.NodeValue + "'", node.Nodes);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            RENTEVIATreeNode node = e.Node as RENTEVIATreeNode;
            // Only bound nodes (Position > -1) move the manager, and only when the position
            // differs.
            if (node != null && node.Position > -1 && currencyManager.Position != node.Position)
            {
                currencyManager.Position = node.Position;
            }

            base.OnAfterSelect(e);
        }

        /// <summary>
        /// After the base raises the event, fetches a manager from the new context and rebuilds;
        /// this is the path that builds the tree when DataSource was set before any context
        /// existed.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            if (dataSource != null && this.BindingContext != null)
            {
                _dtblDataSource = null;
                currencyManager = this.BindingContext[dataSource] as CurrencyManager;
                this.BuildTree();
            }
        }

    }
}
