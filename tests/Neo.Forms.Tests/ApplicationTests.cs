using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Excel;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.Domain;
using Neo.forms.application.administration;
using Neo.forms.application.import;
using Neo.forms.application.reports;
using Neo.forms.application.simulator;
using Infragistics.Win.UltraWinEditors;
using ZalnoTra;
using Xunit;
using static Neo.Forms.Tests.TestSession;

namespace Neo.Forms.Tests
{
    /// <summary>The import wizard, reports, master data, credit simulator and assistant, as MDIMain opens them.</summary>
    [Collection("Neo")]
    public class ApplicationTests
    {
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Closes every modal dialog the action opens (message boxes and the errors list), keeping
        /// the open forms' list boxes' items, and runs the action.
        /// </summary>
        private static List<Form> Dismissing(Action action, List<string> listed, Action<Form> fill = null)
        {
            return TestSession.Answering(action, f =>
            {
                foreach (ListBox box in f.Controls.Find("listBoxErrors", true).OfType<ListBox>())
                    foreach (object item in box.Items) listed.Add(item.ToString());
                if (fill != null) fill(f); else f.Close();
            });
        }

        [Fact]
        public void ImportOfAWorkbookInsertsWhatTheLicenceAllowsAndListsTheBadRow()
        {
            TestSession.Start();
            using (NewImportForm form = new NewImportForm())
            {
                form.Show();
                List<string> listed = new List<string>();
                // The program's own template, written to the temp folder, gives the sheet and header.
                string template = Path.GetTempPath() + "plantilla.xls";
                File.Delete(template);
                Dismissing(() => Find<Button>(form, "btnMyselfOpenTemplate").PerformClick(), listed);
                Workbook wb = Workbook.Load(template);
                Worksheet sheet = wb.Worksheets.Cast<Worksheet>().First();
                object[][] rows =
                {
                    new object[] { "", "Sin Nombre", "IMPBAD1" },
                    new object[] { "Ana", "Importada Uno", "IMPOK1" },
                    new object[] { "Juan", "Importado Dos", "IMPOK2" },
                };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Rows[10 + r].Cells[c].Value = rows[r][c];
                string file = Path.Combine(Path.GetTempPath(), "neo-import-test.xls");
                wb.Save(file);

                int before;
                using (new NHSession()) before = new Orh_Emp_EmployeeDao().GetEmpCodes().Count;
                Find<TextBox>(form, "tbPathMyself").Text = file;
                List<Form> dialogs = Dismissing(() => Find<Button>(form, "btnImportMyself").PerformClick(), listed);

                Assert.Contains(dialogs, d => d is ImportErrorsForm);
                Assert.Contains(listed, e => e.Contains("11"));
                using (new NHSession())
                {
                    IList<string> codes = new Orh_Emp_EmployeeDao().GetEmpCodes();
                    // No licence value is set: no new employee may be inserted.
                    Assert.Equal(before, codes.Count);
                    Assert.DoesNotContain("IMPBAD1", codes);
                }
            }
        }

