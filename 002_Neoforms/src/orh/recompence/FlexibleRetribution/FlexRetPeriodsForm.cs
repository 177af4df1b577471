/*
 * Lists flexible retribution periods in an explorer made of a tree and a grid, and lets the user
 * open, add, delete, search and change the status of periods. The constructor reads localized
 * strings, applies them to the toolbar, fills the view combo and builds the grid. After that, the
 * tree and grid are rebuilt from the database whenever the view combo changes or a status change
 * or delete is saved. Every tree node carries a RootInfo in its Tag and every grid row carries the
 * period entity in a hidden column, which is how the handlers map a selection back to a period ID.
 * Selecting a tree node drives the grid and selecting a grid row selects the matching tree node,
 * with suspendPeriodsGridRefresh keeping the second path from reloading the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Neo.forms.application;
using IntegraDBAccess.Core;
using NeoUtils;
using Neo;
using integradbaccess.Core;

namespace Neo.forms.orh.recompence.FlexibleRetribution
{
    public partial class FlexRetPeriodsForm
    {
        /// <summary>
        /// Column names shared by the DataTable, the grid formatting calls and the row handlers;
        /// the order in which CreateDataTable_Periods creates these columns is the order that
        /// ColumnWidths applies its percentages to.
        /// </summary>
        private const string _columnPeriod = "colPeriod";
        private const string _columnStatus = "colStatus";
        private const string _columnBeginDate = "colBegin";
        private const string _columnEndDate = "colEnd";
        private const string _columnDeadline = "colDeadline";
        private const string _columnRemarks = "colRemarks";
        /// <summary>
        /// Created without a caption and hidden in the grid; no row value is written to it in this
        /// form.
        /// </summary>
        private const string _columnFlag = "colFlag";
        /// <summary>
        /// Holds the period entity itself, so handlers can read its ID without another query; it is
        /// hidden in the grid.
        /// </summary>
        private const string _columnOriginal = "colOriginal";
        /// <summary>
        /// Raised while a grid selection is being mirrored onto the tree, so the tree selection
        /// handler updates the buttons but leaves the grid contents alone.
        /// </summary>
        private bool suspendPeriodsGridRefresh;
        /// <summary>
        /// Index in the flattened node list where the next search starts; it persists across search
        /// clicks and goes back to 0 once the list is exhausted.
        /// </summary>
        private int lastIndexFound;

        /// <summary>
        /// Localized strings filled once by InitializeLabels; a key missing from the resources
        /// leaves its field null.
        /// </summary>
        private string FlexRetPeriodsForm_explorerToolbar_btnAdd;
        private string FlexRetPeriodsForm_explorerToolbar_cbViews;
        private string FlexRetPeriodsForm_explorerToolbar_btnSearch;
        private string FlexRetPeriodsForm_explorerToolbar_btnChangeToActive;
        private string FlexRetPeriodsForm_explorerToolbar_btnChangeToPlanned;
        private string FlexRetPeriodsForm_explorerToolbar_btnChangeToHistoric;
        private string FlexRetPeriodsForm_explorerToolbar_btnDelete;
        private string FlexRetPeriodsForm_explorerToolbar_btnActions;
        private string FlexRetPeriodsForm_lbl_allPeriods;
        private string FlexRetPeriodsForm_lbl_activePeriods;
        private string FlexRetPeriodsForm_lbl_historicPeriods;
        private string FlexRetPeriodsForm_lbl_plannedPeriods;
        private string FlexRetPeriodsForm_tree_Root;
        private string FlexRetPeriodsForm_tree_Active;
        private string FlexRetPeriodsForm_tree_Historic;
        private string FlexRetPeriodsForm_tree_Planned;
        private string FlexRetPeriodsForm_grid_columnPeriod;
        private string FlexRetPeriodsForm_grid_columnStatus;
        private string FlexRetPeriodsForm_grid_columnBeginDate;
        private string FlexRetPeriodsForm_grid_columnEndDate;
        private string FlexRetPeriodsForm_grid_columnDeadline;
        private string FlexRetPeriodsForm_grid_columnRemarks;
        private string FlexRetPeriodsForm_lbl_NoMatchesFound;
        private string FlexRetPeriodsForm_lbl_NoMoreMatchesFound;

        //TreeNode info struct
        private struct RootInfo
        {
            /// <summary>
            /// Tag payload of every tree node. The root has IsRoot and a null status, the three
            /// branches have IsBranch and their status, and period nodes have IsPeriod, the
            /// period's ID and its status; unused flags stay false and PeriodID stays 0.
            /// </summary>
            public System.Nullable<integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus> PeriodStatus { get; set; }
            public bool IsBranch { get; set; }
            public bool IsRoot { get; set; }
            public bool IsPeriod { get; set; }
            public int PeriodID { get; set; }
        }

        public FlexRetPeriodsForm()
        {
            // Order matters: labels must be read before LoadI18N and CreateDataTable_Periods use
            // them as captions, and the view combo is filled before the grid is built. Setting
            // SelectedIndex in InitializeViewsList may raise ToolValueChanged, which would build
            // the tree; no other step here fills the tree.
            this.InitializeComponent();

            this.InitializeLabels();
            this.LoadI18N();
            this.InitializeViewsList();
            this.InitializeGrid();
            this.InitializeEvents();

            this.Icon = Neo.Properties.Resources._48_PERIOD_ICO;
        }

        private void InitializeEvents()
        {
            // Hooks the explorer's grid and tree events; the toolbar and selection events are
            // wired in InitializeComponent.
            this.PeriodsGrid.viewEvent += PeriodsGrid_viewEvent;
            this.PeriodsGrid.rowDoubleClickEvent += PeriodsGrid_rowDoubleClickEvent;
            this.PeriodsTree.nodeDoubleClick += PeriodsTree_nodeDoubleClick;
        }

        /// <summary>
        /// Loads the assembly named 'labels' and reads every string this form displays from its
        /// 'labels' resource set. Assembly.Load throws when that assembly cannot be found, so the
        /// form cannot be built without it.
        /// </summary>
        private void InitializeLabels()
        {
            //Cargar el archivo de internacionalización
            Assembly asLabel = Assembly.Load("labels");
            global::System.Resources.ResourceManager rm = new global::System.Resources.ResourceManager("labels", asLabel);

            if (rm != null) {
                FlexRetPeriodsForm_explorerToolbar_btnAdd = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnAdd");
                FlexRetPeriodsForm_explorerToolbar_cbViews = rm.GetString("FlexRetPeriodsForm_explorerToolbar_cbViews");
                FlexRetPeriodsForm_explorerToolbar_btnSearch = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnSearch");
                FlexRetPeriodsForm_explorerToolbar_btnChangeToActive = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnChangeToActive");
                FlexRetPeriodsForm_explorerToolbar_btnChangeToPlanned = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnChangeToPlanned");
                FlexRetPeriodsForm_explorerToolbar_btnChangeToHistoric = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnChangeToHistoric");
                FlexRetPeriodsForm_explorerToolbar_btnDelete = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnDelete");
                FlexRetPeriodsForm_explorerToolbar_btnActions = rm.GetString("FlexRetPeriodsForm_explorerToolbar_btnActions");
                FlexRetPeriodsForm_lbl_allPeriods = rm.GetString("FlexRetPeriodsForm_lbl_allPeriods");
                FlexRetPeriodsForm_lbl_activePeriods = rm.GetString("FlexRetPeriodsForm_lbl_activePeriods");
                FlexRetPeriodsForm_lbl_historicPeriods = rm.GetString("FlexRetPeriodsForm_lbl_historicPeriods");
                FlexRetPeriodsForm_lbl_plannedPeriods = rm.GetString("FlexRetPeriodsForm_lbl_plannedPeriods");
                FlexRetPeriodsForm_tree_Root = rm.GetString("FlexRetPeriodsForm_tree_Root");
                FlexRetPeriodsForm_tree_Active = rm.GetString("FlexRetPeriodsForm_tree_Active");
                FlexRetPeriodsForm_tree_Historic = rm.GetString("FlexRetPeriodsForm_tree_Historic");
                FlexRetPeriodsForm_tree_Planned = rm.GetString("FlexRetPeriodsForm_tree_Planned");
                FlexRetPeriodsForm_grid_columnPeriod = rm.GetString("FlexRetPeriodsForm_grid_columnPeriod");
                FlexRetPeriodsForm_grid_columnStatus = rm.GetString("FlexRetPeriodsForm_grid_columnStatus");
                FlexRetPeriodsForm_grid_columnBeginDate = rm.GetString("FlexRetPeriodsForm_grid_columnBeginDate");
                FlexRetPeriodsForm_grid_columnEndDate = rm.GetString("FlexRetPeriodsForm_grid_columnEndDate");
                FlexRetPeriodsForm_grid_columnDeadline = rm.GetString("FlexRetPeriodsForm_grid_columnDeadline");
                FlexRetPeriodsForm_grid_columnRemarks = rm.GetString("FlexRetPeriodsForm_grid_columnRemarks");
                FlexRetPeriodsForm_lbl_NoMatchesFound = rm.GetString("FlexRetPeriodsForm_lbl_NoMatchesFound");
                FlexRetPeriodsForm_lbl_NoMoreMatchesFound = rm.GetString("FlexRetPeriodsForm_lbl_NoMoreMatchesFound");
            }
        }

        private void LoadI18N()
        {
            // Captions go on the tools' shared properties, so every instance of a tool, on the
            // toolbar or in the actions menu, shows the same text.
            this.ToolbarBtnAdd.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnAdd;
            this.ToolbarBtnSearch.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnSearch;
            this.ToolbarCbViews.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_cbViews;
            this.ToolbarBtnActiveView.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnChangeToActive;
            this.ToolbarBtnPlannedView.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnChangeToPlanned;
            this.ToolbarBtnHistoricView.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnChangeToHistoric;
            this.ToolbarBtnDelete.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnDelete;
            this.ToolbarBtnActions.SharedProps.Caption = FlexRetPeriodsForm_explorerToolbar_btnActions;
        }

        private void InitializeViewsList()
        {
            // Fills the view combo: value 0 stands for all periods and the other three items carry
            // PeriodStatus values, which ToolValueChanged later reads back as an int.
            integradbaccess.util.Log.Write("FlexRetPeriodsForm.LoadViewsList");

            this.ToolbarCbViews.ValueList.ValueListItems.Add(0, FlexRetPeriodsForm_lbl_allPeriods);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active,
                FlexRetPeriodsForm_lbl_activePeriods);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic,
                FlexRetPeriodsForm_lbl_historicPeriods);
            this.ToolbarCbViews.ValueList.ValueListItems.Add(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned,
                FlexRetPeriodsForm_lbl_plannedPeriods);
            // Starts on the all-periods item.
            this.ToolbarCbViews.SelectedIndex = 0;
        }


        #region ToolbarTools

        /// <summary>
        /// Each accessor fetches the shared tool by its designer key; renaming a key in the
        /// designer breaks both these lookups and the key checks in the event handlers.
        /// </summary>
        private ComboBoxTool ToolbarCbViews {
            get { return ((ComboBoxTool)ultraToolbarsManager.Tools["cbViews"]); }
        }

        private ButtonTool ToolbarBtnAdd {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnAdd"]); }
        }

        private ButtonTool ToolbarBtnSearch {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnSearch"]); }
        }

        private ButtonTool ToolbarBtnActiveView {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnChangeViewToActive"]); }
        }

        private ButtonTool ToolbarBtnHistoricView {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnChangeViewToHistoric"]); }
        }

        private ButtonTool ToolbarBtnPlannedView {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnChangeViewToPlanned"]); }
        }

        private ButtonTool ToolbarBtnDelete {
            get { return ((ButtonTool)ultraToolbarsManager.Tools["btnDelete"]); }
        }

        private PopupMenuTool ToolbarBtnActions {
            get { return ((PopupMenuTool)ultraToolbarsManager.Tools["btnActions"]); }
        }

        private TextBoxTool ToolbarTbSearch {
            get { return ((TextBoxTool)ultraToolbarsManager.Tools["tbSearch"]); }
        }

        /// <summary>
        /// The grid and tree live inside the explorer control; the rest of the form reaches them
        /// only through these two shortcuts.
        /// </summary>
        private ZalnoTra.NeoUltraGrid PeriodsGrid {
            get { return neoUltraExplorer1.explorerGrid; }
        }

        private ZalnoTra.NeoUltraTree PeriodsTree {
            get { return neoUltraExplorer1.explorerTree; }
        }

        #endregion ToolbarTools


        /// <summary>
        /// Null unless the form is hosted by an MDIMain; AddNewPeriod and EditPeriod dereference
        /// it, so they need that host.
        /// </summary>
        private MDIMain MainForm {
            get {
                return this.ParentForm as MDIMain;
            }
        }


        #region Add/Edit

        private void AddNewPeriod(string caption)
        {
            // The key carries no ID, so only one add tab exists at a time. When ActivateTab finds
            // no tab with that key it returns false and a new tab is created; otherwise the
            // existing one is brought forward.
            string key = "FlexRetPeriodsForm-";

            if (!this.MainForm.ActivateTab(key)) {
                FlexRetPeriodsAddEdit add = new FlexRetPeriodsAddEdit();
                add.Text = caption;
                add.Tag = key;
                this.MainForm.AddNewTab(add);
            }
        }

        private void EditPeriod(int periodID, string caption)
        {
            // Keyed per period, for example period 42 gets 'FlexRetPeriodsForm-42', so each period
            // has at most one edit tab and opening it again only activates it.
            string form_key = "FlexRetPeriodsForm-" + periodID;

            if (!this.MainForm.ActivateTab(form_key)) {
                FlexRetPeriodsAddEdit edit = new FlexRetPeriodsAddEdit(periodID);
                edit.Text = caption;
                edit.Tag = form_key;
                this.MainForm.AddNewTab(edit);
            }
        }

        #endregion Add/Edit


        #region Grid

        #region Initialize

        private void InitializeGrid()
        {
            // Rebinds the grid to a fresh table of all periods, whatever view the combo shows, and
            // reapplies the column layout. Called at startup and after every delete or status
            // change.
            this.PeriodsGrid.AutoResizeColumns = false;
            this.PeriodsGrid.DataSource = CreateDataTable_Periods(null);
            this.FormatPeriodsGrid();
        }

        private void PeriodsGrid_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            // Reads the entity from the hidden column and opens its editor, using the formatted
            // period text as the tab caption.
            integradbaccess.Domain.Orh_Rec_FlexRetPeriod period = e.Row.Cells[_columnOriginal].Value as integradbaccess.Domain.Orh_Rec_FlexRetPeriod;
            string name = e.Row.Cells[_columnPeriod].Value as string;
            this.EditPeriod(period.ID, name);
        }

        private void PeriodsGrid_viewEvent(object sender, EventArgs e)
        {
            // Acts on the first selected row only and does nothing when no row is selected.
            if ((this.PeriodsGrid.Grid.Selected.Rows.Count) > 0) {
                UltraGridRow row = this.PeriodsGrid.Grid.Selected.Rows[0];
                integradbaccess.Domain.Orh_Rec_FlexRetPeriod period = row.Cells[_columnOriginal].Value as integradbaccess.Domain.Orh_Rec_FlexRetPeriod;
                string name = row.Cells[_columnPeriod].Value as string;
                this.EditPeriod(period.ID, name);
            }
        }

        #endregion Initialize

        private void PeriodsTree_nodeDoubleClick(object sender, NodeEventArgs e)
        {
            RootInfo r = (RootInfo)e.TreeNode.Tag;
            // Only period leaves open the editor; double-clicking the root or a status branch is
            // ignored.
            if (r.IsPeriod) {
                this.EditPeriod(r.PeriodID, e.TreeNode.Text);
            }
        }

        //Display info in tree view
        private void InitializeTreeNode()
        {
            // Replaces the whole tree with the full hierarchy, ignoring the view chosen in the
            // combo.
            this.PeriodsTree.RootNodes.Clear();
            // The tree holds exactly one root node after this, which listSelectChanged relies on
            // when it starts its search at RootNodes[0].
            this.PeriodsTree.RootNodes.Add(GeneratePeriodsTree(null));
        }

        private DataTable CreateDataTable_Periods(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus? periodStatus)
        {

            // Builds the table the grid binds to: eight columns in a fixed order, then one row per
            // period returned for the given status, which is passed unchanged to ListByStatus.
            integradbaccess.util.Log.Write("FlexRetPeriodsForm.CreateDataTable_Periods");

            DataTable dataTable = new DataTable();

            DataColumn column = new DataColumn();
            column.ColumnName = _columnPeriod;
            column.Caption = FlexRetPeriodsForm_grid_columnPeriod;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnStatus;
            column.Caption = FlexRetPeriodsForm_grid_columnStatus;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnBeginDate;
            column.Caption = FlexRetPeriodsForm_grid_columnBeginDate;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnEndDate;
            column.Caption = FlexRetPeriodsForm_grid_columnEndDate;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnDeadline;
            column.Caption = FlexRetPeriodsForm_grid_columnDeadline;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnRemarks;
            column.Caption = FlexRetPeriodsForm_grid_columnRemarks;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = _columnFlag;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            // Typed as the entity class so the cell keeps the object itself and the handlers can
            // cast it back.
            column.DataType = typeof(integradbaccess.Domain.Orh_Rec_FlexRetPeriod);
            column.ColumnName = _columnOriginal;
            dataTable.Columns.Add(column);

            FillPerdiodsDataTable(periodStatus, dataTable);

            return dataTable;
        }

        //Fill all data in datatable
        private void FillPerdiodsDataTable(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus? periodStatus,
            DataTable dataTable)
        {
            List<integradbaccess.Domain.Orh_Rec_FlexRetPeriod> listPeriods;

            // The session scope wraps only the query; the rows are built after it closes, and an
            // empty result leaves the table with columns but no rows.
            using (new NHSession()) {
                listPeriods = (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).ListByStatus(periodStatus);
            }

            foreach (integradbaccess.Domain.Orh_Rec_FlexRetPeriod period in listPeriods) {
                DataRow dataRow = dataTable.NewRow();
                // The period column gets the month-and-year caption, while the date columns get
                // short dates in the current culture.
                dataRow[_columnPeriod] = FormatPeriodDates(period.StartDate, period.EndDate);
                dataRow[_columnStatus] = period.Status;
                dataRow[_columnBeginDate] = period.StartDate.ToShortDateString();
                dataRow[_columnEndDate] = period.EndDate.ToShortDateString();
                // A missing deadline becomes an empty string rather than a null value in the row.
                dataRow[_columnDeadline] = (!period.Deadline.HasValue ? string.Empty : period.Deadline.Value.ToShortDateString());
                dataRow[_columnRemarks] = period.Remarks;
                dataRow[_columnOriginal] = period;
                dataTable.Rows.Add(dataRow);
            }
        }

        //Fill Grid with data
        private void FillPeriodsDataTable(int id)
        {
            // Shows a single period: loads it by ID, empties the table currently bound to the grid
            // and adds one row built the same way as in FillPerdiodsDataTable. The bound table is
            // edited in place, so no rebind takes place.
            integradbaccess.Domain.Orh_Rec_FlexRetPeriod period;

            using (new NHSession()) {
                period = (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).Load(id);
            }

            DataTable table = this.PeriodsGrid.DataSource;
            table.Clear();
            DataRow dataRow = table.NewRow();
            dataRow[_columnPeriod] = FormatPeriodDates(period.StartDate, period.EndDate);
            dataRow[_columnStatus] = period.Status;
            dataRow[_columnBeginDate] = period.StartDate.ToShortDateString();
            dataRow[_columnEndDate] = period.EndDate.ToShortDateString();
            dataRow[_columnDeadline] = (!period.Deadline.HasValue ? string.Empty : period.Deadline.Value.ToShortDateString());
            dataRow[_columnRemarks] = period.Remarks;
            dataRow[_columnOriginal] = period;
            table.Rows.Add(dataRow);
        }

        private void FormatPeriodsGrid()
        {
            // Applies group-by, filter, hidden, read-only and alignment settings by column name;
            // every DataSource assignment in this form is followed by this call. BeginUpdate and
            // EndUpdate keep the grid from repainting between the steps.
            PeriodsGrid.Grid.BeginUpdate();
            PeriodsGrid.ResetMultilineColumns();
            PeriodsGrid.ResetGroupByColumns();
            PeriodsGrid.SetGroupByColumns(new string[]
				{
					_columnBeginDate,
					_columnEndDate,
					_columnDeadline,
                    _columnStatus
				},
                true);
            PeriodsGrid.ResetFilteredColumns();
            PeriodsGrid.SetFilteredColumns(new string[]
				{
					_columnBeginDate,
					_columnEndDate,
					_columnDeadline,
                    _columnStatus
				},
                true);

            PeriodsGrid.SetHiddenColumns(new string[]
				{
					_columnOriginal,
					_columnFlag
				},
                true);

            PeriodsGrid.SetColumnsActivation(new string[]
				{
					_columnPeriod,
					_columnStatus,
					_columnBeginDate,
					_columnEndDate,
					_columnDeadline,
					_columnRemarks,
				},
                Activation.NoEdit,
                true);

            PeriodsGrid.SetColumnsHAlign(new string[]
                {
                    _columnStatus,
                    _columnBeginDate,
                    _columnEndDate,
                    _columnDeadline
                },
                HAlign.Center);

            this.PeriodsGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // Percent widths in column creation order: period 20, status 15, the three dates 10
            // each, remarks 35, and 0 for the hidden flag and entity columns, totalling 100.
            int[] columnWidths = new int[] { 20, 15, 10, 10, 10, 35, 0, 0 };
            this.PeriodsGrid.ColumnWidths = columnWidths;
            PeriodsGrid.Grid.EndUpdate();
        }

        #endregion Grid

        #region Tree

        public UltraTreeNode GeneratePeriodsTree(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus? periodStatus)
        {
            // Always loads every period and builds the full hierarchy: a root, three status
            // branches in the order Active, Historic, Planned, and one leaf per period under the
            // branch of its status. The periodStatus argument only picks which node is returned:
            // the matching branch, or the root when it is null.
            List<integradbaccess.Domain.Orh_Rec_FlexRetPeriod> listPeriods;

            using (new NHSession()) {
                listPeriods = (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).List();
            }

            UltraTreeNode rootNode = new UltraTreeNode();

            rootNode.Text = FlexRetPeriodsForm_tree_Root;
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            RootInfo r = new RootInfo();
            r.IsRoot = true;
            r.PeriodStatus = null;
            rootNode.Tag = r;
            rootNode.Override.NodeStyle = NodeStyle.TreeConnectorsOnly;
            rootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            rootNode.Expanded = true;

            UltraTreeNode nodeActive = new UltraTreeNode();
            nodeActive.Text = FlexRetPeriodsForm_tree_Active;
            nodeActive.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            RootInfo a = new RootInfo();
            a.IsBranch = true;
            a.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active;
            nodeActive.Tag = a;
            nodeActive.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            nodeActive.Expanded = true;

            UltraTreeNode nodeHistoric = new UltraTreeNode();
            nodeHistoric.Text = FlexRetPeriodsForm_tree_Historic;
            nodeHistoric.Override.NodeStyle = NodeStyle.TreeConnectorsOnly;
            nodeHistoric.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            RootInfo h = new RootInfo();
            h.IsBranch = true;
            h.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic;
            nodeHistoric.Tag = h;
            nodeHistoric.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            nodeHistoric.Expanded = true;

            UltraTreeNode nodePlanned = new UltraTreeNode();
            nodePlanned.Text = FlexRetPeriodsForm_tree_Planned;
            nodePlanned.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            RootInfo p = new RootInfo();
            p.IsBranch = true;
            p.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned;
            nodePlanned.Tag = p;
            nodePlanned.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            nodePlanned.Expanded = true;

            rootNode.Nodes.Add(nodeActive);
            rootNode.Nodes.Add(nodeHistoric);
            rootNode.Nodes.Add(nodePlanned);

            foreach (integradbaccess.Domain.Orh_Rec_FlexRetPeriod period in listPeriods) {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = FormatPeriodDates(period.StartDate, period.EndDate);
                node.Override.NodeStyle = NodeStyle.TreeConnectorsOnly;
                node.LeftImages.Add(Neo.Properties.Resources._16_PERIOD);
                RootInfo aux = new RootInfo();
                aux.IsPeriod = true;
                aux.PeriodID = period.ID;

                // A period whose status matches none of the three cases gets no node and does not
                // appear in the tree.
                switch (period.Status) {
                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned:
                        aux.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned;
                        node.Tag = aux;
                        nodePlanned.Nodes.Add(node);
                        break;

                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active:
                        aux.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active;
                        node.Tag = aux;
                        nodeActive.Nodes.Add(node);
                        break;

                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic:
                        aux.PeriodStatus = integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic;
                        node.Tag = aux;
                        nodeHistoric.Nodes.Add(node);
                        break;
                }
            }

            // Any other non-null value falls through to returning the root.
            if (periodStatus != null) {
                switch (periodStatus) {
                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic:
                        return nodeHistoric;

                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned:
                        return nodePlanned;

                    case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active:
                        return nodeActive;
                }
            }

            return rootNode;
        }


        #endregion Tree

        public string FormatPeriodDates(DateTime from, DateTime to)
        {
            // Only month and year reach the result, so periods covering the same months get the
            // same caption, and month names follow the current culture. The time of day counts in
            // this check, so equal dates pass but a 'to' earlier on the same day throws.
            if (to < from) {    // Check: if first date is grater than second, throw exception
                throw new Exception("Date 'to' must be at least equal to date 'from'");
            }

            // Check: if the dates are from different years, format with two years, ex: August 2011 - October 2012
            if (from.Year != to.Year) {
                string monthFrom = from.ToString("MMMM");
                string monthTo = to.ToString("MMMM");
                return String.Format("{0} {1} - {2} {3}", monthFrom, from.Year, monthTo, to.Year);
            }

            // Check: if the dates are from different months, format with two months, ex: August - October 2011
            if (from.Month != to.Month) {
                string monthFrom = from.ToString("MMMM");
                string monthTo = to.ToString("MMMM");
                return String.Format("{0} - {1} {2}", monthFrom, monthTo, from.Year);
            }

            // Else: format with the same month
            string month = from.ToString("MMMM");
            return String.Format("{0} {1}", month, from.Year);
        }

        #region Event handlers


        private void ultraToolbarsManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Rebuilds tree and grid for the view chosen in the combo, reading its value as an
            // int. A defined PeriodStatus filters both to that status, and the tree's only root is
            // then that status branch; any other value shows all periods in both. The all item
            // with value 0 reaches the unfiltered path only if 0 is not a PeriodStatus value.
            int? viewSelected;

            switch (e.Tool.Key) {
                case "cbViews":
                    viewSelected = (int?)this.ToolbarCbViews.Value;
                    this.PeriodsTree.RootNodes.Clear();

                    if (Enum.IsDefined(typeof(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus), viewSelected)) {
                        PeriodsTree.RootNodes.Add(GeneratePeriodsTree((integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus?)viewSelected));
                        // Grid and tree get the same filter so that their contents agree.
                        this.PeriodsGrid.DataSource = CreateDataTable_Periods((integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus?)viewSelected);
                    } else {
                        PeriodsTree.RootNodes.Add(GeneratePeriodsTree(null));
                        this.PeriodsGrid.DataSource = CreateDataTable_Periods(null);
                    }

                    this.FormatPeriodsGrid();
                    break;
            }
        }

        private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            string searched;

            // Only btnSearch breaks out of the switch to reach SearchNode; every other listed key
            // returns inside its case, and unknown keys are ignored.
            switch (e.Tool.Key) {
                case "btnSearch":
                    searched = this.ToolbarTbSearch.Text.Trim();
                    // Blank or whitespace-only input is rejected before any search runs.
                    if (searched == string.Empty) {
                        NeoMessage.ShowInfo(Program.AppName, "insert some text");
                        return;
                    }
                    break;

                case "btnChangeViewToActive":
                    ChangeCurrentItemStatus(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active);
                    return;

                case "btnChangeViewToPlanned":
                    ChangeCurrentItemStatus(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned);
                    return;

                case "btnChangeViewToHistoric":
                    ChangeCurrentItemStatus(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic);
                    return;

                case "btnDelete":
                    DeleteCurrentItem();
                    return;

                case "btnAdd":
                    AddNewPeriod("TODO new period");
                    return;

                default:
                    return;
            }

            this.SearchNode(searched);
        }

        //Delete current item selected from the datagrid
        private void DeleteCurrentItem()
        {
            // Acts on the first selected grid row and returns quietly when none is selected.
            if (this.PeriodsGrid.Grid.Selected.Rows.Count == 0) {
                return;
            }

            // Delete and flush run within one session scope; afterwards both views are rebuilt
            // from the database, the grid with all periods and the tree in full.
            using (new NHSession()) {
                UltraGridRow row = this.PeriodsGrid.Grid.Selected.Rows[0];

                integradbaccess.Domain.Orh_Rec_FlexRetPeriod period = row.Cells[_columnOriginal].Value as integradbaccess.Domain.Orh_Rec_FlexRetPeriod;
                (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).Delete(period);
                NHSession.FlushSession();
            }

            //Update data in gridview
            this.InitializeTreeNode();
            this.InitializeGrid();
        }

        //Change the status of the current item selected
        private void ChangeCurrentItemStatus(integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus newStatus)
        {
            //Get selected node and node info
            UltraTreeNode node = this.PeriodsTree.SelectedNodes[0];
            // Uses the first selected tree node, so a tree selection must exist. The period is
            // reloaded by ID inside the session instead of being taken from the grid, then its new
            // status is saved and flushed.
            RootInfo rootInfo = (RootInfo)node.Tag;

            using (new NHSession()) {
                integradbaccess.Domain.Orh_Rec_FlexRetPeriod period = (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).Load(rootInfo.PeriodID);
                period.Status = newStatus;

                (new integradbaccess.DataAccess.Orh_Rec_FlexRetPeriodDao()).Update(period);
                NHSession.FlushSession();
            }

            //Update data in gridview
            this.InitializeTreeNode();
            // Both views show all periods after the rebuild, whatever the combo view, and the
            // period now sits under its new status branch in the tree.
            this.InitializeGrid();
        }

        private void neoUltraExplorer1_treeNodesSelected(object sender, SelectEventArgs e)
        {
            // Reacts only when exactly one node is selected. The status-change and delete entries
            // are hidden and Add and Actions disabled first, so selecting the root leaves every
            // action off and the grid unchanged. A branch reloads the grid with its status and
            // enables Add.
            if (this.PeriodsTree.SelectedNodes.Count == 1) {
                UltraTreeNode node = this.PeriodsTree.SelectedNodes[0];
                RootInfo rootInfo = (RootInfo)node.Tag;

                //Default values
                this.ToolbarBtnActiveView.SharedProps.Visible = false;
                this.ToolbarBtnPlannedView.SharedProps.Visible = false;
                this.ToolbarBtnHistoricView.SharedProps.Visible = false;
                this.ToolbarBtnDelete.SharedProps.Visible = false;
                this.ToolbarBtnAdd.SharedProps.Enabled = false;
                this.ToolbarBtnActions.SharedProps.Enabled = false;

                if (rootInfo.IsBranch == true) {
                    this.PeriodsGrid.DataSource = CreateDataTable_Periods(rootInfo.PeriodStatus);
                    this.FormatPeriodsGrid();
                    this.ToolbarBtnAdd.SharedProps.Enabled = true;
                }

                // A period enables Actions and shows only the two statuses it can move to, plus
                // Delete for historic periods; for example, an Active period shows the planned and
                // historic entries but never the active one.
                if (rootInfo.IsPeriod == true) {
                    this.ToolbarBtnActions.SharedProps.Enabled = true;
                    switch (rootInfo.PeriodStatus) {
                        case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Planned:
                            this.ToolbarBtnActiveView.SharedProps.Visible = true;
                            this.ToolbarBtnHistoricView.SharedProps.Visible = true;
                            break;
                        case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Active:
                            this.ToolbarBtnPlannedView.SharedProps.Visible = true;
                            this.ToolbarBtnHistoricView.SharedProps.Visible = true;
                            break;
                        case integradbaccess.Domain.Orh_Rec_FlexRetPeriod.PeriodStatus.Historic:
                            this.ToolbarBtnActiveView.SharedProps.Visible = true;
                            this.ToolbarBtnPlannedView.SharedProps.Visible = true;
                            this.ToolbarBtnDelete.SharedProps.Visible = true;
                            break;
                    }

                    // Skipped while listSelectChanged mirrors a grid row onto the tree, so the
                    // list the user is browsing is not replaced by a single row.
                    if (!this.suspendPeriodsGridRefresh) {
                        this.FillPeriodsDataTable(rootInfo.PeriodID);
                        this.FormatPeriodsGrid();
                    }
                }
            }
        }

        private void neoUltraExplorer1_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            //Get selected grid row, row info and selected node
            if (this.PeriodsGrid.Grid.Selected.Rows.Count == 0) {
                return;
            }
            this.suspendPeriodsGridRefresh = true;
            integradbaccess.Domain.Orh_Rec_FlexRetPeriod period = this.PeriodsGrid.Grid.Selected.Rows[0].Cells[_columnOriginal].Value as integradbaccess.Domain.Orh_Rec_FlexRetPeriod;

            // Rows whose entity cell does not hold a period are skipped.
            if (period != null) {
                this.SelectNodeOnTree(period.ID, this.PeriodsTree.RootNodes[0]);
            }

            this.suspendPeriodsGridRefresh = false;
        }

        #endregion Event handlers

        #region Helper methods

        private void SelectNodeOnTree(int periodID, UltraTreeNode node)
        {
            // Depth-first search from node for the period leaf with this ID; on a match it selects
            // the node and expands its parent without descending further under it. Root and branch
            // nodes keep PeriodID 0, so they match only a request for ID 0.
            RootInfo rootInfo = (RootInfo)node.Tag;

            if (rootInfo.PeriodID == periodID) {
                node.Selected = true;
                node.Parent.Expanded = true;
            } else {
                foreach (UltraTreeNode child in node.Nodes) {
                    SelectNodeOnTree(periodID, child);
                }
            }
        }

        private void SearchNode(string searchedText)
        {
            // Finds the next tree node whose text contains the search text, ignoring accents,
            // starting at lastIndexFound in a pre-order list of all nodes. Example with matches at
            // indexes 3 and 7: the first click selects node 3 and stores 4, the second selects
            // node 7 and stores 8, and the third finds nothing from 8, shows the no-more-matches
            // message and resets to 0 so the next click starts over.
            List<UltraTreeNode> nodesList = new List<UltraTreeNode>();

            foreach (UltraTreeNode root in PeriodsTree.RootNodes) {
                nodesList.AddRange(GetNodesList(root));
            }

            bool matchedFound = false;
            // The start position does not depend on the text, so a new search term continues from
            // where the previous search stopped.
            for (int i = lastIndexFound; i < nodesList.Count; i++) {
                UltraTreeNode current = nodesList[i];
                if (ContainsIgnoreAccents(current.Text, searchedText)) {
                    PeriodsTree.SelectedNodes.Clear();
                    current.Selected = true;

                    // Expands up to two ancestor levels, which covers a period leaf under a branch
                    // under the root.
                    if (current.Parent != null) {
                        current.Parent.Expanded = true;

                        if (current.Parent.Parent != null)
                            current.Parent.Parent.Expanded = true;
                    }

                    lastIndexFound = i + 1;
                    current.BringIntoView();
                    matchedFound = true;
                    break;
                }
            }

            // if there is no match in the tree
            if (!matchedFound && lastIndexFound == 0) {
                // Starting from 0 without a hit means nothing in the tree matches at all.
                NeoMessage.ShowInfo(Program.AppName, FlexRetPeriodsForm_lbl_NoMatchesFound);
                lastIndexFound = 0;
            } else
                if (!matchedFound) { //We end the search
                    // Otherwise the search started past an earlier match, so the list is exhausted
                    // and the next click starts again from the top.
                    NeoMessage.ShowInfo(Program.AppName, FlexRetPeriodsForm_lbl_NoMoreMatchesFound);
                    lastIndexFound = 0;
                }
        }

        private List<UltraTreeNode> GetNodesList(UltraTreeNode root)
        {
            // Flattens a subtree in pre-order, the node itself and then each child's subtree in
            // order, which fixes the index order that SearchNode walks.
            List<UltraTreeNode> nodesList = new List<UltraTreeNode>();

            if (root != null)
                nodesList.Add(root);

            foreach (UltraTreeNode child in root.Nodes) {
                nodesList.AddRange(this.GetNodesList(child));
            }

            return nodesList;
        }

        private static bool ContainsIgnoreAccents(string text, string searched)
        {
            // Containment check used by SearchNode; the comparison itself is done by the
            // StringUtil helper.
            return JallaRa.StringUtils.StringUtil.ContainsIgnoreAccens(text, searched);
        }
        #endregion Helper methods
    }
}
