/*
 * Validates the employee editor's grids and then saves every changed section of one employee, and
 * also provides the helpers that show or hide tabs and set or clear the form's modified state.
 * UpdateEmployeeForm runs the checks in order: salary, costs, job history (only when that tab
 * changed) and contracts. The first rule that fails shows a message and returns false before
 * anything is written. Once every check passes, it reloads the employee, calls the Update method
 * of each flagged section, stamps and saves the employee record, and clears all flags through
 * SetUnmodified. SetModified and SetUnmodified share the per-section booleans and the "* " markers
 * in the window title and tab captions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTabControl;
using NeoUtils;
using integradbaccess.DataAccess;
using Neo.forms.orh.job;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Returns true when there was nothing to save or the save finished, and false when a rule
        /// fails or the user declines to reuse an employee code. Every false return before the wait
        /// cursor is raised leaves all modified flags set, so the user can correct the data and
        /// save again.
        /// </summary>
        public bool UpdateEmployeeForm()
        {
            // When the form-level flag is false, nothing is checked or written and the method
            // returns true straight away.
            if (_employeeFormModified)
            {
                // Recorremos los registros de las grids
                foreach (UltraGridRow row in neoUltraGridSalary.Rows)
                {
                    // The end date stays null when the cell text is empty. DBNull.Value.ToString()
                    // returns an empty string, so a DBNull cell also leaves it null.
                    DateTime? dtp_EndDate = null;
                    if (!string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                    {
                        dtp_EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value.ToString());
                    }

                    // Comprochar que los empleado de alta no tengan ningún registro con fecha a null
                    if (_empleado.Status == 'H')
                    {
                        // A salary row for an employee with status 'H' is rejected when it has no
                        // end date or its end date is later than today. An end date of today or
                        // earlier passes.
                        if (((dtp_EndDate != null) && (dtp_EndDate > DateTime.Today)) || (string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString())))
                        {
                            NeoMessage.Show(NeoMessage.INFO_BOX, EmployeeForm_uGrid_neoUltraGridSalary_Header,
                            "", EmployeeForm_lbl_messageSalaryHistoricEmployeeMustHaveAllClosed, this);
                            return false;
                        }
                    }

                    // Comprobar que no se solapen fechas
                    if (SalaryDatesOverride(Convert.ToDateTime(row.Cells["BeginDate"].Value.ToString()), dtp_EndDate, row.Index))
                    {
                        // Reached when SalaryDatesOverride, given this row's begin date, its
                        // nullable end date and its row index, reports a clash. The row index lets
                        // that method tell this row apart from the others.
                        NeoMessage.Show(NeoMessage.INFO_BOX, EmployeeForm_uGrid_neoUltraGridSalary_Header,
                        "", EmployeeForm_lbl_messageSalaryDatesOverride, this);
                        return false;
                    }
                }

                // The costs grid is checked the same way as the salary grid: the same closed-date
                // rule for status 'H', then an overlap test through CostsDatesOverride.
                foreach (UltraGridRow row in neoUltraGridCosts.Rows)
                {
                    DateTime? dtp_EndDate = null;
                    if (!string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                    {
                        dtp_EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value.ToString());
                    }

                    // Comprochar que los empleado de alta no tengan ningún registro con fecha a null
                    if (_empleado.Status == 'H')
                    {
                        // Same rule as for salary: with status 'H', a costs row that is open or
                        // ends after today blocks the save.
                        if (((dtp_EndDate != null) && (dtp_EndDate > DateTime.Today)) || (string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString())))
                        {
                            NeoMessage.Show(NeoMessage.INFO_BOX, EmployeeForm_uGrid_neoUltraGridCosts_Header,
                            "", EmployeeForm_lbl_messageCostsHistoricEmployeeMustHaveAllClosed, this);
                            return false;
                        }
                    }

                    // Comprobar que no se solapen fechas
                    if (CostsDatesOverride(Convert.ToDateTime(row.Cells["BeginDate"].Value.ToString()), dtp_EndDate, row.Index))
                    {
                        NeoMessage.Show(NeoMessage.INFO_BOX, EmployeeForm_uGrid_neoUltraGridCosts_Header,
                        "", EmployeeForm_lbl_messageSalaryDatesOverride, this);
                        return false;
                    }
                }

                // Solo comprobamos estos errores si se han realizado cambios en esta pestaña
                if (_jobHistoryTabModified)
                {

                    // Collects the JobIDs of open job rows (rows with no end date), so that a
                    // second open row for the same job can be detected.
                    List<int> lJobID = new List<int>();

                    foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
                    {
                        // A row is open when its end date is DBNull or its text is empty. An open
                        // row is never allowed for an employee with status 'H'.
                        if (row.Cells["EndDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                        {
                            if (_empleado.Status == 'H')
                            {
                                NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, EmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob);
                                return false;
                            }
                            // Example: two open rows that both have JobID 7. The first adds 7 to
                            // the list, and the second finds it there, so the job name is put into
                            // the message and the save stops.
                            int nJobID = Convert.ToInt32(row.Cells["JobID"].Value.ToString());
                            if (!lJobID.Contains(nJobID))
                            {
                                lJobID.Add(nJobID);
                            }
                            else
                            {
                                // Si el empleado ya ha sido asignado al puesto y no tiene fecha de fin necesariamente tendrá esa última marcada por lo tanto no procede asignarlo otra vez.
                                string message = EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob.Replace("$1", row.Cells["JobName"].Text);
                                NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                return false;
                            }
                        }
                        else
                        {
                            // A closed job row may not end later than today's date; an end date of
                            // today is accepted.
                            if (Convert.ToDateTime(row.Cells["EndDate"].Value) > DateTime.Now.Date)
                            {
                                NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, EmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate);
                                return false;
                            }

                        }

                        // Compares this row with every other row. Each pair is tested in both
                        // orders, so a row that lies inside another is still caught when the roles
                        // are swapped.
                        foreach (UltraGridRow row2 in neoUltraGridJobHistory.Rows)
                        {
                            if (row != row2)
                            {
                                DateTime dtBeginDate1 = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                DateTime dtBeginDate2 = Convert.ToDateTime(row2.Cells["BeginDate"].Value);

                                DateTime dtEndDate1;
                                // An open end is treated as DateTime.MaxValue, which makes the row
                                // overlap every later period.
                                if (row.Cells["EndDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                {
                                    dtEndDate1 = DateTime.MaxValue;
                                }
                                else
                                {
                                    dtEndDate1 = Convert.ToDateTime(row.Cells["EndDate"].Value);
                                }

                                DateTime dtEndDate2;
                                if (row2.Cells["EndDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row2.Cells["EndDate"].Value.ToString()))
                                {
                                    dtEndDate2 = DateTime.MaxValue;
                                }
                                else
                                {
                                    dtEndDate2 = Convert.ToDateTime(row2.Cells["EndDate"].Value);
                                }

                                // Flags the pair when row's begin falls inside row2's period, or
                                // row's end falls inside it. Example: row runs from Jan 1 to Mar 1
                                // and row2 from Feb 1 with no end. Mar 1 > Feb 1 and Mar 1 <=
                                // MaxValue, so the pair overlaps.
                                if ((dtBeginDate1 >= dtBeginDate2 && dtBeginDate1 < dtEndDate2) || (dtEndDate1 > dtBeginDate2 && dtEndDate1 <= dtEndDate2))
                                {
                                    // Pairs where one period ends on the same date the other
                                    // begins count as adjacent, not overlapping, and are skipped.
                                    if (!(dtEndDate1 == dtBeginDate2 || dtEndDate2 == dtBeginDate1)) // Checkeo que las fechas no sean iguales
                                    {
                                        int jobId1 = Convert.ToInt32(row.Cells["JobID"].Value.ToString());
                                        int jobId2 = Convert.ToInt32(row2.Cells["JobID"].Value.ToString());

                                        // Overlapping periods are an error only when both rows
                                        // hold the same JobID. The employee may hold different
                                        // jobs whose periods overlap.
                                        if (jobId1 == jobId2) //Si se solapan fechas y son el mismo registro
                                        {
                                            string message = EmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates.Replace("$1", row.Cells["JobName"].Text);
                                            NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Checks each added ("A") or updated ("U") open job row inside one session
                    // scope. Rows with any other flag are not checked here.
                    using (NHSession session = new NHSession())
                    {
                        foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
                        {
                            switch (row.Cells["Flag"].Text)
                            {
                                case "A":
                                    if (row.Cells["EndDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    {
                                        // checkAtachEmpToJob receives the row's JobID and this
                                        // employee's ID. A false result blocks the save and names
                                        // the job in the message.
                                        if (!checkAtachEmpToJob(Convert.ToInt32(row.Cells["JobID"].Text), _empleado.ID))
                                        {
                                            string message = EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", row.Cells["JobName"].Text);
                                            NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                            return false;
                                        }
                                    }
                                    break;
                                case "U":
                                    if (row.Cells["EndDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    {
                                        if (!checkAtachEmpToJob(Convert.ToInt32(row.Cells["JobID"].Text), _empleado.ID))
                                        {
                                            string message = EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", row.Cells["JobName"].Text);
                                            NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title, message);
                                            return false;
                                        }
                                    }
                                    break;

                            }
                        }
                    }

                }

                // The contracts grid is checked on every save, whether or not the contracts tab
                // changed. At most one contract may have no out date.
                int nCountActiveJob = 0;
                foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                {
                    if (row.Cells["OutDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString()))
                    {
                        ++nCountActiveJob;
                    }
                }
                // Example: two contracts with an empty OutDate give a count of 2, so the save is
                // refused.
                if (nCountActiveJob > 1)
                {
                    NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabContracts_title, EmployeeForm_lbl_messageJobsOnlyOneActiveJobAllowed);
                    return false;
                }

                // Every ordered pair of contract rows is tested for overlap with the same
                // begin/end test as job history, and an open out date counts as DateTime.MaxValue.
                foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                {
                    foreach (UltraGridRow row2 in neoUltraGridContracts.Rows)
                    {
                        if (row != row2)
                        {
                            DateTime dtInDate1 = Convert.ToDateTime(row.Cells["InDate"].Value);
                            DateTime dtInDate2 = Convert.ToDateTime(row2.Cells["InDate"].Value);

                            DateTime dtOutDate1;
                            if (row.Cells["OutDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString()))
                            {
                                dtOutDate1 = DateTime.MaxValue;
                            }
                            else
                            {
                                dtOutDate1 = Convert.ToDateTime(row.Cells["OutDate"].Value);
                            }

                            DateTime dtOutDate2;
                            if (row2.Cells["OutDate"].Value.Equals(DBNull.Value) || string.IsNullOrEmpty(row2.Cells["OutDate"].Value.ToString()))
                            {
                                dtOutDate2 = DateTime.MaxValue;
                            }
                            else
                            {
                                dtOutDate2 = Convert.ToDateTime(row2.Cells["OutDate"].Value);
                            }

                            // Unlike job history, there is no exception for matching dates and no
                            // JobID condition: any overlap rejects the save. A contract whose out
                            // date equals another's in date does not meet either half of the test,
                            // so back-to-back contracts still pass.
                            if ((dtInDate1 >= dtInDate2 && dtInDate1 < dtOutDate2) || (dtOutDate1 > dtInDate2 && dtOutDate1 <= dtOutDate2))
                            {
                                NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabContracts_title, EmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates);
                                return false;
                            }
                        }
                    }
                }

                // Reiniciar cursor (ocupado) y barra de progreso
                Program.IncWaitCursor();
                // The wait cursor is raised here and lowered at the end, or before any return false
                // after this point.
                Program.SetProgressBarValue(0);

                // Se recarga el empleado por si no estuviera actualizado con el resto de cambios pendientes
                using (NHSession session = new NHSession())
                {
                    // From here on _empleado is the freshly loaded object. The checks above read
                    // Status from the instance held before this reload.
                    _empleado = new Orh_Emp_EmployeeDao().Load(_empleado.ID);
                }

                // Becomes true once any section's Update method runs or the photo is written. It
                // decides whether the confirmation message, the reload and the refresh of other
                // windows happen at the end.
                bool bSaved = false;

                // Compruebo que coincidan el código de empleado con el que guarda. Si no coincide y ya existe avisaré para confirmar que puede guardar
                if (_headerInfoModified)
                {
                    // The duplicate-code lookup runs only when the header changed and the code in
                    // the text box differs from the stored code.
                    if (_empleado.Code != neoTxtCode.Text)
                    {
                        using (NHSession session = new NHSession())
                        {
                            // Every employee already using the new code is listed in the
                            // confirmation text as "Surname, Name", one per line, after the
                            // resource text with $code$ replaced.
                            List<Orh_Emp_Employee> empl = new Orh_Emp_EmployeeDao().ListByCode(neoTxtCode.Text);
                            if (empl != null && empl.Count > 0)
                            {
                                string message = EmployeeForm_msg_msgCodeAlreadyUsed;
                                message = message.Replace("$code$", neoTxtCode.Text);
                                foreach (Orh_Emp_Employee em in empl)
                                {
                                    message += "\n" + em.Surname + ", " + em.Name;
                                }
                                message += "\n\n" + EmployeeForm_msg_msgQuestionSaveSameCode;
                                // The $empName$ placeholder is filled only after the question text
                                // is appended, so it may appear in either the code message or the
                                // question.
                                message = message.Replace("$empName$", _empleado.Name + " " + _empleado.Surname);
                                // Cinfirmación de guardado con código de empleado ya usado
                                if (DialogResult.No == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                                message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                                {
                                    // Declining returns before any Update call, so no section has
                                    // been written. The wait cursor is lowered here because this
                                    // is the only return after it was raised.
                                    Program.DecWaitCursor();
                                    return false;
                                }
                            }
                        }
                    }
                    UpdateHeaderInfo();
                    bSaved = true;
                }
                // The progress value grows by 0.5 before each section below. The contracts and
                // file-competences steps reuse the previous value without adding to it.
                double dblProgressbarValue = 0;
                double dblProgressbarValueDelta = 0.5;

                // Each section below follows the same pattern: advance the progress bar, then, if
                // that section's flag is set, call its Update method and mark bSaved.
                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_personalInfoTabModified)
                {
                    UpdatePersonalInfo();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesPersonalTabModified)
                {
                    UpdateFilesPersonal();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_professionalInfoTabModified)
                {
                    UpdateProfessionalInfo();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_familyInfoTabModified)
                {
                    UpdateFamilyInfo();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_qualificationsTabModified)
                {
                    UpdateQualifications();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_languagesTabModified)
                {
                    UpdateLanguages();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_extTrainingTabModified)
                {
                    UpdateExtTraining();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_extExperienceTabModified)
                {
                    UpdateExtExperience();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_remarksTabModified)
                {
                    UpdateRemarks();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                // After the job history is saved, other open child windows are updated: a window
                // tagged "N0201" is treated as JobStruct and has its tree and list refreshed, and
                // a window tagged "N0204" is closed.
                if (_jobHistoryTabModified)
                {
                    UpdateJobHistory();
                    // Para que la pantalla de puestos de trabajo se actualice
                    foreach (Form frm in MdiParent.MdiChildren)
                    {
                        if (frm.Tag.ToString() == "N0201")
                        {
                            ((JobStruct)frm).RefreshTree();
                            ((JobStruct)frm).RefreshList();
                        }
                        else if (frm.Tag.ToString() == "N0204")
                            frm.Close();
                    }
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesProfessionalTabModified)
                {
                    UpdateFilesProfessional();
                    bSaved = true;
                }

                // The progress value is set again without an increment, so contracts share the
                // value of the files-professional step.
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_contractsTabModified)
                {
                    UpdateContracts();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_competencesTabModified)
                {
                    UpdateCompetences();
                    bSaved = true;
                }

                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesCompetencesTabModified)
                {
                    UpdateFilesCompetences();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesCVTabModified)
                {
                    UpdateFilesCV();
                    bSaved = true;
                }

                // Se han separado la pestaña de salarios en archivos y actualización de salario
                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesSalaryTabModified)
                {
                    UpdateFilesSalary();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_salaryTabModified)
                {
                    UpdateSalary();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_costsTabModified)
                {
                    UpdateCosts();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_filesCostsTabModified)
                {
                    UpdateFilesCosts();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                if (_developmentPlanTabModified)
                {
                    UpdateDevelopmentPlan();
                    bSaved = true;
                }

                dblProgressbarValue += dblProgressbarValueDelta;
                Program.SetProgressBarValue(dblProgressbarValue);
                // The photo bytes are read from the file at pictureBox1.ImageLocation, not from
                // the Image object, so that path must point to a readable file while the save
                // runs.
                if (_employeePhotoModified && pictureBox1.Image != null)
                {
                    System.IO.FileStream fs = new System.IO.FileStream(pictureBox1.ImageLocation, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                    byte[] photo = br.ReadBytes((int)fs.Length);
                    br.Close();
                    fs.Close();

                    Orh_Emp_EmployeePhotoDao photoDao = new Orh_Emp_EmployeePhotoDao();
                    using (NHSession session = new NHSession())
                    {
                        // The photo record is keyed by the employee ID. An existing record has its
                        // image replaced, and otherwise a new one is inserted.
                        if (photoDao.Exist(_empleado.ID))
                        {
                            Orh_Emp_EmployeePhoto sPhoto = new Orh_Emp_EmployeePhotoDao().Load(_empleado.ID);
                            sPhoto.Image = photo;

                            photoDao.Update(sPhoto);
                            bSaved = true;
                        }
                        else
                        {
                            Orh_Emp_EmployeePhoto sPhoto = new Orh_Emp_EmployeePhoto(_empleado.ID);
                            sPhoto.Image = photo;

                            photoDao.Insert(sPhoto);
                            bSaved = true;
                        }
                    }
                }

                // The employee row is stamped and saved even when no section flag was set. This
                // happens whenever the form was flagged modified and every check passed.
                DateTime dtNow = DateTime.Now;
                _empleado.LastUserUpdate = dtNow;
                // The label shows day/month/year followed by the 24-hour hour and minute.
                lblModified.Text = EmployeeForm_lbl_lblModified + " " + dtNow.ToString("dd/MM/yyyy HH:mm");
                Program.SetProgressBarValue(0.99);
                using (NHSession session = new NHSession())
                {
                    new Orh_Emp_EmployeeDao().Update(_empleado);
                }
                // Flags are cleared only after the employee update has returned. A failure in any
                // earlier write therefore leaves them set.
                SetUnmodified();
                Program.SetProgressBarValue(1);

                // The follow-up steps below run only when at least one section or the photo was
                // written.
                if (bSaved)
                {
                    // The confirmation box is shown only when the configured company name matches
                    // this one value.
                    if (Program.CompanyName == "CALNEREN")
                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "",
                        EmployeeForm_lbl_ChangesSavedOkMessage, this);



                    // Datos originales del empleado
                    using (NHSession session = new NHSession())
                    {
                        _empleado = new Orh_Emp_EmployeeDao().Load(_empleado.ID);
                    }

                    string formCode = "";
                    // The reloaded status selects the tag of the employee list window to refresh.
                    // A status outside 'A', 'H', 'X' and 'Y' leaves the code empty.
                    switch (_empleado.Status)
                    {
                        case 'A':
                            formCode = "N0101";
                            break;
                        case 'H':
                            formCode = "N0102";
                            break;
                        case 'X':
                            formCode = "N0103";
                            break;
                        case 'Y':
                            formCode = "N0104";
                            break;
                    }

                    // Only the first child window with the matching tag is cast to EmployeeStruct
                    // and refreshed.
                    foreach (Form frm in this.ParentForm.MdiChildren)
                    {
                        if (frm.Tag.ToString() == formCode)
                        {
                            ((EmployeeStruct)frm).RefreshEmployeeStructForm();
                            break;
                        }
                    }

                    // Reinicializamos las stats de la pantalla del asistente de gestión
                    formCode = "N00";
                    // The child window tagged "N00" is treated as the assistant form, and its
                    // people section is reloaded.
                    foreach (Form frm in this.ParentForm.MdiChildren)
                    {
                        if (frm.Tag.ToString() == formCode)
                        {
                            ((Neo.forms.application.assistant.AssistantForm)frm).LoadPeopleSection();
                            break;
                        }
                    }
                }

                // Rebuilding the title from the reloaded employee also drops the "* " prefix added
                // by SetModified, which SetUnmodified does not touch.
                this.Text = _empleado.Surname + ", " + _empleado.Name;

                // Each navigation button caption is set back to its resource string, so any
                // caption text set while editing is replaced.
                ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"].SharedProps.Caption = EmployeeForm_lnk_lnkPersonalInfo;
                ultraToolbarsManagerNavigation.Tools["btnCV"].SharedProps.Caption = EmployeeForm_lnk_lnkCVInfo;
                ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"].SharedProps.Caption = EmployeeForm_lnk_lnkProfessionalInfo;
                ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.Caption = EmployeeForm_lnk_lnkCompetenceInfo;
                ultraToolbarsManagerNavigation.Tools["btnSalary"].SharedProps.Caption = EmployeeForm_lnk_lnkSalaryInfo;
                ultraToolbarsManagerNavigation.Tools["btnCosts"].SharedProps.Caption = EmployeeForm_lnk_lnkCostsInfo;

                // Every tab except the active one gets the TAB_IS_UNLOADED tag, so code that
                // checks this tag treats those tabs as not yet loaded.
                foreach (UltraTab oTab in ultraTabControl1.Tabs)
                {
                    if (ultraTabControl1.ActiveTab.Key != oTab.Key)
                    {
                        oTab.Tag = TAB_IS_UNLOADED;
                    }
                }

                Program.DecWaitCursor();
            }
            // Also reached directly when the form was not modified.
            return true;
        }

        /// <summary>
        /// Makes every tab in the tab control visible.
        /// </summary>
        public void SetAllVisible()
        {
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                tab.Visible = true;
            }
        }

        /// <summary>
        /// Hides every tab and then shows the one keyed "PERSONALINFO" again, so that tab is the
        /// only one left visible.
        /// </summary>
        public void SetAllInvisible()
        {
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                tab.Visible = false;
            }
            ultraTabControl1.Tabs["PERSONALINFO"].Visible = true;
        }

        /// <summary>
        /// Clears the form-level flag and the per-section flags listed here, then strips the "* "
        /// markers from the tab captions.
        /// </summary>
        public void SetUnmodified()
        {
            _employeeFormModified = false;
            _headerInfoModified = false;
            _personalInfoTabModified = false;
            _professionalInfoTabModified = false;
            _competencesTabModified = false;
            _qualificationsTabModified = false;
            _extTrainingTabModified = false;
            _professionalInfoTabModified = false;
            _languagesTabModified = false;
            _remarksTabModified = false;
            _jobHistoryTabModified = false;
            _extExperienceTabModified = false;
            _contractsTabModified = false;
            _filesProfessionalTabModified = false;
            _filesPersonalTabModified = false;
            _filesCVTabModified = false;
            _filesCompetencesTabModified = false;
            _filesSalaryTabModified = false;
            _familyInfoTabModified = false;
            _employeePhotoModified = false;
            _costsTabModified = false;
            _developmentPlanTabModified = false;
            // Replace removes every "* " in a caption, not just a leading one.
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                tab.Text = tab.Text.Replace("* ", "");
            }
        }

        /// <summary>
        /// Sets only the form-level flag. With no section flag set, UpdateEmployeeForm still
        /// validates and stamps the employee, but calls no section Update method.
        /// </summary>
        public void SetModified()
        {
            _employeeFormModified = true;
            // The Contains check keeps repeated calls from stacking several "* " prefixes on the
            // title.
            if (!this.Text.Contains("* "))
            {
                this.Text = "* " + this.Text;
            }
        }
    }
}
