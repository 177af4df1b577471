/*
 * Builds a composite explorer view with a left tab control holding a node tree (STRUCTURE) and a
 * filter panel (FILTER), a splitter, a right tab control holding a grid (LIST) and two HTML
 * browser panes with print and edit header strips (REPORT, REPORT2), and a find panel docked at
 * the bottom. The constructor builds the child controls, reads localized captions from a "labels"
 * resource assembly into string fields, and then writes them onto tabs, the save dialog and header
 * buttons. Most private handlers only re-raise a child control's event through a public event of
 * the same shape, so hosts subscribe here rather than to the children. Public methods switch which
 * right-hand tabs are visible and selected, add or close extra tabs by key, and properties pass
 * settings straight through to the tree, grid, tab controls and splitter. Tab keys are plain
 * string literals that must match the keys given to the tabs in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Excel;
using NeoUtils;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using Infragistics.Win;
using System.Collections.Generic;

namespace ZalnoTra
{
	/// <summary>
	/// User control that wraps a tree, a filter, a grid and two report browsers and exposes their
	/// events and settings through one surface. The right tab control holds the fixed LIST, REPORT
	/// and REPORT2 tabs and any tabs added later by key.
	/// </summary>
	public class NeoUltraExplorer : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Created in InitializeLabels over the "labels" assembly and kept for the control's
        /// lifetime; only the constructor path reads from it here.
        /// </summary>
        private ResourceManager rm;

        // Control NeoUltraTab
        private String NeoUltraExplorer_tabCtl_tabCtlLeft_tab0;
        /// <summary>
        /// These caption fields are filled once by InitializeLabels and read by LoadI18N, so they
        /// are null until the constructor has run both. A key missing from the resources also
        /// leaves its field null, and that null is then assigned as the caption.
        /// </summary>
        private String NeoUltraExplorer_tabCtl_tabCtlLeft_tab1;

        // Control NeoUltraExplorer
        private String NeoUltraExplorer_tabCtl_tabCtlRight_tab0;
        
        // Control SaveExcelDialog
        private String NeoUltraExplorer_saveDlg_saveExcelDialog_Title;
        /// <summary>
        /// Replaced in the export handler, which sets a fixed filter on the dialog before each
        /// display, so this localized value only applies until the first export.
        /// </summary>
        private String NeoUltraExplorer_saveDlg_saveExcelDialog_Filter;

        // Control NeoUltraExplorer
        private String NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT;
        /// <summary>
        /// Caption for the REPORT2 tab, which InitializeComponent creates hidden; it is read from
        /// resources last, after the error text.
        /// </summary>
        private String NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT2;

        // Control NeoUltraExplorer
        private String NeoUltraExplorer_finishedExport_Title;
        /// <summary>
        /// Title and body of the yes/no question shown after a successful grid export.
        /// </summary>
        private String NeoUltraExplorer_finishedExport_Content;

        /// <summary>
        /// Both header strips use this one print caption and the edit caption below, so the two
        /// report tabs show the same button texts.
        /// </summary>
        private String NeoUltraExplorer_btn_btnPrint;
        private String NeoUltraExplorer_btn_btnEdit;

        // Control NeoUltraExplorer
        private String NeoUltraExplorer_strErrorExportToExcel;

        /// <summary>
        /// Inicializaci?n de etiquetas para traduccion idiomatica 
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load resolves the assembly by its simple name and throws if it cannot be
            // found, so a missing labels assembly makes the constructor fail.
            Assembly labelsAssembly = System.Reflection.Assembly.Load("labels");
            
            // The base name "labels" must match the resource base name embedded in that assembly,
            // or every GetString call below fails.
            rm = new ResourceManager("labels", labelsAssembly);

            // A constructor never yields null, so this branch is always taken; each GetString
            // looks up a key that has the same text as the field it fills.
            if (rm != null)
            {
                // Control NeoUltraTab
                NeoUltraExplorer_tabCtl_tabCtlLeft_tab0 = rm.GetString("NeoUltraExplorer_tabCtl_tabCtlLeft_tab0");
                // The keys read here share the naming pattern of the fields, so a new caption
                // needs both a field and a resource entry with the same name.
                NeoUltraExplorer_tabCtl_tabCtlLeft_tab1 = rm.GetString("NeoUltraExplorer_tabCtl_tabCtlLeft_tab1");

                // Control NeoUltraExplorer
                NeoUltraExplorer_tabCtl_tabCtlRight_tab0 = rm.GetString("NeoUltraExplorer_tabCtl_tabCtlRight_tab0");
                
                // Control SaveExcelDialog
                NeoUltraExplorer_saveDlg_saveExcelDialog_Title = rm.GetString("NeoUltraExplorer_saveDlg_saveExcelDialog_Title");
                // The filter string must follow the SaveFileDialog pattern of description and
                // pattern pairs joined by bars, or assigning it in LoadI18N throws.
                NeoUltraExplorer_saveDlg_saveExcelDialog_Filter = rm.GetString("NeoUltraExplorer_saveDlg_saveExcelDialog_Filter");

                // Control NeoUltraExplorer
                NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT = rm.GetString("NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT");
                
                // Control NeoUltraExplorer
                NeoUltraExplorer_finishedExport_Title = rm.GetString("NeoUltraExplorer_finishedExport_Title");
                NeoUltraExplorer_finishedExport_Content = rm.GetString("NeoUltraExplorer_finishedExport_Content");

                NeoUltraExplorer_btn_btnPrint = rm.GetString("NeoUltraExplorer_btn_btnPrint");
                NeoUltraExplorer_btn_btnEdit = rm.GetString("NeoUltraExplorer_btn_btnEdit");
                
                // Control NeoUltraExplorer
                NeoUltraExplorer_strErrorExportToExcel = rm.GetString("NeoUltraExplorer_strErrorExportToExcel");

                // Read after the other captions but before LoadI18N runs, which is all the order
                // requires.
                NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT2 = rm.GetString("NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT2");

            }
        }

        /// <summary>
        /// Carga de etiquetas idiomáticas
        /// </summary>
        private void LoadI18N()
        {
            //tabCtlLeft
            this.tabCtlLeft.Tabs["STRUCTURE"].Text = NeoUltraExplorer_tabCtl_tabCtlLeft_tab0;
            // LoadI18N must run after InitializeComponent, because it indexes tabs by the keys
            // STRUCTURE, FILTER, LIST, REPORT and REPORT2 and header items by name, all of which
            // are created there. An unknown key or item name here would fail the constructor.
            this.tabCtlLeft.Tabs["FILTER"].Text = NeoUltraExplorer_tabCtl_tabCtlLeft_tab1;

            //tabCtlRight
            this.tabCtlRight.Tabs["LIST"].Text = NeoUltraExplorer_tabCtl_tabCtlRight_tab0;
            // Only the caption changes; visibility of the REPORT tab is left as the designer set
            // it.
            this.tabCtlRight.Tabs["REPORT"].Text = NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT;
            this.tabCtlRight.Tabs["REPORT2"].Text = NeoUltraExplorer_tabCtl_tabCtlRight_tabREPORT2;

            //saveExcelDialog
            this.saveExcelDialog.Title = NeoUltraExplorer_saveDlg_saveExcelDialog_Title;
            // The dialog captions set here apply to every later export, except the filter, which
            // the export handler overwrites.
            this.saveExcelDialog.Filter = NeoUltraExplorer_saveDlg_saveExcelDialog_Filter;
            
            //neoHeaderStripBrowser
            neoHeaderStripBrowser.Items["btnPrint"].Text = NeoUltraExplorer_btn_btnPrint;
            // Items are looked up by the Name given to each ToolStripButton in
            // InitializeComponent, so renaming a button there breaks this lookup.
            neoHeaderStripBrowser.Items["btnEdit"].Text = NeoUltraExplorer_btn_btnEdit;

            //neoHeaderStripReport2
            neoHeaderStripReport2.Items["btnPrintReport2"].Text = NeoUltraExplorer_btn_btnPrint;
            // The second strip reuses the same print and edit strings as the first.
            neoHeaderStripReport2.Items["btnEditReport2"].Text = NeoUltraExplorer_btn_btnEdit;


        }

		/// <summary>
		/// Eventos para capturar
		/// </summary>
		/// 
		#region Eventos
		public event Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler treeNodesSelected;
		/// <summary>
		/// Each event here is raised by one private handler below, and only when it has
		/// subscribers. Most handlers pass the child control as sender, but the grid refresh, the
		/// find panel and the header buttons pass this explorer.
		/// </summary>
		public event Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler treeNodesBeforeSelected;
		/// <summary>
		/// Fed from the tree's nodeExpand before the node expands, with cancelable arguments, so a
		/// subscriber can stop the expansion.
		/// </summary>
		public event Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler treeNodeExpanded;
		public event Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler treeNodeDoubleClicked;
		public event Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler listRowDoubleClicked;
		public event Infragistics.Win.UltraWinGrid.InitializeRowEventHandler listRowInitialized;
		public event Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler listSelectChanged;
		public event Infragistics.Win.UltraWinGrid.CellEventHandler listAfterCellUpdate;
		public event Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler listBeforeCellUpdate;
		/// <summary>
		/// The handler that raises this is explorerSearch_searchClick; subscribers get the filter
		/// control as sender.
		/// </summary>
		public event EventHandler treeSearchClicked;
		public event EventHandler treeRefreshClicked;
		public event EventHandler listRefreshClicked;
        public event EventHandler findClicked;
        public event EventHandler gridViewEvent;
        public event EventHandler gridDeleteEvent;
        public event EventHandler gridAddEvent;
        public event EventHandler gridUndoEvent;
        /// <summary>
        /// Raised by btnPrint_Click with the explorer as sender, not the button.
        /// </summary>
        public event EventHandler btnPrintClicked;          // Cuando se hace click en botón Imprimir de la Info de cabecera del visor de informes
        public event EventHandler btnEditClicked;           // Cuando se hace click en botón Editar de la Info de cabecera del visor de informes
        public event EventHandler btnPrintReport2Clicked;   // Cuando se hace click en botón Imprimir de la Info de cabecera del visor de informes 2
        public event EventHandler btnEditReport2Clicked;    // Cuando se hace click en botón Editar de la Info de cabecera del visor de informes 2
        /// <summary>
        /// Re-raised from the grid's right-button mouse-up event with the grid's own mouse
        /// arguments, so coordinates are relative to the grid.
        /// </summary>
        public event MouseEventHandler mouseRigthButtonUpGridEvent;
        public event DragEventHandler treeNodeDragDrop;
        public event DragEventHandler treeNodeDragOver;
        public event EventHandler treeNodeDragLeave;
        public event QueryContinueDragEventHandler treeNodeQueryContinueDrag;
        public event EventHandler treeSelectionDragStart;
        public event EventHandler gridResize;
        /// <summary>
        /// Raised when the user drags the splitter between the left and right tab controls, with
        /// the splitter as sender.
        /// </summary>
        public event SplitterEventHandler splitterMoved;
		#endregion

	

		/// <summary>
		/// Constructor
		/// </summary>
		public NeoUltraExplorer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            // Initialize I18N labels
            InitializeLabels();

            // I18N
            LoadI18N();

		}
	
        /// <summary>
        /// The treeFinder? find click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_findClick(object sender, EventArgs e)
		{
			// The find panel docked at the bottom follows the checked state of the tree's find
			// button, so each click of that button shows or hides it; the tree itself is not
			// searched here.
			treeFinder.Visible = explorerTree.ButtonFindChecked;
		}
	
        /// <summary>
        /// The explorerTree nodes are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_nodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// A null check guards every forwarding handler, because raising an event with no
			// subscribers would throw.
			if (treeNodesSelected != null)
			{
                treeNodesSelected(sender, e);
			}
		}

        /// <summary>
        /// The explorerTree nodes are before selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_beforeNodesSelected(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
			// Subscribers receive the tree's arguments before the selection changes, so any change
			// they make to them reaches the tree unchanged.
			if (treeNodesBeforeSelected != null)
			{
				treeNodesBeforeSelected(sender, e);
			}
		}


        /// <summary>
        /// The explorerTree node that is going to expand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_nodeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
			// The tree's nodeExpand is declared with the before-change delegate type, which is why
			// this public event uses BeforeNodeChangedEventHandler rather than an expand-specific
			// one.
			if (treeNodeExpanded != null)
			{
				treeNodeExpanded(sender, e);
			}
		}

        /// <summary>
        /// The explorerTree node double clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_nodeDoubleClick(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (treeNodeDoubleClicked != null)
			{
                // The double-click arguments are passed through as the same instance, so
                // subscribers see the node the tree reported.
                treeNodeDoubleClicked(sender, e);
			}
		}

        /// <summary>
        /// The explorerTree node dragDrop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerTree_nodeDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (treeNodeDragDrop != null)
            {
                // The drag handlers pass DragEventArgs through unchanged, so a subscriber that
                // sets Effect in treeNodeDragOver decides what the tree accepts.
                treeNodeDragDrop(sender, e);
            }
        }

        /// <summary>
        /// The explorerTree node dragLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerTree_nodeDragLeave(object sender, EventArgs e)
        {
            if (treeNodeDragLeave != null)
            {
                treeNodeDragLeave(sender, e);
            }
        }

        /// <summary>
        /// The explorerTree node dragOver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerTree_nodeDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (treeNodeDragOver != null)
            {
                treeNodeDragOver(sender, e);
            }
        }

        /// <summary>
        /// The explorerTree node queryContinue Drag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerTree_nodeQueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            if (treeNodeQueryContinueDrag != null)
            {
                // Subscribers can set the arguments' Action to cancel or drop while the drag is in
                // progress.
                treeNodeQueryContinueDrag(sender, e);
            }
        }
        
        /// <summary>
        /// The explorerTree selection drag start
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerTree_selectionDragStart(object sender, EventArgs e)
        {
            if (treeSelectionDragStart != null)
            {
                // Raised when a drag of the tree's selected nodes begins; the arguments carry no
                // data, so subscribers must read the selection from the tree.
                treeSelectionDragStart(sender, e);
            }
        }


        /// <summary>
        /// The explorerTree refresh Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerTree_refreshClick(object sender, System.EventArgs e)
		{
			if (treeRefreshClicked != null)
			{
				// Sender is the tree, unlike the grid refresh, which passes the explorer.
				treeRefreshClicked(sender, e);
			}
		}

        /// <summary>
        /// The explorerGrid initialize row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerGrid_initializeRowEvent(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			if (listRowInitialized != null)
			{
				// Raised as the grid initializes each row, so a subscriber here runs once per row
				// and is the place to format or tag rows.
				listRowInitialized(sender, e);
			}
		}
		
        /// <summary>
        /// The explorerGrid afterSelectChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerGrid_afterSelectChangeEvent(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			if (listSelectChanged != null)
			{
				listSelectChanged(sender, e);
			}
		}

        /// <summary>
        /// The explorerGrid afterCellUpdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerGrid_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (listAfterCellUpdate != null)
			{
				// Raised after a cell value is committed; it only happens when editing is allowed
				// through GridAllowUpdate.
				listAfterCellUpdate(sender, e);
			}
		}

        /// <summary>
        /// The explorerGrid beforeCellUpdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerGrid_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			if (listBeforeCellUpdate != null)
			{
				// The before-update arguments reach subscribers before the value is committed, so
				// they can reject the change.
				listBeforeCellUpdate(sender, e);
			}
		}

        /// <summary>
        /// The explorerGrid exportToExcel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerGrid_exportToExcelEvent(object sender, EventArgs e)
        {
			// The filter is reset to a single .xls entry on every call, which replaces the
			// localized filter applied in LoadI18N.
			saveExcelDialog.Filter = "Excel(*.xls)|*.xls";
 			
            // If the user cancels the dialog nothing is exported and no message appears.
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Exports the grid's contents to the chosen path; any exception from here on,
                    // including the later question and process start, lands in the one catch
                    // below.
                    explorerGrid.ExportToExcel(saveExcelDialog.FileName);

                    // Preguntar al usuario si desea mostrar el excel generado y en caso afirmativo, abrirfiche
                    
					if((NeoMessage.ShowQuestion(NeoUltraExplorer_finishedExport_Title, NeoUltraExplorer_finishedExport_Content) == DialogResult.Yes) && File.Exists(saveExcelDialog.FileName))
					{
						// The workbook is opened only when the user answers Yes and the file
						// exists on disk after the export.
						System.Diagnostics.Process excelShow = new System.Diagnostics.Process();
					
						// The process is given the exported file path itself as its FileName, with
						// no separate program or arguments.
						excelShow.StartInfo.FileName = saveExcelDialog.FileName;
						excelShow.Start();
					}
                }
                catch (Exception)
                {
                    // One generic localized message covers every failure, whatever its cause, and
                    // the exception itself is not passed on.
                    NeoMessage.ShowError("", NeoUltraExplorer_strErrorExportToExcel);
                }
            }
        }

        /// <summary>
        /// The explorerGrid add
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerGrid_addEvent(object sender, EventArgs e)
        {
            if (gridAddEvent != null)
            {
                // The add, delete, undo and view handlers forward the grid's toolbar buttons with
                // the grid as sender and empty arguments.
                gridAddEvent(sender, e);
            }
        }

        /// <summary>
        /// The explorerGrid delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerGrid_deleteEvent(object sender, EventArgs e)
        {
            if (gridDeleteEvent != null)
            {
                gridDeleteEvent(sender, e);
            }
        }

        /// <summary>
        /// The explorerGrid undo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerGrid_undoEvent(object sender, EventArgs e)
        {
            if (gridUndoEvent != null)
            {
                gridUndoEvent(sender, e);
            }
        }



        /// <summary>
        /// The explorerGrid view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerGrid_viewEvent(object sender, EventArgs e)
        {
            if (gridViewEvent != null)
            {
                // Forwards the grid's view button, whose caption InitializeComponent sets to an
                // edit label.
                gridViewEvent(sender, e);
            }
        }

        /// <summary>
        /// The explorerGrid refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void explorerGrid_refreshEvent(object sender, EventArgs e)
		{
			if (listRefreshClicked != null)
			{
				// The sender is replaced with the explorer, so subscribers to listRefreshClicked
				// cannot get the grid from sender and must use explorerGrid.
				listRefreshClicked(this, e);
			}
		}

        /// <summary>
        /// Assigned in InitializeComponent and used by the SplitterColor and SplitterWidth
        /// properties.
        /// </summary>
        private System.Windows.Forms.Splitter splitter;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        /// <summary>
        /// Reused on every export, so its last chosen FileName carries over as the default for the
        /// next one.
        /// </summary>
        private SaveFileDialog saveExcelDialog;
        /// <summary>
        /// Holds the STRUCTURE and FILTER tabs; FilterTabVisible and TabLeftStyle act on it.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlLeft;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Docked at the bottom of the whole control, below both tab controls;
        /// explorerTree_findClick shows and hides it.
        /// </summary>
        private NeoFind treeFinder;
        /// <summary>
        /// Public, so hosts can work with the filter control directly.
        /// </summary>
        public NeoFilter explorerSearch;
        /// <summary>
        /// Holds LIST, REPORT and REPORT2 plus any tabs added by AddNewTab; all tab selection and
        /// closing methods act on this control only.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCtlRight;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        /// <summary>
        /// Public together with explorerTree, so hosts can bind data and read selections directly,
        /// alongside the forwarded events.
        /// </summary>
        public NeoUltraGrid explorerGrid;
        public NeoUltraTree explorerTree;

        /// <summary>
        /// The splitter moved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            if (splitterMoved != null)
            {
                // The splitter's own arguments are forwarded, so a subscriber gets the split
                // position and the splitter as sender.
                splitterMoved(sender, e);
            }
        }

        /// <summary>
        /// The explorerSearch search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerSearch_searchClick(object sender, EventArgs e)
        {
            if (treeSearchClicked != null)
            {
                // Forwards the filter panel's search click with the filter as sender.
                treeSearchClicked(sender, e);
            }
        }

        /// <summary>
        /// The treeSearcher findClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeFinder_findClick(object sender, EventArgs e)
        {
            if (findClicked != null)
            {
                // Sender is the explorer, not the find panel; subscribers read the search text
                // from the panel themselves.
                findClicked(this, e);
            }
        }
		#region Selectores de. Tabs
		/// <summary>
		/// Selecciona la tab "Estructura"
		/// </summary>
        public void SelectStructureTab()
        {
            // IndexOf finds the tab's position by key and the indexer reads it back, which returns
            // the same tab as indexing by key directly.
            tabCtlLeft.SelectedTab = this.tabCtlLeft.Tabs[tabCtlLeft.Tabs.IndexOf("STRUCTURE")];
        }
		
		/// <summary>
		/// Selecciona la tab de la lista
		/// </summary>
        public void SelectListTab()
        {
              // Turning LIST into the only visible right-hand tab hides both report tabs,
              // including REPORT2 if ShowBothReportTabs had shown it.
              this.tabCtlRight.Tabs["LIST"].Visible = true;
              this.tabCtlRight.Tabs["REPORT"].Visible = false;
              this.tabCtlRight.Tabs["REPORT2"].Visible = false;

   
              // The tab is selected after the visibility changes, so the selection lands on a
              // visible tab.
              tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
        }
		/// <summary>
		/// Selecciona la tab de informes
		/// </summary>
        public void SelectReportTab()
        {
            // Shows REPORT and hides LIST but leaves REPORT2 as it was, so REPORT2 stays visible
            // if it was visible before.
            this.tabCtlRight.Tabs["REPORT"].Visible = true;
            this.tabCtlRight.Tabs["LIST"].Visible = false; 
            tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("REPORT")];
        }

        /// <summary>
        /// Selector de tabs
        /// </summary>
        /// <param name="tabKey"></param>
        public void SelectTab(string tabKey)
        {
            // An unknown key is ignored, and the tab's visibility is not changed, so a hidden tab
            // is selected but stays hidden.
            if (tabCtlRight.Tabs.Exists(tabKey)) tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabKey];
        }

		#endregion

		/// <summary>
		/// Forwards the REPORT header's edit button with the explorer as sender.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if(this.btnEditClicked != null)
			{
				this.btnEditClicked(this, e);
			}
		}

		/// <summary>
		/// Forwards the REPORT header's print button; the REPORT2 buttons raise their own separate
		/// events.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			if(this.btnPrintClicked != null)
			{
				this.btnPrintClicked(this, e);
			}
		}


        /// <summary>
        /// Mostrar todos los tabs
        /// </summary>
        public void ShowAllTabs()
        {
            // Makes all three fixed tabs visible; tabs added with AddNewTab are not touched.
            this.tabCtlRight.Tabs["LIST"].Visible = true;
            this.tabCtlRight.Tabs["REPORT"].Visible = true;
            this.tabCtlRight.Tabs["REPORT2"].Visible = true;

            // After showing everything, selection always returns to LIST.
            tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
        }

        /// <summary>
        /// Mostrar el tab "LIST"
        /// </summary>
        public void ShowListTab()
        {
            // ShowListTab, ShowReportTab and ShowReport2Tab only move the selection and never
            // change visibility, unlike the Select methods above.
            tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("LIST")];
        }

        /// <summary>
        /// Mostrar el tab "REPORT"
        /// </summary>
        public void ShowReportTab()
        {
            tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("REPORT")];
        }

        /// <summary>
        /// Mostrar el tab "REPORT2"
        /// </summary>
        public void ShowReport2Tab()
        {
            // REPORT2 starts hidden in InitializeComponent, so selecting it here without first
            // making it visible does not show it.
            tabCtlRight.SelectedTab = tabCtlRight.Tabs[tabCtlRight.Tabs.IndexOf("REPORT2")];
        }

        /// <summary>
        /// Mostrar los tab "REPORT" y "REPORT2"
        /// </summary>
        public void ShowBothReportTabs()
        {
            // Shows both report tabs and hides LIST without changing the selection, so callers
            // usually follow this with ShowReportTab or ShowReport2Tab.
            this.tabCtlRight.Tabs["REPORT2"].Visible = true;
            this.tabCtlRight.Tabs["REPORT"].Visible = true;
            this.tabCtlRight.Tabs["LIST"].Visible = false;

        }

        #region NeoUltraTab

		/// <summary>
		/// A?ada un control personalizable en una pesta?a del NeoUltraTab
		/// </summary>
		/// <param name="tabControl"></param>
		/// <param name="tabImage"></param>
		/// <param name="tabName"></param>
		/// <param name="tabKey"></param>
        public void AddNewTab(Control tabControl, object tabImage, string tabName, string tabKey)
        {
            // A null control means nothing is added and no error is raised.
            if (tabControl != null)
            {
                try
                {
                    // Each call builds a new page and tab pair; the page hosts the supplied
                    // control and the tab gets the key and caption.
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
                    Infragistics.Win.UltraWinTabControl.UltraTab tab = new Infragistics.Win.UltraWinTabControl.UltraTab();

                    // Layout is suspended on the page, the right tab control and this control, and
                    // resumed below in reverse order, so all the additions lay out once.
                    ultraTabPageControl.SuspendLayout();
                    this.tabCtlRight.SuspendLayout();
                    this.SuspendLayout();

                    // The image is optional; without it the tab keeps its default appearance.
                    if (tabImage != null) tab.Appearance.Image = tabImage;

                    // The key is what ExistTab, SelectTab and CloseTab(string) later look the tab
                    // up by.
                    tab.Key = tabKey;
                    tab.Text = tabName;
                    tab.TabPage = ultraTabPageControl;

                    // The tab is added to the collection before the page receives its content and
                    // is added to the tab control.
                    this.tabCtlRight.Tabs.Add(tab);

                    // The supplied control becomes a child of the new page, which is what lets
                    // CloseTab(Control) and ChangeTabData find the tab through control.Parent.
                    ultraTabPageControl.Controls.Add(tabControl);
                    // Every added page gets this same Name, so pages cannot be told apart by name,
                    // only by their tab's key.
                    ultraTabPageControl.Name = "ultraTabPageControl";

                    // The page must be a child of the right tab control to be shown when its tab
                    // is selected.
                    this.tabCtlRight.Controls.Add(ultraTabPageControl);

                    ultraTabPageControl.ResumeLayout(false);
                    this.tabCtlRight.ResumeLayout(false);
                    this.ResumeLayout(false);
                    // Forces the layout pass that was held back while the three controls were
                    // suspended.
                    PerformLayout();


                    // The new tab becomes the selected one straight away.
                    tabCtlRight.SelectedTab = tab;
                }
                catch (Exception Exception)
                {
                    // Failures while building the tab are handed to NeoExceptionManagement with a
                    // fixed message and are not rethrown to the caller.
                    NeoExceptionManagement.ManageException(Exception, "Excepción creando una nueva tab en NeoUltraExplorer");
                }
            }
        }

		/// <summary>
		/// Comprueba si existe la tab con la clave indicada
		/// </summary>
		/// <param name="tabKey"></param>
		/// <returns></returns>
		public bool ExistTab(string tabKey)
		{
			bool toRet = true;

			// The result depends only on Exists, so the starting value true never reaches the
			// caller.
			toRet = tabCtlRight.Tabs.Exists(tabKey);

			return toRet;
		}


		/// <summary>
		/// Cierra una pesta?a del NeoUltraTab
		/// </summary>
		/// <param name="control"></param>
		public void CloseTab(Control control)
		{
			// A null control is ignored without any error.
			if (control != null)
			{
				try
				{
					// The control's direct parent must be the tab page AddNewTab created; a parent
					// of any other type makes the cast throw, and the catch below handles it.
					Infragistics.Win.UltraWinTabControl.UltraTabPageControl currTabPageControl = (Infragistics.Win.UltraWinTabControl.UltraTabPageControl)control.Parent;

					// LIST is never closed this way; a control whose parent is null is also
					// skipped.
					if (currTabPageControl != null && currTabPageControl.Tab.Key != "LIST")
					{
						// Removing the tab takes it out of the right tab control's collection.
						this.tabCtlRight.Tabs.Remove(currTabPageControl.Tab);
					}
				}
				catch(Exception Exception)
				{
					// Exceptions are reported through NeoExceptionManagement and not rethrown, so
					// callers cannot tell that the close failed.
					NeoExceptionManagement.ManageException(Exception,"Excepción cerrando una tab en NeoUltraExplorer");
				}
			}

		}

        /// <summary>
        /// Cierra una pesta?a del NeoUltraTab
        /// </summary>
        /// <param name="tabKey"></param>
        public void CloseTab(string tabKey)
        {
            // LIST is protected by key, as in the other overload; the comparison is
            // case-sensitive, so "list" is not treated as LIST.
            if (tabKey != "LIST")
            {
                try
                {
                    // Closing a key that does not exist does nothing.
                    if (tabCtlRight.Tabs.Exists(tabKey))
                    {
                        // REPORT and REPORT2 can be closed here too, since only LIST is excluded;
                        // a closed fixed tab is not recreated by the show and select methods.
                        this.tabCtlRight.Tabs.Remove(this.tabCtlRight.Tabs[tabKey]);
                    }
                }
                catch (Exception Exception)
                {
                    // Uses the same message as the control-based overload.
                    NeoExceptionManagement.ManageException(Exception, "Excepción cerrando una tab en NeoUltraExplorer");
                }
            }
        }

        #endregion

        /// <summary>
        /// Cambiar el nombre y clave de una tab del NeoUltraTab
        /// </summary>
        /// <param name="control"></param>
        /// <param name="tabName">nuevo nombre</param>
        /// <param name="tabKey">nueva clave</param>
        public void ChangeTabData(Control control, string tabName, string tabKey)
        {
            // The whole method sits in the try, so a failure in the cast or the tab access is
            // reported and not thrown to the caller.
            try
            {
                if (control != null)
                {
                    // As in CloseTab(Control), the control must sit directly on a tab page; if its
                    // parent is null, reading Tab below throws and the catch reports it.
                    Infragistics.Win.UltraWinTabControl.UltraTabPageControl currTabPageControl = (Infragistics.Win.UltraWinTabControl.UltraTabPageControl)control.Parent;
                    currTabPageControl.Tab.Text = tabName;
                    // After this the tab answers to the new key in ExistTab, SelectTab and
                    // CloseTab(string), and no longer to the old one.
                    currTabPageControl.Tab.Key = tabKey;
                }
            }
            catch (Exception Exception)
            {
                // Reported with a fixed message and not rethrown, so a failed rename leaves the
                // tab's old text and key in place.
                NeoExceptionManagement.ManageException(Exception, "Excepción al cambiar el nombre y clave de una tab del NeoUltraExplorer");
            }
        }
        #region Propiedades

        #region Propiedades NeoUltraExplorer
         
		/// <summary>
		/// Visibilidad de la pesta?a filtro
		/// </summary>
        public bool FilterTabVisible
        {
            // Reads and writes the FILTER tab's own Visible flag; STRUCTURE has no matching
            // property.
            get { return tabCtlLeft.Tabs["FILTER"].Visible; }
            set { tabCtlLeft.Tabs["FILTER"].Visible = value; }
        }

		/// <summary>
		/// Define el estilo para la zona izquierda del UltraTab al que corresponden
		/// la pesta?a de estructura y la de filtro
		/// </summary>
        public Infragistics.Win.UltraWinTabControl.UltraTabControlStyle TabLeftStyle
        {
            // Pass-through to the left tab control; this explorer keeps no copy, so reads always
            // reflect the control.
            get { return tabCtlLeft.Style; }
            set { tabCtlLeft.Style = value; }
        }

		/// <summary>
		/// Define el estilo para el area derecha del UltraTab al que corresponden
		/// la pesta?a de lista y la de informes
		/// </summary>
        public Infragistics.Win.UltraWinTabControl.UltraTabControlStyle TabRightStyle
        {
            get { return tabCtlRight.Style; }
            // Applies only to the right tab control, so tabs added later with AddNewTab take the
            // same style.
            set { tabCtlRight.Style = value; }
        }

		/// <summary>
		/// Color para el "Splitter" que separa las areas del UltraTab
		/// </summary>
        public Color SplitterColor
        {
            get { return splitter.BackColor; }
            // The designer starts the splitter with an explicit light blue back color; this
            // property overrides it.
            set { splitter.BackColor = value; }
        }


		/// <summary>
		/// Dimensiones para el "Splitter" que separa las areas del UltraTab
		/// </summary>
        public Size SplitterWidth
        {
            get { return splitter.Size; }
            // Takes a full Size, so a caller changing the width must also give a height; the
            // designer uses 5 by 639.
            set { splitter.Size = value; }
        }
        #endregion 

        #region Propiedades NeoUltraTree
		/// <summary>
		/// Visibilidad del bot?n de refresco del "?rbol"
		/// </summary>
        public bool TreeButtonRefreshVisible
        {
            // These tree properties are direct pass-throughs to explorerTree with no stored state,
            // so reads return whatever the tree currently holds.
            get { return explorerTree.ButtonRefreshVisible; }
            set { explorerTree.ButtonRefreshVisible = value; }
        }
		/// <summary>
		/// Visibilidad de la opc de export a excel del ?rbol
		/// </summary>
        public bool TreeButtonExcelExportVisible
        {
            get { return explorerTree.ButtonExcelExportVisible; }
            // Only shows or hides the tree's export option; the export handler in this class is
            // wired to the grid, not the tree.
            set { explorerTree.ButtonExcelExportVisible = value; }
        }
		/// <summary>
		/// Visibilidad del bot?n "buscar" del "?rbol"
		/// </summary>
        public bool TreeButtonFindVisible
        {
            get { return explorerTree.ButtonFindVisible; }
            // Shows the tree's find button; clicking it toggles treeFinder through
            // explorerTree_findClick.
            set { explorerTree.ButtonFindVisible = value; }
        }
		/// <summary>
		/// Visibilidad de la barra de botones del "?rbol"
		/// </summary>
        public bool TreeToolBarVisible
        {
            get { return explorerTree.ToolBarVisible; }
            set { explorerTree.ToolBarVisible = value; }
        }
		/// <summary>
		/// Visibilidad de la etiqueta del "?rbol"
		/// </summary>
        public bool TreeHeaderLabelVisible
        {
            get { return explorerTree.HeaderLabelVisible; }
            set { explorerTree.HeaderLabelVisible = value; }
        }
		/// <summary>
		/// Texto de la etiqueta del "?rbol". Para mostrar la etiqueta as? como
		/// se visualiza en el control es necesario habilitar la propiedad
		/// "HeaderLabelVisible"
		/// </summary>
        public string TreeHeaderLabel
        {
            get { return explorerTree.HeaderLabel; }
            // The text is shown only while TreeHeaderLabelVisible is true.
            set { explorerTree.HeaderLabel = value; }
        }
		/// <summary>
		/// Modo de selecci?n del "?rbol", indica si es una selecci?n simple o
		/// m?ltiple
		/// </summary>
        public bool TreeMultiSelect
        {
            get { return explorerTree.MultiSelect; }
            // InitializeComponent sets MultiSelect to true on the tree while its SelectionType is
            // Single.
            set { explorerTree.MultiSelect = value; }
        }
        

        #endregion

		#region Propiedades NeoUltraGrid
		/// <summary>
		/// Propiedad que define si el grid redimension? autom?ticamente el 
		/// ancho de las columnas para que sean mostradas al usuario al 100 %.
		/// </summary>
        public bool GridAutoResizeColumns
        {
            get { return explorerGrid.AutoResizeColumns; }
            // The grid properties below are pass-throughs to explorerGrid, each a direct read or
            // write of the grid property with the same name.
            set { explorerGrid.AutoResizeColumns = value; }
        }
        
		/// <summary>
		/// Propiedad que define si el grid calcular? el tama?o de columnas en
		/// base a el contenido de la tabla en lugar de los valores verdaderos.
		/// </summary>
        public bool GridUsePercentualWidths
        {
            get { return explorerGrid.UsePercentualWidths; }
            // InitializeComponent sets this to true along with AutoResizeColumns.
            set { explorerGrid.UsePercentualWidths = value; }
        }
        
		/// <summary>
		/// Visibilidad del bot?n de a?adir en el "Grid"
		/// </summary>
        public bool GridButtonAddVisible
        {
            get { return explorerGrid.ButtonAddVisible; }
            // The grid's add, undo, delete, view and refresh buttons are hidden by default in
            // InitializeComponent, so hosts turn on the ones they handle.
            set { explorerGrid.ButtonAddVisible = value; }
        }
		/// <summary>
		/// Visibilidad del bot?n de deshacer en el "Grid"
		/// </summary>
        public bool GridButtonUndoVisible
        {
            get { return explorerGrid.ButtonUndoVisible; }
            set { explorerGrid.ButtonUndoVisible = value; }
        }
		/// <summary>
		/// Visibilidad del bot?n de borrado en el "Grid"
		/// </summary>
        public bool GridButtonDeleteVisible
        {
            get { return explorerGrid.ButtonDeleteVisible; }
            set { explorerGrid.ButtonDeleteVisible = value; }
        }
		/// <summary>
		/// Visibilidad del bot?n de visualizado en el "Grid"
		/// </summary>
        public bool GridButtonViewVisible
        {
            get { return explorerGrid.ButtonViewVisible; }
            set { explorerGrid.ButtonViewVisible = value; }
        }
		/// <summary>
		/// Visibilidad del bot?n de refresco en el "Grid"
		/// </summary>
        public bool GridButtonRefreshVisible
        {
            get { return explorerGrid.ButtonRefreshVisible; }
            // Shows the grid's refresh button, whose clicks arrive through listRefreshClicked.
            set { explorerGrid.ButtonRefreshVisible = value; }
        }
        
		/// <summary>
		/// Visibilidad de la opc de export a excel del "Grid"
		/// </summary>
        public bool GridButtonExcelExportVisible
        {
            get { return explorerGrid.ButtonExcelExportVisible; }
            // Shows the grid's export option, which runs explorerGrid_exportToExcelEvent in this
            // class.
            set { explorerGrid.ButtonExcelExportVisible = value; }
        }
        
		/// <summary>
		/// Visibilidad de la barra de botones del "Grid"
		/// </summary>
        public bool GridToolBarVisible
        {
            get { return explorerGrid.ToolBarVisible; }
            // The grid's individual buttons have no visible bar to sit on when the toolbar is
            // hidden.
            set { explorerGrid.ToolBarVisible = value; }
        }
		/// <summary>
		/// Visibilidad de la etiqueta del "Grid"
		/// </summary>
        public bool GridHeaderLabelVisible
        {
            get { return explorerGrid.HeaderLabelVisible; }
            set { explorerGrid.HeaderLabelVisible = value; }
        }
		/// <summary>
		/// Texto de la etiqueta del "Grid". Para mostrar la etiqueta as?
		/// como se visualiza en el control es necesario habilitar la propiedad
		/// "HeaderLabelVisible".
		/// </summary>
        public string GridHeaderLabel
        {
            get { return explorerGrid.HeaderLabel; }
            // The text is shown only while GridHeaderLabelVisible is true.
            set { explorerGrid.HeaderLabel = value; }
        }

		/// <summary>
		/// Propiedad que establece si se puede actualizar el grid directamente
		/// </summary>
        public bool GridAllowUpdate
        {
            get { return explorerGrid.AllowUpdate; }
            // Starts false in InitializeComponent; until a host enables it, the cell update events
            // above are not raised by edits.
            set { explorerGrid.AllowUpdate = value; }
        }

        #endregion


        // Labels del Header de visor de informes
        public string ReportHeaderEditLabel
        {
            // These header label properties write the same ToolStripButtons that LoadI18N
            // captions, so setting them replaces the localized text.
            get { return this.btnEdit.Text; }
            set { this.btnEdit.Text = value; }
        }

        public string ReportHeaderPrintLabel
        {
            // Applies to the REPORT header only; the REPORT2 strip has its own pair of properties.
            get { return this.btnPrint.Text; }
            set { this.btnPrint.Text = value; }
        }

        public string Report2HeaderEditLabel
        {
            // Applies to the second report's header strip.
            get { return this.btnEditReport2.Text; }
            set { this.btnEditReport2.Text = value; }
        }

        public string Report2HeaderPrintLabel
        {
            // Independent of ReportHeaderPrintLabel, although LoadI18N starts both with the same
            // caption.
            get { return this.btnPrintReport2.Text; }
            set { this.btnPrintReport2.Text = value; }
        }

        #endregion


        /// <summary>
        /// Forwards the REPORT2 edit button with the explorer as sender, separately from
        /// btnEditClicked.
        /// </summary>
        private void btnEditReport2_Click(object sender, System.EventArgs e)
        {
            if (this.btnEditReport2Clicked != null)
            {
                this.btnEditReport2Clicked(this, e);
            }
        }

        /// <summary>
        /// Forwards the REPORT2 print button; hosts tell the two report panes apart by which event
        /// fires.
        /// </summary>
        private void btnPrintReport2_Click(object sender, System.EventArgs e)
        {
            if (this.btnPrintReport2Clicked != null)
            {
                this.btnPrintReport2Clicked(this, e);
            }
        }


		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
            // Only the designer's component container is disposed here; child controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

			// Always called, including when disposing is false.
			base.Dispose(disposing);
		}

        /// <summary>
        /// Page of the REPORT tab; it holds panelReport, which stacks the browser under its header
        /// strip.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabReport;
        /// <summary>
        /// Page of the REPORT2 tab; it holds the second browser and its header strip directly,
        /// without a panel.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        /// <summary>
        /// Declared as WebBrowser but created as a ReportBrowser in InitializeComponent; it is
        /// public so hosts can set the report content directly.
        /// </summary>
        public System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Panel panelReport;
        /// <summary>
        /// Header strip above webBrowser, laid out right to left, holding btnPrint and btnEdit.
        /// </summary>
        private NeoHeaderStrip neoHeaderStripBrowser;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnPrint;
        /// <summary>
        /// Also created as a ReportBrowser; its DocumentCompleted is not wired, so the context menu
        /// suppression below applies only to webBrowser.
        /// </summary>
        public System.Windows.Forms.WebBrowser webBrowserReport2;
        /// <summary>
        /// Header strip above webBrowserReport2, holding btnPrintReport2 and btnEditReport2.
        /// </summary>
        private NeoHeaderStrip neoHeaderStripReport2;
        private System.Windows.Forms.ToolStripButton btnPrintReport2;
        private System.Windows.Forms.ToolStripButton btnEditReport2;

		private void explorerGrid_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			if(this.listRowDoubleClicked != null)
			{
				// Forwards the grid's row double-click with the grid as sender and its row
				// arguments unchanged.
				this.listRowDoubleClicked(sender, e);
			}
		}

		private void explorerGrid_mouseRigthButtonUpGridEvent(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Re-raised only when a host has subscribed, with the grid's own mouse arguments.
			if(this.mouseRigthButtonUpGridEvent != null)
				this.mouseRigthButtonUpGridEvent(sender, e);
		}

        private void explorerGrid_Resize(object sender, System.EventArgs e)
        {
            if (this.gridResize != null)
            {
                // Forwards the grid's Resize, for example so hosts can recompute column widths.
                this.gridResize(sender, e);
            }
        }

        // Nos obliga a inhabilitar el menú de contexto del WebBrowser y definirnos el nuestro
        private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // Turns off the browser's built-in menu, so only the document-level handler below
            // decides what happens on right-click.
            webBrowser.IsWebBrowserContextMenuEnabled = false;

            // The handler is attached to the document that just finished loading, so it is
            // attached again on each completed navigation.
            webBrowser.Document.ContextMenuShowing += new System.Windows.Forms.HtmlElementEventHandler(WebContextMenuShowing);
        }

        private void WebContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            // Setting ReturnValue to false cancels the context menu for that right-click.
            e.ReturnValue = false;
        }

        /// <summary>
        /// Mono's Control.OnEnabledChanged calls Refresh(), which Mono's WebBrowser turns into a
        /// reload through its engine; a browser first shown after another one was disposed has no
        /// engine, and the reload throws when a dialog disables the main window. The report
        /// browsers only show DocumentText, so their Refresh repaints them.
        /// </summary>
        private class ReportBrowser : System.Windows.Forms.WebBrowser
        {
            /// <summary>
            /// Replaces the base Refresh, so a refresh only repaints the browser and never reloads
            /// its document.
            /// </summary>
            public override void Refresh()
            {
                // Invalidate(true) marks the browser and its child controls for repainting.
                Invalidate(true);
                // Update paints the invalidated area at once instead of waiting for the next paint
                // message.
                Update();
            }
        }

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede
		/// modificar el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeoUltraExplorer));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override treeOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance selNodeAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabReportTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerTree = new NeoUltraTree();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerSearch = new NeoFilter();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.explorerGrid = new NeoUltraGrid();
            this.tabReport = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelReport = new System.Windows.Forms.Panel();
            this.webBrowser = new ReportBrowser();
            this.neoHeaderStripBrowser = new ZalnoTra.NeoHeaderStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.webBrowserReport2 = new ReportBrowser();
            this.neoHeaderStripReport2 = new ZalnoTra.NeoHeaderStrip();
            this.btnPrintReport2 = new System.Windows.Forms.ToolStripButton();
            this.btnEditReport2 = new System.Windows.Forms.ToolStripButton();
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
            this.treeFinder = new ZalnoTra.NeoFind();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.panelReport.SuspendLayout();
            this.neoHeaderStripBrowser.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.neoHeaderStripReport2.SuspendLayout();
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
            this.explorerTree.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.explorerTree.MultiSelect = true;
            this.explorerTree.Name = "explorerTree";
            selNodeAppearance.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeOverride.SelectedNodeAppearance = selNodeAppearance;
            treeOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.explorerTree.Override = treeOverride;
            this.explorerTree.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("explorerTree.RootNodes")));
            this.explorerTree.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.ShowAll;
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
            this.webBrowser.Location = new System.Drawing.Point(0, 24);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(672, 592);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // neoHeaderStripBrowser
            // 
            this.neoHeaderStripBrowser.AutoSize = false;
            this.neoHeaderStripBrowser.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.neoHeaderStripBrowser.ForeColor = System.Drawing.Color.Black;
            this.neoHeaderStripBrowser.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.neoHeaderStripBrowser.HeaderStyle = ZalnoTra.AreaHeaderStyle.Small;
            this.neoHeaderStripBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnEdit});
            this.neoHeaderStripBrowser.Location = new System.Drawing.Point(0, 0);
            this.neoHeaderStripBrowser.Name = "neoHeaderStripBrowser";
            this.neoHeaderStripBrowser.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.neoHeaderStripBrowser.Size = new System.Drawing.Size(672, 24);
            this.neoHeaderStripBrowser.TabIndex = 3;
            this.neoHeaderStripBrowser.Text = "neoHeaderStrip1";
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(59, 21);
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
            this.btnEdit.Size = new System.Drawing.Size(55, 21);
            this.btnEdit.Text = "lblEdit";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.webBrowserReport2);
            this.ultraTabPageControl7.Controls.Add(this.neoHeaderStripReport2);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(672, 616);
            // 
            // webBrowserReport2
            // 
            this.webBrowserReport2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserReport2.Location = new System.Drawing.Point(0, 24);
            this.webBrowserReport2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserReport2.Name = "webBrowserReport2";
            this.webBrowserReport2.Size = new System.Drawing.Size(672, 592);
            this.webBrowserReport2.TabIndex = 0;
            // 
            // neoHeaderStripReport2
            // 
            this.neoHeaderStripReport2.AutoSize = false;
            this.neoHeaderStripReport2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.neoHeaderStripReport2.ForeColor = System.Drawing.Color.Black;
            this.neoHeaderStripReport2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.neoHeaderStripReport2.HeaderStyle = ZalnoTra.AreaHeaderStyle.Small;
            this.neoHeaderStripReport2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintReport2,
            this.btnEditReport2});
            this.neoHeaderStripReport2.Location = new System.Drawing.Point(0, 0);
            this.neoHeaderStripReport2.Name = "neoHeaderStripReport2";
            this.neoHeaderStripReport2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.neoHeaderStripReport2.Size = new System.Drawing.Size(672, 24);
            this.neoHeaderStripReport2.TabIndex = 1;
            this.neoHeaderStripReport2.Text = "neoHeaderStrip1";
            // 
            // btnPrintReport2
            // 
            this.btnPrintReport2.Image = global::ZalnoTra.Properties.Resources._16_PRINTER;
            this.btnPrintReport2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintReport2.Name = "btnPrintReport2";
            this.btnPrintReport2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnPrintReport2.Size = new System.Drawing.Size(104, 21);
            this.btnPrintReport2.Text = "btnPrintReport2";
            this.btnPrintReport2.Click += new System.EventHandler(this.btnPrintReport2_Click);
            // 
            // btnEditReport2
            // 
            this.btnEditReport2.Image = global::ZalnoTra.Properties.Resources._16_MAGNIFIER;
            this.btnEditReport2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditReport2.Name = "btnEditReport2";
            this.btnEditReport2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnEditReport2.Size = new System.Drawing.Size(100, 21);
            this.btnEditReport2.Text = "btnEditReport2";
            this.btnEditReport2.Click += new System.EventHandler(this.btnEditReport2_Click);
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
            appearance1.Image = resources.GetObject("appearance1.Image");
            ultraTab1.Appearance = appearance1;
            ultraTab1.Key = "STRUCTURE";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "lblTree";
            appearance2.Image = resources.GetObject("appearance2.Image");
            ultraTab2.Appearance = appearance2;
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
            this.tabCtlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtlRight.ImageTransparentColor = System.Drawing.Color.White;
            this.tabCtlRight.Location = new System.Drawing.Point(256, 0);
            this.tabCtlRight.Name = "tabCtlRight";
            this.tabCtlRight.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabCtlRight.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.tabCtlRight.Size = new System.Drawing.Size(674, 639);
            this.tabCtlRight.TabIndex = 5;
            this.tabCtlRight.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            appearance3.Image = resources.GetObject("appearance3.Image");
            ultraTab3.Appearance = appearance3;
            ultraTab3.Key = "LIST";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "lblList";
            appearance8.Image = global::ZalnoTra.Properties.Resources._16_LIST;
            tabReportTab.Appearance = appearance8;
            tabReportTab.Key = "REPORT";
            tabReportTab.TabPage = this.tabReport;
            tabReportTab.Text = "lblReport";
            appearance4.Image = global::ZalnoTra.Properties.Resources._16_LIST;
            ultraTab4.Appearance = appearance4;
            ultraTab4.Key = "REPORT2";
            ultraTab4.TabPage = this.ultraTabPageControl7;
            ultraTab4.Text = "lblReport2";
            ultraTab4.Visible = false;
            this.tabCtlRight.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            tabReportTab,
            ultraTab4});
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
            // NeoUltraExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.tabCtlRight);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.tabCtlLeft);
            this.Controls.Add(this.treeFinder);
            this.Name = "NeoUltraExplorer";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(930, 696);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.tabReport.ResumeLayout(false);
            this.panelReport.ResumeLayout(false);
            this.neoHeaderStripBrowser.ResumeLayout(false);
            this.neoHeaderStripBrowser.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.neoHeaderStripReport2.ResumeLayout(false);
            this.neoHeaderStripReport2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlLeft)).EndInit();
            this.tabCtlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlRight)).EndInit();
            this.tabCtlRight.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
