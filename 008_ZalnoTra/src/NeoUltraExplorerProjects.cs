/*
 * Builds a two-pane explorer control: a left tab strip holding a tree and a filter panel, a right
 * tab strip holding a Gantt chart, a grid, three web browsers and any tabs added at run time, a
 * splitter between them, and a find bar along the bottom. Most handlers check for subscribers and
 * re-raise an event from an inner control as a public event, so the host wires its logic here
 * instead of on the inner controls. The constructor runs in a fixed order: InitializeComponent
 * creates the controls and tab keys, InitializeLabels reads localized strings into fields, and
 * LoadI18N writes them onto tabs and buttons. Right-hand tabs are always addressed by string key,
 * which is how the show, hide, select, add and close helpers find them. Excel export, print
 * preview and suppressing the browsers' context menus are the only actions handled inside the
 * control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NeoUtils;
using Infragistics.Win.UltraWinGrid;
using System.Resources;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using System.Windows;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Microsoft.Win32;

namespace ZalnoTra
{
	/// <summary>
	/// The grid, tree, Gantt chart, report browsers and filter are public fields, so the host can
	/// fill them directly while this class owns their layout and relays their events.
	/// </summary>
	public class NeoUltraExplorerProjects : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Events
		// Eventos del tree
		public event Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler treeNodesSelected;
		/// <summary>
		/// Passes on the tree's own BeforeSelectEventArgs object, so the tree sees any change a
		/// subscriber makes to it.
		/// </summary>
		public event Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler treeNodesBeforeSelected;
		/// <summary>
		/// Raised from the tree's nodeExpand notification, before the node changes, with the tree's
		/// CancelableNodeEventArgs passed through unchanged.
		/// </summary>
		public event Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler treeNodeExpanded;
		public event Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler treeNodeDoubleClicked;

		// Eventos del grid
		public event Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler listRowDoubleClicked;
		public event Infragistics.Win.UltraWinGrid.InitializeRowEventHandler listRowInitialized;
		public event Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler listSelectChanged;
		public event Infragistics.Win.UltraWinGrid.CellEventHandler listAfterCellUpdate;
		public event Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler listBeforeCellUpdate;

		// Eventos de la busqueda
		public event EventHandler treeSearchClicked;

		// Eventos de los botones de Refresh
		public event EventHandler treeRefreshClicked;
		/// <summary>
		/// Raised by explorerGrid_refreshEvent with this control as sender. The other grid events
		/// keep the grid as sender.
		/// </summary>
		public event EventHandler listRefreshClicked;

		// Eventos de los botones de Find
		public event EventHandler findClicked;

		// Eventos de los botones del grid
		public event EventHandler gridViewEvent;
		public event EventHandler gridDeleteEvent;
		public event EventHandler gridAddEvent;
		public event EventHandler gridUndoEvent;

		/// <summary>
		/// Both are raised with this control as sender when the report header's print or edit
		/// button is clicked.
		/// </summary>
		public event EventHandler btnPrintClicked;
		public event EventHandler btnEditClicked;

		/// <summary>
		/// Relays the grid's right-button-up mouse event, with the grid's sender and
		/// MouseEventArgs.
		/// </summary>
		public event MouseEventHandler mouseRigthButtonUpGridEvent;
		#endregion

		/// <summary>
		/// The drag events relay the tree's drag notifications with the tree's own sender and args,
		/// so any Effect a subscriber sets on the DragEventArgs reaches the tree.
		/// </summary>
		public event DragEventHandler treeNodeDragDrop;
		public event DragEventHandler treeNodeDragOver;
		public event EventHandler treeNodeDragLeave;
		public event QueryContinueDragEventHandler treeNodeQueryContinueDrag;
		public event EventHandler treeSelectionDragStart;
		public event EventHandler gridResize;
		/// <summary>
		/// Relays the splitter's SplitterMoved event with the splitter as sender.
		/// </summary>
		public event System.Windows.Forms.SplitterEventHandler splitterMoved;

		// Eventos del gantt
		public event EventHandler btnZoomInClicked;
		public event EventHandler btnZoomOutClicked;
		public event EventHandler btnPrintGanttClicked;
		public event EventHandler btnExportGanttClicked;
		public event EventHandler btnExpandGanttClicked;
		public event EventHandler btnParticipantsClicked;

		/// <summary>
		/// Raised with this control as sender whenever the right tab strip's selected tab changes,
		/// including tabs added by AddNewTab.
		/// </summary>
		public event Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler selectedTabChanged;
		public event EventHandler cmbEffortsIndexChanged;
		/// <summary>
		/// Raised only after the work-time browser's context menu has been suppressed for the newly
		/// loaded document.
		/// </summary>
		public event EventHandler browserWorkTimeDocumentCompleted;
		public event EventHandler browserActionsDocumentCompleted;

		// TABS DE RESULTADOS
		#region BOTONES zoom botones de navegación
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		/// <summary>
		/// Toolbar above the Gantt chart. It holds print, expand, export, zoom and participants
		/// buttons, all right-aligned.
		/// </summary>
		private NeoHeaderStrip neoHeaderStripGantt;
		private System.Windows.Forms.ToolStripButton btnZoomIn;
		private System.Windows.Forms.ToolStripButton btnZoomOut;
		/// <summary>
		/// Public so the host can load activities and drive zoom. It fills the GANTT tab page below
		/// its toolbar.
		/// </summary>
		public ILOG.Views.Gantt.Windows.Forms.GanttChart ganttChart;
		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		/// <summary>
		/// Set as SharedControlsPage of tabCtlRight in InitializeComponent.
		/// ultraTabSharedControlsPage4 has the same role for tabCtlLeft.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;

		// TABS       
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlLeft;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;

		/// <summary>
		/// Created by InitializeLabels over the assembly named "labels" and read only there.
		/// </summary>
		private ResourceManager		rm;
		/// <summary>
		/// Each string field named after a resource key receives rm.GetString of that same key in
		/// InitializeLabels. LoadI18N then applies it to a tab, button or dialog.
		/// </summary>
		private String				NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab0;
		private String				NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab1;
		private String				NeoUltraExplorerProjects_tabCtl_tabCtlRight_tab0;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Filter panel shown on the left strip's FILTER tab.
        /// </summary>
        public NeoFilter explorerSearch;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlRight;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabReport;
		/// <summary>
		/// Sits between the left tab strip and the fill-docked right tab strip. Dragging it resizes
		/// tabCtlLeft.
		/// </summary>
		private System.Windows.Forms.Splitter splitter;
		/// <summary>
		/// List grid on the right strip's LIST tab. Its events are relayed by the explorerGrid_*
		/// handlers.
		/// </summary>
		public NeoUltraGrid explorerGrid;
		/// <summary>
		/// Tree on the left strip's STRUCTURE tab. It allows single selection only, set through
		/// both Override and SelectionType.
		/// </summary>
		public NeoUltraTree explorerTree;
		private String				NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Title;
		private String				NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Filter;
		private String				NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabREPORT;
		/// <summary>
		/// Title and text of the question shown after a successful Excel export, asking whether to
		/// open the file.
		/// </summary>
		private String				NeoUltraExplorerProjects_finishedExport_Title;
		private String				NeoUltraExplorerProjects_finishedExport_Content;
		private String				NeoUltraExplorerProjects_btn_btnPrint;
		private String				NeoUltraExplorerProjects_btn_btnEdit;
		/// <summary>
		/// Error text shown, under an empty title, when any step of the Excel export throws.
		/// </summary>
		private String				NeoUltraExplorerProjects_strErrorExportToExcel;
		/// <summary>
		/// LoadI18N sets its title and filter from resources, but explorerGrid_exportToExcelEvent
		/// resets the filter to a fixed Excel pattern before each use.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveExcelDialog;
		/// <summary>
		/// Browser on the REPORT tab, below a header strip with print and edit buttons.
		/// </summary>
		public System.Windows.Forms.WebBrowser webBrowser;
		private System.Windows.Forms.Panel panelReport;
		private NeoHeaderStrip neoHeaderStripBrowser;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnPrint;
		/// <summary>
		/// Find bar docked at the bottom of the whole control. It starts hidden and its visibility
		/// follows the tree's find button.
		/// </summary>
		private NeoFind treeFinder;
        private String NeoUltraExplorerProjects_btn_btnZoomIn;
        private String NeoUltraExplorerProjects_btn_btnZoomOut;
        private String NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabGANTT;
		/// <summary>
		/// Page of the GANTT tab. It holds the message panel, the chart and its toolbar.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		// BOTONES ADD PARA EL GANTT 
		public System.Windows.Forms.ToolStripButton btnPrintGantt;
		public System.Windows.Forms.ToolStripButton btnExportGantt;
        public System.Windows.Forms.ToolStripButton btnExpand;
        public System.Windows.Forms.ToolStripButton btnParticipants;
		// FIN ADD PARA EL GANTT
        private String NeoUltraExplorerProjects_btn_btnExportToImage;
		/// <summary>
		/// Panel holding a group box with lblGanttMessage. It is placed over the chart area and is
		/// public so the host can show a message there.
		/// </summary>
		public UltraGridBagLayoutPanel ultraGridBagLayoutPanelGANTT;
        private String NeoUltraExplorerProjects_btn_btnExpand;
        private UltraGroupBox ultraGroupBox1;
        public Label lblGanttMessage;
        private UltraTabPageControl ultraTabPageControl8;
        private NeoHeaderStrip neoHeaderStripBrowserWorkTime;
        private ToolStripButton btnPrintWorkTimeReport;
        /// <summary>
        /// Browser on the EFFORTS tab. Its print button opens a print preview directly.
        /// </summary>
        public WebBrowser webBrowserWorkTime;
        private UltraTabPageControl ultraTabPageControl9;
        /// <summary>
        /// Browser on the BUDGET tab. Like the work-time browser, it prints through its own preview
        /// dialog.
        /// </summary>
        public WebBrowser webBrowserBudget;
        private NeoHeaderStrip neoHeaderStripBrowserBudget;
        private ToolStripButton btnPrintBudgetReport;
        private String NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabEFFORTS;
        private String NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabBUDGET;
        private UltraTabPageControl ultraTabPageControl10;
        /// <summary>
        /// Browser filling the ACTIONS tab. This tab has no header strip and starts hidden.
        /// </summary>
        public WebBrowser webBrowserActions;
        private String NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabACTIONS;

		/// <summary>
		/// InitializeLabels must run before LoadI18N, because LoadI18N only copies the string
		/// fields that InitializeLabels fills.
		/// </summary>
		public NeoUltraExplorerProjects()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Cargamos los labels
			InitializeLabels();

			// Y luego cargamos los labels que corresponden a la pestaña que están cargados
			LoadI18N();	

            // The GANTT tab is already hidden in InitializeComponent. This call restates that
            // state, and only ShowGanttTab makes the tab visible.
            HideGanttTab();
        }

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer component container only on an explicit Dispose, not from a
			// finalizer. Child controls are disposed by the base class.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes
		/// <summary>
		/// Sets the tab keys STRUCTURE, FILTER, GANTT, LIST, REPORT, EFFORTS, BUDGET and ACTIONS,
		/// which every helper below looks up by string, so renaming one here breaks those lookups.
		/// The final Controls.Add order sets docking: the find bar takes the bottom, the left strip
		/// the left edge, the splitter sits beside it, and the right strip fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeoUltraExplorerProjects));
			Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			ILOG.Views.Gantt.Windows.Forms.CurrentDateIndicator currentDateIndicator1 = new ILOG.Views.Gantt.Windows.Forms.CurrentDateIndicator();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.explorerTree = new NeoUltraTree();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.explorerSearch = new NeoFilter();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGridBagLayoutPanelGANTT = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblGanttMessage = new System.Windows.Forms.Label();
			this.ganttChart = new ILOG.Views.Gantt.Windows.Forms.GanttChart();
			this.neoHeaderStripGantt = new NeoHeaderStrip();
			this.btnPrintGantt = new System.Windows.Forms.ToolStripButton();
			this.btnExpand = new System.Windows.Forms.ToolStripButton();
			this.btnExportGantt = new System.Windows.Forms.ToolStripButton();
			this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
			this.btnParticipants = new System.Windows.Forms.ToolStripButton();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.explorerGrid = new NeoUltraGrid();
			this.tabReport = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panelReport = new System.Windows.Forms.Panel();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.neoHeaderStripBrowser = new NeoHeaderStrip();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.webBrowserWorkTime = new System.Windows.Forms.WebBrowser();
			this.neoHeaderStripBrowserWorkTime = new NeoHeaderStrip();
			this.btnPrintWorkTimeReport = new System.Windows.Forms.ToolStripButton();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.webBrowserBudget = new System.Windows.Forms.WebBrowser();
			this.neoHeaderStripBrowserBudget = new NeoHeaderStrip();
			this.btnPrintBudgetReport = new System.Windows.Forms.ToolStripButton();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.webBrowserActions = new System.Windows.Forms.WebBrowser();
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
			this.treeFinder = new NeoFind();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelGANTT)).BeginInit();
			this.ultraGridBagLayoutPanelGANTT.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ganttChart)).BeginInit();
			this.neoHeaderStripGantt.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.tabReport.SuspendLayout();
			this.panelReport.SuspendLayout();
			this.neoHeaderStripBrowser.SuspendLayout();
			this.ultraTabPageControl8.SuspendLayout();
			this.neoHeaderStripBrowserWorkTime.SuspendLayout();
			this.ultraTabPageControl9.SuspendLayout();
			this.neoHeaderStripBrowserBudget.SuspendLayout();
			this.ultraTabPageControl10.SuspendLayout();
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
			this.ultraTabPageControl1.Size = new System.Drawing.Size(249, 616);
			// 
			// explorerTree
			// 
			this.explorerTree.BackColor = System.Drawing.Color.Transparent;
			this.explorerTree.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("explorerTree.ButtonAddImage")));
			this.explorerTree.ButtonAddToolTip = "Añadir";
			this.explorerTree.ButtonAddVisible = false;
			this.explorerTree.ButtonDeleteVisible = false;
			this.explorerTree.ButtonExcelExportVisible = false;
			this.explorerTree.ButtonFindVisible = false;
			this.explorerTree.ButtonRefreshVisible = false;
			this.explorerTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorerTree.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.explorerTree.HeaderLabel = "";
			this.explorerTree.HeaderLabelVisible = true;
			this.explorerTree.Location = new System.Drawing.Point(0, 0);
			this.explorerTree.Margin = new System.Windows.Forms.Padding(4);
			this.explorerTree.MultiSelect = true;
			this.explorerTree.Name = "explorerTree";
			appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			_override1.SelectedNodeAppearance = appearance1;
			_override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.explorerTree.Override = _override1;
			this.explorerTree.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("explorerTree.RootNodes")));
			this.explorerTree.SelectionBehaviour = ((Infragistics.Win.UltraWinTree.SelectionBehavior)(0));
			this.explorerTree.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.explorerTree.ShowLabelsInButtons = false;
			this.explorerTree.ShowRootLines = true;
			this.explorerTree.Size = new System.Drawing.Size(249, 616);
			this.explorerTree.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
			this.explorerTree.TabIndex = 0;
			this.explorerTree.ToolBarVisible = true;
			this.explorerTree.selectionDragStart += new System.EventHandler(this.explorerTree_selectionDragStart);
			this.explorerTree.nodeDragDrop += new System.Windows.Forms.DragEventHandler(this.explorerTree_nodeDragDrop);
			this.explorerTree.beforeNodesSelected += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.explorerTree_beforeNodesSelected);
			this.explorerTree.nodeDoubleClick += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.explorerTree_nodeDoubleClick);
			this.explorerTree.nodeQueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.explorerTree_nodeQueryContinueDrag);
			this.explorerTree.findClick += new System.EventHandler(this.explorerTree_findClick);
			this.explorerTree.nodeDragOver += new System.Windows.Forms.DragEventHandler(this.explorerTree_nodeDragOver);
			this.explorerTree.nodeDragLeave += new System.EventHandler(this.explorerTree_nodeDragLeave);
			this.explorerTree.nodeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.explorerTree_nodeExpand);
			this.explorerTree.nodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.explorerTree_nodesSelected);
			this.explorerTree.refreshClick += new System.EventHandler(this.explorerTree_refreshClick);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.explorerSearch);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(249, 616);
			// 
			// explorerSearch
			// 
			this.explorerSearch.BackColor = System.Drawing.Color.White;
			this.explorerSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorerSearch.Location = new System.Drawing.Point(0, 0);
			this.explorerSearch.Name = "explorerSearch";
			this.explorerSearch.Size = new System.Drawing.Size(249, 616);
			this.explorerSearch.TabIndex = 0;
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.ultraGridBagLayoutPanelGANTT);
			this.ultraTabPageControl7.Controls.Add(this.ganttChart);
			this.ultraTabPageControl7.Controls.Add(this.neoHeaderStripGantt);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(672, 616);
			// 
			// ultraGridBagLayoutPanelGANTT
			// 
			this.ultraGridBagLayoutPanelGANTT.BackColor = System.Drawing.Color.White;
			this.ultraGridBagLayoutPanelGANTT.Controls.Add(this.ultraGroupBox1);
			this.ultraGridBagLayoutPanelGANTT.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelGANTT.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelGANTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraGridBagLayoutPanelGANTT.Location = new System.Drawing.Point(150, 258);
			this.ultraGridBagLayoutPanelGANTT.Name = "ultraGridBagLayoutPanelGANTT";
			this.ultraGridBagLayoutPanelGANTT.Size = new System.Drawing.Size(357, 179);
			this.ultraGridBagLayoutPanelGANTT.TabIndex = 2;
			// 
			// ultraGroupBox1
			// 
			appearance2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ultraGroupBox1.ContentAreaAppearance = appearance2;
			this.ultraGroupBox1.Controls.Add(this.lblGanttMessage);
			this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint1.OriginX = 0;
			gridBagConstraint1.OriginY = 1;
			this.ultraGridBagLayoutPanelGANTT.SetGridBagConstraint(this.ultraGroupBox1, gridBagConstraint1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGridBagLayoutPanelGANTT.SetPreferredSize(this.ultraGroupBox1, new System.Drawing.Size(200, 110));
			this.ultraGroupBox1.Size = new System.Drawing.Size(357, 179);
			this.ultraGroupBox1.TabIndex = 1;
			this.ultraGroupBox1.ViewStyle = ((Infragistics.Win.Misc.GroupBoxViewStyle)(3));
			// 
			// lblGanttMessage
			// 
			this.lblGanttMessage.AutoSize = true;
			this.lblGanttMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblGanttMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGanttMessage.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblGanttMessage.Location = new System.Drawing.Point(10, 10);
			this.lblGanttMessage.Name = "lblGanttMessage";
			this.lblGanttMessage.Size = new System.Drawing.Size(134, 18);
			this.lblGanttMessage.TabIndex = 0;
			this.lblGanttMessage.Text = "lblGanttMessage";
			// 
			// ganttChart
			// 
			this.ganttChart.ActivityToolTip = "'Nombre' + ' : ' + ((Name != '')? Name : ID) + '\\n' + 'Inicio' + ' : ' + StartTime + '\\n' + 'Fin' + ' : ' + EndTime+ '     ' + 'Duración' + ' : ' + Duration";
			currentDateIndicator1.Color = System.Drawing.Color.Black;
			currentDateIndicator1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			this.ganttChart.DateIndicators.Add(currentDateIndicator1);
			this.ganttChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ganttChart.FirstVisibleTime = new System.DateTime(2009, 8, 26, 13, 18, 14, 509);
			this.ganttChart.Location = new System.Drawing.Point(0, 22);
			this.ganttChart.Name = "ganttChart";
			this.ganttChart.Size = new System.Drawing.Size(672, 594);
			this.ganttChart.SplitterPosition = 260;
			this.ganttChart.TabIndex = 1;
			this.ganttChart.TableColumns.Clear();
			this.ganttChart.TimeGrids.Clear();
			this.ganttChart.VisibleDuration = System.TimeSpan.Parse("16.23:00:00");
			// 
			// neoHeaderStripGantt
			// 
			this.neoHeaderStripGantt.AutoSize = false;
			this.neoHeaderStripGantt.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.neoHeaderStripGantt.ForeColor = System.Drawing.Color.Black;
			this.neoHeaderStripGantt.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.neoHeaderStripGantt.HeaderStyle = AreaHeaderStyle.Small;
			this.neoHeaderStripGantt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnPrintGantt,
			this.btnExpand,
			this.btnExportGantt,
			this.btnZoomOut,
			this.btnZoomIn,
			this.btnParticipants});
			this.neoHeaderStripGantt.Location = new System.Drawing.Point(0, 0);
			this.neoHeaderStripGantt.Name = "neoHeaderStripGantt";
			this.neoHeaderStripGantt.Size = new System.Drawing.Size(672, 22);
			this.neoHeaderStripGantt.TabIndex = 0;
			this.neoHeaderStripGantt.Text = "neoHeaderStrip1";
			// 
			// btnPrintGantt
			// 
			this.btnPrintGantt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnPrintGantt.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
			this.btnPrintGantt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrintGantt.Name = "btnPrintGantt";
			this.btnPrintGantt.Size = new System.Drawing.Size(92, 19);
			this.btnPrintGantt.Text = "btnPrintGantt";
			this.btnPrintGantt.Click += new System.EventHandler(this.btnPrintGantt_Click);
			// 
			// btnExpand
			// 
			this.btnExpand.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnExpand.Image = global::ZalnoTra.Properties.Resources._16_ARROWOUT;
			this.btnExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(79, 19);
			this.btnExpand.Text = "btnExpand";
			this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
			// 
			// btnExportGantt
			// 
			this.btnExportGantt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnExportGantt.Image = global::ZalnoTra.Properties.Resources._16_EXPORT_TOIMAGE;
			this.btnExportGantt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExportGantt.Name = "btnExportGantt";
			this.btnExportGantt.Size = new System.Drawing.Size(102, 19);
			this.btnExportGantt.Text = "btnExportGantt";
			this.btnExportGantt.Visible = false;
			this.btnExportGantt.Click += new System.EventHandler(this.btnExportGantt_Click);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnZoomOut.Image = global::ZalnoTra.Properties.Resources._16_ZOOM_OUT;
			this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new System.Drawing.Size(87, 19);
			this.btnZoomOut.Text = "btnZoomOut";
			this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnZoomIn.Image = global::ZalnoTra.Properties.Resources._16_ZOOM_IN;
			this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Size = new System.Drawing.Size(79, 19);
			this.btnZoomIn.Text = "btnZoomIn";
			this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
			// 
			// btnParticipants
			// 
			this.btnParticipants.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnParticipants.Image = global::ZalnoTra.Properties.Resources._16_USER_GREEN;
			this.btnParticipants.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnParticipants.Name = "btnParticipants";
			this.btnParticipants.Size = new System.Drawing.Size(99, 19);
			this.btnParticipants.Text = "btnParticipants";
			this.btnParticipants.Click += new System.EventHandler(this.btnParticipants_Click);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.explorerGrid);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(672, 616);
			// 
			// explorerGrid
			// 
			this.explorerGrid.AllowUpdate = false;
			this.explorerGrid.AutoResizeColumns = true;
			this.explorerGrid.BackColor = System.Drawing.Color.Transparent;
			this.explorerGrid.ButtonAddVisible = false;
			this.explorerGrid.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
			this.explorerGrid.ButtonDeleteVisible = false;
			this.explorerGrid.ButtonExcelExportVisible = false;
			this.explorerGrid.ButtonRefreshVisible = false;
			this.explorerGrid.ButtonRightText = "A cliente";
			this.explorerGrid.ButtonRightTooltip = "Pasar a indicador de cliente";
			this.explorerGrid.ButtonRightVisible = false;
			this.explorerGrid.ButtonSendVisible = false;
			this.explorerGrid.ButtonUndoVisible = false;
			this.explorerGrid.ButtonViewText = "Editar";
			this.explorerGrid.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
			this.explorerGrid.ButtonViewVisible = false;
			this.explorerGrid.ClearGroupByColumnsOnAdd = true;
			this.explorerGrid.ClearGroupByColumnsOnDelete = true;
			this.explorerGrid.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
			this.explorerGrid.ColumnWidths = null;
			this.explorerGrid.DataSource = null;
			this.explorerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorerGrid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.explorerGrid.FooterVisible = true;
			this.explorerGrid.GroupByBoxHidden = false;
			this.explorerGrid.HeaderLabel = "";
			this.explorerGrid.HeaderLabelVisible = true;
			this.explorerGrid.Location = new System.Drawing.Point(0, 0);
			this.explorerGrid.Name = "explorerGrid";
			this.explorerGrid.Size = new System.Drawing.Size(672, 616);
			this.explorerGrid.TabIndex = 4;
			this.explorerGrid.ToolbarHeight = 22;
			this.explorerGrid.ToolBarVisible = true;
			this.explorerGrid.UsePercentualWidths = true;
			this.explorerGrid.refreshEvent += new System.EventHandler(this.explorerGrid_refreshEvent);
			this.explorerGrid.Resize += new System.EventHandler(this.explorerGrid_Resize);
			this.explorerGrid.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.explorerGrid_initializeRowEvent);
			this.explorerGrid.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.explorerGrid_beforeCellUpdateEvent);
			this.explorerGrid.undoEvent += new System.EventHandler(this.explorerGrid_undoEvent);
			this.explorerGrid.viewEvent += new System.EventHandler(this.explorerGrid_viewEvent);
			this.explorerGrid.exportToExcelEvent += new System.EventHandler(this.explorerGrid_exportToExcelEvent);
			this.explorerGrid.addEvent += new System.EventHandler(this.explorerGrid_addEvent);
			this.explorerGrid.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.explorerGrid_rowDoubleClickEvent);
			this.explorerGrid.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.explorerGrid_afterCellUpdateEvent);
			this.explorerGrid.afterSelectChangeEvent += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.explorerGrid_afterSelectChangeEvent);
			this.explorerGrid.mouseRigthButtonUpGridEvent += new System.Windows.Forms.MouseEventHandler(this.explorerGrid_mouseRigthButtonUpGridEvent);
			this.explorerGrid.deleteEvent += new System.EventHandler(this.explorerGrid_deleteEvent);
			// 
			// tabReport
			// 
			this.tabReport.Controls.Add(this.panelReport);
			this.tabReport.Location = new System.Drawing.Point(-10000, -10000);
			this.tabReport.Name = "tabReport";
			this.tabReport.Size = new System.Drawing.Size(672, 616);
			// 
			// panelReport
			// 
			this.panelReport.Controls.Add(this.webBrowser);
			this.panelReport.Controls.Add(this.neoHeaderStripBrowser);
			this.panelReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelReport.Location = new System.Drawing.Point(0, 0);
			this.panelReport.Name = "panelReport";
			this.panelReport.Size = new System.Drawing.Size(672, 616);
			this.panelReport.TabIndex = 3;
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 22);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(672, 594);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
			// 
			// neoHeaderStripBrowser
			// 
			this.neoHeaderStripBrowser.AutoSize = false;
			this.neoHeaderStripBrowser.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.neoHeaderStripBrowser.ForeColor = System.Drawing.Color.Black;
			this.neoHeaderStripBrowser.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.neoHeaderStripBrowser.HeaderStyle = AreaHeaderStyle.Small;
			this.neoHeaderStripBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnPrint,
			this.btnEdit});
			this.neoHeaderStripBrowser.Location = new System.Drawing.Point(0, 0);
			this.neoHeaderStripBrowser.Name = "neoHeaderStripBrowser";
			this.neoHeaderStripBrowser.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.neoHeaderStripBrowser.Size = new System.Drawing.Size(672, 22);
			this.neoHeaderStripBrowser.TabIndex = 3;
			this.neoHeaderStripBrowser.Text = "neoHeaderStrip1";
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrint.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(59, 19);
			this.btnPrint.Text = "lblPrint";
			this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEdit.Image = global::ZalnoTra.Properties.Resources._16_MAGNIFIER;
			this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(55, 19);
			this.btnEdit.Text = "lblEdit";
			this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// ultraTabPageControl8
			// 
			this.ultraTabPageControl8.Controls.Add(this.webBrowserWorkTime);
			this.ultraTabPageControl8.Controls.Add(this.neoHeaderStripBrowserWorkTime);
			this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			this.ultraTabPageControl8.Size = new System.Drawing.Size(672, 616);
			// 
			// webBrowserWorkTime
			// 
			this.webBrowserWorkTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserWorkTime.Location = new System.Drawing.Point(0, 22);
			this.webBrowserWorkTime.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserWorkTime.Name = "webBrowserWorkTime";
			this.webBrowserWorkTime.Size = new System.Drawing.Size(672, 594);
			this.webBrowserWorkTime.TabIndex = 1;
			this.webBrowserWorkTime.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserWorkTime_DocumentCompleted);
			// 
			// neoHeaderStripBrowserWorkTime
			// 
			this.neoHeaderStripBrowserWorkTime.AutoSize = false;
			this.neoHeaderStripBrowserWorkTime.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.neoHeaderStripBrowserWorkTime.ForeColor = System.Drawing.Color.Black;
			this.neoHeaderStripBrowserWorkTime.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.neoHeaderStripBrowserWorkTime.HeaderStyle = AreaHeaderStyle.Small;
			this.neoHeaderStripBrowserWorkTime.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnPrintWorkTimeReport});
			this.neoHeaderStripBrowserWorkTime.Location = new System.Drawing.Point(0, 0);
			this.neoHeaderStripBrowserWorkTime.Name = "neoHeaderStripBrowserWorkTime";
			this.neoHeaderStripBrowserWorkTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.neoHeaderStripBrowserWorkTime.Size = new System.Drawing.Size(672, 22);
			this.neoHeaderStripBrowserWorkTime.TabIndex = 0;
			this.neoHeaderStripBrowserWorkTime.Text = "neoHeaderStrip1";
			// 
			// btnPrintWorkTimeReport
			// 
			this.btnPrintWorkTimeReport.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
			this.btnPrintWorkTimeReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrintWorkTimeReport.Name = "btnPrintWorkTimeReport";
			this.btnPrintWorkTimeReport.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnPrintWorkTimeReport.Size = new System.Drawing.Size(145, 19);
			this.btnPrintWorkTimeReport.Text = "btnPrintWorkTimeReport";
			this.btnPrintWorkTimeReport.Click += new System.EventHandler(this.btnPrintWokTimeReport_Click);
			// 
			// ultraTabPageControl9
			// 
			this.ultraTabPageControl9.Controls.Add(this.webBrowserBudget);
			this.ultraTabPageControl9.Controls.Add(this.neoHeaderStripBrowserBudget);
			this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl9.Name = "ultraTabPageControl9";
			this.ultraTabPageControl9.Size = new System.Drawing.Size(672, 616);
			// 
			// webBrowserBudget
			// 
			this.webBrowserBudget.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserBudget.Location = new System.Drawing.Point(0, 22);
			this.webBrowserBudget.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserBudget.Name = "webBrowserBudget";
			this.webBrowserBudget.Size = new System.Drawing.Size(672, 594);
			this.webBrowserBudget.TabIndex = 1;
			this.webBrowserBudget.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserBudget_DocumentCompleted);
			// 
			// neoHeaderStripBrowserBudget
			// 
			this.neoHeaderStripBrowserBudget.AutoSize = false;
			this.neoHeaderStripBrowserBudget.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.neoHeaderStripBrowserBudget.ForeColor = System.Drawing.Color.Black;
			this.neoHeaderStripBrowserBudget.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.neoHeaderStripBrowserBudget.HeaderStyle = AreaHeaderStyle.Small;
			this.neoHeaderStripBrowserBudget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnPrintBudgetReport});
			this.neoHeaderStripBrowserBudget.Location = new System.Drawing.Point(0, 0);
			this.neoHeaderStripBrowserBudget.Name = "neoHeaderStripBrowserBudget";
			this.neoHeaderStripBrowserBudget.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.neoHeaderStripBrowserBudget.Size = new System.Drawing.Size(672, 22);
			this.neoHeaderStripBrowserBudget.TabIndex = 0;
			this.neoHeaderStripBrowserBudget.Text = "neoHeaderStrip1";
			// 
			// btnPrintBudgetReport
			// 
			this.btnPrintBudgetReport.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
			this.btnPrintBudgetReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrintBudgetReport.Name = "btnPrintBudgetReport";
			this.btnPrintBudgetReport.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnPrintBudgetReport.Size = new System.Drawing.Size(132, 19);
			this.btnPrintBudgetReport.Text = "btnPrintBudgetReport";
			this.btnPrintBudgetReport.Click += new System.EventHandler(this.btnPrintBudgetReport_Click);
			// 
			// ultraTabPageControl10
			// 
			this.ultraTabPageControl10.Controls.Add(this.webBrowserActions);
			this.ultraTabPageControl10.Location = new System.Drawing.Point(1, 1);
			this.ultraTabPageControl10.Name = "ultraTabPageControl10";
			this.ultraTabPageControl10.Size = new System.Drawing.Size(672, 616);
			// 
			// webBrowserActions
			// 
			this.webBrowserActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserActions.Location = new System.Drawing.Point(0, 0);
			this.webBrowserActions.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserActions.Name = "webBrowserActions";
			this.webBrowserActions.Size = new System.Drawing.Size(672, 616);
			this.webBrowserActions.TabIndex = 0;
			this.webBrowserActions.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserActions_DocumentCompleted);
			// 
			// saveExcelDialog
			// 
			this.saveExcelDialog.DefaultExt = "xls";
			this.saveExcelDialog.Filter = "Excel(*.xls)|*.xls";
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
			this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(672, 616);
			// 
			// ultraTabSharedControlsPage4
			// 
			this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
			this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(249, 616);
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
			this.tabCtlLeft.Size = new System.Drawing.Size(251, 639);
			this.tabCtlLeft.TabIndex = 4;
			this.tabCtlLeft.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
			appearance3.Image = resources.GetObject("appearance1.Image");
			ultraTab1.Appearance = appearance3;
			ultraTab1.Key = "STRUCTURE";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "lblTree";
			appearance4.Image = resources.GetObject("appearance2.Image");
			ultraTab2.Appearance = appearance4;
			ultraTab2.Key = "FILTER";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "lblFilter";
			this.tabCtlLeft.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTab1,
			ultraTab2});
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
			this.tabCtlRight.Controls.Add(this.tabReport);
			this.tabCtlRight.Controls.Add(this.ultraTabPageControl7);
			this.tabCtlRight.Controls.Add(this.ultraTabPageControl8);
			this.tabCtlRight.Controls.Add(this.ultraTabPageControl9);
			this.tabCtlRight.Controls.Add(this.ultraTabPageControl10);
			this.tabCtlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabCtlRight.ImageTransparentColor = System.Drawing.Color.White;
			this.tabCtlRight.Location = new System.Drawing.Point(256, 0);
			this.tabCtlRight.Name = "tabCtlRight";
			this.tabCtlRight.SharedControlsPage = this.ultraTabSharedControlsPage3;
			this.tabCtlRight.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
			this.tabCtlRight.Size = new System.Drawing.Size(674, 639);
			this.tabCtlRight.TabIndex = 5;
			this.tabCtlRight.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
			appearance5.Image = global::ZalnoTra.Properties.Resources._16_GANTT;
			ultraTab3.Appearance = appearance5;
			ultraTab3.Key = "GANTT";
			ultraTab3.TabPage = this.ultraTabPageControl7;
			ultraTab3.Text = "lblGantt";
			ultraTab3.Visible = false;
			appearance6.Image = resources.GetObject("appearance3.Image");
			ultraTab4.Appearance = appearance6;
			ultraTab4.Key = "LIST";
			ultraTab4.TabPage = this.ultraTabPageControl3;
			ultraTab4.Text = "lblList";
			appearance7.Image = global::ZalnoTra.Properties.Resources._16_LIST;
			ultraTab5.Appearance = appearance7;
			ultraTab5.Key = "REPORT";
			ultraTab5.TabPage = this.tabReport;
			ultraTab5.Text = "lblReport";
			appearance8.Image = global::ZalnoTra.Properties.Resources._16_CLOCK;
			ultraTab6.Appearance = appearance8;
			ultraTab6.Key = "EFFORTS";
			ultraTab6.TabPage = this.ultraTabPageControl8;
			ultraTab6.Text = "lblEforts";
			appearance9.Image = global::ZalnoTra.Properties.Resources._16_MONEYBAG;
			ultraTab7.Appearance = appearance9;
			ultraTab7.Key = "BUDGET";
			ultraTab7.TabPage = this.ultraTabPageControl9;
			ultraTab7.Text = "lblBudget";
			appearance10.Image = global::ZalnoTra.Properties.Resources._16_DOCUMENT_TIME;
			ultraTab8.Appearance = appearance10;
			ultraTab8.Key = "ACTIONS";
			ultraTab8.TabPage = this.ultraTabPageControl10;
			ultraTab8.Text = "lblActions";
			ultraTab8.Visible = false;
			this.tabCtlRight.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTab3,
			ultraTab4,
			ultraTab5,
			ultraTab6,
			ultraTab7,
			ultraTab8});
			this.tabCtlRight.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
			this.tabCtlRight.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabCtlRight_SelectedTabChanged);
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
			this.splitter.Location = new System.Drawing.Point(251, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(5, 639);
			this.splitter.TabIndex = 6;
			this.splitter.TabStop = false;
			this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
			// 
			// treeFinder
			// 
			this.treeFinder.BackColor = System.Drawing.Color.Transparent;
			this.treeFinder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.treeFinder.Location = new System.Drawing.Point(0, 639);
			this.treeFinder.Name = "treeFinder";
			this.treeFinder.Size = new System.Drawing.Size(930, 57);
			this.treeFinder.TabIndex = 2;
			this.treeFinder.TextToFind = "";
			this.treeFinder.Visible = false;
			this.treeFinder.findClick += new System.EventHandler(this.treeFinder_findClick);
			// 
			// NeoUltraExplorerProjects
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.tabCtlRight);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.tabCtlLeft);
			this.Controls.Add(this.treeFinder);
			this.Name = "NeoUltraExplorerProjects";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Size = new System.Drawing.Size(930, 696);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelGANTT)).EndInit();
			this.ultraGridBagLayoutPanelGANTT.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ganttChart)).EndInit();
			this.neoHeaderStripGantt.ResumeLayout(false);
			this.neoHeaderStripGantt.PerformLayout();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.tabReport.ResumeLayout(false);
			this.panelReport.ResumeLayout(false);
			this.neoHeaderStripBrowser.ResumeLayout(false);
			this.neoHeaderStripBrowser.PerformLayout();
			this.ultraTabPageControl8.ResumeLayout(false);
			this.neoHeaderStripBrowserWorkTime.ResumeLayout(false);
			this.neoHeaderStripBrowserWorkTime.PerformLayout();
			this.ultraTabPageControl9.ResumeLayout(false);
			this.neoHeaderStripBrowserBudget.ResumeLayout(false);
			this.neoHeaderStripBrowserBudget.PerformLayout();
			this.ultraTabPageControl10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabCtlLeft)).EndInit();
			this.tabCtlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabCtlRight)).EndInit();
			this.tabCtlRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Loads the satellite-style "labels" assembly by name. Assembly.Load throws if it cannot
		/// be found, which would abort the constructor.
		/// </summary>
		private void InitializeLabels()
		{
			// The ResourceManager base name is also "labels", so keys are looked up in the labels
			// resource set of that assembly.
			rm = new ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

			if(rm != null)
			{		
				// ResourceManager.GetString returns null for a key that is absent, and that null
				// is then assigned as tab text by LoadI18N.
				NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab0 = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab0");
				NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab1 = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab1");
				NeoUltraExplorerProjects_tabCtl_tabCtlRight_tab0 = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tab0");

				// Dialog, export message and report button strings, keyed by the names of the
				// fields they fill.
				NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Title = rm.GetString("NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Title");
				NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Filter = rm.GetString("NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Filter");
				NeoUltraExplorerProjects_finishedExport_Title = rm.GetString("NeoUltraExplorerProjects_finishedExport_Title");
				NeoUltraExplorerProjects_finishedExport_Content = rm.GetString("NeoUltraExplorerProjects_finishedExport_Content");
				NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabREPORT = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabREPORT");
				NeoUltraExplorerProjects_btn_btnPrint = rm.GetString("NeoUltraExplorerProjects_btn_btnPrint");
				NeoUltraExplorerProjects_btn_btnEdit = rm.GetString("NeoUltraExplorerProjects_btn_btnEdit");
				NeoUltraExplorerProjects_strErrorExportToExcel = rm.GetString("NeoUltraExplorerProjects_strErrorExportToExcel");

				// Gantt and extra report tab strings. These keys were added alongside the EFFORTS,
				// BUDGET and ACTIONS tabs.
				NeoUltraExplorerProjects_btn_btnZoomIn = rm.GetString("NeoUltraExplorerProjects_btn_btnZoomIn");
				NeoUltraExplorerProjects_btn_btnZoomOut = rm.GetString("NeoUltraExplorerProjects_btn_btnZoomOut");
				NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabGANTT = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabGANTT");
				NeoUltraExplorerProjects_btn_btnExportToImage = rm.GetString("NeoUltraExplorerProjects_btn_btnExportToImage");
				NeoUltraExplorerProjects_btn_btnExpand = rm.GetString("NeoUltraExplorerProjects_btn_btnExpand");
                NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabEFFORTS = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabEFFORTS");
                NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabBUDGET = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabBUDGET");
                NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabACTIONS = rm.GetString("NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabACTIONS");

			}
		}

		/// <summary>
		/// Applies the loaded strings. Tabs are found by the keys set in InitializeComponent, and
		/// header strip items are found by their Name property.
		/// </summary>
		private void LoadI18N()
		{
			tabCtlLeft.Tabs["STRUCTURE"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab0;
			tabCtlLeft.Tabs["FILTER"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlLeft_tab1;
			tabCtlRight.Tabs["LIST"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tab0;
			tabCtlRight.Tabs["REPORT"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabREPORT;

			// Tabs are renamed whether visible or not, so GANTT and ACTIONS already carry their
			// text when they are later shown.
			tabCtlRight.Tabs["GANTT"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabGANTT;
            tabCtlRight.Tabs["EFFORTS"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabEFFORTS;
            tabCtlRight.Tabs["BUDGET"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabBUDGET;
            tabCtlRight.Tabs["ACTIONS"].Text = NeoUltraExplorerProjects_tabCtl_tabCtlRight_tabACTIONS;

			// Only the zoom buttons, print, export and expand are relabelled. btnParticipants
			// keeps its designer text.
			btnZoomIn.Text = NeoUltraExplorerProjects_btn_btnZoomIn;
			btnZoomOut.Text = NeoUltraExplorerProjects_btn_btnZoomOut;

			// The filter set here is replaced with a fixed pattern each time an export runs.
			saveExcelDialog.Title = NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Title;
			saveExcelDialog.Filter = NeoUltraExplorerProjects_saveDlg_saveExcelDialog_Filter;

			// Items["btnPrint"] and Items["btnEdit"] match ToolStripItem.Name, so renaming those
			// buttons in the designer breaks these lookups.
			neoHeaderStripBrowser.Items["btnPrint"].Text = NeoUltraExplorerProjects_btn_btnPrint;			
			neoHeaderStripBrowser.Items["btnEdit"].Text = NeoUltraExplorerProjects_btn_btnEdit;	
			// The single print label is reused for the Gantt print button and both browser print
			// buttons.
			btnPrintGantt.Text = NeoUltraExplorerProjects_btn_btnPrint;
			btnExportGantt.Text = NeoUltraExplorerProjects_btn_btnExportToImage;
			btnExpand.Text = NeoUltraExplorerProjects_btn_btnExpand;

            neoHeaderStripBrowserWorkTime.Items["btnPrintWorkTimeReport"].Text = NeoUltraExplorerProjects_btn_btnPrint;
            neoHeaderStripBrowserBudget.Items["btnPrintBudgetReport"].Text = NeoUltraExplorerProjects_btn_btnPrint;
		}
		#region Events treeFinder
		/// <summary>
		/// Shows the find bar while the tree's find button is checked and hides it otherwise. The
		/// search itself is reported through treeFinder_findClick.
		/// </summary>
		private void explorerTree_findClick(object sender, EventArgs e)
		{
			// Activamos o desactivamos el NeoFind
			treeFinder.Visible = explorerTree.ButtonFindChecked;	
		}

		/// <summary>
		/// Like the other tree handlers, it re-raises the tree's event only when something is
		/// subscribed, passing the tree's sender and args unchanged.
		/// </summary>
		private void explorerTree_nodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if (treeNodesSelected != null)
			{
				treeNodesSelected(sender, e);
			}		
		}

		private void explorerTree_beforeNodesSelected(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
			if (treeNodesBeforeSelected != null)
			{
				treeNodesBeforeSelected(sender, e);
			}	
		}

		/// <summary>
		/// Forwards the cancelable args object itself, so a subscriber's changes to it are seen by
		/// the tree that raised it.
		/// </summary>
		private void explorerTree_nodeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
			if (treeNodeExpanded != null)
			{
				treeNodeExpanded(sender, e);
			}		
		}

		private void explorerTree_nodeDoubleClick(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (treeNodeDoubleClicked != null)
			{
				treeNodeDoubleClicked(sender, e);
			}	
		}

		/// <summary>
		/// Relayed with the tree as sender, unlike the grid refresh, which uses this control.
		/// </summary>
		private void explorerTree_refreshClick(object sender, System.EventArgs e)
		{
			if (treeRefreshClicked != null)
			{
				treeRefreshClicked(sender, e);
			}				
		}
		#endregion

		#region Events Grid
		/// <summary>
		/// Grid events are forwarded with the grid's sender and args so subscribers can act on the
		/// row or cell directly.
		/// </summary>
		private void explorerGrid_initializeRowEvent(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			if (listRowInitialized!= null)
			{
				listRowInitialized(sender, e);
			}	
		}

		private void explorerGrid_afterSelectChangeEvent(object sender,  Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			if (listSelectChanged != null)
			{
				listSelectChanged(sender, e);
			}	
		}

		private void explorerGrid_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (listAfterCellUpdate != null)
			{
				listAfterCellUpdate(sender, e);
			}
		}

		/// <summary>
		/// The same BeforeCellUpdateEventArgs instance reaches subscribers, so changes they make to
		/// it are seen by the grid.
		/// </summary>
		private void explorerGrid_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{		
			if (listBeforeCellUpdate != null)
			{
				listBeforeCellUpdate(sender, e);
			}
		}

		/// <summary>
		/// Handles Excel export entirely inside the control. It asks for a path, exports the grid,
		/// then offers to open the file. Nothing happens when the dialog is cancelled.
		/// </summary>
		private void explorerGrid_exportToExcelEvent(object sender, EventArgs e)
		{
			// Overwrites the localized filter from LoadI18N, so the dialog always offers only .xls
			// files.
			saveExcelDialog.Filter = "Excel(*.xls)|*.xls";

			if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// A failure here, in the question box or in starting the process jumps to the
					// catch and shows the generic export error.
					explorerGrid.ExportToExcel(saveExcelDialog.FileName);
					
					DialogResult answer = NeoMessage.ShowQuestion(NeoUltraExplorerProjects_finishedExport_Title, NeoUltraExplorerProjects_finishedExport_Content);

					// The file is opened only if the user answers Yes and the export actually left
					// a file at the chosen path.
					if ((answer == DialogResult.Yes) && File.Exists(saveExcelDialog.FileName))
					{																												          					
						// Starting a process with the spreadsheet's path as FileName asks the
						// shell to open it with whatever application is associated with .xls.
						Process p = new Process();
						p.StartInfo.FileName = saveExcelDialog.FileName;
						p.Start();
					}
				}
				catch
				{
                    // The exception is not kept. The user sees only the localized error text,
                    // under an empty title.
                    NeoMessage.ShowError("", NeoUltraExplorerProjects_strErrorExportToExcel);				
				}
			}
		}					

		private void explorerGrid_addEvent(object sender, EventArgs e)
		{
			if (gridAddEvent != null)
			{
				gridAddEvent(sender, e);
			}			
		}

		private void explorerGrid_deleteEvent(object sender, EventArgs e)
		{
			if (gridDeleteEvent != null)
			{
				gridDeleteEvent(sender, e);
			}
		}

		private void explorerGrid_undoEvent(object sender, EventArgs e)
		{
			if (gridUndoEvent != null)
			{
				gridUndoEvent(sender, e);
			}
		}

		private void explorerGrid_viewEvent(object sender, EventArgs e)
		{
			if (gridViewEvent != null)
			{
				gridViewEvent(sender, e);
			}
		}

        /// <summary>
        /// Unlike the other grid relays, this passes this control as sender, so subscribers cannot
        /// get the grid from sender.
        /// </summary>
        private void explorerGrid_refreshEvent(object sender, EventArgs e)
        {
            if (listRefreshClicked != null)
            {
                listRefreshClicked(this, e);
            }           
        }		

        private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitterMoved != null)
            {
                splitterMoved(sender, e);
            }
        }
        #endregion
		#region Events explorerSearch
		private void explorerSearch_searchClick(object sender, EventArgs e)
		{
			if (treeSearchClicked != null)
			{
				treeSearchClicked(sender, e);
			}
		}		
		#endregion

		#region Events treeFinder
		/// <summary>
		/// Relayed with this control as sender. The find bar's text is not passed along in the
		/// args.
		/// </summary>
		private void treeFinder_findClick(object sender, EventArgs e)
		{
			if (findClicked != null)
			{
				findClicked(this, e);
			}
		}
		#endregion


		#region Métodos auxiliares
		#region Tab izquierda
		/// <summary>
		/// Selecciona el TAB de estructura de la izquierda
		/// </summary>
		public void SelectStructureTab()
		{
			// Finds the tab's position by key, then selects the tab at that index in the left
			// strip.
			tabCtlLeft.SelectedTab = tabCtlLeft.Tabs[tabCtlLeft.Tabs.IndexOf("STRUCTURE")];
		}
		#endregion

		#region Tab de resultados de la derecha
		/// <summary>
		/// Selecciona el TAB de listado
		/// </summary>
		public void SelectListTab()
		{
			// Makes LIST and REPORT mutually exclusive: LIST is shown and selected, REPORT hidden.
			// ShowBothTabs brings both back.
			tabCtlRight.Tabs["LIST"].Visible = true;
			tabCtlRight.Tabs["REPORT"].Visible = false;

			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
		}

		/// <summary>
		/// Selecciona el TAB de informe (actualmente browser)
		/// </summary>
		public void SelectReportTab()
		{			
			// Mirror of SelectListTab: REPORT is shown and selected, LIST hidden.
			tabCtlRight.Tabs["REPORT"].Visible = true;
			tabCtlRight.Tabs["LIST"].Visible = false;

			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("REPORT")];		
		}

		/// <summary>
		/// Selecciona el TAB del gantt
		/// </summary>
		public void SelectGanttTab()
		{
			// Leaves visibility alone. GANTT starts hidden and only ShowGanttTab makes it visible.
			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("GANTT")];		
		}

        public void HideGanttTab()
        {
            tabCtlRight.Tabs["GANTT"].Visible = false;        
        }

        public void ShowGanttTab()
        {
            tabCtlRight.Tabs["GANTT"].Visible = true;
        }

		/// <summary>
		/// Selecciona y muestra los dos TAB (list y informe) 
		/// </summary>
		public void ShowBothTabs()
		{
			// Shows both tabs and gives LIST the selection.
			tabCtlRight.Tabs["LIST"].Visible = true;
			tabCtlRight.Tabs["REPORT"].Visible = true;			
			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
		}

		/// <summary>
		/// Hace visible el TAB de listado y lo selecciona
		/// </summary>
		public void ShowListTab()
		{
			// Selects LIST before marking it visible. Unlike SelectListTab, REPORT keeps whatever
			// visibility it had.
			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
			tabCtlRight.Tabs["LIST"].Visible = true;			    			
		}

		/// <summary>
		/// Hace visible el TAB de informe y lo selecciona
		/// </summary>
		public void ShowReportTab()
		{
			// Selects REPORT and makes it visible, leaving LIST unchanged.
			tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("REPORT")];
			tabCtlRight.Tabs["REPORT"].Visible = true;						
		}

		/// <summary>
		/// Hace invisible el TAB de listado
		/// </summary>
		public void HideListTab()
		{			
			tabCtlRight.Tabs["LIST"].Visible = false;			    			
		}

		/// <summary>
		/// Hace invisible el TAB de informe
		/// </summary>
		public void HideReportTab()
		{									
			tabCtlRight.Tabs["REPORT"].Visible = false;						
		}

		/// <summary>
		/// Hace visible el TAB de informe
		/// </summary>
		public void ShowReportTabWithoutSelect()
		{			
			tabCtlRight.Tabs["REPORT"].Visible = true;						
		}

		/// <summary>
		/// Hace visible el TAB de listado
		/// </summary>
		public void ShowListTabWithoutSelect()
		{			
			tabCtlRight.Tabs["LIST"].Visible = true;						
		}

		/// <summary>
		/// Selecciona un TAB por su key
		/// </summary>
		public void SelectTab(string tabKey)
		{
			// An unknown key is ignored silently, so the selection stays where it was.
			if (tabCtlRight.Tabs.Exists(tabKey))
			{
				tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabKey];
			}
		}

		/// <summary>
		/// Añade un nuevo TAB a los TABS de informe y lo selecciona. Además le pasa el control que contiene
		/// </summary>
		public void AddNewTab(Control tabControl, object tabImage, string tabName, string tabKey)
		{
			// A null control adds nothing. Otherwise a new tab with the given key, text and
			// optional image is appended to the right strip, the control is placed on a fresh
			// page, and the new tab is selected. Failures go to NeoExceptionManagement instead of
			// the caller.
			if (tabControl != null)
			{
				try
				{

					// Creación del TAB
					Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
					Infragistics.Win.UltraWinTabControl.UltraTab ultraTab = new Infragistics.Win.UltraWinTabControl.UltraTab();

					// Layout is suspended on the new page, the tab strip and this control, then
					// resumed in that same order once the tab and page are attached.
					ultraTabPageControl.SuspendLayout();
					tabCtlRight.SuspendLayout();
					this.SuspendLayout();

					// Configuración del TAB de la derecha
					if (tabImage!=null)
					{
						// Without an image the tab keeps its default appearance.
						ultraTab.Appearance.Image = tabImage;            
					}
					ultraTab.Key = tabKey;
					ultraTab.Text = tabName;
					ultraTab.TabPage = ultraTabPageControl;

					// The tab is registered with the strip before the content control is placed on
					// its page.
					tabCtlRight.Tabs.Add(ultraTab);

					// Configuración del TabPage
					ultraTabPageControl.Controls.Add(tabControl);
					// Every added page gets this same Name. Tabs are told apart by their key, not
					// by the page name.
					ultraTabPageControl.Name = "ultraTabPageControl";

					// Configuración de la tab de contenidos
					tabCtlRight.Controls.Add(ultraTabPageControl);
					ultraTabPageControl.ResumeLayout(false);

					tabCtlRight.ResumeLayout(false);
					this.ResumeLayout(false);
					this.PerformLayout();

					// Selection comes last, after layout resumes, so the new page is laid out when
					// it appears.
					tabCtlRight.SelectedTab = ultraTab;
				}
				catch (Exception e)
				{
					NeoExceptionManagement.ManageException(e, "Excepción creando una nueva tab en NeoUltraExplorerProjects");
				}
			}
		}

        /// <summary>
        /// Reports whether any right-hand tab has this key, visible or not. Useful before AddNewTab
        /// or CloseTab.
        /// </summary>
        public bool ExistTab(string tabKey)
        {
            return tabCtlRight.Tabs.Exists(tabKey);
        }

		/// <summary>
		/// Cierra la pestaña donde está un control
		/// </summary>
		public void CloseTab(Control control)
		{
			// Expects the control to sit directly on the page that AddNewTab created. If its
			// parent is any other type, the cast throws and the exception is reported. A null
			// parent casts to null and nothing is removed.
			if (control != null)
			{
				try
				{
					Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabToDelete = (Infragistics.Win.UltraWinTabControl.UltraTabPageControl)control.Parent;
                    // The LIST tab can never be removed through this method.
                    if (tabToDelete != null && tabToDelete.Tab.Key != "LIST")
				    {
                        tabCtlRight.Tabs.Remove(tabToDelete.Tab);
				    }
				}
				catch(Exception e)
				{
					NeoExceptionManagement.ManageException(e, "Excepción cerrando una tab en NeoUltraExplorerProjects");
				}
			}
		}

		/// <summary>
		/// Cierra la pestaña por el key
		/// </summary>
		public void CloseTab(string tabKey)
		{
            // The key "LIST" is refused, and a key that does not exist is skipped. Otherwise the
            // matching tab is removed from the right strip.
            if (tabKey != "LIST")
            {
                try
                {
                    if (tabCtlRight.Tabs.Exists(tabKey))
                    {
                        tabCtlRight.Tabs.Remove(tabCtlRight.Tabs[tabKey]);
                    }
                }
                catch (Exception e)
                {
                    NeoExceptionManagement.ManageException(e, "Excepción cerrando una tab en NeoUltraExplorerProjects");
                }
            }
		}

		/// <summary>
		/// Cambia el nombre/key de una tab
		/// </summary>
		/// <param name="control">Control de la tab a cambiar</param>
		/// <param name="tabName">Nueva cadena a poner</param>
		public void ChangeTabData(Control control, string tabName, string tabKey)
		{
			// Uses the same parent-page cast as CloseTab. After the key changes, SelectTab,
			// ExistTab and CloseTab(string) must be called with the new key.
			try
			{
				if (control != null)
				{					
					UltraTabPageControl tabPage = (UltraTabPageControl)control.Parent;

					// El texto se asigna a través de la pestaña (Tab) para que se muestre
					tabPage.Tab.Text = tabName;
			
					tabPage.Tab.Key = tabKey;
				}
			}
			catch(Exception e)
			{
				NeoExceptionManagement.ManageException(e, "Excepción al cambiar el nombre y clave de una tab del NeoUltraExplorerProjects");
			}
		}
		#endregion
		#endregion

		#region Propiedades

		#region Tab izquierda
		/// <summary>
		/// Reads and writes the FILTER tab's visibility on the left strip.
		/// </summary>
		public bool FilterTabVisible
		{
			get
			{
				return tabCtlLeft.Tabs["FILTER"].Visible;
			}
			set
			{
				tabCtlLeft.Tabs["FILTER"].Visible = value;
			}
		}

		/// <summary>
		/// Style of the left tab strip. TabRightStyle does the same for the right strip.
		/// </summary>
		public UltraTabControlStyle TabLeftStyle
		{
			get
			{
				return tabCtlLeft.Style;
			}
			set
			{
				tabCtlLeft.Style = value;
			}
		}
		#endregion

		#region Tab der
		public UltraTabControlStyle TabRightStyle
		{
			get
			{
				return tabCtlRight.Style;
			}
			set
			{
				tabCtlRight.Style = value;
			}
		}
		#endregion

		#region Splitter
		/// <summary>
		/// The splitter's colour, which starts as the light blue set in InitializeComponent.
		/// </summary>
		public Color SplitterColor
		{
			get
			{
				return splitter.BackColor;
			}
			set
			{
				splitter.BackColor = value;
			}
		}

		/// <summary>
		/// Takes and returns the splitter's whole Size, not only its width.
		/// </summary>
		public Size SplitterWidth
		{
			get
			{
				return splitter.Size;
			}
			set
			{
				splitter.Size = value;
			}
		}
		#endregion

		/// <summary>
		/// Refers only to the right tab strip. Setting it raises selectedTabChanged through
		/// tabCtlRight_SelectedTabChanged.
		/// </summary>
		public UltraTab SelectedTab
		{
			get
			{
				return tabCtlRight.SelectedTab;
			}
			set
			{
				tabCtlRight.SelectedTab = value;
			}
		}
		
		/// <summary>
		/// The Tree* properties read and write the matching property of explorerTree, with no extra
		/// logic.
		/// </summary>
		public bool TreeButtonRefreshVisible
		{
			get
			{
				return explorerTree.ButtonRefreshVisible;
			}
			set
			{
				explorerTree.ButtonRefreshVisible = value;
			}
		}

		public bool TreeButtonExcelExportVisible
		{
			get
			{
				return explorerTree.ButtonExcelExportVisible;
			}
			set
			{
				explorerTree.ButtonExcelExportVisible = value;
			}
		}

		public bool TreeButtonFindVisible
		{
			get
			{
				return explorerTree.ButtonFindVisible;
			}
			set
			{
				explorerTree.ButtonFindVisible = value;
			}
		}

		public bool TreeToolBarVisible
		{
			get
			{
				return explorerTree.ToolBarVisible;
			}
			set
			{
				explorerTree.ToolBarVisible = value;
			}
		}

		public bool TreeHeaderLabelVisible
		{
			get
			{
				return explorerTree.HeaderLabelVisible;
			}
			set
			{
				explorerTree.HeaderLabelVisible = value;
			}
		}
		
		public string TreeHeaderLabel
		{
			get
			{
				return explorerTree.HeaderLabel;
			}
			set
			{
				explorerTree.HeaderLabel = value;
			}
		}

		public bool TreeMultiSelect
		{
			get
			{
				return explorerTree.MultiSelect;
			}
			set
			{
				explorerTree.MultiSelect = value;
			}
		}

		/// <summary>
		/// The Grid* properties read and write the matching property of explorerGrid, with no extra
		/// logic.
		/// </summary>
		public bool GridAutoResizeColumns
		{
			get
			{
				return explorerGrid.AutoResizeColumns;
			}
			set
			{
				explorerGrid.AutoResizeColumns = value;
			}
		}

		public bool GridUsePercentualWidths
		{
			get
			{
				return explorerGrid.UsePercentualWidths;
			}
			set
			{
				explorerGrid.UsePercentualWidths = value;
			}
		}

		public bool GridButtonAddVisible
		{
			get
			{
				return explorerGrid.ButtonAddVisible;
			}
			set
			{
				explorerGrid.ButtonAddVisible = value;
			}
		}

		public bool GridButtonUndoVisible
		{
			get
			{
				return explorerGrid.ButtonUndoVisible;
			}
			set
			{
				explorerGrid.ButtonUndoVisible = value;
			}
		}

		public bool GridButtonDeleteVisible
		{
			get
			{
				return explorerGrid.ButtonDeleteVisible;
			}
			set
			{
				explorerGrid.ButtonDeleteVisible = value;
			}
		}

		public bool GridButtonViewVisible
		{
			get
			{
				return explorerGrid.ButtonViewVisible;
			}
			set
			{
				explorerGrid.ButtonViewVisible = value;
			}
		}

		public bool GridButtonRefreshVisible
		{
			get
			{
				return explorerGrid.ButtonRefreshVisible;
			}
			set
			{
				explorerGrid.ButtonRefreshVisible = value;
			}
		}

		public bool GridButtonExcelExportVisible
		{
			get
			{
				return explorerGrid.ButtonExcelExportVisible;
			}
			set
			{
				explorerGrid.ButtonExcelExportVisible = value;
			}
		}

		public bool GridToolBarVisible
		{
			get
			{
				return explorerGrid.ToolBarVisible;
			}
			set
			{
				explorerGrid.ToolBarVisible = value;
			}
		}

		public bool GridHeaderLabelVisible
		{
			get
			{
				return explorerGrid.HeaderLabelVisible;
			}
			set
			{
				explorerGrid.HeaderLabelVisible = value;
			}
		}

		public string GridHeaderLabel
		{
			get
			{
				return explorerGrid.HeaderLabel;
			}
			set
			{
				explorerGrid.HeaderLabel = value;
			}
		}

		public bool GridAllowUpdate
		{
			// the property Allow update show or hide the updatability of grid
			get
			{
				return explorerGrid.AllowUpdate;
			}
			set
			{
				explorerGrid.AllowUpdate = value;
			}
		}
	
		/// <summary>
		/// Writing this replaces the localized edit label set by LoadI18N.
		/// </summary>
		public string ReportHeaderEditLabel
		{
			get
			{
				return btnEdit.Text;
			}
			set
			{
				btnEdit.Text = value;
			}
		}

		/// <summary>
		/// Changes only the report header's print button, not the Gantt or browser print buttons
		/// that share the label.
		/// </summary>
		public string ReportHeaderPrintLabel
		{
			get
			{
				return btnPrint.Text;
			}
			set
			{
				btnPrint.Text = value;
			}
		}


		/// <summary>
		/// Getter only. Hosts define bar styles here, or through the public ganttChart field.
		/// </summary>
		public ILOG.Views.Gantt.Windows.Forms.ActivityBarStyleCollection GanttActivityBarStyles
		{
			get
			{
				return ganttChart.ActivityBarStyles;
			}
		}
		#endregion


		/// <summary>
		/// Relayed with this control as sender. The control does nothing else with edit.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (btnEditClicked != null)
			{
				btnEditClicked(this, e);
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{		
			if (btnPrintClicked != null)
			{
				btnPrintClicked(this, e);
			}
		}

		/// <summary>
		/// Grid row double-click, forwarded with the grid's sender and args.
		/// </summary>
		private void explorerGrid_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			if (listRowDoubleClicked!= null)
			{
				listRowDoubleClicked(sender, e);
			}	
		}

		private void explorerGrid_mouseRigthButtonUpGridEvent(object sender, MouseEventArgs e)
		{
			if (mouseRigthButtonUpGridEvent!= null)
			{
				mouseRigthButtonUpGridEvent(sender, e);
			}	
		}

		/// <summary>
		/// The tree drag relays pass the tree's sender and args straight through.
		/// </summary>
		private void explorerTree_nodeDragDrop(object sender, DragEventArgs e)
		{
			if (treeNodeDragDrop!= null)
			{
				treeNodeDragDrop(sender, e);
			}
		}

		private void explorerTree_nodeDragLeave(object sender, EventArgs e)
		{
			if (treeNodeDragLeave!= null)
			{
				treeNodeDragLeave(sender, e);
			}
		}

		private void explorerTree_nodeDragOver(object sender, DragEventArgs e)
		{
			if (treeNodeDragOver!= null)
			{
				treeNodeDragOver(sender, e);
			}
		}

		private void explorerTree_nodeQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (treeNodeQueryContinueDrag!= null)
			{
				treeNodeQueryContinueDrag(sender, e);
			}
		}

		private void explorerTree_selectionDragStart(object sender, EventArgs e)
		{
			if (treeSelectionDragStart!= null)
			{
				treeSelectionDragStart(sender, e);
			}
		}

		/// <summary>
		/// Relays the grid's Resize, which also fires when the splitter or the host resizes the
		/// right pane.
		/// </summary>
		private void explorerGrid_Resize(object sender, EventArgs e)
		{
			if (gridResize!= null)
			{
				gridResize(sender, e);
			}
		}

        /// <summary>
        /// Turns off the browser's built-in context menu and also cancels ContextMenuShowing on the
        /// loaded document. This runs again for each completed document, because each load brings a
        /// new Document.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.Document.ContextMenuShowing += new HtmlElementEventHandler(WebContextMenuShowing);
        }

        /// <summary>
        /// Setting ReturnValue to false cancels the document's default context menu.
        /// </summary>
        void WebContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            if (btnZoomInClicked != null)
            {
                btnZoomInClicked(this, e);
            }           
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            if (btnZoomOutClicked != null)
            {
                btnZoomOutClicked(this, e);
            }           
        }

		/// <summary>
		/// The Gantt toolbar handlers only relay the click, with this control as sender.
		/// </summary>
		private void btnPrintGantt_Click(object sender, EventArgs e)
		{
			if (btnPrintGanttClicked != null)
			{
				btnPrintGanttClicked(this, e);
			}  
		}
		private void btnExportGantt_Click(object sender, EventArgs e)
		{
			if (btnExportGanttClicked != null)
			{
				btnExportGanttClicked(this, e);
			}  
		}

        private void btnExpand_Click(object sender, EventArgs e)
        {
            if (btnExpandGanttClicked != null)
            {
                btnExpandGanttClicked(this, e);
            }
        }

        private void btnParticipants_Click(object sender, EventArgs e)
        {
            if (btnParticipantsClicked != null)
            {
                btnParticipantsClicked(this, e);
            }
        }

        /// <summary>
        /// Passes the strip's SelectedTabChangedEventArgs on, but with this control as sender.
        /// </summary>
        private void tabCtlRight_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (selectedTabChanged != null)
            {
                selectedTabChanged(this, e);
            }
        }

        /// <summary>
        /// Printing is done here, not by the host: it opens the browser's print preview for
        /// whatever document is loaded.
        /// </summary>
        private void btnPrintWokTimeReport_Click(object sender, EventArgs e)
        {
            webBrowserWorkTime.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Suppresses the context menu, as the report browser does, then notifies the host that the
        /// work-time document finished loading.
        /// </summary>
        private void webBrowserWorkTime_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowserWorkTime.IsWebBrowserContextMenuEnabled = false;
            webBrowserWorkTime.Document.ContextMenuShowing += new HtmlElementEventHandler(WebContextMenuShowing2);

            if (browserWorkTimeDocumentCompleted != null)
            {
                browserWorkTimeDocumentCompleted(this, e);
            }  
        }

        void WebContextMenuShowing2(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }

        /// <summary>
        /// Opens the print preview for the budget browser. No event is raised.
        /// </summary>
        private void btnPrintBudgetReport_Click(object sender, EventArgs e)
        {
            webBrowserBudget.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Suppresses the budget browser's context menu. Unlike the work-time and actions browsers,
        /// it raises no completion event.
        /// </summary>
        private void webBrowserBudget_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowserBudget.IsWebBrowserContextMenuEnabled = false;
            webBrowserBudget.Document.ContextMenuShowing += new HtmlElementEventHandler(WebContextMenuShowing3);
        }
        void WebContextMenuShowing3(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }

        /// <summary>
        /// The EFFORTS, BUDGET and ACTIONS visibility properties find their tab by key through
        /// IndexOf and then index the collection.
        /// </summary>
        public bool TabEffortVisible
        {
            get { return tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("EFFORTS")].Visible; }
            set { tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("EFFORTS")].Visible = value; }
        }

        public bool TabBudgetVisible
        {
            get { return tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("BUDGET")].Visible; }
            set { tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("BUDGET")].Visible = value; }
        }

        public bool TabActionsVisible
        {
            get { return tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("ACTIONS")].Visible; }
            set { tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("ACTIONS")].Visible = value; }
        }

        /// <summary>
        /// Suppresses the actions browser's context menu, then raises
        /// browserActionsDocumentCompleted with this control as sender.
        /// </summary>
        private void webBrowserActions_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowserActions.IsWebBrowserContextMenuEnabled = false;
            webBrowserActions.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);

            if (this.browserActionsDocumentCompleted != null)
            {
                browserActionsDocumentCompleted(this, e);
            }        
        }

        void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }	
	}
}
