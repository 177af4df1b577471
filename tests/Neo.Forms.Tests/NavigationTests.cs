using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo;
using Neo.forms.application;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>The main window's menu: each module's key opens its form in a tab, once.</summary>
    [Collection("Neo")]
    public class NavigationTests
    {
        [Fact]
        public void ManageNavigationOpensEachModulesFormInOneTab()
        {
            TestSession.Start();
            SchedulingTests.NewCentre("NV"); // working hours opens for a user with a centre
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT);
            try
            {
                // A key's form may inform with a message box (e.g. the portfolio's centres): it is answered.
                Action<string> navigate = key => TestSession.Answering(() => TestSession.Call(main, "ManageNavigation", key, key), null);
                var keys = new[]
                {
                    Tuple.Create(MDIMain.NAV_PA_EMPLOYEESCURRENT, typeof(Neo.forms.orh.employee.EmployeeStruct)),
                    Tuple.Create(MDIMain.NAV_OM_JOBSCURRENT, typeof(Neo.forms.orh.job.JobStruct)),
                    Tuple.Create(MDIMain.NAV_COM_COMPETENCESCURRENT, typeof(Neo.forms.orh.competence.CompetenceStruct)),
                    Tuple.Create(MDIMain.NAV_PROYECTS, typeof(Neo.forms.orh.project.projectStruct)),
                    Tuple.Create(MDIMain.NAV_SCHEDULING_WORKINGHOURS, typeof(Neo.forms.orh.scheduling.WorkingHoursSchedulingForm)),
                    Tuple.Create(MDIMain.NAV_FLEX_RET_PERIODS, typeof(Neo.forms.orh.recompence.FlexibleRetribution.FlexRetPeriodsForm)),
                    Tuple.Create(MDIMain.NAV_REPORT_EMPLOYEES, typeof(Neo.forms.application.reports.ReportsForm)),
                };
                foreach (var key in keys)
                {
                    navigate(key.Item1);
                    Form opened = main.MdiChildren.Single(f => (string)f.Tag == key.Item1);
                    Assert.IsType(key.Item2, opened);
                }
                // A key whose form is open re-activates it instead of opening another.
                int open = main.MdiChildren.Length;
                navigate(MDIMain.NAV_PROYECTS);
                Assert.Equal(open, main.MdiChildren.Length);
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        /// <summary>
        /// The one-tab ribbon (company CALNEREN) and the module tabs (the seeded Integra company, whose
        /// administrator administers projects) hold a tool for each job the code holds (a click on it
        /// opens that job) and each report of their modules; the names with nothing behind them have no tool.
        /// </summary>
        [Fact]
        public void EachJobTheCodeHoldsHasARibbonToolOnTheRoutesWhoseModulesHaveIt()
        {
            TestSession.Start();
            string[] nothingBehind =
            {
                MDIMain.NAV_REPORTS, MDIMain.NAV_REPORT_EXPERIENCE, MDIMain.NAV_REPORT_JOBDESCRIPTION, MDIMain.NAV_REPORT_JOBHISTORY,
                MDIMain.NAV_REPORT_LANGUAGES, MDIMain.NAV_REPORT_ORGANIZATIONCHART, MDIMain.NAV_REPORT_PERSONALPROFILE,
                MDIMain.NAV_REPORT_PERSPROFDATA, MDIMain.NAV_REPORT_PROJECTS, MDIMain.NAV_REPORT_QUALIFICATIONS, MDIMain.NAV_REPORT_TRAINING,
            };
            var routes = new[]
            {
                Tuple.Create("CALNEREN", new[]
                {
                    Tuple.Create(MDIMain.NAV_CALNEREN_ASSISTANT, typeof(Neo.forms.application.assistant.AssistantForm)),
                    Tuple.Create(MDIMain.NAV_PA_EMPLOYEES_EXTERNAL, typeof(Neo.forms.orh.employee.EmployeeStruct)),
                    Tuple.Create(MDIMain.NAV_PA_EMPLOYEES_EXTERNALHISTORICAL, typeof(Neo.forms.orh.employee.EmployeeStruct)),
                    Tuple.Create(MDIMain.NAV_COM_COMPETENCESMODEL, typeof(Neo.forms.orh.competence.CompetenceModelStruct)),
                    Tuple.Create(MDIMain.NAV_ADMINISTRATION, typeof(Neo.forms.application.administration.AdmItemsForm)),
                }, new[]
                {
                    MDIMain.NAV_REPORT_EMPLOYEES, MDIMain.NAV_REPORT_JOBSTRUCTURE, MDIMain.NAV_REPORT_CONTRACTS, MDIMain.NAV_REPORT_COMPETENCES,
                    MDIMain.NAV_REPORT_SALARY, MDIMain.NAV_REPORT_COSTS, MDIMain.NAV_REPORT_DEVELOPMENTPLAN, MDIMain.NAV_TRAINING,
                }),
                Tuple.Create(Program.GetSystemOption("COMPANY_NAME"), new Tuple<string, Type>[0], new[] { MDIMain.NAV_REPORT_WORKTIME, MDIMain.NAV_REPORT_ACTIONS }),
            };
            string company = routes[1].Item1;
            try
            {
                foreach (var route in routes)
                {
                    SetCompany(route.Item1);
                    MDIMain main = null;
                    TestSession.Answering(() => main = TestSession.OpenMain(MDIMain.NAV_PA_EMPLOYEESCURRENT), null);
                    try
                    {
                        UltraToolbarsManager bar = TestSession.Field<UltraToolbarsManager>(main, "ultraToolbarsManager1");
                        List<ToolBase> tools = new List<ToolBase>();
                        Action<ToolsCollection> walk = null;
                        walk = list => { foreach (ToolBase t in list) { tools.Add(t); if (t is PopupMenuTool) walk(((PopupMenuTool)t).Tools); } };
                        foreach (RibbonTab tab in bar.Ribbon.Tabs)
                            foreach (RibbonGroup group in tab.Groups)
                                walk(group.Tools);
                        List<string> keys = tools.Select(t => t.Key).ToList();

                        Assert.Empty(keys.Intersect(nothingBehind));
                        Assert.Empty(route.Item3.Except(keys));
                        foreach (var job in route.Item2)
                        {
                            ToolBase tool = tools.Single(t => t.Key == job.Item1);
                            TestSession.Answering(() => TestSession.Call(main, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(tool, null)), null);
                            Assert.IsType(job.Item2, main.MdiChildren.Single(f => (string)f.Tag == job.Item1));
                        }
                    }
                    finally
                    {
                        TestSession.CloseMain(main);
                    }
                }
            }
            finally
            {
                SetCompany(company);
            }
        }

        private static void SetCompany(string name)
        {
            using (new NHSession())
            {
                Gen_SystemOption option = new Gen_SystemOptionDao().Load("COMPANY_NAME");
                option.Value = name;
                new Gen_SystemOptionDao().Update(option);
            }
            Program.CompanyName = name;
        }
    }
}
