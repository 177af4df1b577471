using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Neo.forms.application;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Neo.forms.orh.competence;
using Neo.forms.orh.employee;
using Neo.forms.orh.tree;
using Neo.forms.orh.user;
using Neo.classes.orh.user;
using Xunit;
using ZalnoTra;
using static Neo.Forms.Tests.TestSession;

namespace Neo.Forms.Tests
{
    /// <summary>The employee lists, the employee card, the tree pickers, users and privileges.</summary>
    [Collection("Neo")]
    public class EmployeeTests
    {
        /// <summary>An employee as the import leaves one: written straight through the DAO.</summary>
        private static Orh_Emp_Employee ImportedEmployee(string code, string surname)
        {
            Orh_Emp_Employee emp = new Orh_Emp_Employee();
            emp.Code = code;
            emp.Name = "Imported";
            emp.Surname = surname;
            emp.Status = 'A';
            using (new NHSession())
            {
                new Orh_Emp_EmployeeDao().Save(emp);
            }
            return emp;
        }

        /// <summary>The employee's card, opened from the list as its double-click opens it (the employee read afresh).</summary>
        private static EmployeeForm OpenCard(MDIMain main, int id)
        {
            Orh_Emp_Employee emp;
            using (new NHSession())
            {
                emp = new Orh_Emp_EmployeeDao().Load(id);
            }
            Call(main.MdiChildren.OfType<EmployeeStruct>().Single(), "CreateEmployeeCard", emp);
            Application.DoEvents();
            return main.MdiChildren.OfType<EmployeeForm>().Single(f => f.Tag.ToString() == "EmployeeForm-" + id);
        }

        [Fact]
        public void AnEmployeeSavedOnTheCardIsListedAndReopensWithTheSameData()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "Zubiri");

                EmployeeForm card = OpenCard(main, emp.ID);
                Field<NeoTextBox>(card, "neoTxtName").Text = "Miren";
                Field<NeoTextBox>(card, "neoTxtSurname").Text = "Zubiri Etxeberria";
                Assert.True(card.UpdateEmployeeForm());
                card.Close();

