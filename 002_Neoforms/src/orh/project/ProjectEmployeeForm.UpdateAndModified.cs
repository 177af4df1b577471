/*
 * Sets up and saves a project employee edit form. InitializeForm fills the list boxes, input
 * limits and date range. UpdateProjectEmployeeForm runs only when _employeeFormModified is set. It
 * checks the job-history grid and the required fields and looks up card ID clashes. It then copies
 * the controls into _employee, writes it with its photo, and saves the job-history and contracts
 * tabs. For one company it can also send a mail and create a linked web user, and it finally
 * refreshes other open MDI windows. SetModified, SetUnmodified and SetTabNameModified keep the
 * modified flags and the "* " markers in the title and tab captions in step with each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using Neo.forms.orh.user;
using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {
        /// <summary>
        /// Initialize the form.
        /// </summary>
        private void InitializeForm()
        {
            // Each of the three admin list boxes gets an empty first entry through AddItem before
            // Initialize loads its item list, so the user can leave it unselected; a
            // SelectedAdminItem of 0 or less is later stored as null.
            Log.Write("ProjectEmployeeForm.InitializeForm");

            // Load centers.
            neoLstbxaCenter.AddItem("", "A0");
            // The string code and item list are passed to Initialize as they stand, with 0 as the
            // third argument for all three lists.
            neoLstbxaCenter.Initialize("CT", _workCentersItems, 0);

            // Load cost centers.
            neoLstbxaCostCenter.AddItem("", "A0");
            neoLstbxaCostCenter.Initialize("CC", _costCenterItems, 0);

            // Load internal contract categories
            neoLstbxaIntCat.AddItem("", "A0");
            neoLstbxaIntCat.Initialize("TI", _payTypeItems, 0);

            // Initialize Sex.
            neoLstBoxSex.AddItem("", "");
            // The localized label is used as both text and tag, because the save path compares
            // SelectedItemTag with these same labels to pick 'M' or 'F'. Changing the tag here
            // breaks that mapping, and the blank entry maps to a null gender.
            neoLstBoxSex.AddItem(ProjectEmployeeForm_lbl_GenderMale, ProjectEmployeeForm_lbl_GenderMale);
            neoLstBoxSex.AddItem(ProjectEmployeeForm_lbl_GenderFemale, ProjectEmployeeForm_lbl_GenderFemale);

            // Tab Contracts.
            InitializeContractsTab();

            // Set maximum text lengths
            neoTextBoxCardID.MaxLength = 30;
            // These limits only cap what can be typed. The save path below does not check text
            // lengths again.
            neoTxtBxEmail.MaxLength = 70;
            neoTxtCode.MaxLength = 8;
            neoTxtName.MaxLength = 50;
            neoTxtSurname.MaxLength = 80;
            neoTxtPhone.MaxLength = 20;

            // Set date check values
            neoDatePickerBirth.MaxDate = Program.MAXDATE;

            // Set minimum date.
            neoDatePickerBirth.MinDate = Program.MINDATE;

            // Max value for salary
            neoNumericSalary.MaxValue = 99999;
            neoNumericSalary.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        }

        /// <summary>
        /// Update employee information.
        /// </summary>
        private void UpdateProjectEmployeeForm()
        {
            // projectEmpoyeModified becomes true once the controls have been copied into
            // _employee, and newProjectEmployee once an insert rather than an update ran. Both
            // flags steer the mail and user-creation block after the save.
            Log.Write("ProjectEmployeeForm.UpdateProjectEmployeeForm");
            Boolean projectEmpoyeModified = false;
            Boolean newProjectEmployee = false;

            // Check if modified to avoid NHibernate to do unnecesary update sentences.
            if (_employeeFormModified == true)
            {
                // Every validation failure shows a message and returns before any DAO write, so a
                // rejected save leaves the database, the modified flags and the window title
                // untouched.
                string message;

                #region Validate Job History
                // Validate the job history.
                if (_jobHistoryTabModified == true)
                {
                    // List of employee jobs IDs
                    List<int> jobList = new List<int>();

                    // A row whose EndDate is DBNull or an empty string is an open assignment. Open
                    // rows are rejected for an employee with status 'H', and their job IDs are
                    // collected in jobList to find duplicates.
                    foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
                    {
                        // If end date is empty its an open assignment
                        if (DBNull.Value.Equals(row.Cells["EndDate"].Value)
                            || String.IsNullOrEmpty((row.Cells["EndDate"].Value).ToString()))
                        {
                            // Employee with status historic cant have job assignments
                            if (_employee.Status == 'H')
                            {
                                NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob);
                                return;
                            }

                            // Validate employee can't have 2 open assignments with same job
                            var jobId = Convert.ToInt32((row.Cells["JobID"].Value).ToString());
                            // For example, two open rows both with JobID 7 pass the first time (7
                            // is added) and fail on the second, with the message naming that row's
                            // JobName.
                            if (jobList.Contains(jobId))
                            {
                                message = ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob.Replace("$1", row.Cells["JobName"].Text);
                                NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                return;
                            }
                            jobList.Add(jobId);
                        }

                        // Validate no future end dates
                        else if (Convert.ToDateTime(row.Cells["EndDate"].Value) > DateTime.Now.Date)
                        {
                            // The comparison is strict against today's date at midnight, so an end
                            // date of today passes and tomorrow is rejected.
                            NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate);
                            return;
                        }

                        // Validate concurency dates for same job
                        foreach (UltraGridRow row2 in neoUltraGridJobHistory.Rows)
                        {
                            // row2 != row
                            if (row != row2)
                            {
                                // Every ordered pair of distinct rows is compared, so each pair is
                                // checked twice with the roles swapped. An open end date is
                                // treated as DateTime.MaxValue, so an open row overlaps everything
                                // after its begin date.
                                DateTime beginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                DateTime beginDate2 = Convert.ToDateTime(row2.Cells["BeginDate"].Value);
                                DateTime endDate;
                                DateTime endDate2;

                                if (DBNull.Value.Equals(row.Cells["EndDate"].Value)
                                    || String.IsNullOrEmpty((row.Cells["EndDate"].Value).ToString()))
                                {
                                    // If end date not filled asignation has no end date
                                    endDate = DateTime.MaxValue;
                                }
                                else
                                {
                                    endDate = Convert.ToDateTime(row.Cells["EndDate"].Value);
                                }

                                if (DBNull.Value.Equals(row2.Cells["EndDate"].Value)
                                    || String.IsNullOrEmpty((row2.Cells["EndDate"].Value).ToString()))
                                {
                                    // If end date not filled asignation has no end date
                                    endDate2 = DateTime.MaxValue;
                                }
                                else
                                {
                                    endDate2 = Convert.ToDateTime(row2.Cells["EndDate"].Value);
                                }

                                // beginDate inside rang of dates
                                // endDate inside range of dates
                                if ((beginDate >= beginDate2 && beginDate < endDate2)
                                    || (endDate > beginDate2 && endDate <= endDate2))
                                {
                                    // Contiguous assignments (one ends when the other begins) are allowed
                                    if (endDate != beginDate2 && endDate2 != beginDate)
                                    {
                                        // Compare job name
                                        int id = Convert.ToInt32((row.Cells["JobID"].Value).ToString());
                                        // Reached only when row's begin or end falls inside row2's
                                        // range and the two do not just touch. A row that fully
                                        // contains another is caught on the swapped pass: row
                                        // Jan–Dec against row2 Mar–Apr fails both tests, but row
                                        // Mar–Apr against row2 Jan–Dec matches because Mar >= Jan
                                        // and Mar < Dec.
                                        int id2 = Convert.ToInt32((row2.Cells["JobID"].Value).ToString());

                                        // Overlapping dates are rejected only for the same job ID.
                                        // Overlaps between different jobs pass, and so do touching
                                        // ranges such as Jan1–Feb1 and Feb1–open, since Feb1 >
                                        // Feb1 is false.
                                        if (id == id2)
                                        {
                                            message = ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates.Replace("$1", row.Cells["JobName"].Text);
                                            NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Validate job can't have more than 1 employee with open assignment
                    using (NHSession session = new NHSession())
                    {
                        // Second pass over the grid: only rows flagged "A" or "U" with an open end
                        // date are sent to checkAtachEmpToJob with their job ID and the employee
                        // ID. A false result stops the save with the message naming the job, and
                        // rows with other flags are skipped.
                        foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
                        {
                            if (row.Cells["Flag"].Text == "A")
                            {
                                if (DBNull.Value.Equals(row.Cells["EndDate"].Value)
                                    || String.IsNullOrEmpty((row.Cells["EndDate"].Value).ToString()))
                                {
                                    if (!checkAtachEmpToJob(Convert.ToInt32(row.Cells["JobID"].Text), _employee.ID))
                                    {
                                        message = ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", row.Cells["JobName"].Text);
                                        NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                        return;
                                    }
                                }
                            }

                            // If is a updated assignment...
                            else if (row.Cells["Flag"].Text == "U")
                            {
                                if (DBNull.Value.Equals(row.Cells["EndDate"].Value)
                                    || String.IsNullOrEmpty((row.Cells["EndDate"].Value).ToString()))
                                {
                                    if (!checkAtachEmpToJob(Convert.ToInt32(row.Cells["JobID"].Text), _employee.ID))
                                    {
                                        message = ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", row.Cells["JobName"].Text);
                                        NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Validate name and surname.
                if (String.IsNullOrEmpty(neoTxtName.Text.Trim())
                    || String.IsNullOrEmpty(neoTxtSurname.Text.Trim()))
                {
                    // The check trims, but the values stored later are the raw Text, so a
                    // whitespace-only name is rejected while leading or trailing spaces around a
                    // real name are kept.
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_strFillNameOrSurname);
                    return;
                }

                #region Validate CardID
                // Validate DNI
                if (String.IsNullOrEmpty(neoTextBoxCardID.Text.Trim()))
                {
                    // The card ID must be non-blank after trimming.
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_FillCardID);
                    return;
                }
                // It must also contain no inner space or hyphen (so "1234-5678" fails).
                if(neoTextBoxCardID.Text.Trim().Contains(" ") || neoTextBoxCardID.Text.Trim().Contains("-"))
                {
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strInvalidDNIBlanks);
                    return;
                }
                // It must already be upper case. "12345678z" fails because ToUpper turns it into
                // "12345678Z", while digits and symbols are unaffected.
                if(neoTextBoxCardID.Text.Trim().ToUpper() != neoTextBoxCardID.Text.Trim())
                {
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strInvalidDNILowerCase);
                    return;
                }
                #endregion

                #region Validate Other Fields
                // Validate Center
                if (String.IsNullOrEmpty(neoLstbxaCenter.SelectedItemText))
                {
                    // A work center is required for every company, but the internal contract
                    // category below is required only when Program.CompanyName equals that
                    // literal.
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strFillCenter);
                    return;
                }

                // Validate internal contract category
                if (Program.CompanyName == "SYREREN" && String.IsNullOrEmpty(neoLstbxaIntCat.SelectedItemText))
                {
                    NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strFillCategory);
                    return;
                }

                // If email not filled warn for later user creation.
                if (String.IsNullOrEmpty(neoTxtBxEmail.Text.Trim()) && _employee.ID == 0 &&
                    NeoMessage.ShowQuestion(Program.AppName, ProjectEmployeeForm_str_FillEmail) != System.Windows.Forms.DialogResult.Yes)
                {
                    // The question is asked only for a new employee (ID 0) with an empty email,
                    // thanks to short-circuit evaluation. Any answer other than Yes puts focus on
                    // the email box and stops the save.
                    neoTxtBxEmail.Focus();
                    return;
                }
                #endregion

                // check if the DNI is other currently used.
                using (NHSession session = new NHSession())
                {
                    // For an existing employee, _employee is reloaded in this session before the
                    // form values are copied onto it. In the card ID lookup, a single match that
                    // is the employee itself passes, a single match that is someone else is
                    // rejected by name, and two or more matches are always rejected even if one is
                    // this employee.
                    if (_employee.ID != 0)
                    {
                        _employee = new Orh_Emp_EmployeeDao().Load(_employee.ID);

                        // Validate CardID
                        List<Orh_Emp_Employee> employee = new Orh_Emp_EmployeeDao().GetEmployeeListByCardID(neoTextBoxCardID.Text.Trim());
                        if (employee != null)
                        {
                            // If the card ID is used, warning
                            if (employee.Count == 1 && _employee.ID != employee[0].ID)
                            {
                                message = ProjectEmployeeForm_str_strAlreadyUsedDNI.Replace("$NAME$", employee[0].Surname + ", " + employee[0].Name);
                                NeoMessage.ShowInfo(Program.AppName, message);
                                return;
                            }
                            else if (employee.Count > 1)
                            {
                                NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strDNIInUse);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Validate CardID
                        List<Orh_Emp_Employee> employee = new Orh_Emp_EmployeeDao().GetEmployeeListByCardID(neoTextBoxCardID.Text.Trim());
                        // For a new employee, any match on the card ID stops the save. A null list
                        // skips the check in both branches.
                        if (employee != null)
                        {
                            // If the card ID is used, warning
                            if (employee.Count == 1)
                            {
                                message = ProjectEmployeeForm_str_strAlreadyUsedDNI.Replace("$NAME$", employee[0].Surname + ", " + employee[0].Name);
                                NeoMessage.ShowInfo(Program.AppName, message);
                                return;
                            }
                            else if (employee.Count > 1)
                            {
                                NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strDNIInUse);
                                return;
                            }
                        }
                    }

                    // Name, surname, code, phone and email are stored as typed; only the card ID
                    // is trimmed.
                    _employee.Name = neoTxtName.Text;
                    _employee.Surname = neoTxtSurname.Text;
                    _employee.Code = neoTxtCode.Text;
                    _employee.CardID = neoTextBoxCardID.Text.Trim();
                    // A positive SelectedAdminItem becomes a Gen_AdministrationItem built from
                    // that ID, and anything else clears the reference. The cost center and
                    // category below follow the same rule.
                    if (neoLstbxaCenter.SelectedAdminItem > 0)
                    {
                        _employee.WorkCenter = new Gen_AdministrationItem(neoLstbxaCenter.SelectedAdminItem);
                    }
                    else
                    {
                        _employee.WorkCenter = null;
                    }
                    if (neoLstbxaCostCenter.SelectedAdminItem > 0)
                    {
                        _employee.CostCenter = new Gen_AdministrationItem(neoLstbxaCostCenter.SelectedAdminItem);
                    }
                    else
                    {
                        _employee.CostCenter = null;
                    }
                    // Gender.
                    if (neoLstBoxSex.SelectedItemTag.Equals(ProjectEmployeeForm_lbl_GenderMale))
                    {
                        _employee.Gender = 'M';
                    }
                    else if (neoLstBoxSex.SelectedItemTag.Equals(ProjectEmployeeForm_lbl_GenderFemale))
                    {
                        _employee.Gender = 'F';
                    }
                    else
                    {
                        _employee.Gender = null;
                    }
                    // A null picker value or one whose string form is empty clears the birth date.
                    if (neoDatePickerBirth.Value != null && neoDatePickerBirth.Value.ToString() != "")
                    {
                        _employee.BirthDate = Convert.ToDateTime(neoDatePickerBirth.Value);
                    }
                    else
                    {
                        _employee.BirthDate = null;
                    }

                    if (neoLstbxaIntCat.SelectedAdminItem > 0)
                    {
                        _employee.Type = new Gen_AdministrationItem(neoLstbxaIntCat.SelectedAdminItem);
                    }
                    else
                    {
                        _employee.Type = null;
                    }
                    _employee.WorkPhoneNumber = neoTxtPhone.Text;
                    _employee.Email = neoTxtBxEmail.Text;

                    if (DBNull.Value.Equals(neoNumericSalary.Value))
                    {
                        _employee.CostPerHour = null;
                    }
                    else
                    {
                        _employee.CostPerHour = Convert.ToDouble(neoNumericSalary.Value);
                    }

                    // Set after all fields are copied and before the write, so the later
                    // user-creation block runs for every save that gets this far.
                    projectEmpoyeModified = true;

                    if (_remarksTabModified)
                    {
                        // UpdateRemarks runs inside this session and before the employee is
                        // written.
                        UpdateRemarks();
                    }

                    // Update last user update data.
                    _employee.LastUserUpdate = DateTime.Now;
                    // Every save through this path stamps the update time and sets IsIntegrated
                    // back to false.
                    _employee.IsIntegrated = false;

                    // The progress bar is set to 0.99 here and to 1 after the tab saves and flag
                    // reset below.
                    Program.SetProgressBarValue(0.99);

                    // Update employeemodification.
                    if (_employee.ID != 0)
                    {
                        // An ID of 0 means the employee is new. For a new employee the insert
                        // leaves _employee.ID set, and the form Tag becomes e.g.
                        // "ProjectEmployeeForm-152" for ID 152, the same Tag-string scheme this
                        // file uses to find MDI windows.
                        new Orh_Emp_EmployeeDao().Update(_employee);
                    }
                    else
                    {
                        new Orh_Emp_EmployeeDao().Insert(_employee);
                        Tag = "ProjectEmployeeForm-" + _employee.ID;
                        newProjectEmployee = true;
                    }

                    // Manage employee photo
                    if (_employeePhotoModified == true && pictureBox1.Image != null)
                    {
                        // The photo bytes are read from the file at pictureBox1.ImageLocation, not
                        // from the displayed Image, so the whole file on disk is what gets stored.
                        FileStream fs = new FileStream(pictureBox1.ImageLocation, FileMode.Open, FileAccess.Read);
                        BinaryReader br = new BinaryReader(fs);
                        byte[] photoGraph = br.ReadBytes((Int32)fs.Length);
                        br.Close();
                        fs.Close();

                        Orh_Emp_EmployeePhotoDao photoDao = new Orh_Emp_EmployeePhotoDao();
                        // The photo is keyed by the employee ID, which is known here because the
                        // employee has been saved above.
                        if (photoDao.Exist(_employee.ID))
                        {
                            // An existing photo row for this employee ID is overwritten; otherwise
                            // a new row keyed by the employee ID is inserted.
                            Orh_Emp_EmployeePhoto photo = new Orh_Emp_EmployeePhotoDao().Load(_employee.ID);
                            photo.Image = photoGraph;
                            photoDao.Update(photo);
                        }
                        else
                        {
                            Orh_Emp_EmployeePhoto photo = new Orh_Emp_EmployeePhoto(_employee.ID);
                            photo.Image = photoGraph;
                            photoDao.Insert(photo);
                        }
                    }
                }



                // The job-history and contracts tabs are saved only when their flags are set,
                // after the session above has closed and after the employee has been written.
                if (_jobHistoryTabModified == true)
                {
                    UpdateJobHistory();
                }
                if (_contractsTabModified == true)
                {
                    UpdateContracts();
                }
                // SetUnmodified clears the modified flags before the user-creation block. A
                // failure from here on does not make the form modified again.
                SetUnmodified();

                Program.SetProgressBarValue(1);

                if (projectEmpoyeModified)
                {
                    // This empty user is filled in only when a login can be derived. It is set to
                    // null when the login is empty, which the check further down relies on.
                    Gen_User user = new Gen_User();

                    // _justCreateUser stays true only for an employee whose status is not 'P' and
                    // who has no user linked yet; otherwise it is cleared here.
                    if (_justCreateUser) //Create user
                    {
                        if (_employee.Status == 'P') // Proyecting
                        {
                            _justCreateUser = false;
                        }
                        else
                        {
                            using (NHSession session = new NHSession())
                            {
                                List<Gen_User> userdbs = new Gen_UserDao().ListByEmployee(_employee.ID);
                                if (userdbs != null && userdbs.Count > 0)
                                {
                                    // User exists ...
                                    _justCreateUser = false;
                                }
                            }
                        }
                    }

                    // The mail and user creation happen only for this company. The block is
                    // entered for a new employee even when _justCreateUser is false, and for an
                    // existing one only when _justCreateUser survived the checks above.
                    if (Program.CompanyName == "SYREREN")
                    {
                        // New employee email to administration staff.
                        if (newProjectEmployee || _justCreateUser)
                        {
                            if (newProjectEmployee)
                            {
                                using (NHSession session = new NHSession())
                                {
                                    // The employee is reloaded in this session before being handed
                                    // to the mail sender.
                                    _employee = new Orh_Emp_EmployeeDao().Load(_employee.ID);

                                    // Send mail only if new employee.
                                    Gen_SystemOption option = new Gen_SystemOptionDao().Load("WEB_CFG_ACADEMICSECRETARYEMAIL");
                                    // The mail is sent only when the option has a non-empty value
                                    // and the user answers Yes.
                                    if (option != null && !String.IsNullOrEmpty(option.Value) &&
                                        NeoMessage.ShowQuestion(Program.AppName, ProjectEmployeeForm_str_strQuestionSendToSecretarysOffice) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        MailSend.SendMailProjectNewEmployee((Program.User).User, _employee, option);
                                    }
                                }
                            }
                            // If email not filled dont create but not make error.
                            if (!String.IsNullOrEmpty(neoTxtBxEmail.Text.Trim()) && _employee.Status != 'P')
                            {
                                // existingUser stays null unless a user with the derived login is
                                // found, and the branch after the session uses it to tell a clash
                                // from success.
                                Gen_User existingUser = null;

                                // Create user.
                                string login = _employee.Email.Split('@')[0];
                                // The login is the part of _employee.Email before the first '@':
                                // "name@domain" gives "name", and an email starting with '@' gives
                                // an empty login. An empty login shows a message and sets user to
                                // null, so nothing more happens for it.
                                if (String.IsNullOrEmpty(login))
                                {
                                    message = ProjectEmployeeForm_str_strUnableToCreateUserInvalidMail.Replace("$NAME$", _employee.Surname + ", " + _employee.Name);
                                    NeoMessage.ShowInfo(Program.AppName, message);
                                    user = null;
                                }
                                else
                                {

                                    using (NHSession session = new NHSession())
                                    {
                                        // A user with the same login blocks creation. Because
                                        // existingUser is then non-null, the error message further
                                        // down also appears, so a clash shows two messages.
                                        existingUser = new Gen_UserDao().LoadByLogin(login);
                                        // Validate user with same login
                                        if (existingUser != null)
                                        {
                                            NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeForm_str_strLoginAlreadyUsed.Replace("$USER$", login));
                                        }
                                        else
                                        {
                                            // The password starts empty and is set from the card
                                            // ID after the insert. Insert returns the stored user,
                                            // whose ID is used for the homepage and privilege
                                            // links.
                                            user.Login = login;
                                            user.Password = "";
                                            user.Employee = _employee;
                                            user.DateCreated = DateTime.Now;
                                            user.UserLanguage = new Gen_UserLanguage("es-ES");
                                            user = new Gen_UserDao().Insert(user);

                                                // If user creation ok add default homepage
                                                Dictionary<string, object> properties = new Dictionary<string, object>();
                                                // The homepage link is looked up by the composite
                                                // key of user ID and homepage 3 and inserted with
                                                // Order 1 only when no such row exists, so it is
                                                // never duplicated.
                                                properties.Add("ID.UserId", user.ID);
                                                properties.Add("ID.HomepageId", 3);
                                                List<R_Gen_User_Homepage> homepages = new R_Gen_User_HomepageDao().ListByProperties(properties);
                                                if (homepages.Count == 0)
                                                {
                                                    R_Gen_User_Homepage user_homepage = new R_Gen_User_Homepage(new R_Gen_User_Homepage.DomainObjectID(user.ID, 3));
                                                    user_homepage.Order = 1;
                                                    user_homepage.State = null;
                                                    new R_Gen_User_HomepageDao().Insert(user_homepage);
                                                }

                                        }
                                    }
                                }

                                // This branch is reached either after a successful insert or after
                                // the empty-login case, where user is null and nothing more is
                                // done.
                                if (existingUser == null)
                                {
                                    if (user != null)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            // The new user's password is set from the trimmed card
                                            // ID, and the user is then given the
                                            // "WEB_PRJMYPROJECTS" privilege.
                                            Neo.classes.orh.user.NeoUser.UpdatePassword(user.ID, _employee.CardID.ToString().Trim());

                                            // If user creation ok add privileges.
                                            R_Gen_User_Privilege privilege = new R_Gen_User_Privilege(new R_Gen_User_Privilege.DomainObjectID(user.ID, "WEB_PRJMYPROJECTS"));
                                            new R_Gen_User_PrivilegeDao().Insert(privilege);

                                            // Both placeholders are filled in turn: $NAME$ with
                                            // "Surname, Name" and $LOGIN$ with the login.
                                            message = ProjectEmployeeForm_str_strNewUserCreated.Replace("$NAME$", _employee.Surname + ", " + _employee.Name);
                                            message = message.Replace("$LOGIN$", login);
                                            NeoMessage.ShowInfo(Program.AppName, message);

                                            // Update administration users tree.
                                            const string strformName = "NAV_USERS_ADMINISTRATION";
                                            // Open MDI children are matched by Tag string. Only
                                            // the first users-administration window found is
                                            // refreshed, then the loop stops.
                                            foreach (Form f in ParentForm.MdiChildren)
                                            {
                                                if (f.Tag.ToString() == strformName)
                                                {
                                                    ((UserStruct)f).RefreshUsersTree();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when a user with the same login already exists.
                                    message = ProjectEmployeeForm_str_strErrorCreatingUser.Replace("$NAME$", _employee.Surname + ", " + _employee.Name);
                                    NeoMessage.ShowError(Program.AppName, message);
                                }
                            }
                        }
                    }
                }

                // Update employee tree. Restrictions
                string strFormName = "";
                // The participants window is refreshed after every save that passed validation,
                // whatever the company, using the same Tag matching.
                strFormName = "NAV_PA_PARTICIPANTS_CURRENT";
                foreach (Form f in ParentForm.MdiChildren)
                {
                    if (f.Tag.ToString() == strFormName)
                    {
                        ((ProjectEmployeeStruct)f).RefreshEmployeeStructForm();
                        break;
                    }
                }
            }
            // Runs after a save and also when nothing was modified. Resetting the title to
            // "Surname, Name" drops the "* " that SetModified added, and a validation return skips
            // this, leaving both title and _justCreateUser as they were.
            Text = _employee.Surname + ", " + _employee.Name;
            _justCreateUser = false;
        }

        /// <summary>
        /// Set form modified.
        /// </summary>
        public void SetModified()
        {
            // The Contains check keeps the marker single: "Doe, John" becomes "* Doe, John", and a
            // second call leaves it unchanged.
            Log.Write("ProjectEmployeeForm.SetModified");

            _employeeFormModified = true;
            if (!Text.Contains("* "))
            {
                Text = "* " + Text;
            }
        }

        /// <summary>
        /// Set form unmodified.
        /// </summary>
        public void SetUnmodified()
        {
            Log.Write("ProjectEmployeeForm.SetUnmodified");

            // Only these four flags are cleared here, and the tab captions lose their "* ". The
            // window title is reset by UpdateProjectEmployeeForm, not here.
            _employeeFormModified = false;
            _employeePhotoModified = false;
            _jobHistoryTabModified = false;
            _contractsTabModified = false;
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                tab.Text = tab.Text.Replace("* ", "");
            }
            // The required markers on these six controls are switched off again once the form is
            // saved.
            neoLstbxaCenter.IsRequired = false;
            neoLstbxaIntCat.IsRequired = false;
            neoTxtName.IsRequired = false;
            neoTxtSurname.IsRequired = false;
            neoTextBoxCardID.IsRequired = false;
            neoTxtBxEmail.IsRequired = false;
        }

        /// <summary>
        /// Set a tab name as modified.
        /// </summary>
        /// <param name="tab"></param>
        public void SetTabNameModified(UltraTab tab)
        {
            Log.Write("ProjectEmployeeForm.SetTabNameModified");

            // The caption is prefixed only if it has no "*" yet. For the INFO and JOBS keys it is
            // then rebuilt from the resource title, so those tabs always read "* " plus their base
            // title, while other tabs keep "* " plus their current text.
            if (tab.Text.IndexOf("*") == -1)
            {
                tab.Text = "* " + tab.Text;
                switch (tab.Key)
                {
                    case "INFO":
                        ultraTabControl1.Tabs["INFO"].Text = "* " + ProjectEmployeeForm_ultraTablControl_tablInfo_title;
                        break;
                    case "JOBS":
                        ultraTabControl1.Tabs["JOBS"].Text = "* " + ProjectEmployeeForm_ultraTablControl_tablJobs_title;
                        break;
                }
            }
        }
    }
}
