using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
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
            Log.Write("ProjectEmployeeStruct.LoadAdmItems", 0);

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
        /// returned.
        /// </summary>
        private int getNumEmployeesByStatus(char status)
        {
            int numEmployees = 0;
            using (new NHSession())
            {
                numEmployees = new Orh_Emp_EmployeeDao().GetNumEmployeesByStatus(status);
            }

            return numEmployees;
        }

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