                // The save refreshed the list: the whole staff shows under the root.
                EmployeeStruct list = main.MdiChildren.OfType<EmployeeStruct>().Single();
                DataTable listed = (DataTable)Field<NeoUltraExplorer>(list, "employeeExplorer").explorerGrid.DataSource;
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["EmployeeID"].ToString() == emp.ID.ToString());

                EmployeeForm again = OpenCard(main, emp.ID);
                Assert.Equal("Miren", Field<NeoTextBox>(again, "neoTxtName").Text);
                Assert.Equal("Zubiri Etxeberria", Field<NeoTextBox>(again, "neoTxtSurname").Text);
                again.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>A new active job saved under the code.</summary>
        private static Orh_Job_Job SavedJob(string code)
        {
            Orh_Job_Job job = new Orh_Job_Job { Name = "Job" + code, Code = code, Status = 'A' };
            using (new NHSession()) new Orh_Job_JobDao().Save(job);
            return job;
        }

        /// <summary>A tab of the card, shown as its navigation button and the tab's click show it.</summary>
        private static void ShowTab(EmployeeForm card, string button, string tab)
        {
            UltraToolbarsManager navigation = Field<UltraToolbarsManager>(card, "ultraToolbarsManagerNavigation");
            Call(card, "ultraToolbarsManagerNavigation_ToolClick", navigation, new ToolClickEventArgs(navigation.Tools[button], null));
            Field<UltraTabControl>(card, "ultraTabControl1").Tabs[tab].Selected = true;
        }

        [Fact]
        public void AJobAddedOnTheCardsJobHistoryComesBackOnReopen()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "History" + code);
                Orh_Job_Job job = SavedJob(code);

                EmployeeForm card = OpenCard(main, emp.ID);
                ShowTab(card, "btnProfessionalInfo", "JOBHISTORY");
                // As the job tree's accept hands the chosen job to the card.
                Call(card, "MDITree_JobHistoryJobsAccepted", null, new TreeDialog.TreeJobsSelectedEventArgs(new List<Orh_Job_Job> { job }));
                bool saved = false;
                Assert.Empty(Answering(() => saved = card.UpdateEmployeeForm()));
                Assert.True(saved);
                card.Close();

                EmployeeForm again = OpenCard(main, emp.ID);
                ShowTab(again, "btnProfessionalInfo", "JOBHISTORY");
                DataTable rows = (DataTable)Field<NeoUltraGrid>(again, "neoUltraGridJobHistory").DataSource;
                DataRow row = rows.Rows.Cast<DataRow>().Single();
                Assert.Equal(job.ID.ToString(), row["JobID"].ToString());
                Assert.Equal(DateTime.Today, (DateTime)row["BeginDate"]);
                Assert.Equal("", row["EndDate"].ToString());
                again.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AnEndDateBeforeTheBeginDateTypedInTheJobHistoryIsRefusedWithTheCardsWarning()
        {
            // The day before the begin date (today) typed into the end date's cell.
            TypedInJobHistory("Dates", "EndDate", DateTime.Today.AddDays(-1).ToShortDateString(), (card, cell, messages) =>
            {
                Assert.Equal(new[] { Field<string>(card, "EmployeeForm_lbl_StartDateGreaterEndDateMessage") }, messages);
                Assert.Equal(DBNull.Value, cell.Value);
            });
        }

        [Fact]
        public void ABeginDateEmptiedInTheJobHistoryIsRefusedAndKeepsItsDate()
        {
            // The begin date's cell (today) emptied: the card takes it as empty and refuses it.
            TypedInJobHistory("Empty", "BeginDate", "", (card, cell, messages) => Assert.Equal(DateTime.Today, cell.Value));
        }

        /// <summary>
        /// On a new employee's card, a job added to the job history (begun today), the text typed into the
        /// row's cell of the column and the cell left; check gets the card, the cell and the messages shown.
        /// </summary>
        private static void TypedInJobHistory(string name, string column, string text, Action<EmployeeForm, UltraGridCell, List<string>> check)
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, name + code);
                Orh_Job_Job job = SavedJob(code);

                EmployeeForm card = OpenCard(main, emp.ID);
                ShowTab(card, "btnProfessionalInfo", "JOBHISTORY");
                Call(card, "MDITree_JobHistoryJobsAccepted", null, new TreeDialog.TreeJobsSelectedEventArgs(new List<Orh_Job_Job> { job }));
                UltraGrid grid = Field<NeoUltraGrid>(card, "neoUltraGridJobHistory").Grid;
                UltraGridCell cell = grid.Rows[0].Cells[column];
                cell.Activate();
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = text;
                check(card, cell, Answering(() => grid.EndEdit()));
                Answering(card.Close);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AStoredJobHistoryRowChangedAndAnotherDeletedOnTheCardAreSaved()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "Stored" + code);
                Orh_Job_Job job = SavedJob(code);
                // Two stored rows, the years 2024 and 2025.
                foreach (int year in new[] { 2024, 2025 })
                    JobTests.Insert("INSERT INTO R_Employee_Job (pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated, fk_EmpJobEmpID, fk_EmpJobJobID, OccupationPercentage, EndDate) VALUES ('EO', @p0, 0, @p1, @p2, 100, @p3)",
                        new DateTime(year, 1, 1), emp.ID, job.ID, new DateTime(year, 12, 31));

                EmployeeForm card = OpenCard(main, emp.ID);
                ShowTab(card, "btnProfessionalInfo", "JOBHISTORY");
                UltraGrid grid = Field<NeoUltraGrid>(card, "neoUltraGridJobHistory").Grid;
                Func<int, UltraGridRow> begun = year => grid.Rows.Cast<UltraGridRow>().Single(r => ((DateTime)r.Cells["BeginDate"].Value).Year == year);
                // The 2024 row's remarks typed in, the 2025 row clicked and deleted with the grid's Delete, then the card saved.
                begun(2024).Cells["Remarks"].Activate();
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "Changed";
                grid.EndEdit();
                ClickCell(grid, begun(2025).Index, "JobName");
                Answering(() => Call(card, "btnDeleteJobHistory_Click", null, EventArgs.Empty));
                Assert.Empty(Answering(() => card.UpdateEmployeeForm()));
                card.Close();

                using (new NHSession())
                    Assert.Equal("Changed", new R_Employee_JobDao().ListByEmployee(emp.ID, false).Single().Remarks);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>
        /// On the card of a new employee with a stored contract of a new contract type (named type), the
        /// Contracts tab shown while body runs (with the card and its grid).
        /// </summary>
        private static void OnContracts(string type, Action<EmployeeForm, UltraGrid> body)
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "Contract" + code);
                int item = JobTests.Insert("INSERT INTO Gen_AdministrationItem (Name, fk_AdmParTypeID) VALUES (@p0, 'TC')", type);
                JobTests.Insert("INSERT INTO Orh_Emp_EmployeeInOut (fk_EmployeeInOutEmployeeId, pk_EmployeeInOutInDate, fk_EmployeeInOutEmpContractTypeID) VALUES (@p0, @p1, @p2)",
                    emp.ID, new DateTime(2024, 1, 1), item);

                EmployeeForm card = OpenCard(main, emp.ID);
                ShowTab(card, "btnProfessionalInfo", "CONTRACTS");
                body(card, Field<NeoUltraGrid>(card, "neoUltraGridContracts").Grid);
                Answering(card.Close);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AStoredContractShowsItsTypesName()
        {
            OnContracts("Temporal", (card, grid) => Assert.Equal("Temporal", ((DataGridView)grid)["Type", 0].FormattedValue));
        }

        [Fact]
        public void TheContractsColumnsKeepTheirWidthsWhenTheCardIsResized()
        {
            OnContracts("Indefinido", (card, grid) =>
            {
                // The widths of the columns shown, but the last, which fills the grid.
                Func<int[]> widths = () => ((DataGridView)grid).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Width).Reverse().Skip(1).ToArray();
                int[] shown = widths();
                // The main window made smaller, as a save's progress bar in its status bar does.
                card.MdiParent.Height -= 40;
                Application.DoEvents();
                Assert.Equal(shown, widths());
            });
        }

        [Fact]
        public void AContractsTypePickedInItsListIsSaved()
        {
            string name = "Picked" + DateTime.Now.Ticks % 1000000;
            int picked = JobTests.Insert("INSERT INTO Gen_AdministrationItem (Name, fk_AdmParTypeID) VALUES (@p0, 'TC')", name);
            OnContracts("Indefinido", (card, grid) =>
            {
                // The type's list dropped and the new type picked in it, then the card saved.
                grid.Rows[0].Cells["Type"].DroppedDown = true;
                ComboBox list = (ComboBox)grid.EditingControl;
                list.SelectedIndex = list.FindStringExact(name);
                grid.EndEdit();
                Assert.Empty(Answering(() => card.UpdateEmployeeForm()));
                using (new NHSession())
                    Assert.Equal(picked, new Orh_Emp_EmployeeInOutDao().ListByEmployee(card.Employee.ID).Single().EmpContractType.ID);
            });
        }

        [Fact]
        public void AContractsTypeListOpenedAndClosedWithoutAPickChangesNothing()
        {
            // A type listed before the contract's own.
            JobTests.Insert("INSERT INTO Gen_AdministrationItem (Name, fk_AdmParTypeID) VALUES (@p0, 'TC')", "Indefinido");
            OnContracts("Temporal", (card, grid) =>
            {
                // The type's list dropped only to look at it, then closed by a click on another cell.
                grid.Rows[0].Cells["Type"].DroppedDown = true;
                Assert.Equal("Temporal", grid.EditingControl.Text);
                grid.Rows[0].Cells["Type"].DroppedDown = false;
                ClickCell(grid, 0, "OutNotes");
                Assert.Equal("Temporal", grid.Rows[0].Cells["Type"].Text);
                Assert.False(Field<bool>(card, "_contractsTabModified"));
            });
        }

        [Fact]
        public void AContractWhoseCellWasClickedIsDeletedByTheGridsDeleteTool()
        {
            OnContracts("Indefinido", (card, grid) =>
            {
                ClickCell(grid, 0, "OutNotes");
                // The grid's Delete tool clicked, as its tool strip reports the click.
                ToolStrip tools = Field<NeoUltraGrid>(card, "neoUltraGridContracts").toolBar;
                Answering(() => Call(tools, "OnItemClicked", new ToolStripItemClickedEventArgs(tools.Items["btnDelete"])));
                Assert.Empty(Answering(() => card.UpdateEmployeeForm()));
                using (new NHSession())
                    Assert.Empty(new Orh_Emp_EmployeeInOutDao().ListByEmployee(card.Employee.ID));
            });
        }

        [Fact]
        public void ACompetenceWithItsLevelSavedOnTheCardComesBackOnReopen()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "Skill" + code);
                Orh_Com_Competence competence = new Orh_Com_Competence { Name = "Skill" + code, Code = code, Status = 'A' };
                using (new NHSession()) new Orh_Com_CompetenceDao().Save(competence);

                EmployeeForm card = OpenCard(main, emp.ID);
                ShowTab(card, "btnCompetences", "COMPETENCES");
                NeoUltraGrid grid = Field<NeoUltraGrid>(card, "neoUltraGridCompetences");
                // As the competences tree's accept hands the chosen competence to the card: group, subgroup, id, text.
                Call(card, "MDITree_CompetencesAccepted", null, new TreeDialog.CompetencesAcceptEventArgs(
                    new List<string[]> { new[] { "", "", competence.ID.ToString(), competence.Name } }));
                // A click on the third star sets the level.
                UltraGridRow added = grid.Rows.Cast<UltraGridRow>().Single(r => r.Cells["CompetenceID"].Value.ToString() == competence.ID.ToString());
                Call(card, "neoUltraGridCompetences_clickCell", grid, new ClickCellEventArgs(added.Cells["AdvancedLevel"]));
                bool saved = false;
                Assert.Empty(Answering(() => saved = card.UpdateEmployeeForm()));
                Assert.True(saved);
                card.Close();

                EmployeeForm again = OpenCard(main, emp.ID);
                ShowTab(again, "btnCompetences", "COMPETENCES");
                DataRow row = ((DataTable)Field<NeoUltraGrid>(again, "neoUltraGridCompetences").DataSource).Rows.Cast<DataRow>().Single();
                Assert.Equal(competence.ID.ToString(), row["CompetenceID"].ToString());
                Assert.Equal("3", row["Level"].ToString());
                again.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void ACompetenceCardSavedAfterItsCompetenceWasDeletedSaysItWasNotSaved()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_COM_COMPETENCESCURRENT);
            try
            {
                string code = "L" + DateTime.Now.Ticks % 1000000;
                Orh_Com_Competence competence = new Orh_Com_Competence { Name = "Lateral" + code, Code = code, Status = 'A', IsLateral = true };
                using (new NHSession()) new Orh_Com_CompetenceDao().Save(competence);
                Call(main.MdiChildren.OfType<CompetenceStruct>().Single(), "CreateCompetenceCard", competence);
                CompetenceForm card = main.MdiChildren.OfType<CompetenceForm>().Single(f => f.Tag.ToString() == "CompetenceForm-" + competence.ID);
                Field<NeoTextBox>(card, "neoTxtName").Text = "Renamed" + code;
                // Meanwhile the competence is deleted elsewhere; the card's save answered Yes cannot store it.
                using (new NHSession()) new Orh_Com_CompetenceDao().Delete(competence);
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(card, "ultraToolbarsManager");
                List<string> messages = Answering(() => Call(card, "ultraToolbarsManager_ToolClick", bar, new ToolClickEventArgs(bar.Tools["Save"], null)));
                card.SetUnmodified();
                card.Close();
                Assert.Equal(new[] { Field<string>(card, "CompetenceForm_lbl_SaveChangesMessage").Replace("$1", "Lateral" + code),
                    Field<string>(card, "CompetenceForm_lbl_messageSaveError") }, messages);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>Runs the action through TestSession.Answering; gives the texts of the message boxes it showed.</summary>
        private static List<string> Answering(Action action)
        {
            return TestSession.Answering(action, null).Where(f => f.GetType().Name == "MessageBoxForm")
                .Select(f => (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).ToList();
        }

        [Fact]
        public void NewEmployeeFromTheListIsRefusedWithoutALicenceValue()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                EmployeeStruct list = main.MdiChildren.OfType<EmployeeStruct>().Single();
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(list, "explorerToolbar");
                List<string> shown = Answering(() => Call(list, "explorerToolbar_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnNew"], null)));

                // CALNEREN_MAXEMPLOYEES holds no licence value: the list refuses before the new-employee dialog.
                Assert.Equal(new[] { Field<string>(list, "EmployeeStruct_str_strFraudulentAttempt") }, shown);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is EmployeeNewForm);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void TheActiveEmployeesTreeListsAnEmployeeAndHandsItOnWhenAccepted()
        {
            TestSession.Start();
            string code = "T" + DateTime.Now.Ticks % 1000000;
            Orh_Emp_Employee emp = ImportedEmployee(code, "Tree" + code);
            using (TreeDialog dialog = new TreeDialog(TreeDialog.Type.ActiveEmployees))
            {
                dialog.Show();
                UltraTreeNode letter = Field<NeoUltraTree>(dialog, "neoUltraTree1").RootNodes[0].Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "T");
                UltraTreeNode node = letter.Nodes.Cast<UltraTreeNode>().Single(n => n.Tag.ToString() == emp.ID + "-E");
                Assert.Equal("Tree" + code + ", Imported", node.Text);

                List<Orh_Emp_Employee> accepted = null;
                dialog.EmployeesAccepted += (o, e) => accepted = e.SelectedEmpsList;
                // The node as the tree shows it, ticked as a click does.
                Assert.Equal(1, Tick(Field<NeoUltraTree>(dialog, "neoUltraTree1").treeView, n => n == node));
                Field<Button>(dialog, "btnAccept").PerformClick();
                Assert.Equal(emp.ID, accepted.Single().ID);
            }
        }

        [Fact]
        public void AUserCreatedForAnEmployeeWithAPrivilegeLogsInAndHasIt()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_USERS_ADMINISTRATION);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                Orh_Emp_Employee emp = ImportedEmployee(code, "User" + code);
                // As UserStruct's "new user" opens it.
                UserForm form = new UserForm(new Gen_User());
                form.MdiParent = main;
                form.Tag = "UserForm-0";
                form.Show();
                Call(form, "MDITree_ParticipantsAcceptedUnique", null,
                    new TreeDialog.ParticipantsUniqueAcceptEventArgs(new List<string> { emp.Surname + "," + emp.Name + "|" + emp.ID }));
                Field<NeoTextBox>(form, "neoTxtBoxUser").Text = "u" + code;
                Field<NeoTextBox>(form, "neoTxtBoxPwd").Text = "pw" + code;
                Field<NeoTextBox>(form, "neoTxtBoxPwdConfirm").Text = "pw" + code;
                UltraTreeNode privilege = Field<NeoUltraTree>(form, "neoUltraTreePrivileges").RootNodes[0].Nodes[0];
                privilege.CheckedState = CheckState.Checked;
                Assert.True((bool)Call(form, "UpdateUserForm"));
                form.Close();

                using (new NHSession())
                {
                    Assert.True(new Gen_UserDao().IsOkPasswordUser("u" + code, "pw" + code));
                    NeoUser user = new NeoUser();
                    Assert.True(user.LoadByLogin("u" + code));
                    Assert.Equal(emp.ID, user.User.Employee.ID);
                    Assert.NotNull(new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(user.User.ID, privilege.Tag.ToString().Split('-')[0]));
                }
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }
    

        [Fact]
        public void TheCardsCVSectionShowsItsLanguagesTab()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                string code = "T" + DateTime.Now.Ticks % 1000000;
                EmployeeForm card = OpenCard(main, ImportedEmployee(code, "Idioma" + code).ID);
                ShowTab(card, "btnCV", "LANGUAGES");
                Assert.True(Field<UltraTabControl>(card, "ultraTabControl1").Tabs["LANGUAGES"].Visible);
                card.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AUsersPersonWithoutAPhotoShowsTheBlankPhotoBesideTheProgram()
        {
            TestSession.Start();
            string code = "T" + DateTime.Now.Ticks % 1000000;
            Orh_Emp_Employee emp = ImportedEmployee(code, "Photo" + code);
            using (UserForm form = new UserForm(new Gen_User()))
            {
                form.Show();
                Call(form, "MDITree_ParticipantsAcceptedUnique", null,
                    new TreeDialog.ParticipantsUniqueAcceptEventArgs(new List<string> { emp.Surname + "," + emp.Name + "|" + emp.ID }));
                // The form names the photo under the program's folder; Neo.exe stands beside this test's.
                string shown = Field<PictureBox>(form, "pictureBox1").ImageLocation.Substring(Application.StartupPath.Length + 1).Replace('\\', '/');
                using (System.Drawing.Image photo = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, shown)))
                {
                    Assert.True(photo.Width > 0);
                }
            }
        }

        /// <summary>
        /// A click on a user in the users list shows its page, made from html\project\user.html in
        /// the program's folder (Application.StartupPath, the folder of the process's executable). The
        /// test host's is not this one, so ShowUsersPage runs in a process whose executable is a
        /// launcher in this folder, and the test reads the page it prints.
        /// </summary>
        [Fact]
        public static void ClickingAUserInTheUsersListShowsItsPage()
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            StartTests.SaveLauncher(here, "NeoUsers", typeof(EmployeeTests).GetMethod("ShowUsersPage"));
            File.Copy(Path.Combine(here, "Neo.Forms.Tests.dll.config"), Path.Combine(here, "NeoUsers.exe.config"), true);
            ProcessStartInfo start = new ProcessStartInfo("mono", "NeoUsers.exe") { WorkingDirectory = here, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> page = process.StandardOutput.ReadToEndAsync(), error = process.StandardError.ReadToEndAsync();
                bool ended = process.WaitForExit(120000);
                if (!ended) process.Kill();
                File.Delete(Path.Combine(here, "NeoUsers.exe"));
                File.Delete(Path.Combine(here, "NeoUsers.exe.config"));
                Assert.True(ended && process.ExitCode == 0, error.Result);
                Assert.Contains("<h2>admin</h2>", page.Result);
                Assert.DoesNotContain("$", page.Result);
            }
        }

        /// <summary>In the launcher's process: clicks the user admin in the users list and prints its page.</summary>
        public static void ShowUsersPage(string[] args)
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_USERS_ADMINISTRATION);
            UserStruct users = main.MdiChildren.OfType<UserStruct>().Single();
            Field<NeoUltraExplorer>(users, "neoUltraExplorer1").explorerTree.GetNodeByKey(Program.User.User.ID + "-U").Selected = true;
            // Mono's browser keeps no text: the page is made again as the click made it.
            Console.WriteLine(users.BuildAndReturnHTMLReport(Program.User.User.ID));
            TestSession.CloseMain(main);
            Environment.Exit(0);
        }

        [Fact]
        public void MassivePrivilegesSetsAPrivilegeOnTwoUsers()
        {
            TestSession.Start();
            string code = "T" + DateTime.Now.Ticks % 1000000;
            List<string> logins = new List<string> { "ma" + code, "mb" + code };
            List<int> ids = new List<int>();
            foreach (string login in logins)
            {
                // As UserForm inserts a new user.
                Gen_User u = new Gen_User { Login = login, Password = "", DateCreated = DateTime.Now, LastUpdate = DateTime.Now, UserLanguage = new Gen_UserLanguage("es-ES") };
                using (new NHSession()) ids.Add(new Gen_UserDao().Insert(u).ID);
            }
            using (MassiveUserPrivilegesForm form = new MassiveUserPrivilegesForm())
            {
                form.Show();
                foreach (UltraTreeNode n in Field<NeoUltraTree>(form, "neoUltraTreeUsers").RootNodes[0].Nodes)
                    if (logins.Contains(n.Text)) n.CheckedState = CheckState.Checked;
                UltraTreeNode privilege = Field<NeoUltraTree>(form, "neoUltraTreePrivileges").GetNodeByKey("WEB_EMPLOYEE_PERSONALDATA-P");
                privilege.CheckedState = CheckState.Checked;
                DialogResult result = DialogResult.None;
                List<string> shown = Answering(() => result = (DialogResult)Call(form, "SavePrivilegesAndAccess"));

                Assert.Equal(new[] { Field<string>(form, "MassiveUserPrivilegesForm_str_strCorrectlySaved") }, shown);
                Assert.Equal(DialogResult.Yes, result);
                using (new NHSession())
                    foreach (int id in ids)
                        Assert.NotNull(new R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(id, "WEB_EMPLOYEE_PERSONALDATA"));
            }
        }

        [Fact]
        public void AClickOnTheSeededAdministratorInTheParticipantsListShowsHimInTheTree()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_PARTICIPANTS_CURRENT);
            try
            {
                NeoUltraExplorer explorer = Field<NeoUltraExplorer>(main.MdiChildren.OfType<Neo.forms.orh.project.ProjectEmployeeStruct>().Single(), "employeeExplorer");
                UltraGridRow admin = explorer.explorerGrid.Grid.Rows.Cast<UltraGridRow>().Single(r => r.Cells["EmployeeID"].Value.ToString() == "1");
                ClickCell(explorer.explorerGrid.Grid, admin.Index, "FullName");
                Assert.Equal("1", explorer.explorerTree.SelectedNodes.Cast<UltraTreeNode>().Single().Tag.ToString().Split('-')[1]);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }
    }
}
