/*
 * Sets up the competence gaps grid, fills the bubble and bar charts, builds the competence tree,
 * opens competence cards as tabbed MDI children, and drives the four-step header navigation of the
 * form. The chart data flows from `_filteredTable` or `_bubbleTable` into `_showedTable` and
 * `_showedBarTable`, limited by `_numElementsToShow`, and then on to `gapBubbleChart` and
 * `gapBarChart`. Each header click handler follows the same order: it calls `Save()`, greys out
 * every header, highlights its own header, then binds a grid and selects a tab. The view combo
 * handler uses `_loadingData` as a re-entrance guard, because it changes its own selection.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using ZalnoTra;
using Neo.classes.tree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinTree;

using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using Neo.forms.orh.competence;

using Infragistics.Excel;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;


namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2 : Form
    {
        #region IntialitationMethods
        /// <summary>
        /// Applies the full column layout of `neoUltraGridGaps`. The two header checks use
        /// `Exists`, but later steps index columns such as `Details`, `DevelopmentPlan`,
        /// `SectorName` and the `PeopleWith...Gaps` columns directly by key. So band 0 must already
        /// contain those columns, as the grid has to be bound before this runs.
        /// </summary>
        private void FormatList()
        {
            // `UseFixedHeaders` is switched on next to each `Header.Fixed` flag so the fixed
            // column takes effect. When the column is absent, neither setting is touched.
            if (neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns.Exists("ActivityName"))
            {
                neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].Header.Fixed=true;
                neoUltraGridGaps.Grid.DisplayLayout.UseFixedHeaders=true;
            }
            if (neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns.Exists("Competence"))
            {
                neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Competence"].Header.Fixed=true;
                neoUltraGridGaps.Grid.DisplayLayout.UseFixedHeaders=true;
            }

            neoUltraGridGaps.ResetMultilineColumns();
            neoUltraGridGaps.ResetGroupByColumns();
            neoUltraGridGaps.ResetFilteredColumns();

            neoUltraGridGaps.SetFilteredColumns(new String[] { "ActivityName" }, true);
            neoUltraGridGaps.Grid.DisplayLayout.ClearGroupByColumns();
            // Every data column listed here gets `Activation.NoEdit`, so the grid stays read-only
            // apart from the button columns handled below.
            neoUltraGridGaps.SetColumnsActivation(new String[] {    "SectorName","ActivityName", "Competence", 
                                                                    "NumGaps", "TotalLevelsOwned", 
                                                                    "TotalLevelsRequired", "PeopleWhoRequireComp", 
                                                                    "PeopleWithGap", "PeopleGapsPercentage",
                                                                    "GapsPercentageRelatingToTotal", "PeopleWithMediumGaps",
                                                                    "PeopleWithAdvancedGaps", "PeopleWithExpertGaps", "Details"
                }, Activation.NoEdit, true);

            // Hidden columns
            neoUltraGridGaps.SetHiddenColumns(new String[] {"CompetenceID","SectorName", "NumGaps", "TotalLevelsOwned", "TotalLevelsRequired", "PeopleGapsPercentage", "GapsPercentageRelatingToTotal"}, true);

            neoUltraGridGaps.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            neoUltraGridGaps.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

            neoUltraGridGaps.GroupByBoxHidden = false;

            // Adds `NumGaps` as a descending sort column only when it is not already sorted, so
            // calling `FormatList` again does not add the same sort key twice.
            if (!neoUltraGridGaps.Column("NumGaps").Band.SortedColumns.Exists("NumGaps"))
            {
                neoUltraGridGaps.Column("NumGaps").Band.SortedColumns.Add("NumGaps", true);
            }

            neoUltraGridGaps.ResetChooseSelectorColumnsHiddenColumns();
            // Here the analysis columns are passed with `false`. A later call passes `true` for
            // `CompetenceID`, `Details` and `DevelopmentPlan`, after the button columns are
            // styled.
            neoUltraGridGaps.SetChooseSelectorColumnsVisibility(new String[] {  "SectorName","ActivityName", "Competence", 
                                                                                "NumGaps","TotalLevelsOwned", 
                                                                                "TotalLevelsRequired","PeopleWhoRequireComp", 
                                                                                "PeopleWithGap", "PeopleGapsPercentage",
                                                                                "GapsPercentageRelatingToTotal", "PeopleWithMediumGaps",
                                                                                "PeopleWithAdvancedGaps","PeopleWithExpertGaps"}, false);

            #region IntegralTooltips
           // Header tooltips for the three gap-level columns come from the form's own text members
           // rather than literal strings.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithMediumGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip;
                   neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithAdvancedGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip;
                   neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithExpertGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip;
            #endregion IntegralTooltips


           // `Details` becomes a cell button that is always drawn, showing `_detailsImage` on a
           // plain white background in both gradient colours.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Style = ColumnStyle.Button;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.Image = _detailsImage;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor2 = Color.White;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor = Color.White;

           // `DevelopmentPlan` gets the same button treatment as `Details`, using the award image
           // resource.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Style = ColumnStyle.Button;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.Image = Neo.Properties.Resources._16_AWARD;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.BackColor2 = Color.White;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.BackColor = Color.White;

           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].ColHeaderLines=2;
           neoUltraGridGaps.SetChooseSelectorColumnsVisibility(new String[]{"CompetenceID","Details","DevelopmentPlan"},true);

           // `MergedCellStyle.Always` merges consecutive rows holding the same activity into one
           // cell. This reads well because rows are grouped by activity.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].MergedCellStyle=MergedCellStyle.Always;

           // Auto-sizing to the visible rows runs before the explicit widths below, so those fixed
           // widths override the auto-sized result for the columns they name.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Header.FixedHeaderIndicator=FixedHeaderIndicator.Button;
           // `MinWidth` and `MaxWidth` are pinned to the same 108 pixels, so the user cannot
           // resize the `Details` button column.
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Width = 108;
           neoUltraGridGaps.Column("Details").MinWidth=108;
           neoUltraGridGaps.Column("Details").MaxWidth=108;

           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Header.FixedHeaderIndicator=FixedHeaderIndicator.Button;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Width = 45;
           neoUltraGridGaps.Column("DevelopmentPlan").MinWidth = 90;
           neoUltraGridGaps.Column("DevelopmentPlan").MaxWidth = 90;
           // `DevelopmentPlan` is configured as a button column but is left hidden at the end of
           // the layout.
           neoUltraGridGaps.Column("DevelopmentPlan").Hidden = true;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["SectorName"].Width = 85;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["NumGaps"].Width = 120;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["TotalLevelsOwned"].Width = 160;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["TotalLevelsRequired"].Width = 160;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleGapsPercentage"].Width = 150;
           neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["GapsPercentageRelatingToTotal"].Width = 160;
        }

        /// <summary>
        /// Rebuilds the chart data from the first `_numElementsToShow` rows of the source table, in
        /// the source's existing order. The source is `_filteredTable` when `filtered` is true and
        /// `_bubbleTable` otherwise. `_showedTable` feeds the bubble chart and `_showedBarTable`
        /// feeds the bar chart. After binding both charts, it recreates the bubble name labels and
        /// callout annotations.
        /// </summary>
        private void showNewGroupOfItems(bool filtered)
        {
            // Both shown tables are emptied first, so rows from the previous group never mix with
            // the new ones.
            _showedTable.Clear();
            _showedBarTable.Clear();
            _isFiltered = filtered;
            if (filtered)
            {
                // Clamps the requested count to the rows available and writes it back to the
                // numeric editor. For example, with 7 filtered rows and a request of 10, the count
                // becomes 7, the editor shows 7, and rows 0 to 6 are copied.
                if (_filteredTable.Rows.Count < _numElementsToShow)
                {
                    _numElementsToShow = _filteredTable.Rows.Count;
                    ultraNumericEditorNumItems.Value = _numElementsToShow;
                }
                // When the count is zero, a single empty row is added to each shown table instead,
                // so both tables are never left without rows.
                if (_numElementsToShow > 0)
                {
                    for (int i = 0; i < _numElementsToShow; i++)
                    {
                        DataRow row = _showedTable.NewRow();
                        row["Competence"] = _filteredTable.Rows[i]["Competence"];
                        row["PeopleWhoRequireComp"] = _filteredTable.Rows[i]["PeopleWhoRequireComp"];
                        row["PeopleGapsPercentage"] = _filteredTable.Rows[i]["PeopleGapsPercentage"];
                        row["GapsPercentageRelatingToTotal"] = _filteredTable.Rows[i]["GapsPercentageRelatingToTotal"];
                        row["CompetenceID"] = _filteredTable.Rows[i]["CompetenceID"];
                        row["NumGaps"] = _filteredTable.Rows[i]["NumGaps"];
                        _showedTable.Rows.Add(row);

                        // The bar table carries only the name, the people count, the gap count and
                        // the ID. The two numeric columns use the form's localized column names,
                        // which become the bar series names.
                        DataRow rowForBar = _showedBarTable.NewRow();
                        rowForBar["Competence"] = _filteredTable.Rows[i]["Competence"];
                        rowForBar[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _filteredTable.Rows[i]["PeopleWhoRequireComp"];
                        rowForBar[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _filteredTable.Rows[i]["NumGaps"];
                        rowForBar["CompetenceID"] = _filteredTable.Rows[i]["CompetenceID"];
                        _showedBarTable.Rows.Add(rowForBar);
                    }
                }
                else
                {
                    DataRow row = _showedTable.NewRow();
                    _showedTable.Rows.Add(row);

                    DataRow rowForBar = _showedBarTable.NewRow();
                    _showedBarTable.Rows.Add(rowForBar);
                }
            }
            else
            {
                // Same clamp and copy as the filtered branch, taking rows from `_bubbleTable`
                // instead.
                if (_bubbleTable.Rows.Count < _numElementsToShow)
                {
                    _numElementsToShow = _bubbleTable.Rows.Count;
                    ultraNumericEditorNumItems.Value = _numElementsToShow;
                }
                if (_numElementsToShow > 0)
                {
                    for (int i = 0; i < _numElementsToShow; i++)
                    {
                        DataRow row = _showedTable.NewRow();
                        row["Competence"] = _bubbleTable.Rows[i]["Competence"];
                        row["PeopleWhoRequireComp"] = _bubbleTable.Rows[i]["PeopleWhoRequireComp"];
                        row["PeopleGapsPercentage"] = _bubbleTable.Rows[i]["PeopleGapsPercentage"];
                        row["GapsPercentageRelatingToTotal"] = _bubbleTable.Rows[i]["GapsPercentageRelatingToTotal"];
                        row["CompetenceID"] = _bubbleTable.Rows[i]["CompetenceID"];
                        row["NumGaps"] = _bubbleTable.Rows[i]["NumGaps"];
                        _showedTable.Rows.Add(row);

                        DataRow rowForBar = _showedBarTable.NewRow();
                        rowForBar["Competence"] = _bubbleTable.Rows[i]["Competence"];
                        rowForBar[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _bubbleTable.Rows[i]["PeopleWhoRequireComp"];
                        rowForBar[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _bubbleTable.Rows[i]["NumGaps"];
                        rowForBar["CompetenceID"] = _bubbleTable.Rows[i]["CompetenceID"];
                        _showedBarTable.Rows.Add(rowForBar);
                    }
                }
                else
                {
                    DataRow row = _showedTable.NewRow();
                    _showedTable.Rows.Add(row);

                    DataRow rowForBar = _showedBarTable.NewRow();
                    _showedBarTable.Rows.Add(rowForBar);
                }
            }
            // Arreglo lost AxisColumnName
            this._showedBarTable.Columns[CompetenceFilteredChartForm_barChart_PeopleColumnName].ColumnName = CompetenceFilteredChartForm_barChart_PeopleColumnName;
            this._showedBarTable.Columns[CompetenceFilteredChartForm_barChart_NumGapsColumnName].ColumnName = CompetenceFilteredChartForm_barChart_NumGapsColumnName;

            // Graficas
            gapBubbleChart.DataSource = _showedTable;
            // `DataBind` runs after each `DataSource` assignment, so the charts pick up the
            // freshly filled tables.
            gapBubbleChart.Data.DataBind();
            gapBarChart.DataSource = _showedBarTable;
            // Excludes `CompetenceID` from the bar chart before binding, so only the people and
            // gap columns are plotted as series.
            gapBarChart.Data.IncludeColumn("CompetenceID",false);  
            gapBarChart.Data.DataBind();
          
            
            // Agregar los textos de las burbujas
            gapBubbleChart.BubbleChart.ChartText.Clear();
            // Clears the previous labels and annotations, otherwise callouts from the last group
            // would stay on the chart.
            gapBubbleChart.Annotations.Annotations.Clear();
            // `index` advances only for rows with a competence name. It therefore matches the
            // label to the row order of named rows, and the empty placeholder row gets no label at
            // all.
            int index = 0;
            if (_showedTable != null)
            {
                foreach (DataRow row in _showedTable.Rows)
                {
                    if (!String.IsNullOrEmpty(row["Competence"].ToString()))
                    {
                        // A chart text label is registered for the row at column 0 and then has
                        // `Visible` cleared; the visible name comes from the callout annotation
                        // below.
                        ChartTextAppearance textLabel = new ChartTextAppearance();
                        textLabel.Visible = true;
                        textLabel.ItemFormatString = row["Competence"].ToString();
                        textLabel.Row = index;
                        textLabel.Column = 0;
                        gapBubbleChart.BubbleChart.ChartText.Add(textLabel);
                        textLabel.Visible = false;

                        // A callout is added only when both coordinates are present. It is
                        // anchored at data values (people, percentage) and offset by +0.5 on X and
                        // +4 on Y. For example, 12 people at 35 percent gives an anchor of (12,
                        // 35) and text placed at (12.5, 39).
                        if ((!String.IsNullOrEmpty(row["PeopleWhoRequireComp"].ToString())) && (!String.IsNullOrEmpty(row["PeopleGapsPercentage"].ToString())))
                        {
                            CalloutAnnotation text = new CalloutAnnotation();
                            text.Visible = true;
                            text.Location.Type = LocationType.DataValues;
                            text.Location.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString());
                            text.Location.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString());
                            text.OffsetMode = LocationOffsetMode.Dynamic;
                            text.Offset.Type = LocationType.DataValues;
                            text.Offset.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString()) + 0.5;
                            text.Offset.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString()) + 4;
                            text.Text = row["Competence"].ToString();

                            gapBubbleChart.Annotations.Add(text);
                            gapBubbleChart.Annotations.Visible = true;
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search of `_bubbleTable` for the first row whose `CompetenceID` equals `compID`.
        /// Rows with an empty ID are skipped before conversion. It returns `null` when nothing
        /// matches, and it searches `_bubbleTable` even while the filtered view is shown.
        /// </summary>
        private DataRow findCompetenceInTable(int compID)
        {
            DataRow row = null;
            foreach (DataRow r in _bubbleTable.Rows)
            {
                if (!String.IsNullOrEmpty(r["CompetenceID"].ToString()))
                {
                    if (Convert.ToInt32(r["CompetenceID"]) == compID)
                    {
                        row = r;
                        break;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// Generates the competence tree with checkbox nodes and adds its root to `neoUltraTree1`,
        /// then bolds `RootNodes[0]`. That node is the new root only when the tree had no root
        /// nodes beforehand.
        /// </summary>
        private void InitializeCompetencesTree()
        {
            NeoTreeGenerator gen = new NeoTreeGenerator();
            UltraTreeNode root;
            gen.GenerateCompetencesTree(out root, NodeStyle.CheckBox, 3);
            this.neoUltraTree1.RootNodes.Add(root);
            this.neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// Checks and highlights in yellow only the direct children of `node`; grandchildren are
        /// left as they are.
        /// </summary>
        private void checkChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode child in node.Nodes)
            {
                child.Override.NodeAppearance.BackColor = Color.Yellow;
                child.CheckedState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Counterpart of `checkChildNodes`: it unchecks the direct children and restores a
        /// transparent background, one level deep only.
        /// </summary>
        private void uncheckChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode child in node.Nodes)
            {
                child.Override.NodeAppearance.BackColor = Color.Transparent;
                child.CheckedState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Loads the competence by ID and shows its card. If an MDI child tagged `"CompetenceForm-"
        /// + ID` already exists, its tab is moved right after this form's tab and activated.
        /// Otherwise a new maximized `CompetenceForm` is opened and positioned the same way. If the
        /// load returns `null`, nothing happens.
        /// </summary>
        private void showCompetenceCard(int compID)
        {
            Orh_Com_Competence com = null;
            // The session is disposed straight after the load. Afterwards only `ID` and `Name` are
            // read from the entity and the entity is passed to `CompetenceForm`.
            using (NHSession session = new NHSession())
            {
                Orh_Com_CompetenceDao comDao = new Orh_Com_CompetenceDao();
                com = comDao.Load(compID);
            }
            if (com != null)
            {
                MDIMain parent = (MDIMain)ParentForm;
                bool found = false;
                foreach (Form frm in ParentForm.MdiChildren)
                {
                    // The tag string is the identity key for open cards; for ID 42 it is
                    // `"CompetenceForm-42"`. Every MDI child must have a non-null `Tag` here,
                    // since `ToString` is called on each one.
                    if (frm.Tag.ToString() == ("CompetenceForm-" + com.ID))
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = parent.ultraTabbedMdiManager1.TabFromForm(frm);
                        mdiTab.Reposition(parent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
                        frm.Activate();
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // When the parent reports that the tab limit is reached, no card is opened and
                    // no message is shown here.
                    if (!parent.MaxTabsOpenedReached())
                    {
                        CompetenceForm frm = new CompetenceForm(com, false);
                        frm.Text = com.Name;
                        frm.MdiParent = ParentForm;
                        frm.WindowState = FormWindowState.Maximized;
                        // The same tag format is set on the new form, so a later call finds this
                        // card instead of opening a duplicate.
                        frm.Tag = "CompetenceForm-" + com.ID;
                        frm.Show();
                        // The tab is looked up after `Show()`, so the new child is already
                        // displayed when its tab is repositioned next to this form's tab.
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = parent.ultraTabbedMdiManager1.TabFromForm(frm);
                        mdiTab.Reposition(parent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
                    }
                }
            }
        }

        /// <summary>
        /// Resets all four header boxes to the unselected colour. Each header click handler calls
        /// this first and then colours its own box, so only one header appears selected.
        /// </summary>
        private void DeselectHeaderGroupBoxColors()
        {
            ultraGroupBoxHeaderAnalize.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderSelectTraining.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderPlan.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderResults.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
        }

        /// <summary>
        /// Resets all four step numbers and titles to the unselected colour, paired with the box
        /// reset above.
        /// </summary>
        private void DeselectHeaderLabels()
        {
            lblNumber1.ForeColor = _notSelectedHeaderLabelColor;
            lblNumber2.ForeColor = _notSelectedHeaderLabelColor;
            lblNumber3.ForeColor = _notSelectedHeaderLabelColor;
            lblNumber4.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderAnalize_Title.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderSelectTraining_Title.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderPlan_Title.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderResults_Title.ForeColor = _notSelectedHeaderLabelColor;
        }
        #endregion

        #region EventsAndCallBackMethods
        /// <summary>
        /// Step 1 runs `Save()` first, then resets the view combo to index 0 and rebuilds the data
        /// tables and gaps grid. The progress bar advances through 0.3, 0.7, 0.9 and 1 before the
        /// grid tab is shown.
        /// </summary>
        private void ultraGroupBoxHeaderAnalize_Click(object sender, EventArgs e)
        {
            Save();
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderAnalize.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            lblNumber1.ForeColor = _selectedHeaderLabelColor;
            lblHeaderAnalize_Title.ForeColor = _selectedHeaderLabelColor;

            // Setting index 0 can raise `cmbView_SelectedIndexChanged`, which takes no action for
            // index 0.
            cmbView.SelectedIndex = 0;
            Program.SetProgressBarValue(0.3);
            InitializeDataTables();
            Program.SetProgressBarValue(0.7);
            InitializeGapsGrid();
            Program.SetProgressBarValue(0.9);
            this.ultraTabControlMAIN.Tabs["GRID"].Selected = true;
            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Step 2 selects the training tab first and then binds its grid.
        /// </summary>
        private void ultraGroupBoxHeaderSelectTraining_Click(object sender, EventArgs e)
        {
            Save();
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderSelectTraining.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            lblNumber2.ForeColor = _selectedHeaderLabelColor;
            lblHeaderSelectTraining_Title.ForeColor = _selectedHeaderLabelColor;
            this.ultraTabControlMAIN.Tabs["TRAINING"].Selected = true;

            BindSelectTrainingGrid();
        }

        /// <summary>
        /// Step 3 selects the plan tab first and then binds the plan grid.
        /// </summary>
        private void ultraGroupBoxHeaderPlan_Click(object sender, EventArgs e)
        {
            Save();
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderPlan.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            lblNumber3.ForeColor = _selectedHeaderLabelColor;
            lblHeaderPlan_Title.ForeColor = _selectedHeaderLabelColor;
            this.ultraTabControlMAIN.Tabs["PLAN"].Selected = true;

            BindPlanGrid();
        }

        /// <summary>
        /// Step 4 binds the results grid before selecting its tab, which is the reverse of steps 2
        /// and 3.
        /// </summary>
        private void ultraGroupBoxHeaderResults_Click(object sender, EventArgs e)
        {
            Save();
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderResults.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            lblNumber4.ForeColor = _selectedHeaderLabelColor;
            lblHeaderResults_Title.ForeColor = _selectedHeaderLabelColor;
            BindResultsGrid();

            this.ultraTabControlMAIN.Tabs["RESULTS"].Selected = true;
        }

        private void neoUltraGridGaps_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {

        }

        /// <summary>
        /// `_loadingData` blocks re-entrance: setting `SelectedIndex = 1` inside raises this event
        /// again, and that nested call returns at once. Any non-zero choice loads the competences
        /// used in profiles, switches to the all-competences tab and forces the combo to index 1.
        /// For example, picking index 2 loads the data and ends with index 1 selected.
        /// </summary>
        private void cmbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loadingData)
            {
                _loadingData = true;
                if (cmbView.SelectedIndex != 0)
                {
                    InitializeCompsUsedInProfiles();
                    this.ultraTabControlMAIN.SelectedTab = this.ultraTabControlMAIN.Tabs["ALLCOMPETENCES"];
                    cmbView.SelectedIndex = 1;
                }
                _loadingData = false;
            }
        }
        #endregion

    }

}
