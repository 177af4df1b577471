/*
 * Turns per-competence gap totals from _totalTable into a grid table with derived percentages,
 * copies that table into a bubble table, and feeds the first rows of the bubble table or of
 * _filteredTable to a bubble chart and a bar chart, labelling each bubble with its competence
 * name. The grid table is sorted by activity and bound to neoUltraGridGaps, whose layout
 * FormatList sets up. Double-clicking a grid row opens a competence form as an MDI tab next to
 * this one, or re-activates it if it is already open. The bubble table is built by reading
 * _gridTable, so the grid table has to be filled first for the charts to get data. An empty source
 * produces a single blank row, so the charts always have something to bind to.
 */
using Infragistics.Shared;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Styles.PostProcessing;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.classes.tree;
using Neo.forms.orh.competence;
using ZalnoTra;
using NeoUtils;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.application.charts
{
    /// <summary>
    /// Form that contains a bubble chart, a bar chart and a grid relating competences and the gaps of employees.
    /// </summary>
    public partial class CompetenceFilteredChartForm : Form
    {
        /// <summary>
        /// Creates the Bubble chart DataTable.
        /// </summary>
        private void InitializeBubbleDataTable()
        {
            // Declared outside the branches because both the copy loop and the empty case build
            // rows with it.
            DataRow newRow;

            // Copies only the six columns the bubble chart and its callouts use. Rows keep
            // _gridTable's order, which is the ActivityName order if the grid table was already
            // sorted.
            if (_gridTable.Rows.Count > 0)
            {
                foreach (DataRow row in _gridTable.Rows)
                {
                    newRow = _bubbleTable.NewRow();
                    newRow["Competence"] = row["Competence"];
                    newRow["PeopleWhoRequireComp"] = row["PeopleWhoRequireComp"];
                    newRow["PeopleGapsPercentage"] = row["PeopleGapsPercentage"];
                    newRow["GapsPercentageRelatingToTotal"] = row["GapsPercentageRelatingToTotal"];
                    newRow["CompetenceID"] = row["CompetenceID"];
                    newRow["NumGaps"] = row["NumGaps"];
                    _bubbleTable.Rows.Add(newRow);
                }
            }
            else
            {
                // With no data, one all-empty row is added instead. Later code skips it because
                // its Competence and CompetenceID values are empty strings when converted.
                newRow = _bubbleTable.NewRow();
                _bubbleTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Builds one grid row per _totalTable row, copying its counts and adding two rounded
        /// percentages. It also raises _maxNumPersons to the largest PeopleWhoRequireComp value
        /// seen. Afterwards _gridTable is replaced by a sorted copy.
        /// </summary>
        private void InitializeGridDataTable()
        {
            DataRow newDataRow;
            if (_totalTable.Rows.Count > 0)
            {
                double peopleWhoRequireCompU, personLevelsU, requiredLevelsU, peopleWithGap;
                decimal aux, auxPercentage;
                foreach (DataRow row in _totalTable.Rows)
                {
                    newDataRow = _gridTable.NewRow();
                    newDataRow["SectorName"] = row["SectorName"];
                    newDataRow["ActivityName"] = row["ActivityName"];
                    newDataRow["Competence"] = row["ComName"];
                    newDataRow["NumGaps"] = row["NumGaps"];
                    newDataRow["TotalLevelsOwned"] = row["TotalLevelsOwned"];
                    newDataRow["TotalLevelsRequired"] = row["TotalLevelsRequired"];

                    newDataRow["PeopleWhoRequireComp"] = row["PeopleWhoRequireComp"];
                    peopleWhoRequireCompU = Convert.ToDouble(row["PeopleWhoRequireComp"]);
                    personLevelsU = Convert.ToDouble(row["TotalLevelsOwned"]);
                    requiredLevelsU = Convert.ToDouble(row["TotalLevelsRequired"]);

                    // _maxNumPersons only ever grows here, so it holds the maximum over all rows
                    // plus any value it already had. Convert.ToInt32 rounds a fractional count to
                    // the nearest integer.
                    if (peopleWhoRequireCompU > _maxNumPersons)
                    {
                        _maxNumPersons = Convert.ToInt32(peopleWhoRequireCompU);
                    }

                    newDataRow["PeopleWithGap"] = row["PeopleWithGap"];
                    // Share of people who need the competence and have a gap. For example, 3
                    // people with a gap out of 8 who need it gives 3 / 8 * 100 = 37.5. The zero
                    // guard avoids a division that would give NaN or infinity, which
                    // Convert.ToDecimal rejects with an exception.
                    if (peopleWhoRequireCompU > 0)
                    {
                        peopleWithGap = Convert.ToDouble(row["PeopleWithGap"]) / (peopleWhoRequireCompU) * 100.0f;
                    }
                    else
                    {
                        peopleWithGap = 0;
                    }
                    aux = Convert.ToDecimal(peopleWithGap);
                    // Rounded to two decimals after converting to decimal, so 33.333… is stored as
                    // 33.33.
                    aux = Math.Round(aux, 2);
                    newDataRow["PeopleGapsPercentage"] = aux;

                    // Share of required levels that are not owned. For example, 6 owned of 8
                    // required gives (1 - 6/8) * 100 = 25. It goes negative when owned levels
                    // exceed required ones, and it is 0 when nothing is required.
                    if (requiredLevelsU != 0)
                    {
                        auxPercentage = Convert.ToDecimal(((1 - (personLevelsU) / (requiredLevelsU)) * 100.0f));
                    }
                    else
                    {
                        auxPercentage = 0;
                    }
                    auxPercentage = Math.Round(auxPercentage, 2);
                    newDataRow["GapsPercentageRelatingToTotal"] = auxPercentage;

                    newDataRow["PeopleWithMediumGaps"] = row["PeopleWithMediumGaps"];
                    newDataRow["PeopleWithAdvancedGaps"] = row["PeopleWithAdvancedGaps"];
                    newDataRow["PeopleWithExpertGaps"] = row["PeopleWithExpertGaps"];
                    // The source column is CompID, but the grid uses CompetenceID. That is the
                    // name that findCompetenceInTable, the charts and the double-click handler
                    // read.
                    newDataRow["CompetenceID"] = row["CompID"];

                    _gridTable.Rows.Add(newDataRow);
                }
            }
            // DefaultView.ToTable returns a new DataTable in ActivityName order, and that new
            // table replaces the field. Anything that kept a reference to the old table still sees
            // the unsorted rows.
            _gridTable.DefaultView.Sort = "ActivityName ASC";
            _gridTable = _gridTable.DefaultView.ToTable();
        }

        /// <summary>
        /// Binds the sorted grid table, applies the layout, and tells the user when there are no
        /// rows. Setting AutoResizeColumns to false lets the explicit widths in FormatList stay as
        /// set.
        /// </summary>
        private void InitializeGapsGrid()
        {
            neoUltraGridGaps.DataSource = _gridTable;
            neoUltraGridGaps.AutoResizeColumns = false;
            FormatList();

            if (_gridTable.Rows.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, CompetenceFilteredChartForm_str_strTrainingNotRequired);
            }
        }

        /// <summary>
        /// Sets up the single band of neoUltraGridGaps: fixed headers, read-only columns, hidden
        /// columns, column-chooser entries, a descending NumGaps sort, and two image button
        /// columns. Column lookups by name throw for a missing key. Only ActivityName and
        /// Competence are checked with Exists first; the other names are expected to exist in the
        /// bound table.
        /// </summary>
        private void FormatList()
        {
            // Fixing the ActivityName and Competence headers keeps those columns in view when the
            // grid scrolls sideways.
            if (neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns.Exists("ActivityName"))
            {
                neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].Header.Fixed = true;
                neoUltraGridGaps.Grid.DisplayLayout.UseFixedHeaders = true;

            }
            if (neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns.Exists("Competence"))
            {
                neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Competence"].Header.Fixed = true;
                neoUltraGridGaps.Grid.DisplayLayout.UseFixedHeaders = true;
            }

            neoUltraGridGaps.ResetMultilineColumns();

            neoUltraGridGaps.ResetGroupByColumns();
            neoUltraGridGaps.SetGroupByColumns(new string[] { "ActivityName", "SectorName" }, true);

            neoUltraGridGaps.ResetFilteredColumns();
            neoUltraGridGaps.SetFilteredColumns(new string[] { "ActivityName" }, true);
            neoUltraGridGaps.Grid.DisplayLayout.ClearGroupByColumns();
            //Mostrar columns
            neoUltraGridGaps.SetColumnsActivation(new string[] { "SectorName", "ActivityName", "Competence", "NumGaps", "TotalLevelsOwned", "TotalLevelsRequired", "PeopleWhoRequireComp", "PeopleWithGap", "PeopleGapsPercentage", "GapsPercentageRelatingToTotal", "PeopleWithMediumGaps", "PeopleWithAdvancedGaps", "PeopleWithExpertGaps", "Details" }, Activation.NoEdit, true);
            //Amagar columns
            neoUltraGridGaps.SetHiddenColumns(new string[] { "CompetenceID", "SectorName", "NumGaps", "TotalLevelsOwned", "TotalLevelsRequired", "PeopleGapsPercentage", "GapsPercentageRelatingToTotal", "DevelopmentPlan" }, true);

            neoUltraGridGaps.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            neoUltraGridGaps.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;
            neoUltraGridGaps.GroupByBoxHidden = false;
            // The Exists check stops a second NumGaps entry from being added to SortedColumns when
            // the layout is applied again. The true argument sorts in descending order, so the
            // competences with the most gaps come first.
            if (!neoUltraGridGaps.Column("NumGaps").Band.SortedColumns.Exists("NumGaps"))
            {
                neoUltraGridGaps.Column("NumGaps").Band.SortedColumns.Add("NumGaps", true);
            }
            neoUltraGridGaps.ResetChooseSelectorColumnsHiddenColumns();
            neoUltraGridGaps.SetChooseSelectorColumnsVisibility(new string[] { "SectorName", "ActivityName", "Competence", "NumGaps", "TotalLevelsOwned", "TotalLevelsRequired", "PeopleWhoRequireComp", "PeopleWithGap", "PeopleGapsPercentage", "GapsPercentageRelatingToTotal", "PeopleWithMediumGaps", "PeopleWithAdvancedGaps", "PeopleWithExpertGaps" }, false);
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithMediumGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithAdvancedGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleWithExpertGaps"].Header.ToolTipText = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip;

            // Details and DevelopmentPlan are never filled by InitializeGridDataTable. They only
            // act as image buttons, so they have to exist in the bound table's schema.
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Style = ColumnStyle.Button;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].ButtonDisplayStyle = ButtonDisplayStyle.Always;

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.Image = _detailsImage;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor2 = Color.White;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor = Color.White;

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Style = ColumnStyle.Button;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.Image = Neo.Properties.Resources._16_AWARD;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.BackColor2 = Color.White;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].CellButtonAppearance.BackColor = Color.White;

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].ColHeaderLines = 2;
            // The button columns and the ID column are left out of the column chooser, so users
            // cannot toggle them.
            neoUltraGridGaps.SetChooseSelectorColumnsVisibility(new string[] { "CompetenceID", "Details", "DevelopmentPlan" }, true);

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].MergedCellStyle = MergedCellStyle.Never;
            // The auto-size measures only the visible rows. The explicit widths set below come
            // after it and override it for those columns.
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["Details"].Width = 80;
            neoUltraGridGaps.Column("Details").MinWidth = 90;
            neoUltraGridGaps.Column("Details").MaxWidth = 90;

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["DevelopmentPlan"].Width = 45;
            neoUltraGridGaps.Column("DevelopmentPlan").MinWidth = 90;
            neoUltraGridGaps.Column("DevelopmentPlan").MaxWidth = 90;

            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["SectorName"].Width = 85;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["NumGaps"].Width = 120;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["TotalLevelsOwned"].Width = 160;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["TotalLevelsRequired"].Width = 160;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["PeopleGapsPercentage"].Width = 150;
            neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns["GapsPercentageRelatingToTotal"].Width = 160;
            neoUltraGridGaps.Grid.EndUpdate();
        }


        #region newdata
        /// <summary>
        /// Rebuilds both chart tables from either _filteredTable or _bubbleTable and rebinds the
        /// charts. It then recreates the competence-name callouts on the bubble chart. _isFiltered
        /// records which source was used.
        /// </summary>
        private void showNewGroupOfItems(bool filtered)
        {
            // Both chart tables are cleared first, so every call replaces the previous selection
            // instead of adding to it.
            _showedTable.Clear();
            _showedBarTable.Clear();

            _isFiltered = filtered;
            DataRow newRow, newBarRow;

            #region filtered
            if (filtered == true)
            {
                // _numElementsToShow is capped to the rows that are available and written back to
                // the numeric editor. For example, asking for 20 items with 12 rows sets both to
                // 12. Later calls keep the lower value until the editor changes it.
                if (_filteredTable.Rows.Count < _numElementsToShow)
                {
                    //There are not as many items in the new generatedtable, so the _numElementsToShow changes.
                    _numElementsToShow = _filteredTable.Rows.Count;

                    ultraNumericEditorNumItems.Value = _numElementsToShow;
                }
                if (_numElementsToShow > 0)
                {
                    // Takes the first _numElementsToShow rows in the source table's own order.
                    // Each row goes to the bubble table under fixed column names and to the bar
                    // table under the localized series column names, so they show as bar series
                    // labels.
                    for (int i = 0; i < _numElementsToShow; i++)
                    {
                        newRow = _showedTable.NewRow();
                        newRow["Competence"] = _filteredTable.Rows[i]["Competence"];

                        newRow["PeopleWhoRequireComp"] = _filteredTable.Rows[i]["PeopleWhoRequireComp"];
                        newRow["PeopleGapsPercentage"] = _filteredTable.Rows[i]["PeopleGapsPercentage"];
                        newRow["GapsPercentageRelatingToTotal"] = _filteredTable.Rows[i]["GapsPercentageRelatingToTotal"];
                        newRow["CompetenceID"] = _filteredTable.Rows[i]["CompetenceID"];
                        newRow["NumGaps"] = _filteredTable.Rows[i]["NumGaps"];
                        _showedTable.Rows.Add(newRow);

                        newBarRow = _showedBarTable.NewRow();
                        newBarRow["Competence"] = _filteredTable.Rows[i]["Competence"];


                        newBarRow[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _filteredTable.Rows[i]["PeopleWhoRequireComp"];
                        newBarRow[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _filteredTable.Rows[i]["NumGaps"];

                        newBarRow["CompetenceID"] = _filteredTable.Rows[i]["CompetenceID"];
                        _showedBarTable.Rows.Add(newBarRow);
                    }
                }
                else
                {
                    //There are no items to show
                    newRow = _showedTable.NewRow();
                    _showedTable.Rows.Add(newRow);
                    newBarRow = _showedBarTable.NewRow();
                    _showedBarTable.Rows.Add(newBarRow);
                }
            }
            #endregion
            #region not filtered
            else
            {
                // Same capping rule as the filtered branch, applied to the bubble table. If the
                // bubble table holds only its blank placeholder row, one blank row is copied.
                if (_bubbleTable.Rows.Count < _numElementsToShow)
                {
                    //There are not as many items in the new generatedtable, so the _numElementsToShow changes.
                    _numElementsToShow = _bubbleTable.Rows.Count;

                    ultraNumericEditorNumItems.Value = _numElementsToShow;
                }
                if (_numElementsToShow > 0)
                {
                    for (int i = 0; i < _numElementsToShow; i++)
                    {
                        newRow = _showedTable.NewRow();
                        newRow["Competence"] = _bubbleTable.Rows[i]["Competence"];

                        newRow["PeopleWhoRequireComp"] = _bubbleTable.Rows[i]["PeopleWhoRequireComp"];
                        newRow["PeopleGapsPercentage"] = _bubbleTable.Rows[i]["PeopleGapsPercentage"];
                        newRow["GapsPercentageRelatingToTotal"] = _bubbleTable.Rows[i]["GapsPercentageRelatingToTotal"];
                        newRow["CompetenceID"] = _bubbleTable.Rows[i]["CompetenceID"];
                        newRow["NumGaps"] = _bubbleTable.Rows[i]["NumGaps"];
                        _showedTable.Rows.Add(newRow);

                        newBarRow = _showedBarTable.NewRow();
                        newBarRow["Competence"] = _bubbleTable.Rows[i]["Competence"];


                        newBarRow[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _bubbleTable.Rows[i]["PeopleWhoRequireComp"];
                        newBarRow[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _bubbleTable.Rows[i]["NumGaps"];

                        newBarRow["CompetenceID"] = _bubbleTable.Rows[i]["CompetenceID"];
                        _showedBarTable.Rows.Add(newBarRow);
                    }
                }
                else
                {
                    //There are no items to show
                    newRow = _showedTable.NewRow();
                    _showedTable.Rows.Add(newRow);
                    newBarRow = _showedBarTable.NewRow();
                    _showedBarTable.Rows.Add(newBarRow);
                }
            }

            #endregion

            _showedBarTable.Columns[CompetenceFilteredChartForm_barChart_PeopleColumnName].ColumnName = CompetenceFilteredChartForm_barChart_PeopleColumnName;
            _showedBarTable.Columns[CompetenceFilteredChartForm_barChart_NumGapsColumnName].ColumnName = CompetenceFilteredChartForm_barChart_NumGapsColumnName;

            // The bubble chart binds every column of _showedTable. The bar chart excludes
            // CompetenceID before binding, so only the two count series are drawn.
            gapBubbleChart.DataSource = _showedTable;
            gapBubbleChart.Data.DataBind();

            gapBarChart.DataSource = _showedBarTable;
            gapBarChart.Data.IncludeColumn("CompetenceID", false);//HIDE competence ID column in chart
            gapBarChart.Data.DataBind();

            // Old labels and callouts are removed first. Otherwise they would pile up across calls
            // and point at bubbles that are no longer shown.
            gapBubbleChart.BubbleChart.ChartText.Clear();
            gapBubbleChart.Annotations.Annotations.Clear();

            //With this approach we can put the name of the competence on top of each bubble
            int i2 = 0;
            // i2 counts only rows with a competence name. A ChartText entry's Row therefore
            // matches that row's position among the named rows.
            if (_showedTable != null)
            {
                foreach (DataRow row in _showedTable.Rows)
                {

                    if (!String.IsNullOrEmpty(row["Competence"].ToString()))
                    {
                        Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance a = new Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance();
                        a.Visible = true;
                        a.ItemFormatString = row["Competence"].ToString();
                        a.Row = i2;
                        a.Column = 0;
                        gapBubbleChart.BubbleChart.ChartText.Add(a);
                        a.Visible = false;

                        // A callout is added only when both coordinates are present. Its anchor is
                        // the bubble's data position: X is PeopleWhoRequireComp and Y is
                        // PeopleGapsPercentage, both in axis coordinates.
                        if (!String.IsNullOrEmpty(row["PeopleWhoRequireComp"].ToString()) && !String.IsNullOrEmpty(row["PeopleGapsPercentage"].ToString()))
                        {
                            CalloutAnnotation a2 = new CalloutAnnotation();
                            a2.Visible = true;
                            //Set callout to be positioned using Axes coordinates
                            a2.Location.Type = LocationType.AxisCoordinate;


                            // ValueX parses the value as an Int32, so it works only for
                            // whole-number people counts. A fractional string makes
                            // Convert.ToInt32 throw.
                            a2.Location.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString());
                            a2.Location.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString());

                            //Enable the setting of location coordinates
                            a2.OffsetMode = LocationOffsetMode.Dimensional;

                            //Position the callout text using Axes coordinates
                            a2.Offset.Type = LocationType.AxisCoordinate;

                            // The label text sits half an axis unit right of the bubble and four
                            // percentage points above it. For a bubble at (5, 40) that puts the
                            // text at (5.5, 44).
                            a2.Offset.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString()) + 0.5;
                            a2.Offset.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString()) + 4;

                            a2.Text = row["Competence"].ToString();

                            //Add the callout annotation to the chart
                            gapBubbleChart.Annotations.Add(a2);
                            gapBubbleChart.Annotations.Visible = true;
                        }
                        i2++;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the bubble table for the row of the given competence.
        /// </summary>
        /// <param name="compID"></param>
        /// <returns>The matching row, or null if there is none.</returns>
        private DataRow findCompetenceInTable(int compID)
        {
            // Does a linear scan of _bubbleTable and returns the first row whose CompetenceID
            // matches. It looks in _bubbleTable even when the charts show filtered data.
            DataRow returnedDataRow = null;
            foreach (DataRow row in _bubbleTable.Rows)
            {
                // Skips rows whose CompetenceID is empty, such as the blank placeholder row,
                // because Convert.ToInt32 would throw on DBNull.
                if (!String.IsNullOrEmpty(row["CompetenceID"].ToString()))
                {
                    if (Convert.ToInt32(row["CompetenceID"]) == compID)
                    {
                        returnedDataRow = row;
                        break;
                    }
                }
            }
            return returnedDataRow;
        }

        #endregion

        #region competences
        /// <summary>
        /// Adds the generated competence hierarchy as a root node of neoUltraTree1 and makes it
        /// bold. RootNodes[0] is the node just added only when the tree had no roots before.
        /// </summary>
        private void InitializeCompetencesTree()
        {
            NeoTreeGenerator tree = new NeoTreeGenerator();
            UltraTreeNode generatedFirstNode;
            tree.GenerateCompetencesTree(out generatedFirstNode, NodeStyle.Standard, 3);

            neoUltraTree1.RootNodes.Add(generatedFirstNode);
            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
        }

        /// <summary>
        /// method that checks the child nodes of the given node
        /// </summary>
        /// <param name="node"></param>
        private void checkChildNodes(UltraTreeNode node)
        {
            // Only direct children are checked and highlighted in yellow; grandchildren are left
            // unchanged.
            foreach (UltraTreeNode nd in node.Nodes)
            {
                nd.Override.NodeAppearance.BackColor = Color.Yellow;
                nd.CheckedState = CheckState.Checked;
            }
        }

        /// <summary>
        /// method that unchecks the child nodes of the given node
        /// </summary>
        /// <param name="node"></param>
        private void uncheckChildNodes(UltraTreeNode node)
        {
            // Reverses checkChildNodes for direct children only: it unchecks them and resets their
            // background to transparent.
            foreach (UltraTreeNode nd in node.Nodes)
            {
                nd.Override.NodeAppearance.BackColor = Color.Transparent;
                nd.CheckedState = CheckState.Unchecked;
            }
        }
        #endregion

        /// <summary>
        /// Loads the competence inside an NHSession scope that ends right after Load. It then
        /// activates an existing form for that competence, or opens a new one, as an MDI tab to the
        /// right of this form's tab. Nothing happens if Load returns null.
        /// </summary>
        private void showCompetenceCard(int compID)
        {
            Orh_Com_Competence competence = null;
            using (new NHSession())
            {
                competence = new Orh_Com_CompetenceDao().Load(compID);
            }

            // This is a direct cast, so it throws if this form's MDI parent is not an MDIMain.
            MDIMain mdiMain = (MDIMain)this.ParentForm;
            if (competence != null)
            {
                bool isOpened = false;
                // The tag ties a window to one competence ID. It is the only way an already open
                // form is recognised, so a second tab for the same competence is not created.
                String tag = "CompetenceForm-" + competence.ID;

                //Activate an opened window
                foreach (Form activatedForm in this.ParentForm.MdiChildren)
                {
                    if (activatedForm.Tag.ToString() == tag)
                    {
                        MdiTab mdiTab = mdiMain.ultraTabbedMdiManager1.TabFromForm(activatedForm);
                        // An existing tab is moved next to this form's tab before it is activated,
                        // so it shows up beside the chart that was clicked.
                        mdiTab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                        
                        activatedForm.Activate();
                        isOpened = true;
                        break;
                    }
                }

                if (!isOpened)//We open a new one only if it is not already opened
                {

                    // When the MDI parent reports its tab limit has been reached, the method
                    // returns without opening anything.
                    if (mdiMain.MaxTabsOpenedReached())
                    {
                        return;
                    }

                    CompetenceForm competenceForm = new CompetenceForm(competence,false);
                    competenceForm.Text = competence.Name;
                    competenceForm.MdiParent = this.ParentForm;
                    competenceForm.WindowState = FormWindowState.Maximized;
                    // The tag is set before Show, so the next call for the same competence finds
                    // this window in MdiChildren.
                    competenceForm.Tag = tag;
                    competenceForm.Show();

                    MdiTab mdiTabDatabooks = mdiMain.ultraTabbedMdiManager1.TabFromForm(competenceForm);
                    mdiTabDatabooks.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                }
            }
        }

        /// <summary>
        /// Opens the competence form for the double-clicked row. The value comes from the hidden
        /// CompetenceID cell, and an ID of 0 is ignored.
        /// </summary>
        private void neoUltraGridGaps_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (e.Row != null && e.Row.Cells["CompetenceID"] != null)
            {
                // A row whose CompetenceID cell holds DBNull makes Convert.ToInt32 throw here; the
                // null check above only catches a missing cell.
                int compID = Convert.ToInt32(e.Row.Cells["CompetenceID"].Value);
                if (compID != 0)
                {
                    showCompetenceCard(compID);
                }
            }
        }



        /// <summary>
        /// Disposes the designer component container only on explicit disposal, not during
        /// finalization, and then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
