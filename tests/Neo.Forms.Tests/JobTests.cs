using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garnerex.RaldaVo.Controls;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Neo.forms.application.orgchart;
using Neo.forms.orh.job;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The jobs: new jobs are refused by the licence (CALNEREN_MAXJOBS has no value), so each test
    /// inserts its job and its employee as an import would have left them, with parameters.
    /// </summary>
    [Collection("Neo")]
    public class JobTests
    {
        private static int Insert(string sql, params object[] values)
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

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static bool TreeHolds(TreeNodesCollection nodes, string text)
        {
            foreach (UltraTreeNode node in nodes)
                if ((node.Text != null && node.Text.Contains(text)) || TreeHolds(node.Nodes, text))
                    return true;
            return false;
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
    }
}
