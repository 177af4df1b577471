/*
 * Sets up a window that holds a checkable tree, a bubble chart, a bar chart, a grid and a toolbar,
 * with its text taken from a separate "labels" resource assembly. The constructor runs the
 * designer setup and then InitializeLabels, which fills one string field per resource key.
 * LoadI18N then copies those strings onto controls. The constructor also gives the bubble chart's
 * Y axis a custom label renderer and calls the data-table, tree and grid initializers in that
 * order, advancing the application's progress bar between steps. Checking or unchecking a tree
 * node recolors it and passes it on to a child-node helper.
 */
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing.Drawing2D;
using ZalnoTra;


using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;


namespace Neo.forms.application.charts {
	/// <summary>
    /// CompetenceFilteredChartForm
	/// </summary>
	public partial class CompetenceFilteredChartForm : System.Windows.Forms.Form {

        /// <summary>
        /// Kept as a field after InitializeLabels creates it. Every string field below is read
        /// through it only once, during construction.
        /// </summary>
        ResourceManager rm;

        #region i18n

        /// <summary>
        /// Localized strings. Each field is filled from the resource key with exactly the same
        /// name, so the field stays null until InitializeLabels runs. It also stays null if the
        /// resource has no such key, because ResourceManager.GetString returns null for a missing
        /// name.
        /// </summary>
        string CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle;
        string CompetenceFilteredChartForm_textBoxBubbleChart_Label;

        string CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle;
        string CompetenceFilteredChartForm_textBoxBarChart_Label;

        string CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;
        /// <summary>
        /// The field name and the resource key both use ultraToolbarasManager. Renaming one without
        /// the other leaves the refresh caption and tooltip null.
        /// </summary>
        string CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh;
        string CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip;

        string CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title;
        string CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title;

        /// <summary>
        /// Text for lblNumItems and for btnFilter, both applied in LoadI18N.
        /// </summary>
        string CompetenceFilteredChartForm_lbl_lblNumItems;
        string CompetenceFilteredChartForm_btn_btnFilter;

        // competences grid
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME;
        /// <summary>
        /// Column captions for neoUltraGridGaps. LoadI18N does not apply any of these; it only
        /// blanks the grid's header label.
        /// </summary>
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS;

        /// <summary>
        /// Tooltips for the three gap-level columns above: medium, advanced and expert.
        /// </summary>
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip;
        string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip;

        /// <summary>
        /// Caption for the grid's details button, separate from the button text loaded into
        /// lblViewDetailsButtonText.
        /// </summary>
        string CompetenceFilteredChartForm_uGrid_lblViewDetailsButton;

        /// <summary>
        /// Titles for the outer tabs keyed CHARTS and GRID.
        /// </summary>
        string CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title;
        string CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title;

        string CompetenceFilteredChartForm_neoUltraTree1_Label;



        /// <summary>
        /// Column names for the bar chart data. They are not used by LoadI18N.
        /// </summary>
        string CompetenceFilteredChartForm_barChart_PeopleColumnName;
        string CompetenceFilteredChartForm_barChart_NumGapsColumnName;

        /// <summary>
        /// Message texts for the filter button and the item-count editor. They are loaded here but
        /// not assigned to any control during construction.
        /// </summary>
        string CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas;
        string CompetenceFilteredChartForm_btnFilter_noAreasSelected;
        string CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems;

        /// <summary>
        /// Titles placed on the top, bottom and left sides of gapBubbleChart.
        /// </summary>
        string CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop;
        string CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom;
        string CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft;

        /// <summary>
        /// Messages reporting the result of exporting a chart to an image.
        /// </summary>
        string CompetenceFilteredChartForm_msgExportToImageFAIL;
        string CompetenceFilteredChartForm_msgExportToImageOK;

        string CompetenceFilteredChartForm_msg_confirmOpenExcelFile;

        /// <summary>
        /// Captions for the btnGrid and btnChart toolbar tools, which switch between the grid and
        /// chart views.
        /// </summary>
        string CompetenceFilteredChartForm_btn_btnGrid;
        string CompetenceFilteredChartForm_btn_btnChart;
        string CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
        string CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText;

        string CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip;
        string CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip;

        /// <summary>
        /// Loaded with the others, though no control receives it during construction.
        /// </summary>
        string CompetenceFilteredChartForm_str_strTrainingNotRequired;

