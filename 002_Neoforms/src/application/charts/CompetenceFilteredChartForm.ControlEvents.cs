/*
 * Event handlers and setup for a form that shows competence gap data as a bubble chart, a bar
 * chart and a grid, with a tree of checkable nodes for choosing which competences appear.
 * InitializeDataTables loads the data, drops rows whose ComStatus is not "A", and builds the grid,
 * bubble, filtered, shown and bar tables; the two charts bind to the shown tables. The filter
 * button copies the rows that findCompetenceInTable returns into _filteredTable, sorted by
 * GapsPercentageRelatingToTotal descending. The numeric editor grows or shrinks the shown tables
 * one row at a time, taking rows from whichever source _isFiltered selects. Grid cell buttons and
 * chart double-clicks open a competence card or a development plan tab, and the toolbar switches
 * tabs, exports and reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.Win.UltraWinTree;
using NeoUtils;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm : Form
    {
        /// <summary>
        /// Keeps _showedTable and _showedBarTable in step with the editor's value, then rebinds
        /// both charts and rebuilds the bubble labels. Each call moves _numElementsToShow by at
        /// most one. For example, a jump from 5 to 8 appends only the source row at index 5.
        /// </summary>
        private void ultraNumericEditorNumItems_ValueChanged(object sender, EventArgs e)
        {
            // Work happens only when _changingValue is true. When the flag is false, the call only
            // sets it back to true and changes nothing else.
            if (_changingValue)
            {
                // Row count of the active source table. The upper bound is checked only when the
                // editor's value is above the current count.
                int numElementsInTable;
                // Growing: _numElementsToShow doubles as the index of the next source row to
                // append, because rows are taken from the top of the source in order.
                if (Convert.ToInt32(ultraNumericEditorNumItems.Value) > _numElementsToShow)
                {
                    if (_isFiltered)
                        numElementsInTable = _filteredTable.Rows.Count;
                    else
                        numElementsInTable=_bubbleTable.Rows.Count;

                    // Example: with 6 source rows and 5 shown, row 5 is appended. With 6 of 6
                    // shown, the else branch clamps the editor instead.
                    if (_numElementsToShow < numElementsInTable)
                    {
                        // A bubble row and a bar row are built together, so both shown tables keep
                        // the same count and order. The shrink branch depends on that.
                        DataRow r = _showedTable.NewRow();
                        DataRow rBar = _showedBarTable.NewRow();
                        // _isFiltered picks the source: the sorted filter result after a
                        // successful filter, otherwise the full bubble table.
                        if (_isFiltered)
                        {
                            r["Competence"] = _filteredTable.Rows[_numElementsToShow]["Competence"];
                            r["PeopleWhoRequireComp"] = _filteredTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            r["PeopleGapsPercentage"] = _filteredTable.Rows[_numElementsToShow]["PeopleGapsPercentage"];
                            r["GapsPercentageRelatingToTotal"] = _filteredTable.Rows[_numElementsToShow]["GapsPercentageRelatingToTotal"];
                            r["CompetenceID"] = _filteredTable.Rows[_numElementsToShow]["CompetenceID"];
                            r["NumGaps"] = _filteredTable.Rows[_numElementsToShow]["NumGaps"];
                            rBar["Competence"]= _filteredTable.Rows[_numElementsToShow]["Competence"];
                            // The bar table's people and gaps columns are renamed in
                            // InitializeDataTables, so they are addressed by those renamed
                            // column-name values here.
                            rBar[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _filteredTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            rBar[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _filteredTable.Rows[_numElementsToShow]["NumGaps"];
                            rBar["CompetenceID"] = _filteredTable.Rows[_numElementsToShow]["CompetenceID"];
                        }
                        else
                        {
                            r["Competence"] = _bubbleTable.Rows[_numElementsToShow]["Competence"];
                            r["PeopleWhoRequireComp"] = _bubbleTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            r["PeopleGapsPercentage"] = _bubbleTable.Rows[_numElementsToShow]["PeopleGapsPercentage"];
                            r["GapsPercentageRelatingToTotal"] = _bubbleTable.Rows[_numElementsToShow]["GapsPercentageRelatingToTotal"];
                            r["CompetenceID"] = _bubbleTable.Rows[_numElementsToShow]["CompetenceID"];
                            r["NumGaps"] = _bubbleTable.Rows[_numElementsToShow]["NumGaps"];
                            rBar["Competence"] = _bubbleTable.Rows[_numElementsToShow]["Competence"];
                            rBar[CompetenceFilteredChartForm_barChart_PeopleColumnName] = _bubbleTable.Rows[_numElementsToShow]["PeopleWhoRequireComp"];
                            rBar[CompetenceFilteredChartForm_barChart_NumGapsColumnName] = _bubbleTable.Rows[_numElementsToShow]["NumGaps"];
                            rBar["CompetenceID"] = _bubbleTable.Rows[_numElementsToShow]["CompetenceID"];
                        }
                        _showedTable.Rows.Add(r);
                        _showedBarTable.Rows.Add(rBar);
                        _numElementsToShow++;
                    }
                    else
                    {
                        // No source rows are left to add, so the editor is set back to the source
                        // row count and the user is told.
                        ultraNumericEditorNumItems.Value = numElementsInTable;
                        NeoMessage.Show(4, Program.AppName, "", CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }
                }
                else if (Convert.ToInt32(ultraNumericEditorNumItems.Value) < _numElementsToShow)
                {
                    // Shrinking always drops the last row. The same index is valid in both tables
                    // only because rows are added to them in pairs.
                    int indexToRemove = _showedTable.Rows.Count - 1;
                    _showedTable.Rows.RemoveAt(indexToRemove);
                    _showedBarTable.Rows.RemoveAt(indexToRemove);
                    _numElementsToShow--;
                }
                    
                // Both charts are rebound after every change so they reflect the edited shown
                // tables.
                gapBubbleChart.DataSource = _showedTable;
                gapBubbleChart.Data.DataBind();

                gapBarChart.DataSource = _showedBarTable;
                // CompetenceID stays in the bar table so the row can be identified, but it is
                // excluded from what the bar chart plots.
                gapBarChart.Data.IncludeColumn("CompetenceID", false);
                gapBarChart.Data.DataBind();

                #region labels
                // Old labels and callouts are cleared first. Without this, every value change
                // would stack a new set on top of the previous one.
                gapBubbleChart.BubbleChart.ChartText.Clear();
                gapBubbleChart.Annotations.Annotations.Clear();

                // index follows the position in _showedTable, which is the row number the chart
                // text is attached to.
                int index = 0;
                foreach (DataRow row in _showedTable.Rows)
                {
                    // Rows whose CompetenceID is empty get no label or callout, but index still
                    // advances so later labels stay on their own rows.
                    if (row["CompetenceID"].ToString() != "")
                    {
                        ChartTextAppearance chartTextApp = new ChartTextAppearance();
                        chartTextApp.Visible = true;
                        chartTextApp.ItemFormatString = row["Competence"].ToString();
                        chartTextApp.Row = index;
                        chartTextApp.Column = 0;
                        gapBubbleChart.BubbleChart.ChartText.Add(chartTextApp);
                        chartTextApp.Visible = false;

                        // Each callout is anchored at the bubble's data point and offset in axis
                        // units. Example: a row with 12 people and 40 percent is anchored at (12,
                        // 40) with its offset at (12.5, 44).
                        CalloutAnnotation cA = new CalloutAnnotation();
                        cA.Visible = true;
                        cA.Location.Type = LocationType.XAxis_YAxis;
                        cA.Location.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString());
                        cA.Location.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString());
                        cA.OffsetMode = LocationOffsetMode.Ordinal_Measure;
                        cA.Offset.Type = LocationType.XAxis_YAxis;
                        cA.Offset.ValueX = Convert.ToInt32(row["PeopleWhoRequireComp"].ToString()) + 0.5;
                        cA.Offset.ValueY = Convert.ToDouble(row["PeopleGapsPercentage"].ToString()) + 4;
                        cA.Text = row["Competence"].ToString();

                        gapBubbleChart.Annotations.Add(cA);
                        gapBubbleChart.Annotations.Visible = true;
                    }                
                    index++;
                }
                #endregion labels
            }
            else
                _changingValue = true;
        }
              
        /// <summary>
        /// A click on the editor moves focus to the label, so the editor does not keep focus after
        /// being clicked.
        /// </summary>
        private void ultraNumericEditorNumItems_MouseClick(object sender, MouseEventArgs e)
        {
            lblNumItems.Focus();
        }

        /// <summary>
        /// Builds the filtered view from the checked tree nodes. It looks at two levels under the
        /// first root node and collects competence nodes through selectChildNodes.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // _isFiltered is set before anything else and stays true even when the filter finds
            // nothing.
            _isFiltered = true;

            // Each click starts from empty, so earlier filter results never carry over.
            _filteredTable.Clear();
            _listOfNodes = new List<UltraTreeNode>();

            foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
            {
                // Checking a first-level node makes selectChildNodes check its "-AA" children. The
                // inner loop below then sees those children as checked and collects their
                // competences too.
                if (node.CheckedState == CheckState.Checked)
                    selectChildNodes(node);
                foreach (UltraTreeNode node2 in node.Nodes)
                {
                    if (node2.CheckedState == CheckState.Checked)
                        selectChildNodes(node2);
                }
            }

            // A competence reachable through two checked parents is collected once per parent and
            // ends up as two filtered rows.
            if (_listOfNodes.Count > 0)
            {
                foreach (UltraTreeNode node in _listOfNodes)
                {
                    // The competence id is the part of the node's Tag before the first '-'. For
                    // example, "17-C" gives 17.
                    int cId = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);

                    // Nodes whose id has no matching row are skipped without a message.
                    DataRow rFound = findCompetenceInTable(cId);
                        
                    if (rFound != null)
                    {
                        DataRow r = _filteredTable.NewRow();
                        r["Competence"] = rFound["Competence"];
                        r["PeopleWhoRequireComp"] = rFound["PeopleWhoRequireComp"];
                        r["PeopleGapsPercentage"] = rFound["PeopleGapsPercentage"];
                        r["GapsPercentageRelatingToTotal"] = rFound["GapsPercentageRelatingToTotal"];
                        r["CompetenceID"] = rFound["CompetenceID"];
                        r["NumGaps"] = rFound["NumGaps"];
                        _filteredTable.Rows.Add(r);
                    }
                }

                if (_filteredTable.Rows.Count > 0) //Por si ninguno de los Puestos seleccionados no podía desarrollaba ninguna competencia
                {
                    // The descending sort puts the largest GapsPercentageRelatingToTotal first, so
                    // the top N shown rows are the biggest gaps.
                    _filteredTable.DefaultView.Sort = "GapsPercentageRelatingToTotal DESC";
                    _filteredTable = _filteredTable.DefaultView.ToTable(); //Para que se guarde la nueva modif. obtenida del DefaultView.Sort

                    // The shown count is clamped to what the filter produced. Example: 5 shown and
                    // 3 filtered rows gives 3, and the editor is set to match.
                    if (_filteredTable.Rows.Count < _numElementsToShow)
                    {
                        _numElementsToShow = _filteredTable.Rows.Count;
                        ultraNumericEditorNumItems.Value = _numElementsToShow;
                    }

                    // true is passed only here, after a non-empty filtered table has been built.
                    // Every other call in this file passes false.
                    showNewGroupOfItems(true);                    
                }
                else
                {
                    NeoMessage.Show(4, Program.AppName, "", CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                    // Nothing matched, so the checked first- and second-level nodes and their
                    // "-AA" children are unchecked and their highlight is cleared.
                    foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
                    {
                        if (node.CheckedState == CheckState.Checked)
                        {
                            node.CheckedState = CheckState.Unchecked;
                            node.Override.NodeAppearance.BackColor = Color.Transparent;
                            unselectChildNodes(node);
                        }

                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            if (node2.CheckedState == CheckState.Checked)
                            {
                                node2.CheckedState = CheckState.Unchecked;
                                node2.Override.NodeAppearance.BackColor = Color.Transparent;
                                unselectChildNodes(node2);
                            }
                        }
                    }
                    
                    showNewGroupOfItems(false);                    
                }
            }
            else
            {
                // No competence node was collected, which happens when nothing relevant is
                // checked.
                NeoMessage.Show(4, Program.AppName, "", CompetenceFilteredChartForm_btnFilter_noAreasSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                showNewGroupOfItems(false);
            }
        }

        /// <summary>
        /// Fills the two button columns of every grid row with caption and tooltip text as the row
        /// is initialized.
        /// </summary>
        private void neoUltraGridGaps_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["Details"].Value = CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText;
            e.Row.Cells["Details"].ToolTipText = CompetenceFilteredChartForm_uGrid_lblViewDetailsButton;
            e.Row.Cells["DevelopmentPlan"].ToolTipText = CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
            e.Row.Cells["DevelopmentPlan"].Value = CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
            // Commits the cell values set above to the row.
            e.Row.Update();
        }

        /// <summary>
        /// Handles the Details and DevelopmentPlan cell buttons. The wait cursor is incremented on
        /// entry and decremented at the end, so the two calls stay paired on the normal path.
        /// </summary>
        private void neoUltraGridGaps_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            Program.IncWaitCursor();
            int selectedRowIndex = e.Cell.Row.Index;

            // Leaves only the clicked row selected, so the selection matches the button that was
            // pressed.
            foreach (UltraGridRow row in neoUltraGridGaps.GetSelectedRows())
            {
                if (selectedRowIndex != row.Index)
                    row.Selected = false;
            }

            if (e.Cell.Column.Key == "Details")
            {
                int competenceId = Convert.ToInt32(e.Cell.Row.Cells["CompetenceID"].Value);
                // A CompetenceID of 0 opens no card.
                if(competenceId!=0)
                    showCompetenceCard(competenceId);
            }

            if (e.Cell.Column.Key == "DevelopmentPlan")
            {
                int competenceId = Convert.ToInt32(e.Cell.Row.Cells["CompetenceID"].Value);
                // Unlike Details, the development plan opens for any id, including 0, and with no
                // job filter.
                ShowTrainingPlan(competenceId, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter);
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Opens, or brings forward, one development plan tab per competence inside the MDI parent
        /// and places it to the right of this form's tab.
        /// </summary>
        private void ShowTrainingPlan(int compID, Neo.forms.orh.Development.DevelopmentPlanForm.filterType jobFilterType)
        {
            bool formFound = false;
            // The tag is the key used to find an existing tab. For example, compID 42 gives
            // "TrainingPlanForm-42".
            string FormTag = "TrainingPlanForm-" + compID;

            MDIMain mM2 = (MDIMain)this.ParentForm;
            foreach (Form frm in this.ParentForm.MdiChildren)
            {
                // The first child with the same tag is reused: it is activated and its tab is
                // moved next to this form's tab instead of opening a duplicate.
                if (frm.Tag.ToString() == FormTag)
                {
                    frm.Activate();
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab2 = mM2.ultraTabbedMdiManager1.TabFromForm(frm);
                    mdiTab2.Reposition(mM2.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    formFound = true;
                    break;
                }
            }
            if (!formFound)
            {
                // When MaxTabsOpenedReached is true, nothing is opened and no message is shown
                // here.
                if (!mM2.MaxTabsOpenedReached())
                {
                    Neo.forms.orh.Development.DevelopmentPlanForm frmTrainingPlanForm = new Neo.forms.orh.Development.DevelopmentPlanForm(compID,jobFilterType);
                    frmTrainingPlanForm.MdiParent = this.ParentForm;
                    frmTrainingPlanForm.WindowState = FormWindowState.Maximized;
                    // The tag is set so the lookup above finds this form the next time the same
                    // competence is requested.
                    frmTrainingPlanForm.Tag = FormTag;
                    frmTrainingPlanForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = mM2.ultraTabbedMdiManager1.TabFromForm(frmTrainingPlanForm);
                    // The tab is positioned only after Show, once the form belongs to the MDI
                    // parent.
                    mdiTab.Reposition(mM2.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                }
            }
        }

        /// <summary>
        /// e.DataRow indexes _showedTable because that table is the bubble chart's data source. An
        /// empty CompetenceID stays 0 and opens nothing.
        /// </summary>
        private void gapBubbleChart_ChartDataDoubleClicked(object sender, ChartDataEventArgs e)
        {
            DataRow row = _showedTable.Rows[e.DataRow];
            int cId = 0;
            if(row["CompetenceID"].ToString() != "")
                cId = Convert.ToInt32(row["CompetenceID"].ToString());

            if (cId != 0)
                showCompetenceCard(cId);
        }

        /// <summary>
        /// Toolbar dispatch. The grid and chart buttons toggle each other, and each view shows only
        /// its own export button.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnGrid":
                    {
                        ultraTabControlMAIN.Tabs["GRID"].Selected = true;
                        ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = false;
                        break;
                    }
                case "btnChart":
                    {
                        ultraTabControlMAIN.Tabs["CHARTS"].Selected = true;
                        ultraToolbarsManager1.Tools["btnChart"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnGrid"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnExport"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnExportImage"].SharedProps.Visible = true;
                        break;
                    }
                case "btnExport":
                case "btnExportImage":
                    {
                        // The export path depends on the main tab, not on which button was
                        // pressed, so both export keys share this case.
                        if (ultraTabControlMAIN.SelectedTab.Key == "CHARTS")
                        {
                            SaveFileDialog fileDialogAux = new SaveFileDialog();
                            fileDialogAux.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
                            fileDialogAux.FileName = "NecesidadesFormacionPlantilla";
                            if (fileDialogAux.ShowDialog() != DialogResult.OK)
                                return;

                            // FilterIndex is 1-based and follows the order of the filter string: 1
                            // PNG, 2 JPEG, 3 GIF. Any other value falls back to PNG.
                            int fileDType = fileDialogAux.FilterIndex;
                            System.Drawing.Imaging.ImageFormat iF;

                            switch (fileDType)
                            {
                                case 1:
                                    {
                                        iF = System.Drawing.Imaging.ImageFormat.Png;
                                        break;
                                    }
                                case 2:
                                    {
                                        iF = System.Drawing.Imaging.ImageFormat.Jpeg;
                                        break;
                                    }
                                case 3:
                                    {
                                        iF = System.Drawing.Imaging.ImageFormat.Gif;
                                        break;
                                    }
                                default:
                                    {
                                        iF = System.Drawing.Imaging.ImageFormat.Png;
                                        break;
                                    }
                            }

                            try
                            {
                                // Only the selected chart tab is saved. Only the bubble chart
                                // offers to open the saved file afterwards.
                                if (ultraTabControlCHARTS.SelectedTab.Key == "BUBBLE")
                                {
                                    gapBubbleChart.SaveTo(fileDialogAux.FileName, iF);

                                    if (NeoMessage.Show(2, Program.AppName,
                                        "", CompetenceFilteredChartForm_msg_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {

                                        // The file is opened only if it exists, by starting a
                                        // process with its path as the file name.
                                        if (System.IO.File.Exists(fileDialogAux.FileName))
                                        {
                                            System.Diagnostics.Process process1 = new System.Diagnostics.Process();
                                            process1.StartInfo.FileName = fileDialogAux.FileName;
                                            process1.Start();
                                        }
                                    }
                                }
                                else if (ultraTabControlCHARTS.SelectedTab.Key == "BARS")
                                    gapBarChart.SaveTo(fileDialogAux.FileName, iF);
                            }
                            catch
                            {
                                // Any exception while saving or opening ends the handler with an
                                // error message, so the success message below is not shown.
                                NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
                                return;
                            }

                            NeoMessage.ShowInfo(Program.AppName, CompetenceFilteredChartForm_msgExportToImageOK);
                        }
                        else if (ultraTabControlMAIN.SelectedTab.Key == "GRID")
                        {
                            // The grid export always proposes the same default .xls name. A
                            // failure shows an error, and no success message is shown on this
                            // path.
                            saveFileDialog1.FileName = "NecesidadesFormacionPlantilla.xls";
                            saveFileDialog1.Filter = "Xls(*.xls)|*.xls";
                            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                            {
                                try
                                {
                                    neoUltraGridGaps.ExportToExcel(saveFileDialog1.FileName);
                                }
                                catch
                                {
                                    NeoMessage.ShowError(Program.AppName, CompetenceFilteredChartForm_msgExportToImageFAIL);
                                }
                            }
                        }
                        break;
                    }
                case "btnRefresh":
                    {
                        RefreshData();
                        break;
                    }
            }         
        }

        /// <summary>
        /// Reloads everything in a fixed order: data tables, then the competence tree, then the
        /// grid, advancing the progress bar between steps.
        /// </summary>
        private void RefreshData()
        {
            Program.SetProgressBarValue(0.3);
            InitializeDataTables();
            Program.SetProgressBarValue(0.6);
            // The tree's root nodes are emptied before InitializeCompetencesTree runs.
            neoUltraTree1.RootNodes.Clear();
            Program.SetProgressBarValue(0.7);
            InitializeCompetencesTree();
            Program.SetProgressBarValue(0.9);
            InitializeGapsGrid();
            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Looks one level down only. Children tagged "-C" are collected as competences, children
        /// tagged "-AA" are checked (not collected), and other children are ignored.
        /// </summary>
        private void selectChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode node2 in node.Nodes)
            {
                if (node2.Tag.ToString().EndsWith("-C"))
                    _listOfNodes.Add(node2);
                else if (node2.Tag.ToString().EndsWith("-AA"))
                    node2.CheckedState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Clears only "-AA" children. "-C" children are left unchanged.
        /// </summary>
        private void unselectChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode node2 in node.Nodes)
            {
                if (node2.Tag.ToString().EndsWith("-AA"))
                {
                    node2.CheckedState = CheckState.Unchecked;
                    node2.Override.NodeAppearance.BackColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Builds all tables from scratch and resets the view to unfiltered with 5 items. It is
        /// called through RefreshData, so every refresh discards any filter.
        /// </summary>
        private void InitializeDataTables()
        {
            integradbaccess.DataAccess.Orh_Com_CompetenceDao compDao = new integradbaccess.DataAccess.Orh_Com_CompetenceDao();
            _totalTable = compDao.getBubbleChartGapsInfoSecondVersion();
            
            //Se eliminan los registros de las competencias cuyo estado no sea 'Activo'
            foreach (DataRow row in _totalTable.Rows)
            {
                // 'A'.ToString() is "A". Rows with any other ComStatus are marked deleted.
                if (row["ComStatus"].ToString() != 'A'.ToString())
                    row.Delete();    
            }
            // AcceptChanges removes the rows marked deleted, so later code sees only the rows that
            // remain.
            _totalTable.AcceptChanges();

            _gridTable = new DataTable();

            DataColumn c = new DataColumn("SectorName", System.Type.GetType("System.String"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME;
            _gridTable.Columns.Add(c);

            c = new DataColumn("ActivityName", System.Type.GetType("System.String"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME;
            _gridTable.Columns.Add(c);

            c = new DataColumn("Competence", System.Type.GetType("System.String"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
            _gridTable.Columns.Add(c);
            
            // Details and DevelopmentPlan are untyped columns with empty captions. The
            // InitializeRow handler fills them with button text.
            c=new DataColumn();
            c.ColumnName="Details";
            c.Caption = "";
            _gridTable.Columns.Add(c);

            c = new DataColumn();
            c.ColumnName = "DevelopmentPlan";
            c.Caption = "";
            _gridTable.Columns.Add(c);
            
            c = new DataColumn("PeopleWhoRequireComp", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP;
            _gridTable.Columns.Add(c);

            c = new DataColumn("PeopleWithGap", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP;
            _gridTable.Columns.Add(c);

            c = new DataColumn("NumGaps", System.Type.GetType("System.Double"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS;
            _gridTable.Columns.Add(c);

            c = new DataColumn("TotalLevelsOwned", System.Type.GetType("System.Double"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED;
            _gridTable.Columns.Add(c);

            c = new DataColumn("TotalLevelsRequired", System.Type.GetType("System.Double"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED;
            _gridTable.Columns.Add(c);

            c = new DataColumn("PeopleGapsPercentage", System.Type.GetType("System.Double"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE;
            _gridTable.Columns.Add(c);

            c = new DataColumn("GapsPercentageRelatingToTotal", System.Type.GetType("System.Double"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL;
            _gridTable.Columns.Add(c);

            c = new DataColumn("CompetenceID", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID;
            _gridTable.Columns.Add(c);

            c = new DataColumn("PeopleWithMediumGaps", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS;
            _gridTable.Columns.Add(c);

            c = new DataColumn("PeopleWithAdvancedGaps", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS;
            _gridTable.Columns.Add(c);

            c = new DataColumn("PeopleWithExpertGaps", System.Type.GetType("System.Int32"));
            c.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS;
            _gridTable.Columns.Add(c);
            
            // InitializeGridDataTable runs only after all grid columns exist.
            InitializeGridDataTable();

            _bubbleTable = new DataTable();

            c = new DataColumn("Competence", System.Type.GetType("System.String"));
            _bubbleTable.Columns.Add(c);

            c = new DataColumn("PeopleWhoRequireComp", System.Type.GetType("System.Int32"));
            _bubbleTable.Columns.Add(c);

            c = new DataColumn("PeopleGapsPercentage", System.Type.GetType("System.Double"));
            _bubbleTable.Columns.Add(c);

            c = new DataColumn("GapsPercentageRelatingToTotal", System.Type.GetType("System.Double"));
            _bubbleTable.Columns.Add(c);

            c = new DataColumn("CompetenceID", System.Type.GetType("System.Int32"));
            _bubbleTable.Columns.Add(c);

            c = new DataColumn("NumGaps", System.Type.GetType("System.Double"));
            _bubbleTable.Columns.Add(c);

            // Clone copies the schema but no rows. It runs after all six bubble columns are added,
            // so the filtered and shown tables share that exact layout.
            _filteredTable = _bubbleTable.Clone();
            _showedTable = _bubbleTable.Clone();

            InitializeBubbleDataTable();

            _showedBarTable = new DataTable();

            c = new DataColumn("Competence", System.Type.GetType("System.String"));
            _showedBarTable.Columns.Add(c);
                        
            c = new DataColumn("NumGaps", System.Type.GetType("System.Double"));
            _showedBarTable.Columns.Add(c);

            c = new DataColumn("PeopleWhoRequireComp", System.Type.GetType("System.Int32"));
            _showedBarTable.Columns.Add(c);

            c = new DataColumn("CompetenceID", System.Type.GetType("System.Int32"));
            _showedBarTable.Columns.Add(c);

            // The people and gaps columns are renamed after creation. From then on they are
            // reachable only through these name values, which ValueChanged uses.
            _showedBarTable.Columns["PeopleWhoRequireComp"].ColumnName = CompetenceFilteredChartForm_barChart_PeopleColumnName;
            _showedBarTable.Columns["NumGaps"].ColumnName = CompetenceFilteredChartForm_barChart_NumGapsColumnName;
            
            // _maxNumPersons is read after InitializeBubbleDataTable has run. Both X axes get 5
            // units of headroom; for example, 20 gives a maximum of 25.
            gapBubbleChart.Axis.X.RangeMax = _maxNumPersons + 5;
            gapBarChart.Axis.X.RangeMax = _maxNumPersons + 5;

            _isFiltered = false;
            // A reload always starts unfiltered with 5 items, whatever the editor showed before.
            _numElementsToShow = 5;
            showNewGroupOfItems(false);
        }
    }
}
