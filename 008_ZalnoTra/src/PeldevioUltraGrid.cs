using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinEditors;
using System.Collections.Generic;

namespace ZalnoTra
{
    public class PeldevioUltraGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Aliases of library enum values, so callers can pass them to SetColumnsTrimming,
        /// SetColumnsStyle, SetColumnsActivation, SetColumnsHAlign and SetColumnsVAlign through
        /// this control's type. Being const, their values are copied into calling code when it is
        /// compiled.
        /// </summary>
        public const TextTrimming ELLIPSISCHARACTER = Infragistics.Win.TextTrimming.EllipsisCharacter;
        public const TextTrimming ELLIPSISCHARACTERWITHLINELIMIT = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
        public const Infragistics.Win.UltraWinGrid.ColumnStyle DROPDOWNLIST = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
        public const Infragistics.Win.UltraWinGrid.ColumnStyle DROPDOWNCALENDAR = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar;
        public const Infragistics.Win.UltraWinGrid.ColumnStyle EDIT = Infragistics.Win.UltraWinGrid.ColumnStyle.Edit;
        public const Infragistics.Win.UltraWinGrid.ColumnStyle BUTTON = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
        public const Infragistics.Win.UltraWinGrid.Activation ACTIVATEONLY = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
        public const Infragistics.Win.HAlign LEFT = Infragistics.Win.HAlign.Left;
        public const Infragistics.Win.HAlign CENTER = Infragistics.Win.HAlign.Center;
        public const Infragistics.Win.HAlign RIGHT = Infragistics.Win.HAlign.Right;
        public const Infragistics.Win.VAlign BOTTOM = Infragistics.Win.VAlign.Bottom;
        public const Infragistics.Win.VAlign MIDDLE = Infragistics.Win.VAlign.Middle;
        public const Infragistics.Win.VAlign TOP = Infragistics.Win.VAlign.Top;

        /// <summary>
        /// Row status codes published as public string constants; each value differs from the
        /// others, so a caller can compare a stored status against them with ==.
        /// </summary>
        public const string ROW_UPDATED = "U";
        public const string ROW_ADDED = "A";
        public const string ROW_ORIGINAL = "";
        public const string ROW_DELETED = "X";
        public const string ROW_CONSOLIDATED = "C";
        public const string ROW_CONSOLIDATEDPARTIAL = "P";
        public const string ROW_GENERIC = "G";

        /// <summary>
        /// Resource manager over the "labels" assembly, created in InitializeLabels and read again
        /// at the end of LoadI18N for the group-by row mask, so LoadI18N must run after
        /// InitializeLabels.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized texts for this control's own buttons, labels and menus; InitializeLabels fills
        /// each one from the resource key with the same name, and LoadI18N copies them onto the
        /// controls. ResourceManager.GetString returns null for a missing key, which then becomes
        /// the matching text.
        /// </summary>
        private string PeldevioUltraGrid_lbl_ultraGrid1_GroupByBox_Prompt;
        private string PeldevioUltraGrid_btn_btnExcelExport_Text;
        private string PeldevioUltraGrid_btn_btnExcelExport_ToolTipText;
        private string PeldevioUltraGrid_btn_btnRefresh_Text;
        private string PeldevioUltraGrid_btn_btnRefresh_ToolTipText;
        private string PeldevioUltraGrid_btn_btnView_Text;
        private string PeldevioUltraGrid_btn_btnView_ToolTipText;
        private string PeldevioUltraGrid_btn_btnDelete_Text;
        private string PeldevioUltraGrid_btn_btnDelete_ToolTipText;
        private string PeldevioUltraGrid_btn_btnAdd_Text;
        private string PeldevioUltraGrid_btn_btnAdd_ToolTipText;
        private string PeldevioUltraGrid_btn_btnUndo_Text;
        private string PeldevioUltraGrid_btn_btnUndo_ToolTipText;
        private string PeldevioUltraGrid_btn_btnSend_Text;
        private string PeldevioUltraGrid_All;
        private string PeldevioUltraGrid_Empty;
        private string PeldevioUltraGrid_NonEmpty;
        private string PeldevioUltraGrid_lbl_lblSelect_Text;
        private string PeldevioUltraGrid_lbl_rowModified;
        private string PeldevioUltraGrid_lbl_rowDeleted;
        private string PeldevioUltraGrid_lbl_rowAdded;

        private string PeldevioUltraGrid_lbl_ultraGrid1_GroupByButtonToolTip;
        private string PeldevioUltraGrid_lbl_columnChooserDialog;
        private string PeldevioUltraGrid_btn_btnShowColumnChooserDialog_ToolTip;
        private string PeldevioUltraGrid_btn_btnExpandGroup;
        private string PeldevioUltraGrid_btn_btnCollapseGroup;
        private string PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid;
        private string PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid;
        private string PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid_Tooltip;
        private string PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid_Tooltip;
        private string PeldevioUltraGrid_btn_btnExpandGroup_Tooltip;
        private string PeldevioUltraGrid_btn_btnCollapseGroup_Tooltip;


        /// <summary>
        /// Texts for the grid's built-in filter UI; LoadI18N hands these to the library's resource
        /// customizer rather than to any control of this class.
        /// </summary>
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDialogTitlePrefix;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Contains;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotContain;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotEndWith;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotMatch;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotStartWith;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_EndsWith;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Like;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Match;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_NotLike;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_StartsWith;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownEquals;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThan;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThanOrEqualTo;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThan;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThanOrEqualTo;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLike;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownNotEquals;
        private string PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownMatch;
        private string PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_FilterCell;
        private string PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_RowSelector;

        /// <summary>
        /// Mask for group-by row captions, loaded at the end of LoadI18N and assigned to band 0
        /// only in ultraGrid1_Resize, each time the grid is resized.
        /// </summary>
        private string PeldevioUltraGrid_GroupByRowDescriptionMask;

        /// <summary>
        /// Public events re-raised from the inner grid, the Excel exporter and the toolbar. Each
        /// handler passes on the sender it received, so subscribers get the inner UltraGrid, the
        /// exporter or the toolbar strip as sender, never this control. An event with no
        /// subscribers is skipped by a null check.
        /// </summary>
        public event Infragistics.Win.UltraWinGrid.InitializeRowEventHandler initializeRowEvent;
        public event Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler afterSelectChangeEvent;
        public event Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler rowDoubleClickEvent;
        public event Infragistics.Win.UltraWinGrid.CellEventHandler afterCellUpdateEvent;
        public event Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler beforeCellUpdateEvent;
        public event Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler dataErrorEvent;
        public event Infragistics.Win.UltraWinGrid.CellEventHandler clickCellButtonEvent;
        public event Infragistics.Win.UltraWinGrid.ClickCellEventHandler clickCell;
        public event System.ComponentModel.CancelEventHandler beforeCellEnterEditModeEvent;
        public event Infragistics.Win.UltraWinGrid.ExcelExport.RowExportedEventHandler rowExportedEvent;
        public event Infragistics.Win.UltraWinGrid.CellEventHandler clickDropDownElementEvent;
        /// <summary>
        /// Raised by the toolbar item named btnExcelExport; the export itself runs only when
        /// something calls ExportToExcel.
        /// </summary>
        public event System.EventHandler exportToExcelEvent;
        public event Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventHandler beginExportEvent;
        public event Infragistics.Win.UltraWinGrid.ExcelExport.EndExportEventHandler endExportEvent;
        public event System.EventHandler refreshEvent;
        public event System.EventHandler viewEvent;
        public event System.EventHandler deleteEvent;
        public event System.EventHandler addEvent;
        public event System.EventHandler undoEvent;
        public event System.EventHandler sendEvent;
        /// <summary>
        /// Raised by the toolbar item named btnRight, which starts hidden and is shown through
        /// ButtonRightVisible.
        /// </summary>
        public event System.EventHandler rightEvent;
        /// <summary>
        /// Raised only on a right-button release over a row that has cells; ultraGrid1_MouseUp
        /// decides between this event, the group menu and doing nothing.
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler mouseRigthButtonUpGridEvent;

        /// <summary>
        /// Width per band 0 column by position: percents of the grid's width while
        /// _usePercentWidths is true, pixels otherwise. Columns past the array's end are scaled to
        /// width 0, and col_SubObjectPropChanged writes user resizes back only when the length
        /// equals the column count.
        /// </summary>
        private int[] _columnWidths;
        private bool _usePercentWidths = true;
        /// <summary>
        /// Gates only ScaleColumns, run on each grid resize; setting ColumnWidths or
        /// UsePercentualWidths rescales whatever this holds.
        /// </summary>
        private bool _autoResizeColumns = true;
        /// <summary>
        /// Both default to true; when set, the toolbar's Delete or Add handling clears grouping
        /// before raising deleteEvent or addEvent, and Add also clears band 0 sorting.
        /// </summary>
        private bool _clearGroupByColumnsOnDelete = true;
        private bool _clearGroupByColumnsOnAdd = true;
        /// <summary>
        /// Grid-relative point of the last right-button release, saved in ultraGrid1_MouseUp and
        /// read again by the expand and collapse menu handlers to find the group row that was under
        /// the pointer when the menu opened.
        /// </summary>
        private System.Drawing.Point _mousePointMenuContextGroupedRows;
        /// <summary>
        /// Order given to the column chooser each time it opens; it holds the enum's default value
        /// until columnChooserDisplayOrder is set.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.ColumnDisplayOrder _columnChooserDisplayOrder;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
        public PeldevioHeaderStrip toolBar;
        private System.Windows.Forms.ToolStripButton btnExcelExport;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnView;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private PeldevioHeaderStrip footer;
        private System.Windows.Forms.ToolStripLabel lblSelect;
        private System.Windows.Forms.ToolStripLabel lblHeader;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGroupedRows;
        private System.Windows.Forms.ToolStripMenuItem btnExpandGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnCollapseGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem btnExpandAllGroupsInGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnCollapseAllGroupsInGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSend;
        private System.Windows.Forms.ToolStripButton btnRight;