        /// <summary>
        /// Becomes the form's window title in LoadI18N.
        /// </summary>
        string CompetenceFilteredChartForm_title;

        #endregion
        /// <summary>
        /// Resolves the resource assembly by its name "labels", so constructing the form fails with
        /// an exception if that assembly cannot be loaded. ResourceManager looks each key up for
        /// the current UI culture and falls back to the neutral resources. A key missing from both
        /// leaves its field null.
        /// </summary>
        private void InitializeLabels() {
            Assembly myAssembly = Assembly.Load("labels");
            rm = new ResourceManager("labels", myAssembly);   //get the labels filtering by the current selected language.
            if (rm != null) {
                // Each key is the same text as the field it fills. Adding a string means adding a
                // field, a line here and a resource entry, all with the same name.
                CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle = rm.GetString("CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle");
                CompetenceFilteredChartForm_textBoxBubbleChart_Label = rm.GetString("CompetenceFilteredChartForm_textBoxBubbleChart_Label");
                CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle = rm.GetString("CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle");
                CompetenceFilteredChartForm_textBoxBarChart_Label = rm.GetString("CompetenceFilteredChartForm_textBoxBarChart_Label");
                CompetenceFilteredChartForm_ultraToolbarsManager_lblSave = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_lblSave");
                CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh = rm.GetString("CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh");
                CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip");
                CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title");
                CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title");
                CompetenceFilteredChartForm_lbl_lblNumItems = rm.GetString("CompetenceFilteredChartForm_lbl_lblNumItems");
                CompetenceFilteredChartForm_btn_btnFilter = rm.GetString("CompetenceFilteredChartForm_btn_btnFilter");

                // competences grid
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS");

                // The tooltip keys are the column keys with _Tooltip appended.
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip");

                CompetenceFilteredChartForm_uGrid_lblViewDetailsButton = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDetailsButton");

                CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title");
                CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title");

                CompetenceFilteredChartForm_neoUltraTree1_Label = rm.GetString("CompetenceFilteredChartForm_neoUltraTree1_Label");

                CompetenceFilteredChartForm_barChart_PeopleColumnName = rm.GetString("CompetenceFilteredChartForm_barChart_PeopleColumnName");
                CompetenceFilteredChartForm_barChart_NumGapsColumnName = rm.GetString("CompetenceFilteredChartForm_barChart_NumGapsColumnName");

                CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas = rm.GetString("CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas");
                CompetenceFilteredChartForm_btnFilter_noAreasSelected = rm.GetString("CompetenceFilteredChartForm_btnFilter_noAreasSelected");
                CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems = rm.GetString("CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems");


                // The three bubble chart title keys follow the same Top/Bottom/Left naming as the
                // chart's title properties.
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop");
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom");
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft");

                CompetenceFilteredChartForm_msgExportToImageFAIL = rm.GetString("CompetenceFilteredChartForm_msgExportToImageFAIL");
                CompetenceFilteredChartForm_msgExportToImageOK = rm.GetString("CompetenceFilteredChartForm_msgExportToImageOK");

                CompetenceFilteredChartForm_msg_confirmOpenExcelFile = rm.GetString("CompetenceFilteredChartForm_msg_confirmOpenExcelFile");

                CompetenceFilteredChartForm_btn_btnGrid = rm.GetString("CompetenceFilteredChartForm_btn_btnGrid");
                CompetenceFilteredChartForm_btn_btnChart = rm.GetString("CompetenceFilteredChartForm_btn_btnChart");
                CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton");
                CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText");

                CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip");
                CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip");

                CompetenceFilteredChartForm_str_strTrainingNotRequired = rm.GetString("CompetenceFilteredChartForm_str_strTrainingNotRequired");

                CompetenceFilteredChartForm_title = rm.GetString("CompetenceFilteredChartForm_title");

            }
        }



