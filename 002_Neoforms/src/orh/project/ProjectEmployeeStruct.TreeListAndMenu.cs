using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;
using Neo.forms.application;
using NeoUtils;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeStruct : Form
    {
        /// <summary>
        /// Loads the administration items of the work centres ("CT"), cost centres ("CC") and
        /// types ("TI") into _admItemTable, where the grid rows look up their names by pk_AdmID.
        /// </summary>
        public void LoadAdmItems()
        {
            Log.Write("ProjectEmployeeStruct.LoadAdmItems", Log.DEBUG);

            List<string> admParTypes = new List<string>();
            admParTypes.Add("CT");
            admParTypes.Add("CC");
            admParTypes.Add("TI");
            using (new NHSession())
            {
                _admItemTable = new Gen_AdministrationItemDao().ListByTypesSimple(admParTypes);
            }
        }

        /// <summary>
        /// The count is read inside its own session, which is disposed before the value is
        /// returned. 'Z' counts 'H' and 'Y' together, as the lists of that view do.
        /// </summary>
        private int getNumEmployeesByStatus(char status)
        {
            int numEmployees = 0;
            using (new NHSession())
            {
                if (status == STATUS_ALL_HISTORICAL)
                    numEmployees = new Orh_Emp_EmployeeDao().GetNumEmployeesByStatus('H') + new Orh_Emp_EmployeeDao().GetNumEmployeesByStatus('Y');
                else
                    numEmployees = new Orh_Emp_EmployeeDao().GetNumEmployeesByStatus(status);
            }

            return numEmployees;
        }

        #region Nodes
        /// <summary>
        /// Rebuilds the letter level by merging the sorted initials from the database with the
        /// letter nodes already in the tree. Existing nodes are reused so their expanded and
        /// selected state survives.
        /// </summary>
        private void RefreshTree()
        {
            Program.IncWaitCursor();
            UltraTreeNode explorerNode = employeeExplorer.explorerTree.RootNodes[0];
            UltraTreeNode nodeSelected = null;
            UltraTreeNode templateNode = new UltraTreeNode();
            List<char> initials = new List<char>();
            UltraTreeNode[] arrNodes = new UltraTreeNode[0];
            int i = 0;

            using (new NHSession())
            {
                initials = ListInitialsBySelectedStatus();
                arrNodes = new UltraTreeNode[initials.Count];
                foreach (UltraTreeNode n in explorerNode.Nodes)
                {
                    //STEP 1: initial nodes with 0 children
                    while ((initials.Count > 0) && (initials[0].ToString().ToUpper()[0] < n.Text.ToUpper()[0]))
                    {
                        arrNodes[i] = CreateLetterNode(initials[0]);
                        i++;
                        initials.RemoveAt(0);
                    }
                    //STEP 2: fill crrNode with items or add dummy
                    if ((initials.Count > 0) && (initials[0].ToString().ToUpper()[0] == n.Text.ToUpper()[0]))
                    {
                        if (n.Expanded)
                        {
                            List<Orh_Emp_Employee> people = ListPeopleBySelectedStatus(n.Text.ToUpper()[0].ToString());
                            n.Nodes.Clear();
                            if (people.Count > 0)
                            {
                                foreach (Orh_Emp_Employee empl in people)
                                {
                                    n.Nodes.Add(CreateEmployeeNode(empl));
                                }
                            }
                            else
                            {
                                n.Expanded = false;
                                n.Nodes.Add((UltraTreeNode)templateNode.Clone());
                            }
                        }
                        else
                        {
                            n.Nodes.Clear();
                            n.Nodes.Add((UltraTreeNode)templateNode.Clone());
                        }
                        if (n.Selected)
                            nodeSelected = n;
                        arrNodes[i] = n;
                        i++;
                        initials.RemoveAt(0);
                    }
                }
            }
            //STEP 3: add all the remaining letters
            while (initials.Count > 0)
            {
                arrNodes[i] = CreateLetterNode(initials[0]);
                i++;
                initials.RemoveAt(0);
            }

            explorerNode.Nodes.Clear();
            for (int k = 0; k < arrNodes.Length; k++)
                explorerNode.Nodes.Add(arrNodes[k]);

            if (nodeSelected != null)
            {
                nodeSelected.Selected = true;
            }
            else if ((explorerNode.Nodes != null) && (explorerNode.Nodes.Count > 0))
            {
                explorerNode.Nodes[0].Selected = true;
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Loads children lazily. The root gets one letter node per initial, and a letter gets its
        /// employees sorted by surname. Other tags are left untouched.
        /// </summary>
        private void ExpandTreeNode(UltraTreeNode expandedItem)
        {
            Program.IncWaitCursor();
            UltraTreeNode templateNode = new UltraTreeNode();
            if ((string)expandedItem.Tag == TAG_ROOT)
            {
                expandedItem.Nodes.Clear();
                List<char> initials = new List<char>();
                using (new NHSession())
                {
                    initials = ListInitialsBySelectedStatus();
                }
                foreach (char item in initials)
                {
                    expandedItem.Nodes.Add(CreateLetterNode(item));
                }
            }
            else if ((string)expandedItem.Tag == TAG_LETTER)
            {
                List<Orh_Emp_Employee> people = new List<Orh_Emp_Employee>();
                using (new NHSession())
                {
                    people = ListPeopleBySelectedStatus(expandedItem.Text.ToUpper()[0].ToString());
                }
                expandedItem.Nodes.Clear();
                if (people.Count > 0)
                {
                    foreach (Orh_Emp_Employee empl in people)
                    {
                        expandedItem.Nodes.Add(CreateEmployeeNode(empl));
                    }
                }
                else
                {
                    expandedItem.Expanded = false;
                    expandedItem.Nodes.Add((UltraTreeNode)templateNode.Clone());
                }
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Letter node with an empty child, so it shows an expander and loads its people when
        /// expanded.
        /// </summary>
        private UltraTreeNode CreateLetterNode(char initial)
        {
            UltraTreeNode newNode = new UltraTreeNode();
            newNode.Text = initial.ToString().ToUpper();
            newNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            newNode.Tag = TAG_LETTER;
            newNode.Nodes.Add(new UltraTreeNode());
            return newNode;
        }

        /// <summary>
        /// Person node. The tag is the employee's status letter, "I" for an integrated employee or
        /// "N" otherwise, a dash and the id, for example "AI-42": the id is read from the fourth
        /// character on, and an "AI" node gets no status change, delete or notify action.
        /// </summary>
        private UltraTreeNode CreateEmployeeNode(Orh_Emp_Employee empl)
        {
            Bitmap employeeStatusImg = Neo.Properties.Resources._16_PERSON;
            switch (empl.Status)
            {
                case 'A':
                    employeeStatusImg = Neo.Properties.Resources._16_USER_GREEN;
                    break;
                case 'H':
                    employeeStatusImg = Neo.Properties.Resources._16_USER_RED;
                    break;
                case 'P':
                case 'Y':
                    employeeStatusImg = Neo.Properties.Resources._16_USER_ORANGE;
                    break;
                case 'X':
                    employeeStatusImg = Neo.Properties.Resources._16_USER_BLUE;
                    break;
            }
            UltraTreeNode item = new UltraTreeNode();
            item.Text = empl.Surname + ", " + empl.Name;
            item.LeftImages.Add(employeeStatusImg);
            item.Tag = empl.Status.ToString() + ((empl.IsIntegrated == true) ? "I" : "N") + "-" + empl.ID;
            return item;
        }

        /// <summary>
        /// Initials of the surnames in the selected status. 'Z' joins those of 'H' and 'Y'. Runs
        /// inside the caller's session.
        /// </summary>
        private List<char> ListInitialsBySelectedStatus()
        {
            Orh_Emp_EmployeeDao empDao = new Orh_Emp_EmployeeDao();
            if (_selectedStatus != STATUS_ALL_HISTORICAL)
                return empDao.ListEmployeesInitialsByStatus(_selectedStatus);

            List<char> initials = empDao.ListEmployeesInitialsByStatus('H');
            foreach (char initial in empDao.ListEmployeesInitialsByStatus('Y'))
            {
                if (!initials.Contains(initial))
                    initials.Add(initial);
            }
            initials.Sort();
            return initials;
        }

        /// <summary>
        /// Employees of the selected status whose surname starts with the letter, sorted by
        /// surname. 'Z' joins 'H' and 'Y'. Runs inside the caller's session.
        /// </summary>
        private List<Orh_Emp_Employee> ListPeopleBySelectedStatus(string letter)
        {
            Orh_Emp_EmployeeDao empDao = new Orh_Emp_EmployeeDao();
            List<Orh_Emp_Employee> people;
            if (_selectedStatus == STATUS_ALL_HISTORICAL)
            {
                people = empDao.ListBySurnameByStatus(letter + "%", 'H');
                people.AddRange(empDao.ListBySurnameByStatus(letter + "%", 'Y'));
            }
            else
            {
                people = empDao.ListBySurnameByStatus(letter + "%", _selectedStatus);
            }
            people.Sort(empDao.GetComparer("Surname", "ASC"));
            return people;
        }
        #endregion

        #region Formateo de campos
        /// <summary>
        /// All layout changes sit between BeginUpdate and EndUpdate so the grid repaints once.
        /// </summary>
        private void FormatList()
        {
            employeeExplorer.explorerGrid.Grid.BeginUpdate();

            if (employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns.Exists("FullName"))
            {
                employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["FullName"].Header.Fixed = true;
                employeeExplorer.explorerGrid.Grid.DisplayLayout.UseFixedHeaders = true;
            }

            //MULTI LINE SETTINGS
            employeeExplorer.explorerGrid.ResetMultilineColumns();
            //MULTI GROUP BY SETTINGS
            employeeExplorer.explorerGrid.ResetGroupByColumns();
            employeeExplorer.explorerGrid.SetGroupByColumns(new string[] { "WorkCenter", "CostCenter" }, true);

            //ITEMS TO SEARCH FOR
            employeeExplorer.explorerGrid.ResetFilteredColumns();
            employeeExplorer.explorerGrid.SetFilteredColumns(new string[] { "WorkCenter", "CostCenter" }, true);

            //COLUMNS TRIMMING
            employeeExplorer.explorerGrid.ResetColumnsTrimming();
            employeeExplorer.explorerGrid.SetColumnsTrimming(new string[] {
            "FullName",
            "ProfEmail",
            "WorkCenter",
            "ProfPhone",
            "ProfMobile",
            "CostCenter"
            }, Infragistics.Win.TextTrimming.EllipsisCharacter);

            //EDITABLE COLUMNS
            employeeExplorer.explorerGrid.Grid.DisplayLayout.ClearGroupByColumns();
            employeeExplorer.explorerGrid.SetColumnsActivation(new string[]{
                "Code",
                "FullName",
                "ProfEmail",
                "WorkCenter",
                "ProfPhone",
                "ProfPhoneExtension",
                "ProfMobile",
                "CostCenter"
            }, Activation.NoEdit, true);

            employeeExplorer.explorerGrid.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            employeeExplorer.explorerGrid.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

            //HIDDEN COLUMNS
            employeeExplorer.explorerGrid.ResetHiddenColumns();
            employeeExplorer.explorerGrid.ResetChooseSelectorColumnsHiddenColumns();
            employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "WorkSubdivision", "EmployeeID", "UserID" }, true);
            employeeExplorer.explorerGrid.SetChooseSelectorColumnsVisibility(new string[] { "WorkSubdivision", "EmployeeID", "UserID", "ContractType" }, true);
            employeeExplorer.explorerGrid.SetGroupByColumns(new string[] {
                "ContractType",
                "WorkCenter",
                "Gender",
                "CivilStatus",
                "Nac1",
                "Nac2",
                "City",
                "Region",
                "IntCat",
                "Level",
                "Group",
                "ProfCat",
                "ProfGroup"
            }, true);
            // ContractType stays in the group-by list but is hidden as a plain column.
            employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "ContractType" }, true);

            //ORDERING AND EXPANDING
            if (employeeExplorer.explorerGrid.Rows.Count > 0)
            {
                employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WorkCenter", false, true);
                employeeExplorer.explorerGrid.Grid.DisplayLayout.Rows.ExpandAll(false);
            }
            employeeExplorer.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Resize columns so it looks nice at startup
            if (employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns.Count > 0)
            {
                employeeExplorer.explorerGrid.Column("FullName").Width = 180;
                employeeExplorer.explorerGrid.Column("Code").Width = 80;
                employeeExplorer.explorerGrid.Column("ProfEmail").Width = 150;
                employeeExplorer.explorerGrid.Column("WorkCenter").Width = 150;
                employeeExplorer.explorerGrid.Column("WorkSubdivision").Width = 150;
                employeeExplorer.explorerGrid.Column("HealthID").Width = 120;
                employeeExplorer.explorerGrid.Column("CardID").Width = 100;
                employeeExplorer.explorerGrid.Column("BirthDate").Width = 100;
                employeeExplorer.explorerGrid.Column("Gender").Width = 70;
                employeeExplorer.explorerGrid.Column("CivilStatus").Width = 100;
                employeeExplorer.explorerGrid.Column("Nac1").Width = 120;
                employeeExplorer.explorerGrid.Column("Nac2").Width = 120;
                employeeExplorer.explorerGrid.Column("Address").Width = 200;
                employeeExplorer.explorerGrid.Column("City").Width = 120;
                employeeExplorer.explorerGrid.Column("Region").Width = 120;
                employeeExplorer.explorerGrid.Column("PostalCode").Width = 90;
                employeeExplorer.explorerGrid.Column("PersonalEmail").Width = 150;
                employeeExplorer.explorerGrid.Column("PersonalPhone").Width = 90;
                employeeExplorer.explorerGrid.Column("PersonalMobile").Width = 90;
                employeeExplorer.explorerGrid.Column("IntCat").Width = 200;
                employeeExplorer.explorerGrid.Column("Level").Width = 80;
                employeeExplorer.explorerGrid.Column("ContractType").Width = 100;
                employeeExplorer.explorerGrid.Column("Group").Width = 200;
                employeeExplorer.explorerGrid.Column("ProfCat").Width = 200;
                employeeExplorer.explorerGrid.Column("ProfGroup").Width = 200;
                employeeExplorer.explorerGrid.Column("ProfPhone").Width = 90;
                employeeExplorer.explorerGrid.Column("ProfPhoneExtension").Width = 60;
                employeeExplorer.explorerGrid.Column("ProfMobile").Width = 90;
                employeeExplorer.explorerGrid.Column("ProfFax").Width = 90;
                employeeExplorer.explorerGrid.Column("CostCenter").Width = 150;
                employeeExplorer.explorerGrid.Column("IsHandicapped").Width = 100;
                employeeExplorer.explorerGrid.Column("HandicappedPercentage").Width = 120;
            }

            employeeExplorer.explorerGrid.Grid.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Builds the profile report of the employee from the html template, with the general
        /// information, the professional contact and the professional data.
        /// </summary>
        public string BuildAndReturnHTMLReport(int empID)
        {
            if (rm == null)
                InitializeLabels();

            // When no employee matches, the blank entity is kept and the report shows empty values.
            Orh_Emp_Employee employee = new Orh_Emp_Employee();
            String path = "";
            using (new NHSession())
            {
                Dictionary<string, object> filtro = new Dictionary<string, object>();
                filtro.Add("ID", empID);
                Dictionary<string, NHibernate.FetchMode> associationsFilter = new Dictionary<string, NHibernate.FetchMode>();
                associationsFilter.Add("WorkCenter", NHibernate.FetchMode.Eager);
                associationsFilter.Add("CostCenter", NHibernate.FetchMode.Eager);
                associationsFilter.Add("Type", NHibernate.FetchMode.Eager);
                List<Orh_Emp_Employee> empList = new Orh_Emp_EmployeeDao().ListByProperties(filtro, associationsFilter);
                if (empList.Count > 0)
                {
                    employee = empList[0];
                }

                Orh_Emp_EmployeePhoto photo = new Orh_Emp_EmployeePhotoDao().Load(employee.ID);
                if ((photo != null) && (photo.Image != null))
                {
                    try
                    {
                        path = NeoGlobal.GetTempDir() + "ProjectEmpStructEmpPhoto" + employee.ID.ToString();
                        FileStream archivo = System.IO.File.Create(path);
                        archivo.Write(photo.Image, 0, photo.Image.Length);
                        archivo.Close();
                    }
                    catch { }
                }
            }

            StreamReader reader = new StreamReader(System.Windows.Forms.Application.StartupPath + @"\html\employees\employee.html");
            string siteHtml = reader.ReadToEnd();
            reader.Close();

            using (new NHSession())
            {
                Gen_AdministrationItemDao admItemDao = new Gen_AdministrationItemDao();

                siteHtml = siteHtml.Replace("$EMPLOYEE_NAME$", HtmlText(employee.Surname + ", " + employee.Name));
                siteHtml = siteHtml.Replace("$GENERALINFO$", ProjectEmployeeStruct_report_strGeneralInfo);
                siteHtml = siteHtml.Replace("$LABEL_NAME$", ProjectEmployeeStruct_report_strName);
                siteHtml = siteHtml.Replace("$LABEL_NAME_VALUE$", HtmlText(employee.Name));
                siteHtml = siteHtml.Replace("$LABEL_SURNAME$", ProjectEmployeeStruct_report_strSurname);
                siteHtml = siteHtml.Replace("$LABEL_SURNAME_VALUE$", HtmlText(employee.Surname));
                siteHtml = siteHtml.Replace("$LABEL_CODE$", ProjectEmployeeStruct_report_strCode);
                siteHtml = siteHtml.Replace("$LABEL_CODE_VALUE$", HtmlText(employee.Code));
                siteHtml = siteHtml.Replace("$LABEL_WORKCENTRE$", ProjectEmployeeStruct_report_strWorkCenter);
                siteHtml = siteHtml.Replace("$LABEL_WORKCENTRE_VALUE$", HtmlText((employee.WorkCenter != null) ? admItemDao.GetEncryptedOrNot(employee.WorkCenter.ID).Name : ""));
                siteHtml = siteHtml.Replace("$LABEL_BIRTHDATE$", ProjectEmployeeStruct_report_strBirthDate);
                siteHtml = siteHtml.Replace("$LABEL_BIRTHDATE_VALUE$", employee.BirthDate.HasValue ? employee.BirthDate.Value.ToShortDateString() : "");
                siteHtml = siteHtml.Replace("$LABEL_DNI$", ProjectEmployeeStruct_report_strCardID);
                siteHtml = siteHtml.Replace("$LABEL_DNI_VALUE$", HtmlText(employee.CardID));

                siteHtml = siteHtml.Replace("$PROFESSIONALCONTACT$ ", ProjectEmployeeStruct_report_strProfessionalContact);
                siteHtml = siteHtml.Replace("$LABEL_WORKPHONE$", ProjectEmployeeStruct_report_strWorkPhone);
                siteHtml = siteHtml.Replace("$LABEL_WORKPHONE_VALUE$", HtmlText(employee.WorkPhoneNumber));
                siteHtml = siteHtml.Replace("$LABEL_WORKEMAIL$", ProjectEmployeeStruct_report_strWorkEmail);
                siteHtml = siteHtml.Replace("$LABEL_WORKEMAIL_VALUE$", HtmlText(employee.Email));

                siteHtml = siteHtml.Replace("$PROFESSIONALDATA$ ", ProjectEmployeeStruct_report_strProfessionalData);
                siteHtml = siteHtml.Replace("$LABEL_INTERNALCATEGORY$", ProjectEmployeeStruct_report_strInternalCategory);
                siteHtml = siteHtml.Replace("$LABEL_INTERNALCATEGORY_VALUE$", HtmlText(employee.Type != null ? admItemDao.GetEncryptedOrNot(employee.Type.ID).Name : ""));
                siteHtml = siteHtml.Replace("$LABEL_COSTCENTER$", ProjectEmployeeStruct_report_strCostCenter);
                siteHtml = siteHtml.Replace("$LABEL_COSTCENTER_VALUE$", HtmlText((employee.CostCenter != null) ? admItemDao.GetEncryptedOrNot(employee.CostCenter.ID).Name : ""));
            }

            // Without a photo file the page shows the bundled placeholder image.
            if (path != "")
                siteHtml = siteHtml.Replace(@"$PHOTOPATH$", path);
            else
                siteHtml = siteHtml.Replace(@"$PHOTOPATH$", System.Windows.Forms.Application.StartupPath + @"\html\employees\00000000.jpg");

            return siteHtml;
        }

        private static string HtmlText(string value)
        {
            return System.Net.WebUtility.HtmlEncode(value);
        }

        #region StripMenu
        /// <summary>
        /// Opens one card per selected employee row. Rows without an EmployeeID cell, such as group
        /// rows, are skipped.
        /// </summary>
        private void contextMenuBtnEdit_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            MDIMain vPadre = (MDIMain)ParentForm;
            foreach (UltraGridRow item in employeeExplorer.explorerGrid.GetSelectedRows())
            {
                if (item.Cells.Exists("EmployeeID"))
                {
                    Orh_Emp_Employee employee;
                    using (new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(item.Cells["EmployeeID"].Value));
                    }
                    if (employee == null)
                        continue;

                    string vName = "ProjectEmployeeForm-" + employee.ID;
                    bool encontrado = false;
                    foreach (Form child in this.ParentForm.MdiChildren)
                    {
                        if (child.Tag.ToString() == vName)
                        {
                            child.Activate();
                            encontrado = true;
                            break;
                        }
                    }
                    if (!encontrado)
                    {
                        // Stops opening cards once the main window's tab limit is reached.
                        if (vPadre.MaxTabsOpenedReached())
                            break;

                        ProjectEmployeeForm employeeCard = new ProjectEmployeeForm(employee);
                        employeeCard.MdiParent = this.ParentForm;
                        employeeCard.WindowState = FormWindowState.Maximized;
                        employeeCard.Text = employee.Surname + ", " + employee.Name;
                        employeeCard.Tag = vName;
                        employeeCard.Show();
                        MdiTab tabporInsertar = vPadre.ultraTabbedMdiManager1.TabFromForm(employeeCard);
                        tabporInsertar.Reposition(vPadre.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                    }
                }
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Hands the professional addresses of the selected rows to the mail client, separated by
        /// ";". With no address nothing is started.
        /// </summary>
        private void contextMenuBtnSendMail_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            string emails = "";
            foreach (UltraGridRow row in employeeExplorer.explorerGrid.GetSelectedRows())
            {
                if (row.Cells.Exists("ProfEmail") && !string.IsNullOrEmpty(row.Cells["ProfEmail"].Value.ToString()))
                    emails += ";" + row.Cells["ProfEmail"].Value.ToString();
            }
            if (emails != "")
            {
                emails = emails.Remove(0, 1);
                System.Diagnostics.Process.Start("mailto:" + emails);
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// With one row selected, mail is offered only when that row has a professional address.
        /// </summary>
        private void contextMenuStripRigthClick_Opening(object sender, CancelEventArgs e)
        {
            contextMenuBtnSendMail.Enabled = true;
            if (employeeExplorer.explorerGrid.GetSelectedRows().Count == 1)
            {
                UltraGridRow row = employeeExplorer.explorerGrid.GetSelectedRows()[0];
                if (string.IsNullOrEmpty(row.Cells["ProfEmail"].Value.ToString()))
                    contextMenuBtnSendMail.Enabled = false;
            }
        }
        #endregion
    }
}
