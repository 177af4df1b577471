/*
 * A Windows Forms user control that lays out a two-pane explorer. The left tab control has a tree
 * page and a filter page, a splitter sits between the panes, the right tab control has a fixed
 * list tab holding a grid, and a hidden search panel is docked at the bottom. Notifications from
 * the child controls are raised again as this control's own public events, often with the node or
 * row as sender, so a host form can react without reaching into the children. Tab captions and the
 * save dialog title are read from a resource assembly during construction, after the designer
 * layout exists. Hosts can add, rename, select and close extra right-hand tabs by key, but the
 * list tab cannot be closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabControl;
using ZalnoTra.Properties;
using NeoUtils;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.IO;
using Infragistics.Win.UltraWinToolbars;

using ZalnoTra;

namespace ZalnoTra
{
	    public class NeoExplorer : System.Windows.Forms.UserControl
    {

        #region Variables

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        /// <summary>
        /// Search panel docked along the bottom edge and created hidden; its visibility follows the
        /// tree's find toggle button.
        /// </summary>
        private NeoFind employeeFinder;

        // Tabs superiores
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;

        // Tabs inferiores
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;

        // Páginas compartidas
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        /// <summary>
        /// Left pane, docked left, with two tabs keyed "STRUCTURE" (tree) and "FILTER" (search);
        /// LoadI18N and SelectStructureTab find them by these keys.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlLeft;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        // Control panel izquierdo
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        public NeoTreeView explorerTree;

        // Control panel izquierdo
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        public NeoFilter explorerSearch;

        // Control panel de la derecha
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlRight;
        /// <summary>
        /// Right pane, docked to fill, which starts with the single "LIST" tab; AddNewTab appends
        /// more pages here, and CloseTab removes them.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        public NeoUltraGrid explorerGrid;

        private System.Windows.Forms.Splitter splitter;

        // Recursos
        private System.Resources.ResourceManager rm;

        // Los Labels y Text que aparecen en los menu y demás los coje de un recurso
        private string NeoExplorer_tabCtl_tabCtlLeft_tab0;
        private string NeoExplorer_tabCtl_tabCtlLeft_tab1;
        private string NeoExplorer_tabCtl_tabCtlRight_tab0;
        private string NeoExplorer_saveDlg_saveExcelDialog_Title;

        /// <summary>
        /// Message shown when any step of the Excel export throws.
        /// </summary>
        private string NeoExplorer_strErrorExportToExcel;


        #endregion

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose; the child
        /// controls are released through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Initialize

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab tabStructure = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalnoTra.NeoExplorer));
            Infragistics.Win.UltraWinTabControl.UltraTab tabFilter = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabList = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerTree = new ZalnoTra.NeoTreeView();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerSearch = new ZalnoTra.NeoFilter();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerGrid = new ZalnoTra.NeoUltraGrid();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabCtlLeft = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabCtlRight = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.splitter = new System.Windows.Forms.Splitter();
            this.employeeFinder = new ZalnoTra.NeoFind();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLeft)).BeginInit();
            this.tabCtlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlRight)).BeginInit();
            this.tabCtlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.explorerTree);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(180, 616);
            // 
            // explorerTree
            // 
            this.explorerTree.BackColor = System.Drawing.Color.Transparent;
            this.explorerTree.ButtonExcelExportVisible = true;
            this.explorerTree.ButtonFindChecked = false;
            this.explorerTree.ButtonFindVisible = true;
            this.explorerTree.ButtonRefreshVisible = true;
            this.explorerTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerTree.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.explorerTree.HeaderLabel = "";
            this.explorerTree.HeaderLabelVisible = true;
            this.explorerTree.Location = new System.Drawing.Point(0, 0);
            this.explorerTree.Margin = new System.Windows.Forms.Padding(4);
            this.explorerTree.Name = "explorerTree";
            this.explorerTree.SelectedNode = null;
            this.explorerTree.Size = new System.Drawing.Size(180, 616);
            this.explorerTree.Structure = null;
            this.explorerTree.TabIndex = 0;
            this.explorerTree.ToolBarVisible = true;
            this.explorerTree.nodeDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.explorerTree_nodeDoubleClick);
            this.explorerTree.findClick += new System.EventHandler(this.explorerTree_findClick);
            this.explorerTree.nodeSelected += new System.Windows.Forms.TreeViewEventHandler(this.explorerTree_nodeSelected);
            this.explorerTree.nodeExpand += new System.EventHandler(this.explorerTree_nodeExpand);
            this.explorerTree.refreshClick += new System.EventHandler(this.explorerTree_refreshClick);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.explorerSearch);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(180, 616);
            // 
            // explorerSearch
            // 
            this.explorerSearch.BackColor = System.Drawing.Color.White;
            this.explorerSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerSearch.Location = new System.Drawing.Point(0, 0);
            this.explorerSearch.Name = "explorerSearch";
            this.explorerSearch.Size = new System.Drawing.Size(180, 616);
            this.explorerSearch.TabIndex = 0;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.explorerGrid);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(741, 616);
            // 
            // explorerGrid
            // 
            this.explorerGrid.AllowUpdate = false;
            this.explorerGrid.BackColor = System.Drawing.Color.Transparent;
            this.explorerGrid.ButtonAddVisible = false;
            this.explorerGrid.ButtonDeleteVisible = false;
            this.explorerGrid.ButtonExcelExportVisible = false;
            this.explorerGrid.ButtonRefreshVisible = false;
            this.explorerGrid.ButtonViewVisible = false;
            this.explorerGrid.ColumnWidths = null;
            this.explorerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.explorerGrid.HeaderLabel = "";
            this.explorerGrid.HeaderLabelVisible = true;
            this.explorerGrid.Location = new System.Drawing.Point(0, 0);
            this.explorerGrid.Name = "explorerGrid";
            this.explorerGrid.Size = new System.Drawing.Size(741, 616);
            this.explorerGrid.TabIndex = 4;
            this.explorerGrid.ToolBarVisible = true;
            // 
            // saveExcelDialog
            // 
            this.saveExcelDialog.DefaultExt = "xls";
            this.saveExcelDialog.Filter = "lblArchivos Excel (*.xls)|xls";
            this.saveExcelDialog.SupportMultiDottedExtensions = true;
            this.saveExcelDialog.Title = "lblExportarAExcel";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(219, 616);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(219, 616);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(700, 616);
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(741, 616);
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(180, 616);
            // 
            // tabCtlLeft
            // 
            this.tabCtlLeft.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabCtlLeft.Controls.Add(this.ultraTabPageControl1);
            this.tabCtlLeft.Controls.Add(this.ultraTabPageControl2);
            this.tabCtlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabCtlLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.tabCtlLeft.Location = new System.Drawing.Point(0, 0);
            this.tabCtlLeft.Name = "tabCtlLeft";
            this.tabCtlLeft.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tabCtlLeft.Size = new System.Drawing.Size(182, 639);
            this.tabCtlLeft.TabIndex = 4;
            this.tabCtlLeft.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            tabStructure.Appearance = appearance1;
            tabStructure.Key = "STRUCTURE";
            tabStructure.TabPage = this.ultraTabPageControl1;
            tabStructure.Text = "lblTree";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            tabFilter.Appearance = appearance2;
            tabFilter.Key = "FILTER";
            tabFilter.TabPage = this.ultraTabPageControl2;
            tabFilter.Text = "lblFilter";
            this.tabCtlLeft.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabStructure,
            tabFilter});
            this.tabCtlLeft.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(219, 616);
            // 
            // tabCtlRight
            // 
            this.tabCtlRight.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabCtlRight.Controls.Add(this.ultraTabPageControl3);
            this.tabCtlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtlRight.ImageTransparentColor = System.Drawing.Color.White;
            this.tabCtlRight.Location = new System.Drawing.Point(187, 0);
            this.tabCtlRight.Name = "tabCtlRight";
            this.tabCtlRight.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabCtlRight.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.tabCtlRight.Size = new System.Drawing.Size(743, 639);
            this.tabCtlRight.TabIndex = 5;
            this.tabCtlRight.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            tabList.Appearance = appearance3;
            tabList.Key = "LIST";
            tabList.TabPage = this.ultraTabPageControl3;
            tabList.Text = "lblList";
            this.tabCtlRight.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabList});
            this.tabCtlRight.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(700, 616);
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.splitter.Location = new System.Drawing.Point(182, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(5, 639);
            this.splitter.TabIndex = 6;
            this.splitter.TabStop = false;
            // 
            // employeeFinder
            // 
            this.employeeFinder.BackColor = System.Drawing.Color.Transparent;
            this.employeeFinder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.employeeFinder.Location = new System.Drawing.Point(0, 639);
            this.employeeFinder.Name = "employeeFinder";
            this.employeeFinder.Size = new System.Drawing.Size(930, 57);
            this.employeeFinder.TabIndex = 2;
            this.employeeFinder.TextToFind = "";
            this.employeeFinder.Visible = false;
            this.employeeFinder.findClick += new System.EventHandler(this.employeeFinder_findClick);
            // 
            // NeoExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.tabCtlRight);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.tabCtlLeft);
            this.Controls.Add(this.employeeFinder);
            this.Name = "NeoExplorer";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(930, 696);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLeft)).EndInit();
            this.tabCtlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlRight)).EndInit();
            this.tabCtlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Eventos propios

        /// <summary>
        /// Each event is raised from a private handler only when it has subscribers. For the tree
        /// and grid events the sender is the affected TreeNode or grid row, not this control, so
        /// subscribers should cast the sender to that type.
        /// </summary>
        public event System.EventHandler treeNodeSelected;
        public event System.EventHandler treeNodeExpanded;
        public event System.EventHandler treeNodeDoubleClicked;

        public event System.EventHandler listRowDoubleClicked;
        public event System.EventHandler listRowInitialized;
        public event System.EventHandler listSelectChanged;

        public event System.EventHandler treeSearchClicked;
        public event System.EventHandler treeRefreshClicked;
        public event System.EventHandler listRefreshClicked;
        public event System.EventHandler findClicked;
        #endregion

        /// <summary>
        /// The order of these calls matters. LoadI18N writes into tabs and a dialog that
        /// InitializeComponent creates, and it copies strings that InitializeLabels must already
        /// have read.
        /// </summary>
        public NeoExplorer()
        {
            this.InitializeComponent();
            InitializeLabels();
            LoadI18N();
            // InitializeTree is virtual and runs during construction, so an override runs before
            // the derived class's constructor body and sees only its field initializers.
            this.InitializeTree();
        }

        #endregion

        #region Internacionalizacion

        /// <summary>
        /// Opens the "labels" resource assembly by name and copies the caption strings into fields.
        /// Assembly.Load throws if the assembly cannot be found, and GetString returns null for a
        /// key that is missing, leaving that caption null.
        /// </summary>
        private void InitializeLabels()
        {
            // The ResourceManager is kept in rm after this method returns.
            this.rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (this.rm != null)
            {
                this.NeoExplorer_tabCtl_tabCtlLeft_tab0 = rm.GetString("NeoExplorer_tabCtl_tabCtlLeft_tab0");
                this.NeoExplorer_tabCtl_tabCtlLeft_tab1 = rm.GetString("NeoExplorer_tabCtl_tabCtlLeft_tab1");
                this.NeoExplorer_tabCtl_tabCtlRight_tab0 = rm.GetString("NeoExplorer_tabCtl_tabCtlRight_tab0");
                this.NeoExplorer_saveDlg_saveExcelDialog_Title = rm.GetString("NeoExplorer_saveDlg_saveExcelDialog_Title");
                this.NeoExplorer_strErrorExportToExcel = rm.GetString("NeoExplorer_strErrorExportToExcel");
            }
        }

        /// <summary>
        /// Replaces the designer placeholder captions with the localized strings. It must run after
        /// InitializeLabels, or every caption becomes null.
        /// </summary>
        private void LoadI18N()
        {
            this.tabCtlLeft.Tabs["STRUCTURE"].Text = NeoExplorer_tabCtl_tabCtlLeft_tab0;
            this.tabCtlLeft.Tabs["FILTER"].Text = NeoExplorer_tabCtl_tabCtlLeft_tab1;
            this.tabCtlRight.Tabs["LIST"].Text = NeoExplorer_tabCtl_tabCtlRight_tab0;
            this.saveExcelDialog.Title = NeoExplorer_saveDlg_saveExcelDialog_Title;
        }

        #endregion

        #region Eventos de control

        #region Eventos del Tree

        /// <summary>
        /// Raises treeNodeSelected with the selected TreeNode as sender, so a handler can read the
        /// node without holding a reference to the tree.
        /// </summary>
        private void explorerTree_nodeSelected(object sender, TreeViewEventArgs e)
        {
            if (this.treeNodeSelected != null)
            {
                this.treeNodeSelected(e.Node, e);
            }
        }

        /// <summary>
        /// Unlike the other tree handlers, this one passes the original sender through unchanged.
        /// </summary>
        private void explorerTree_nodeExpand(object sender, EventArgs e)
        {
            if (this.treeNodeExpanded != null)
            {
                this.treeNodeExpanded(sender, e);
            }
        }

        private void explorerTree_nodeDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.treeNodeDoubleClicked != null)
            {
                this.treeNodeDoubleClicked(e.Node, e);
            }
        }

        #endregion

        #region Eventos Grid

        /// <summary>
        /// Raises listRowDoubleClicked with the double-clicked grid row as sender.
        /// </summary>
        private void explorerGrid_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            if (this.listRowDoubleClicked != null)
            {
                this.listRowDoubleClicked(e.Row, e);
            }
        }

        /// <summary>
        /// Forwards each grid row initialization, with the row as sender, so hosts can format rows
        /// as they load.
        /// </summary>
        private void explorerGrid_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            if (this.listRowInitialized != null)
            {
                this.listRowInitialized(e.Row, e);
            }
        }

        private void explorerGrid_afterSelectChangeEvent(object sender, AfterSelectChangeEventArgs e)
        {
            if (this.listSelectChanged != null)
            {
                this.listSelectChanged(sender, e);
            }
        }

        /// <summary>
        /// If the user cancels the save dialog, nothing happens. Otherwise the grid is written to
        /// the chosen file, and the user is asked whether to open it.
        /// </summary>
        private void explorerGrid_exportToExcelEvent(object sender, EventArgs e)
        {
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                // One catch covers the export, the confirmation box and the process launch, so a
                // failure in any of them shows the same localized error.
                try
                {
                    explorerGrid.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.INFO_BOX, "lblExportación terminada", "", "lblLa exportación a Excel ha sido realizada correctamente.\n¿Desea abrir el archivo?",
                        this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Opens the file by its path only if it was actually written; the file
                        // name itself is what the process starts.
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            Process p = new Process();
                            p.StartInfo.FileName = saveExcelDialog.FileName;
                            p.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError("", NeoExplorer_strErrorExportToExcel);
                }
            }
        }

        #endregion

        #region Eventos de botones

        private void explorerSearch_searchClick(object sender, EventArgs e)
        {
            if (this.treeSearchClicked != null)
            {
                this.treeSearchClicked(sender, e);
            }
        }

        private void explorerTree_refreshClick(object sender, System.EventArgs e)
        {
            if (this.treeRefreshClicked != null)
            {
                this.treeRefreshClicked(sender, e);
            }
        }

        /// <summary>
        /// Raises listRefreshClicked with this control as sender, not the grid.
        /// </summary>
        private void explorerGrid_refreshEvent(object sender, System.EventArgs e)
        {
            if (this.listRefreshClicked != null)
            {
                this.listRefreshClicked(this, e);
            }
        }

        /// <summary>
        /// The find button works as a toggle: the bottom search panel is shown while the button is
        /// checked and hidden when it is unchecked.
        /// </summary>
        private void explorerTree_findClick(object sender, EventArgs e)
        {
            this.employeeFinder.Visible = this.explorerTree.ButtonFindChecked;
        }

        /// <summary>
        /// Raises findClicked with this control as sender; subscribers read the search text from
        /// the panel themselves.
        /// </summary>
        private void employeeFinder_findClick(object sender, EventArgs e)
        {
            if (this.findClicked != null)
            {
                this.findClicked(this, e);
            }
        }

        #endregion

        #endregion

        #region TreeUtils

        /// <summary>
        /// Gives the tree a folder image list, using white as the transparent colour, and installs
        /// a single bold root node. Both its text and Tag are "ROOT", and it is expanded before it
        /// is assigned as Structure.
        /// </summary>
        protected virtual void InitializeTree()
        {
            explorerTree.SetImageList(Color.White, Properties.Resources._16_FOLDER);

            TreeNode rootNode = new TreeNode("ROOT");
            rootNode.Tag = "ROOT";
            rootNode.NodeFont = new Font(SystemFonts.IconTitleFont, System.Drawing.FontStyle.Bold);
            rootNode.Expand();

            this.explorerTree.Structure = rootNode;
        }
        #endregion

        #region Métodos para el grid


        /// <summary>
        /// The grid column helpers below each pass straight through to the grid. The key and index
        /// overloads let a caller target columns by name or by position, and the bool argument
        /// turns the setting on or off for just those columns.
        /// </summary>
        public void ResetListHiddenColumns()
        {
            this.explorerGrid.ResetHiddenColumns();
        }

        public void SetListHiddenColumns(string[] columnKeys, bool bHidden)
        {
            this.explorerGrid.SetHiddenColumns(columnKeys, bHidden);
        }

        public void SetListHiddenColumns(int[] columnIndexes, bool bHidden)
        {
            this.explorerGrid.SetHiddenColumns(columnIndexes, bHidden);
        }

        public void ResetListMultilineColumns()
        {
            this.explorerGrid.ResetMultilineColumns();
        }

        public void SetListMultilineColumns(string[] columnKeys, bool bMultiline)
        {
            this.explorerGrid.SetMultilineColumns(columnKeys, bMultiline);
        }

        public void SetListMultilineColumns(int[] columnIndexes, bool bMultiline)
        {
            this.explorerGrid.SetMultilineColumns(columnIndexes, bMultiline);
        }


        public void ResetListGroupByColumns()
        {
            this.explorerGrid.ResetGroupByColumns();
        }

        public void SetListGroupByColumns(string[] columnKeys, bool bGroupBy)
        {
            this.explorerGrid.SetGroupByColumns(columnKeys, bGroupBy);
        }

        public void SetListGroupByColumns(int[] columnIndexes, bool bGroupBy)
        {
            this.explorerGrid.SetGroupByColumns(columnIndexes, bGroupBy);
        }

        public void ResetListFilteredColumns()
        {
            this.explorerGrid.ResetFilteredColumns();
        }

        public void SetListFilteredColumns(string[] columnKeys, bool bFiltered)
        {
            this.explorerGrid.SetFilteredColumns(columnKeys, bFiltered);
        }

        public void SetListFilteredColumns(int[] columnIndexes, bool bFiltered)
        {
            this.explorerGrid.SetFilteredColumns(columnIndexes, bFiltered);
        }

        public void ResetListColumnsTrimming()
        {
            this.explorerGrid.ResetColumnsTrimming();
        }

        public void SetListColumnsTrimming(string[] columnKeys, TextTrimming trimming)
        {
            this.explorerGrid.SetColumnsTrimming(columnKeys, trimming);
        }

        public void SetListColumnsTrimming(int[] columnIndexes, TextTrimming trimming)
        {
            this.explorerGrid.SetColumnsTrimming(columnIndexes, trimming);
        }

        /// <summary>
        /// Brings the fixed list tab to the front in the right pane.
        /// </summary>
        public void SelectListTab()
        {
            this.tabCtlRight.SelectedTab = this.tabCtlRight.Tabs["LIST"];
        }

        /// <summary>
        /// Looks up the tree tab's position with IndexOf and then selects it by that index.
        /// </summary>
        public void SelectStructureTab()
        {
            this.tabCtlLeft.SelectedTab = this.tabCtlLeft.Tabs[this.tabCtlLeft.Tabs.IndexOf("STRUCTURE")];
        }

        #endregion

        #region Métodos para las tabs

        /// <summary>
        /// Selects a right-hand tab by key. An unknown key is ignored silently instead of throwing.
        /// </summary>
        public void SelectTab(string tabKey)
        {
            if (this.tabCtlRight.Tabs.Exists(tabKey))
            {
                this.tabCtlRight.SelectedTab = this.tabCtlRight.Tabs[tabKey];
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Reads or replaces the tree's selected node directly.
        /// </summary>
        public TreeNode TreeSelectedNode
        {
            get
            {
                return this.explorerTree.SelectedNode;
            }
            set
            {
                this.explorerTree.SelectedNode = value;
            }
        }

        /// <summary>
        /// Replaces the whole tree by assigning a new root node, so callers rebuild the hierarchy
        /// under a node of their own.
        /// </summary>
        public TreeNode TreeRootNode
        {
            get
            {
                return this.explorerTree.Structure;
            }
            set
            {
                this.explorerTree.Structure = value;
            }
        }

        /// <summary>
        /// Binds the table directly as the grid's data source, so later changes to the table show
        /// up in the grid.
        /// </summary>
        public void SetListDataSource(DataTable dt)
        {
            this.explorerGrid.DataSource = dt;
        }

        public int[] ListColumnWidths
        {
            get
            {
                return this.explorerGrid.ColumnWidths;
            }
            set
            {
                this.explorerGrid.ColumnWidths = value;
            }
        }
        #endregion

        #region Para añadir nuevas tabs

        /// <summary>
        /// Wraps tabControl in a new page on the right pane and selects the new tab. A null control
        /// adds nothing. Check ExistTab first to avoid reusing a key, since SelectTab, CloseTab and
        /// ChangeTabData all find tabs by key. A null tabImage leaves the tab without an icon.
        /// </summary>
        public void AddNewTab(Control tabControl, object tabImage, string tabName, string tabKey)
        {
            if (tabControl != null)
            {
                try
                {
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlNew = new UltraTabPageControl();
                    Infragistics.Win.UltraWinTabControl.UltraTab tabNew = new UltraTab();

                    // Layout is suspended on the page, the tab control and this control while the
                    // tab and its page are put together, then resumed and recalculated once at the
                    // end.
                    ultraTabPageControlNew.SuspendLayout();
                    this.tabCtlRight.SuspendLayout();
                    this.SuspendLayout();

                    if (tabImage != null)
                    {
                        tabNew.Appearance.Image = tabImage;
                    }

                    tabNew.Key = tabKey;
                    tabNew.Text = tabName;
                    // The tab must be linked to its page before the page is added to the tab
                    // control's Controls collection.
                    tabNew.TabPage = ultraTabPageControlNew;

                    this.tabCtlRight.Tabs.Add(tabNew);

                    ultraTabPageControlNew.Controls.Add(tabControl);
                    // Every page added here gets this same Name, so pages cannot be told apart by
                    // Name.
                    ultraTabPageControlNew.Name = "ultraTabPageControl";

                    this.tabCtlRight.Controls.Add(ultraTabPageControlNew);

                    ultraTabPageControlNew.ResumeLayout(false);
                    this.tabCtlRight.ResumeLayout(false);
                    this.ResumeLayout(false);
                    this.PerformLayout();

                    // Seleccionaremos la nueva tab creada
                    this.tabCtlRight.SelectedTab = tabNew;
                }
                catch (Exception e)
                {
                    NeoExceptionManagement.ManageException(e, "Excepción creando una nueva tab en NeoExplorer");
                }
            }
        }

        public bool ExistTab(string tabKey)
        {
            return this.tabCtlRight.Tabs.Exists(tabKey);
        }

        #endregion

        #region Para añadir iconos al tree

        /// <summary>
        /// A null image is ignored. Images are appended to the tree's image list, so their order
        /// decides the index that a node refers to.
        /// </summary>
        public void AddTreeImage(System.Drawing.Image image)
        {
            if (image != null)
            {
                this.explorerTree.AddImage(image);
            }
        }

        #endregion

        #region Para cerrar las tabs

        /// <summary>
        /// Closes the tab whose page directly contains the control. The control must be a direct
        /// child of a tab page, because if its parent is any other type the cast throws, and the
        /// error goes to the exception manager. The "LIST" tab is never removed.
        /// </summary>
        public void CloseTab(Control control)
        {
            if (control != null)
            {
                try
                {
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl parentControl = (UltraTabPageControl)control.Parent;

                    if (parentControl != null)
                    {
                        if (parentControl.Tab.Key != "LIST")
                            this.tabCtlRight.Tabs.Remove(parentControl.Tab);
                    }
                }
                catch (Exception e)
                {
                    NeoExceptionManagement.ManageException(e, "Excepción cerrando una tab en NeoExplorer");
                }
            }
        }

        /// <summary>
        /// Removes a right-hand tab by key. The "LIST" key is refused before any lookup, and a key
        /// that does not exist is ignored.
        /// </summary>
        public void CloseTab(string tabKey)
        {
            if (tabKey != "LIST")
            {
                try
                {
                    if (this.tabCtlRight.Tabs.Exists(tabKey))
                    {
                        this.tabCtlRight.Tabs.Remove(this.tabCtlRight.Tabs[tabKey]);
                    }
                }
                catch (Exception e)
                {
                    NeoExceptionManagement.ManageException(e, "Excepción cerrando una tab en NeoExplorer");
                }
            }
        }
        #endregion

        #region Para cambiar los datos de la tab actual

        /// <summary>
        /// Renames the tab that contains the control and gives it a new key. If the control has no
        /// parent, or its parent is not a tab page, the exception is reported rather than thrown.
        /// </summary>
        public void ChangeTabData(Control control, string tabName, string tabKey)
        {
            try
            {
                if (control != null)
                {
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl parentControl = (UltraTabPageControl)control.Parent;

                    parentControl.Tab.Text = tabName;
                    // CloseTab, SelectTab and ExistTab all use the new key from this point on. A
                    // tab re-keyed to "LIST" can no longer be closed by either overload.
                    parentControl.Tab.Key = tabKey;
                }
            }
            catch (Exception e)
            {
                NeoExceptionManagement.ManageException(e, "Excepción al cambiar el nombre y clave de una tab del NeoExplorer");
            }
        }

        #endregion
    }
}
