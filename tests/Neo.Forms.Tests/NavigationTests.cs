using System;
using System.Linq;
using System.Windows.Forms;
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
    }
}
