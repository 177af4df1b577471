/*
 * Builds an HTML profile sheet for one employee and drives the employee navigation tree, the
 * employee grid layout and two grid context-menu actions of the form. The report loads one
 * employee with its related records and writes any stored photo to a temp file. It then fills the
 * $...$ placeholders of an HTML template with localized labels and encoded values. The tree has a
 * root, one folder node per surname initial and employee leaves. Letter nodes are filled lazily
 * through placeholder children, and RefreshTree rebuilds them when the status filter changes.
 * Database work runs inside short-lived NHSession blocks, and each handler wraps its work in
 * IncWaitCursor/DecWaitCursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinChart;
using Neo;
using NeoUtils;
using ZalnoTra;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using Neo.Properties;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.employee
{
    /// <summary>
    /// Navigation form.
    /// </summary>
    public partial class EmployeeStruct : Form
    {
        #region BuildAndReturnHTMLReport
        /// <summary>
        /// Returns the filled template as a string for the employee with ID empID. If no employee
        /// matches, a blank Orh_Emp_Employee is used, so the placeholders are still replaced,
        /// mostly with empty text. The label fields come from InitializeLabels, which runs only
        /// while rm is null, and they must be filled before the replacements below.
        /// </summary>
        public string BuildAndReturnHTMLReport(int empID)
        {
            /************************************************
            * INITIALIZE ALL LABELS
            ************************************************/
            if (rm == null)
                InitializeLabels();

            // The employee
            Orh_Emp_Employee employee = new Orh_Emp_Employee();

            // Photo path
            String path = "";
            // The first session loads the employee and its photo. It is disposed before the
            // template is read, and a second session is opened for the name lookups.
            using (NHSession session = new NHSession())
            {
                // The filter is the primary key, so at most one match is expected, and only the
                // first entry of the result is used.
                Dictionary<string, object> filtro = new Dictionary<string, object>();
                filtro.Add("ID", empID);
                // These associations are requested for eager fetching with the employee. The
                // report later reads only their IDs and resolves the names through the
                // administration item dao.
                Dictionary<string, NHibernate.FetchMode> associationsFilter = new Dictionary<string, NHibernate.FetchMode>();
                associationsFilter.Add("WorkCenter", NHibernate.FetchMode.Eager);
                associationsFilter.Add("CostCenter", NHibernate.FetchMode.Eager);
                associationsFilter.Add("ProfessionalGroup", NHibernate.FetchMode.Eager);
                associationsFilter.Add("SalaryGroup", NHibernate.FetchMode.Eager);
                associationsFilter.Add("Type", NHibernate.FetchMode.Eager);
                associationsFilter.Add("WorkLevel", NHibernate.FetchMode.Eager);
                associationsFilter.Add("WorkSubdivision", NHibernate.FetchMode.Eager);
                associationsFilter.Add("Group", NHibernate.FetchMode.Eager);
                associationsFilter.Add("Nacionality1", NHibernate.FetchMode.Eager);
                associationsFilter.Add("Nacionality2", NHibernate.FetchMode.Eager);


                List<Orh_Emp_Employee> empList = new Orh_Emp_EmployeeDao().ListByProperties(filtro, associationsFilter);
                if (empList.Count > 0)
                {
                    employee = empList[0];
                }

                Orh_Emp_EmployeePhoto photo = null;
                Orh_Emp_EmployeePhotoDao photoDao = new Orh_Emp_EmployeePhotoDao();
                // Loads the photo by the employee's ID. When there is no photo or no image bytes,
                // path stays empty and the default picture is used further down.
                photo = photoDao.Load(employee.ID);
                if ((photo != null) && (photo.Image != null))
                {
                    // Any failure while writing the photo file is swallowed, so the report is
                    // still produced.
                    try
                    {
                        // The temp file name is the prefix plus the ID, with no extension; for ID
                        // 42 it ends in "EmpStructEmpPhoto42". File.Create truncates an existing
                        // file, so each call rewrites the same file for that employee.
                        path = NeoGlobal.GetTempDir() + "EmpStructEmpPhoto" + employee.ID.ToString();
                        FileStream archivo = System.IO.File.Create(path);
                        archivo.Write(photo.Image, 0, photo.Image.Length);
                        archivo.Close();
                    }
                    catch { }
                }
            }

            //process HTML
            StreamReader reader = new StreamReader(System.Windows.Forms.Application.StartupPath + @"\html\employees\employee.html");
            // The template is read whole from html\employees\employee.html under the application
            // startup folder. If the file is missing, the StreamReader constructor throws out of
            // this method.
            string siteHtml = reader.ReadToEnd();
            reader.Close();

            using (NHSession session = new NHSession())
            {
                // Resolves the display names of the related items from their IDs through
                // GetEncryptedOrNot. A null association gives an empty string and makes no lookup.
                Gen_AdministrationItemDao admItemDao = new Gen_AdministrationItemDao();

                // Each label placeholder is replaced before its _VALUE twin. The closing $ keeps
                // "$LABEL_NAME$" from matching inside "$LABEL_NAME_VALUE$". Values pass through
                // HtmlText, while the label strings and the birth date are inserted unencoded.
                siteHtml = siteHtml.Replace("$EMPLOYEE_NAME$", HtmlText(employee.Surname + ", " + employee.Name));

                siteHtml = siteHtml.Replace("$GENERALINFO$", EmployeeStruct_report_strGeneralInfo);

                siteHtml = siteHtml.Replace("$LABEL_NAME$", EmployeeStruct_report_strName);
                siteHtml = siteHtml.Replace("$LABEL_NAME_VALUE$", HtmlText(employee.Name));

                siteHtml = siteHtml.Replace("$LABEL_SURNAME$", EmployeeStruct_report_strSurname);
                siteHtml = siteHtml.Replace("$LABEL_SURNAME_VALUE$", HtmlText(employee.Surname));

                siteHtml = siteHtml.Replace("$LABEL_CODE$", EmployeeStruct_report_strCode);
                siteHtml = siteHtml.Replace("$LABEL_CODE_VALUE$", HtmlText(employee.Code));

                siteHtml = siteHtml.Replace("$LABEL_WORKCENTRE$", EmployeeStruct_report_strWorkCenter);
                siteHtml = siteHtml.Replace("$LABEL_WORKCENTRE_VALUE$", HtmlText((employee.WorkCenter != null) ? admItemDao.GetEncryptedOrNot(employee.WorkCenter.ID).Name : ""));

                siteHtml = siteHtml.Replace("$LABEL_BIRTHDATE$", EmployeeStruct_report_strBirthDate);
                // The date uses the current culture's short date format, and a null birth date
                // gives an empty string.
                siteHtml = siteHtml.Replace("$LABEL_BIRTHDATE_VALUE$", employee.BirthDate.HasValue ? employee.BirthDate.Value.ToShortDateString() : "");

                siteHtml = siteHtml.Replace("$LABEL_DNI$", EmployeeStruct_report_strCardID);
                siteHtml = siteHtml.Replace("$LABEL_DNI_VALUE$", HtmlText(employee.CardID));



                siteHtml = siteHtml.Replace("$PROFESSIONALCONTACT$ ", EmployeeStruct_report_strProfessionalContact);

                siteHtml = siteHtml.Replace("$LABEL_WORKPHONE$", EmployeeStruct_report_strWorkPhone);
                siteHtml = siteHtml.Replace("$LABEL_WORKPHONE_VALUE$", HtmlText(employee.WorkPhoneNumber));

                siteHtml = siteHtml.Replace("$LABEL_EXTENSION$", EmployeeStruct_report_strExtension);
                siteHtml = siteHtml.Replace("$LABEL_EXTENSION_VALUE$", HtmlText(employee.Extension));

                siteHtml = siteHtml.Replace("$LABEL_WORKMOBILE$", EmployeeStruct_report_strWorkMobile);
                siteHtml = siteHtml.Replace("$LABEL_WORKMOBILE_VALUE$", HtmlText(employee.WorkMobilePhoneNumber));

                siteHtml = siteHtml.Replace("$LABEL_FAX$", EmployeeStruct_report_strFax);
                siteHtml = siteHtml.Replace("$LABEL_FAX_VALUE$", HtmlText(employee.Fax));

                siteHtml = siteHtml.Replace("$LABEL_WORKEMAIL$", EmployeeStruct_report_strWorkEmail);
                siteHtml = siteHtml.Replace("$LABEL_WORKEMAIL_VALUE$", HtmlText(employee.Email));



                siteHtml = siteHtml.Replace("$PERSONALCONTACT$",EmployeeStruct_report_strPersonalContact);

                siteHtml = siteHtml.Replace("$LABEL_PERSONALPHONE$", EmployeeStruct_report_strPersonalPhone);
                siteHtml = siteHtml.Replace("$LABEL_PERSONALPHONE_VALUE$", HtmlText(employee.PersonalPhoneNumber));

                siteHtml = siteHtml.Replace("$LABEL_PERSONALMOBILE$", EmployeeStruct_report_strPersonalMobile);
                siteHtml = siteHtml.Replace("$LABEL_PERSONALMOBILE_VALUE$", HtmlText(employee.PersonalMobilePhoneNumber));

                siteHtml = siteHtml.Replace("$LABEL_PERSONALEMAIL$", EmployeeStruct_report_strPersonalEmail);
                siteHtml = siteHtml.Replace("$LABEL_PERSONALEMAIL_VALUE$", HtmlText(employee.PersonalEmail));


                siteHtml = siteHtml.Replace("$PROFESSIONALDATA$ ", EmployeeStruct_report_strProfessionalData);

                siteHtml = siteHtml.Replace("$LABEL_INTERNALCATEGORY$", EmployeeStruct_report_strInternalCategory);
                siteHtml = siteHtml.Replace("$LABEL_INTERNALCATEGORY_VALUE$", HtmlText(employee.Type != null ? admItemDao.GetEncryptedOrNot(employee.Type.ID).Name : ""));

                siteHtml = siteHtml.Replace("$LABEL_COSTCENTER$", EmployeeStruct_report_strCostCenter);
                siteHtml = siteHtml.Replace("$LABEL_COSTCENTER_VALUE$", HtmlText((employee.CostCenter != null) ? admItemDao.GetEncryptedOrNot(employee.CostCenter.ID).Name : ""));

                siteHtml = siteHtml.Replace("$LABEL_LEVEL$", EmployeeStruct_report_strLevel);
                siteHtml = siteHtml.Replace("$LABEL_LEVEL_VALUE$", HtmlText(employee.WorkLevel != null ? admItemDao.GetEncryptedOrNot(employee.WorkLevel.ID).Name : ""));

                siteHtml = siteHtml.Replace("$LABEL_CONTRIBUTION$", EmployeeStruct_report_strContribution);
                siteHtml = siteHtml.Replace("$LABEL_CONTRIBUTION_VALUE$", HtmlText(employee.Group != null ? admItemDao.GetEncryptedOrNot(employee.Group.ID).Name : ""));

                siteHtml = siteHtml.Replace("$LABEL_PROFCATEGORY$", EmployeeStruct_report_strProfCat);
                siteHtml = siteHtml.Replace("$LABEL_PROFCATEGORY_VALUE$", HtmlText((employee.SalaryGroup != null) ? admItemDao.GetEncryptedOrNot(employee.SalaryGroup.ID).Name : ""));

                // This label is a fixed literal rather than one of the localized label fields
                // filled by InitializeLabels.
                siteHtml = siteHtml.Replace("$LABEL_PROFGROUP$", "Grupo profesional:");
                siteHtml = siteHtml.Replace("$LABEL_PROFGROUP_VALUE$", HtmlText(employee.ProfessionalGroup != null ? admItemDao.GetEncryptedOrNot(employee.ProfessionalGroup.ID).Name : ""));

            }

            // path is non-empty only when the photo branch assigned it, so the template links
            // either to the temp photo file or to the bundled default.
            if (path != "")
            {
                siteHtml = siteHtml.Replace(@"$PHOTOPATH$", path);
            }
            else
            {
                // The fallback picture is 00000000.jpg in the same html\employees folder as the
                // template.
                siteHtml = siteHtml.Replace(@"$PHOTOPATH$", System.Windows.Forms.Application.StartupPath + @"\html\employees\00000000.jpg");
            }

            //////
            //STEP 3: return completed document
            return siteHtml;
        }

        /// <summary>
        /// Encodes characters that have meaning in HTML, so "Smith &amp; Co" becomes "Smith
        /// &amp;amp; Co". For a null or empty value WebUtility.HtmlEncode returns the value
        /// unchanged. String.Replace with a null replacement removes the placeholder, so a missing
        /// field renders as empty.
        /// </summary>
        private static string HtmlText(string value)
        {
            return System.Net.WebUtility.HtmlEncode(value);
        }
        #endregion

        /// <summary>
        /// Returns the dao's count of employees with the given status letter, using its own session
        /// for the query.
        /// </summary>
        private int getNumEmployeesByStatus(char status)
        {
            int numEmployees = 0;
            using (NHSession session = new NHSession())
            {
                Orh_Emp_EmployeeDao empDao = new Orh_Emp_EmployeeDao();
                numEmployees = empDao.GetNumEmployeesByStatus(status);
            }

            return numEmployees;
        }

        #region Nodes
        /// <summary>
        /// Rebuilds the letter level of the tree for _selectedStatus by merging the fresh initials
        /// list with the existing letter nodes, both compared by uppercase first character. The
        /// merge expects both sequences in ascending order. Initials below the current node's
        /// letter become new collapsed folders, a matching initial reuses the node, and existing
        /// letters no longer in the list are dropped. Reused nodes keep their expansion, and a
        /// selected letter node stays selected.
        /// </summary>
        private void RefreshTree()
        {
            Program.IncWaitCursor();
            // The first root node is the tree root, and the letter nodes are its children.
            UltraTreeNode explorerNode = employeeExplorer.explorerTree.RootNodes[0];
            UltraTreeNode nodeSelected = null;
            // Clones of this empty node act as placeholder children, so a collapsed letter shows
            // an expand button before its employees are loaded.
            UltraTreeNode templateNode = new UltraTreeNode();
            List<char> initials = new List<char>();
            UltraTreeNode[] arrNodes = new UltraTreeNode[0];
            int i = 0;

            using (NHSession session = new NHSession())
            {
                initials = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus(_selectedStatus);
                // Each RemoveAt below is paired with one i++, so each initial fills exactly one
                // slot and the array ends full.
                arrNodes = new UltraTreeNode[initials.Count];
                foreach (UltraTreeNode n in explorerNode.Nodes)
                {
                    //////
                    //STEP 1: initial nodes with 0 children
                    while ((initials.Count > 0) && (initials[0].ToString().ToUpper()[0] < n.Text.ToUpper()[0]))
                    {
                        // Example: initials [B, C, M] with existing nodes C and M. At node C, B is
                        // smaller, so a new B folder is created here; C then matches and the
                        // existing node is reused.
                        char initial = initials[0];
                        UltraTreeNode newNode = new UltraTreeNode(initial.ToString().ToUpper());
                        newNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                        newNode.Tag = TAG_LETTER;
                        newNode.Nodes.Add((UltraTreeNode)templateNode.Clone());
                        arrNodes[i] = newNode;
                        i++;
                        initials.RemoveAt(0);
                    }
                    //////
                    //STEP 2: fill crrNode with items or add dummy
                    if (initials.Count > 0)
                    {
                        // On a match the existing node n goes into the new list instead of a fresh
                        // node, which keeps its expanded state and selection.
                        if (initials[0].ToString().ToUpper()[0] == (n.Text.ToUpper()[0]))
                        {
                            if (n.Expanded)
                            {
                                // An expanded letter reloads its employees at once with the
                                // pattern "<letter>%" and the current status, so a status change
                                // updates the visible names without collapsing the node.
                                List<Orh_Emp_Employee> people = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(n.Text.ToUpper()[0] + "%", _selectedStatus);
                                people.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
                                n.Nodes.Clear();
                                if (people.Count > 0)
                                {
                                    Bitmap employeeStatusImg = Resources._16_PERSON;
                                    switch (_selectedStatus)
                                    {
                                        case 'A':
                                            employeeStatusImg = Resources._16_USER_GREEN;
                                            break;
                                        case 'H':
                                            employeeStatusImg = Resources._16_USER_RED;
                                            break;
                                        case 'Y':
                                            employeeStatusImg = Resources._16_USER_ORANGE;
                                            break;
                                        case 'X':
                                            employeeStatusImg = Resources._16_USER_BLUE;
                                            break;
                                    }
                                    foreach (Orh_Emp_Employee empl in people)
                                    {
                                        UltraTreeNode newNode = new UltraTreeNode(empl.Surname + ", " + empl.Name);
                                        newNode.LeftImages.Add(employeeStatusImg);
                                        newNode.Tag = "E" + empl.ID;
                                        n.Nodes.Add(newNode);
                                    }
                                }
                                else
                                {
                                    // If no employees match, the letter is collapsed and gets a
                                    // placeholder child back, so it can be expanded again later.
                                    n.Expanded = false;
                                    n.Nodes.Add((UltraTreeNode)templateNode.Clone());
                                }
                            }
                            else
                            {
                                // For a collapsed reused node, the old children are replaced by a
                                // placeholder, so the next expansion loads fresh data.
                                n.Nodes.Clear();
                                n.Nodes.Add((UltraTreeNode)templateNode.Clone());
                            }
                            // Only reused letter nodes are remembered. A selected employee leaf is
                            // not restored, so selection then falls back to the first letter.
                            if (n.Selected)
                                nodeSelected = n;
                            arrNodes[i] = n;
                            i++;
                            initials.RemoveAt(0);
                        }
                    }
                }
            }
            //////
            //STEP 3: add all the remaining letters
            while (initials.Count > 0)
            {
                // Initials after the last existing node, or all of them when the tree had no
                // letter nodes, become new collapsed folders.
                UltraTreeNode newNode = new UltraTreeNode();
                newNode.Text = initials[0].ToString().ToUpper();
                newNode.Tag = TAG_LETTER;
                newNode.Nodes.Add((UltraTreeNode)templateNode.Clone());
                arrNodes[i] = newNode;
                i++;
                initials.RemoveAt(0);
            }

            // The old children are replaced by arrNodes in array order, so the tree ends up in the
            // order of the initials list.
            explorerNode.Nodes.Clear();
            for(int k = 0 ; k < arrNodes.Length ; k++)
                explorerNode.Nodes.Add(arrNodes[k]);

            // Restores the remembered letter or selects the first letter. With no letters, nothing
            // is selected.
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
        /// Fills the children of a node being expanded, chosen by its Tag. The root gets one folder
        /// per initial for _selectedStatus, and a letter gets its employees. Nodes with any other
        /// tag, such as employee leaves, are left alone. Unlike RefreshTree, this rebuilds the
        /// children from scratch and keeps nothing of the old ones.
        /// </summary>
        private void ExpandTreeNode(UltraTreeNode expandedItem)
        {
            Program.IncWaitCursor();
            UltraTreeNode templateNode = new UltraTreeNode();
            if ((string)expandedItem.Tag == TAG_ROOT)
            {
                expandedItem.Nodes.Clear();
                List<char> initials = new List<char>();
                using (NHSession session = new NHSession())
                {
                    initials = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus(_selectedStatus);
                }
                foreach (char item in initials)
                {
                    // The letter text here is the initial as returned, not uppercased. The
                    // employee query below uppercases it anyway.
                    UltraTreeNode newNode = new UltraTreeNode(item.ToString());
                    newNode.LeftImages.Add(Resources._16_FOLDER);
                    newNode.Tag = TAG_LETTER;
                    newNode.Nodes.Add((UltraTreeNode)templateNode.Clone());
                    expandedItem.Nodes.Add(newNode);
                }
            }
            else if ((string)expandedItem.Tag == TAG_LETTER)
            {
                List<Orh_Emp_Employee> people = new List<Orh_Emp_Employee>();
                using (NHSession session = new NHSession())
                {
                    // The query pattern is the node text's uppercase first letter plus "%", so a
                    // node "m" searches "M%" within the current status.
                    people = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(expandedItem.Text.ToUpper()[0] + "%", _selectedStatus);
                }

                // Sorts by surname ascending with the dao's comparer. This runs after the session
                // is closed and works on the already loaded objects.
                people.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
                expandedItem.Nodes.Clear();
                if (people.Count > 0)
                {
                    // The icon depends on the status letter: 'A', 'H', 'Y' and 'X' each get their
                    // own coloured user icon, and any other status keeps the generic person icon.
                    // RefreshTree uses the same mapping.
                    Bitmap employeeStatusImg = Resources._16_PERSON;
                    switch (_selectedStatus)
                    {
                        case 'A':
                            employeeStatusImg = Resources._16_USER_GREEN;
                            break;
                        case 'H':
                            employeeStatusImg = Resources._16_USER_RED;
                            break;
                        case 'Y':
                            employeeStatusImg = Resources._16_USER_ORANGE;
                            break;
                        case 'X':
                            employeeStatusImg = Resources._16_USER_BLUE;
                            break;
                    }
                    foreach (Orh_Emp_Employee empl in people)
                    {
                        UltraTreeNode item = new UltraTreeNode();
                        item.Text = empl.Surname + ", " + empl.Name;
                        item.LeftImages.Add(employeeStatusImg);
                        // The tag "E" plus the ID, for example "E42", marks employee leaves and
                        // keeps them apart from TAG_ROOT and TAG_LETTER.
                        item.Tag = "E" + empl.ID;
                        expandedItem.Nodes.Add(item);
                    }
                }
                else
                {
                    // If no employees match, the letter collapses and gets a placeholder child
                    // back, so expanding it again repeats the query.
                    expandedItem.Expanded = false;
                    expandedItem.Nodes.Add((UltraTreeNode)templateNode.Clone());
                }
            }
            Program.DecWaitCursor();
        }
        #endregion

        #region Formateo de campos
        /// <summary>
        /// Configures the explorer grid for the current view, 0 or 1. It sets the fixed header,
        /// group-by, filter, trimming, read-only and hidden columns, then applies sorting and
        /// starting widths. All of it runs between BeginUpdate and EndUpdate, so the grid repaints
        /// once at the end.
        /// </summary>
        private void FormatList()
        {
            //definition for EMPLOYEEVIEW AND JOBVIEW
            employeeExplorer.explorerGrid.Grid.BeginUpdate();

            // FullName is pinned only when the bound data has it, so it stays in view during
            // horizontal scrolling.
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
            //used for the filtering settings
            employeeExplorer.explorerGrid.ResetFilteredColumns();
            // Marks the columns offered for filtering, replacing any earlier set.
            employeeExplorer.explorerGrid.SetFilteredColumns(new string[] { "WorkCenter", "CostCenter", "JobCode", "JobName" }, true);

            //COLUMNS TRIMMING
            employeeExplorer.explorerGrid.ResetColumnsTrimming();
            // Long text in these columns is cut with an ellipsis instead of wrapping.
            employeeExplorer.explorerGrid.SetColumnsTrimming(new string[] {
            "FullName",
            "ProfEmail",
            "WorkCenter",
            "ProfPhone",
            "ProfMobile",
            "CostCenter",
            "JobCode",
            "JobName",
            "JobBegin"
            }, Infragistics.Win.TextTrimming.EllipsisCharacter);

            //EDITABLE COLUMNS
            employeeExplorer.explorerGrid.Grid.DisplayLayout.ClearGroupByColumns();
            // The listed columns are made read-only with Activation.NoEdit.
            employeeExplorer.explorerGrid.SetColumnsActivation(new string[]{
                "Code",
                "FullName",
                "ProfEmail",
                "WorkCenter",
                "ProfPhone",
                "ProfPhoneExtension",
                "ProfMobile",
                "CostCenter",
                "JobCode",
                "JobName",
                "JobBegin",
                "WorkCenter",
                "JobEnd"
            }, Activation.NoEdit, true);

            // Row selectors are shown, with a column chooser button in their header, so the user
            // can show or hide columns.
            employeeExplorer.explorerGrid.Grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            employeeExplorer.explorerGrid.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

            //HIDDEN COLUMNS
            if (_selectedView == 1)
            {
                // A non-empty saved hidden-columns list for view 1 takes precedence over the
                // defaults. The ID columns are still kept out of the chooser and hidden.
                if (_grid_JOBDATA_Hidden_Columns.Count > 0)
                {
                    employeeExplorer.explorerGrid.ResetHiddenColumns();
                    employeeExplorer.explorerGrid.ResetChooseSelectorColumnsHiddenColumns();
                    employeeExplorer.explorerGrid.SetHiddenColumns(_grid_JOBDATA_Hidden_Columns.ToArray(), true);
                    employeeExplorer.explorerGrid.Column("EmployeeID").ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                    employeeExplorer.explorerGrid.Column("JobID").ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                    employeeExplorer.explorerGrid.SetGroupByColumns(new string[] { "WorkCenter", "JobName", "FullName" }, true);
                    employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "EmployeeID", "JobID", "JobEnd" }, true);
                }
                else
                {
                    employeeExplorer.explorerGrid.ResetHiddenColumns();
                    employeeExplorer.explorerGrid.ResetChooseSelectorColumnsHiddenColumns();
                    // The default for view 1 hides contact and ID columns. The next call lists the
                    // columns the chooser offers to bring back.
                    employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "ContractType", "ProfPhoneExtension", "Code", "ProfEmail", "ProfPhone", "ProfMobile", "CostCenter", "EmployeeID", "JobID", "JobEnd" }, true);
                    employeeExplorer.explorerGrid.SetChooseSelectorColumnsVisibility(new string[] { "ProfPhoneExtension", "Code", "ProfEmail", "ProfPhone", "ProfMobile", "CostCenter", "EmployeeID", "JobID" }, true);
                    employeeExplorer.explorerGrid.SetGroupByColumns(new string[] { "WorkCenter", "JobName", "FullName" }, true);
                }   
            }
            else if (_selectedView == 0)
            {
                // A non-empty saved hidden-columns list for view 0 takes precedence over the
                // defaults, with three columns kept out of the chooser.
                if (_grid_GENERALDATA_Hidden_Columns.Count > 0)
                {
                    employeeExplorer.explorerGrid.ResetHiddenColumns();
                    employeeExplorer.explorerGrid.ResetChooseSelectorColumnsHiddenColumns();
                    employeeExplorer.explorerGrid.SetHiddenColumns(_grid_GENERALDATA_Hidden_Columns.ToArray(), true);
                    employeeExplorer.explorerGrid.Column("EmployeeID").ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                    employeeExplorer.explorerGrid.Column("WorkSubdivision").ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                    employeeExplorer.explorerGrid.Column("ContractType").ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                }
                else
                {
                    employeeExplorer.explorerGrid.ResetHiddenColumns();
                    employeeExplorer.explorerGrid.ResetChooseSelectorColumnsHiddenColumns();
                    employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "WorkSubdivision", "JobName", "JobBegin", "EmployeeID" }, true);
                    employeeExplorer.explorerGrid.SetChooseSelectorColumnsVisibility(new string[] { "WorkSubdivision", "JobName", "JobBegin", "EmployeeID", "ContractType" }, true);
                }
                // This group-by list applies to view 0 in either branch, and ContractType is
                // hidden again afterwards.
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
                "ContractType",
                "Group",
                "ProfCat",
                "ProfGroup"
            }, true);
                employeeExplorer.explorerGrid.SetHiddenColumns(new string[] { "ContractType"}, true);
            }

            //ORDERING AND EXPANDING
            if (employeeExplorer.explorerGrid.Rows.Count > 0)
            {
                // When rows exist, the grid sorts ascending by WorkCenter and groups by it (third
                // argument). It then expands the top-level rows without recursing.
                employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WorkCenter", false, true);
                employeeExplorer.explorerGrid.Grid.DisplayLayout.Rows.ExpandAll(false);
            }
            // ExtendLastColumn stretches the last visible column to fill the grid width.
            employeeExplorer.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Resize columns so it looks nice at startup
            if (employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns.Count > 0)
            {
                // Fixed starting widths in pixels for each view. They are applied only when band 0
                // has columns.
                if (_selectedView == 0)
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
                if (_selectedView == 1)
                {
                    employeeExplorer.explorerGrid.Column("JobCode").Width = 90;
                    employeeExplorer.explorerGrid.Column("JobBegin").Width = 70;
                    employeeExplorer.explorerGrid.Column("JobEnd").Width = 70;
                    employeeExplorer.explorerGrid.Column("JobName").Width = 200;
                }
            }

            // Pairs with BeginUpdate at the top and lets the grid repaint once with all settings
            // applied.
            employeeExplorer.explorerGrid.Grid.EndUpdate();
        }
        #endregion

        #region Actualizar formulario
        /// <summary>
        /// Switches the status filter. The tree and then the list are rebuilt only when the status
        /// actually changes, so repeating the current status does nothing beyond the wait cursor.
        /// </summary>
        public void EmployeeView(char newStatus)
        {
            Program.IncWaitCursor();
            if (_selectedStatus != newStatus)
            {
                _selectedStatus = newStatus;
                RefreshTree();
                RefreshList();
            }
            Program.DecWaitCursor();
        }
        #endregion

        #region Handlers
        #region StripMenu
        #region Acciones
        /// <summary>
        /// Opens an employee card for each selected row that has an EmployeeID. It stops at the MDI
        /// parent's tab limit, and rows after that point are skipped.
        /// </summary>
        private void contextMenuBtnEdit_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            foreach (UltraGridRow item in employeeExplorer.explorerGrid.GetSelectedRows())
            {
                if (item.Cells.Exists("EmployeeID"))
                {
                    // The cast requires the form's parent to be MDIMain. The tab limit is checked
                    // before each card, so the loop breaks as soon as it is reached.
                    Neo.forms.application.MDIMain form = ((Neo.forms.application.MDIMain)this.ParentForm);
                    if (form.MaxTabsOpenedReached())
                        break;

                    // Each employee is loaded in its own session, and the card is created after
                    // that session closes. An ID with no record is skipped.
                    int empID = Convert.ToInt32(item.Cells["EmployeeID"].Value);
                    Orh_Emp_Employee employee=null;
                    using (NHSession session = new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(empID);
                    }
                    if (employee != null)
                        CreateEmployeeCard(employee);
                }
            }
            Program.DecWaitCursor();
        }
        /// <summary>
        /// Collects the personal emails of the selected employees and opens one mailto link
        /// addressed to all of them.
        /// </summary>
        private void contextMenuBtnSendMailPers_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            // Every employee adds ";" plus its email, and the leading separator is removed
            // afterwards. Example: two rows with emails p1 and p2 give ";p1;p2", then "p1;p2",
            // then "mailto:p1;p2".
            String personalMails = "";
            foreach (UltraGridRow item in employeeExplorer.explorerGrid.GetSelectedRows())
            {
                if (item.Cells.Exists("EmployeeID"))
                {
                    int empID = Convert.ToInt32(item.Cells["EmployeeID"].Value);
                    Orh_Emp_Employee employee;
                    using (NHSession session = new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(empID);
                    }
                    if (employee != null)
                        personalMails += ";" + employee.PersonalEmail;
                }
            }
            if (personalMails != "")
            {
                personalMails = personalMails.Remove(0, 1);
                // Process.Start passes the mailto URI to the system's default mail handler.
                // Nothing is started when no selected row yielded an employee.
                System.Diagnostics.Process.Start("mailto:" + personalMails);
            }
            Program.DecWaitCursor();
        }
        #endregion
        #endregion

        #endregion
    }

}
