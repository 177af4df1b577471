using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTree;
using Neo.forms.application;
using Neo.forms.orh.project;
using Neo.forms.orh.tree;
using Xunit;
using static Neo.Forms.Tests.TestSession;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The projects module: the portfolio opened as MDIMain's ManageNavigation opens
    /// NAV_PROYECTS, the project form it opens, and what they save.
    /// </summary>
    [Collection("Neo")]
    public class ProjectTests : IDisposable
    {
        /// <summary>The message answerer stops with its test, so it answers no other class's boxes.</summary>
        public void Dispose()
        {
            if (_answerer == null) return;
            _answerer.Dispose();
            _answerer = null;
        }

        /// <summary>
        /// Closes each message box (no mail is sent to the participants, a question is not
        /// answered No) and keeps its text; the timer ticks inside the box's own modal loop.
        /// </summary>
        private static readonly List<string> Messages = new List<string>();
        private static Timer _answerer;

        private static void AnswerMessages()
        {
            if (_answerer != null) return;
            _answerer = new Timer { Interval = 300 };
            _answerer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.GetType().FullName.Contains("MessageBox")) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                    f.Close();
                }
            };
            _answerer.Start();
        }

        /// <summary>MDIMain shown, with the key opened through its ManageNavigation.</summary>
        private static MDIMain OpenMain(string key)
        {
            AnswerMessages();
            return TestSession.OpenMain(key);
        }

        private static UltraTree Tree(projectStruct portfolio)
        {
            return ((ZalnoTra.NeoUltraExplorerProjects)Field(portfolio, "neoUltraExplorerProject1")).explorerTree.treeView;
        }

        private static IEnumerable<UltraTreeNode> AllNodes(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                yield return node;
                foreach (UltraTreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>A new project typed into ProjectForm, opened from the portfolio's "add project" with the root selected.</summary>
        private static ProjectForm NewProject(MDIMain main, projectStruct portfolio, string acronym, Action<ProjectForm> more = null)
        {
            int center = CenterID(); // before the form fills its centre list
            UltraTree tree = Tree(portfolio);
            tree.Nodes[0].Selected = true;
            Call(portfolio, "ultraToolbarsManager1_buttonAddProjectClick");
            ProjectForm form = main.MdiChildren.OfType<ProjectForm>().Single(f => f.Tag.ToString() == "New");
            ((ZalnoTra.NeoTextBox)Field(form, "neoTextBoxAcronim")).Text = acronym;
            ((ZalnoTra.NeoTextBox)Field(form, "neoTextBoxName")).Text = acronym + " title";
            ((ZalnoTra.NeoListBoxAdminItem)Field(form, "neoListBoxCenter")).SelectedAdminItem = center;
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "neoDatePickerInfragisticsStarDate")).Value = new DateTime(2025, 3, 1);
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "neoDatePickerInfragisticsEndDate")).Value = new DateTime(2025, 6, 30);
            ((Infragistics.Win.UltraWinTabControl.UltraTabControl)Field(form, "ultraTabControl1")).Tabs["RESOURCES"].Selected = true;
            Orh_Emp_Employee admin = Program.User.Employee;
            Call(form, "MDITree_ParticipantsProjectsAccepted", null,
                new TreeDialog.ParticipantsProjectsAcceptEventArgs(new List<string> { admin.Surname + "," + admin.Name + "|" + admin.ID }));
            // Ticked as a user's click does.
            ClickCell(((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridParticipants")).Grid, 0, "Responsible");
            if (more != null) more(form);
            Call(form, "ultraToolbarsManager1_buttonSaveClick", false);
            return form;
        }

        /// <summary>The employees ticked, among the active ones, in the picker the participants' Add opens, and accepted.</summary>
        private static void PickParticipants(Form form, params int[] employees)
        {
            TestSession.Answering(() => Call(form, "neoUltraGridParticipants_addParticipant", null, EventArgs.Empty), dialog =>
            {
                UltraTree tree = ((ZalnoTra.NeoUltraTree)Field(dialog, "neoUltraTree1")).treeView;
                Assert.Equal(employees.Length, Tick(tree, n => employees.Any(id => n.Tag.ToString() == "A|" + id)));
                ((Button)Field(dialog, "btnAccept")).PerformClick();
            });
        }

        /// <summary>A unique acronym, so each run makes rows of its own.</summary>
        private static string Unique(string prefix)
        {
            return prefix + (DateTime.Now.Ticks / 10000 % 1000000);
        }

        /// <summary>The saved project's ID, from the "Edit-ID" tag ProjectForm takes once saved.</summary>
        private static int ProjectID(ProjectForm form)
        {
            Assert.True(form.Tag.ToString().StartsWith("Edit-"), string.Join(" | ", Messages));
            return Convert.ToInt32(form.Tag.ToString().Substring(5));
        }

        /// <summary>A task typed into TaskForm, opened from the portfolio's "add task" on the project's node, the admin responsible.</summary>
        private static TaskForm NewTask(MDIMain main, projectStruct portfolio, string acronym, string title, DateTime start, DateTime end)
        {
            AllNodes(Tree(portfolio).Nodes).First(n => n.Text.Contains(acronym)).Selected = true;
            Call(portfolio, "ultraToolbarsManager1_buttonAddTaskClick");
            TaskForm form = main.MdiChildren.OfType<TaskForm>().Single(f => f.Tag.ToString() == "NewTask");
            ((ZalnoTra.NeoTextBox)Field(form, "tbTitle")).Text = title;
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "datePickerPlanificationStart")).Value = start;
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "datePickerPlanificationEnd")).Value = end;
            Orh_Emp_Employee admin = Program.User.Employee;
            Call(form, "MDITree_ParticipantsProjectsAccepted", null,
                new TreeDialog.ParticipantsProjectsAcceptEventArgs(new List<string> { admin.Surname + "," + admin.Name + "|" + admin.ID }));
            ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridParticipants")).Rows[0].Cells["Responsible"].Value = true;
            Call(form, "Save");
            return form;
        }

        /// <summary>The tasks stored under a project.</summary>
        private static List<Prj_ActionPlanItem> Tasks(int projectID)
        {
            using (new NHSession())
                return new Prj_ActionPlanItemDao().ListByProperties(new Dictionary<string, object> { { "Parent", new Prj_ActionPlanItemDao().Load(projectID) } });
        }

        /// <summary>A project centre (administration item of type PD), as the configuration's items form adds it.</summary>
        private static int CenterID()
        {
            using (new NHSession())
            {
                Gen_AdministrationParameterType type = new Gen_AdministrationParameterTypeDao().Load("PD");
                if (type == null)
                {
                    type = new Gen_AdministrationParameterType("PD");
                    type.Name = "Project centre";
                    new Gen_AdministrationParameterTypeDao().Insert(type);
                }
                Gen_AdministrationItem center = new Gen_AdministrationItemDao().List().FirstOrDefault(a => a.Type != null && a.Type.ID == "PD");
                if (center == null)
                {
                    center = new Gen_AdministrationItem();
                    center.Name = "Centre T13";
                    center.Type = type;
                    new Gen_AdministrationItemDao().Insert(center);
                }
                return center.ID;
            }
        }

        [Fact]
        public void AProjectCreatedInProjectFormShowsInThePortfolioTree()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique("T13A");
                ProjectID(NewProject(main, portfolio, acronym));
                Assert.Contains(AllNodes(Tree(portfolio).Nodes), n => n.Text.Contains(acronym));
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>The portfolio's view (the toolbar's type combo) chosen as a user picks it.</summary>
        private static void View(projectStruct portfolio, char type)
        {
            ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)((Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)Field(portfolio, "ultraToolbarsManager1")).Tools["cmbType"]).Value = type;
        }

        [Fact]
        public void TheHistoryViewShowsOnlyTheHistoricProjectsOfAHistoricArea()
        {
            TestSession.Start();
            string code = Unique("T50H");
            Prj_ActionPlanArea area = new Prj_ActionPlanArea { Name = code, Status = 'H' };
            Prj_ActionPlanItem historic = new Prj_ActionPlanItem { Code = code + "H", Name = code, Type = 'P', State = 'H', CreationDate = DateTime.Now, Area = area };
            Prj_ActionPlanItem running = new Prj_ActionPlanItem { Code = code + "E", Name = code, Type = 'P', State = 'E', CreationDate = DateTime.Now, Area = area };
            using (new NHSession())
            {
                new Prj_ActionPlanAreaDao().Insert(area);
                new Prj_ActionPlanItemDao().Insert(historic);
                new Prj_ActionPlanItemDao().Insert(running);
            }
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                View(portfolio, 'H');
                List<string> keys = AllNodes(Tree(portfolio).Nodes).Select(n => n.Key).ToList();
                Assert.Contains(historic.ID + "|Y", keys);
                Assert.DoesNotContain(running.ID + "|Y", keys);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>Areas and projects are numbered apart, so a project at the root can bear its area's parent's ID.</summary>
        [Fact]
        public void ASubAreaIsShownOnlyUnderItsParentArea()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                Prj_ActionPlanArea area = new Prj_ActionPlanArea(900001) { Name = "Area", Status = 'E' };
                Prj_ActionPlanArea subArea = new Prj_ActionPlanArea(900002) { Name = "Sub-area", Status = 'E', ParentArea = area };
                // As LoadAreasAndPlanItems lists them.
                typeof(projectStruct).GetField("_listAreas", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(portfolio, new List<Prj_ActionPlanArea> { area, subArea });
                typeof(projectStruct).GetField("_listProy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(portfolio,
                    new List<Prj_ActionPlanItem> { new Prj_ActionPlanItem(900001) { Code = "T50A", Name = "Project", Type = 'P', State = 'E' } });
                typeof(projectStruct).GetField("_listTask", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(portfolio, new List<Prj_ActionPlanItem>());
                portfolio.LoadActiveProjectsTree();
                Assert.Equal(new[] { "900001|A" }, AllNodes(Tree(portfolio).Nodes).Where(n => n.Key == "900002|A").Select(n => n.Parent.Key));
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>The closing view's closing folder and the planning view's planning folder.</summary>
        [Fact]
        public void AFolderChosenInTheClosingOrPlanningViewStaysChosen()
        {
            TestSession.Start();
            using (new NHSession())
                foreach (char state in new[] { 'C', 'P' })
                    new Prj_ActionPlanItemDao().Insert(new Prj_ActionPlanItem { Code = Unique("T50" + state), Name = "State " + state, Type = 'P', State = state, CreationDate = DateTime.Now });
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                foreach (KeyValuePair<char, string> folder in new Dictionary<char, string> { { 'C', "2|R" }, { 'P', "1|R" } })
                {
                    View(portfolio, folder.Key);
                    AllNodes(Tree(portfolio).Nodes).Single(n => n.Key == folder.Value).Selected = true;
                    Application.DoEvents();
                    Assert.Equal(folder.Value, Tree(portfolio).SelectedNodes.Cast<UltraTreeNode>().Single().Key);
                    Assert.NotEmpty(((ZalnoTra.NeoUltraExplorerProjects)Field(portfolio, "neoUltraExplorerProject1")).explorerGrid.Rows);
                }
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>A project in execution planned at a loss of 100 (expense 100, no income) that has spent 95 so far.</summary>
        [Fact]
        public void AProjectLosingLessThanPlannedHasAGreenBudgetBallInTheExecutionView()
        {
            TestSession.Start();
            Prj_ActionPlanItem project = new Prj_ActionPlanItem { Code = Unique("T52B"), Name = "Budget", Type = 'P', State = 'E', CreationDate = DateTime.Now };
            using (new NHSession())
            {
                new Prj_ActionPlanItemDao().Insert(project);
                Prj_ActionPlanIndicator expense = new Prj_ActionPlanIndicator { ActionPlanItem = project, Name = "Expense", Type = 'E', Trend = 'D', IsFixed = false, Remarks = "" };
                new Prj_ActionPlanIndicatorDao().Insert(expense);
                new Prj_ActionPlanIndicatorsTargetDao().Insert(new Prj_ActionPlanIndicatorsTarget(new Prj_ActionPlanIndicatorsTarget.DomainObjectID(expense.ID, DateTime.Today)) { Value = 100 });
                new Prj_ActionPlanIndicatorsHistoryDao().Insert(new Prj_ActionPlanIndicatorsHistory(new Prj_ActionPlanIndicatorsHistory.DomainObjectID(expense, DateTime.Today)) { Value = 95 });
            }
            ResourceManagerField.SetValue(null, new NamedImages());
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                View(portfolio, 'E');
                UltraGridRow row = ((ZalnoTra.NeoUltraExplorerProjects)Field(portfolio, "neoUltraExplorerProject1")).explorerGrid.Rows.Cast<UltraGridRow>()
                    .Single(r => Convert.ToInt32(r.Cells["ProyID"].Value) == project.ID);
                Assert.Equal("_10_BALL_GREEN", ((System.Drawing.Image)row.Cells["Budget"].Appearance.Image).Tag);
            }
            finally
            {
                main.Close();
                ResourceManagerField.SetValue(null, null);
            }
        }

        private static readonly FieldInfo ResourceManagerField = typeof(Neo.Properties.Resources).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>The program's resources, each image tagged with its name, as the balls' images are one picture here.</summary>
        private class NamedImages : System.Resources.ResourceManager
        {
            public NamedImages() : base("Neo.Properties.Resources", typeof(Neo.Properties.Resources).Assembly) { }

            public override object GetObject(string name, System.Globalization.CultureInfo culture)
            {
                object found = base.GetObject(name, culture);
                if (found is System.Drawing.Image) ((System.Drawing.Image)found).Tag = name;
                return found;
            }
        }

        [Fact]
        public void ParticipantsTickedInThePickerAreSavedWithTheirCostPerHour()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                Dictionary<int, int> costs = new Dictionary<int, int>();
                foreach (string surname in new[] { "Costa", "Cuesta" })
                {
                    Orh_Emp_Employee e = new Orh_Emp_Employee { Code = Unique("T25"), Name = "Ana", Surname = surname, Status = 'A' };
                    using (new NHSession()) new Orh_Emp_EmployeeDao().Save(e);
                    costs[e.ID] = 30 + costs.Count * 15;
                }
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                int project = ProjectID(NewProject(main, portfolio, Unique("T25P"), form =>
                {
                    PickParticipants(form, costs.Keys.ToArray());
                    foreach (UltraGridRow row in ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridParticipants")).Rows)
                    {
                        int id = Convert.ToInt32(row.Cells["IDEmployee"].Value);
                        if (costs.ContainsKey(id)) row.Cells["CostPerHour"].Value = costs[id];
                    }
                }));
                using (new NHSession())
                    foreach (KeyValuePair<int, int> cost in costs)
                        Assert.Equal(cost.Value, new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(project, cost.Key)).CostPerHour);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>A saved project's participants come back from its participants procedure, so a note saved for one keeps his planned hours.</summary>
        [Fact]
        public void ANoteSavedForAParticipantKeepsHisPlannedHours()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                // Saved with the admin planned for 50 hours, each question answered Yes.
                ProjectForm form = null;
                TestSession.Answering(() => form = NewProject(main, main.MdiChildren.OfType<projectStruct>().Single(), Unique("T38H"),
                    p => ((ZalnoTra.NeoUltraGrid)Field(p, "neoUltraGridParticipants")).Rows[0].Cells["AnticipateHour"].Value = 50), null);
                // The note typed into the cell and the cell left.
                UltraGrid grid = ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridParticipants")).Grid;
                grid.Rows[0].Cells["Notes"].Activate();
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "note";
                grid.EndEdit();
                TestSession.Answering(() => Call(form, "ultraToolbarsManager1_buttonSaveClick", false), null);
                using (new NHSession())
                {
                    R_ActionPlanItem_Employee participant = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(ProjectID(form), Program.User.Employee.ID));
                    Assert.Equal("note", participant.Notes);
                    Assert.Equal(50, participant.HoursPlanned);
                }
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AProjectInExecutionOpensOnItsPlanningTabWithItsDates()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                int id = ProjectID(NewProject(main, main.MdiChildren.OfType<projectStruct>().Single(), Unique("T25E")));
                Prj_ActionPlanItem project;
                using (new NHSession())
                {
                    project = new Prj_ActionPlanItemDao().Load(id);
                    project.State = 'E';
                    new Prj_ActionPlanItemDao().Update(project);
                }
                // As the portfolio's edit opens it.
                ProjectForm form = new ProjectForm(project);
                form.MdiParent = main;
                form.Tag = "Edit-" + id;
                form.Show();
                Application.DoEvents();
                Assert.Equal("PLANING", ((Infragistics.Win.UltraWinTabControl.UltraTabControl)Field(form, "ultraTabControl1")).SelectedTab.Key);
                Assert.Equal(new DateTime(2025, 3, 1), ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "neoDatePickerInfragisticsStarDate")).Value);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>The items a form's toolbars show, menus' entries included.</summary>
        private static IEnumerable<ToolStripItem> Shown(Form form, string dockArea)
        {
            return ((Control)Field(form, dockArea)).Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
                .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? ((ToolStripDropDownItem)i).DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]));
        }

        [Fact]
        public void ThePortfoliosItemActionsAndTheProjectsSaveShowWhatTheyDo()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                ToolStripDropDownItem actions = Shown(portfolio, "_projectStruct_Toolbars_Dock_Area_Top").OfType<ToolStripDropDownItem>()
                    .Single(i => i.Text == (string)Field(portfolio, "projectStruct_btn_btnItemActions"));
                List<string> entries = actions.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).ToList();
                Assert.Equal(entries.Count, entries.Distinct().Count());

                ProjectForm form = NewProject(main, portfolio, Unique("T23S"));
                ToolStripItem save = Shown(form, "_ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top").Single(i => i.ToolTipText == (string)Field(form, "ProjectForm_ultraToolbarsManager1_btnSave_ToolTip"));
                Assert.Equal(Field(form, "ProjectForm_ultraToolbarsManager1_btnSave"), save.Text);
                Assert.NotEqual(ToolStripItemDisplayStyle.Image, save.DisplayStyle);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ATaskSavedInTaskFormComesBackWithItsDatesAndCollaborator()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique("T13T");
                int project = ProjectID(NewProject(main, portfolio, acronym));
                NewTask(main, portfolio, acronym, "Task one", new DateTime(2025, 3, 10), new DateTime(2025, 4, 20));

                Prj_ActionPlanItem task = Tasks(project).Single();
                Assert.Equal("Task one", task.Name);
                Assert.Equal(new DateTime(2025, 3, 10), task.PlannedStart.Value.Date);
                Assert.Equal(new DateTime(2025, 4, 20), task.PlannedEnd.Value.Date);
                using (new NHSession())
                {
                    R_ActionPlanItem_Employee collaborator = new R_ActionPlanItem_EmployeeDao().Load(
                        new R_ActionPlanItem_Employee.DomainObjectID(task.ID, Program.User.Employee.ID));
                    Assert.NotNull(collaborator);
                }
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>Fast tasks added under a task with no subtasks yet are numbered from one under its code.</summary>
        [Fact]
        public void FastTasksUnderATaskWithoutSubtasksAreNumberedFromOne()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique("T44F");
                int project = ProjectID(NewProject(main, portfolio, acronym));
                NewTask(main, portfolio, acronym, "Task one", new DateTime(2025, 3, 10), new DateTime(2025, 4, 20));
                Prj_ActionPlanItem task = Tasks(project).Single();
                AllNodes(Tree(portfolio).Nodes).First(n => n.Text.Contains(acronym)).Nodes.Cast<UltraTreeNode>().Single().Selected = true;

                portfolio.AddFastTask("Sub a;Sub b"); // as TaskRegisterFastForm's accept hands them over

                Assert.Equal(new[] { task.Code + ".1", task.Code + ".2" }, Tasks(task.ID).Select(t => t.Code).OrderBy(c => c));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void DuplicatingAProjectWithItsTasksCopiesTheTaskMovedToTheNewStart()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique("T13D");
                int project = ProjectID(NewProject(main, portfolio, acronym));
                NewTask(main, portfolio, acronym, "Task " + acronym, new DateTime(2025, 3, 10), new DateTime(2025, 4, 20));
                AllNodes(Tree(portfolio).Nodes).First(n => n.Text.Contains(acronym)).Selected = true;

                bool tasksOffered = false;
                TestSession.Answering(() => Call(portfolio, "ultraToolbarsManager1_buttonDuplicate"), dialog =>
                {
                    ((ZalnoTra.NeoDatePickerInfragistics)Field(dialog, "neoDatePickerInfragisticsPlannedDate")).Value = new DateTime(2025, 3, 11);
                    CheckBox all = (CheckBox)Field(dialog, "checkBoxDuplicateAll");
                    tasksOffered = all.Enabled;
                    all.Checked = true;
                    Call(dialog, "btnDuplicate_Click", null, EventArgs.Empty);
                });
                Assert.True(tasksOffered);

                using (new NHSession())
                {
                    List<Prj_ActionPlanItem> copies = new Prj_ActionPlanItemDao().ListByProperties(new Dictionary<string, object> { { "Name", "Task " + acronym } });
                    Assert.Equal(2, copies.Count);
                    // The project started on 1 March: the copy starts ten days later, and so does its task.
                    Prj_ActionPlanItem copy = copies.Single(i => i.Parent.ID != project);
                    Assert.Equal(new DateTime(2025, 3, 11), copy.Parent.PlannedStart.Value.Date);
                    Assert.Equal(new DateTime(2025, 3, 20), copy.PlannedStart.Value.Date);
                }
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ThePortfolioListShowsAProjectsCentreByName()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique("T25C");
                ProjectID(NewProject(main, portfolio, acronym));
                AllNodes(Tree(portfolio).Nodes).First(n => n.Text.Contains(acronym)).Selected = true;

                int center = CenterID();
                string name;
                using (new NHSession()) name = new Gen_AdministrationItemDao().Load(center).Name;
                UltraGridRow row = ((ZalnoTra.NeoUltraExplorerProjects)Field(portfolio, "neoUltraExplorerProject1")).explorerGrid.Rows.Cast<UltraGridRow>().Single();
                Assert.Equal(name, row.Cells["Center"].Text);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>The Gantt tab, and the chart it expands to, show only with the WEB_CFG_PRJSHOWGANTT option on.</summary>
        [Fact]
        public void TheExpandedGanttChartDrawsABarPerTaskAndSavesAMovedBar()
        {
            OnGanttTab("T13G", (main, project, explorer) =>
            {
                explorer.btnExpand.PerformClick();
                GanttChartForm form = main.MdiChildren.OfType<GanttChartForm>().Single(f => f.Tag.ToString() == "GanttForm-" + project);
                ILOG.Views.Gantt.Windows.Forms.GanttChart chart = (ILOG.Views.Gantt.Windows.Forms.GanttChart)Field(form, "ganttChart");
                Assert.Equal(3, chart.RowCount); // the project's bar and one per task
                int row = Enumerable.Range(0, chart.RowCount).Single(i => chart.GetActivityAt(i).Name == "Task two");
                ILOG.Views.Gantt.Data.IActivity activity = chart.GetActivityAt(row);
                Assert.Equal(new DateTime(2025, 4, 21), activity.StartTime.Date);
                Assert.Equal(new DateTime(2025, 5, 20), activity.EndTime.Date); // the day stored, to its last second

                DragBar(chart, row, 15);

                Assert.True(activity.StartTime > new DateTime(2025, 4, 22));
                Prj_ActionPlanItem task = Tasks(project).Single(t => t.Name == "Task two");
                Assert.Equal(activity.StartTime, task.PlannedStart.Value, TimeSpan.FromSeconds(1));
                Assert.Equal(activity.EndTime, task.PlannedEnd.Value, TimeSpan.FromSeconds(1));
                Assert.Equal(new DateTime(2025, 5, 20, 23, 59, 59) - new DateTime(2025, 4, 21), task.PlannedEnd.Value - task.PlannedStart.Value);
            });
        }

        /// <summary>A task's progress dragged in the expanded chart to 40 % of its length is saved as 40 %, not raised to the next five.</summary>
        [Fact]
        public void AProgressDraggedToAMultipleOfFiveIsSavedAsIs()
        {
            OnGanttTab("T44G", (main, project, explorer) =>
            {
                explorer.btnExpand.PerformClick();
                GanttChartForm form = main.MdiChildren.OfType<GanttChartForm>().Single(f => f.Tag.ToString() == "GanttForm-" + project);
                ILOG.Views.Gantt.Windows.Forms.GanttChart chart = (ILOG.Views.Gantt.Windows.Forms.GanttChart)Field(form, "ganttChart");
                ILOG.Views.Gantt.Data.IActivity activity = Enumerable.Range(0, chart.RowCount).Select(i => chart.GetActivityAt(i)).Single(a => a.Name == "Task two");
                // As the sheet raises it when the progress bar's end is dropped 12 of the task's 30 days after its start.
                Call(form, "ganttChart_BeforeEditActivity", chart, new ILOG.Views.Gantt.Windows.Forms.BeforeEditActivityEventArgs(activity,
                    chart.ActivityBarStyles["Progress"], new ILOG.Views.Gantt.TimeInterval(activity.StartTime, activity.StartTime.AddDays(12))));

                Assert.Equal(40, Tasks(project).Single(t => t.Name == "Task two").Progress);
            });
        }

        /// <summary>A bar dragged in the portfolio's own Gantt tab moves by whole days, so the task saved to its days keeps its length.</summary>
        [Fact]
        public void ABarDraggedInThePortfoliosGanttTabKeepsItsLength()
        {
            OnGanttTab("T13L", (main, project, explorer) =>
            {
                ILOG.Views.Gantt.Windows.Forms.GanttChart chart = explorer.ganttChart;
                DragBar(chart, Enumerable.Range(0, chart.RowCount).Single(i => chart.GetActivityAt(i).Name == "Task one"), 5);

                Prj_ActionPlanItem task = Tasks(project).Single(t => t.Name == "Task one");
                Assert.True(task.PlannedStart.Value > new DateTime(2025, 3, 10));
                Assert.Equal(41, (task.PlannedEnd.Value.Date - task.PlannedStart.Value.Date).Days);
            });
        }

        /// <summary>
        /// With the Gantt tab shown, a new project with two tasks selected in the portfolio on its Gantt tab; body
        /// runs with MDIMain, the project's ID and the portfolio's explorer.
        /// </summary>
        private static void OnGanttTab(string prefix, Action<MDIMain, int, ZalnoTra.NeoUltraExplorerProjects> body)
        {
            string shown = ShowGantt("Y");
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                string acronym = Unique(prefix);
                int project = ProjectID(NewProject(main, portfolio, acronym));
                NewTask(main, portfolio, acronym, "Task one", new DateTime(2025, 3, 10), new DateTime(2025, 4, 20));
                NewTask(main, portfolio, acronym, "Task two", new DateTime(2025, 4, 21), new DateTime(2025, 5, 20));
                AllNodes(Tree(portfolio).Nodes).First(n => n.Text.Contains(acronym)).Selected = true;
                ZalnoTra.NeoUltraExplorerProjects explorer = (ZalnoTra.NeoUltraExplorerProjects)Field(portfolio, "neoUltraExplorerProject1");
                explorer.SelectGanttTab();
                body(main, project, explorer);
            }
            finally
            {
                main.Close();
                ShowGantt(shown);
            }
        }

        /// <summary>The row's bar, taken the given days after its start, dragged to the right by a sixth of the sheet, as the mouse moves it.</summary>
        private static void DragBar(ILOG.Views.Gantt.Windows.Forms.GanttChart chart, int row, int days)
        {
            ILOG.Views.Gantt.Windows.Forms.GanttSheet sheet = chart.GanttSheet;
            int x = (int)((chart.GetActivityAt(row).StartTime.AddDays(days) - chart.FirstVisibleTime).Ticks * sheet.ClientSize.Width / chart.VisibleDuration.Ticks);
            int y = 24 + row * 20 + 10; // below the header, in the middle of the row
            Mouse(sheet, "OnMouseDown", x, y);
            Mouse(sheet, "OnMouseMove", x + sheet.ClientSize.Width / 6, y);
            Mouse(sheet, "OnMouseUp", x + sheet.ClientSize.Width / 6, y);
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>Sets the system option that shows the portfolio's Gantt tab; returns its previous value (null: absent, and removed again).</summary>
        private static string ShowGantt(string value)
        {
            using (new NHSession())
            {
                Gen_SystemOptionDao dao = new Gen_SystemOptionDao();
                Gen_SystemOption option = dao.Load("WEB_CFG_PRJSHOWGANTT");
                string previous = option == null ? null : option.Value;
                if (option == null)
                {
                    option = new Gen_SystemOption("WEB_CFG_PRJSHOWGANTT");
                    option.Description = "Projects show the Gantt chart";
                    option.Value = value;
                    dao.Insert(option);
                }
                else if (value == null) dao.Delete(option);
                else
                {
                    option.Value = value;
                    dao.Update(option);
                }
                return previous;
            }
        }

        [Fact]
        public void AnIndicatorValueSavedInEditIndicatorsFormComesBack()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                int project = ProjectID(NewProject(main, portfolio, Unique("T13I")));
                Prj_ActionPlanIndicator indicator = new Prj_ActionPlanIndicator();
                using (new NHSession())
                {
                    // As the project form's indicators tab inserts a new row.
                    indicator.ActionPlanItem = new Prj_ActionPlanItemDao().Load(project);
                    indicator.Name = "Indicator T13I";
                    indicator.IsFixed = false;
                    indicator.Type = 'O';
                    indicator.DateReference = DateTime.Now;
                    indicator.Target = 0;
                    indicator.RevisionSchedule = 120;
                    indicator.Remarks = "";
                    new Prj_ActionPlanIndicatorDao().Insert(indicator);
                }

                using (EditIndicatorsForm form = new EditIndicatorsForm(indicator.ID))
                {
                    form.Show();
                    Call(form, "neoUltraGridHistory_addEvent", null, EventArgs.Empty);
                    UltraGridRow row = ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridHistory")).Rows[0];
                    row.Cells["HistoryValueColumn"].Value = 42.5;
                    Call(form, "btnSave_Click", null, EventArgs.Empty);
                    form.Close();
                }
                using (EditIndicatorsForm form = new EditIndicatorsForm(indicator.ID))
                {
                    UltraGridRow row = ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridHistory")).Rows.Cast<UltraGridRow>().Single();
                    Assert.Equal(42.5, Convert.ToDouble(row.Cells["HistoryValueColumn"].Value));
                    Assert.Equal(DateTime.Today, Convert.ToDateTime(row.Cells["HistoryDateColumn"].Value).Date);
                }
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void AParticipantCreatedInProjectEmployeeFormIsListedByTheCurrentParticipants()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PA_PARTICIPANTS_CURRENT);
            try
            {
                ProjectEmployeeStruct participants = main.MdiChildren.OfType<ProjectEmployeeStruct>().Single();
                UltraTree tree = ((ZalnoTra.NeoUltraExplorer)Field(participants, "employeeExplorer")).explorerTree.treeView;
                // The root, made before the views list selects the current view and rebuilds the tree under it.
                Assert.Single(tree.Nodes);
                Assert.EndsWith(")", tree.Nodes[0].Text);
                Assert.NotEmpty(tree.Nodes[0].Nodes);

                int center = WorkCenterID(); // before the card fills its centre list
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbar = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)Field(participants, "explorerToolbar");
                // The "new" menu's active participant, as the current view offers it.
                Call(participants, "explorerToolbar_ToolClick", toolbar,
                    new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolbar.Tools["btnNewActiveEmployee"], null));
                ProjectEmployeeForm card = main.MdiChildren.OfType<ProjectEmployeeForm>().Single(f => f.Tag.ToString() == "ProjectEmployeeForm-0");
                string name = Unique("T13P");
                ((ZalnoTra.NeoTextBox)Field(card, "neoTxtName")).Text = name;
                ((ZalnoTra.NeoTextBox)Field(card, "neoTxtSurname")).Text = "Surname " + name;
                ((ZalnoTra.NeoTextBox)Field(card, "neoTextBoxCardID")).Text = name.ToUpper();
                ((ZalnoTra.NeoTextBox)Field(card, "neoTxtBxEmail")).Text = name + "@example.com";
                ((ZalnoTra.NeoListBoxAdminItem)Field(card, "neoLstbxaCenter")).SelectedAdminItem = center;
                card.SetModified();
                TestSession.Answering(() => Call(card, "UpdateProjectEmployeeForm"), null);

                Assert.NotEqual("ProjectEmployeeForm-0", card.Tag.ToString());
                System.Data.DataTable list = (System.Data.DataTable)Field(participants, "_employeeTable");
                Assert.Contains(list.Rows.Cast<System.Data.DataRow>(), r => r.ItemArray.Any(v => v.ToString().Contains(name)));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void MassivePrivilegesWriteGivesAnEmployeeATaskAndItsProject()
        {
            TestSession.Start();
            string code = Unique("T25B");
            Orh_Emp_Employee emp = new Orh_Emp_Employee { Code = code, Name = "Bulk", Surname = "Bulk" + code, Status = 'A' };
            Prj_ActionPlanItem project = new Prj_ActionPlanItem { Code = code, Name = code, Type = 'P', State = 'E', CreationDate = DateTime.Now };
            Prj_ActionPlanItem task = new Prj_ActionPlanItem { Code = code + ".1", Name = "Task " + code, Type = 'T', State = 'E', CreationDate = DateTime.Now, Parent = project };
            using (new NHSession())
            {
                new Orh_Emp_EmployeeDao().Save(emp);
                new Prj_ActionPlanItemDao().Insert(project);
                new Prj_ActionPlanItemDao().Insert(task);
            }
            using (MassivePrivilegesProjectForm form = new MassivePrivilegesProjectForm())
            {
                form.Show();
                ((ZalnoTra.NeoUltraTree)Field(form, "neoUltraTreeEmployees")).GetNodeByKey("ACT|" + emp.ID).CheckedState = CheckState.Checked;
                ((ZalnoTra.NeoUltraTree)Field(form, "neoUltraTreeProjects")).GetNodeByKey(task.ID + "|T").CheckedState = CheckState.Checked;
                List<string> shown = TestSession.Answering(() => Call(form, "ultraToolbarsManager1_buttonPrivilegeWriteClick"), null)
                    .Where(f => f.GetType().Name == "MessageBoxForm").Select(f => (string)Field(f, "msgbox_text")).ToList();

                Assert.Equal(new[] { (string)Field(form, "MassivePrivilegesProjectForm_str_AssignedPrivilegesOk") }, shown);
            }
            using (new NHSession())
                foreach (int item in new[] { task.ID, project.ID })
                    Assert.Equal(2, new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(item, emp.ID)).Privilege);
        }

        [Fact]
        public void AnEmployeeChosenAndDeletedInThePotentialParticipantsIsGone()
        {
            TestSession.Start();
            string name = Unique("T25D");
            Orh_Emp_Employee emp = new Orh_Emp_Employee { Code = name, Name = name, Surname = "Q" + name, Status = 'P' };
            using (new NHSession()) new Orh_Emp_EmployeeDao().Save(emp);
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_PARTICIPANTS_POTENTIAL);
            try
            {
                ProjectEmployeeStruct potential = main.MdiChildren.OfType<ProjectEmployeeStruct>().Single();
                UltraTree tree = ((ZalnoTra.NeoUltraExplorer)Field(potential, "employeeExplorer")).explorerTree.treeView;
                UltraTreeNode letter = tree.Nodes[0].Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "Q");
                letter.Expanded = true;
                // Choosing the employee shows the page made from html\employees\employee.html
                // beside the executable, which the test host lacks.
                try { letter.Nodes.Cast<UltraTreeNode>().Single(n => n.Tag.ToString().EndsWith("-" + emp.ID)).Selected = true; }
                catch (System.IO.DirectoryNotFoundException) { }
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbar = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)Field(potential, "explorerToolbar");
                TestSession.Answering(() => Call(potential, "explorerToolbar_ToolClick", toolbar,
                    new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolbar.Tools["btnDelete"], null)), null);

                using (new NHSession()) Assert.Null(new Orh_Emp_EmployeeDao().Load(emp.ID));
                Assert.DoesNotContain(AllNodes(tree.Nodes), n => n.Text == emp.Surname + ", " + emp.Name);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void AQuestionAfterTheHomePageClosedLeavesTheParticipantsReportOpen()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PA_PARTICIPANTS_CURRENT);
            try
            {
                // Closing the home page disposes its browser, and with it Mono's browser engine: the
                // participants' report browser, first shown after that, is left without one.
                main.MdiChildren.Single(f => f is Neo.forms.application.homepage.HomePage).Close();
                ProjectEmployeeStruct participants = main.MdiChildren.OfType<ProjectEmployeeStruct>().Single();
                ((ZalnoTra.NeoUltraExplorer)Field(participants, "employeeExplorer")).SelectReportTab(); // as a click on an employee
                // A question disables the main window, and Mono refreshes each control in it.
                NeoUtils.NeoMessage.ShowQuestion(Program.AppName, "?");
                Assert.Contains(participants, main.MdiChildren);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void TheParticipantsSearchBoxAsksForTextWhenEmptyAndSearchesWhatIsTyped()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PA_PARTICIPANTS_CURRENT);
            try
            {
                ProjectEmployeeStruct participants = main.MdiChildren.OfType<ProjectEmployeeStruct>().Single();
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbar = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)Field(participants, "explorerToolbar");
                Infragistics.Win.UltraWinToolbars.ToolClickEventArgs search = new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(toolbar.Tools["btnSearch"], null);
                // The box the toolbar shows, typed into as a user does.
                ToolStripTextBox box = ((Control)Field(participants, "_ProjectEmployeeStruct_Toolbars_Dock_Area_Top")).Controls
                    .OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripTextBox>()).Single();
                Assert.True(box.Width > 0);
                Messages.Clear();
                Call(participants, "explorerToolbar_ToolClick", toolbar, search);
                box.Text = "zz" + Unique("none");
                Call(participants, "explorerToolbar_ToolClick", toolbar, search);
                Assert.Equal(new[] { Field(participants, "ProjectEmployeeStruct_str_strEnterTextToSearch"), Field(participants, "ProjectEmployeeStruct_str_strNoMatchesFound") }, Messages);
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>A work centre (administration item of type CT), as the configuration's items form adds it.</summary>
        private static int WorkCenterID()
        {
            using (new NHSession())
            {
                Gen_AdministrationItem center = new Gen_AdministrationItemDao().List().FirstOrDefault(a => a.Type != null && a.Type.ID == "CT");
                if (center != null) return center.ID;
                Gen_AdministrationParameterType type = new Gen_AdministrationParameterTypeDao().Load("CT");
                if (type == null)
                {
                    type = new Gen_AdministrationParameterType("CT");
                    type.Name = "Work centre";
                    new Gen_AdministrationParameterTypeDao().Insert(type);
                }
                center = new Gen_AdministrationItem();
                center.Name = "Work centre T13";
                center.Type = type;
                new Gen_AdministrationItemDao().Insert(center);
                return center.ID;
            }
        }
    }
}
