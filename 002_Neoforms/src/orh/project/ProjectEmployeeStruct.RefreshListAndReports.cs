/*
 * Refreshes the employee explorer's grid, report browsers and toolbar to match the node selected
 * in the employee tree. RefreshList branches on the selected node's Tag. The root and letter nodes
 * load employees and users through DAOs inside an NHSession, build the shared _employeeTable from
 * them and bind it to the grid. An employee node renders its HTML reports and sets which status
 * buttons show, based on _selectedStatus. BuildHTMLReport fills the main browser, and
 * BuildHTMLReport2 fills the second browser from the stored short CV HTML returned by
 * GetHtmlReport2, after replacing its placeholders.
 */
namespace Neo.forms.orh.project
{
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using IntegraDBAccess.Core;
    using integradbaccess.Core;
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using integradbaccess.util;
    using ZalnoTra;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class ProjectEmployeeStruct : Form
    {
        /// <summary>
        /// Rebuilds the right-hand pane for the current tree selection. The views combo, its label
        /// and the item actions menu are re-enabled first. Item actions is then disabled again for
        /// multi-selection and for the root and letter nodes. The root node text is refreshed with
        /// an employee count whenever a single node is selected.
        /// </summary>
        private void RefreshList()
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode activeNode;
            int num;
            Log.Write("ProjectEmployeeStruct.RefreshList", Log.DEBUG);
            ((ComboBoxTool)this.explorerToolbar.Tools["cmbViews"]).SharedProps.Enabled = true;
            this.explorerToolbar.Tools["lblViews"].SharedProps.Enabled = true;
            this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
            // With nothing selected, the method returns before the wait cursor is raised, and the
            // grid and reports keep their previous content.
            if (this.employeeExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                return;
            }
            if (this.employeeExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
            }
            else
            {
                // Exactly one node is selected, so the wait cursor is raised here and lowered at
                // the end of the method.
                activeNode = this.employeeExplorer.explorerTree.SelectedNodes[0];
                Program.IncWaitCursor();
                if (activeNode != null)
                {
                    // The root node lists every employee with the selected status, switches to the
                    // list tab and drops any report styling from a previous employee selection.
                    if (activeNode.Tag.Equals("ROOT"))
                    {
                        this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
                        this.employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
                        this.employeeExplorer.SelectListTab();
                        Convert.ToInt32(((ComboBoxTool)this.explorerToolbar.Tools["cmbViews"]).Value);
                        List<Orh_Emp_Employee> list3 = new List<Orh_Emp_Employee>();
                        List<Gen_User> list4 = new List<Gen_User>();
                        using (new NHSession())
                        {
                            // Status 'Z' is never queried directly. It is served by appending the
                            // 'Y' results to the 'H' results, for both employees and users, so the
                            // table holds both groups before the grid sorts it.
                            if (this._selectedStatus == 'Z')
                            {
                                list3 = new Orh_Emp_EmployeeDao().ListByStatus('H');
                                list3.AddRange(new Orh_Emp_EmployeeDao().ListByStatus('Y'));
                                list4 = new Gen_UserDao().ListByEmployeeStatus('H');
                                list4.AddRange(new Gen_UserDao().ListByEmployeeStatus('Y'));
                            }
                            else
                            {
                                list3 = new Orh_Emp_EmployeeDao().ListByStatus(this._selectedStatus);
                                list4 = new Gen_UserDao().ListByEmployeeStatus(this._selectedStatus);
                            }
                            this._employeeTable = this.CreateDataTable(list3, list4);
                        }
                        this.employeeExplorer.explorerGrid.DataSource = this._employeeTable;
                        // FullName is added as a sort column only when the band does not already
                        // sort by it, so repeated refreshes of the root node do not register it
                        // again.
                        if (!this.employeeExplorer.explorerGrid.Column("FullName").Band.SortedColumns.Exists("FullName"))
                        {
                            this.employeeExplorer.explorerGrid.Column("FullName").Band.SortedColumns.Add("FullName", false);
                        }
                        this.FormatList();
                    }
                    else if (activeNode.Tag.Equals("LETTER"))
                    {
                        // A letter node lists only employees whose surname starts with that
                        // letter, using the same status handling as the root node.
                        this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
                        this.employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
                        this.employeeExplorer.SelectListTab();
                        int selectedView = ((ComboBoxTool) this.explorerToolbar.Tools["cmbViews"]).SelectedIndex;
                        List<Orh_Emp_Employee> list5 = new List<Orh_Emp_Employee>();
                        List<Gen_User> list6 = new List<Gen_User>();
                        using (new NHSession())
                        {
                            if (this._selectedStatus == 'Z')
                            {
                                // Only the first character of the node text is used, uppercased
                                // and followed by "%". For example, a node text of "m" gives the
                                // pattern "M%".
                                list5 = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(activeNode.Text.ToUpper()[0] + "%", 'H');
                                list5.AddRange(new Orh_Emp_EmployeeDao().ListBySurnameByStatus(activeNode.Text.ToUpper()[0] + "%", 'Y'));
                                // Users are fetched by status only, not by surname, so the user
                                // list passed to CreateDataTable is the same one the root node
                                // would use.
                                list6 = new Gen_UserDao().ListByEmployeeStatus('H');
                                list6.AddRange(new Gen_UserDao().ListByEmployeeStatus('Y'));
                            }
                            else
                            {
                                list5 = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(activeNode.Text.ToUpper()[0] + "%", this._selectedStatus);
                                list6 = new Gen_UserDao().ListByEmployeeStatus(this._selectedStatus);
                            }
                            this._employeeTable = this.CreateDataTable(list5, list6);
                        }
                        this.employeeExplorer.explorerGrid.DataSource = this._employeeTable;
                        this.FormatList();
                    }
                    else if (!this._userClickedOnList)
                    {
                        // Any other node is treated as an employee node, unless the selection came
                        // from clicking the list. The id is the text after the first three
                        // characters of the tag, and the text before the first '-' is its prefix.
                        // For example, the tag "AI-17" gives the id 17 and the prefix "AI". A tag
                        // whose remainder is not numeric makes Convert.ToInt32 throw.
                        num = Convert.ToInt32(activeNode.Tag.ToString().Substring(3));
                        // For this company name both report tabs are shown and both reports are
                        // built. Otherwise only the main report is built, and its tab is selected.
                        if (Program.CompanyName == "SYREREN")
                        {
                            this.employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
                            this.employeeExplorer.ShowBothReportTabs();
                            this.BuildHTMLReport(num);
                            this.BuildHTMLReport2(num);
                        }
                        else
                        {
                            this.BuildHTMLReport(num);
                            this.employeeExplorer.SelectReportTab();
                        }

                        // Employees with the "AI" prefix get the item actions menu without any
                        // status change, delete or notify buttons.
                        if (activeNode.Tag.ToString().Split(new char[] { '-' })[0].ToString() == "AI")
                        {
                            this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                            this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                            this.explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
                        }
                        else
                        {
                            this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                            // Each status exposes only the status buttons it can move to. 'A'
                            // shows H and X plus notify, 'H' shows A plus delete, 'P' shows A and
                            // X plus delete, 'X' shows Y plus notify, and 'Y' shows X plus delete.
                            // Statuses 'A' and 'X' enable New, while 'H' and 'Y' disable it.
                            if (this._selectedStatus == 'A')
                            {
                                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                                this.explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;
                            }
                            else if (this._selectedStatus == 'H')
                            {
                                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                            }
                            else if (this._selectedStatus == 'P')
                            {
                                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                // Unlike the other branches, 'P' hides New and the views combo and
                                // label through Visible. The top of this method restores only
                                // Enabled, so this method never makes them visible again.
                                this.explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;

                                this.explorerToolbar.Tools["cmbViews"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["lblViews"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnItemActions"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;

                            }
                            else if (this._selectedStatus == 'X')
                            {
                                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                                this.explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;
                            }
                            else if (this._selectedStatus == 'Y')
                            {
                                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                            }
                            else if (this._selectedStatus == 'Z')
                            {
                                // The combined 'Z' view has no status of its own, so the employee
                                // is loaded and its stored status picks the same button layout as
                                // the 'Y' or 'H' branch. Any other stored status leaves the status
                                // buttons as the previous refresh set them.
                                Orh_Emp_Employee employee;
                                using (new NHSession())
                                {
                                    employee = new Orh_Emp_EmployeeDao().Load(num);
                                }
                                if (employee.Status == 'Y')
                                {
                                    this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                                    this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                    this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                }
                                else if (employee.Status == 'H')
                                {
                                    this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                    this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                                    this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                                    this.explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                                }
                            }
                        }
                    }

                    // The count in brackets on the root node is replaced with a fresh one, keeping
                    // the text before the first '('. For example, "Employees (12)" with 15
                    // matching employees becomes "Employees (15)".
                    string text = this.employeeExplorer.explorerTree.RootNodes[0].Text;
                    this.employeeExplorer.explorerTree.RootNodes[0].Text = text.Split(new char[] { '(' })[0] + "(" + this.getNumEmployeesByStatus(this._selectedStatus) + ")";
                }
                else
                {
                    // With no active node, the grid is bound to an empty table built from an empty
                    // employee list.
                    List<Orh_Emp_Employee> emptyList = new List<Orh_Emp_Employee>();
                    this._employeeTable = this.CreateDataTable(emptyList);
                    this.employeeExplorer.explorerGrid.DataSource = this._employeeTable;
                    this.FormatList();
                }
            }

            // The notify button is hidden when no academic secretary mail setting exists or its
            // value is empty. This overrides the visibility set by the 'A' and 'X' branches above,
            // and it also runs for a multi-node selection.
            if (this._academicSecretaryMail == null)
            {
                this.explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            else if (string.IsNullOrEmpty(this._academicSecretaryMail.Value))
            {
                this.explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            // Lowers the wait cursor raised for a single selection.
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Shows the employee's short CV in the second report browser. The stored HTML carries
        /// $NAME$ placeholders that are replaced with this form's report2 caption properties.
        /// </summary>
        private void BuildHTMLReport2(int empID)
        {
            string htmlReport = this.GetHtmlReport2(empID);
            if (htmlReport != null)
            {
                // String.Replace substitutes every occurrence of each placeholder. Placeholders
                // not listed here stay in the HTML as they are.
                htmlReport = htmlReport.Replace("$ACADEMIC_TRAINING$", this.ProjectEmployeeStruct_report2_AcademicTrainings);
                htmlReport = htmlReport.Replace("$INTEREST_AREAS$", this.ProjectEmployeeStruct_report2_InterestAreas);
                htmlReport = htmlReport.Replace("$BIOGRAPHY$", this.ProjectEmployeeStruct_report2_Biography);
                htmlReport = htmlReport.Replace("$SELECTED_PUBLICATIONS$", this.ProjectEmployeeStruct_report2_SelectedPublications);
                htmlReport = htmlReport.Replace("$CONTACT$", this.ProjectEmployeeStruct_report2_Contact);
                htmlReport = htmlReport.Replace("$MOBILE$", this.ProjectEmployeeStruct_report2_Mobile);
                htmlReport = htmlReport.Replace("$FAX$", this.ProjectEmployeeStruct_report2_Fax);
                htmlReport = htmlReport.Replace("$EMPLOYEE_PICTURE$", this.ProjectEmployeeStruct_report2_EmployeePicture);
            }
            // When no short CV exists, htmlReport is still null and is assigned to DocumentText as
            // it is.
            this.employeeExplorer.webBrowserReport2.DocumentText = htmlReport;
        }

        /// <summary>
        /// Loads the short CV record for the employee id inside its own session. It returns the
        /// record's ShortCv HTML, or null when Load yields no record.
        /// </summary>
        private string GetHtmlReport2(int empID)
        {
            using (new NHSession())
            {
                Orh_Emp_EmployeeShortCV cv = new Orh_Emp_EmployeeShortCVDao().Load(empID);
                if (cv != null)
                {
                    return cv.ShortCv;
                }
            }
            return null;

        }

        /// <summary>
        /// Builds the main HTML report for the employee and shows it in the first report browser.
        /// </summary>
        private void BuildHTMLReport(int empID)
        {
            this.employeeExplorer.webBrowser.DocumentText = this.BuildAndReturnHTMLReport(empID);
        }
    }
}
