using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Excel;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Neo.forms.application.import;
using Neo.forms.application.reports;
using Neo.forms.application.simulator;
using Infragistics.Win.UltraWinEditors;
using ZalnoTra;
using Xunit;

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
        private static List<Form> Dismissing(Action action, List<string> listed)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    foreach (ListBox box in f.Controls.Find("listBoxErrors", true).OfType<ListBox>())
                        foreach (object item in box.Items) listed.Add(item.ToString());
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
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
    }
}
