using System;
using System.Data;
using System.Windows.Forms;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region Grid tables
        // The grid lists are built from the project rows that Prj_ActionPlanItemDao returns
        // (pk_ActionPlanItemID, ActionPlanItemType, ActionPlanItemCode, ActionPlanItemName,
        // Responsible, State, CenterTypeID, CenterName, Purpose, StartDate, EndDate, ActualStart,
        // ActualEnd, Progress and, for the hours lists, TotalHoursPlanned, TotalHoursInvested, Diff,
        // Percentage and the budget figures). Each list gets the columns its FormatList method
        // lays out; the approval, closing, cancel and dedication cells are filled when the grid
        // initializes each row.

        /// <summary>
        /// Creates an empty grid table with the columns shared by every list.
        /// </summary>
        private DataTable CreateProjectGridTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ProyID", typeof(int));
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Responsible", typeof(string));
            table.Columns.Add("State", typeof(string));
            table.Columns.Add("Center", typeof(string));
            table.Columns.Add("StartDate", typeof(DateTime));
            table.Columns.Add("EndDate", typeof(DateTime));
            return table;
        }

        /// <summary>
        /// Adds a row to the grid table with the shared columns copied from the project row.
        /// </summary>
        private DataRow AddProjectGridRow(DataTable table, DataRow project)
        {
            DataRow row = table.NewRow();
            row["ProyID"] = project["pk_ActionPlanItemID"];
            row["Type"] = project["ActionPlanItemType"];
            row["Code"] = project["ActionPlanItemCode"];
            row["Name"] = project["ActionPlanItemName"];
            row["Responsible"] = project["Responsible"];
            row["State"] = project["State"];
            row["Center"] = project["CenterName"] == DBNull.Value ? "" : project["CenterName"].ToString();
            row["StartDate"] = project["StartDate"];
            row["EndDate"] = project["EndDate"];
            table.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// List of projects with their real dates, progress, purpose and cancellation.
        /// </summary>
        private DataTable CreateDataTableToTable(DataTable projects)
        {
            DataTable table = CreateProjectGridTable();
            table.Columns.Add("StartRealDate", typeof(DateTime));
            table.Columns.Add("EndRealDate", typeof(DateTime));
            table.Columns.Add("Progress", typeof(int));
            table.Columns.Add("Purpose", typeof(string));
            table.Columns.Add("CancelDate", typeof(string));
            table.Columns.Add("CancelBy", typeof(string));
            if (projects != null)
            {
                foreach (DataRow project in projects.Rows)
                {
                    DataRow row = AddProjectGridRow(table, project);
                    row["StartRealDate"] = project["ActualStart"];
                    row["EndRealDate"] = project["ActualEnd"];
                    row["Progress"] = project["Progress"];
                    row["Purpose"] = project["Purpose"];
                }
            }
            return table;
        }

        /// <summary>
        /// List of proposed projects.
        /// </summary>
        private DataTable CreateDataTableToTableProposal(DataTable projects)
        {
            DataTable table = CreateProjectGridTable();
            table.Columns.Add("StartRealDate", typeof(DateTime));
            table.Columns.Add("EndRealDate", typeof(DateTime));
            table.Columns.Add("Progress", typeof(int));
            if (projects != null)
            {
                foreach (DataRow project in projects.Rows)
                {
                    DataRow row = AddProjectGridRow(table, project);
                    row["StartRealDate"] = project["ActualStart"];
                    row["EndRealDate"] = project["ActualEnd"];
                    row["Progress"] = project["Progress"];
                }
            }
            return table;
        }

        /// <summary>
        /// List of projects in planning revision, with the office and director approvals.
        /// </summary>
        private DataTable CreateDataTablePlaningRevision(DataTable projects)
        {
            DataTable table = CreateProjectGridTable();
            table.Columns.Add("OfficeAproval", typeof(string));
            table.Columns.Add("AprovalByO", typeof(string));
            table.Columns.Add("AprovalDateO", typeof(string));
            table.Columns.Add("DirectorAproval", typeof(string));
            table.Columns.Add("AprovalByD", typeof(string));
            table.Columns.Add("AprovalDateD", typeof(string));
            if (projects != null)
            {
                foreach (DataRow project in projects.Rows)
                    AddProjectGridRow(table, project);
            }
            return table;
        }

        /// <summary>
        /// List of projects in closing. Every row takes the given state, which decides whether
        /// the closing approval is shown.
        /// </summary>
        private DataTable CreateDataTableToTableClosing(DataTable projects, char state)
        {
            DataTable table = CreateProjectGridTable();
            table.Columns.Add("StartRealDate", typeof(DateTime));
            table.Columns.Add("EndRealDate", typeof(DateTime));
            table.Columns.Add("ClosingRevision", typeof(string));
            table.Columns.Add("ClosingBy", typeof(string));
            table.Columns.Add("ClosingDate", typeof(string));
            if (projects != null)
            {
                foreach (DataRow project in projects.Rows)
                {
                    DataRow row = AddProjectGridRow(table, project);
                    row["State"] = state.ToString();
                    row["StartRealDate"] = project["ActualStart"];
                    row["EndRealDate"] = project["ActualEnd"];
                }
            }
            return table;
        }

        /// <summary>
        /// List of projects in execution with the planned and invested hours and the budget
        /// figures. "--" in Percentage marks a row with no planned hours.
        /// </summary>
        private DataTable CreateDataTableToTableExecution(DataTable projects)
        {
            DataTable table = CreateProjectGridTable();
            table.Columns.Add("Progress", typeof(int));
            table.Columns.Add("Dedication", typeof(string));
            table.Columns.Add("Budget", typeof(string));
            table.Columns.Add("HoursPlanned", typeof(double));
            table.Columns.Add("HoursInvested", typeof(double));
            table.Columns.Add("Diff", typeof(double));
            table.Columns.Add("Percentage", typeof(string));
            table.Columns.Add("IncomeReal", typeof(double));
            table.Columns.Add("ExpenseReal", typeof(double));
            table.Columns.Add("IncomePlanned", typeof(double));
            table.Columns.Add("ExpensePlanned", typeof(double));
            if (projects != null)
            {
                foreach (DataRow project in projects.Rows)
                {
                    DataRow row = AddProjectGridRow(table, project);
                    row["Progress"] = project["Progress"];
                    row["Dedication"] = "";
                    row["Budget"] = "";
                    row["HoursPlanned"] = project["TotalHoursPlanned"];
                    row["HoursInvested"] = project["TotalHoursInvested"];
                    row["Diff"] = project["Diff"];
                    row["Percentage"] = project["Percentage"] == DBNull.Value ? "--" : project["Percentage"].ToString();
                    row["IncomeReal"] = project["IncomeReal"];
                    row["ExpenseReal"] = project["ExpenseReal"];
                    row["IncomePlanned"] = project["IncomePlanned"];
                    row["ExpensePlanned"] = project["ExpensePlanned"];
                }
            }
            return table;
        }
        #endregion
    }
}
