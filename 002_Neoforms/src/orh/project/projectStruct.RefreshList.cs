/*
 * Rebuilds the project explorer's grid, Gantt chart and HTML panes from the one tree node the user
 * has selected. The node's Tag carries a numeric project id and a state letter, and its Key
 * carries a numeric id and a second letter; together these choose one of many branches. Nodes
 * whose Key letter is Y or T refresh the active tab and then a per-state grid for that one id.
 * Root nodes (R) and area nodes (A) clear the Gantt chart and list many projects instead. Each
 * branch runs a DAO query inside an NHSession, reshapes the result with a CreateDataTable… helper,
 * binds it to explorerGrid, then applies a Format… method and column visibility, so formatting
 * always follows binding.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalnoTra;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region Methods
        #region Utility methods
        //Refreshes the contol according to ActionPlanItems selected
        public void RefreshList()
        {
            // state comes from the second '|' field of the node Key and firstState from the first
            // character of the second '|' field of the node Tag; both are assigned on the
            // single-selection path before any branch reads them.
            string state;
            //State in which the activities are
            char firstState;
            //First state of the activities selected

            //ZERO ACTIVITIES SELECTED
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0)
            {
                // With nothing selected, the grid, Gantt chart and browser are left as they were.
                // A selection of two or more nodes matches neither this test nor the next, so it
                // also changes nothing.
                return;
            }
            //ONE ACTIVITY SELECTED
            else if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 1)
            {
                //Gets the activity
                UltraTreeNode node = new UltraTreeNode();
                // Only the single selected node is read; its Tag and Key strings drive every
                // decision below.
                node = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
                //Gets the state of the activity
                firstState = node.Tag.ToString().Split('|')[1][0];
                // Tag is split on '|': field 0 is the numeric id passed to every project-level
                // query and builder, and field 1 begins with the state letter. For Tag "42|E",
                // child2 becomes 42 and firstState 'E'. A Tag without '|' throws
                // IndexOutOfRangeException, and a non-numeric field 0 throws FormatException.
                string child = node.Tag.ToString().Split('|')[0];
                int child2 = Convert.ToInt32(child);
                // _projectID records the selected id for other members of this form; it is updated
                // only here, before any branch runs.
                _projectID = child2;
                // Key is split the same way: field 1 becomes state and field 0 becomes the id used
                // as the area id further down. For Key "7|A", resname is 7 and state is "A". A
                // non-integer field 0 throws FormatException for every kind of node, not only area
                // nodes.
                state = node.Key.ToString().Split('|')[1];
                // tagname1 keeps the raw text so that the root branch can test its first
                // character, while the identical tagname is parsed into resname.
                string tagname1 = node.Key.ToString().Split('|')[0];
                string tagname = node.Key.ToString().Split('|')[0];
                int resname = Convert.ToInt32(tagname);
                // Nodes whose Key letter is Y or T take this branch, which always ends in a
                // return, so the root and area code below never runs for them. The tab block runs
                // first; the per-state grid code after it runs whichever tab is active.
                if (state[0].Equals('Y') || state[0].Equals('T'))
                {
                    // The Gantt tab is built for Y and T alike. The diagram for the Tag id is
                    // created first, then the placeholder panel and message are hidden, the chart
                    // is shown, and its expand and print buttons are enabled.
                    if (neoUltraExplorerProject1.SelectedTab.Key == "GANTT")
                    {
                        CreateGanttDiagram(child2);
                        neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Visible = false;
                        neoUltraExplorerProject1.lblGanttMessage.Visible = false;
                        neoUltraExplorerProject1.ganttChart.Visible = true;
                        neoUltraExplorerProject1.btnExpand.Enabled = true;
                        neoUltraExplorerProject1.btnPrintGantt.Enabled = true;

                        // Only the Gantt path calls ShowReportTabWithoutSelect; none of the other
                        // tab branches touch the report tab.
                        neoUltraExplorerProject1.ShowReportTabWithoutSelect();

                    }
                    else if (neoUltraExplorerProject1.SelectedTab.Key == "REPORT" && state[0].Equals('Y'))
                    {
                        // REPORT and BUDGET are rebuilt only for Y. For a T node on either tab
                        // nothing is rebuilt, and the browser keeps its previous content.
                        BuildHTMLReport(child2);
                    }
                    else if (neoUltraExplorerProject1.SelectedTab.Key == "EFFORTS" && (state[0].Equals('Y') || state[0].Equals('T')))
                    {
                        // EFFORTS and ACTIONS are rebuilt for both letters, because their Y-or-T
                        // test is already guaranteed by the enclosing condition.
                        BuildHTMLWorkTime(child2);
                    }
                    else if (neoUltraExplorerProject1.SelectedTab.Key == "BUDGET" && state[0].Equals('Y'))
                    {
                        BuildHTMLBudget(child2);
                    }
                    else if (neoUltraExplorerProject1.SelectedTab.Key == "ACTIONS" && (state[0].Equals('Y') || state[0].Equals('T')))
                    {
                        BuildHTMLActions(child2);
                    }

                    //IF IT'S PROPOSAL OF PROJECT (P), APROVING ACTIVITY (A) or IN REVISION(G) OR DETAIL OF CHANGES (N) SHOW THIS LIST
                    if (firstState == 'P' || firstState == 'A' || firstState == 'N' || firstState == 'G')
                    {
                        // The DAO call runs while the NHSession is open. The session is disposed
                        // at the end of the using block, and the returned DataTable is reshaped
                        // and bound afterwards, outside it. Almost every branch below repeats this
                        // pattern.
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // P, A, N and G share one query keyed by the id and the state letter,
                            // one table builder and one grid format. The State column is hidden
                            // afterwards.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }

                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        //Hides the columns
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "State" }, true);
                        // Returning here skips the remaining state tests and the shared return at
                        // the end of the branch.
                        return;
                    }

                    //IF IT'S PROJECT EXECUTION (E) OR PROJECT PENDENT TO CLOSE (j) SHOW THIS LIST
                    if (firstState == 'E' || firstState == 'J')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // Execution (E) and pending-to-close (J) projects use a query of the
                            // hours planned and invested across all descendants of the id, rather
                            // than the information query. They also use their own table builder
                            // and format.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPlannedAndInvestedHoursAllDescendants(child2);
                        }

                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableExecution(_proyTable);

                        //set budget values
                        if (firstState.Equals('E') && state[0].Equals('Y'))
                        {
                            // Budget figures are added only for state E on a Y node. J projects
                            // and T nodes show the hours table without them, and the same Y-and-E
                            // test later decides whether the Budget column is visible.
                            DataTable pTable;
                            using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                            {
                                // CalculateBudgetByProject runs in its own session. Only the first
                                // row of its result is read, and only the first row of the
                                // execution table receives the four income and expense values.
                                pTable = new integradbaccess.DataAccess.Prj_ActionPlanIndicatorDao().CalculateBudgetByProject(child2);
                            }
                            // If either table is null or has no rows, the budget step is skipped
                            // and the row keeps the values the execution builder produced.
                            if (pTable != null && pTable.Rows.Count > 0)
                            {
                                if (_proyTable != null && _proyTable.Rows.Count > 0)
                                {
                                    _proyTable.Rows[0]["IncomeReal"] = pTable.Rows[0]["IncomeReal"];
                                    _proyTable.Rows[0]["ExpenseReal"] = pTable.Rows[0]["ExpenseReal"];
                                    _proyTable.Rows[0]["IncomePlanned"] = pTable.Rows[0]["IncomePlanned"];
                                    _proyTable.Rows[0]["ExpensePlanned"] = pTable.Rows[0]["ExpensePlanned"];

                                    // These conversions need non-null numeric values; a DBNull in
                                    // IncomePlanned or ExpensePlanned throws InvalidCastException.
                                    double incomeplanned = Convert.ToDouble(pTable.Rows[0]["IncomePlanned"]);
                                    double expenseplanned = Convert.ToDouble(pTable.Rows[0]["ExpensePlanned"]);
                                    // When planned income equals planned expense, no percentage is
                                    // written and Budget keeps its earlier value. For example,
                                    // 5000 and 5000 give 0 and skip the block.
                                    if ((incomeplanned - expenseplanned) != 0)
                                    {
                                        // BudgetPercentage is turned into text and parsed back
                                        // using the current culture, then shifted by 100. A value
                                        // of -12.34 yields 87.66.
                                        double by = Convert.ToDouble(pTable.Rows[0]["BudgetPercentage"].ToString());

                                        by = by + 100.00;

                                        // _showDecimals chooses between one decimal place and
                                        // none, so 87.66 becomes "87.7 %" or "88 %". Math.Round
                                        // uses banker's rounding here, so 86.5 rounds to 86 and
                                        // 87.5 rounds to 88. ToString also follows the current
                                        // culture, so the decimal separator can be a comma.
                                        if (_showDecimals == true)
                                        {
                                            by = Math.Round(by, 1);
                                            _proyTable.Rows[0]["Budget"] = by.ToString("0.0") + " %";
                                        }
                                        else
                                        {
                                            by = Math.Round(by, 0);
                                            _proyTable.Rows[0]["Budget"] = by.ToString() + " %";
                                        }
                                    }
                                }
                            }
                        }
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListExecution();

                        //set the budget column hidden or visible
                        if (state[0] == 'Y' && firstState == 'E')
                            neoUltraExplorerProject1.explorerGrid.Column("Budget").Hidden = false;
                        else
                            neoUltraExplorerProject1.explorerGrid.Column("Budget").Hidden = true;

                        return;
                    }

                    //IF IT'S PROJECT HISTORIC (H) SHOW THIS LIST
                    if (firstState == 'H')
                    {
                        // Historic (H) and cancelled (X) projects share the information query,
                        // CreateDataTableToTable and FormatList. They differ only in which date,
                        // progress and cancellation columns are visible.
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTable(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatList();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "EndRealDate" }, false);
                        // These visibility calls come after FormatList, so wherever both touch a
                        // column, this later call decides. H shows EndRealDate and hides Progress
                        // and EndDate.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "Progress", "EndDate" }, true);
                        return;
                    }

                    //IF IT'S PROJECT CANCELLED (X) SHOW THIS LIST
                    if (firstState == 'X')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTable(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatList();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "EndRealDate", "StartRealDate", "Progress" }, true);
                        // X reverses the H layout: the real dates and Progress are hidden, and the
                        // cancellation date and the canceller column are shown.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "CancelDate", "CancelBy" }, false);
                        return;
                    }

                    //IF IS PROPOSAL OF PLANNING REVISION SHOW THIS LIST
                    if (firstState == 'I')
                    {
                        // I, O and R all use CreateDataTablePlaningRevision and
                        // FormatListProjectPlannigRevision, each passing its own letter. They
                        // differ in which approval columns remain visible.
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTablePlaningRevision(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProjectPlannigRevision('I');
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "AprovalByO", "AprovalDateO" }, true);
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "OfficeAproval", "DirectorAproval", "AprovalByD", "AprovalDateD" }, false);
                        return;
                    }

                    //IF IS REVISION PROPOSAL UPPER IN PLANING REVISION OFFICE SHOW THIS LIST
                    if (firstState == 'O')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTablePlaningRevision(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProjectPlannigRevision('O');
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "AprovalByD", "AprovalDateD" }, true);
                        // This block has no return of its own. Because firstState is 'O', none of
                        // the later tests match, and control reaches the shared return at the end
                        // of the branch.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "OfficeAproval", "DirectorAproval", "AprovalByO", "AprovalDateO" }, false);
                    }

                    //IF IS REVISED PROPOSAL (R) SHOW THIS LIST
                    if (firstState == 'R')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTablePlaningRevision(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProjectPlannigRevision('R');
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "AprovalByO", "AprovalDateO", "AprovalByD", "AprovalDateD" }, true);
                        // For R, all four approver and date columns are hidden first. The
                        // OfficeAproval and DirectorAproval flag columns are then shown only when
                        // _HasRevOffice or _HasRevDirector is set.
                        if (_HasRevOffice) neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "OfficeAproval" }, false);
                        else neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "OfficeAproval" }, true);
                        if (_HasRevDirector) neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "DirectorAproval" }, false);
                        else neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "DirectorAproval" }, true);

                        // The empty branch keeps the flag-driven layout only when
                        // Program.CompanyName equals the literal tested here and the node is Y. In
                        // every other case, all six approval columns are hidden and Name,
                        // Responsible, Code and Center get fixed widths.
                        if (Program.CompanyName == "SYREREN" && state[0].Equals('Y')) { }
                        else
                        {
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[6] { "AprovalByO", "AprovalDateO", "AprovalByD", "AprovalDateD", "DirectorAproval", "OfficeAproval" }, true);
                            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 250;
                            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 150;
                            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
                            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 110;
                        }
                        return;
                    }
                    //IF IS ACTION TO CLOSE PROJECT (C) SHOW THIS LIST
                    if (firstState == 'C')
                    {
                        // C and V both pass their state letter to CreateDataTableToTableClosing
                        // and use FormatListPlaningClosing. C shows the closing date and the
                        // closer along with the real dates.
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableClosing(_proyTable, firstState);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListPlaningClosing();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "State", "ClosingRevision" }, true);
                        // State and ClosingRevision are hidden for C, while the closing and
                        // real-date columns are forced visible, whatever FormatListPlaningClosing
                        // left.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "ClosingDate", "ClosingBy", "StartRealDate", "EndRealDate" }, false);
                        return;
                    }
                    //IF IS ACTION CLOSED PROJECT (V) SHOW THIS LIST
                    if (firstState == 'V')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListInformationAndResponsibleProjectByID(child2, firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableClosing(_proyTable, firstState);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListPlaningClosing();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "StartRealDate", "EndRealDate" }, false);
                        // V shows only the real start and end dates; State and all closing columns
                        // are hidden.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "State", "ClosingRevision", "ClosingDate", "ClosingBy" }, true);
                        return;
                    }
                    // This return is reached for O, and for any state letter that none of the
                    // tests match. In that case the tab view may have been refreshed, but the grid
                    // keeps its previous data.
                    return;
                }

                // Only nodes whose Key letter is neither Y nor T get here. The browser pane is
                // emptied first; for letters other than R and A, this is the only effect.
                neoUltraExplorerProject1.webBrowser.DocumentText = "";

                //IF IS ROOT NODE SELECTED
                if (state[0].Equals('R'))
                {
                    // The Gantt model is cleared and the chart fitted to its empty content. The
                    // chart is then hidden behind the message panel, which fills its area, and the
                    // expand and print buttons are disabled.
                    _ganttModel = null;
                    ((ILOG.Views.Gantt.Windows.Forms.HierarchyChart)neoUltraExplorerProject1.ganttChart).GanttModel = _ganttModel;
                    ((ILOG.Views.Gantt.Windows.Forms.GanttSheet)neoUltraExplorerProject1.ganttChart.GanttSheet).ZoomToFit(false);
                    neoUltraExplorerProject1.btnExpand.Enabled = false;
                    neoUltraExplorerProject1.btnPrintGantt.Enabled = false;

                    neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Dock = DockStyle.Fill;
                    neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Visible = true;
                    neoUltraExplorerProject1.lblGanttMessage.Visible = true;
                    neoUltraExplorerProject1.ganttChart.Visible = false;
                    //
                    //WORKSPACE PLANING CHANGES
                    //
                    //IF IS PROPOSAL OF PROJECT (P) OR APROVING ACTIVITY (A) OR IN REVISION(G) OR DETAIL OF CHANGES (N) SHOW THIS LIST
                    if (firstState == 'P' && tagname1[0] == '0')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTableProposal = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('P');
                            _proyTablePlaninRevision = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('R');
                            _proyTablePlaninRevision.Merge(new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('I'));
                            _proyTablePlaninRevision.Merge(new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('O'));
                            _proyTableAproving = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('A');
                            _proyTableAprovingDean = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('N');
                            _proyTableDetailChanges = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('G');
                        }
                        // DataTable.Merge adds the other table's rows to _proyTableProposal,
                        // matching rows by primary key if the tables define one. Each flag adds
                        // one list; with no flag set, only P rows remain.
                        if (_HasRevDirector || _HasRevOffice) _proyTableProposal.Merge(_proyTablePlaninRevision);
                        if (_HasApprovingEdit) _proyTableProposal.Merge(_proyTableAproving);
                        if (_HasAproving) _proyTableProposal.Merge(_proyTableAprovingDean);
                        if (_HasDetailChanges) _proyTableProposal.Merge(_proyTableDetailChanges);
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTableProposal);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        // Unlike the single-state lists, this view shows State, StartDate and
                        // EndDate, because its rows can come from several states.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "State", "StartDate", "EndDate" }, false);
                    }
                    //IF IS PROPOSAL OF PROJECT (P) SHOW THIS LIST
                    else if (firstState == 'P')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        //Hides the columns
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "State" }, true);
                    }
                    //IF IS REVISED PROPOSAL (R) SHOW THIS LIST
                    else if (firstState == 'R')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                            DataTable tablex;
                            tablex = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('I');
                            _proyTable.Merge(tablex);
                            tablex = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode('O');
                            _proyTable.Merge(tablex);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTablePlaningRevision(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListPlaningRevision();

                        // Each flag controls one approval flag column together with its approver
                        // and date: _HasRevDirector controls the D trio and _HasRevOffice the O
                        // trio.
                        if (_HasRevDirector) neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "DirectorAproval", "AprovalByD", "AprovalDateD" }, false);
                        else neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "DirectorAproval", "AprovalByD", "AprovalDateD" }, true);
                        if (_HasRevOffice) neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "OfficeAproval", "AprovalByO", "AprovalDateO" }, false);
                        else neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "OfficeAproval", "AprovalByO", "AprovalDateO" }, true);

                        // For any company name other than the tested literal, all approval columns
                        // are hidden again regardless of the flags, and four columns get fixed
                        // widths. Unlike the project-level R view, the Y letter plays no part in
                        // this test.
                        if (Program.CompanyName != "SYREREN")
                        {
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[6] { "AprovalByO", "AprovalDateO", "AprovalByD", "AprovalDateD", "DirectorAproval", "OfficeAproval" }, true);
                            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 250;
                            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 150;
                            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
                            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 110;
                        }

                    }
                    //IF IS APPROVING ACTIVITY (A) SHOW THIS LIST
                    else if (firstState == 'A')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // A, G and N root lists differ only in the state letter they pass. All
                            // three use the proposal builder and format and hide State.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        //Hides the columns
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "State" }, true);

                    }
                    //IF IS APPROVING ACTIVITY (G) SHOW THIS LIST
                    else if (firstState == 'G')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        //Hides the columns
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "State" }, true);
                    }
                    //IF IS APPROVING ACTIVITY (N) SHOW THIS LIST
                    else if (firstState == 'N')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableProposal(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListProposal();
                        //Hides the columns
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[1] { "State" }, true);
                    }
                    //IF IS PROJECT CLOSED (W) SHOW THIS LIST
                    else if (firstState == 'W')
                    {
                        // The progress bar advances to 0.2 and then 0.4 around the load, and
                        // reaches 1 after the session closes.
                        Program.SetProgressBarValue(0.2);
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            Program.SetProgressBarValue(0.4);
                            // Both W paths load the projects pending to close. _HasClosingRevision
                            // decides whether the builder receives 'W' or 'C', and whether State
                            // and the real dates stay visible.
                            if (_HasClosingRevision)
                            {
                                // In this branch the table is built, bound and formatted while the
                                // session is still open, unlike most other branches.
                                _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectPendentToClose();
                                //Creates the datatable for grid
                                _proyTable = CreateDataTableToTableClosing(_proyTable, firstState);
                                //Sets the datatable to grid
                                neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                                //Changes the format of grid
                                FormatListPlaningClosing();
                                //Sets column visibility
                                neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "State", "StarDateReal", "EndDateReal" }, false);
                                neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[5] { "ClosingRevision", "ClosingDate", "ClosingBy", "EndDate", "StartDate" }, true);
                            }
                            else
                            {
                                // Without the flag, the rows are built as state C, and every
                                // closing-related column plus the planned dates are hidden.
                                _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectPendentToClose();
                                //Creates the datatable for grid
                                _proyTable = CreateDataTableToTableClosing(_proyTable, 'C');
                                //Sets the datatable to grid
                                neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                                //Changes the format of grid
                                FormatListPlaningClosing();
                                //Sets column visibility
                                neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[6] { "State", "ClosingRevision", "ClosingDate", "ClosingBy", "EndDate", "StartDate" }, true);
                            }
                        }
                        Program.SetProgressBarValue(1);
                    }
                    //IF IS PROJECT CLOSED (V) SHOW THIS LIST
                    else if (firstState == 'V')
                    {
                        // V and C root lists use the same pending-to-close query as W but pass
                        // their own letter to the builder.
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectPendentToClose();
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableClosing(_proyTable, firstState);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListPlaningClosing();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "StarDateReal", "EndDateReal" }, false);
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[6] { "State", "ClosingRevision", "ClosingDate", "ClosingBy", "EndDate", "StartDate" }, true);
                    }
                    else if (firstState == 'C')
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectPendentToClose();
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableClosing(_proyTable, firstState);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListPlaningClosing();
                        //Sets column visibility
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "State", "ClosingRevision", "EndDate", "StartDate" }, true);
                        // C additionally shows ClosingDate and ClosingBy next to the real dates; V
                        // hides them.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[4] { "StarDateReal", "EndDateReal", "ClosingDate", "ClosingBy" }, false);
                    }
                    //IF IS PROJECT IN EXECUTION (E) SHOW THIS LIST
                    else if (firstState == 'E')
                    {
                        // IncWaitCursor is paired with the DecWaitCursor call after formatting.
                        // Any step added between the two must keep them balanced.
                        Program.IncWaitCursor();
                        Program.SetProgressBarValue(0.5);
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // Execution projects for the whole root come from the query of hours
                            // by state.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPlannedAndInvestedHoursProjectsByState(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableExecution(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListExecution();
                        Program.SetProgressBarValue(0.8);
                        // EndDate and Budget are made visible after FormatListExecution has run,
                        // so they appear whatever that format sets.
                        neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[2] { "EndDate", "Budget" }, false);
                        Program.DecWaitCursor();
                        Program.SetProgressBarValue(1);
                    }
                    //IF IS PROJECT PAST (H) OR CANCELLED (X) SHOW THIS LIST
                    else
                    {
                        // This else catches every remaining root letter. Only H and X get column
                        // settings; any other letter gets just CreateDataTableToTable and
                        // FormatList.
                        Program.SetProgressBarValue(0.2);
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            //The root node gets the information from all historic projects
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().ListProjectDownRootNode(firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTable(_proyTable);
                        Program.SetProgressBarValue(0.4);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        Program.SetProgressBarValue(0.6);
                        //Sets column visibility
                        if (firstState == 'H')
                        {
                            // Here visibility is set before FormatList, the reverse of the
                            // project-level H and X blocks. Center is shown for both letters.
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "StartRealDate", "EndRealDate", "Center" }, false);
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[5] { "Progress", "CancelDate", "CancelBy", "EndDate", "StartDate" }, true);
                        }
                        else if (firstState == 'X')
                        {
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "EndRealDate", "StartRealDate", "Progress" }, true);
                            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[3] { "CancelDate", "CancelBy", "Center" }, false);
                        }
                        //Changes the format of grid
                        FormatList();
                        Program.SetProgressBarValue(1);
                    }
                }
                //IF IS AN AREA NODE SELECTED
                else if (state[0].Equals('A'))
                {
                    // Area nodes reset and hide the Gantt chart exactly as root nodes do.
                    _ganttModel = null;
                    ((ILOG.Views.Gantt.Windows.Forms.HierarchyChart)neoUltraExplorerProject1.ganttChart).GanttModel = _ganttModel;
                    ((ILOG.Views.Gantt.Windows.Forms.GanttSheet)neoUltraExplorerProject1.ganttChart.GanttSheet).ZoomToFit(false);
                    neoUltraExplorerProject1.btnExpand.Enabled = false;
                    neoUltraExplorerProject1.btnPrintGantt.Enabled = false;

                    neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Dock = DockStyle.Fill;
                    neoUltraExplorerProject1.ultraGridBagLayoutPanelGANTT.Visible = true;
                    neoUltraExplorerProject1.lblGanttMessage.Visible = true;
                    neoUltraExplorerProject1.ganttChart.Visible = false;
                    //IF IS PROJECT IN EXECUTION (E) SHOW THIS LIST
                    if (firstState.Equals('E'))
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // resname, parsed from field 0 of the Key, is passed as the area id.
                            // For example, Key "7|A" with Tag state E loads hours for the
                            // execution projects of area 7.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPlannedAndInvestedHoursProjectsByArea(Convert.ToInt32(resname));
                        }

                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTableExecution(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatListExecution();
                        // Budget is shown unconditionally for an area's execution list; there is
                        // no Y-and-E test as in the project-level view.
                        neoUltraExplorerProject1.explorerGrid.Column("Budget").Hidden = false;
                        return;
                    }
                    //IF IS THE OTHERS SUBAREAS SHOW THIS LIST
                    else
                    {
                        using (IntegraDBAccess.Core.NHSession s = new IntegraDBAccess.Core.NHSession())
                        {
                            // Other states query the projects of the area and its subareas,
                            // filtered by the Tag state letter. For example, Key "7|A" with Tag
                            // state 'H' lists the state-H projects under area 7, using the general
                            // builder and format.
                            _proyTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SelectProyByAreasAndSubAreas(Convert.ToInt32(resname),
                                                                                                                           firstState);
                        }
                        //Creates the datatable for grid
                        _proyTable = CreateDataTableToTable(_proyTable);
                        //Sets the datatable to grid
                        neoUltraExplorerProject1.explorerGrid.DataSource = _proyTable;
                        //Changes the format of grid
                        FormatList();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