        [Fact]
        public void EmployeesReportListsTheSeededEmployeesAndItsExportWritesThem()
        {
            TestSession.Start();
            using (ReportsForm form = new ReportsForm(ReportsForm.ReportType.Employees))
            {
                form.Show();
                NeoUltraGrid grid = Find<NeoUltraGrid>(form, "neoUltraGrid1");
                System.Data.DataTable table = (System.Data.DataTable)grid.DataSource;
                Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => r.ItemArray.Any(v => v.ToString() == "ADMIN"));

                DateTime start = DateTime.Now.AddSeconds(-1);
                ToolStrip bar = AllControls(grid).OfType<ToolStrip>().First(t => t.Items.ContainsKey("btnExcelExport"));
                // The grid's toolbar button, as a click on it reaches the toolbar. The export then opens
                // the file in the program that reads .xls: none here, so its error box is closed.
                Dismissing(() => typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(bar, new object[] { new ToolStripItemClickedEventArgs(bar.Items["btnExcelExport"]) }), new List<string>());
                string file = new DirectoryInfo(Path.GetTempPath()).GetFiles("*.xls").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).Last().FullName;
                Worksheet sheet = Workbook.Load(file).Worksheets.Cast<Worksheet>().First();
                Assert.Contains(sheet.Rows.Cast<WorksheetRow>(), r => r.Cells[1].Value != null && r.Cells[1].Value.ToString() == "ADMIN" || r.Cells[0].Value != null && r.Cells[0].Value.ToString().Contains("Administrador"));
            }
        }

        [Fact]
        public void CompetencesReportShowsTheGapBetweenTheJobsLevelAndTheEmployees()
        {
            TestSession.Start();
            string suffix = DateTime.Now.Ticks.ToString();
            int job = Execute("INSERT INTO Orh_Job_Job (Name, Status) VALUES (@p0, 'A')", "Puesto " + suffix);
            int employee = Execute("INSERT INTO Orh_Emp_Employee (Name, Surname, Status) VALUES ('Ana', @p0, 'A')", "Informe " + suffix);
            Execute("INSERT INTO R_Employee_Job (fk_EmpJobEmpID, fk_EmpJobJobID, pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated) VALUES (@p0, @p1, 'EO', @p2, 0)", employee, job, DateTime.Now.AddDays(-1));
            int competence = Execute("INSERT INTO Orh_Com_Competence (Name, Status) VALUES (@p0, 'A')", "Competencia " + suffix);
            Execute("INSERT INTO R_Job_Competence (fk_JobCompetenceCompetenceID, fk_JobCompetenceJobID, BasicLevel, IsCompulsory) VALUES (@p0, @p1, 3, 1)", competence, job);
            Execute("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '1')", employee, competence);
            using (ReportsForm form = new ReportsForm(ReportsForm.ReportType.Competences))
            {
                form.Show();
                System.Data.DataTable table = (System.Data.DataTable)Find<NeoUltraGrid>(form, "neoUltraGrid1").DataSource;
                System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single(r => r["CompName"].ToString() == "Competencia " + suffix);
                // The job asks level 3 of it, the employee holds level 1: the gap is 2, and the compulsory flag reads Yes.
                Assert.Equal(2, Convert.ToInt32(row["Gap"]));
                Assert.Equal(Field(form, "ReportsForm_strYes"), row["IsCompulsory"]);
                Assert.Equal("Informe " + suffix + ", Ana", row["Employee"]);
            }
        }

        [Fact]
        public void AProjectsWorkTimeReportKeepsItsIDColumnsHiddenWhenItsDatesAreFiltered()
        {
            TestSession.Start();
            int project = Execute("INSERT INTO Prj_ActionPlanItem (Name, Type, State, CreationDate) VALUES (@p0, 'P', 'A', @p1)", "Proyecto " + DateTime.Now.Ticks, DateTime.Now);
            using (ReportsForm form = new ReportsForm(ReportsForm.ReportType.WorkTimeByProject, project))
            {
                form.Show();
                // The first date a user picks: the other box is still empty.
                Find<NeoDatePickerInfragistics>(form, "filterFromDate").Value = DateTime.Today.AddMonths(-1);
                Assert.True(Find<NeoUltraGrid>(form, "neoUltraGrid1").Grid.DisplayLayout.Bands[0].Columns["EmployeeID"].Hidden);
            }
        }

        [Fact]
        public void TheBackupsListTellsWhyItCouldNotBeRead()
        {
            // The session's connection (connName raldavo) names no SQL Server instance, whose setup folder holds the backups.
            TestSession.Start();
            List<Form> dialogs = Dismissing(() => new Neo.forms.application.database.DBBackupsForm().Dispose(), new List<string>());
            Assert.Contains(dialogs, d => d.GetType().Name == "MessageBoxForm");
        }

        private static int Execute(string sql, params object[] values)
        {
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["raldavo"].ConnectionString))
            using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql + "; SELECT LAST_INSERT_ID()", connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void AnAdministrationItemAddedIsListedUnderItsTypeAndDeletableOnlyWhenUnused()
        {
            string name = "Rol " + DateTime.Now.Ticks;
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_ADMINISTRATION_PROJECTS);
            try
            {
                AdmItemsForm form = main.MdiChildren.OfType<AdmItemsForm>().Single();
                UltraToolbarsManager bar = Roles(form);
                System.Reflection.MethodInfo click = typeof(AdmItemsForm).GetMethod("ultraToolbarsManager1_ToolClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Naming(form, bar, "btnAdd", name);
                ZalnoTra.NeoUltraExplorer explorer = (ZalnoTra.NeoUltraExplorer)Field(form, "neoUltraExplorer1");
                Infragistics.Win.UltraWinTree.UltraTreeNode node = explorer.explorerTree.RootNodes[0].Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().Single(n => n.Text == name);
                int id = Convert.ToInt32(node.Tag);

                // A participant of a project holds the role: the delete is refused.
                int project = Execute("INSERT INTO Prj_ActionPlanItem (Type, CreationDate) VALUES ('P', @p0)", DateTime.Now);
                Execute("INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, fk_ActionPlanItemEmployeeEmpRolID) VALUES (@p0, 1, @p1)", project, id);
                node.Selected = true;
                Dismissing(() => click.Invoke(form, new object[] { bar, new ToolClickEventArgs(bar.Tools["btnDelete"], null) }), new List<string>());
                using (new NHSession()) Assert.NotNull(new Gen_AdministrationItemDao().GetEncryptedOrNot(id));

                Execute("DELETE FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID = @p0", project);
                explorer.explorerTree.treeView.GetNodeByKey(id.ToString()).Selected = true;
                Dismissing(() => click.Invoke(form, new object[] { bar, new ToolClickEventArgs(bar.Tools["btnDelete"], null) }), new List<string>());
                using (new NHSession()) Assert.Null(new Gen_AdministrationItemDao().GetEncryptedOrNot(id));
                Assert.DoesNotContain(explorer.explorerTree.RootNodes[0].Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>(), n => n.Text == name);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>The form's toolbar, the project roles (type TR) chosen in it.</summary>
        private static UltraToolbarsManager Roles(AdmItemsForm form)
        {
            UltraToolbarsManager bar = (UltraToolbarsManager)Field(form, "ultraToolbarsManager1");
            ((ComboBoxTool)bar.Tools["cmbAdmItems"]).Value = "TR";
            return bar;
        }

        /// <summary>The tool's item dialog (add, or edit of the selected item) given the name and accepted.</summary>
        private static void Naming(AdmItemsForm form, UltraToolbarsManager bar, string tool, string name)
        {
            Dismissing(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools[tool], null)), new List<string>(), dialog =>
            {
                ((ZalnoTra.NeoTextBox)dialog.Controls.Find("tbName", true).Single()).Text = name;
                // Clicked once this tick is over, so the messages it may show are closed too.
                dialog.BeginInvoke((Action)(() => Find<Button>(dialog, "btnAccept").PerformClick()));
            });
        }

        [Fact]
        public void TwoItemsOfATypeAreListedByNameAndOneIsRenamed()
        {
            string name = "Rol " + DateTime.Now.Ticks;
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_ADMINISTRATION_PROJECTS);
            try
            {
                AdmItemsForm form = main.MdiChildren.OfType<AdmItemsForm>().Single();
                UltraToolbarsManager bar = Roles(form);
                Naming(form, bar, "btnAdd", name + " B");
                Naming(form, bar, "btnAdd", name + " A");
                ZalnoTra.NeoUltraExplorer explorer = (ZalnoTra.NeoUltraExplorer)Field(form, "neoUltraExplorer1");
                explorer.explorerTree.RootNodes[0].Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().Single(n => n.Text == name + " B").Selected = true;
                Naming(form, bar, "btnEdit", name + " C");
                explorer.explorerTree.RootNodes[0].Selected = true;
                List<string> listed = explorer.explorerGrid.Grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().Select(r => r.Cells["Name"].Text).Where(n => n.StartsWith(name)).ToList();
                Assert.Equal(new[] { name + " A", name + " C" }, listed);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AGridSelectionLeftEmptyKeepsTheTreeRefreshingTheList()
        {
            string name = "Rol " + DateTime.Now.Ticks;
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_ADMINISTRATION_PROJECTS);
            try
            {
                AdmItemsForm form = main.MdiChildren.OfType<AdmItemsForm>().Single();
                UltraToolbarsManager bar = Roles(form);
                Naming(form, bar, "btnAdd", name);
                ZalnoTra.NeoUltraExplorer explorer = (ZalnoTra.NeoUltraExplorer)Field(form, "neoUltraExplorer1");
                // The grid's selection is cleared, as by a rebind: its change event finds no row.
                explorer.explorerGrid.Grid.Selected.Rows.Clear();
                Call(form, "neoUltraExplorer1_listSelectChanged", null, null);
                explorer.explorerTree.RootNodes[0].Selected = true;
                Assert.Contains(explorer.explorerGrid.Grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>(), r => r.Cells["Name"].Text == name);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void TheCompetenceChartFollowsTwoChangesOfTheNumberOfItems()
        {
            TestSession.Start();
            string suffix = DateTime.Now.Ticks.ToString();
            int job = Execute("INSERT INTO Orh_Job_Job (Name, Status) VALUES (@p0, 'A')", "Grafica " + suffix);
            int employee = Execute("INSERT INTO Orh_Emp_Employee (Name, Surname, Status, IsInactive) VALUES ('Ane', @p0, 'A', 0)", "Grafica " + suffix);
            Execute("INSERT INTO R_Employee_Job (fk_EmpJobEmpID, fk_EmpJobJobID, pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated, OccupationPercentage) VALUES (@p0, @p1, 'EO', @p2, 0, 100)", employee, job, new DateTime(2024, 1, 1));
            for (int i = 0; i < 3; i++)
            {
                JobTests.SeedJobCompetence(job, JobTests.SeedCompetence("Hueco " + i + " " + suffix), 3, true);
            }
            using (Neo.forms.application.charts.CompetenceFilteredChartForm form = new Neo.forms.application.charts.CompetenceFilteredChartForm())
            {
                form.Show();
                Application.DoEvents();
                UltraNumericEditor items = (UltraNumericEditor)Field(form, "ultraNumericEditorNumItems");
                System.Data.DataTable shown = (System.Data.DataTable)Field(form, "_showedTable");
                int count = shown.Rows.Count;
                Assert.True(count >= 3);
                // Down by one, then by one again: the chart shows what the editor says each time.
                items.Value = count - 1;
                items.Value = count - 2;
                Assert.Equal(count - 2, shown.Rows.Count);
            }
        }

        [Fact]
        public void TheAssistantsLinkOpensTheJobItNames()
        {
            TestSession.Start();
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_CALNEREN_ASSISTANT);
            try
            {
                Neo.forms.application.assistant.AssistantForm assistant = main.MdiChildren.OfType<Neo.forms.application.assistant.AssistantForm>().Single();
                Dismissing(() => typeof(Neo.forms.application.assistant.AssistantForm).GetMethod("lnkTrainingAnalizeCritical_LinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(assistant, new object[] { null, null }), new List<string>());
                Assert.Contains(main.MdiChildren, f => f is Neo.forms.orh.development.DevelopmentPlanDalbetroForm && (string)f.Tag == "NAV_DEVELOPMENTPLAN_DALBETRO");
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void TheAssistantsStagesLinkToTheirStageAndShowItsPercentageMoveAfterTwoEntries()
        {
            TestSession.Start();
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_CALNEREN_ASSISTANT);
            List<int> jobs = new List<int>();
            try
            {
                Neo.forms.application.assistant.AssistantForm assistant = main.MdiChildren.OfType<Neo.forms.application.assistant.AssistantForm>().Single();
                Call(assistant, "btnShowStages_Click", null, EventArgs.Empty);
                Neo.forms.application.assistant.NewAssistantForm stages = main.MdiChildren.OfType<Neo.forms.application.assistant.NewAssistantForm>().Single();
                string before = Field<Label>(stages, "lblJobs_Percentage").Text;
                Assert.Equal(Field<Label>(assistant, "lblHeaderJobs_Percentage").Text, before);

                // Two described jobs (with the seeded licence the program itself creates none).
                for (int i = 0; i < 2; i++)
                    jobs.Add(Execute("INSERT INTO Orh_Job_Job (Name, Status, Mission, Roles) VALUES (@p0, 'A', 'Misión', 'Funciones')", "Puesto " + DateTime.Now.Ticks));
                Call(stages, "lnkStage_LinkClicked", Field(stages, "lblJobs"), null);
                Assert.True(Field<Panel>(assistant, "panelArrows").Visible);
                Assert.True(Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(assistant, "lblTraining_Percentage").Tabs["tabJobs"].Selected);

                // Back to the stages by the assistant's own button: they show what the stage now computes.
                Call(assistant, "btnShowStages_Click", null, EventArgs.Empty);
                Assert.Equal(Field<Label>(assistant, "lblHeaderJobs_Percentage").Text, Field<Label>(stages, "lblJobs_Percentage").Text);
                Assert.NotEqual(before, Field<Label>(stages, "lblJobs_Percentage").Text);
            }
            finally
            {
                TestSession.CloseMain(main);
                foreach (int job in jobs) Execute("DELETE FROM Orh_Job_Job WHERE pk_JobID = @p0", job);
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        [Fact]
        public void CreditSimulatorComputesTheCreditFromTheHeadcount()
        {
            TestSession.Start();
            using (CreditSimulatorForm form = new CreditSimulatorForm())
            {
                form.Show();
                UltraNumericEditor credit = Find<UltraNumericEditor>(form, "ultraNumericEditorCredit");
                Find<UltraNumericEditor>(form, "txtBoxNumEmployees").Value = 12;
                Find<UltraCheckEditor>(form, "checkNewCompany").Checked = true;
                Find<Button>(form, "btnCalculate").PerformClick();
                // A new company gets 65 a head.
                Assert.Equal(780m, Convert.ToDecimal(credit.Value));
            }
        }

        [Fact]
        public void CreditSimulatorsSecondRunAddsNoNewSitesThatWereNotEntered()
        {
            TestSession.Start();
            // The first run's options are saved; the second run starts from them.
            using (CreditSimulatorForm form = new CreditSimulatorForm())
            {
                form.Show();
                Find<UltraNumericEditor>(form, "txtBoxNumEmployees").Value = 12;
                Find<Button>(form, "btnCalculate").PerformClick();
            }
            using (CreditSimulatorForm form = new CreditSimulatorForm())
            {
                form.Show();
                Find<UltraNumericEditor>(form, "txtBoxTrainingQuota").Value = 10000;
                Find<UltraNumericEditor>(form, "txtBoxNumEmployees").Value = 30;
                Find<UltraCheckEditor>(form, "checkNewCompany").Checked = false;
                Find<Button>(form, "btnCalculate").PerformClick();
                // 30 employees get 75 % of the quota, and no new account or centre was entered.
                Assert.Equal(7500m, Convert.ToDecimal(Find<UltraNumericEditor>(form, "ultraNumericEditorCredit").Value));
            }
        }
    }
}
