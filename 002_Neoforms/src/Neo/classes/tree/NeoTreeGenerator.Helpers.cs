/*
 * Helpers for building the Infragistics tree. They attach qualification and administration-item
 * nodes under parent nodes whose Tag holds the parent ID, and advance a progress bar while
 * qualification nodes are created. They also restyle "-WC" tagged descendants of a node and
 * compare employee records by surname. Both node loaders recurse, so nested items end up at their
 * proper depth.
 */
using System;
using System.Data;
using integradbaccess;
using System.Windows.Forms;
using integradbaccess.Domain;
using NeoUtils;
using Infragistics.Win.UltraWinTree;

namespace Neo.classes.tree
{
    internal partial class NeoTreeGenerator
    {
        /// <summary>
        /// For each node, parses its Tag as an integer and adds a checkbox child for every
        /// _qualificationsList item whose Parent ID matches it. It recurses into that node's
        /// children only when at least one child was added. A Tag that is not a plain integer makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private void LoadQualifications(TreeNodesCollection nodos)
        { 
            foreach (UltraTreeNode treeNode in nodos)
            {
                // Levels 0 to 3 start expanded; deeper nodes keep their default collapsed state.
                if (treeNode.Level < 4)
                    treeNode.Expanded = true;

                int id = Convert.ToInt32(treeNode.Tag.ToString());

                bool execLoadQualifications = false;

                foreach (Gen_AdministrationItem emp in _qualificationsList)
                {
                    if (emp.Parent != null && emp.Parent.ID == id)
                    {
                        UltraTreeNode child = new UltraTreeNode();
                        child.Text = emp.Name;
                        child.Tag = emp.ID.ToString();

                        child.LeftImages.Add(Neo.Properties.Resources._16_TOOLS);
                        child.Override.NodeStyle = NodeStyle.CheckBox;
                        child.CheckedState = CheckState.Unchecked;

                        treeNode.Nodes.Add(child);


                        _nodesAdded++;
                        // The bar advances 0.1 once per _stepNodesProgreesBar added nodes; with a
                        // step of 50, adding 100 nodes raises it by 0.2.
                        if (_stepNodesProgreesBar == this._nodesAdded)
                        {
                            this._nodesAdded = 0;
                            _progreesBarCurrentValue += 0.1;
                            Program.SetProgressBarValue(_progreesBarCurrentValue);
                        }

                        execLoadQualifications = true;
                    }
                }

                if (execLoadQualifications)
                {
                    // Check for child nodes
                    this.LoadQualifications(treeNode.Nodes);
                }
            }
        }

        #region ManageCenters

        /// <summary>
        /// Visits every descendant, not just direct children. It also descends beneath matched
        /// "-WC" nodes, which become bold and collapsed, and get checkboxes only while the center
        /// node is checked.
        /// </summary>
        private void FormatOtherCenterNodes(UltraTreeNode node, Boolean centerNodeChecked)
        {
            foreach (UltraTreeNode treeNode in node.Nodes)
            {
                if (treeNode.Tag.ToString().EndsWith("-WC"))
                {
                    treeNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

                    if (centerNodeChecked)
                        treeNode.Override.NodeStyle = NodeStyle.CheckBox;
                    else
                        treeNode.Override.NodeStyle = NodeStyle.Default;

                    treeNode.Expanded = false;
                }
                FormatOtherCenterNodes(treeNode, centerNodeChecked);
            }
        }
        #endregion

        #region Sort Employees

        private static int CompareEmployeeInOutByEmployeeSurname(Orh_Emp_EmployeeInOut x,
                                                       Orh_Emp_EmployeeInOut y)
        {
            // string.CompareTo uses the current culture, so the surname order follows culture
            // rules rather than ordinal order.
            return x.Employee.Surname.CompareTo(y.Employee.Surname);
        }
        #endregion

        #region Administration

        /// <summary>Node kinds written after the ID in a Tag; I is an administration item.</summary>
        private enum NodeType { I }

        private void LoadAdmItemsRecursive(UltraTreeNode node, DataTable table)
        {
            node.Override.NodeSpacingBefore = 2;
            // A Tag such as "12-I" yields 12; the part after the dash is dropped.
            int id = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
            string filter = "fk_AdmParentID = " + id;
            
            // The filter is set on the table's shared DefaultView, so ToTable must copy the
            // matching rows before the recursive call overwrites the filter.
            table.DefaultView.RowFilter = filter;
            
            DataTable childTable = table.DefaultView.ToTable();
            if(childTable != null)
            {
                foreach (DataRow row in childTable.Rows)
                {
                    UltraTreeNode childNode = new UltraTreeNode();

                    string pk_AdmId = row["pk_AdmID"].ToString();

                    childNode.Text = row["AdmName"].ToString();
                    // Tag and Key share the "id-I" form that the ID parsing at the top of this
                    // method reads back.
                    childNode.Tag = pk_AdmId + "-" + NodeType.I.ToString();
                    childNode.Key = pk_AdmId + "-" + NodeType.I.ToString();
                    childNode.Override.NodeStyle = NodeStyle.CheckBox;
                    childNode.Expanded = true;

                    node.Nodes.Add(childNode);
                    this.LoadAdmItemsRecursive(childNode, table);
                }
            }
        }
        #endregion

        #region products

        public struct ProductNodeInfo
        {
            /// <summary>
            /// Nullable, so a node can carry no status at all.
            /// </summary>
            public Orh_Rec_FlexRetProduct.ProductStatus? ProductStatus { get; set; }

            public Boolean IsRoot { get; set; }

            public int ProductID { get; set; }
        }
        #endregion
    }
}
