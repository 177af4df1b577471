using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garnerex.RaldaVo.Controls;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Neo.forms.application.orgchart;
using Neo.forms.orh.job;
using Xunit;
using static Neo.Forms.Tests.TestSession;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The jobs: new jobs are refused by the licence (CALNEREN_MAXJOBS has no value), so each test
    /// inserts its job and its employee as an import would have left them, with parameters.
    /// </summary>
    [Collection("Neo")]
    public class JobTests
    {
        internal static int Insert(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["raldavo"].ConnectionString))
            using (SqlCommand command = new SqlCommand(sql + "; SELECT LAST_INSERT_ID()", connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>A job with its parent and an employee holding it since 2024; returns the job's id.</summary>
        private static int SeedJobWithEmployee(string jobName, string empName, string empSurname)
        {
            int parent = Insert("INSERT INTO Orh_Job_Job (Name, Code, Status, Department) VALUES (@p0, @p1, @p2, 1)", jobName + " parent", "T" + jobName, "A");
            int job = Insert("INSERT INTO Orh_Job_Job (Name, Code, Status, fk_JobParentID) VALUES (@p0, @p1, @p2, @p3)", jobName, "T" + jobName, "A", parent);
            int emp = Insert("INSERT INTO Orh_Emp_Employee (Code, Name, Surname, Status, IsInactive) VALUES (@p0, @p1, @p2, @p3, 0)", "T" + empSurname, empName, empSurname, "A");
            Insert("INSERT INTO R_Employee_Job (pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated, fk_EmpJobEmpID, fk_EmpJobJobID, OccupationPercentage) VALUES (@p0, @p1, 0, @p2, @p3, 100)",
                "EO", new DateTime(2024, 1, 1), emp, job);
            return job;
        }

        private static bool TreeHolds(TreeNodesCollection nodes, string text)
        {
            foreach (UltraTreeNode node in nodes)
                if ((node.Text != null && node.Text.Contains(text)) || TreeHolds(node.Nodes, text))
                    return true;
            return false;
        }

        /// <summary>Runs the action, closing each modal dialog it raises; returns those dialogs.</summary>
        private static List<Form> Dismissing(Action action)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && !seen.Contains(f)) { seen.Add(f); f.Close(); }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>An active competence under a new area; returns the competence's id.</summary>
        internal static int SeedCompetence(string name)
        {
            int area = Insert("INSERT INTO Orh_Com_CompetenceArea (Code, Name, Status) VALUES (@p0, @p1, 'A')", "A" + name, name + " area");
            return Insert("INSERT INTO Orh_Com_Competence (Code, Name, Status, fk_CompetenceAreaID) VALUES (@p0, @p1, 'A', @p2)", "C" + name, name, area);
        }

        /// <summary>The competence required by the job at the level, compulsory or not.</summary>
        internal static void SeedJobCompetence(int job, int competence, int level, bool compulsory)
        {
            Insert("INSERT INTO R_Job_Competence (fk_JobCompetenceCompetenceID, fk_JobCompetenceJobID, BasicLevel, IsCompulsory) VALUES (@p0, @p1, @p2, @p3)", competence, job, level, compulsory ? 1 : 0);
        }

        private static int SeedEmployee(string name, string surname)
        {
            return Insert("INSERT INTO Orh_Emp_Employee (Code, Name, Surname, Status, IsInactive) VALUES (@p0, @p1, @p2, 'A', 0)", "T" + surname, name, surname);
        }

        [Fact]
        public void AnInsertedJobAppearsInTheJobStructureTree()
        {
            TestSession.Start();
            SeedJobWithEmployee("Soldador T1", "Iker", "Arana T1");
            using (JobStruct form = new JobStruct(0))
            {
                form.Show();
                Application.DoEvents();
                ZalnoTra.NeoUltraExplorer explorer = Field<ZalnoTra.NeoUltraExplorer>(form, "jobExplorer");
                Assert.True(TreeHolds(explorer.explorerTree.treeView.Nodes, "Soldador T1"));
                Assert.True(TreeHolds(explorer.explorerTree.treeView.Nodes, "Arana T1"));
            }
        }

        [Fact]
        public void TheOrgChartShowsTheJobWithItsEmployeeAndExportsANonBlankBitmap()
        {
            TestSession.Start();
            SeedJobWithEmployee("Pintor T2", "Nerea", "Otxoa T2");
            using (OrgChartForm form = new OrgChartForm(false))
            {
                form.Show();
                Application.DoEvents();
                DiagramView view = Field<DiagramView>(form, "diagramView1");
                EmployeeSymbol symbol = ((ILOG.Diagrammer.Graphic.Group)view.Content).Objects.OfType<EmployeeSymbol>().FirstOrDefault(s => s.JobName == "Pintor T2");
                Assert.NotNull(symbol);
                Assert.Contains("Otxoa T2", symbol.EmployeeSurname);

                using (Bitmap bitmap = view.ToBitmap(400, 300, true, Color.White, false))
                {
                    bool drawn = false;
                    for (int x = 0; x < bitmap.Width && !drawn; x += 2)
                        for (int y = 0; y < bitmap.Height && !drawn; y += 2)
                            drawn = bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                    Assert.True(drawn);
                }
            }
        }

        /// <summary>Shows the org chart with the job's box at 1.5 times its size at (10, 10) of its view; returns the box.</summary>
        private static EmployeeSymbol ShowJobBox(OrgChartForm form, int job)
        {
            form.Show();
            Application.DoEvents();
            DiagramView view = Field<DiagramView>(form, "diagramView1");
            EmployeeSymbol symbol = ((ILOG.Diagrammer.Graphic.Group)view.Content).Objects.OfType<EmployeeSymbol>().Single(s => s.JobID == job);
            view.Transform = new Transform(1.5f, 0, 0, 1.5f, 10 - 1.5f * symbol.Bounds.X, 10 - 1.5f * symbol.Bounds.Y);
            return symbol;
        }

        [Fact]
        public void TheOrgChartDrawsAChildJobsBoxWithItsJobAndEmployee()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Fundidor " + tick, "Ibai", "Caja " + tick);
            using (OrgChartForm form = new OrgChartForm(false))
            {
                EmployeeSymbol child = ShowJobBox(form, job);
                DiagramView view = Field<DiagramView>(form, "diagramView1");
                // Painted as the view paints itself.
                int dark = 0, red = 0;
                using (Bitmap bitmap = new Bitmap(view.Width, view.Height))
                {
                    view.DrawToBitmap(bitmap, new Rectangle(0, 0, view.Width, view.Height));
                    for (int x = 10; x < 10 + 1.5f * child.Bounds.Width; x++)
                        for (int y = 10; y < 10 + 1.5f * child.Bounds.Height; y++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            if (c.R < 80 && c.G < 80 && c.B < 80) dark++;
                            if (c.R > 200 && c.G < 60 && c.B < 60) red++;
                        }
                }
                Assert.True(dark > 50, "the child's box shows no text: " + dark + " dark pixels");
                // The job has its employee: no vacancy band.
                Assert.Equal(0, red);
            }
        }

        [Fact]
        public void ANewJobIsRefusedWithoutALicenceValue()
        {
            TestSession.Start();
            string company = Program.CompanyName;
            using (JobStruct form = new JobStruct(0))
            {
                form.Show();
                Application.DoEvents();
                // The seeded WEB_CFG_ALLOWEDITJOBSTRUCT offers New and Actions.
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbar = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "explorerToolbar");
                Assert.True(toolbar.Tools["btnNew"].SharedProps.Visible && toolbar.Tools["btnItemActions"].SharedProps.Visible);
                ZalnoTra.NeoUltraExplorer explorer = Field<ZalnoTra.NeoUltraExplorer>(form, "jobExplorer");
                int before;
                using (new NHSession()) before = new Orh_Job_JobDao().CountActiveJobs();
                List<Form> dialogs;
                // The licence check guards the product's own edition; CALNEREN_MAXJOBS has no value.
                Program.CompanyName = "CALNEREN";
                try { dialogs = Dismissing(() => Call(form, "explorerToolBar_buttonNewJobClick", explorer.explorerTree.treeView.Nodes[0])); }
                finally { Program.CompanyName = company; }
                Form dialog = Assert.Single(dialogs);
                Assert.False(dialog is JobNewForm || dialog is JobEditForm);
                using (new NHSession()) Assert.Equal(before, new Orh_Job_JobDao().CountActiveJobs());
            }
        }

        [Fact]
        public void TheComparerRanksEmployeesByTheirLevelsInTheJobsCompetences()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Tornero " + tick, "Ane", "Zubia " + tick);
            int competence = SeedCompetence("Torneado " + tick);
            SeedJobCompetence(job, competence, 4, true);
            int half = SeedEmployee("Jon", "Medio " + tick);
            int full = SeedEmployee("Maite", "Pleno " + tick);
            Insert("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '2')", half, competence);
            Insert("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '4')", full, competence);
            using (EmpsForJobsComparerForm form = new EmpsForJobsComparerForm())
            {
                form.Show();
                Field<ZalnoTra.NeoListBox>(form, "cmbJob").SelectedItemTag = job.ToString();
                Application.DoEvents();
                DataTable ranked = (DataTable)Field<UltraGrid>(form, "ultraGrid1").DataSource;
                Assert.Equal(full, ranked.Rows[0]["EmpID"]);
                Assert.Equal(half, ranked.Rows[1]["EmpID"]);
                Assert.Equal("100 %", ranked.Rows[0]["EmpScorePercentage"]);
                Assert.Equal("50 %", ranked.Rows[1]["EmpScorePercentage"]);
                // The photo column draws the photo.
                Assert.IsAssignableFrom<Image>(((DataGridView)Field<UltraGrid>(form, "ultraGrid1")).Rows[0].Cells["Image"].FormattedValue);
            }
        }

        private static UltraTreeNode NodeTagged(TreeNodesCollection nodes, string tag)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (Convert.ToString(node.Tag) == tag) return node;
                UltraTreeNode found = NodeTagged(node.Nodes, tag);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void ACompetenceCreatedIsListedUnderItsArea()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int area = Insert("INSERT INTO Orh_Com_CompetenceArea (Code, Name, Status) VALUES (@p0, @p1, 'A')", "A" + tick, "Idiomas " + tick);
            using (Neo.forms.orh.competence.CompetenceStruct form = new Neo.forms.orh.competence.CompetenceStruct(1))
            {
                form.Show();
                Application.DoEvents();
                NodeTagged(form.CompetencesExplorer.explorerTree.treeView.Nodes, area + "-AA").Selected = true;
                using (Neo.forms.orh.competence.CompetenceNewForm card = new Neo.forms.orh.competence.CompetenceNewForm(form, area))
                {
                    card.Show();
                    Field<ZalnoTra.NeoTextBox>(card, "tbCompetenceName").Text = "Euskera " + tick;
                    Dismissing(() => Field<Button>(card, "btnSave").PerformClick());
                }
            }
            using (Neo.forms.orh.competence.CompetenceStruct form = new Neo.forms.orh.competence.CompetenceStruct(1))
            {
                form.Show();
                Application.DoEvents();
                UltraTreeNode areaNode = NodeTagged(form.CompetencesExplorer.explorerTree.treeView.Nodes, area + "-AA");
                Assert.True(TreeHolds(areaNode.Nodes, "Euskera " + tick));
            }
        }

        [Fact]
        public void ADevelopmentActionSavedForAnEmployeeComesBack()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Fresador " + tick, "Unai", "Gap " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            int competence = SeedCompetence("Fresado " + tick);
            SeedJobCompetence(job, competence, 4, true);
            Insert("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '2')", emp, competence);
            using (Neo.forms.orh.Development.DevelopmentPlanForm form = new Neo.forms.orh.Development.DevelopmentPlanForm(competence, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter))
            {
                form.Show();
                Application.DoEvents();
                ZalnoTra.NeoUltraGrid gaps = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridGaps");
                // Ticked as a user does, in the grid's own cell.
                DataGridView grid = gaps.Grid;
                grid.Rows[gaps.Rows.Cast<UltraGridRow>().ToList().FindIndex(r => Convert.ToInt32(r.Cells["EmpID"].Value) == emp)].Cells["CheckBox"].Value = true;
                TestSession.Answering(() => Call(form, "btnNext_Click", null, null), null);
                TestSession.Answering(() => Call(form, "neoUltraGridDevelopmentPlan_addEvent", null, EventArgs.Empty), dialog =>
                {
                    Neo.forms.orh.development.DevelopmentAddActionToEmpsForm add = (Neo.forms.orh.development.DevelopmentAddActionToEmpsForm)dialog;
                    foreach (UltraTreeNode node in add.neoUltraTree1.RootNodes[0].Nodes)
                        node.CheckedState = CheckState.Checked;
                    add.tbDescription.Text = "Curso de fresado CNC";
                    add.tbExpectedResults.Text = "Programa solo";
                    Field<Button>(add, "btnAccept").PerformClick();
                });
                TestSession.Answering(() => Call(form, "btnSave_Click", null, null), null);
                TestSession.Answering(() => form.Close(), null);
            }
            using (Neo.forms.orh.Development.DevelopmentPlanForm form = new Neo.forms.orh.Development.DevelopmentPlanForm(competence, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter))
            {
                form.Show();
                TestSession.Answering(() => Call(form, "ultraGroupBoxHeaderPlan_Click", null, null), null);
                ZalnoTra.NeoUltraGrid plan = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridDevelopmentPlan");
                Assert.Contains(plan.Rows.Cast<UltraGridRow>(), r => Convert.ToInt32(r.Cells["EmpID"].Value) == emp
                    && Convert.ToString(r.Cells["Description"].Value) == "Curso de fresado CNC" && Convert.ToString(r.Cells["ExpectedResults"].Value) == "Programa solo");
                TestSession.Answering(() => form.Close(), null);
            }
        }

        [Fact]
        public void AnEmployeeTickedBeforeThePeriodIsChangedIsPlannedInThePeriodHeWasTickedIn()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Grabador " + tick, "Jon", "Grabado " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            int competence = SeedCompetence("Grabado " + tick);
            SeedJobCompetence(job, competence, 4, true);
            Insert("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '2')", emp, competence);
            int year = DateTime.Now.Year;
            using (Neo.forms.orh.Development.DevelopmentPlanForm form = new Neo.forms.orh.Development.DevelopmentPlanForm(competence, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter))
            {
                form.Show();
                Application.DoEvents();
                ZalnoTra.NeoUltraGrid gaps = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridGaps");
                gaps.Grid.Rows[gaps.Rows.Cast<UltraGridRow>().ToList().FindIndex(r => Convert.ToInt32(r.Cells["EmpID"].Value) == emp)].Cells["CheckBox"].Value = true;
                ComboBox period = Field<ComboBox>(form, "cmbPeriod");
                // The next year picked while the tick is unsaved; the save it offers is accepted.
                TestSession.Answering(() => period.SelectedIndex = period.Items.IndexOf(year + 1), null);
                TestSession.Answering(() => form.Close(), null);
            }
            string planned = "SELECT COUNT(*) FROM Orh_Dev_DevelopmentPlanDalbetro WHERE fk_DevelopmentPlanDalbetroEmployeeID = @p0 AND Period = @p1";
            Assert.Equal(1, Insert(planned, emp, year));
            Assert.Equal(0, Insert(planned, emp, year + 1));
        }

        [Fact]
        public void AnActionCancelledInItsDialogAddsNothingAndAStoredActionWithoutExpectedResultsStays()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Tornero " + tick, "Ane", "Torno " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            int competence = SeedCompetence("Torneado " + tick);
            SeedJobCompetence(job, competence, 4, true);
            // A stored action with its description written but its expected results not yet.
            int stored = Insert("INSERT INTO Orh_Dev_DevelopmentPlanDalbetro (EmpLevel, JobLevel, Description, ExpectedResults, Period, JobName, fk_DevelopmentPlanDalbetroCompetenceID, fk_DevelopmentPlanDalbetroEmployeeID) VALUES (2, 4, 'Tutor en planta', '', @p0, @p1, @p2, @p3)",
                DateTime.Now.Year, "Tornero " + tick, competence, emp);
            using (Neo.forms.orh.Development.DevelopmentPlanForm form = new Neo.forms.orh.Development.DevelopmentPlanForm(competence, Neo.forms.orh.Development.DevelopmentPlanForm.filterType.NoFilter))
            {
                form.Show();
                TestSession.Answering(() => Call(form, "ultraGroupBoxHeaderPlan_Click", null, null), null);
                ZalnoTra.NeoUltraGrid plan = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridDevelopmentPlan");
                Action<string> addAction = button => TestSession.Answering(() => Call(form, "neoUltraGridDevelopmentPlan_addEvent", null, EventArgs.Empty), dialog =>
                {
                    Neo.forms.orh.development.DevelopmentAddActionToEmpsForm add = (Neo.forms.orh.development.DevelopmentAddActionToEmpsForm)dialog;
                    foreach (UltraTreeNode node in add.neoUltraTree1.RootNodes[0].Nodes)
                        node.CheckedState = CheckState.Checked;
                    add.tbDescription.Text = "Curso de torno CNC";
                    add.tbExpectedResults.Text = "Programa solo";
                    Field<Button>(add, button).PerformClick();
                });
                addAction("btnCancel");
                Assert.Equal(1, plan.Rows.Count);
                addAction("btnAccept");
                Assert.Equal(2, plan.Rows.Count);
                Assert.Equal(1, Insert("SELECT COUNT(*) FROM Orh_Dev_DevelopmentPlanDalbetro WHERE pk_DevelopmentPlanDalbetroID = @p0", stored));
                TestSession.Answering(() => form.Close(), null);
            }
        }

        [Fact]
        public void TwoCompetencesTickedInTheDevelopmentPlanAreBothSaved()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Soldador " + tick, "Iker", "Plan " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            foreach (string name in new[] { "Soldadura ", "Corte " })
                SeedJobCompetence(job, SeedCompetence(name + tick), 3, true);
            using (Neo.forms.orh.development.DevelopmentPlanDalbetroForm form = new Neo.forms.orh.development.DevelopmentPlanDalbetroForm())
            {
                // Wide enough to show the Include column whole, as a user's screen does.
                form.Width = 1600;
                form.Show();
                Application.DoEvents();
                ZalnoTra.NeoUltraGrid plan = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGrid1");
                Func<UltraGridRow[]> mine = () => plan.Rows.Cast<UltraGridRow>().Where(r => Convert.ToInt32(r.Cells["EmpID"].Value) == emp).ToArray();
                foreach (UltraGridRow row in mine()) ClickCell(plan.Grid, row.Index, "Include");
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager bar = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "ultraToolbarsManager1");
                TestSession.Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(bar.Tools["btnSave"], null)), null);
                // Bound again from what was stored.
                Assert.Equal(new[] { true, true }, mine().Select(r => (bool)r.Cells["Include"].Value));
                TestSession.Answering(() => form.Close(), null);
            }
        }

        [Fact]
        public void TheCompetenceChartPlotsAGapInACompetence()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Ajustador " + tick, "Leire", "Hueco " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            int competence = SeedCompetence("Ajuste " + tick);
            SeedJobCompetence(job, competence, 3, true);
            Insert("INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, Level) VALUES (@p0, @p1, '1')", emp, competence);
            using (Neo.forms.application.charts.CompetenceFilteredChartForm form = new Neo.forms.application.charts.CompetenceFilteredChartForm())
            {
                form.Show();
                Application.DoEvents();
                DataRow row = Field<DataTable>(form, "_gridTable").Rows.Cast<DataRow>().Single(r => Convert.ToString(r["Competence"]) == "Ajuste " + tick);
                Assert.Equal(1, row["PeopleWhoRequireComp"]);
                Assert.Equal(1, row["PeopleWithGap"]);
                Assert.Contains(Field<DataTable>(form, "_bubbleTable").Rows.Cast<DataRow>(), r => Convert.ToString(r["Competence"]) == "Ajuste " + tick);
            }
        }

        [Fact]
        public void TheSalaryChartsAverageAndTotalADepartmentsGrossSalaries()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Calderero " + tick, "Gorka", "Sueldo " + tick);
            int emp = Insert("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0", job);
            int other = SeedEmployee("Irati", "Sueldo Dos " + tick);
            Insert("INSERT INTO R_Employee_Job (pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated, fk_EmpJobEmpID, fk_EmpJobJobID, OccupationPercentage) VALUES ('EO', @p0, 0, @p1, @p2, 100)", new DateTime(2024, 1, 1), other, job);
            int gross = Insert("INSERT INTO Gen_AdministrationItem (Name, ItemCode) VALUES (@p0, 'ADMITEM_SALARY_GROSS')", "Bruto " + tick);
            Insert("INSERT INTO Orh_Emp_EmployeeSalary (BeginDate, ConceptValue, fk_EmployeeSalaryEmployeeID, fk_EmployeeSalarySalaryConceptID) VALUES (@p0, '30000', @p1, @p2)", new DateTime(2024, 1, 1), emp, gross);
            Insert("INSERT INTO Orh_Emp_EmployeeSalary (BeginDate, ConceptValue, fk_EmployeeSalaryEmployeeID, fk_EmployeeSalarySalaryConceptID) VALUES (@p0, '20000', @p1, @p2)", new DateTime(2024, 1, 1), other, gross);
            using (Neo.forms.application.charts.SalaryChartsForm form = new Neo.forms.application.charts.SalaryChartsForm())
            {
                form.Show();
                Application.DoEvents();
                string department = "Calderero " + tick + " parent";
                DataTable average = (DataTable)Field<Infragistics.Win.UltraWinChart.UltraChart>(form, "OUSalaryBarChart").DataSource;
                Assert.Equal(25000.0, average.Rows.Cast<DataRow>().Single(r => Convert.ToString(r["OrganizativeUnit"]) == department)["AverageSalary"]);
                // The total chart loads when its tab is first shown, as when the user opens it.
                Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControl1");
                tabs.SelectedTab = tabs.Tabs["BARCHARTOUTOTALTAB"];
                Application.DoEvents();
                DataTable total = (DataTable)Field<Infragistics.Win.UltraWinChart.UltraChart>(form, "OUSalaryBarChartTotal").DataSource;
                Assert.Equal(50000.0, total.Rows.Cast<DataRow>().Single(r => Convert.ToString(r["OrganizativeUnit"]) == department)["TotalSalary"]);
            }
        }

        [Fact]
        public void TheJobCardListsTheCompetencesOfTheJob()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Soldador TIG " + tick, "Ander", "Ficha " + tick);
            int competence = SeedCompetence("Soldadura TIG " + tick);
            SeedJobCompetence(job, competence, 3, true);
            integradbaccess.Domain.Orh_Job_Job loaded;
            using (new NHSession()) loaded = new Orh_Job_JobDao().Load(job);
            using (JobForm form = new JobForm(loaded, false))
            {
                Dismissing(() => { form.Show(); Application.DoEvents(); });
                Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControl1");
                Dismissing(() => { tabs.SelectedTab = tabs.Tabs["COMPETENCES"]; Application.DoEvents(); });
                DataTable competences = (DataTable)Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridCompetences").DataSource;
                Assert.Contains(competences.Rows.Cast<DataRow>(), r => r.ItemArray.Any(v => Convert.ToString(v) == "Soldadura TIG " + tick));
            }
        }

        [Fact]
        public void AStarClickedOnAStoredCompetenceOfTheJobCardSavesItsLevel()
        {
            Neo.forms.application.MDIMain main = TestSession.OpenMain(Neo.forms.application.MDIMain.NAV_OM_JOBSCURRENT);
            try
            {
                string tick = DateTime.Now.Ticks.ToString();
                int job = SeedJobWithEmployee("Tornero " + tick, "Unai", "Nivel " + tick);
                int competence = SeedCompetence("Torneado " + tick);
                SeedJobCompetence(job, competence, 1, false);
                integradbaccess.Domain.Orh_Job_Job loaded;
                using (new NHSession()) loaded = new Orh_Job_JobDao().Load(job);
                // The job's card as the job list's double-click opens it, on its competences.
                Dismissing(() => { Call(main.MdiChildren.OfType<JobStruct>().Single(), "CreateJobCard", loaded); Application.DoEvents(); });
                JobForm form = main.MdiChildren.OfType<JobForm>().Single(f => f.Tag.ToString() == "JobForm-" + job);
                Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControl1");
                Dismissing(() => { tabs.SelectedTab = tabs.Tabs["COMPETENCES"]; Application.DoEvents(); });
                // The stored level 1 raised to 3 by a click on the third star, then the card saved.
                UltraGrid grid = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGridCompetences").Grid;
                ClickCell(grid, grid.Rows.Cast<UltraGridRow>().Single(r => r.Cells["CompetenceID"].Value.ToString() == competence.ToString()).Index, "AdvancedLevel");
                Dismissing(form.UpdateJobForm);
                using (new NHSession()) Assert.Equal(3.0, new R_Job_CompetenceDao().ListByJob(job).Single().BasicLevel);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>Ticks the employee in the dialog's tree and accepts it.</summary>
        private static void PickAndAccept(Form dialog, int empID)
        {
            if (empID > 0)
                Field<ZalnoTra.NeoUltraTree>(dialog, "neoUltraTree1").treeView.GetNodeByKey(empID.ToString()).CheckedState = CheckState.Checked;
            Field<Button>(dialog, "btnAccept").PerformClick();
        }

        private static List<int> OpenHolders(int job)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["raldavo"].ConnectionString))
            using (SqlCommand command = new SqlCommand("SELECT fk_EmpJobEmpID FROM R_Employee_Job WHERE fk_EmpJobJobID = @p0 AND EndDate IS NULL", connection))
            {
                command.Parameters.AddWithValue("@p0", job);
                connection.Open();
                List<int> ids = new List<int>();
                using (IDataReader reader = command.ExecuteReader())
                    while (reader.Read()) ids.Add(Convert.ToInt32(reader[0]));
                return ids;
            }
        }

        [Fact]
        public void TheOrgChartDetachesAssignsAndReplacesAnEmployeeThroughItsDialogs()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Montador " + tick, "Mikel", "Sale " + tick);
            int second = SeedEmployee("Amaia", "Entra " + tick);
            int third = SeedEmployee("Josu", "Releva " + tick);
            using (OrgChartForm form = new OrgChartForm(true))
            {
                form.Show();
                Application.DoEvents();
                DiagramView view = Field<DiagramView>(form, "diagramView1");
                EmployeeSymbol symbol = ((ILOG.Diagrammer.Graphic.Group)view.Content).Objects.OfType<EmployeeSymbol>().Single(s => s.JobID == job);
                view.Selection.SetSelectedObjects(new GraphicObject[] { symbol });

                // The only holder leaves: the node turns into a vacancy.
                TestSession.Answering(() => Call(form, "btnDetachEmployee_Click", null, EventArgs.Empty), d => PickAndAccept(d, 0));
                Assert.Equal(0, symbol.EmployeeID);
                Assert.Empty(OpenHolders(job));

                TestSession.Answering(() => Call(form, "btnAtachEmployee_Click", null, EventArgs.Empty), d => PickAndAccept(d, second));
                Assert.Equal(second, symbol.EmployeeID);
                Assert.Equal(new List<int> { second }, OpenHolders(job));

                TestSession.Answering(() => Call(form, "btnReplaceEmployee_Click", null, EventArgs.Empty), d => PickAndAccept(d, third));
                Assert.Equal(third, symbol.EmployeeID);
                Assert.Equal(new List<int> { third }, OpenHolders(job));
            }
        }

        [Fact]
        public void TheOrgChartOpensItsNodeMenuFromTheDetailsIconAndFromTheView()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Ebanista " + tick, "Oihane", "Menu " + tick);
            using (OrgChartForm form = new OrgChartForm(true))
            {
                ShowJobBox(form, job);
                DiagramView view = Field<DiagramView>(form, "diagramView1");
                ContextMenuStrip menu = Field<ContextMenuStrip>(form, "contextMenuStrip1");
                // The details icon's middle, 88 and 60 units into the box.
                Point icon = new Point(10 + (int)(1.5f * 88), 10 + (int)(1.5f * 60));
                // The view's mouse handlers, as the window system calls them there.
                Action<string, MouseButtons> mouse = (handler, button) => Call(view, handler, new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, icon.X, icon.Y, 0));

                // A right click on the box: the window system sends the view WM_CONTEXTMENU at the screen point.
                mouse("OnMouseMove", MouseButtons.None);
                Point screen = view.PointToScreen(icon);
                Message message = Message.Create(view.Handle, 0x007B, view.Handle, (IntPtr)((screen.Y << 16) | screen.X));
                Call(view, "WndProc", message);
                Assert.True(menu.Visible, "a right click did not open the node's menu");
                Assert.True(menu.Items["btnReplaceEmployee"].Enabled && menu.Items["btnDetachEmployee"].Enabled);
                menu.Close();

                mouse("OnMouseDown", MouseButtons.Left);
                mouse("OnMouseUp", MouseButtons.Left);
                mouse("OnMouseClick", MouseButtons.Left);
                Assert.True(menu.Visible, "the details icon did not open the node's menu");
                Assert.True(menu.Items["btnReplaceEmployee"].Enabled && menu.Items["btnDetachEmployee"].Enabled);
                menu.Close();
            }
        }

        [Fact]
        public void TheOrgChartRefreshesAChartWithLinks()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Tornero " + tick, "Unai", "Refresca " + tick);
            using (OrgChartForm form = new OrgChartForm(true))
            {
                form.Show();
                Application.DoEvents();
                DiagramView view = Field<DiagramView>(form, "diagramView1");
                Assert.NotEmpty(((ILOG.Diagrammer.Graphic.Group)view.Content).Objects.OfType<ILOG.Diagrammer.Graphic.Link>());

                Call(form, "btnRefresh_Click", null, EventArgs.Empty);

                Assert.Single(((ILOG.Diagrammer.Graphic.Group)view.Content).Objects.OfType<EmployeeSymbol>(), s => s.JobID == job);
            }
        }

        [Fact]
        public void AJobDeletedFromTheJobStructureLeavesTheTreeAndTheDatabase()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int parent = Insert("INSERT INTO Orh_Job_Job (Name, Code, Status, Department) VALUES (@p0, @p1, 'A', 1)", "Cerrajero " + tick + " parent", "T" + tick);
            int job = Insert("INSERT INTO Orh_Job_Job (Name, Code, Status, fk_JobParentID) VALUES (@p0, @p1, 'A', @p2)", "Cerrajero " + tick, "T" + tick, parent);
            using (JobStruct form = new JobStruct(0))
            {
                form.Show();
                Application.DoEvents();
                ZalnoTra.NeoUltraExplorer explorer = Field<ZalnoTra.NeoUltraExplorer>(form, "jobExplorer");
                // Selecting a job shows its report from html\jobs\job.html beside the executable,
                // which the test host lacks; the node is selected before the report is read.
                try { NodeTagged(explorer.explorerTree.treeView.Nodes, job + "-J").Selected = true; }
                catch (System.IO.DirectoryNotFoundException) { }
                TestSession.Answering(() => Call(form, "explorerToolBar_buttonDeleteClick"), null);
                Assert.Null(NodeTagged(explorer.explorerTree.treeView.Nodes, job + "-J"));
                Assert.NotNull(NodeTagged(explorer.explorerTree.treeView.Nodes, parent + "-J"));
            }
            using (new NHSession()) Assert.Null(new Orh_Job_JobDao().Load(job));
        }

        [Fact]
        public void ACompetenceAreaRenamedOnItsCardIsSavedAndListedUnderTheNewName()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int id = Insert("INSERT INTO Orh_Com_CompetenceArea (Code, Name, Status) VALUES (@p0, @p1, 'A')", "A" + tick, "Oficios " + tick);
            Neo.forms.application.MDIMain main = OpenCompetences();
            try
            {
                Neo.forms.orh.competence.CompetenceStruct list = main.MdiChildren.OfType<Neo.forms.orh.competence.CompetenceStruct>().Single();
                integradbaccess.Domain.Orh_Com_CompetenceArea area;
                using (new NHSession()) area = new Orh_Com_CompetenceAreaDao().Load(id);
                Dismissing(() => Call(list, "CreateCompetenceAreaCard", area));
                Neo.forms.orh.competence.CompetenceAreaForm card = main.MdiChildren.OfType<Neo.forms.orh.competence.CompetenceAreaForm>().Single(f => f.Tag.ToString() == "CompetenceAreaForm-" + id);
                Field<ZalnoTra.NeoTextBox>(card, "neoTxtName").Text = "Oficios nuevos " + tick;
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbar = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(card, "ultraToolbarsManager1");
                TestSession.Answering(() => Call(card, "ultraToolbarsManager_ToolClick", toolbar, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolbar.Tools["Save"], null)), null);
                using (new NHSession()) Assert.Equal("Oficios nuevos " + tick, new Orh_Com_CompetenceAreaDao().Load(id).Name);
                Assert.Equal("Oficios nuevos " + tick, NodeTagged(list.CompetencesExplorer.explorerTree.treeView.Nodes, id + "-AA").Text);
            }
            finally { TestSession.CloseMain(main); }
        }

        /// <summary>MDIMain with the current competences open, as its ribbon tool opens them.</summary>
        private static Neo.forms.application.MDIMain OpenCompetences()
        {
            Neo.forms.application.MDIMain main = new Neo.forms.application.MDIMain();
            Dismissing(() => { main.Show(); Call(main, "ManageNavigation", Neo.forms.application.MDIMain.NAV_COM_COMPETENCESCURRENT, Neo.forms.application.MDIMain.NAV_COM_COMPETENCESCURRENT); });
            return main;
        }

        [Fact]
        public void AnAreaWhoseCompetenceAJobRequiresStaysActiveWhenItsWarningIsRefused()
        {
            TestSession.Start();
            string tick = DateTime.Now.Ticks.ToString();
            int job = SeedJobWithEmployee("Carpintero " + tick, "Eneko", "Aviso " + tick);
            int competence = SeedCompetence("Ebanisteria " + tick);
            SeedJobCompetence(job, competence, 2, true);
            int area = Insert("SELECT fk_CompetenceAreaID FROM Orh_Com_Competence WHERE pk_CompetenceID = @p0", competence);
            Neo.forms.application.MDIMain main = OpenCompetences();
            try
            {
                Neo.forms.orh.competence.CompetenceStruct list = main.MdiChildren.OfType<Neo.forms.orh.competence.CompetenceStruct>().Single();
                NodeTagged(list.CompetencesExplorer.explorerTree.treeView.Nodes, area + "-AA").Selected = true;
                string listed = null;
                TestSession.Answering(() => Call(list, "explorerToolBar_buttonChangeStatusClick2"), warning =>
                {
                    listed = string.Join(" ", AllText(warning));
                    Field<Button>(warning, "btnNo").PerformClick();
                });
                Assert.Contains("Ebanisteria " + tick, listed);
                using (new NHSession()) Assert.Equal('A', new Orh_Com_CompetenceAreaDao().Load(area).Status);
            }
            finally { TestSession.CloseMain(main); }
        }

        private static IEnumerable<string> AllText(Control control)
        {
            yield return control.Text;
            foreach (Control child in control.Controls)
                foreach (string text in AllText(child))
                    yield return text;
        }
    }
}