		/// <summary>
		/// Creates the UI
		/// </summary>
        public CompetenceFilteredChartForm() {            

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Keeps this form's toolbar on the form itself instead of merging it into an MDI
            // parent's toolbar when the form is shown as an MDI child.
            this.ultraToolbarsManager1.MdiMergeable = false;

            // Must run before LoadI18N, which only copies these fields onto controls. In the
            // reverse order every caption would be null.
            InitializeLabels();
            
            // Also depends on InitializeComponent having created the toolbar tools, tabs and chart
            // that it looks up by key.
            LoadI18N();

            // Reports construction progress as a fraction of 1. The calls below raise it to .3,
            // .6, .9 and finally 1 after each setup stage.
            Program.SetProgressBarValue(.1);
            //
            // Adds the resources
            this.Icon = Neo.Properties.Resources._16_LIST_ICO;            

            ///  NEW CHART

            this.ultraTabControlCHARTS.Tabs["BARS"].Visible = false;

            // Registers a CriticalityLabel object under the key CRITICALITY_LABELS. The chart
            // resolves the name in angle brackets in ItemFormatString against LabelHash and
            // renders each Y-axis label through that object.
            Hashtable criticalityLabelsTable = new Hashtable();
            criticalityLabelsTable.Add("CRITICALITY_LABELS", new CriticalityLabel());

            // A hash that already exists is left untouched, and in that case the
            // CRITICALITY_LABELS entry is not added to it.
            if (this.gapBubbleChart.LabelHash == null)
                this.gapBubbleChart.LabelHash = criticalityLabelsTable;

            // The Custom format makes the axis use ItemFormatString instead of a built-in numeric
            // or data-value format.
            this.gapBubbleChart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            this.gapBubbleChart.Axis.Y.Labels.ItemFormatString = "<CRITICALITY_LABELS>";


            Program.SetProgressBarValue(.3);


            // Data tables, then the competence tree, then the gaps grid are set up in this order,
            // with the progress bar advanced after the first two.
            InitializeDataTables();

            Program.SetProgressBarValue(.6);

            InitializeCompetencesTree();

            Program.SetProgressBarValue(.9);

            InitializeGapsGrid();

            // Sets the starting toolbar state. btnGrid is hidden while btnChart shows, and
            // btnExport shows while btnExportImage is hidden, so each pair starts opposite to the
            // other.
            this.ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = false;
            this.ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = false;

            // The bar reaches 1 only after every setup step has returned. An exception in any step
            // leaves it at the last value set.
            Program.SetProgressBarValue(1);
	    }


        #region I18n
        /// <summary>
        /// Sets all form's labels
        /// </summary>
        private void LoadI18N() {
            #region Setting label values
            // Every value comes from the fields filled by InitializeLabels. A field left null by a
            // missing key is assigned to its control as is.
            this.Text = this.CompetenceFilteredChartForm_title;
            // 1. 'Export to Excel' and 'Refresh' toolbar buttons
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.Caption = this.CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;
            // The export tooltip is assigned after the caption. btnExportImage gets its own
            // tooltip below.
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.ToolTipText = this.CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip;
            this.ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.ToolTipText = this.CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip;
            // btnExportImage reuses the same save caption as btnExport, so the two differ only by
            // tooltip.
            this.ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Caption = this.CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;
            // The refresh caption and tooltip come from the fields spelled ultraToolbarasManager.
            this.ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.Caption = this.CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh;
            this.ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.ToolTipText = this.CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip;

            // 2. Chart tabs titles
            this.ultraTabControlCHARTS.Tabs["BUBBLE"].Text = this.CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title;
            // The BARS tab gets its title even though the constructor hides it later. The text is
            // therefore already in place if the tab is made visible.
            this.ultraTabControlCHARTS.Tabs["BARS"].Text = this.CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title;

            // 2.1 Inner Tabs controlling competence grid and chart
            this.ultraTabControlMAIN.Tabs["CHARTS"].Text = this.CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title;
            // The tab keys CHARTS and GRID must match the keys defined in the designer.
            this.ultraTabControlMAIN.Tabs["GRID"].Text = this.CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title;


            // 3. Gaps competence grid
            this.neoUltraGridGaps.HeaderLabel = "";

            // 4. Competences tree
            this.neoUltraTree1.HeaderLabel = this.CompetenceFilteredChartForm_neoUltraTree1_Label;

            // 5. Top right label. "Filter data".
            this.btnFilter.Text = this.CompetenceFilteredChartForm_btn_btnFilter;
            // 6. lblNumItems label, in the middle bottom of the screen, where the user can write the number of criticality levels to show in the charts.
            this.lblNumItems.Text = this.CompetenceFilteredChartForm_lbl_lblNumItems;
            // 7. Chart titles
            this.gapBubbleChart.TitleTop.Text = this.CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop;
            // Only gapBubbleChart gets titles here; gapBarChart receives none from this method.
            this.gapBubbleChart.TitleBottom.Text = this.CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom;
            this.gapBubbleChart.TitleLeft.Text = this.CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft;
            // 8. Toogle grid/chart
            this.ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Caption = this.CompetenceFilteredChartForm_btn_btnGrid;
            // btnGrid and btnChart captions. Their visibility is set separately in the
            // constructor.
            this.ultraToolbarsManager1.Tools["btnChart"].SharedProps.Caption = this.CompetenceFilteredChartForm_btn_btnChart;
            #endregion
        }

