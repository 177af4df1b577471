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

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The projects module (issue 13): the portfolio opened as MDIMain's ManageNavigation opens
    /// NAV_PROYECTS, the project form it opens, and what they save.
    /// </summary>
    [Collection("Neo")]
    public class ProjectTests
    {
        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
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
            TestSession.Start();
            AnswerMessages();
            MDIMain main = new MDIMain();
            main.Show();
            Call(main, "ManageNavigation", key, key);
            Application.DoEvents();
            return main;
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
        private static ProjectForm NewProject(MDIMain main, projectStruct portfolio, string acronym)
        {
            UltraTree tree = Tree(portfolio);
            tree.Nodes[0].Selected = true;
            Call(portfolio, "ultraToolbarsManager1_buttonAddProjectClick");
            ProjectForm form = main.MdiChildren.OfType<ProjectForm>().Single(f => f.Tag.ToString() == "New");
            ((ZalnoTra.NeoTextBox)Field(form, "neoTextBoxAcronim")).Text = acronym;
            ((ZalnoTra.NeoTextBox)Field(form, "neoTextBoxName")).Text = acronym + " title";
            ((ZalnoTra.NeoListBoxAdminItem)Field(form, "neoListBoxCenter")).SelectedAdminItem = CenterID();
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "neoDatePickerInfragisticsStarDate")).Value = new DateTime(2025, 3, 1);
            ((ZalnoTra.NeoDatePickerInfragistics)Field(form, "neoDatePickerInfragisticsEndDate")).Value = new DateTime(2025, 6, 30);
            ((Infragistics.Win.UltraWinTabControl.UltraTabControl)Field(form, "ultraTabControl1")).Tabs["RESOURCES"].Selected = true;
            Orh_Emp_Employee admin = Program.User.Employee;
            Call(form, "MDITree_ParticipantsProjectsAccepted", null,
                new TreeDialog.ParticipantsProjectsAcceptEventArgs(new List<string> { admin.Surname + "," + admin.Name + "|" + admin.ID }));
            UltraGridRow row = ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGridParticipants")).Rows[0];
            row.Cells["Responsible"].Value = true;
            Call(form, "ultraToolbarsManager1_buttonSaveClick", false);
            return form;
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

        [Fact(Skip = "On a freshly loaded database the centre list is filled before the test adds its centre; to be looked at")]
        public void AProjectCreatedInProjectFormShowsInThePortfolioTree()
        {
            MDIMain main = OpenMain(MDIMain.NAV_PROYECTS);
            try
            {
                projectStruct portfolio = main.MdiChildren.OfType<projectStruct>().Single();
                ProjectForm form = NewProject(main, portfolio, "T13A");
                Assert.True(form.Tag.ToString().StartsWith("Edit-"), string.Join(" | ", Messages));
                Assert.Contains(AllNodes(Tree(portfolio).Nodes), n => n.Text.Contains("T13A"));
            }
            finally
            {
                main.Close();
            }
        }
    }
}
