/*
 * Combines a TreeView under a toolbar into a browse panel that shows one root node and re-raises
 * tree and toolbar activity as its own public events. Construction runs in a required order:
 * InitializeComponent creates the buttons, InitializeLabels fetches localized strings from a
 * resource assembly, and LoadI18N copies them onto the buttons. Toolbar items are reached by their
 * Name strings, both in the click dispatcher and in the visibility properties, so those names must
 * stay in step with InitializeComponent. Node icons come from an ImageList that callers fill
 * through SetImageList or AddImage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization; // hecho para la internacionalización de la aplicación
using System.Resources;     // gestión de textos i18n

namespace ZalnoTra
{
    public class NeoTreeView : UserControl
    {
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized texts cached by InitializeLabels and applied by LoadI18N; each one is null if
        /// its resource key is missing.
        /// </summary>
        private string NeoTreeView_btn_btnExcelExport_Text;
        private string NeoTreeView_btn_btnExcelExport_ToolTipText;
        private string NeoTreeView_btn_btnRefresh_Text;
        private string NeoTreeView_btn_btnRefresh_ToolTipText;
        private string NeoTreeView_btn_btnExpand_Text;
        private string NeoTreeView_btn_btnExpand_ToolTipText;
        private string NeoTreeView_btn_btnCollapse_Text;
        private string NeoTreeView_btn_btnCollapse_ToolTipText;

        private System.ComponentModel.IContainer components;
        private NeoHeaderStrip toolBar;
        private ImageList imageList;
        private TreeView treeView;
        private ToolStripButton btnRefresh;
        private ToolStripButton btnExcelExport;
        private ToolStripButton btnFind;
        private ToolStripLabel lblHeader;

        /// <summary>
        /// Except for nodeExpand, each event passes on the sender of the inner TreeView or toolbar
        /// event. nodeExpand passes the expanded node as its sender instead.
        /// </summary>
        public event TreeViewEventHandler nodeSelected;
        public event EventHandler nodeExpand;
        public event TreeNodeMouseClickEventHandler nodeDoubleClick;
        public event TreeNodeMouseClickEventHandler nodeClick;
        public event EventHandler refreshClick;
        public event EventHandler findClick;

        public NeoTreeView()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }
        private void InitializeLabels()
        {
            // Assembly.Load throws if no assembly named labels can be found, and then the
            // constructor fails.
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

            if (rm != null)
            {
                NeoTreeView_btn_btnExcelExport_Text = rm.GetString("NeoTreeView_btn_btnExcelExport_Text");
                NeoTreeView_btn_btnExcelExport_ToolTipText = rm.GetString("NeoTreeView_btn_btnExcelExport_ToolTipText");
                NeoTreeView_btn_btnRefresh_Text = rm.GetString("NeoTreeView_btn_btnRefresh_Text");
                NeoTreeView_btn_btnRefresh_ToolTipText = rm.GetString("NeoTreeView_btn_btnRefresh_ToolTipText");
                NeoTreeView_btn_btnExpand_Text = rm.GetString("NeoTreeView_btn_btnExpand_Text");
                NeoTreeView_btn_btnExpand_ToolTipText = rm.GetString("NeoTreeView_btn_btnExpand_ToolTipText");
                NeoTreeView_btn_btnCollapse_Text = rm.GetString("NeoTreeView_btn_btnCollapse_Text");
                NeoTreeView_btn_btnCollapse_ToolTipText = rm.GetString("NeoTreeView_btn_btnCollapse_ToolTipText");
            }
        }

        private void LoadI18N()
        {
            // Only the export and refresh buttons get localized text here; btnFind keeps its
            // designer text.
            btnExcelExport.Text = NeoTreeView_btn_btnExcelExport_Text;
            btnExcelExport.ToolTipText = NeoTreeView_btn_btnExcelExport_ToolTipText;
            btnRefresh.Text = NeoTreeView_btn_btnRefresh_Text;
            btnRefresh.ToolTipText = NeoTreeView_btn_btnRefresh_ToolTipText;          
        }

        #region Private events

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.nodeDoubleClick != null)
                this.nodeDoubleClick(sender, e);
        }
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            treeView.SelectedNode = e.Node;

            if (this.nodeSelected != null)
                this.nodeSelected(sender, e);
        }
        private void TreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (this.nodeExpand != null)
                this.nodeExpand(e.Node, e);
        }
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.nodeClick != null)
                this.nodeClick(sender, e);
        }
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the clicked item's Name, so only btnRefresh and btnFind raise an
            // event. Other items, such as the export button and the header label, trigger nothing
            // here. The sender passed on is the toolbar.
            switch (e.ClickedItem.Name)
            {
                case ("btnRefresh"):
                    if (this.refreshClick != null)
                        this.refreshClick(sender, e);
                    break;
                // The find button works as a toggle: its Checked state flips before findClick
                // fires, so handlers read the new state through ButtonFindChecked.
                case ("btnFind"):
                    ((ToolStripButton)e.ClickedItem).Checked = !((ToolStripButton)e.ClickedItem).Checked;

                    if (this.findClick != null)
                        this.findClick(sender, e);
                    break;
            }
        }
        #endregion

        #region Public methods
        public void SetImageList(Color transparentColor, params Image[] images)
        {
            // Appends to any images already present rather than replacing them. Because the tree's
            // ImageIndex and SelectedImageIndex are both 0, the first image added becomes the
            // default icon for every node.
            imageList.Images.AddRange(images);
            imageList.TransparentColor = transparentColor;
        }
        public void AddImage(Image image)
        {
            imageList.Images.Add(image);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Treats the tree as having a single root: the getter returns the first root, or null when
        /// the tree is empty.
        /// </summary>
        public TreeNode Structure
        {
            get
            {
                    if (treeView.Nodes.Count == 0)
                    return null;
                else
                    return treeView.Nodes[0];
            }
            set
            {
                // Setting a node replaces every existing root with it, and null just empties the
                // tree. Either way the selection is cleared.
                if (value != null)
                {
                    treeView.Nodes.Clear();
                    treeView.Nodes.AddRange(new TreeNode[] { value });

                    treeView.SelectedNode = null;
                }
                else
                {
                    treeView.Nodes.Clear();
                    treeView.SelectedNode = null;
                }
            }
        }

        public TreeNode SelectedNode
        {
            get { return treeView.SelectedNode; }
            set { treeView.SelectedNode = value; }
        }

        public bool ButtonRefreshVisible
        {
            // These lookups use the Name set in InitializeComponent. The string indexer returns
            // null for an unknown key, so renaming an item makes these accessors throw.
            get { return toolBar.Items["btnRefresh"].Visible; }
            set { toolBar.Items["btnRefresh"].Visible = value; }
        }
        public bool ButtonExcelExportVisible
        {
            get { return toolBar.Items["btnExcelExport"].Visible; }
            set { toolBar.Items["btnExcelExport"].Visible = value; }
        }
        public bool ButtonFindVisible
        {
            get { return toolBar.Items["btnFind"].Visible; }
            set { toolBar.Items["btnFind"].Visible = value; }
        }
        public bool ButtonFindChecked
        {
            // The cast relies on btnFind staying a ToolStripButton, the type that carries Checked.
            get { return ((ToolStripButton)toolBar.Items["btnFind"]).Checked; }
            set { ((ToolStripButton)toolBar.Items["btnFind"]).Checked = value; }
        }
        public bool HeaderLabelVisible
        {
            get { return toolBar.Items["lblHeader"].Visible; }
            set { toolBar.Items["lblHeader"].Visible = value; }
        }
        public string HeaderLabel
        {
            get { return toolBar.Items["lblHeader"].Text; }
            set { toolBar.Items["lblHeader"].Text = value; }
        }
        public bool ToolBarVisible
        {
            get { return toolBar.Visible; }
            set { toolBar.Visible = value; }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new ImageList(this.components);
            this.treeView = new TreeView();
            this.toolBar = new NeoHeaderStrip();
            this.btnExcelExport = new ToolStripButton();
            this.btnFind = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.lblHeader = new ToolStripLabel();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = BorderStyle.None;
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new Point(0, 22);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new Size(297, 417);
            this.treeView.TabIndex = 8;
            this.treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.AfterExpand += new TreeViewEventHandler(this.TreeView_AfterExpand);
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Font = new Font("Tahoma", 8.25F);
            this.toolBar.ForeColor = Color.Black;
            this.toolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolBar.HeaderStyle = AreaHeaderStyle.Small;
            this.toolBar.Items.AddRange(new ToolStripItem[] {
                this.btnExcelExport,
                this.btnFind,
                this.btnRefresh,
                this.lblHeader});
            this.toolBar.Location = new Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new Size(297, 22);
            this.toolBar.Stretch = true;
            this.toolBar.TabIndex = 3;
            this.toolBar.Text = "neoHeaderStrip2";
            this.toolBar.ItemClicked += new ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.Alignment = ToolStripItemAlignment.Right;
            this.btnExcelExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnExcelExport.Image = ZalnoTra.Properties.Resources._16_EXCEL;
            this.btnExcelExport.ImageTransparentColor = Color.Magenta;
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new Size(23, 19);
            this.btnExcelExport.Text = "toolStripButton1";
            // 
            // btnFind
            // 
            this.btnFind.Alignment = ToolStripItemAlignment.Right;
            this.btnFind.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFind.Image = ZalnoTra.Properties.Resources._16_MAGNIFIER;
            this.btnFind.ImageTransparentColor = Color.White;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(23, 19);
            this.btnFind.Text = "btnFind";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Alignment = ToolStripItemAlignment.Right;
            this.btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ZalnoTra.Properties.Resources._16_REFRESH;
            this.btnRefresh.ImageTransparentColor = Color.White;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(23, 19);
            this.btnRefresh.Text = "btnRefresh";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Overflow = ToolStripItemOverflow.Never;
            this.lblHeader.Size = new Size(77, 19);
            this.lblHeader.Text = "Estructura";
            // 
            // NeoTreeView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.toolBar);
            this.Name = "NeoTreeView";
            this.Size = new Size(297, 439);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