        #endregion


        #region Events

        /// <summary>
        /// Manages the status of the nodes and their children's nodes when they are checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraTree1_nodeCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e) {
            // CheckState has three values, and only Checked and Unchecked are handled. An
            // Indeterminate node keeps its color, and its children are not touched.
            if (e.TreeNode.CheckedState == CheckState.Checked) {
                // Yellow marks a checked node, which is then passed to checkChildNodes.
                e.TreeNode.Override.NodeAppearance.BackColor = Color.Yellow;
                checkChildNodes(e.TreeNode);
            }
            else if (e.TreeNode.CheckedState == CheckState.Unchecked) {
                // Transparent clears the highlight before the node is passed to uncheckChildNodes.
                e.TreeNode.Override.NodeAppearance.BackColor = Color.Transparent;
                uncheckChildNodes(e.TreeNode);
            }                        
        }


        /// <summary>
        /// Starts at 5; _changingValue starts as true.
        /// </summary>
        private int _numElementsToShow = 5;
        private bool _changingValue = true;
        
        #endregion

        #region Attributes

        /// <summary>
        /// Tools are looked up by the keys btnExport, btnExportImage, btnRefresh, btnGrid and
        /// btnChart in the constructor and in LoadI18N. Renaming a tool key in the designer
        /// requires changing those strings too.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceFilteredChartForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceFilteredChartForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceFilteredChartForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Outer tab control whose tabs are keyed CHARTS and GRID.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlMAIN;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFilter;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelRight;

        /// <summary>
        /// Tree whose nodes neoUltraTree1_nodeCheck recolors. Its header text comes from
        /// CompetenceFilteredChartForm_neoUltraTree1_Label.
        /// </summary>
        private ZalnoTra.NeoUltraTree neoUltraTree1;

        // new gap chart

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCHARTS;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelSubTab1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;
        /// <summary>
        /// Bubble chart whose Y axis uses the CRITICALITY_LABELS renderer and whose three titles
        /// are set in LoadI18N.
        /// </summary>
        private Infragistics.Win.UltraWinChart.UltraChart gapBubbleChart;

        /// <summary>
        /// Grid whose header label LoadI18N sets to an empty string.
        /// </summary>
        private ZalnoTra.NeoUltraGrid neoUltraGridGaps;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelSubTab2;
        private Infragistics.Win.UltraWinChart.UltraChart gapBarChart;
        private System.Windows.Forms.Panel panel1;

        // bottom area with numerics and buttons

        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelBottom;

        /// <summary>
        /// Numeric editor next to lblNumItems.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorNumItems;
        private System.Windows.Forms.Label lblNumItems;
        private System.Windows.Forms.Button btnFilter;
        /// <summary>
        /// Dialog for choosing where to save a file.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;


        /// <summary>
        /// These tables are null until assigned. The constructor calls InitializeDataTables before
        /// the tree and grid setup.
        /// </summary>
        System.Data.DataTable _totalTable;
        System.Data.DataTable _bubbleTable;
        System.Data.DataTable _filteredTable;
        System.Data.DataTable _showedTable;
        /// <summary>
        /// Starts at 0, and _isFiltered starts as false.
        /// </summary>
        int _maxNumPersons = 0;

        bool _isFiltered = false;

        System.Data.DataTable _gridTable;
        System.Data.DataTable _showedBarTable;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        List<UltraTreeNode> _listOfNodes;

        /// <summary>
        /// Designer container. Designer code adds components to it so they can be disposed together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Field initializers run before the constructor body, so this image is already loaded from
        /// the project resources when InitializeComponent starts.
        /// </summary>
        private Bitmap _detailsImage = Neo.Properties.Resources._16_E2;

        #endregion
    }
}
