namespace Neo.forms.application.orgchart
{
    partial class OrgChartForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.diagramViewToolStrip1 = new ILOG.Diagrammer.Windows.Forms.DiagramViewToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExpandAllToolbar = new System.Windows.Forms.ToolStripButton();
            this.btnCollapseAllToolbar = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSimpleView = new System.Windows.Forms.ToolStripButton();
            this.btnAddRootNode = new System.Windows.Forms.ToolStripButton();
            this.diagramView1 = new ILOG.Diagrammer.Windows.Forms.DiagramView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnShowEmployee = new System.Windows.Forms.ToolStripMenuItem();
            this.btnShowJob = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddSibling = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAtachEmployee = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDetachEmployee = new System.Windows.Forms.ToolStripMenuItem();
            this.btnReplaceEmployee = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateRoot = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramPrintPreviewDialog1 = new ILOG.Diagrammer.Windows.Forms.DiagramPrintPreviewDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.overview1 = new ILOG.Diagrammer.Windows.Forms.Overview();
            this.diagramViewToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagramView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overview1)).BeginInit();
            this.SuspendLayout();
            // 
            // diagramViewToolStrip1
            // 
            this.diagramViewToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.btnFind,
            this.tbSearch,
            this.toolStripSeparator2,
            this.btnExpandAllToolbar,
            this.btnCollapseAllToolbar,
            this.btnRefresh,
            this.toolStripSeparator5,
            this.btnPrint,
            this.btnExport,
            this.toolStripSeparator7,
            this.btnSimpleView,
            this.btnAddRootNode});
            this.diagramViewToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.diagramViewToolStrip1.Name = "diagramViewToolStrip1";
            this.diagramViewToolStrip1.Size = new System.Drawing.Size(1002, 25);
            this.diagramViewToolStrip1.TabIndex = 0;
            this.diagramViewToolStrip1.Text = "diagramViewToolStrip1";
            this.diagramViewToolStrip1.View = this.diagramView1;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFind
            // 
            this.btnFind.Image = global::Neo.Properties.Resources._16_FIND;
            this.btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(59, 22);
            this.btnFind.Text = "Buscar";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSearch.Margin = new System.Windows.Forms.Padding(1);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(150, 23);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExpandAllToolbar
            // 
            this.btnExpandAllToolbar.Image = global::Neo.Properties.Resources._16_EXPAND;
            this.btnExpandAllToolbar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExpandAllToolbar.Name = "btnExpandAllToolbar";
            this.btnExpandAllToolbar.Size = new System.Drawing.Size(126, 22);
            this.btnExpandAllToolbar.Text = "btnExpandAllToolbar";
            this.btnExpandAllToolbar.Click += new System.EventHandler(this.btnExpandAllToolbar_Click);
            // 
            // btnCollapseAllToolbar
            // 
            this.btnCollapseAllToolbar.Image = global::Neo.Properties.Resources._16_COLLAPSE;
            this.btnCollapseAllToolbar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollapseAllToolbar.Name = "btnCollapseAllToolbar";
            this.btnCollapseAllToolbar.Size = new System.Drawing.Size(130, 22);
            this.btnCollapseAllToolbar.Text = "btnCollapseAllToolbar";
            this.btnCollapseAllToolbar.Click += new System.EventHandler(this.btnCollapseAllToolbar_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Neo.Properties.Resources._16_REFRESH;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(81, 22);
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = global::Neo.Properties.Resources._16_PRINTER2;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 22);
            this.btnPrint.Text = "toolStripButton1";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExport
            // 
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExport.Image = global::Neo.Properties.Resources._16_EXPORT_TOIMAGE;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(23, 22);
            this.btnExport.Text = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSimpleView
            // 
            this.btnSimpleView.Image = global::Neo.Properties.Resources._16_FOLDER;
            this.btnSimpleView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSimpleView.Name = "btnSimpleView";
            this.btnSimpleView.Size = new System.Drawing.Size(95, 22);
            this.btnSimpleView.Text = "btnSimpleView";
            this.btnSimpleView.Click += new System.EventHandler(this.btnSimpleView_Click);
            // 
            // btnAddRootNode
            // 
            this.btnAddRootNode.Image = global::Neo.Properties.Resources._16_ADD1;
            this.btnAddRootNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddRootNode.Name = "btnAddRootNode";
            this.btnAddRootNode.Size = new System.Drawing.Size(110, 22);
            this.btnAddRootNode.Text = "btnAddRootNode";
            this.btnAddRootNode.Click += new System.EventHandler(this.btnCreateRoot_Click);
            // 
            // diagramView1
            // 
            this.diagramView1.BackColor = System.Drawing.Color.White;
            this.diagramView1.ContextMenuStrip = this.contextMenuStrip1;
            this.diagramView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramView1.Location = new System.Drawing.Point(0, 25);
            this.diagramView1.Name = "diagramView1";
            this.diagramView1.SelectionStyle.ForeColor = System.Drawing.Color.Red;
            this.diagramView1.Size = new System.Drawing.Size(1002, 589);
            this.diagramView1.TabIndex = 1;
            this.diagramView1.Click += new System.EventHandler(this.diagramView1_Click);
            this.diagramView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.diagramView1_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnShowEmployee,
            this.btnShowJob,
            this.toolStripSeparator3,
            this.btnAddChild,
            this.btnAddSibling,
            this.toolStripSeparator4,
            this.btnExpandAll,
            this.btnCollapseAll,
            this.toolStripSeparator6,
            this.btnAtachEmployee,
            this.btnDetachEmployee,
            this.btnReplaceEmployee,
            this.btnDelete,
            this.btnCreateRoot});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(186, 264);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // btnShowEmployee
            // 
            this.btnShowEmployee.Image = global::Neo.Properties.Resources._16_USER_GREEN;
            this.btnShowEmployee.Name = "btnShowEmployee";
            this.btnShowEmployee.Size = new System.Drawing.Size(185, 22);
            this.btnShowEmployee.Tag = "btnShowEmployee";
            this.btnShowEmployee.Text = "btnShowEmployee";
            this.btnShowEmployee.Click += new System.EventHandler(this.btnShowEmployee_Click);
            // 
            // btnShowJob
            // 
            this.btnShowJob.Image = global::Neo.Properties.Resources._16_FOLDER;
            this.btnShowJob.Name = "btnShowJob";
            this.btnShowJob.Size = new System.Drawing.Size(185, 22);
            this.btnShowJob.Tag = "btnShowJob";
            this.btnShowJob.Text = "btnShowJob";
            this.btnShowJob.Click += new System.EventHandler(this.btnShowJob_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
            // 
            // btnAddChild
            // 
            this.btnAddChild.Image = global::Neo.Properties.Resources._16_ADDCHILD;
            this.btnAddChild.Name = "btnAddChild";
            this.btnAddChild.Size = new System.Drawing.Size(185, 22);
            this.btnAddChild.Tag = "btnAddChild";
            this.btnAddChild.Text = "btnAddChild";
            this.btnAddChild.Click += new System.EventHandler(this.btnAddChild_Click);
            // 
            // btnAddSibling
            // 
            this.btnAddSibling.Image = global::Neo.Properties.Resources._16_ADDSIBLING;
            this.btnAddSibling.Name = "btnAddSibling";
            this.btnAddSibling.Size = new System.Drawing.Size(185, 22);
            this.btnAddSibling.Tag = "btnAddSibling";
            this.btnAddSibling.Text = "btnAddSibling";
            this.btnAddSibling.Click += new System.EventHandler(this.btnAddSibling_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(182, 6);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Image = global::Neo.Properties.Resources._16_EXPAND;
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(185, 22);
            this.btnExpandAll.Tag = "btnExpandAll";
            this.btnExpandAll.Text = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Image = global::Neo.Properties.Resources._16_COLLAPSE;
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(185, 22);
            this.btnCollapseAll.Tag = "btnCollapseAll";
            this.btnCollapseAll.Text = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(182, 6);
            // 
            // btnAtachEmployee
            // 
            this.btnAtachEmployee.Image = global::Neo.Properties.Resources._16_USER_GREEN_ADD;
            this.btnAtachEmployee.Name = "btnAtachEmployee";
            this.btnAtachEmployee.Size = new System.Drawing.Size(185, 22);
            this.btnAtachEmployee.Text = "btnAtachEmployee";
            this.btnAtachEmployee.Click += new System.EventHandler(this.btnAtachEmployee_Click);
            // 
            // btnDetachEmployee
            // 
            this.btnDetachEmployee.Image = global::Neo.Properties.Resources._16_USER_GREEN_DELETE;
            this.btnDetachEmployee.Name = "btnDetachEmployee";
            this.btnDetachEmployee.Size = new System.Drawing.Size(185, 22);
            this.btnDetachEmployee.Tag = "btnDetachEmployee";
            this.btnDetachEmployee.Text = "btnDetachEmployee";
            this.btnDetachEmployee.Click += new System.EventHandler(this.btnDetachEmployee_Click);
            // 
            // btnReplaceEmployee
            // 
            this.btnReplaceEmployee.Image = global::Neo.Properties.Resources._16_GROUP;
            this.btnReplaceEmployee.Name = "btnReplaceEmployee";
            this.btnReplaceEmployee.Size = new System.Drawing.Size(185, 22);
            this.btnReplaceEmployee.Text = "btnReplaceEmployee";
            this.btnReplaceEmployee.Click += new System.EventHandler(this.btnReplaceEmployee_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::Neo.Properties.Resources._16_DELETE;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(185, 22);
            this.btnDelete.Text = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCreateRoot
            // 
            this.btnCreateRoot.Image = global::Neo.Properties.Resources._16_FOLDER_ADD;
            this.btnCreateRoot.Name = "btnCreateRoot";
            this.btnCreateRoot.Size = new System.Drawing.Size(185, 22);
            this.btnCreateRoot.Text = "btnCreateRoot";
            this.btnCreateRoot.Click += new System.EventHandler(this.btnCreateRoot_Click);
            // 
            // diagramPrintPreviewDialog1
            // 
            this.diagramPrintPreviewDialog1.ClientSize = new System.Drawing.Size(670, 316);
            this.diagramPrintPreviewDialog1.Name = "DiagramPrintPreviewDialog";
            this.diagramPrintPreviewDialog1.Text = "Print Preview";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // overview1
            // 
            this.overview1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.overview1.ControlView = this.diagramView1;
            this.overview1.Location = new System.Drawing.Point(810, 26);
            this.overview1.Name = "overview1";
            this.overview1.Size = new System.Drawing.Size(191, 156);
            this.overview1.TabIndex = 2;
            // 
            // OrgChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1002, 614);
            this.Controls.Add(this.overview1);
            this.Controls.Add(this.diagramView1);
            this.Controls.Add(this.diagramViewToolStrip1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OrgChartForm";
            this.ShowInTaskbar = false;
            this.Text = "Form2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OrgChartForm_FormClosing);
            this.diagramViewToolStrip1.ResumeLayout(false);
            this.diagramViewToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagramView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overview1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ILOG.Diagrammer.Windows.Forms.DiagramViewToolStrip diagramViewToolStrip1;
        private ILOG.Diagrammer.Windows.Forms.DiagramView diagramView1;
        private ILOG.Diagrammer.Windows.Forms.DiagramPrintPreviewDialog diagramPrintPreviewDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btnShowEmployee;
        private System.Windows.Forms.ToolStripMenuItem btnShowJob;
        private System.Windows.Forms.ToolStripTextBox tbSearch;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem btnAddChild;
        private System.Windows.Forms.ToolStripMenuItem btnAddSibling;
        private ILOG.Diagrammer.Windows.Forms.Overview overview1;
        private System.Windows.Forms.ToolStripMenuItem btnExpandAll;
        private System.Windows.Forms.ToolStripMenuItem btnCollapseAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnExpandAllToolbar;
        private System.Windows.Forms.ToolStripButton btnCollapseAllToolbar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem btnDetachEmployee;
        private System.Windows.Forms.ToolStripMenuItem btnAtachEmployee;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem btnReplaceEmployee;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.ToolStripMenuItem btnCreateRoot;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnSimpleView;
        private System.Windows.Forms.ToolStripButton btnAddRootNode;
    }
}
