/*
 * Drives a form that charts competence gaps as a bubble chart and a bar chart, with a grid of
 * competences and a tree of areas for narrowing them. The constructor sets captions, chart labels,
 * the data tables, the tree and the grid in order, then fills the view combos while _loadingData
 * is raised. Clicking Filter copies the rows for the checked competences into _filteredTable,
 * sorted by share of total gaps. The numeric editor then grows or shrinks _showedTable and
 * _showedBarTable one row at a time from the first rows of the active source. Grid buttons and
 * chart double-clicks open the competence card or a development plan tab for the chosen
 * competence.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using ZalnoTra;
using Infragistics.Win.UltraWinGrid;
using Infragistics.UltraChart.Resources.Appearance;
using System.Data;
using Infragistics.UltraChart.Data;
using System.Linq;
using NeoUtils;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.UltraChart.Shared.Events;
using IntegraDBAccess;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2 : Form
    {
        #region I18N
        /// <summary>
        /// Reads controls and tools by key, so it has to run after InitializeComponent. The export
        /// and image-export buttons get the same caption, and each gets its own tooltip.
        /// </summary>
        private void LoadI18N()
        {
            ultraToolbarsManager1.Tools["btnExport"].SharedProps.Caption = CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;
            ultraToolbarsManager1.Tools["btnExport"].SharedProps.ToolTipText = CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip;
            ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.ToolTipText = CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip;

            ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Caption = CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;


            ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.Caption = CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh;
            ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.ToolTipText = CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip;
            ultraTabControlCHARTS.Tabs["BUBBLE"].Text = CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title;
            ultraTabControlCHARTS.Tabs["BARS"].Text = CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title;

            this.ultraTabControlMAIN.Tabs["CHARTS"].Text = CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title;
            this.ultraTabControlMAIN.Tabs["GRID"].Text = CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title;

            neoUltraGridGaps.HeaderLabel = "";
            neoUltraTree1.HeaderLabel = CompetenceFilteredChartForm_neoUltraTree1_Label;

            btnFilter.Text = CompetenceFilteredChartForm_btn_btnFilter;

            lblNumItems.Text = CompetenceFilteredChartForm_lbl_lblNumItems;

            gapBubbleChart.TitleTop.Text = CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop;
            gapBubbleChart.TitleBottom.Text = CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom;
            gapBubbleChart.TitleLeft.Text = CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft;

            this.ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Caption = CompetenceFilteredChartForm_btn_btnGrid;

            this.ultraToolbarsManager1.Tools["btnChart"].SharedProps.Caption = CompetenceFilteredChartForm_btn_btnChart;

            lblHeaderAnalize_Title.Text = CompetenceFilterChartForm2_lblHeaderAnalize_Title;
            lblHeaderSelectTraining_Title.Text = CompetenceFilterChartForm2_lblHeaderSelectTraining_Title;
            lblHeaderPlan_Title.Text = CompetenceFilterChartForm2_lblHeaderPlan_Title;
            lblHeaderResults_Title.Text = CompetenceFilterChartForm2_lblHeaderResults_Title;


            lblPeriod1.Text = CompetenceFilterChartForm2_lblPeriod;
            lblPeriod2.Text = CompetenceFilterChartForm2_lblPeriod;

            // The keys 1 to 4 map stored level numbers to their localized names, and key 0 maps to
            // a single space so that a missing level shows as blank rather than as the number.
            _levelsNames.ValueListItems.Add(1, CompetenceFilterChartForm2_lblLevel_Basic);
            _levelsNames.ValueListItems.Add(2, CompetenceFilterChartForm2_lblLevel_Medium);
            _levelsNames.ValueListItems.Add(3, CompetenceFilterChartForm2_lblLevel_Advanced);
            _levelsNames.ValueListItems.Add(4, CompetenceFilterChartForm2_lblLevel_Expert);
            _levelsNames.ValueListItems.Add(0, " ");
        }
        #endregion

        #region Variables
        /// <summary>
        /// The number of rows currently copied into _showedTable and _showedBarTable. The numeric
        /// editor handler keeps it equal to their row count by adding or removing one row and
        /// stepping it by one each time.
        /// </summary>
        private int _numElementsToShow = 5;
        /// <summary>
        /// When false, the next ValueChanged event only sets it back to true and changes nothing,
        /// so code can clear it to let one programmatic value change pass.
        /// </summary>
        private bool _changingValue = true;
        private System.Drawing.Bitmap _detailsImage = Properties.Resources._16_E2;

        private Color _selectedHeaderColor = Color.FromArgb(247, 162, 55);
        private Color _selectedHeaderLabelColor = Color.Black;
        private Color _notSelectedHeaderColor = Color.SteelBlue;
        private Color _notSelectedHeaderLabelColor = Color.WhiteSmoke;

        private ValueList _levelsNames = new ValueList();
        #endregion


        # region Funciones
        #region Constructor, initialization and load
        public CompetenceFilteredChartForm2()
        {
            InitializeComponent();
            // Keeps this form's toolbar from being merged into the MDI parent's toolbar.
            this.ultraToolbarsManager1.MdiMergeable = false;
            InitializeLabels();
            LoadI18N();

            Program.SetProgressBarValue(0.1);

            this.Icon = Properties.Resources._16_GRADUATE2_ICO;

            ultraTabControlCHARTS.Tabs["BARS"].Visible = false;

            // The key CRITICALITY_LABELS has to match the <CRITICALITY_LABELS> token in the Y axis
            // format string. That token is how the chart draws Y axis labels through the
            // CriticalityLabel renderer. A label hash the chart already has is kept as it is.
            Hashtable h = new Hashtable();

            h.Add("CRITICALITY_LABELS", new CriticalityLabel());
            if (gapBubbleChart.LabelHash == null)
            {
                gapBubbleChart.LabelHash = h;
            }

            gapBubbleChart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.ChartText;
            gapBubbleChart.Axis.Y.Labels.ItemFormatString = "<CRITICALITY_LABELS>";

            Program.SetProgressBarValue(0.3);
            // Tables, tree and grid are built in this order, and the progress bar is moved between
            // the steps.
            InitializeDataTables();

            Program.SetProgressBarValue(0.6);
            InitializeCompetencesTree();

            Program.SetProgressBarValue(0.9);
            InitializeGapsGrid();

            // The grid view is current, so only the button that switches to the chart is visible.
            // The image export is hidden until the chart is shown.
            this.ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = false;
            this.ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = true;

            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = false;

            // Raised while the combos are filled and their indexes set, and lowered only after
            // BindCmbPeriods, so code that reads it can tell these changes from the user's
            // choices.
            _loadingData = true;

            this.cmbView.Items.Add(CompetenceFilterChartForm2_cmbView_Gaps);
            this.cmbView.Items.Add(CompetenceFilterChartForm2_cmbView_All);
            // Both combos hold the same two entries: cmbView starts on the first entry (gaps), and
            // cmbAllCompetences starts on the second (all).
            cmbView.SelectedIndex = 0;

            this.cmbAllCompetences.Items.Add(CompetenceFilterChartForm2_cmbView_Gaps);
            this.cmbAllCompetences.Items.Add(CompetenceFilterChartForm2_cmbView_All);
            cmbAllCompetences.SelectedIndex = 1;

            BindCmbPeriods();
            _loadingData = false;

            Program.SetProgressBarValue(1);


        }
        #endregion

        #region Control events and helper functions
        /// <summary>
        /// Only a fully checked or fully unchecked node changes colour and passes its state down to
        /// its children, and an indeterminate node is left alone.
        /// </summary>
        private void neoUltraTree1_nodeCheck(object sender, NodeEventArgs e)
        {
            if (e.TreeNode.CheckedState == CheckState.Checked)
            {
                e.TreeNode.Override.NodeAppearance.BackColor = Color.Yellow;
                checkChildNodes(e.TreeNode);
            }
            else if (e.TreeNode.CheckedState == CheckState.Unchecked)
            {
                e.TreeNode.Override.NodeAppearance.BackColor = Color.Transparent;
                uncheckChildNodes(e.TreeNode);

            }
        }

        /// <summary>
        /// Each event moves by at most one row. Raising the value adds the row at index
        /// _numElementsToShow from the source, and lowering it drops the last shown row. For
        /// example, with 5 shown and the value raised to 6, source row 5 is copied and the count
        /// becomes 6.
        /// </summary>
        private void ultraNumericEditorNumItems_ValueChanged(object sender, EventArgs e)
        {
            if (_changingValue)
            {
                // The source is _filteredTable after a filter and _bubbleTable otherwise. Both are
                // expected to be sorted so that the next row to show is the one at index
                // _numElementsToShow.
                if (Convert.ToInt32(ultraNumericEditorNumItems.Value) > _numElementsToShow)
                {
                    int cont;
                    if (_isFiltered)
                        cont = _filteredTable.Rows.Count;
                    else
                        cont = _bubbleTable.Rows.Count;

                    if (_numElementsToShow < cont)
                    {
                        // The bubble row and the bar row are added together, so both tables keep
                        // the same row count and the same positions, which the removal branch
                        // relies on.
                        DataRow row = _showedTable.NewRow();
                        DataRow barRow = _showedBarTable.NewRow();

                        if (_isFiltered)
                        {
                            row["Competence"] = _filteredTable.Rows[_numElementsToShow]["Competence"];
                            row["PeopleWhoRequireComp"] = _filteredTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            row["PeopleGapsPercentage"] = _filteredTable.Rows[_numElementsToShow]["PeopleGapsPercentage"];
                            row["GapsPercentageRelatingToTotal"] = _filteredTable.Rows[_numElementsToShow]["GapsPercentageRelatingToTotal"];
                            row["CompetenceID"] = _filteredTable.Rows[_numElementsToShow]["CompetenceID"];
                            row["NumGaps"] = _filteredTable.Rows[_numElementsToShow]["NumGaps"];

                            barRow["Competence"] = _filteredTable.Rows[_numElementsToShow]["Competence"];
                            // The bar table's value columns are named by localized strings, and
                            // those names become the bar chart's series labels.
                            barRow[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _filteredTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            barRow[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _filteredTable.Rows[_numElementsToShow]["NumGaps"];
                            barRow["CompetenceID"] = _filteredTable.Rows[_numElementsToShow]["CompetenceID"];
                        }
                        else
                        {
                            row["Competence"] = _bubbleTable.Rows[_numElementsToShow]["Competence"];
                            row["PeopleWhoRequireComp"] = _bubbleTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            row["PeopleGapsPercentage"] = _bubbleTable.Rows[_numElementsToShow]["PeopleGapsPercentage"];
                            row["GapsPercentageRelatingToTotal"] = _bubbleTable.Rows[_numElementsToShow]["GapsPercentageRelatingToTotal"];
                            row["CompetenceID"] = _bubbleTable.Rows[_numElementsToShow]["CompetenceID"];
                            row["NumGaps"] = _bubbleTable.Rows[_numElementsToShow]["NumGaps"];

                            barRow["Competence"] = _bubbleTable.Rows[_numElementsToShow]["Competence"];
                            barRow[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _bubbleTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            barRow[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _bubbleTable.Rows[_numElementsToShow]["NumGaps"];
                            barRow["CompetenceID"] = _bubbleTable.Rows[_numElementsToShow]["CompetenceID"];
                        }

                        _showedTable.Rows.Add(row);
                        _showedBarTable.Rows.Add(barRow);
                        _numElementsToShow++;
                    }
                    else
                    {
                        // No source row is left, so the editor is set back to the source count.
                        // For example, with 10 rows all shown and 11 typed, the editor returns to
                        // 10, and that new event matches _numElementsToShow and only rebinds.
                        this.ultraNumericEditorNumItems.Value = cont;
                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }

                }
                else if (Convert.ToInt32(ultraNumericEditorNumItems.Value) < _numElementsToShow)
                {
                    // Removes from the end, so the remaining rows are still the top rows of the
                    // source.
                    int pos = _showedTable.Rows.Count - 1;
                    _showedTable.Rows.RemoveAt(pos);
                    _showedBarTable.Rows.RemoveAt(pos);
                    _numElementsToShow--;
                }

                gapBubbleChart.DataSource = _showedTable;
                gapBubbleChart.Data.DataBind();


                gapBarChart.DataSource = _showedBarTable;
                // CompetenceID stays in the table so rows can be traced back to a competence, but
                // it is left out of the plotted bar values.
                gapBarChart.Data.IncludeColumn("CompetenceID", false);
                gapBarChart.Data.DataBind();

                // The flag stays true, so the next ValueChanged is handled in full.
                _changingValue = true;

                // Texts and annotations are rebuilt from scratch on every change, so the labels
                // match only the rows now shown.
                gapBubbleChart.BubbleChart.ChartText.Clear();
                gapBubbleChart.Annotations.Annotations.Clear();


                // row1 counts every shown row, including those skipped for an empty CompetenceID,
                // so each text's Row index stays equal to that row's position in the chart data.
                int row1 = 0;
                foreach (DataRow r in _showedTable.Rows)
                {
                    if (r["CompetenceID"].ToString() != "")
                    {
                        ChartTextAppearance cc = new Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance();
                        cc.Visible = true;
                        cc.ItemFormatString = r["Competence"].ToString();
                        cc.Row = row1;
                        cc.Column = 0;
                        gapBubbleChart.BubbleChart.ChartText.Add(cc);

                        //Annotacion
                        cc.Visible = false;
                        CalloutAnnotation ce = new CalloutAnnotation();
                        ce.Visible = true;
                        ce.Location.Type = LocationType.PE;
                        // The callout is anchored at the bubble's own coordinates: people who
                        // require the competence on X and the gap percentage on Y. These values
                        // are parsed from their text, so a non-numeric cell throws here.
                        ce.Location.ValueX = Convert.ToInt32(r["PeopleWhoRequireComp"].ToString());
                        ce.Location.ValueY = Convert.ToDouble(r["PeopleGapsPercentage"].ToString());

                        //LOCALIZACION
                        ce.OffsetMode = LocationOffsetMode.PE;
                        ce.Offset.Type = LocationType.PE;
                        // The label is drawn just above and to the right of its bubble. For
                        // example, a bubble at (12, 30) gets its text at (12.5, 34).
                        ce.Offset.ValueX = Convert.ToInt32(r["PeopleWhoRequireComp"].ToString()) + .5;
                        ce.Offset.ValueY = Convert.ToDouble(r["PeopleGapsPercentage"].ToString()) + 4;

                        ce.Text = r["Competence"].ToString();
                        gapBubbleChart.Annotations.Add(ce);
                        gapBubbleChart.Annotations.Visible = true;
                    }

                    row1++;
                }
            }
            else
            {
                _changingValue = true;
            }
        }

        private void ultraNumericEditorNumItems_MouseClick(object sender, MouseEventArgs e)
        {
            //Focus en un label, para que aparezca la B en el grafico
            lblNumItems.Focus();
        }
        #endregion

        #region UltraGrid events
        /// <summary>
        /// Sets filtered mode and rebuilds the filtered table from scratch. The tree is scanned two
        /// levels down from the first root: its area nodes and their direct children.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            _isFiltered = true;
            _filteredTable.Clear();

            // A new list is created on each click, and selectChildNodes is the only call between
            // here and the count check, so the count reflects only what it adds for the checked
            // nodes.
            _listOfNodes = new List<UltraTreeNode>();

            foreach (UltraTreeNode currentRootNode in this.neoUltraTree1.RootNodes[0].Nodes)
            {
                if (currentRootNode.CheckedState == CheckState.Checked)
                {
                    selectChildNodes(currentRootNode);
                }
                foreach (UltraTreeNode currentNode in currentRootNode.Nodes)
                {
                    if (currentNode.CheckedState == CheckState.Checked)
                    {
                        selectChildNodes(currentNode);
                    }
                }
            }

            if (_listOfNodes.Count > 0)
            {
                foreach (UltraTreeNode currentNode in _listOfNodes)
                {
                    // Node tags are read as an integer id followed by '-', and only the text
                    // before the first '-' is parsed. For example, a tag of "42-3" gives
                    // competence 42.
                    int id = Convert.ToInt32(currentNode.Tag.ToString().Split('-')[0]);
                    DataRow currentRow = findCompetenceInTable(id);

                    // A node whose competence has no row in the data is skipped silently.
                    if (currentRow != null)
                    {
                        DataRow newRow = _filteredTable.NewRow();

                        newRow["Competence"] = currentRow["Competence"];
                        newRow["PeopleWhoRequireComp"] = currentRow["PeopleWhoRequireComp"];
                        newRow["PeopleGapsPercentage"] = currentRow["PeopleGapsPercentage"];
                        newRow["GapsPercentageRelatingToTotal"] = currentRow["GapsPercentageRelatingToTotal"];
                        newRow["CompetenceID"] = currentRow["CompetenceID"];
                        newRow["NumGaps"] = currentRow["NumGaps"];

                        _filteredTable.Rows.Add(newRow);
                    }
                }

                if (_filteredTable.Rows.Count > 0)
                {
                    // Sorting the default view and copying it with ToTable replaces _filteredTable
                    // with a new table in descending order of share of total gaps, which the
                    // numeric editor relies on when it takes the next row by index.
                    _filteredTable.DefaultView.Sort = "GapsPercentageRelatingToTotal DESC";
                    _filteredTable = _filteredTable.DefaultView.ToTable();

                    // Lowers the shown count to what the filter found. For example, with 3 matches
                    // and 5 shown, the count and the editor become 3. The editor's handler then
                    // sees equal values and only rebinds.
                    if (_filteredTable.Rows.Count < _numElementsToShow)
                    {
                        _numElementsToShow = _filteredTable.Rows.Count;
                        ultraNumericEditorNumItems.Value = _numElementsToShow;
                    }

                    showNewGroupOfItems(true);
                }
                else
                {
                    // No competence matched, so the user's checks at both tree levels are cleared
                    // and their highlights reset before the unfiltered view is restored.
                    NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                    foreach (UltraTreeNode currentRootNode in this.neoUltraTree1.RootNodes[0].Nodes)
                    {
                        if (currentRootNode.CheckedState == CheckState.Checked)//Eliminar los check de la seleccion del usuario
                        {
                            currentRootNode.CheckedState = CheckState.Unchecked;
                            currentRootNode.Override.NodeAppearance.BackColor = Color.Transparent;
                            unselectChildNodes(currentRootNode);
                        }
                        foreach (UltraTreeNode currentNode in currentRootNode.Nodes)
                        {
                            if (currentNode.CheckedState == CheckState.Checked)//Eliminar los check de la seleccion del usuario
                            {
                                currentNode.CheckedState = CheckState.Unchecked;
                                currentNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                unselectChildNodes(currentNode);
                            }
                        }
                    }

                    showNewGroupOfItems(false);
                }

            }
            else
            {
                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", CompetenceFilteredChartForm_btnFilter_noAreasSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                showNewGroupOfItems(false);
            }


        }
        /// <summary>
        /// Fills the two button columns on each row. The development plan cell uses one localized
        /// string for both its text and its tooltip, and Update commits the values to the row.
        /// </summary>
        private void neoUltraGridGaps_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["Details"].Value = CompetenceFilteredChartForm2_uGrid_lblViewDetailsButtonText;
            e.Row.Cells["Details"].ToolTipText = CompetenceFilteredChartForm2_uGrid_lblViewDetailsButton;

            e.Row.Cells["DevelopmentPlan"].ToolTipText = CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
            e.Row.Cells["DevelopmentPlan"].Value = CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
            e.Row.Update();

        }

        private void neoUltraGridGaps_clickCellButtonEvent(object sender, CellEventArgs e)
        {

            // The wait cursor count is raised here and lowered at the end, so the two calls have
            // to stay paired around the button work.
            Program.IncWaitCursor();
            int rowIdx = e.Cell.Row.Index;
            // Deselects every other selected row, so at most the clicked row stays selected.
            foreach (UltraGridRow row in this.neoUltraGridGaps.GetSelectedRows())
            {
                if (rowIdx != row.Index)
                    row.Selected = false;
            }


            if (e.Cell.Column.Key == "Details")
            {
                int competenceId = Convert.ToInt32(e.Cell.Row.Cells["CompetenceID"].Value);

                // An id of 0 means the row has no competence, so no card is opened.
                if (competenceId != 0)
                {
                    showCompetenceCard(competenceId);
                }
            }
            else if (e.Cell.Column.Key == "DevelopmentPlan")
            {
                int competenceID = Convert.ToInt32(e.Cell.Row.Cells["CompetenceID"].Value);
                ShowTrainingPlan(competenceID, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter);
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Keeps one development plan tab per competence, found by a tag such as
        /// "TrainingPlanForm-42". An open one is activated, and a new one is opened only while the
        /// parent allows more tabs. In both cases the tab is moved to sit right after this form's
        /// tab.
        /// </summary>
        private void ShowTrainingPlan(int compID, Neo.forms.orh.Development.DevelopmentPlanForm.filterType jobFilterType)
        {
            bool found = false;
            string tag = "TrainingPlanForm-" + compID;

            // The cast requires this form to be hosted in an MDIMain parent, whose tab manager and
            // tab limit are used below.
            MDIMain parentForm = (MDIMain)this.ParentForm;

            foreach (Form form in this.ParentForm.MdiChildren)
            {
                if (form.Tag.ToString() == tag)
                {
                    form.Activate();
                    MdiTab tab = parentForm.ultraTabbedMdiManager1.TabFromForm(form);
                    tab.Reposition(parentForm.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // Returns without opening anything once the parent's tab limit is reached.
                if (parentForm.MaxTabsOpenedReached())
                    return;

                Neo.forms.orh.Development.DevelopmentPlanForm tr = new Neo.forms.orh.Development.DevelopmentPlanForm(compID, jobFilterType);
                tr.MdiParent = this.ParentForm;
                tr.WindowState = FormWindowState.Maximized;
                tr.Tag = tag;
                tr.Show();

                // The tab is looked up only after Show, once the maximized form has become an MDI
                // child with a tab of its own.
                MdiTab tab = parentForm.ultraTabbedMdiManager1.TabFromForm(tr);
                tab.Reposition(parentForm.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);

            }
        }

        /// <summary>
        /// The chart is bound to _showedTable, so the event's data row index is also the row index
        /// in that table. An empty CompetenceID stays 0 and opens nothing.
        /// </summary>
        private void gapBubbleChart_ChartDataDoubleClicked(object sender, ChartDataEventArgs e)
        {
            DataRow row = _showedTable.Rows[e.DataRow];

            int competenceID = 0;

            if (row["CompetenceID"].ToString() != "")
                competenceID = Convert.ToInt32(row["CompetenceID"].ToString());

            if (competenceID != 0)
                showCompetenceCard(competenceID);
        }
        #endregion
        #endregion
    }
}
