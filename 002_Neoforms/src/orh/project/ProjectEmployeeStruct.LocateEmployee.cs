/*
 * Finds an employee's node in the explorer tree from an initial letter and an employee id, selects
 * it, and sets up the explorer toolbar for that selection. The search walks the letter groups
 * under the tree's first root node, expands the matching group, then scans its children for a tag
 * that ends in the id. The toolbar layout depends on whether the node's tag starts with "AI" and
 * otherwise on the form's _selectedStatus field. For status 'Z' the employee's own status is
 * loaded from the database. The new-user notification button is then hidden whenever
 * _academicSecretaryMail is null or empty.
 */
#region Using directives

using System;
using System.Windows.Forms;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;

using Infragistics.Shared;

#endregion

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeStruct : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the tree node for employee id under the group whose text, uppercased, equals
        /// initial, and updates the toolbar to match; if no group or child matches, only the
        /// notification check at the end changes the toolbar.
        /// </summary>
        private void LocateEmployeeInTree(string initial, int id)
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.LocateEmployeeInTree", integradbaccess.util.Log.DEBUG);

            // Folds accented uppercase vowels to their plain letter so that, for example, "É"
            // finds the "E" group. Only the uppercase forms listed are mapped, and the group text
            // is uppercased before comparing, so callers should pass an uppercase initial.
            if (initial.Equals("Á") || initial.Equals("À") || initial.Equals("Ä") || initial.Equals("Â"))
            {
                initial = "A";
            }
            else if (initial.Equals("É") || initial.Equals("È") || initial.Equals("Ë") || initial.Equals("Ê"))
            {
                initial = "E";
            }
            else if (initial.Equals("Í") || initial.Equals("Ì") || initial.Equals("Ï") || initial.Equals("Î"))
            {
                initial = "I";
            }
            else if (initial.Equals("Ó") || initial.Equals("Ò") || initial.Equals("Ö") || initial.Equals("Ô"))
            {
                initial = "O";
            }
            else if (initial.Equals("Ú") || initial.Equals("Ù") || initial.Equals("Ü") || initial.Equals("Û"))
            {
                initial = "U";
            }

            // Raised while the method expands and selects nodes itself, and lowered again at the
            // end, so other code in the class can tell these changes from the user's.
            _changingNodes = true;


            // Letter groups sit one level below the first root node; the loop does not stop at the
            // first matching group, so every group with that text is searched.
            foreach (UltraTreeNode first in employeeExplorer.explorerTree.RootNodes[0].Nodes)
            {
                if (first.Text.ToUpper().Equals(initial))
                {
                    first.Expanded = true;
                    // Expanding a group and then pumping the message queue lets the tree react to
                    // the expansion before its children are scanned.
                    Application.DoEvents();

                    foreach (UltraTreeNode children in first.Nodes)
                    {
                        // Tags are expected to hold a three-character prefix followed by the id,
                        // for example "AI-42": Substring(3) yields "42", which matches id 42. A
                        // tag shorter than three characters would make Substring throw.
                        if (children.Tag != null && children.Tag.ToString().Substring(3).Equals(id.ToString()))
                        {
                            children.Selected = true;

                            // Tags whose part before the first '-' is "AI" get a fixed layout:
                            // actions enabled, while every status-change button, delete and notify
                            // are hidden, whatever _selectedStatus is.
                            if (children.Tag.ToString().Split('-')[0].ToString() == "AI")
                            {
                                explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
                            }
                            else
                            {
                                
                                // For every other tag the layout follows _selectedStatus. Each
                                // status block ends with break, which leaves the child loop
                                // straight away, so the break after the whole if/else is only
                                // reached for 'AI' tags and for statuses with no block here.
                                explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;

                                // Status 'A' offers the 'H' and 'X' changes, keeps New enabled and
                                // shows the notification button, which the check after the loops
                                // may still hide.
                                if (_selectedStatus == 'A')
                                {
                                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                                    explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;
                                    break;
                                }

                                // Status 'H' offers only the change to 'A', shows Delete and
                                // disables New.
                                if (_selectedStatus == 'H')
                                {
                                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                    break;
                                }

                                // Status 'P' offers 'A' and 'X' and shows Delete. Unlike the other
                                // cases it hides New and the views combo and label rather than
                                // disabling them, and makes the item actions button visible as
                                // well as enabled.
                                if (_selectedStatus == 'P')
                                {
                                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["cmbViews"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["lblViews"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnItemActions"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                                    break;
                                }

                                // Status 'X' offers only the change to 'Y' and keeps New enabled.
                                if (_selectedStatus == 'X')
                                {
                                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                                    explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;
                                    break;
                                }

                                // Status 'Y' offers only 'X', shows Delete and disables New.
                                if (_selectedStatus == 'Y')
                                {
                                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                    break;
                                }

                                // For 'Z' the list status does not fix the layout, so the
                                // employee's stored status decides it.
                                if (_selectedStatus == 'Z')
                                {
                                    // Reuses the tag text after the three-character prefix as the
                                    // employee key; it already matched id.ToString(), so it
                                    // converts back to the same number.
                                    int employeeOriginalId = Convert.ToInt32(children.Tag.ToString().Substring(3));
                                    Orh_Emp_Employee employee;

                                    // The DAO load runs while an NHSession is open, and the
                                    // session is disposed before the status is read from the
                                    // loaded employee.
                                    using (NHSession session = new NHSession())
                                    {
                                        employee = new Orh_Emp_EmployeeDao().Load(employeeOriginalId);
                                    }

                                    // A stored status of 'Y' gets the same layout as the 'Y' case
                                    // above.
                                    if (employee.Status == 'Y')
                                    {
                                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                    }
                                    else
                                    {
                                        // A stored status of 'H' gets the same layout as the 'H'
                                        // case; any other stored status leaves the toolbar as it
                                        // was, apart from item actions being enabled.
                                        if (employee.Status == 'H')
                                        {
                                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                            explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                            explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                            explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                            explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                            explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                        }
                                    }

                                    break;
                                }
                            }

                            // Ends the child scan for 'AI' tags and for unlisted statuses once the
                            // matching node has been handled.
                            break;
                        }
                    }
                }
            }

            // Runs after the search whether or not a node was found, so it overrides any earlier
            // layout: notify stays hidden unless _academicSecretaryMail exists and has a non-empty
            // Value.
            if (_academicSecretaryMail == null)
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            else
            {
                if (string.IsNullOrEmpty(_academicSecretaryMail.Value))
                    explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }

            // Lowered only when the method completes normally.
            _changingNodes = false;
        }
    }
}
