/*
 * Wraps an Infragistics UltraTree under a header toolbar and exposes both through one user
 * control. The toolbar has Excel export, find, refresh, add and delete buttons plus a header
 * label. Tree and toolbar events are caught by private handlers that re-raise them as this
 * control's public events, so a host form subscribes here instead of reaching into the tree.
 * Button captions and tooltips are read from a "labels" resource assembly after the designer code
 * builds the controls. Properties either pass straight through to the tree or look up toolbar
 * items by Name, so those names must match the strings set in InitializeComponent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;


namespace ZalnoTra
{
    public class PeldevioUltraTree : System.Windows.Forms.UserControl
    {
        #region I18N
        /// <summary>
        /// Resource manager over the "labels" assembly; it is set once in InitializeLabels and only
        /// read there.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized strings cached by InitializeLabels and copied onto the buttons by LoadI18N;
        /// each one is null when its key is missing from the resources.
        /// </summary>
        private string PeldevioUltraTree_btn_btnExcelExport_Text;
        private string PeldevioUltraTree_btn_btnExcelExport_ToolTipText;

        private string PeldevioUltraTree_btn_btnRefresh_Text;
        private string PeldevioUltraTree_btn_btnRefresh_ToolTipText;

        private string PeldevioUltraTree_btn_btnDelete;
        private string PeldevioUltraTree_btn_btnAdd;

        private string PeldevioUltraTree_btn_btnFind_Tooltip;

        private string PeldevioUltraTree_btn_btnExcel_Tooltip;
        #endregion

        #region Events Handlers

        // Events handlers
        
        public event AfterNodeSelectEventHandler nodesSelected;
        /// <summary>
        /// Each public event below is raised from a private handler with the original sender and
        /// event args, so subscribers receive the inner UltraTree as sender, not this control.
        /// </summary>
        public event BeforeNodeSelectEventHandler beforeNodesSelected;
        public event BeforeNodeChangedEventHandler nodeExpand;
        public event BeforeNodeChangedEventHandler nodeCollapse;
        /// <summary>
        /// Both are raised from mouse hit tests rather than from a tree node event, and only when
        /// the pointer is over a node.
        /// </summary>
        public event AfterNodeChangedEventHandler nodeDoubleClick;
        public event AfterNodeChangedEventHandler nodeClick;
        /// <summary>
        /// Evento del botón Actualizar
        /// </summary>
        public event EventHandler refreshClick;
        /// <summary>
        /// Evento del botón Buscar
        /// </summary>
        public event EventHandler findClick;
        /// <summary>
        /// Evento del botón Añadir
        /// </summary>
        public event EventHandler addClick;
        /// <summary>
        /// Evento del botón eliminar
        /// </summary>
        public event EventHandler deleteClick;
        /// <summary>
        /// Evento del botón Excel
        /// </summary>
        public event EventHandler excelClick;
        /// <summary>
        /// Raised after a node's check state changes, while BeforeNodeChecked is raised from the
        /// tree's BeforeCheck with the tree's own args object.
        /// </summary>
        public event AfterNodeChangedEventHandler nodeCheck;
        public event BeforeCheckEventHandler BeforeNodeChecked;
        public event System.Windows.Forms.DragEventHandler nodeDragDrop;
        public event System.Windows.Forms.DragEventHandler nodeDragOver;
        public event EventHandler nodeDragLeave;
        public event System.Windows.Forms.QueryContinueDragEventHandler nodeQueryContinueDrag;
        public event EventHandler selectionDragStart;
        
        #endregion

        #region Component Designer generated code
		private System.ComponentModel.IContainer components;
        private ZalnoTra.PeldevioHeaderStrip toolBar;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnExcelExport;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.ToolStripLabel lblHeader;
        public Infragistics.Win.UltraWinTree.UltraTree treeView;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
		
		/// <summary>
		/// Order matters: InitializeComponent creates the buttons, InitializeLabels fills the
		/// string fields, and only then does LoadI18N copy them onto the buttons, replacing the
		/// Spanish tooltips set in InitializeComponent.
		/// </summary>
		public PeldevioUltraTree()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            InitializeLabels();
            LoadI18N();
        }
        private void InitializeLabels()
        {
            // Assembly.Load throws if no assembly named "labels" can be found, and that exception
            // propagates out of the constructor.
            rm = new System.Resources.ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                PeldevioUltraTree_btn_btnExcelExport_Text = rm.GetString("PeldevioUltraTree_btn_btnExcelExport_Text");
                PeldevioUltraTree_btn_btnExcelExport_ToolTipText = rm.GetString("PeldevioUltraTree_btn_btnExcelExport_ToolTipText");

                PeldevioUltraTree_btn_btnRefresh_Text = rm.GetString("PeldevioUltraTree_btn_btnRefresh_Text");
                PeldevioUltraTree_btn_btnRefresh_ToolTipText = rm.GetString("PeldevioUltraTree_btn_btnRefresh_ToolTipText");

                PeldevioUltraTree_btn_btnDelete = rm.GetString("PeldevioUltraTree_btn_btnDelete");
                PeldevioUltraTree_btn_btnAdd = rm.GetString("PeldevioUltraTree_btn_btnAdd");

                PeldevioUltraTree_btn_btnFind_Tooltip = rm.GetString("PeldevioUltraTree_btn_btnFind_Tooltip");

                PeldevioUltraTree_btn_btnExcel_Tooltip = rm.GetString("PeldevioUltraTree_btn_btnExcel_Tooltip");
            }
        }
        /// <summary>
        /// Copies the cached strings onto the toolbar buttons; a missing resource string clears the
        /// matching caption or tooltip.
        /// </summary>
        private void LoadI18N()
        {
            btnExcelExport.Text = PeldevioUltraTree_btn_btnExcelExport_Text;
            btnExcelExport.ToolTipText = PeldevioUltraTree_btn_btnExcelExport_ToolTipText;

            btnRefresh.Text = PeldevioUltraTree_btn_btnRefresh_Text;
            btnRefresh.ToolTipText = PeldevioUltraTree_btn_btnRefresh_ToolTipText;

            // Add and Delete reuse one string for both caption and tooltip; the caption is drawn
            // only when ShowLabelsInButtons switches these buttons to ImageAndText.
            btnAdd.Text = PeldevioUltraTree_btn_btnAdd;
            btnAdd.ToolTipText = PeldevioUltraTree_btn_btnAdd;

            btnDelete.Text = PeldevioUltraTree_btn_btnDelete;
            btnDelete.ToolTipText = PeldevioUltraTree_btn_btnDelete;

            // btnFind gets only a tooltip; its Text stays "btnFind" but is not drawn, because its
            // display style is Image.
            btnFind.ToolTipText = PeldevioUltraTree_btn_btnFind_Tooltip;
       
            // This runs after the assignment above, so the Excel button's tooltip ends up as
            // PeldevioUltraTree_btn_btnExcel_Tooltip, not the ExcelExport tooltip string.
            btnExcelExport.ToolTipText = PeldevioUltraTree_btn_btnExcel_Tooltip;
        }

        #endregion

        #region Event methods
        /// <summary>
        /// Passing the same CancelableNodeEventArgs on lets a subscriber set e.Cancel to stop the
        /// collapse; treeView_BeforeExpand works the same way for expansion.
        /// </summary>
        private void treeView_BeforeCollapse(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            if (nodeCollapse != null) 
                nodeCollapse(sender, e);
        }

        private void treeView_BeforeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            if (nodeExpand != null) 
                nodeExpand(sender, e);
        }

        /// <summary>
        /// The subscriber receives the tree's own BeforeSelectEventArgs object, so anything it sets
        /// on those args is seen by the tree.
        /// </summary>
        private void treeView_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
        {
            if (beforeNodesSelected != null) 
                beforeNodesSelected(sender, e);
        }

        private void treeView_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            if (nodesSelected != null) 
                nodesSelected(sender, e);
        }

        /// <summary>
        /// e.Location is already in the tree's client coordinates, so it can be hit-tested
        /// directly; a double-click on blank space yields no node and raises nothing.
        /// </summary>
        private void treeView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UltraTreeNode n = treeView.GetNodeFromPoint(e.Location);
            if (n != null && nodeDoubleClick != null) 
                nodeDoubleClick(sender, new Infragistics.Win.UltraWinTree.NodeEventArgs(n));
        }
        /// <summary>
        /// Same hit test as the double-click handler, so nodeClick fires for a click anywhere over
        /// a node, with a new NodeEventArgs wrapping that node.
        /// </summary>
        private void treeView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UltraTreeNode n = treeView.GetNodeFromPoint(e.Location);
            if (n != null && nodeClick != null) 
                nodeClick(sender, new Infragistics.Win.UltraWinTree.NodeEventArgs(n));
        }

        private void treeView_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            if (nodeCheck != null) 
                nodeCheck(sender, e);
        }

        /// <summary>
        /// The drag handlers pass DragEventArgs through unchanged, so a subscriber that sets
        /// e.Effect in nodeDragOver decides what the drop cursor shows.
        /// </summary>
        private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (nodeDragDrop != null) 
                nodeDragDrop(sender, e);
        }

        private void treeView_DragLeave(object sender, System.EventArgs e)
        {
            if (nodeDragLeave != null) 
                nodeDragLeave(sender, e);
        }

        private void treeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (nodeDragOver != null) 
                nodeDragOver(sender, e);
        }

        private void treeView_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            if (nodeQueryContinueDrag != null) 
                nodeQueryContinueDrag(sender, e);
        }

        private void treeView_SelectionDragStart(object sender, System.EventArgs e)
        {
            if (selectionDragStart != null) 
                selectionDragStart(sender, e);
        }

        /// <summary>
        /// Dispatches on the clicked item's Name, so renaming a button disconnects its event;
        /// clicks on lblHeader match no case and are ignored. The sender here is the toolbar, and
        /// the ToolStripItemClickedEventArgs are passed on as plain EventArgs.
        /// </summary>
        private void toolBar_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "btnExcelExport":
                    if (excelClick != null)
                        excelClick(sender, e);
                    break;
                case "btnRefresh":
                    if (refreshClick != null)
                        refreshClick(sender, e);
                    break;
                case "btnFind":
                    if (findClick != null)
                        findClick(sender, e);
                    break;
                case "btnAdd":
                    if (addClick != null)
                        addClick(sender, e);
                    break;
                case "btnDelete":
                    if (deleteClick != null)
                        deleteClick(sender, e);
                    break;                
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// GetNodeFromPoint below expects a point in the tree's own client coordinates, as the
        /// mouse handlers above pass it.
        /// </summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return treeView.GetNodeByKey(key);
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            return treeView.GetNodeFromPoint(point);
        }

        /// <summary>
        /// Exposes the tree's node collection itself, so adding or clearing nodes through this
        /// property changes the displayed tree directly.
        /// </summary>
        public TreeNodesCollection RootNodes
        {
            get { return treeView.Nodes; }
            set {treeView.Nodes = value;}
        }

        /// <summary>
        /// Read-only view of the tree's current selection; with SelectionType Single it holds at
        /// most one node.
        /// </summary>
        public SelectedNodesCollection SelectedNodes
        {
            get { return treeView.SelectedNodes; }
        }

        /// <summary>
        /// The toolbar properties look items up by Name on every access; a name that is not in
        /// toolBar.Items gives null and a NullReferenceException.
        /// </summary>
        public bool ButtonRefreshVisible
        {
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

        /// <summary>
        /// Add and Delete start hidden, so callers must set ButtonAddVisible or ButtonDeleteVisible
        /// to true to show them.
        /// </summary>
        public bool ButtonAddVisible
        {
            get { return toolBar.Items["btnAdd"].Visible; }
            set { toolBar.Items["btnAdd"].Visible = value; }
        }
        public Image ButtonAddImage
        {
            get { return toolBar.Items["btnAdd"].Image; }
            set { toolBar.Items["btnAdd"].Image = value; }
        }
        public string ButtonAddToolTip
        {
            get { return toolBar.Items["btnAdd"].ToolTipText; }
            set { toolBar.Items["btnAdd"].ToolTipText = value; }
        }
        public bool ButtonDeleteVisible
        {
            get { return toolBar.Items["btnDelete"].Visible; }
            set { toolBar.Items["btnDelete"].Visible = value; }
        }

        /// <summary>
        /// Starts false, matching the Image display style given to both buttons in
        /// InitializeComponent.
        /// </summary>
        private bool _showlabelsInButtons = false;
        public bool ShowLabelsInButtons
        {
            get
            {
                return _showlabelsInButtons;
            }
            set
            {
                _showlabelsInButtons = value;
                // Only the Add and Delete buttons follow this setting; Excel, Find and Refresh
                // stay image-only.
                if (value)
                {
                    toolBar.Items["btnDelete"].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    toolBar.Items["btnAdd"].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
                else
                {
                    toolBar.Items["btnDelete"].DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolBar.Items["btnAdd"].DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }
        }
        public bool ButtonFindChecked
        {
            get
            {
                // The cast relies on btnFind being a ToolStripButton, as InitializeComponent
                // creates it.
                return ((ToolStripButton)toolBar.Items["btnFind"]).Checked;
            }
        }
        public bool ToolBarVisible
        {
            get
            {
                return toolBar.Visible;
            }
            set
            {
                toolBar.Visible = value;
            }
        }
        public bool HeaderLabelVisible
        {
            get
            {
                return toolBar.Items["lblHeader"].Visible;
            }
            set
            {
                toolBar.Items["lblHeader"].Visible = value;
            }
        }
        /// <summary>
        /// lblHeader is the only item not aligned right, so the header text sits at the left end of
        /// the toolbar with the buttons to its right.
        /// </summary>
        public string HeaderLabel
        {
            get
            {
                return toolBar.Items["lblHeader"].Text;
            }
            set
            {
                toolBar.Items["lblHeader"].Text = value;
            }
        }

        /// <summary>
        /// true maps to Extended and false to Single. The getter is true only for Extended, so
        /// after SelectionType is set to any other type, MultiSelect reads false. The Override
        /// built in InitializeComponent starts at Extended, so MultiSelect is true by default.
        /// </summary>
        public bool MultiSelect
        {
            set 
            { 
                if (value)
                    treeView.Override.SelectionType = SelectType.Extended;
                else
                    treeView.Override.SelectionType = SelectType.Single;
            }
            get { return treeView.Override.SelectionType == SelectType.Extended; }
        }

        public Infragistics.Win.UltraWinTree.SelectType SelectionType
        {
            set { treeView.Override.SelectionType = value; }
            get { return treeView.Override.SelectionType; }
        }

        public Infragistics.Win.UltraWinTree.SelectionBehavior SelectionBehaviour
        {
            set { treeView.SelectionBehavior = value; }
            get { return treeView.SelectionBehavior; }
        }

        public bool ShowRootLines
        {
            set { treeView.ShowRootLines = value; }
            get { return treeView.ShowRootLines; }
        }
        
        public Infragistics.Win.UltraWinTree.SortType Sort
        {
            set { treeView.Override.Sort = value; }
            get { return treeView.Override.Sort; }
        }
        
        /// <summary>
        /// Replacing the Override discards the one built in InitializeComponent, including its
        /// Extended selection type and selected-node appearance; MultiSelect, SelectionType and
        /// Sort then act on the new object.
        /// </summary>
        public Infragistics.Win.UltraWinTree.Override Override
        {
            set { treeView.Override = value; }
            get { return treeView.Override; }
        }

        /// <summary>
        /// Applies to the inner tree rather than to this control, so drops are accepted over the
        /// tree, where the drag handlers above listen.
        /// </summary>
        public bool AllowDrop
        {
            set { treeView.AllowDrop = value; }
            get { return treeView.AllowDrop; }
        }
        #endregion

        public void btnFind_Click(object sender, EventArgs e)
        {
        }

        public void btnExcelExport_Click(object sender, EventArgs e)
        {
        }

        private void treeView_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e)
        {
            if (BeforeNodeChecked != null) BeforeNodeChecked(sender, e);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			// components owns the imageList, so disposing it releases the image list; base.Dispose
			// then disposes the child controls, the tree and the toolbar.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
		/// <summary>
		/// Builds the tree and toolbar, gives the tree an Override with Extended selection, and
		/// wires every tree and toolbar event to the forwarding handlers above. BeginInit/EndInit
		/// and SuspendLayout/ResumeLayout bracket the setup so the tree and the layout settle once
		/// at the end.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinTree.Override fgeOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.treeView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.toolBar = new ZalnoTra.PeldevioHeaderStrip();
            this.btnExcelExport = new System.Windows.Forms.ToolStripButton();
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.lblHeader = new System.Windows.Forms.ToolStripLabel();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.treeView.ColumnSettings.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideExpansionIndicators = Infragistics.Win.UltraWinTree.HideExpansionIndicators.True;
            this.treeView.HideSelection = false;
            this.treeView.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.treeView.Location = new System.Drawing.Point(0, 22);
            this.treeView.Name = "treeView";
            this.treeView.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            fgeOverride.SelectedNodeAppearance = appearance1;
            fgeOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.treeView.Override = fgeOverride;
            this.treeView.Size = new System.Drawing.Size(236, 417);
            this.treeView.TabIndex = 4;
            this.treeView.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.treeView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(treeView_AfterSelect);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseClick);
            this.treeView.SelectionDragStart += new System.EventHandler(this.treeView_SelectionDragStart);
            this.treeView.DragLeave += new System.EventHandler(this.treeView_DragLeave);
            this.treeView.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.treeView_BeforeCollapse);
            this.treeView.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.treeView_BeforeCheck);
            this.treeView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView_QueryContinueDrag);
            this.treeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDoubleClick);
            this.treeView.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.treeView_BeforeExpand);
            this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.treeView_BeforeSelect);
            this.treeView.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView_AfterCheck);
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolBar.ForeColor = System.Drawing.Color.Black;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.HeaderStyle = ZalnoTra.AreaHeaderStyle.Small;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelExport,
            this.btnFind,
            this.btnRefresh,
            this.lblHeader,
            this.btnDelete,
            this.btnAdd});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(236, 22);
            this.toolBar.Stretch = true;
            this.toolBar.TabIndex = 3;
            this.toolBar.Text = "peldevioHeaderStrip2";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExcelExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExcelExport.Image = global::ZalnoTra.Properties.Resources._16_EXCEL;
            this.btnExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new System.Drawing.Size(23, 19);
            this.btnExcelExport.Text = "toolStripButton1";
            this.btnExcelExport.ToolTipText = "Exportar";
            // 
            // btnFind
            // 
            this.btnFind.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFind.Image = global::ZalnoTra.Properties.Resources._16_FIND;
            this.btnFind.ImageTransparentColor = System.Drawing.Color.White;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(23, 19);
            this.btnFind.Text = "btnFind";
            this.btnFind.ToolTipText = "Buscar";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = global::ZalnoTra.Properties.Resources._16_REFRESH;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.White;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 19);
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.ToolTipText = "Actualizar";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(0, 19);
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::ZalnoTra.Properties.Resources._16_DELETE1;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 19);
            this.btnDelete.Text = "toolStripButton1";
            this.btnDelete.ToolTipText = "Eliminar";
            this.btnDelete.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = global::ZalnoTra.Properties.Resources._16_ADD1;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 19);
            this.btnAdd.Text = "toolStripButton1";
            this.btnAdd.ToolTipText = "Añadir";
            this.btnAdd.Visible = false;
            // 
            // PeldevioUltraTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "PeldevioUltraTree";
            this.Size = new System.Drawing.Size(236, 439);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

    }
    
}