        /// <summary>
        /// Order matters: InitializeComponent creates the buttons and grid that LoadI18N writes to,
        /// and InitializeLabels fills the fields and resource manager that LoadI18N reads.
        /// </summary>
        public PeldevioUltraGrid()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }

        /// <summary>
        /// Assembly.Load throws when no assembly named "labels" can be resolved, so construction of
        /// the control fails in that case.
        /// </summary>
        private void InitializeLabels()
        {
            //Ensambla el resources con los labels que necesita
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
            if (rm != null)
            {
                PeldevioUltraGrid_lbl_ultraGrid1_GroupByBox_Prompt = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_GroupByBox_Prompt");

                PeldevioUltraGrid_btn_btnExcelExport_Text = rm.GetString("PeldevioUltraGrid_btn_btnExcelExport_Text");
                PeldevioUltraGrid_btn_btnExcelExport_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnExcelExport_ToolTipText");

                PeldevioUltraGrid_btn_btnRefresh_Text = rm.GetString("PeldevioUltraGrid_btn_btnRefresh_Text");
                PeldevioUltraGrid_btn_btnRefresh_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnRefresh_ToolTipText");

                PeldevioUltraGrid_btn_btnView_Text = rm.GetString("PeldevioUltraGrid_btn_btnView_Text");
                PeldevioUltraGrid_btn_btnView_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnView_ToolTipText");

                PeldevioUltraGrid_btn_btnDelete_Text = rm.GetString("PeldevioUltraGrid_btn_btnDelete_Text");
                PeldevioUltraGrid_btn_btnDelete_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnDelete_ToolTipText");

                PeldevioUltraGrid_btn_btnAdd_Text = rm.GetString("PeldevioUltraGrid_btn_btnAdd_Text");
                PeldevioUltraGrid_btn_btnAdd_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnAdd_ToolTipText");
                PeldevioUltraGrid_btn_btnSend_Text = rm.GetString("PeldevioUltraGrid_btn_btnSend_Text");
                // All, Empty and NonEmpty label the three filter entries that
                // ultraGrid1_BeforeRowFilterDropDown adds for string columns.
                PeldevioUltraGrid_All = rm.GetString("PeldevioUltraGrid_All");
                PeldevioUltraGrid_Empty = rm.GetString("PeldevioUltraGrid_Empty");
                PeldevioUltraGrid_NonEmpty = rm.GetString("PeldevioUltraGrid_NonEmpty");
                // Template whose $1 and $2 placeholders are replaced on every grid paint by the
                // selected and visible row counts.
                PeldevioUltraGrid_lbl_lblSelect_Text = rm.GetString("PeldevioUltraGrid_lbl_lblSelect_Text");

                PeldevioUltraGrid_btn_btnUndo_Text = rm.GetString("PeldevioUltraGrid_btn_btnUndo_Text");
                PeldevioUltraGrid_btn_btnUndo_ToolTipText = rm.GetString("PeldevioUltraGrid_btn_btnUndo_ToolTipText");

                // Tooltips that the SetRow*Image methods taking a row put on the marked cell.
                PeldevioUltraGrid_lbl_rowModified = rm.GetString("PeldevioUltraGrid_lbl_rowModified");
                PeldevioUltraGrid_lbl_rowDeleted = rm.GetString("PeldevioUltraGrid_lbl_rowDeleted");
                PeldevioUltraGrid_lbl_rowAdded = rm.GetString("PeldevioUltraGrid_lbl_rowAdded");

                PeldevioUltraGrid_lbl_ultraGrid1_GroupByButtonToolTip = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_GroupByButtonToolTip");
                PeldevioUltraGrid_lbl_columnChooserDialog = rm.GetString("PeldevioUltraGrid_lbl_columnChooserDialog");
                PeldevioUltraGrid_btn_btnShowColumnChooserDialog_ToolTip = rm.GetString("PeldevioUltraGrid_btn_btnShowColumnChooserDialog_ToolTip");
                PeldevioUltraGrid_btn_btnExpandGroup = rm.GetString("PeldevioUltraGrid_btn_btnExpandGroup");
                PeldevioUltraGrid_btn_btnCollapseGroup = rm.GetString("PeldevioUltraGrid_btn_btnCollapseGroup");
                PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid = rm.GetString("PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid");
                PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid = rm.GetString("PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid");
                PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid_Tooltip = rm.GetString("PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid_Tooltip");
                PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid_Tooltip = rm.GetString("PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid_Tooltip");
                PeldevioUltraGrid_btn_btnExpandGroup_Tooltip = rm.GetString("PeldevioUltraGrid_btn_btnExpandGroup_Tooltip");
                PeldevioUltraGrid_btn_btnCollapseGroup_Tooltip = rm.GetString("PeldevioUltraGrid_btn_btnCollapseGroup_Tooltip");

                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDialogTitlePrefix = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDialogTitlePrefix");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Contains = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Contains");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotContain = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotContain");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotEndWith = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotEndWith");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotMatch = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotMatch");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotStartWith = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotStartWith");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_EndsWith = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_EndsWith");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Like = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Like");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Match = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Match");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_NotLike = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_NotLike");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_StartsWith = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_StartsWith");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownEquals = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownEquals");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThan = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThan");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThanOrEqualTo = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThanOrEqualTo");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThan = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThan");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThanOrEqualTo = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThanOrEqualTo");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLike = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLike");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownNotEquals = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownNotEquals");
                PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownMatch = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownMatch");
                PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_FilterCell = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_FilterCell");
                PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_RowSelector = rm.GetString("PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_RowSelector");
            }
        }

        /// <summary>
        /// Reads the fields filled by InitializeLabels, so it assumes that method has already run.
        /// </summary>
        private void LoadI18N()
        {
            // Prompt text shown in the group-by box while no column is grouped.
            ultraGrid1.DisplayLayout.GroupByBox.Prompt = PeldevioUltraGrid_lbl_ultraGrid1_GroupByBox_Prompt;

            //btnExcelExport
            btnExcelExport.Text = PeldevioUltraGrid_btn_btnExcelExport_Text;
            btnExcelExport.ToolTipText = PeldevioUltraGrid_btn_btnExcelExport_ToolTipText;

            //btnRefresh
            btnRefresh.Text = PeldevioUltraGrid_btn_btnRefresh_Text;
            btnRefresh.ToolTipText = PeldevioUltraGrid_btn_btnRefresh_ToolTipText;

            //btnView
            btnView.Text = PeldevioUltraGrid_btn_btnView_Text;
            btnView.ToolTipText = PeldevioUltraGrid_btn_btnView_ToolTipText;

            //btnDelete
            btnDelete.Text = PeldevioUltraGrid_btn_btnDelete_Text;
            btnDelete.ToolTipText = PeldevioUltraGrid_btn_btnDelete_ToolTipText;

            //btnAdd
            btnAdd.Text = PeldevioUltraGrid_btn_btnAdd_Text;
            btnAdd.ToolTipText = PeldevioUltraGrid_btn_btnAdd_ToolTipText;

            // btnUndo and btnSend get their text here; btnRight is not touched, so its text and
            // tooltip stay as set in InitializeComponent until ButtonRightText or
            // ButtonRightTooltip change them.
            btnUndo.Text = PeldevioUltraGrid_btn_btnUndo_Text;
            btnUndo.ToolTipText = PeldevioUltraGrid_btn_btnUndo_ToolTipText;

            btnSend.Text = PeldevioUltraGrid_btn_btnSend_Text;

            btnCollapseGroupToolStripMenuItem.Text = PeldevioUltraGrid_btn_btnCollapseGroup;
            btnExpandGroupToolStripMenuItem.Text = PeldevioUltraGrid_btn_btnExpandGroup;
            btnCollapseAllGroupsInGridToolStripMenuItem.Text = PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid;
            btnExpandAllGroupsInGridToolStripMenuItem.Text = PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid;
            btnCollapseGroupToolStripMenuItem.ToolTipText = PeldevioUltraGrid_btn_btnCollapseGroup_Tooltip;
            btnExpandGroupToolStripMenuItem.ToolTipText = PeldevioUltraGrid_btn_btnExpandGroup_Tooltip;
            btnCollapseAllGroupsInGridToolStripMenuItem.ToolTipText = PeldevioUltraGrid_btn_btnCollapseAllGroupsInGrid_Tooltip;
            btnExpandAllGroupsInGridToolStripMenuItem.ToolTipText = PeldevioUltraGrid_btn_btnExpandAllGroupsInGrid_Tooltip;
            //Customiza los strings de los labels de Infragistics
            Infragistics.Shared.ResourceCustomizer rc = Infragistics.Win.UltraWinGrid.Resources.Customizer;
            // The customizer is reached through a static property of the grid library, so these
            // strings are shared by every grid in the process that reads them, and each new
            // instance of this control sets them again. Each call maps a library resource name to
            // a text from the labels assembly.
            rc.SetCustomizedString("ColumnChooserButtonToolTip", PeldevioUltraGrid_btn_btnShowColumnChooserDialog_ToolTip);
            rc.SetCustomizedString("GroupByButtonToolTip", PeldevioUltraGrid_lbl_ultraGrid1_GroupByButtonToolTip);

            // Title prefix of the filter dialog and the operator names listed in the row filter
            // drop-down.
            rc.SetCustomizedString("RowFilterDialogTitlePrefix", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDialogTitlePrefix);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Contains", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Contains);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotContain", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotContain);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotEndWith", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotEndWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotMatch", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotMatch);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotStartWith", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_DoesNotStartWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_EndsWith", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_EndsWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Like", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Like);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Match", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_Match);
            rc.SetCustomizedString("RowFilterDropDown_Operator_NotLike", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_NotLike);
            rc.SetCustomizedString("RowFilterDropDown_Operator_StartsWith", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDown_Operator_StartsWith);
            rc.SetCustomizedString("RowFilterDropDownEquals", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownEquals);
            rc.SetCustomizedString("RowFilterDropDownGreaterThan", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThan);
            rc.SetCustomizedString("RowFilterDropDownGreaterThanOrEqualTo", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownGreaterThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDownLessThan", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThan);
            rc.SetCustomizedString("RowFilterDropDownLessThanOrEqualTo", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLessThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDownLike", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownLike);
            rc.SetCustomizedString("RowFilterDropDownNotEquals", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownNotEquals);
            rc.SetCustomizedString("RowFilterDropDownMatch", PeldevioUltraGrid_lbl_ultraGrid1_RowFilterDropDownMatch);
            // Tooltips of the clear-filter buttons in the filter cell and in the row selector.
            rc.SetCustomizedString("FilterClearButtonToolTip_FilterCell", PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_FilterCell);
            rc.SetCustomizedString("FilterClearButtonToolTip_RowSelector", PeldevioUltraGrid_lbl_ultraGrid1_FilterClearButtonToolTip_RowSelector);

            // Read here rather than in InitializeLabels; the value only reaches the grid in
            // ultraGrid1_Resize.
            PeldevioUltraGrid_GroupByRowDescriptionMask = rm.GetString("PeldevioUltraGrid_GroupByRowDescriptionMask");
        }
        
        //resize
        private void ultraGrid1_Resize(object sender, System.EventArgs e)
        {
            // Reassigned on every resize, since this handler is the only place that writes the
            // mask to the band.
            ultraGrid1.DisplayLayout.Bands[0].Override.GroupByRowDescriptionMask = PeldevioUltraGrid_GroupByRowDescriptionMask;
            // Rescales the columns from _columnWidths to the new grid width, unless
            // AutoResizeColumns is false.
            ScaleColumns();
        }

        /// <summary>
        /// Forwards the grid's InitializeRow so callers can format or mark each row as the grid
        /// initializes it.
        /// </summary>
        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (this.initializeRowEvent != null)
            {
                this.initializeRowEvent(sender, e);
            }
        }

        /// <summary>
        /// Recounts on every paint of the grid, so the footer stays current without tracking
        /// selection or filter events separately.
        /// </summary>
        private void ultraGrid1_Paint(object sender, PaintEventArgs e)
        {
            int selectedRows = 0;
            int totalRows = 0;

            // Enumerates data rows in all bands, leaving out group-by rows; hidden rows, such as
            // those removed by a row filter, count in neither total. Example: 10 data rows, 3
            // filtered out and 2 of the remaining 7 selected give $1 = 2 and $2 = 7.
            foreach (UltraGridRow row in ultraGrid1.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                if (!row.Hidden)
                {
                    totalRows++;
                    if (row.Selected)
                        selectedRows++;
                }
            }

            // $1 becomes the selected count and $2 the visible count; the rest of the resource
            // template passes through unchanged.
            lblSelect.Text = PeldevioUltraGrid_lbl_lblSelect_Text.Replace("$1", Convert.ToString(selectedRows)).Replace("$2", Convert.ToString(totalRows)); 
        }

        /// <summary>
        /// Turns off the grid's own confirmation message for deletions that raise this event, so
        /// any confirmation has to come from the caller before deleting.
        /// </summary>
        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            e.DisplayPromptMsg = false; //do not display default delete confirmation system message.
        }

        /// <summary>
        /// afterSelectChangeEvent is raised only while at least one row is selected. When a click
        /// leaves no row selected and a cell is active, that cell's row is selected again instead
        /// of the empty selection being forwarded.
        /// </summary>
        private void ultraGrid1_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            //Si al hacer unclick se queda sin selección restauro la última
            if (((UltraGrid)sender).Selected.Rows.Count > 0 )
            {
                if (this.afterSelectChangeEvent != null)
                {
                    this.afterSelectChangeEvent(sender, e);
                }
            }            
            else if (ultraGrid1.ActiveCell != null)
            {
                ultraGrid1.ActiveCell.Row.Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds a column's filter drop-down just before it opens.
        /// </summary>
        private void ultraGrid1_BeforeRowFilterDropDown(object sender, Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventArgs e)
        {
            //Remove all the (Custom) and (All) options that strings don't need to have.
            for (int i = e.ValueList.ValueListItems.Count - 1; i >= 0; i--)
            {
                // Walks the list backwards so RemoveAt does not shift items not yet checked.
                // Entries are matched by display text, so only items whose text is exactly one of
                // these four strings are dropped.
                if (e.ValueList.ValueListItems[i].DisplayText.Equals("(All)") || e.ValueList.ValueListItems[i].DisplayText.Equals("(Custom)") ||
                    e.ValueList.ValueListItems[i].DisplayText.Equals("(Blanks)") || e.ValueList.ValueListItems[i].DisplayText.Equals("(NonBlanks)"))
                    e.ValueList.ValueListItems.RemoveAt(i);
            }
            // Only string columns get replacement entries; for other column types the removed
            // built-in entries are simply gone.
            if (typeof(string) == e.Column.DataType)
            {
                // Each entry's value is a FilterCondition comparing the column with the library's
                // blank-cell value: DoesNotContain under the All text, Match under Empty and
                // DoesNotMatch under NonEmpty. Inserting at 0, 1 and 2 puts them ahead of the
                // column's value entries, in that order.
                FilterCondition condition = new FilterCondition(e.Column, FilterComparisionOperator.DoesNotContain, Infragistics.Win.UltraWinGrid.FilterCondition.BlankCellValue);
                e.ValueList.ValueListItems.Insert(0, condition, PeldevioUltraGrid_All);
                condition = new FilterCondition(e.Column, FilterComparisionOperator.Match, Infragistics.Win.UltraWinGrid.FilterCondition.BlankCellValue);
                e.ValueList.ValueListItems.Insert(1, condition, PeldevioUltraGrid_Empty);
                condition = new FilterCondition(e.Column, FilterComparisionOperator.DoesNotMatch, Infragistics.Win.UltraWinGrid.FilterCondition.BlankCellValue);
                e.ValueList.ValueListItems.Insert(2, condition, PeldevioUltraGrid_NonEmpty);
            }
        }

        /// <summary>
        /// Raised when a row is double-clicked; the forwarded arguments carry that row.
        /// </summary>
        private void ultraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (this.rowDoubleClickEvent != null)
            {
                this.rowDoubleClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Raised after a cell's value has been changed in the grid.
        /// </summary>
        private void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (this.afterCellUpdateEvent != null)
            {
                this.afterCellUpdateEvent(sender, e);
            }
        }

        /// <summary>
        /// The same BeforeCellUpdateEventArgs object is passed on, so a subscriber that sets Cancel
        /// stops the grid's update.
        /// </summary>
        private void ultraGrid1_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if (this.beforeCellUpdateEvent != null)
            {
                this.beforeCellUpdateEvent(sender, e);
            }
        }

        /// <summary>
        /// Wired to the grid's BeforeEnterEditMode; a subscriber that sets Cancel keeps the cell
        /// out of edit mode.
        /// </summary>
        private void ultraGrid1_BeforeCellEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.beforeCellEnterEditModeEvent != null)
            {
                this.beforeCellEnterEditModeEvent(sender, e);
            }
        }

        /// <summary>
        /// Clearing RaiseErrorEvent before forwarding hides the grid's default error message;
        /// dataErrorEvent subscribers still receive the same arguments and can change how the bad
        /// value is handled.
        /// </summary>
        private void ultraGrid1_CellDataError(object sender, Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
        {
            e.RaiseErrorEvent = false; //do not display default error system message.
            if (this.dataErrorEvent != null)
            {
                this.dataErrorEvent(sender, e);
            }
        }

        /// <summary>
        /// The clicked cell's row is selected first, so a clickCellButtonEvent subscriber that
        /// calls GetSelectedRows sees that row.
        /// </summary>
        private void ultraGrid1_ClickCellButton(object sender, CellEventArgs e)
        {
            e.Cell.Row.Selected = true;
            if (this.clickCellButtonEvent != null)
            {
                this.clickCellButtonEvent(sender, e);
            }
        }

        /// <summary>
        /// Keeps row selection following cell focus: each cell activation selects the row that
        /// holds the active cell.
        /// </summary>
        private void ultraGrid1_AfterCellActivate(object sender, EventArgs e)
        {
            ultraGrid1.ActiveCell.Row.Selected = true;
        }

        /// <summary>
        /// Attached to each band 0 column by the DataSource setter; every property change except
        /// Width is ignored.
        /// </summary>
        private void col_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            if (Convert.ToString(propChange.PropId) == "Width")
            {
                UltraGridColumn column = (UltraGridColumn)propChange.Source;
                // Writes back only when the array has exactly one entry per column, so a shorter
                // or longer ColumnWidths array is left as it was.
                if (this._columnWidths != null && this._columnWidths.Length == column.Band.Columns.Count)
                {
                    if (this._usePercentWidths)
                    {
                        // Stores the new width as a rounded percent of the grid's width. Example:
                        // a column dragged to 150 px in a 600 px grid stores 25, which the next
                        // ScaleColumns turns back into 150 px at that width, so the user's width
                        // survives resizes.
                        this._columnWidths[column.Index] = Convert.ToInt32((Convert.ToDouble(column.Width) / Convert.ToDouble(this.ultraGrid1.Width)) * 100);
                    }
                    else
                    {
                        // Pixel mode stores the dragged width as it is.
                        this._columnWidths[column.Index] = column.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to CellListSelect, raised when an item is picked from a cell's drop-down list.
        /// </summary>
        private void ultraGrid1_CellListSelect(object sender, CellEventArgs e)
        {
            if (this.clickDropDownElementEvent != null)
            {
                this.clickDropDownElementEvent(sender, e);
            }
        }

        /// <summary>
        /// Sets up the column chooser dialog each time, just before it is shown.
        /// </summary>
        private void ultraGrid1_BeforeColumnChooserDisplayed(object sender, BeforeColumnChooserDisplayedEventArgs e)
        {
            // The dialog is disposed when it closes, and the display order, title, position and
            // size below are applied on every opening.
            e.Dialog.DisposeOnClose = DefaultableBoolean.True;

            // Uses the order set through the columnChooserDisplayOrder property.
            e.Dialog.ColumnChooserControl.ColumnDisplayOrder = this._columnChooserDisplayOrder;

            //Do not show the form incremently
            e.Dialog.StartPosition = FormStartPosition.CenterScreen;
            // Title comes from resources; the size is fixed at 200 by 250 every time.
            e.Dialog.Text = PeldevioUltraGrid_lbl_columnChooserDialog;
            e.Dialog.Size = new System.Drawing.Size(200, 250);
        }

        /// <summary>
        /// Acts only on the right button. The point is in grid coordinates, since the mouse
        /// arguments are relative to the grid that raised MouseUp, which is what ElementFromPoint
        /// on the grid's element expects.
        /// </summary>
        private void ultraGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this._mousePointMenuContextGroupedRows = new System.Drawing.Point(e.X, e.Y);
                //El menu de click derecho aparece si hay huecos en la cuadricula pero no en caso de solo tener una fila visible
                UIElement eM = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(this._mousePointMenuContextGroupedRows);
                // GetContext finds the row owning the element under the pointer; over empty grid
                // area it yields null and nothing happens.
                UltraGridRow rEle = eM.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (rEle != null)
                {
                    // A row with cells goes to mouseRigthButtonUpGridEvent when it has
                    // subscribers, and with none nothing happens. A row whose Cells is null opens
                    // the grouped-rows menu at the saved point, where the menu's expand and
                    // collapse handlers look up the group row again.
                    if (rEle.Cells != null && this.mouseRigthButtonUpGridEvent != null)
                    {
                        this.mouseRigthButtonUpGridEvent(sender, e);
                        return;
                    }
                    else if (rEle.Cells == null)
                    {
                        this.contextMenuStripGroupedRows.Show((UltraGrid)sender, this._mousePointMenuContextGroupedRows);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards single clicks on cells.
        /// </summary>
        private void ultraGrid1_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            if (this.clickCell != null)
            {
                this.clickCell(sender, e);
            }
        }

        /// <summary>
        /// Raised by the exporter after each row is written; the arguments are passed on unchanged.
        /// </summary>
        private void ultraGridExcelExporter1_RowExported(object sender, RowExportedEventArgs e)
        {
            if (this.rowExportedEvent != null)
            {
                this.rowExportedEvent(sender, e);
            }
        }

        /// <summary>
        /// Replaces each DateTime value with its short date string in the current culture before it
        /// is written, so the sheet receives text rather than a date and any time of day is
        /// dropped.
        /// </summary>
        private void ultraGridExcelExporter1_CellExporting(object sender, CellExportingEventArgs e)
        {
            if (e.Value is System.DateTime)
            {
                e.Value = ((DateTime)e.Value).ToShortDateString();
            }
        }

        /// <summary>
        /// beginExportEvent subscribers receive the exporter's arguments before any row is written.
        /// </summary>
        private void ultraGridExcelExporter1_BeginExport(object sender, BeginExportEventArgs e)
        {
            if (this.beginExportEvent != null)
            {
                this.beginExportEvent(sender, e);
            }

        }

        /// <summary>
        /// Raised once the exporter finishes the workbook.
        /// </summary>
        private void ultraGridExcelExporter1_EndExport(object sender, EndExportEventArgs e)
        {
            if (this.endExportEvent != null)
            {
                this.endExportEvent(sender, e);
            }
        }

        /// <summary>
        /// Handles every item click on the header toolbar, including items added later through the
        /// AddHeaderItem methods.
        /// </summary>
        private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // When a cell is active, the selection is replaced by that cell's row and the cell is
            // deactivated, so the handlers raised below act on the row the user was on rather than
            // on an older selection.
            if (this.ultraGrid1.ActiveCell != null)
            {
                this.ultraGrid1.Selected.Rows.Clear();
                this.ultraGrid1.Selected.Rows.Add(this.ultraGrid1.ActiveCell.Row);
                this.ultraGrid1.ActiveCell = null;
            }
            // Dispatches on the item's Name, not its text or Tag; items with other names only get
            // the selection change above. Events go out with the toolbar as sender and the
            // ToolStripItemClickedEventArgs as arguments.
            switch (e.ClickedItem.Name)
            {
                case "btnExcelExport":
                    if (this.exportToExcelEvent != null)
                    {
                        this.exportToExcelEvent(sender, e);
                    }
                    break;
                case "btnRefresh":
                    // Refresh always drops grouping before refreshEvent, whatever the ClearGroupBy
                    // flags hold.
                    ultraGrid1.DisplayLayout.ClearGroupByColumns();
                    if (this.refreshEvent != null)
                    {
                        this.refreshEvent(sender, e);
                    }
                    break;
                case "btnView":
                    if (this.viewEvent != null)
                    {
                        this.viewEvent(sender, e);
                    }
                    break;
                case "btnDelete":
                    // Grouping is cleared here only while ClearGroupByColumnsOnDelete is true.
                    if (this._clearGroupByColumnsOnDelete)
                    {
                        ultraGrid1.DisplayLayout.ClearGroupByColumns();
                    }
                    if (this.deleteEvent != null)
                    {
                        this.deleteEvent(sender, e);
                    }
                    break;
                case "btnAdd":
                    if (this._clearGroupByColumnsOnAdd)
                    {
                        // Clears band 0 sorting as well as grouping, so rows are in data-source
                        // order when addEvent runs; AddRow's last-row lookup matches the new row
                        // only in that order.
                        ultraGrid1.DisplayLayout.Bands[0].SortedColumns.Clear();
                        ultraGrid1.DisplayLayout.ClearGroupByColumns();
                    }
                    if (this.addEvent != null)
                    {
                        this.addEvent(sender, e);
                    }
                    break;
                case "btnUndo":
                    // Undo always clears grouping before undoEvent.
                    ultraGrid1.DisplayLayout.ClearGroupByColumns();
                    if (this.undoEvent != null)
                    {
                        this.undoEvent(sender, e);
                    }
                    break;
                case "btnSend":
                    if (this.sendEvent != null)
                    {
                        this.sendEvent(sender, e);
                    }
                    break;
                case "btnRight":
                    if (this.rightEvent != null)
                    {
                        this.rightEvent(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the point saved at the right click, not the current mouse position, to find the
        /// group-by row; ExpandAll opens that group and every row below it. A lookup that finds no
        /// group-by row does nothing.
        /// </summary>
        private void btnExpandGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {

            UIElement eM = ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(this._mousePointMenuContextGroupedRows);
            UltraGridGroupByRow rowSiguiente = eM.GetContext(typeof(UltraGridGroupByRow)) as UltraGridGroupByRow;
            if (rowSiguiente != null)
            {
                rowSiguiente.ExpandAll();
            }
        }

        /// <summary>
        /// Same lookup as the expand handler; CollapseAll closes the group and everything below it.
        /// </summary>
        private void btnCollapseGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIElement eM = ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(this._mousePointMenuContextGroupedRows);
            UltraGridGroupByRow rowSiguiente = eM.GetContext(typeof(UltraGridGroupByRow)) as UltraGridGroupByRow;
            if (rowSiguiente != null)
            {
                rowSiguiente.CollapseAll();
            }
        }

        /// <summary>
        /// Expands every row of the top-level collection, recursing into child rows because of the
        /// true argument.
        /// </summary>
        private void btnExpandAllGroupsInGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ultraGrid1.Rows.ExpandAll(true);
        }

        /// <summary>
        /// Collapses every row of the top-level collection, recursing into child rows.
        /// </summary>
        private void btnCollapseAllGroupsInGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ultraGrid1.Rows.CollapseAll(true);
        }        

        /// <summary>
        /// Requires a DataTable binding, as made by the DataSource setter; a binding made by
        /// SetDataSource with an ArrayList makes the cast throw. A new DataRow is appended and the
        /// grid's last top-level row is returned, which is the new row only while no sort or
        /// grouping reorders rows.
        /// </summary>
        public UltraGridRow AddRow()
        {
            DataTable dt = (DataTable)ultraGrid1.DataSource;
            dt.Rows.Add(dt.NewRow());

            return ultraGrid1.Rows[ultraGrid1.Rows.Count - 1];
        }

        /// <summary>
        /// Shows every band 0 column again.
        /// </summary>
        public void ResetHiddenColumns()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.Hidden = false;
            }
        }

        /// <summary>
        /// Pattern shared by the Set methods taking keys: each key is checked with Exists, so
        /// unknown keys are skipped silently, a repeated key just sets the same value again, and an
        /// empty array changes nothing.
        /// </summary>
        public void SetHiddenColumns(string[] sKeys, bool bHidden)
        {
            for(int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].Hidden = bHidden;
                }
            }
        }

        /// <summary>
        /// bHidden true keeps the columns out of the column chooser; it does not change whether
        /// they are shown in the grid.
        /// </summary>
        public void SetChooseSelectorColumnsVisibility(string[] sKeys, bool bHidden)
        {
            ExcludeFromColumnChooser visibility;
            if (bHidden)
            {
                visibility = ExcludeFromColumnChooser.True;
            }
            else
            {
                visibility = ExcludeFromColumnChooser.False;
            }
            
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].ExcludeFromColumnChooser = visibility;
                }
            }
        }

        /// <summary>
        /// Puts every band 0 column back into the column chooser.
        /// </summary>
        public void ResetChooseSelectorColumnsHiddenColumns()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.ExcludeFromColumnChooser = ExcludeFromColumnChooser.False;
            }
        }

        /// <summary>
        /// Pattern shared by the index overloads: indexes at or above the band 0 column count are
        /// skipped. An index is a position in the column collection, not a visible position.
        /// </summary>
        public void SetHiddenColumns(int[] nIndexes, bool bHidden)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].Hidden = bHidden;
                }
            }
        }

        /// <summary>
        /// Turns multi-line display off for every band 0 column.
        /// </summary>
        public void ResetMultilineColumns()
        {
            foreach (UltraGridColumn c in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                c.CellMultiLine = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// bMultiline false writes False, not Default, so the layout-wide CellMultiLine no longer
        /// decides for these columns.
        /// </summary>
        public void SetMultilineColumns(string[] sKeys, bool bMultiline)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellMultiLine = bMultiline ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Besides multi-line and a vertical scroll bar per column, it sets RowSizingAutoMaxLines
        /// on the layout-wide Override, so the last maxLinesToShow passed applies to all rows. Each
        /// matching column gets its own new UltraTextEditor, whose overflow indicator marks text
        /// that does not fit.
        /// </summary>
        public void SetMultilineColumns(string[] sKeys, int maxLinesToShow)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellMultiLine = DefaultableBoolean.True;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].VertScrollBar = true;
                    ultraGrid1.DisplayLayout.Override.RowSizingAutoMaxLines = maxLinesToShow;   
                    //
                    //Create an instance of a UltraTextEditor
                    //
                    UltraTextEditor editor = new UltraTextEditor();
                            
                    //Set the ShowOverflowIndicator property to True to show an ellipsis when the text doesn't fit.
                    editor.ShowOverflowIndicator = true;

                    //Set the EditorControl for the Column to the instance of the UltraTextEditor
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].EditorControl = editor;
                }
            }
        }

        /// <summary>
        /// Index form of the bool overload; it does not set scroll bars, the line limit or editors.
        /// </summary>
        public void SetMultilineColumns(int[] nIndexes, bool bMultiline)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].CellMultiLine = bMultiline ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Unlike the trimming, style and alignment resets, which go back to Default, this one and
        /// ResetFilteredColumns turn the feature off for every band 0 column.
        /// </summary>
        public void ResetGroupByColumns()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.AllowGroupBy = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Sets AllowGroupBy per column; a column set to False cannot be grouped even though the
        /// group-by box stays visible.
        /// </summary>
        public void SetGroupByColumns(string[] sKeys, bool bGroupBy)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].AllowGroupBy = bGroupBy ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        public void SetGroupByColumns(int[] nIndexes, bool bGroupBy)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].AllowGroupBy = bGroupBy ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Turns row filtering off for each band 0 column, overriding the AllowRowFiltering True
        /// that InitializeComponent sets on the layout.
        /// </summary>
        public void ResetFilteredColumns()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.AllowRowFiltering = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Enables or disables row filtering per column; the drop-downs of enabled columns are the
        /// ones ultraGrid1_BeforeRowFilterDropDown rebuilds.
        /// </summary>
        public void SetFilteredColumns(string[] sKeys, bool bFiltered)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].AllowRowFiltering = bFiltered ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        public void SetFilteredColumns(int[] nIndexes, bool bFiltered)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].AllowRowFiltering = bFiltered ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Returns cell text trimming to the library default for all band 0 columns.
        /// </summary>
        public void ResetColumnsTrimming()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.Default;
            }
        }

        /// <summary>
        /// ELLIPSISCHARACTER and ELLIPSISCHARACTERWITHLINELIMIT are the aliases offered for this,
        /// though any TextTrimming value is accepted.
        /// </summary>
        public void SetColumnsTrimming(string[] sKeys, TextTrimming trimming)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellAppearance.TextTrimming = trimming;
                }
            }
        }

        public void SetColumnsTrimming(int[] nIndexes, TextTrimming trimming)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].CellAppearance.TextTrimming = trimming;
                }
            }
        }

        /// <summary>
        /// Sets every band 0 column back to ColumnStyle.Default.
        /// </summary>
        public void ResetColumnsStyle()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
            }
        }

        /// <summary>
        /// Typical values are DROPDOWNLIST, DROPDOWNCALENDAR, EDIT and BUTTON; clicks on a BUTTON
        /// column's cells arrive through ClickCellButton and so through clickCellButtonEvent.
        /// </summary>
        public void SetColumnsStyle(string[] sKeys, Infragistics.Win.UltraWinGrid.ColumnStyle style)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].Style = style;
                }
            }
        }

        public void SetColumnsStyle(int[] nIndexes, Infragistics.Win.UltraWinGrid.ColumnStyle style)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].Style = style;
                }
            }
        }

        /// <summary>
        /// Sets NoEdit at both levels, on each column and on each cell of every data row in all
        /// bands, because SetColumnsActivation can write either level.
        /// </summary>
        public void ResetColumnsActivation()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.CellActivation = Activation.NoEdit;
            }

            foreach (UltraGridRow row in ultraGrid1.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    cell.Activation = Activation.NoEdit;
                }
            }
        }

        /// <summary>
        /// cellByCell true writes the activation on the matching cells of the rows currently in the
        /// top-level collection, so rows created afterwards do not get it; false sets the column's
        /// CellActivation, which covers all of its cells.
        /// </summary>
        public void SetColumnsActivation(string[] sKeys, Activation activation, bool cellByCell)
        {
            if (cellByCell)
            {
                foreach (UltraGridRow row in ultraGrid1.DisplayLayout.Rows)
                {
                    for (int index = 0; index < sKeys.Length; index++)
                    {
                        if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                        {
                            row.Cells[sKeys[index]].Activation = activation;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < sKeys.Length; index++)
                {
                    if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                    {
                        ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellActivation = activation;
                    }
                }
            }
        }

        /// <summary>
        /// Index form of the same two modes, with the same cellByCell meaning.
        /// </summary>
        public void SetColumnsActivation(int[] nIndexes, Activation activation, bool cellByCell)
        {
            if (cellByCell)
            {
                foreach (UltraGridRow row in ultraGrid1.DisplayLayout.Rows)
                {
                    for (int index = 0; index < nIndexes.Length; index++)
                    {
                        if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                        {
                            row.Cells[nIndexes[index]].Activation = activation;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < nIndexes.Length; index++)
                {
                    if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                    {
                        ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].CellActivation = activation;
                    }
                }
            }
        }

        /// <summary>
        /// Resets header and cell alignment together, matching SetColumnsHAlign, which always sets
        /// both.
        /// </summary>
        public void ResetColumnsHAlign()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Default;
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Default;
            }
        }

        /// <summary>
        /// LEFT, CENTER and RIGHT alias the values; header and cells get the same alignment.
        /// </summary>
        public void SetColumnsHAlign(string[] sKeys, HAlign hAlign)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].Header.Appearance.TextHAlign = hAlign;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellAppearance.TextHAlign = hAlign;
                }
            }
        }

        public void SetColumnsHAlign(int[] nIndexes, HAlign hAlign)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].Header.Appearance.TextHAlign = hAlign;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].CellAppearance.TextHAlign = hAlign;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of ResetColumnsHAlign, again on header and cells.
        /// </summary>
        public void ResetColumnsVAlign()
        {
            foreach (UltraGridColumn column in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                column.Header.Appearance.TextVAlign = VAlign.Default;
                column.CellAppearance.TextVAlign = VAlign.Default;
            }
        }

        /// <summary>
        /// TOP, MIDDLE and BOTTOM alias the values; header and cells get the same alignment.
        /// </summary>
        public void SetColumnsVAlign(string[] sKeys, VAlign vAlign)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].Header.Appearance.TextVAlign = vAlign;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].CellAppearance.TextVAlign = vAlign;
                }
            }
        }

        public void SetColumnsVAlign(int[] nIndexes, VAlign vAlign)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].Header.Appearance.TextVAlign = vAlign;
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].CellAppearance.TextVAlign = vAlign;
                }
            }
        }

        /// <summary>
        /// Every listed column gets the same value list instance, so a later change to that list
        /// shows in all of them.
        /// </summary>
        public void SetColumnsValueList(string[] sKeys, Infragistics.Win.IValueList vList)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].ValueList = vList;
                }
            }
        }

        public void SetColumnsValueList(int[] nIndexes, Infragistics.Win.IValueList vList)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].ValueList = vList;
                }
            }
        }

        /// <summary>
        /// Assigns the same regular-expression pattern to each listed column that exists.
        /// </summary>
        public void SetColumnsRegEx(string[] sKeys, string regEx)
        {
            for (int index = 0; index < sKeys.Length; index++)
            {
                if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(sKeys[index]))
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[sKeys[index]].RegexPattern = regEx;
                }
            }
        }

        public void SetColumnsRegEx(int[] nIndexes, string regEx)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                if (nIndexes[index] < ultraGrid1.DisplayLayout.Bands[0].Columns.Count)
                {
                    ultraGrid1.DisplayLayout.Bands[0].Columns[nIndexes[index]].RegexPattern = regEx;
                }
            }
        }

        /// <summary>
        /// The icon goes on the first non-hidden cell in Cells order through SetRowImage, and the
        /// loop below finds the same cell with the same test for the tooltip. Cells order follows
        /// the column collection, not the visible position.
        /// </summary>
        public void SetRowModifiedImage(UltraGridRow row)
        {
            SetRowImage(row, Properties.Resources._16_PENCIL);
            foreach(UltraGridCell cell in row.Cells)
            {
                if (!cell.Column.Hidden)
                {
                    cell.ToolTipText = PeldevioUltraGrid_lbl_rowModified;
                    break;
                }
            }
        }

        /// <summary>
        /// Marks one named cell instead of the first visible one: the first cell whose column's
        /// ToString() equals columnName gets the icon and tooltip. No match, or a row without
        /// cells, leaves the row unchanged.
        /// </summary>
        public void SetRowModifiedImage(UltraGridRow row, string columnName)
        {
            if (row.Cells != null)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].Column.ToString() == columnName)
                    {
                        row.Cells[i].Appearance.Image = Properties.Resources._16_PENCIL;
                        row.Cells[i].ToolTipText = PeldevioUltraGrid_lbl_rowModified;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same mark to each row in the grid's current selection.
        /// </summary>
        public void SetSelectedRowsModifiedImage()
        {
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                SetRowModifiedImage(row);
            }
        }

        /// <summary>
        /// The int-index forms set only the icon, not the tooltip, and index into the top-level
        /// Rows collection.
        /// </summary>
        public void SetRowModifiedImage(int nIndex)
        {
            SetRowImage(nIndex, Properties.Resources._16_PENCIL);
        }

        public void SetRowModifiedImage(int[] nIndexes)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                SetRowModifiedImage(nIndexes[index]);                
            }
        }

        /// <summary>
        /// Deleted-row counterpart of the named-cell marker, with the delete icon and tooltip.
        /// </summary>
        public void SetRowDeletedImage(UltraGridRow row, string columnName)
        {
            if (row.Cells != null)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].Column.ToString() == columnName)
                    {
                        row.Cells[i].Appearance.Image = Properties.Resources._16_PENCIL_DELETE;
                        row.Cells[i].ToolTipText = PeldevioUltraGrid_lbl_rowDeleted;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same two-step mark as SetRowModifiedImage(row), using the delete icon and tooltip.
        /// </summary>
        public void SetRowDeletedImage(UltraGridRow row)
        {
            SetRowImage(row, Properties.Resources._16_PENCIL_DELETE);
            foreach (UltraGridCell cell in row.Cells)
            {
                if (!cell.Column.Hidden)
                {
                    cell.ToolTipText = PeldevioUltraGrid_lbl_rowDeleted;
                    break;
                }
            }
        }

        public void SetSelectedRowsDeletedImage()
        {
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                SetRowDeletedImage(row);
            }
        }

        public void SetRowDeletedImage(int nIndex)
        {
            SetRowImage(nIndex, Properties.Resources._16_PENCIL_DELETE);
        }

        public void SetRowDeletedImage(int[] nIndexes)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                SetRowDeletedImage(nIndexes[index]);
            }

        }

        /// <summary>
        /// Same two-step mark with the add icon and tooltip.
        /// </summary>
        public void SetRowAddedImage(UltraGridRow row)
        {
            SetRowImage(row, Properties.Resources._16_PENCIL_ADD);
            foreach (UltraGridCell cell in row.Cells)
            {
                if (!cell.Column.Hidden)
                {
                    cell.ToolTipText = PeldevioUltraGrid_lbl_rowAdded;
                    break;
                }
            }
        }

        /// <summary>
        /// Added-row counterpart of the named-cell marker.
        /// </summary>
        public void SetRowAddedImage(UltraGridRow row, string columnName)
        {
            if (row.Cells != null)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].Column.ToString() == columnName)
                    {
                        row.Cells[i].Appearance.Image = Properties.Resources._16_PENCIL_ADD;
                        row.Cells[i].ToolTipText = PeldevioUltraGrid_lbl_rowAdded;
                        break;
                    }
                }
            }
        }

        public void SetSelectedRowsAddedImage()
        {
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                SetRowAddedImage(row);
            }
        }

        public void SetRowAddedImage(int nIndex)
        {
            SetRowImage(nIndex, Properties.Resources._16_PENCIL_ADD);
        }

        public void SetRowAddedImage(int[] nIndexes)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                SetRowAddedImage(nIndexes[index]);
            }
        }

        /// <summary>
        /// Removes the icon from the first visible cell; a tooltip set earlier stays.
        /// </summary>
        public void SetRowNullImage(UltraGridRow row)
        {
            SetRowImage(row, null);
        }

        public void SetSelectedRowsNullImage()
        {
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                SetRowNullImage(row);
            }
        }

        public void SetRowNullImage(int nIndex)
        {
            SetRowImage(nIndex, null);
        }

        public void SetRowNullImage(int[] nIndexes)
        {
            for (int index = 0; index < nIndexes.Length; index++)
            {
                SetRowNullImage(nIndexes[index]);
            }
        }

        /// <summary>
        /// Puts any given image on each selected row, without a tooltip.
        /// </summary>
        public void SetSelectedRowsImage(System.Drawing.Image oImage)
        {
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                SetRowImage(row, oImage);
            }
        }

        /// <summary>
        /// Bound check shared by all int-index image overloads: an index at or above the top-level
        /// row count is ignored.
        /// </summary>
        private void SetRowImage(int nIndex, System.Drawing.Image oImage)
        {
            if (nIndex < ultraGrid1.Rows.Count)
            {
                SetRowImage(ultraGrid1.Rows[nIndex], oImage);
            }
        }

        /// <summary>
        /// Shared by every image marker: rows with a null Cells collection are skipped, and the
        /// image goes on the first cell whose column is not hidden; if every column is hidden,
        /// nothing changes.
        /// </summary>
        private void SetRowImage(UltraGridRow row, System.Drawing.Image oImage)
        {
            if (row.Cells != null)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (!row.Cells[i].Column.Hidden)
                    {
                        row.Cells[i].Appearance.Image = oImage;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list of selected data rows, leaving out group-by rows and other non-data
        /// rows; the list is empty when nothing qualifies.
        /// </summary>
        public List<UltraGridRow> GetSelectedRows()
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (UltraGridRow row in ultraGrid1.Selected.Rows)
            {
                if (row.IsDataRow)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// The deletion raises BeforeRowsDeleted, where ultraGrid1_BeforeRowsDeleted turns off the
        /// grid's prompt.
        /// </summary>
        public void DeleteSelectedRows()
        {
            ultraGrid1.DeleteSelectedRows();
        }

        /// <summary>
        /// The index is into the top-level Rows collection; an index out of range throws from that
        /// collection.
        /// </summary>
        public void DeleteRow(int index)
        {
            ultraGrid1.Rows[index].Delete();
        }

        /// <summary>
        /// Builds a band keyed "Columns" with columnsNumber columns and adds it to the layout's
        /// bands serializer, where Column(key) looks first. Nothing is built when columnTags holds
        /// fewer keys than columnsNumber. Example: columnsNumber 3, three tags, two names and null
        /// widths give the third column no caption text and every column width 0.
        /// </summary>
        public void Customize(string gridName, int columnsNumber, string[] columnTags, string[] columnNames, int[] columnWidths, object rowImage)
        {
            UltraGridBand band = new UltraGridBand("Columns", -1); //Metemos las columnas en una banda inventada, si no luego aparece como grupo, que no queremos
            UltraGridColumn column;
            if (columnTags.Length >= columnsNumber)
            {
                for (int index = 0; index < columnsNumber; index++)
                {
                    column = new UltraGridColumn(columnTags[index], index);
                    // Only the first column carries rowImage, placed at the left and middle of
                    // each of its cells.
                    if (index == 0 && rowImage != null)
                    {
                        column.CellAppearance.Image = rowImage;
                        column.CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                        column.CellAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
                    }
                    // Each column gets VisiblePosition equal to its array index, left and middle
                    // text alignment, and grouping and filtering turned off.
                    column.Header.VisiblePosition = index;
                    column.Header.Caption = (columnNames!=null  && index < columnNames.Length ? columnNames[index] : "");
                    column.Width = columnWidths != null && index < columnWidths.Length ? columnWidths[index] : 0;
                    column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    column.Header.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                    column.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                    column.AllowGroupBy = DefaultableBoolean.False;
                    column.AllowRowFiltering = DefaultableBoolean.False;
                    band.Columns.Add(column);
                }
                ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
            }
        }

        /// <summary>
        /// Finds the column through Column, so a column in the serializer band "Columns" wins over
        /// one in band 0.
        /// </summary>
        public void SetColumnImageCenterAlignment(string columnKey)
        {
            this.Column(columnKey).CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
        }

        /// <summary>
        /// Same serializer band key as Customize, filled with the given columns in array order.
        /// </summary>
        public void SetColumnList(Infragistics.Win.UltraWinGrid.UltraGridColumn[] columns)
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand band = new Infragistics.Win.UltraWinGrid.UltraGridBand("Columns", -1); 
            
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in columns)
            {
                band.Columns.Add(column);
            }
            ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
        }

        /// <summary>
        /// Searches the serializer band keyed "Columns" first, then band 0 of the bound layout;
        /// returns null when neither holds the key.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGridColumn Column(string key)
        {
            if (ultraGrid1.DisplayLayout.BandsSerializer.Exists("Columns") && ultraGrid1.DisplayLayout.BandsSerializer["Columns"].Columns.Exists(key))
                return ultraGrid1.DisplayLayout.BandsSerializer["Columns"].Columns[key];

            if (ultraGrid1.DisplayLayout.Bands[0].Columns.Exists(key))
                return ultraGrid1.DisplayLayout.Bands[0].Columns[key];
            
            return null;
        }

        /// <summary>
        /// Binds an ArrayList without attaching the width tracking that the DataSource setter adds;
        /// false and true are SetDataBinding's hide-new-columns and hide-new-bands flags. The
        /// DataSource getter casts to DataTable, so it cannot read this binding back.
        /// </summary>
        public void SetDataSource(System.Collections.ArrayList dt)
        {
            ultraGrid1.SetDataBinding(dt, null, false, true);
        }

        /// <summary>
        /// Forces right alignment and inserts at the front of the toolbar's item collection.
        /// </summary>
        public void AddFirstHeaderItem(System.Windows.Forms.ToolStripItem item)
        {
            item.Alignment = ToolStripItemAlignment.Right;
            toolBar.Items.Insert(0, item);
        }

        /// <summary>
        /// Forces right alignment; inserting at Count appends to the item collection.
        /// </summary>
        public void AddLastHeaderItem(System.Windows.Forms.ToolStripItem item)
        {
            item.Alignment = ToolStripItemAlignment.Right;
            toolBar.Items.Insert(toolBar.Items.Count, item);
        }

        /// <summary>
        /// A position below zero goes to AddFirstHeaderItem and one above Count to
        /// AddLastHeaderItem; any value from 0 to Count inserts there. Example: with the nine
        /// designer items, 12 and 9 both append, -1 inserts first and 4 goes before the fifth item.
        /// </summary>
        public void AddHeaderItem(System.Windows.Forms.ToolStripItem item, int position)
        {
            item.Alignment = ToolStripItemAlignment.Right;
            //Las posiciones negativas a la izquierda
            if (position < 0)
            {
                this.AddFirstHeaderItem(item);
            }
            //Las positivas a la derecha
            else if (position > toolBar.Items.Count)
            {
                this.AddLastHeaderItem(item);
            }
            else
            {
                toolBar.Items.Insert(position, item);
            }
        }

        /// <summary>
        /// Runs the exporter on the inner grid, which raises beginExportEvent, rowExportedEvent for
        /// each row and endExportEvent through the handlers above, with dates turned into text by
        /// ultraGridExcelExporter1_CellExporting.
        /// </summary>
        public void ExportToExcel(string filename)
        {
            ultraGridExcelExporter1.Export(this.ultraGrid1, filename);
        }

        /// <summary>
        /// Same computation as ScaleColumns but run whatever AutoResizeColumns holds; called when
        /// ColumnWidths or UsePercentualWidths is set.
        /// </summary>
        private void InitialScaleColumns()
        {
            this.SuspendLayout();
            for (int index = 0; index < ultraGrid1.DisplayLayout.Bands[0].Columns.Count; index++)
            {
                if (_columnWidths != null && index < _columnWidths.Length)
                {
                    if (_usePercentWidths)
                    {
                        // Percent to pixels, rounded: 25 in a 617 px wide grid gives 154.25,
                        // stored as 154.
                        ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width =
                            Convert.ToInt32((Convert.ToDouble(_columnWidths[index]) / 100d) * this.ultraGrid1.Width);
                    }
                    else
                    {
                        ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width = _columnWidths[index];
                    }
                }
                else
                {
                    // Columns with no entry, or every column while _columnWidths is null, get
                    // width 0.
                    ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width = 0;
                }
            }
            // Layout of this control stays suspended through the loop and is redone once with
            // PerformLayout afterwards.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Called from ultraGrid1_Resize; does nothing while _autoResizeColumns is false, so column
        /// widths then stay as they are across resizes.
        /// </summary>
        private void ScaleColumns()
        {
            if (_autoResizeColumns)
            {
                this.SuspendLayout();
                for (int index = 0; index < ultraGrid1.DisplayLayout.Bands[0].Columns.Count; index++)
                {
                    if (_columnWidths != null && index < _columnWidths.Length)
                    {
                        if (_usePercentWidths)
                        {
                            ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width =
                                Convert.ToInt32((Convert.ToDouble(_columnWidths[index]) / 100d) * this.ultraGrid1.Width);
                        }
                        else
                        {
                            ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width = _columnWidths[index];
                        }
                    }
                    else
                    {
                        ultraGrid1.DisplayLayout.Bands[0].Columns[index].Width = 0;
                    }
                }
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Top-level rows of the inner grid; while rows are grouped these are the group-by rows.
        /// </summary>
        public RowsCollection Rows
        {
            get
            {
                return ultraGrid1.Rows;
            }
        }
        
        /// <summary>
        /// Exposes the inner grid; handlers attached to it directly run beside the forwarders in
        /// this class, and its layout can be changed beyond what the Set and Reset methods cover.
        /// </summary>
        public UltraGrid Grid
        {
            get
            {
                return this.ultraGrid1;
            }
        }

        /// <summary>
        /// The getter casts, so it throws for bindings made with SetDataSource. The setter binds
        /// and then attaches col_SubObjectPropChanged to each band 0 column, which keeps
        /// _columnWidths in step with user resizes.
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return (DataTable)ultraGrid1.DataSource;
            }
            set
            {
                ultraGrid1.SetDataBinding(value, null, false, true);

                foreach (UltraGridColumn col in this.ultraGrid1.DisplayLayout.Bands[0].Columns)
                {
                    col.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.col_SubObjectPropChanged);
                }
            }
        }

        /// <summary>
        /// The getter returns false for Default as well as for False; the setter only ever writes
        /// True or False.
        /// </summary>
        public bool AllowUpdate
        {
            get
            {
                if (ultraGrid1.DisplayLayout.Override.AllowUpdate == DefaultableBoolean.True)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
                }
                else
                {
                    ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// The button properties find items by Name in the toolbar; every toolbar button starts
        /// hidden in InitializeComponent.
        /// </summary>
        public bool ButtonAddVisible
        {
            get
            {
                return this.toolBar.Items["btnAdd"].Visible;
            }
            set
            {
                this.toolBar.Items["btnAdd"].Visible = value;
            }
        }

        public bool ButtonUndoVisible
        {
            get
            {
                return this.toolBar.Items["btnUndo"].Visible;
            }
            set
            {
                this.toolBar.Items["btnUndo"].Visible = value;
            }
        }


        public bool ButtonDeleteVisible
        {
            get
            {
                return this.toolBar.Items["btnDelete"].Visible;
            }
            set
            {
                this.toolBar.Items["btnDelete"].Visible = value;
            }
        }


        /// <summary>
        /// Replaces the localized tooltip that LoadI18N put on btnDelete.
        /// </summary>
        public string ButtonDeleteToolTip
        {
            get
            {
                return this.toolBar.Items["btnDelete"].ToolTipText;
            }
            set
            {
                this.toolBar.Items["btnDelete"].ToolTipText = value;
            }
        }

        public bool ButtonViewVisible
        {
            get
            {
                return this.toolBar.Items["btnView"].Visible;
            }
            set
            {
                this.toolBar.Items["btnView"].Visible = value;
            }
        }


        public bool ButtonRefreshVisible
        {
            get
            {
                return this.toolBar.Items["btnRefresh"].Visible;
            }
            set
            {
                this.toolBar.Items["btnRefresh"].Visible = value;
            }
        }

        public bool ButtonExcelExportVisible
        {
            get
            {
                return this.toolBar.Items["btnExcelExport"].Visible;
            }
            set
            {
                this.toolBar.Items["btnExcelExport"].Visible = value;
            }
        }

        public bool ButtonSendVisible
        {
            get
            {
                return this.toolBar.Items["btnSend"].Visible;
            }
            set
            {
                this.toolBar.Items["btnSend"].Visible = value;
            }
        }

        public bool ButtonRightVisible
        {
            get
            {
                return this.toolBar.Items["btnRight"].Visible;
            }
            set
            {
                this.toolBar.Items["btnRight"].Visible = value;
            }
        }

        /// <summary>
        /// btnRight's text is not localized by LoadI18N; this property is how its designer text
        /// gets changed.
        /// </summary>
        public string ButtonRightText
        {
            get
            {
                return this.btnRight.Text;
            }
            set
            {
                this.btnRight.Text = value;
            }
        }

        

        public string ButtonRightTooltip
        {
            get
            {
                return this.btnRight.ToolTipText;
            }
            set
            {
                this.btnRight.ToolTipText = value;
            }
        }

        public bool ToolBarVisible
        {
            get
            {
                return this.toolBar.Visible;
            }
            set
            {
                this.toolBar.Visible = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's array itself, not a copy, and rescales at once even when
        /// AutoResizeColumns is false; later edits to that array take effect on the next scaling.
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                return this._columnWidths;
            }
            set
            {
                this._columnWidths = value;
                this.InitialScaleColumns();
            }
        }

        /// <summary>
        /// lblHeader is a label inside the toolbar, looked up by its Name.
        /// </summary>
        public bool HeaderLabelVisible
        {
            get
            {
                return this.toolBar.Items["lblHeader"].Visible;
            }
            set
            {
                this.toolBar.Items["lblHeader"].Visible = value;
            }
        }

        public string HeaderLabel
        {
            get
            {
                return this.toolBar.Items["lblHeader"].Text;
            }
            set
            {
                this.toolBar.Items["lblHeader"].Text = value;
            }
        }

        /// <summary>
        /// Switching the mode rescales with the same numbers under the new meaning: [25, 25, 50] in
        /// pixel mode become widths of 25, 25 and 50 px.
        /// </summary>
        public bool UsePercentualWidths
        {
            get
            {
                return this._usePercentWidths;
            }
            set
            {
                this._usePercentWidths = value;
                this.InitialScaleColumns();
            }
        }

        /// <summary>
        /// Affects only the resize-driven scaling in ScaleColumns.
        /// </summary>
        public bool AutoResizeColumns
        {
            get
            {
                return this._autoResizeColumns;
            }
            set
            {
                this._autoResizeColumns = value;
            }
        }

        /// <summary>
        /// Shows or hides the footer that holds the selection counter.
        /// </summary>
        public bool FooterVisible
        {
            get
            {
                return this.footer.Visible;
            }
            set
            {
                this.footer.Visible = value;
            }
        }

        /// <summary>
        /// Hides or shows the group-by box above the rows.
        /// </summary>
        public bool GroupByBoxHidden
        {
            get
            {
                return this.ultraGrid1.DisplayLayout.GroupByBox.Hidden;
            }
            set
            {
                this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = value;
            }
        }

        /// <summary>
        /// Read by ultraGrid1_BeforeColumnChooserDisplayed each time the chooser opens.
        /// </summary>
        public ColumnDisplayOrder columnChooserDisplayOrder
        {
            get
            {
                return _columnChooserDisplayOrder;
            }

            set
            {
                _columnChooserDisplayOrder = value;
            }
        }

        /// <summary>
        /// Replaces the localized text that LoadI18N put on btnView; ButtonViewTooltip does the
        /// same for its tooltip.
        /// </summary>
        public string ButtonViewText
        {
            get
            {
                return this.btnView.Text;
            }
            set
            {
                this.btnView.Text = value;
            }
        }

        public string ButtonViewTooltip
        {
            get
            {
                return this.btnView.ToolTipText;
            }
            set
            {
                this.btnView.ToolTipText = value;
            }
        }

        /// <summary>
        /// Read by toolBar_ItemClicked on each Delete click.
        /// </summary>
        public bool ClearGroupByColumnsOnDelete
        {
            get
            {
                return this._clearGroupByColumnsOnDelete;
            }
            set
            {
                this._clearGroupByColumnsOnDelete = value;
            }
        }

        /// <summary>
        /// Read by toolBar_ItemClicked on each Add click; it controls both the sort and group
        /// clearing.
        /// </summary>
        public bool ClearGroupByColumnsOnAdd
        {
            get
            {
                return this._clearGroupByColumnsOnAdd;
            }
            set
            {
                this._clearGroupByColumnsOnAdd = value;
            }
        }

        /// <summary>
        /// The toolbar has AutoSize turned off, so a height set here is kept.
        /// </summary>
        public int ToolbarHeight
        {
            get
            {
                return toolBar.Height;
            }
            set
            {
                toolBar.Height = value;
            }
        }

        /// <summary>
        /// components owns the exporter and the context menu, which InitializeComponent creates
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the grid, toolbar, footer and group menu, sets their look and wires the grid,
        /// exporter, toolbar and menu handlers of this class. Item Names matter, since
        /// toolBar_ItemClicked and the button properties look items up by Name. The grid is added
        /// first and docked Fill, and all toolbar buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeldevioUltraGrid));
            this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStripGroupedRows = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnExpandGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCollapseGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExpandAllGroupsInGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCollapseAllGroupsInGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.footer = new PeldevioHeaderStrip();
            this.lblSelect = new System.Windows.Forms.ToolStripLabel();
            this.toolBar = new PeldevioHeaderStrip();
            this.btnExcelExport = new System.Windows.Forms.ToolStripButton();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnView = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.lblHeader = new System.Windows.Forms.ToolStripLabel();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRight = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.contextMenuStripGroupedRows.SuspendLayout();
            this.footer.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGridExcelExporter1
            // 
            this.ultraGridExcelExporter1.EndExport += new Infragistics.Win.UltraWinGrid.ExcelExport.EndExportEventHandler(this.ultraGridExcelExporter1_EndExport);
            this.ultraGridExcelExporter1.CellExporting += new Infragistics.Win.UltraWinGrid.ExcelExport.CellExportingEventHandler(this.ultraGridExcelExporter1_CellExporting);
            this.ultraGridExcelExporter1.RowExported += new Infragistics.Win.UltraWinGrid.ExcelExport.RowExportedEventHandler(this.ultraGridExcelExporter1_RowExported);
            this.ultraGridExcelExporter1.BeginExport += new Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventHandler(this.ultraGridExcelExporter1_BeginExport);
            // 
            // ultraGrid1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.CellHottrackInvalidationStyle = Infragistics.Win.UltraWinGrid.CellHottrackInvalidationStyle.Never;
            appearance2.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance2.BackColor2 = System.Drawing.SystemColors.InactiveCaptionText;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaptionText;
            appearance2.FontData.Name = "Tahoma";
            appearance2.FontData.SizeInPoints = 7.3F;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid1.DisplayLayout.GroupByBox.Style = Infragistics.Win.UltraWinGrid.GroupByBoxStyle.Compact;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance7;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid1.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.Button;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.FontData.BoldAsString = "True";
            appearance9.FontData.Name = "Tahoma";
            appearance9.FontData.SizeInPoints = 8F;
            appearance9.ForeColor = System.Drawing.Color.White;
            appearance9.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.ultraGrid1.DisplayLayout.Override.InvalidValueBehavior = Infragistics.Win.UltraWinGrid.InvalidValueBehavior.RevertValueAndRetainFocus;
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.White;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance11;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ExtendFirstColumn;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance12.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            appearance12.BackColor2 = System.Drawing.SystemColors.GradientActiveCaption;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance12;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ultraGrid1.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ultraGrid1.Location = new System.Drawing.Point(0, 22);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(617, 463);
            this.ultraGrid1.TabIndex = 2;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnRowChangeOrLostFocus;
            this.ultraGrid1.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_ClickCellButton);
            this.ultraGrid1.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ultraGrid1_BeforeCellUpdate);
            this.ultraGrid1.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGrid1_ClickCell);
            this.ultraGrid1.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraGrid1_Paint);
            this.ultraGrid1.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeCellEnterEditMode);
            this.ultraGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseUp);
            this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
            this.ultraGrid1.BeforeRowFilterDropDown += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventHandler(this.ultraGrid1_BeforeRowFilterDropDown);
            this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            this.ultraGrid1.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellListSelect);
            this.ultraGrid1.BeforeColumnChooserDisplayed += new Infragistics.Win.UltraWinGrid.BeforeColumnChooserDisplayedEventHandler(this.ultraGrid1_BeforeColumnChooserDisplayed);
            this.ultraGrid1.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.ultraGrid1_CellDataError);
            this.ultraGrid1.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_AfterCellUpdate);
            this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
            this.ultraGrid1.Resize += new System.EventHandler(this.ultraGrid1_Resize);
            this.ultraGrid1.AfterCellActivate += new System.EventHandler(this.ultraGrid1_AfterCellActivate);
            this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            // 
            // contextMenuStripGroupedRows
            // 
            this.contextMenuStripGroupedRows.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExpandGroupToolStripMenuItem,
            this.btnCollapseGroupToolStripMenuItem,
            this.toolStripSeparator1,
            this.btnExpandAllGroupsInGridToolStripMenuItem,
            this.btnCollapseAllGroupsInGridToolStripMenuItem});
            this.contextMenuStripGroupedRows.Name = "contextMenuStripGroupedRows";
            this.contextMenuStripGroupedRows.Size = new System.Drawing.Size(216, 98);
            // 
            // btnExpandGroupToolStripMenuItem
            // 
            this.btnExpandGroupToolStripMenuItem.Name = "btnExpandGroupToolStripMenuItem";
            this.btnExpandGroupToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.btnExpandGroupToolStripMenuItem.Text = "btnExpandCurrentGroup";
            this.btnExpandGroupToolStripMenuItem.Click += new System.EventHandler(this.btnExpandGroupToolStripMenuItem_Click);
            // 
            // btnCollapseGroupToolStripMenuItem
            // 
            this.btnCollapseGroupToolStripMenuItem.Name = "btnCollapseGroupToolStripMenuItem";
            this.btnCollapseGroupToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.btnCollapseGroupToolStripMenuItem.Text = "btnCollapseCurrentGroup";
            this.btnCollapseGroupToolStripMenuItem.Click += new System.EventHandler(this.btnCollapseGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // btnExpandAllGroupsInGridToolStripMenuItem
            // 
            this.btnExpandAllGroupsInGridToolStripMenuItem.Name = "btnExpandAllGroupsInGridToolStripMenuItem";
            this.btnExpandAllGroupsInGridToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.btnExpandAllGroupsInGridToolStripMenuItem.Text = "btnExpandAllGroupsInGrid";
            this.btnExpandAllGroupsInGridToolStripMenuItem.Click += new System.EventHandler(this.btnExpandAllGroupsInGridToolStripMenuItem_Click);
            // 
            // btnCollapseAllGroupsInGridToolStripMenuItem
            // 
            this.btnCollapseAllGroupsInGridToolStripMenuItem.Name = "btnCollapseAllGroupsInGridToolStripMenuItem";
            this.btnCollapseAllGroupsInGridToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.btnCollapseAllGroupsInGridToolStripMenuItem.Text = "btnCollapseAllGroupsInGrid";
            this.btnCollapseAllGroupsInGridToolStripMenuItem.Click += new System.EventHandler(this.btnCollapseAllGroupsInGridToolStripMenuItem_Click);
            // 
            // footer
            // 
            this.footer.AutoSize = false;
            this.footer.BackColor = System.Drawing.Color.Transparent;
            this.footer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footer.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.footer.ForeColor = System.Drawing.Color.Black;
            this.footer.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.footer.HeaderStyle = AreaHeaderStyle.Small;
            this.footer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSelect});
            this.footer.Location = new System.Drawing.Point(0, 485);
            this.footer.Name = "footer";
            this.footer.Size = new System.Drawing.Size(617, 22);
            this.footer.TabIndex = 3;
            this.footer.Text = "peldevioHeaderStrip1";
            // 
            // lblSelect
            // 
            this.lblSelect.Font = new System.Drawing.Font("Tahoma", 7.5F);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(41, 19);
            this.lblSelect.Text = "lblSelect";
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolBar.ForeColor = System.Drawing.Color.Black;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.HeaderStyle = AreaHeaderStyle.Small;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelExport,
            this.btnSend,
            this.btnRefresh,
            this.btnView,
            this.btnDelete,
            this.btnAdd,
            this.lblHeader,
            this.btnUndo,
            this.btnRight});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(617, 22);
            this.toolBar.Stretch = true;
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "peldevioHeaderStrip1";
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExcelExport.Image = ZalnoTra.Properties.Resources._16_EXCEL;
            this.btnExcelExport.ImageTransparentColor = System.Drawing.Color.White;
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new System.Drawing.Size(69, 19);
            this.btnExcelExport.Tag = "btnExcelExport";
            this.btnExcelExport.Text = "Exportar";
            this.btnExcelExport.Visible = false;
            // 
            // btnSend
            // 
            this.btnSend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSend.Image = ZalnoTra.Properties.Resources._16_IMPORT;
            this.btnSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(98, 19);
            this.btnSend.Text = "Enviar solicitud";
            this.btnSend.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRefresh.Image = ZalnoTra.Properties.Resources._16_REFRESH;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.White;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(74, 19);
            this.btnRefresh.Tag = "btnRefresh";
            this.btnRefresh.Text = "Refrescar";
            this.btnRefresh.Visible = false;
            // 
            // btnView
            // 
            this.btnView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnView.Image = ZalnoTra.Properties.Resources._16_MAGNIFIER;
            this.btnView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnView.ImageTransparentColor = System.Drawing.Color.White;
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(43, 19);
            this.btnView.Tag = "btnView";
            this.btnView.Text = "Ver";
            this.btnView.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 19);
            this.btnDelete.Tag = "btnDelete";
            this.btnDelete.Text = "Eliminar";
            this.btnDelete.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAdd.Image = ZalnoTra.Properties.Resources._16_ADD1;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 19);
            this.btnAdd.Tag = "btnAdd";
            this.btnAdd.Text = "Nuevo";
            this.btnAdd.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.lblHeader.Size = new System.Drawing.Size(69, 19);
            this.lblHeader.Text = "lblHeader";
            // 
            // btnUndo
            // 
            this.btnUndo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnUndo.Image = ZalnoTra.Properties.Resources._16_UNDO;
            this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(72, 19);
            this.btnUndo.Text = "Deshacer";
            this.btnUndo.Visible = false;
            // 
            // btnRight
            // 
            this.btnRight.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRight.Image = ZalnoTra.Properties.Resources._16_ARROW_RIGHT_BLUE;
            this.btnRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(68, 19);
            this.btnRight.Text = "A cliente";
            this.btnRight.ToolTipText = "Pasar a indicador de cliente";
            this.btnRight.Visible = false;
            // 
            // PeldevioUltraGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.toolBar);
            this.Name = "PeldevioUltraGrid";
            this.Size = new System.Drawing.Size(617, 507);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.contextMenuStripGroupedRows.ResumeLayout(false);
            this.footer.ResumeLayout(false);
            this.footer.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
