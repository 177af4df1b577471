/*
 * Sets the toolbar tools' enabled state, captions and tooltips, and shows or hides the explorer
 * control's tabs, to match the one node selected in the explorer tree. RefreshToolBar first
 * disables a fixed set of tools. It then splits the selected node's Tag and Key on '|' into a
 * number and a letter part, and branches on the Key letter: 'Y' (the region marked PROJECT), 'T'
 * (TASK), and 'R' or 'A' (AREA). For 'Y' nodes it loads an item through Prj_ActionPlanItemDao and
 * keeps it and its next and previous states in the fields _Projectaux, _nextState and
 * _previousState, which decide the two move buttons. Within each branch the first letter of the
 * Tag's letter part picks which editing tools are switched on. The form's _showActions and
 * _ShowGantt fields decide whether the actions and Gantt tabs are shown.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Reads only explorerTree.SelectedNodes and form fields. It writes toolbar SharedProps,
        /// the explorer's tab visibility and, for 'Y' nodes, three fields. With zero nodes
        /// selected, or with two or more, the work ends after the reset, so the nine reset tools
        /// stay disabled.
        /// </summary>
        private void RefreshToolBar()
        {
            // Reset: these nine tools start disabled on every call, so each branch below only
            // switches on what it allows. btnAddArea, btn_Add_Project and btnDuplicate are not in
            // this reset and keep their last state unless a branch sets them. Captions and
            // tooltips are not reset either, so a tool keeps its last text until some branch
            // assigns new text.
            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;


            // An empty selection returns here with the nine tools disabled. A selection of two or
            // more nodes ends in the same state, because the block below runs only for a count of
            // exactly one and has no counterpart for larger counts.
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0) return;

            #region [ONE]
            // Exactly one selected node, so SelectedNodes[0] is the node whose Tag and Key drive
            // everything below.
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 1)
            {
                UltraTreeNode activeNode = new UltraTreeNode();
                activeNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

                // Tag and Key are both read as "number|letters". Tag.ToString() throws
                // NullReferenceException when Tag is null, and index [1] throws
                // IndexOutOfRangeException when the string has no '|'. So every node that can be
                // selected alone must carry both parts. Example: Tag "345|E" gives id "345" and
                // type "E".
                String type = activeNode.Tag.ToString().Split('|')[1];
                String id = activeNode.Tag.ToString().Split('|')[0];
                // Convert.ToInt32 throws FormatException when the number part is not an integer
                // and OverflowException when it is outside the int range. Only the 'Y' branch uses
                // Id, but the conversion runs for every single-node selection.
                int Id = Convert.ToInt32(id);

                // Only the first character of keyType and of type is examined below, so "Yx"
                // behaves like "Y". An empty letter part makes keyType[0] or type[0] throw.
                // Example: Key "12|Y" gives keyId "12" and keyType "Y".
                String keyType = activeNode.Key.ToString().Split('|')[1];
                String keyId = activeNode.Key.ToString().Split('|')[0];

                // row is the same string as keyId. Converting it here means the Key's number part
                // must also be an integer for every single-node selection, before any branch runs.
                String row = activeNode.Key.ToString().Split('|')[0];
                int Row = Convert.ToInt32(row);
                #region [PROJECT]
                // 'Y' nodes: the move buttons follow workflow states fetched from the data layer,
                // and the Tag letter then sets the editing tools.
                if (keyType[0] == 'Y')
                {
                    // The item is loaded by the Tag's number into the field _Projectaux rather
                    // than a local, so it stays assigned after this method returns. This using
                    // statement covers only the Load call, and the NHSession is disposed right
                    // after it.
                    using (NHSession session = new NHSession())
                        _Projectaux = new Prj_ActionPlanItemDao().Load(Id);

                    // A second NHSession wraps both state queries. Each call loads the current
                    // user again by Program.User.User.ID and passes it together with _Projectaux;
                    // only GetNextProjectState also receives true. Both results are kept in
                    // fields, and within this method they are read only by the two switches that
                    // follow.
                    using (NHSession session = new NHSession())
                    {
                        _nextState =
                            new Prj_ActionPlanItemDao().GetNextProjectState(_Projectaux, new Gen_UserDao().Load
                                (Program.User.User.ID), true);
                        _previousState =
                            new Prj_ActionPlanItemDao().GetPreviousProjectState(_Projectaux,
                                                                                new Gen_UserDao().Load(
                                                                                    Program.User.User.ID));
                    }
                    // The next state sets btnMoveRight. For 'R', 'A', 'N', 'G', 'E', 'V', 'C' and
                    // 'H' it is enabled with a caption for that state. 'I' and 'O' keep it
                    // disabled but give it the planning-revision caption. The letters whose case
                    // only breaks leave it disabled with its previous caption. Any other value
                    // disables it and restores the plain caption. Example: _nextState 'A' enables
                    // the button with the approving caption.
                    switch (_nextState)
                    {
                        // No-op cases: btnMoveRight keeps the reset's disabled state and whatever
                        // caption it had before this call.
                        case 'B':
                            break;
                        case 'D':
                            break;
                        case 'F':
                            break;
                        case 'J':
                            break;
                        case 'K':
                            break;
                        case 'L':
                            break;
                        case 'M':
                            break;
                        case 'R':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightPlanningRevision_caption;
                            break;
                        // 'I' and 'O' set Enabled to false, which the reset already did, so their
                        // only effect here is the caption.
                        case 'I':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightPlanningRevision_caption;
                            break;
                        case 'O':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightPlanningRevision_caption;
                            break;
                        case 'A':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightApproving_caption;
                            break;
                        case 'N':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightApprovingDean_caption;
                            break;
                        case 'G':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightDetailChanges_caption;
                            break;
                        case 'E':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightExecution_caption;
                            break;
                        case 'V':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightClosingRevision_caption;
                            break;
                        case 'C':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightClosing_caption;
                            break;
                        case 'H':
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption =
                                projectStruct_btn_btnMoveRightHistoric_caption;
                            break;
                        // Every value not listed lands here. This is the only path in this switch
                        // that sets the plain btnMoveRight caption.
                        default:
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Caption = projectStruct_btn_btnMoveRight_caption;
                            break;
                    }

                    // The previous state sets btnMoveLeft the same way. 'P', 'R', 'A', 'N', 'G',
                    // 'E', 'V' and 'C' enable it with their own captions. 'B', 'D', 'F', 'O' and
                    // 'Q' leave it as the reset left it. Any other value disables it with the
                    // plain caption.
                    switch (_previousState)
                    {
                        case 'B':
                            break;
                        case 'D':
                            break;
                        case 'F':
                            break;

                        case 'O':
                            break;
                        case 'Q':
                            break;
                        case 'P':
                            // 'P' is handled only in this switch; in the next-state switch above a
                            // 'P' would fall to the default.
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftPlanning_caption;
                            break;
                        case 'R':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftPlanningRevision_caption;
                            break;
                        case 'A':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftApproving_caption;
                            break;
                        case 'N':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftApprovingDean_caption;
                            break;
                        case 'G':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftDetailChanges_caption;
                            break;
                        case 'E':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftExecution_caption;
                            break;
                        case 'V':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftClosingRevision_caption;
                            break;
                        case 'C':
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption =
                                projectStruct_btn_btnMoveLeftClosing_caption;
                            break;
                        // Unlisted previous states land here, including 'H', 'I' and 'J', which
                        // the next-state switch does handle.
                        default:
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Caption = projectStruct_btn_btnMoveLeft_caption;
                            break;
                    }

                    // Tabs for 'Y' nodes: effort and budget are always shown in this branch, and
                    // the actions tab mirrors _showActions.
                    neoUltraExplorerProject1.TabEffortVisible = true;
                    neoUltraExplorerProject1.TabBudgetVisible = true;

                    if (_showActions)
                        neoUltraExplorerProject1.TabActionsVisible = true;
                    else
                        neoUltraExplorerProject1.TabActionsVisible = false;
                    // The Gantt tab is shown when _ShowGantt is set but is not hidden when it is
                    // clear, so it keeps its earlier visibility. The 'R' branch below holds the
                    // only HideGanttTab call in this method.
                    if (_ShowGantt)
                    {
                        neoUltraExplorerProject1.ShowGanttTab();
                    }
                    // The report tab is shown only for 'Y' nodes. Every other key letter hides it
                    // first thing in the else branch.
                    neoUltraExplorerProject1.ShowReportTabWithoutSelect();

                    // Settings common to all 'Y' nodes, made before the Tag letter is examined.
                    // Adding a project or an area is off; editing and duplicating are on.
                    // btnCancel and btnEdit get their project captions and tooltips, replacing any
                    // task text an earlier call on a 'T' node assigned.
                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                    ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText = projectStruct_btn_btnCancel_ToolTip;
                    ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancel_caption;
                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Caption = projectStruct_btn_btnEdit_caption;
                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.ToolTipText = projectStruct_btn_btnEdit_ToolTip;
                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                    ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.Enabled = false;
                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = false;
                    // btnDuplicate is enabled for every 'Y' node, whatever the Tag letter.
                    ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Enabled = true;
                    // The Tag letter picks the editing tools, in three groups. 'X' and 'H' allow
                    // delete, edit and the active toggle, but not cancel or adding tasks. 'E',
                    // 'P', 'R', 'I', 'O', 'A', 'N' and 'G' allow cancel, edit and both add-task
                    // tools, but not delete or the active toggle. 'V' and 'C' allow cancel and
                    // edit only. Any other letter leaves btnEdit enabled from above and the
                    // remaining tools disabled from the reset.
                    switch (type[0])
                    {
                        // No-op letters: the tools stay as the reset and the common settings above
                        // left them.
                        case 'B':
                            break;
                        case 'D':
                            break;
                        case 'F':
                            break;
                        case 'J':
                            break;
                        case 'K':
                            break;
                        case 'L':
                            break;
                        case 'M':
                            break;
                        case 'Q':
                            break;
                        case 'W':
                            break;
                        case 'X':
                            // Setting btnCancel, btnAddTask and btnAddTaskSpeed to false repeats
                            // the reset. What changes state here is that delete and active are
                            // turned on.
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = true;
                            break;
                        case 'H':
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = true;
                            break;
                        case 'E':
                            // 'E' is the first of eight letters with the same result: 'E', 'P',
                            // 'R', 'I', 'O', 'A', 'N' and 'G'. The order of assignments inside a
                            // case does not matter, since each one sets a different property.
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            break;
                        case 'P':
                            // The using statement's body is only the next statement. The NHSession
                            // is therefore created and disposed around the btnCancel assignment
                            // alone, and the rest of this case runs after it is disposed.
                            using (NHSession session = new NHSession())
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'R':
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'I':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'O':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'A':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        // 'V' and 'C' differ from the eight letters above only by keeping both
                        // add-task tools disabled. Example: Tag "88|V" ends with btnCancel and
                        // btnEdit enabled, and btnDelete, btnAddTask, btnAddTaskSpeed and
                        // btnActive disabled.
                        case 'V':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'N':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'C':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                        case 'G':
                            ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                            break;
                    }
                }
                #endregion
                #region [TASK]
                else
                {
                    // For every key letter other than 'Y', the report tab is hidden before the
                    // letter is examined, so it is hidden even when no branch below matches.
                    neoUltraExplorerProject1.HideReportTab();
                    // 'T' nodes, the region marked TASK.
                    if (keyType[0].Equals('T'))
                    {
                        // Budget is hidden and effort is shown. Gantt and actions follow the same
                        // flags as for 'Y' nodes, and again the Gantt tab is not hidden when
                        // _ShowGantt is false.
                        neoUltraExplorerProject1.TabBudgetVisible = false;
                        if (_ShowGantt)
                        {
                            neoUltraExplorerProject1.ShowGanttTab();
                        }
                        if (_showActions)
                            neoUltraExplorerProject1.TabActionsVisible = true;
                        else
                            neoUltraExplorerProject1.TabActionsVisible = false;

                        neoUltraExplorerProject1.TabEffortVisible = true;

                        // Settings common to all 'T' nodes. Delete and edit are enabled with task
                        // captions and tooltips, cancel and the active toggle start disabled, and
                        // duplicate is on. btn_Add_Project is not set here, so under letters that
                        // do not set it below it keeps its previous state.
                        ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption = projectStruct_btn_btnDeleteTask_caption;
                        ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText = projectStruct_btn_btnDeleteTask_ToolTip;
                        ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Caption = projectStruct_btn_btnEditTask_caption;
                        ultraToolbarsManager1.Tools["btnEdit"].SharedProps.ToolTipText = projectStruct_btn_btnEditTask_ToolTip;
                        ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Enabled = true;
                        // Tag letter switch for 'T' nodes. Only 'E' and 'N' enable btnCancel, only
                        // 'J' enables btnActive, and 'E', 'P', 'R', 'A', 'G' and 'N' enable both
                        // add-task tools. Example: Tag "9|P" ends with delete, edit, duplicate and
                        // both add-task tools enabled, and cancel and active disabled.
                        switch (type[0])
                        {
                            // No-op letters for 'T' nodes keep the common settings just above.
                            case 'B':
                                break;
                            case 'D':
                                break;
                            case 'F':
                                break;
                            case 'I':
                                break;
                            case 'O':
                                break;
                            case 'Q':
                                break;
                            case 'W':
                                break;
                            // 'X' and 'H' give btnCancel its task caption and tooltip but leave it
                            // disabled from the common settings. They also turn off adding tasks
                            // and projects. Disabling the move buttons repeats the reset.
                            case 'X':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            case 'H':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            // The delete caption and tooltip set here repeat what the common
                            // settings already assigned. The changes that matter are enabling
                            // cancel and both add-task tools.
                            case 'E':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption =
                                    projectStruct_btn_btnDeleteTask_caption;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnDeleteTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;

                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            // 'J' leaves btnCancel off but turns btnActive on, giving it the task
                            // caption and tooltip. It does not touch btn_Add_Project.
                            case 'J':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption =
                                    projectStruct_btn_btnDeleteTask_caption;
                                ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnDeleteTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnActive"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnActive"].SharedProps.Caption =
                                    projectStruct_btn_btnActiveTask_caption;
                                ultraToolbarsManager1.Tools["btnActive"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnActiveTask_ToolTip;
                                break;
                            // 'P', 'R', 'A' and 'G' set the task caption on btnCancel but never
                            // enable it, so it stays disabled from the common settings. Adding
                            // tasks is allowed; adding projects is not.
                            case 'P':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            case 'R':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            case 'A':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            case 'G':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            // 'V' matches 'P' except that both add-task tools stay off.
                            case 'V':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText =
                                    projectStruct_btn_btnCancelTask_ToolTip;
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancelTask_caption;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                break;
                            // 'N' enables btnCancel without setting its caption or tooltip, so the
                            // button keeps the text last assigned. 'N' also leaves btn_Add_Project
                            // unchanged.
                            case 'N':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = true;
                                break;
                            // 'C' disables cancel and both add-task tools. btnEdit was already on
                            // from the common settings.
                            case 'C':
                                ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                                ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                                ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                                break;
                        }
                    }
                        #endregion
                    #region [AREA]
                    else
                    {
                        // 'R' nodes, in the region marked AREA. A key letter other than 'Y', 'T',
                        // 'R' or 'A' matches nothing, so after the report tab is hidden the
                        // toolbar stays in its reset state.
                        if (keyType[0].Equals('R'))
                        {
                            // The list tab is selected and the effort, budget and actions tabs are
                            // hidden.
                            neoUltraExplorerProject1.SelectListTab();
                            neoUltraExplorerProject1.TabEffortVisible = false;
                            neoUltraExplorerProject1.TabBudgetVisible = false;
                            neoUltraExplorerProject1.TabActionsVisible = false;
                            // btnAddArea is off for the eight letters listed. It is on for every
                            // other letter, including 'E', 'H', 'X' and letters handled by no
                            // case.
                            if (type[0] == 'P' || type[0] == 'R' || type[0] == 'A' || type[0] == 'V' || type[0] == 'C' ||
                                type[0] == 'W' || type[0] == 'N' || type[0] == 'G')
                            {
                                ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = false;
                            }
                            else
                            {
                                ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = true;
                            }
                            // btn_Add_Project is off for 'W', and for 'P' only when the Key's
                            // number is 0. keyId is converted again here, and that cannot fail
                            // because the same string was already converted at the top. Example:
                            // Key "0|R" with Tag "5|P" disables it, while Key "7|R" with Tag "5|P"
                            // enables it with the proposal caption.
                            if (((type[0] == 'P') && (Convert.ToInt32(keyId) == 0)) || (type[0] == 'W'))
                            {
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                            }
                            else
                            {
                                // The caption comes from the Tag letter, and 'E', 'H' and 'X'
                                // share the plain add-project caption. Letters with an empty case
                                // keep the caption last assigned, yet the button is still enabled
                                // after the switch.
                                switch (type[0])
                                {
                                    case 'P':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectProposal;
                                        break;
                                    case 'R':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectPlanningRevision;
                                        break;
                                    case 'A':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectAproving;
                                        break;
                                    case 'N':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectAprovingDean;
                                        break;
                                    case 'G':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectDetailChanges;
                                        break;
                                    case 'E':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProject;
                                        break;
                                    case 'C':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectClosing;
                                        break;
                                    case 'V':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProjectClosingRevision;
                                        break;
                                    case 'H':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProject;
                                        break;
                                    case 'X':
                                        ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                            projectStruct_btn_btnAddProject;
                                        break;
                                    case 'B':
                                        break;
                                    case 'D':
                                        break;
                                    case 'F':
                                        break;
                                    case 'O':
                                        break;
                                    case 'Q':
                                        break;
                                    // 'W' never reaches this switch, since the condition above
                                    // sends it to the branch that disables the button.
                                    case 'W':
                                        break;
                                }
                                // Every letter that reaches this else ends with the button
                                // enabled, whether it is listed or not.
                                ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = true;
                            }


                            // btnCancel gets back its project caption and tooltip. The Enabled
                            // assignments that follow repeat the reset for cancel, both move
                            // buttons, both edit tools and both add-task tools.
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.ToolTipText = projectStruct_btn_btnCancel_ToolTip;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Caption = projectStruct_btn_btnCancel_caption;
                            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTask"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnAddTaskSpeed"].SharedProps.Enabled = false;
                            neoUltraExplorerProject1.webBrowser.DocumentText = "";
                            ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Enabled = false;
                            // This is the only HideGanttTab call in the method. 'A' nodes neither
                            // hide the Gantt tab nor change the web browser's DocumentText.
                            neoUltraExplorerProject1.HideGanttTab();
                        }
                        else if (keyType[0].Equals('A'))
                        {
                            // 'A' nodes get the same tab handling as 'R' nodes, without the Gantt
                            // and browser changes.
                            neoUltraExplorerProject1.SelectListTab();
                            neoUltraExplorerProject1.TabEffortVisible = false;
                            neoUltraExplorerProject1.TabBudgetVisible = false;
                            neoUltraExplorerProject1.TabActionsVisible = false;
                            // For 'A' nodes, only 'E', 'H' and 'X' enable adding projects and
                            // areas. Under 'H', delete stays disabled from the reset. Any other
                            // letter disables delete, btn_Add_Project and btnAddArea.
                            switch (type[0])
                            {
                                // 'E' enables every tool an 'A' node can get: adding projects and
                                // areas, editing, and deleting with the area caption and tooltip.
                                case 'E':
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                        projectStruct_btn_btnAddProject;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption = projectStruct_btn_btnDeleteArea_caption;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText = projectStruct_btn_btnDeleteArea_ToolTip;
                                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Caption = projectStruct_btn_btnAddArea;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = true;
                                    break;
                                // 'H' enables the same tools as 'E' except delete, and it does not
                                // change btnDelete's caption or tooltip.
                                case 'H':
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                        projectStruct_btn_btnAddProject;
                                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Caption = projectStruct_btn_btnAddArea;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = true;
                                    break;
                                // 'X' ends with the same tools enabled and the same captions as
                                // 'E'.
                                case 'X':
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Caption =
                                        projectStruct_btn_btnAddProject;
                                    ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = true;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Caption =
                                        projectStruct_btn_btnDeleteArea_caption;
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.ToolTipText =
                                        projectStruct_btn_btnDeleteArea_ToolTip;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Caption = projectStruct_btn_btnAddArea;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = true;

                                    break;
                                // Disabling btnDelete repeats the reset. The assignments that
                                // change state here are the two add tools, which the reset does
                                // not cover. btnEdit stays disabled for these letters.
                                default:
                                    ultraToolbarsManager1.Tools["btnDelete"].SharedProps.Enabled = false;
                                    ultraToolbarsManager1.Tools["btn_Add_Project"].SharedProps.Enabled = false;
                                    ultraToolbarsManager1.Tools["btnAddArea"].SharedProps.Enabled = false;
                                    break;
                            }
                            // Duplicate is off for every 'A' node, whatever the Tag letter.
                            ultraToolbarsManager1.Tools["btnDuplicate"].SharedProps.Enabled = false;
                        }
                    }
                        #endregion
                }
            }
                #endregion
        }
    }
}
