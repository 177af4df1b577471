/*
 * Lays out the project explorer grid for each list view and finds a project in the explorer tree
 * by id. Each Format method works on the same grid, neoUltraExplorerProject1.explorerGrid. It
 * batches its changes between BeginUpdate and EndUpdate, then sets left alignment, fixed widths
 * and read-only cells for the columns that view uses, and hides the ProyID and Type columns along
 * with any others that view leaves out. FormatListProposal and FormatListPlaningClosing also bind
 * the Center column to the form's _listCenter value list, so that list must be ready before either
 * is called. LocateInTree first clears every selection in the tree it is given, then walks it
 * recursively, matching the numeric prefix of each node's Tag, expanding the match's ancestors and
 * selecting it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using ZalnoTra;

namespace Neo.forms.orh.project
{
	public partial class projectStruct : System.Windows.Forms.Form
	{

        #region FormFunctions
        /// <summary>
        /// Sets up the grid for the proposal list; the column names used here must exist in
        /// whatever the grid is bound to at call time.
        /// </summary>
        void FormatListProposal()
        {
            // Suspends grid painting so the many layout changes below redraw once; the EndUpdate
            // at the end of the method must be reached for painting to resume.
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            // The last visible column stretches to take up the grid's leftover width, so the fixed
            // widths below apply to the columns before it.
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Progress, StartRealDate and EndRealDate are aligned here even though they are hidden
            // at the end of this method.
            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code" , "Center", "EndDate", "Progress", "StartDate", "StartRealDate", "EndRealDate" }, HAlign.Left);
            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 250;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("State").Width = 110;
            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 110;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 75;

            // Center cells are shown through the _listCenter value list rather than as their raw
            // stored values.
            neoUltraExplorerProject1.explorerGrid.SetColumnsValueList(new string[] { "Center" }, _listCenter);

            neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 75;

            // Every visible data column in this view is NoEdit, so the grid works as a read-only
            // list.
            neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("State").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Activation.NoEdit;

            // Fixes the left-to-right order as Code, Name, Responsible, StartDate, EndDate, State,
            // Center, whatever order the data source gives.
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Code"].Header.VisiblePosition = 0;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Name"].Header.VisiblePosition = 1;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Responsible"].Header.VisiblePosition = 2;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["StartDate"].Header.VisiblePosition = 3;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["EndDate"].Header.VisiblePosition = 4;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["State"].Header.VisiblePosition = 5;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Center"].Header.VisiblePosition = 6;

            // Identifier and type columns stay in the data for code to read but are not shown, and
            // the real dates and progress are hidden as well in this view.
            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type", "StartRealDate", "EndRealDate", "Progress" }, true);
            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
           
        }

        /// <summary>
        /// Sets up the planning revision list, which adds the office and director approval columns,
        /// each with its approver and date, to the basic project columns.
        /// </summary>
        void FormatListPlaningRevision()
        {
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code" , "Center", "EndDate", "StartDate", 
                                                                                  "OfficeAproval", "AprovalByO", "AprovalDateO", "DirectorAproval", 
                                                                                  "AprovalByD", "AprovalDateD" }, HAlign.Left);
            // These are narrower than in FormatListProjectPlannigRevision, for example 110 here
            // against 130 there for Name and Responsible, so all twelve columns fit.
            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 110;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 110;
            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 140;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalByO").Width = 100;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalDateO").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalByD").Width = 100;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalDateD").Width = 75;
 
            // All twelve shown columns are read-only; the approval columns can only be looked at
            // from this grid, not changed.
            neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalByO").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalDateO").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalByD").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("AprovalDateD").CellActivation = Activation.NoEdit;
                
            // Unlike the proposal view, nothing beyond ProyID and Type is hidden here.
            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type" }, true);
            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
           
        }

        /// <summary>
        /// Picks one of two layouts for the planning revision list from a single state character;
        /// any value other than 'I' or 'O' takes the second layout.
        /// </summary>
        void FormatListProjectPlannigRevision(char state)
        {
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            // 'I' and 'O' give the full layout, with widths and read-only cells for both approval
            // groups, including the approver and approval date columns.
            if (state == 'I' || state == 'O')
            {
                neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

                neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code" , "Center", "EndDate", "StartDate", 
                                                                                  "OfficeAproval", "AprovalByO", "AprovalDateO", "DirectorAproval", 
                                                                                  "AprovalByD", "AprovalDateD" }, HAlign.Left);
                // Wider than the same columns in FormatListPlaningRevision, for example Name 130
                // here against 110 there.
                neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 130;
                neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 130;
                neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
                neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 140;
                neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 75;
                neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 75;
                neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").Width = 75;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalByO").Width = 130;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalDateO").Width = 75;
                neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").Width = 75;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalByD").Width = 130;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalDateD").Width = 75;

                neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalByO").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalDateO").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalByD").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("AprovalDateD").CellActivation = Activation.NoEdit;

                neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type" }, true);
            }
            else
            {
                // The second layout aligns the same twelve columns but sets widths and NoEdit only
                // for the eight below; AprovalByO, AprovalDateO, AprovalByD and AprovalDateD keep
                // whatever width and activation they already have.
                neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

                neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code" , "Center", "EndDate", "StartDate", 
                                                                                      "OfficeAproval", "AprovalByO", "AprovalDateO", "DirectorAproval", 
                                                                                      "AprovalByD", "AprovalDateD" }, HAlign.Left);

                // With fewer columns sized, the ones sized here get more room, for example Center
                // 180 and the two dates 100 each.
                neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 160;
                neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 160;
                neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
                neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 180;
                neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 100;
                neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 100;
                neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").Width = 85;
                neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").Width = 85;
 
                neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("OfficeAproval").CellActivation = Activation.NoEdit;
                neoUltraExplorerProject1.explorerGrid.Column("DirectorAproval").CellActivation = Activation.NoEdit;

                // Both branches hide the same two columns, so the only differences between them
                // are the widths and which columns are made read-only.
                neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type" }, true);
            }

            // EndUpdate sits outside the if/else so painting resumes on either branch.
            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
        }

        /*Projecto en Cierre*/
        void FormatListPlaningClosing()
        {
            // Batches the closing-view layout changes, which are repainted together at EndUpdate.
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code", "Center", "EndDate", "StartDate", "ClosingBy","ClosingDate" }, HAlign.Left);
            // ClosingRevision is the one centred column in this view; it is also given the
            // smallest width, 50, below.
            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] {"ClosingRevision"}, HAlign.Center);
            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 125;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 200;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 75;

            // As in the proposal view, Center shows through _listCenter, so that list must be
            // populated before this runs.
            neoUltraExplorerProject1.explorerGrid.SetColumnsValueList(new string[] { "Center" }, _listCenter);
         
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 75;
           
            // ClosingRevision, ClosingDate and ClosingBy are the columns this view adds; they are
            // made read-only along with the rest below.
            neoUltraExplorerProject1.explorerGrid.Column("ClosingRevision").Width = 50;
            neoUltraExplorerProject1.explorerGrid.Column("ClosingDate").Width = 75;
            neoUltraExplorerProject1.explorerGrid.Column("ClosingBy").Width = 125;

            neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("ClosingRevision").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("ClosingDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("ClosingBy").CellActivation = Activation.NoEdit;

            // State is hidden in this view, unlike the proposal view where it is shown at position
            // 5.
            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type", "State" }, true);
            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
           
        }

        /*Projecto en Ejecución*/
        void FormatListExecution()
        {
            // Lays out the execution list, which draws Progress as a bar and hides the hour,
            // income and expense figures.
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Dedication is left out of this set because it is right-aligned separately further
            // down.
            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[] { "Name", "Responsible", "Code" , "EndDate", "Progress" }, HAlign.Left);
            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 180;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 180;
            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 140;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 75;
            // Progress gets the widest column, 215, so the bar drawn in it has room.
            neoUltraExplorerProject1.explorerGrid.Column("Progress").Width = 215;
            neoUltraExplorerProject1.explorerGrid.Column("Dedication").Width = 90;
            
            neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Progress").CellActivation = Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Dedication").CellActivation = Activation.NoEdit;
            // Budget is made read-only but is given no width, so it keeps the grid's default
            // width.
            neoUltraExplorerProject1.explorerGrid.Column("Budget").CellActivation = Activation.NoEdit;

            // Right alignment lines up the Dedication values by their last digit.
            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(new string[]{"Dedication"}, HAlign.Right);
            
            DefaultEditorOwnerSettings _progressNumberDefaultColumnEditor1 = new DefaultEditorOwnerSettings();
            // Set the data type from System.Type(this could be a var object also)
            _progressNumberDefaultColumnEditor1.DataType = typeof(int);
            // A progress bar control becomes the editor for the Progress column, so each cell is
            // drawn as a filled bar instead of text.
            Infragistics.Win.UltraWinProgressBar.UltraProgressBar _progressBarColumn = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            _progressBarColumn.FillAppearance.BackColor = Color.LightSkyBlue;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Progress"].EditorControl = _progressBarColumn;
            // The column range is 0 to 100, so a cell value of 40 shows as a bar filled to 40 of
            // 100.
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Progress"].MaxValue = 100;
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["Progress"].MinValue = 0;

            // StartDate, State and every hour, income and expense column are hidden here; Name,
            // Responsible, Code, EndDate, Progress and Dedication are among the columns left
            // showing.
            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(new string[] { "ProyID", "Type", "HoursPlanned", "HoursInvested", "StartDate", "Percentage", "Diff", "IncomeReal", "ExpenseReal", "IncomePlanned", "ExpensePlanned", "State"}, true);
            // Turning off OS themes makes the grid draw with its own appearance settings, such as
            // the LightSkyBlue bar fill, instead of the Windows theme.
            neoUltraExplorerProject1.explorerGrid.Grid.UseOsThemes = DefaultableBoolean.False;
            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
           

        }

        /// <summary>
        /// Selects the node in nodes, or any node below them, whose Tag begins with id, and expands
        /// its ancestors. Each Tag must be non-null and its text before the first '|' must parse as
        /// an integer, or Convert.ToInt32 throws.
        /// </summary>
        private void LocateInTree(TreeNodesCollection nodes, int id)
        {
            // Clears the selection in this whole subtree first; because this runs again on every
            // recursive call, a later call also clears selections inside the subtree it is given.
            deselect(nodes);
            if (nodes != null)
            {
                foreach (UltraTreeNode item in nodes)
                {
                    // Takes the id from the Tag text: for a Tag of "42|Site works", Split('|')[0]
                    // is "42", which converts to 42. A Tag with no '|' is used whole.
                    String itemts = item.Tag.ToString().Split('|')[0];
                    int _itemid = Convert.ToInt32(itemts);

                    // Clears this node before the comparison, so only a matching node ends up
                    // selected.
                    item.Selected = false;

                    // On a match the node is selected and this level stops; if not, the search
                    // goes down into the node's children. A match found deeper only ends that
                    // inner call, and the loop here then carries on with the remaining siblings.
                    if (_itemid == id)
                    {
                        // Walks up through Parent until it reaches a root, expanding each ancestor
                        // so the selected node is visible; a root node has no parent, so nothing
                        // is expanded.
                        for (UltraTreeNode itemp = item.Parent; itemp != null; itemp = itemp.Parent)
                            itemp.Expanded = true;

                        item.Selected = true;
                        // Stops checking the rest of this node collection; with duplicate ids, the
                        // first match at this level wins.
                        return;
                    }
                    else if (item.Nodes != null)
                        LocateInTree(item.Nodes, id);
                }
            }
        }
        /// <summary>
        /// Clears Selected on every node in the collection and all of their descendants, depth
        /// first. A null collection does nothing, which also ends the recursion.
        /// </summary>
        private void deselect(TreeNodesCollection nodes)
        {
            if (nodes != null)
            {
                foreach (UltraTreeNode item in nodes)
                {
                    item.Selected = false;
                    // Recurses into the children so that nodes at any depth are cleared, not only
                    // the top level.
                    deselect(item.Nodes);
                }
            }
        }
        #endregion FormFunctions
    }
}
