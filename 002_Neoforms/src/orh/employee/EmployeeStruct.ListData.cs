/*
 * Turns employee data into DataTables for the explorer grid and refreshes the grid or the HTML
 * report when the tree selection changes. RefreshList reads the selected tree node. For the root
 * or a letter node, it queries the employees, or employee-job rows when the view is
 * EmployeeAndJob, inside an NHSession. It then builds a table with CreateDataTable or
 * CreateEmployeesAndJobsDataTable, records hidden columns with SaveHiddenColumns, binds the result
 * to the grid and calls FormatList. For an employee node it shows a report instead. State shared
 * across calls includes _employeeTable, _selectedView, _selectedStatus, _userClickedOnList,
 * _changingNodes and the two hidden-column lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using ZalnoTra;
using NeoUtils;
using UltraToolTipInfo = Infragistics.Win.UltraWinToolTip.UltraToolTipInfo;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeStruct : Form
    {
        #region EmployeeDATATABLE - CreateDatatable - for CURRENT SELECTION page
        /// <summary>
        /// Adds the data from an employee object to a datatable.
        /// </summary>
        private void AddDataToTable(Orh_Emp_Employee emp, DataTable myTable)
        {
            // The row takes its schema from myTable, so the table must already have every column
            // written below, as the one from CreateDataTable does. Any unknown column name throws.
            // Several column names differ from the property behind them: IntCat comes from Type,
            // Level from WorkLevel and ProfCat from SalaryGroup.
            DataRow workRow = myTable.NewRow();
            workRow["EmployeeID"] = emp.ID;
            // The full name is built as surname, comma, space, first name, so Surname "X" and Name
            // "Y" give "X, Y".
            workRow["FullName"] = emp.Surname + ", " + emp.Name;
            workRow["Code"] = emp.Code;
            // A missing related entity becomes an empty string rather than DBNull, so the cell
            // shows blank text.
            workRow["WorkCenter"] = (emp.WorkCenter == null) ? "" : emp.WorkCenter.Name;
            workRow["WorkSubdivision"] = (emp.WorkSubdivision == null) ? "" : emp.WorkSubdivision.Name;
            workRow["HealthID"] = emp.HealthID;
            workRow["CardID"] = emp.CardID;
            // The nullable date is written as a culture-dependent short date string into a
            // DateTime column, so only the date part is kept.
            if (emp.BirthDate != null)
                workRow["BirthDate"] = emp.BirthDate.Value.ToShortDateString();
            else
                workRow["BirthDate"] = DBNull.Value; 

            // Only 'M' and 'F' get a localized label; a null or any other character leaves Gender
            // as DBNull, the default of a new row.
            if (emp.Gender != null)
            {
                switch (emp.Gender)
                {
                    case 'M':
                        {
                            workRow["Gender"] = EmployeeStruct_neoDG_neoUltraGrid1_lblMale;
                            break;
                        }
                    case 'F':
                        {
                            workRow["Gender"] = EmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
                            break;
                        }
                }
            }
            // A null flag becomes false, so the Boolean column never receives DBNull from this
            // overload.
            if (emp.IsHandicapped != null)
            {
                workRow["IsHandicapped"] = emp.IsHandicapped.Value;
            }
            else
            {
                workRow["IsHandicapped"] = false;
            }

            // With no percentage the Double column is simply left as DBNull.
            if (emp.HandicapPercentage != null)
            {
                workRow["HandicappedPercentage"] = emp.HandicapPercentage.Value;
            }

            workRow["CivilStatus"] = emp.CivilStatus;
            // Each reference that can be missing follows the same rule: its Name if present,
            // otherwise an empty string.
            workRow["Nac1"] = (emp.Nacionality1 != null) ? emp.Nacionality1.Name : "";
            workRow["Nac2"] = (emp.Nacionality2 != null) ? emp.Nacionality2.Name : "";
            workRow["Address"] = emp.Address;
            workRow["City"] = emp.City;
            workRow["Region"] = emp.Region;
            workRow["PostalCode"] = emp.PostalCode;
            workRow["PersonalEmail"] = emp.PersonalEmail;
            workRow["PersonalPhone"] = emp.PersonalPhoneNumber;
            workRow["PersonalMobile"] = emp.PersonalMobilePhoneNumber;
            workRow["IntCat"] = (emp.Type != null) ? emp.Type.Name : "";
            workRow["CostCenter"] = (emp.CostCenter != null) ? emp.CostCenter.Name : "";
            workRow["Level"] = (emp.WorkLevel != null) ? emp.WorkLevel.Name : "";
            workRow["ContractType"] = (emp.ContractType != null) ? emp.ContractType.Name : "";
            workRow["Group"] = (emp.Group != null) ? emp.Group.Name : "";
            workRow["ProfCat"] = (emp.SalaryGroup != null) ? emp.SalaryGroup.Name : "";
            workRow["ProfGroup"] = (emp.ProfessionalGroup != null) ? emp.ProfessionalGroup.Name : "";
            workRow["ProfEmail"] = emp.Email;
            workRow["ProfPhone"] = emp.WorkPhoneNumber;
            workRow["ProfPhoneExtension"] = emp.Extension;
            workRow["ProfMobile"] = emp.WorkMobilePhoneNumber;
            workRow["ProfFax"] = emp.Fax;

            // The row only becomes part of the table here; before this call the values above exist
            // only on the detached row.
            myTable.Rows.Add(workRow);
        }

        /// <summary>
        /// Builds the employee-plus-job table with six visible columns and two ID columns, eight in
        /// all. Each row of the query result becomes one row here. The source table must have the
        /// columns EmpSurname, EmpName, pk_EmpID, pk_JobID, pk_EmpJobBeginDate, EmpJobEndDate,
        /// WorkCenterName, JobCode and JobName. The count of eight stays at or below ten, which is
        /// how SaveHiddenColumns tells this layout from the basic one.
        /// </summary>
        private DataTable CreateEmployeesAndJobsDataTable(DataTable data)
        {
            //Create a new DataTable. 
            DataTable dt = new DataTable();
            //Create a set of columns and add them to the DataTable

            DataColumn dtCol = new DataColumn();
            // Columns are added in the order they will have in the DataTable, and each caption
            // comes from a localized string member.
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "FullName";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "WorkCenter";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "JobCode";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            // JobBegin and JobEnd are DateTime columns even though the loop writes short-date
            // strings into them, so the DataTable converts those strings back and any time part is
            // lost.
            dtCol.DataType = Type.GetType("System.DateTime");
            dtCol.ColumnName = "JobBegin";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_9;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.DateTime");
            dtCol.ColumnName = "JobEnd";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_JOBENDDATE;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "JobName";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8;
            dt.Columns.Add(dtCol);

            // Hidden field with the employee's ID
            dtCol = new DataColumn();
            // The ID is stored in a string column, so a numeric key such as 42 is held as "42".
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "EmployeeID";
            dtCol.Caption = "EmployeeID";
            dt.Columns.Add(dtCol);

            // Hidden field with the job's ID
            dtCol = new DataColumn();
            // JobID is stored the same way as EmployeeID, giving each row both keys of the
            // employee-job pair.
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "JobID";
            dtCol.Caption = "JobID";
            dt.Columns.Add(dtCol);

            //Copy data from query-result-datatable into employee and job-datatable for later formatting
            foreach (DataRow row in data.Rows)
            {
                // One output row is built for each query row, with no filtering or merging of rows
                // for the same employee.
                DataRow workRow = dt.NewRow();                

                // Concatenation calls ToString on each value, and DBNull gives an empty string, so
                // a missing surname yields ", Y" rather than an exception.
                workRow["FullName"] = row["EmpSurname"] + ", " + row["EmpName"];
                workRow["EmployeeID"] = row["pk_EmpID"];
                workRow["JobID"] = row["pk_JobID"];

                // A DataRow returns DBNull rather than null for empty values, so the TryParse does
                // the real check: DBNull turns into "", fails to parse, and the cell is set to
                // DBNull.
                var beginDateTemp = new DateTime(1900,1,1);
                if (row["pk_EmpJobBeginDate"] != null && DateTime.TryParse(row["pk_EmpJobBeginDate"].ToString(), out beginDateTemp))
                    workRow["JobBegin"] = beginDateTemp.ToShortDateString();
                else
                    workRow["JobBegin"] = DBNull.Value;

                // The same variable is reused for the end date; TryParse overwrites it on every
                // call, so a begin date cannot carry over into JobEnd.
                if (row["EmpJobEndDate"] != null && DateTime.TryParse(row["EmpJobEndDate"].ToString(), out beginDateTemp))
                    workRow["JobEnd"] = beginDateTemp.ToShortDateString();
                else
                    workRow["JobEnd"] = DBNull.Value; 

                // These values are copied as they are, and DBNull stays DBNull.
                workRow["WorkCenter"] = row["WorkCenterName"];
                workRow["JobCode"] = row["JobCode"];
                workRow["JobName"] = row["JobName"];

                dt.Rows.Add(workRow);
            }


            // RefreshList stores the returned table in _employeeTable before binding it to the
            // grid.
            return dt;
        }

        /// <summary>
        /// Creates the datatable for the list of employees.
        /// </summary>
        private DataTable CreateDataTable(DataTable data)
        {
            //Create a new DataTable. 
            DataTable dt = new DataTable(); 
            //Create a set of columns and add them to the DataTable

            DataColumn dtCol = new DataColumn();
            // Builds the basic employee table with 33 columns, the last being EmployeeID. That
            // count is well above ten, so SaveHiddenColumns files this layout under BasicData.
            // Rows are filled by the DataRow overload of AddDataToTable.
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "FullName";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Code";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfEmail";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "WorkCenter";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "WorkSubdivision";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnWorkSubdivision;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "HealthID";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHealthID;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "CardID";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            // Both AddDataToTable overloads write a short-date string or DBNull into this DateTime
            // column.
            dtCol.DataType = Type.GetType("System.DateTime");
            dtCol.ColumnName = "BirthDate";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Gender";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "CivilStatus";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCivilStatus;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Nac1";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac1;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Nac2";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac2;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            // Both overloads write false when the source has no value, so this Boolean column
            // never receives DBNull from them.
            dtCol.DataType = Type.GetType("System.Boolean");
            dtCol.ColumnName = "IsHandicapped";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicapped;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            // HandicappedPercentage is a Double column, so any value written to it must convert to
            // a number; a missing value stays DBNull.
            dtCol.DataType = Type.GetType("System.Double");
            dtCol.ColumnName = "HandicappedPercentage";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicappedPerccentage;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Address";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnAddress;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "City";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCity;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Region";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnRegion;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "PostalCode";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPostalCode;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "PersonalEmail";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalEmail;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "PersonalPhone";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalPhone;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "PersonalMobile";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalMobile;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "IntCat";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Level";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnLevel;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ContractType";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnContractType;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "Group";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnGroup;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfCat";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfCat;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfGroup";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfGroup;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfPhone";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfPhoneExtension";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_Extension;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfMobile";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_5;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "ProfFax";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfFax;
            dt.Columns.Add(dtCol);

            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "CostCenter";
            dtCol.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
            // CostCenter is added last among the visible columns, after the professional contact
            // fields, even though AddDataToTable fills it much earlier.
            dt.Columns.Add(dtCol);

            // Hidden field with the employee's ID
            dtCol = new DataColumn();
            // The employee key is kept as a string column, in the same way as in the employee-job
            // table.
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "EmployeeID";
            dtCol.Caption = "EmployeeID";
            dt.Columns.Add(dtCol);

            // The call binds to the DataRow overload because empRow is a DataRow, and rows are
            // copied in query order.
            foreach (DataRow empRow in data.Rows)
            {
                AddDataToTable(empRow, dt); //Copy data from query-result-datatable into employee-datatable for later formatting.
            }

            return dt;
        }

        /// <summary>
        /// Adds the data from a DataRow to a datatable.
        /// </summary>
        private void AddDataToTable(DataRow empRow, DataTable myTable)
        {
            // Maps query column names onto grid column names. Related names arrive already
            // resolved by the query, so, unlike the object overload, there is no
            // null-to-empty-string step: DBNull passes straight through to the grid table.
            DataRow workRow = myTable.NewRow();
            workRow["EmployeeID"] = empRow["pk_EmpID"];
            workRow["FullName"] = empRow["EmpSurname"] + ", " + empRow["EmpName"];
            workRow["Code"] = empRow["EmpCode"];
            workRow["WorkCenter"] = empRow["WorkCenterName"];
            workRow["WorkSubdivision"] = empRow["WorkSubdivisionName"];
            workRow["HealthID"] = empRow["EmpHealthID"];
            workRow["CardID"] = empRow["EmpCardID"];

            // The same parse pattern is used here: DBNull becomes "", which fails to parse and
            // stores DBNull, while a parseable value is reduced to its short date string.
            var tempDate = new DateTime(1900, 1, 1);
            if (empRow["EmpBirthDate"] != null && DateTime.TryParse(empRow["EmpBirthDate"].ToString(), out tempDate))
                workRow["BirthDate"] = tempDate.ToShortDateString();
            else
                workRow["BirthDate"] = DBNull.Value;; 

            // The match is exact and case-sensitive. "m", an empty value or DBNull (which gives
            // "") hit neither case and leave Gender as DBNull.
            switch (empRow["EmpGender"].ToString())
            {
                case "M":
                    {
                        workRow["Gender"] = EmployeeStruct_neoDG_neoUltraGrid1_lblMale;
                        break;
                    }
                case "F":
                    {
                        workRow["Gender"] = EmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
                        break;
                    }
            }

            // An empty or DBNull value becomes false. Anything else is handed to the Boolean
            // column as it is, so it must be convertible to Boolean.
            if (!string.IsNullOrEmpty(empRow["EmpIsHandicapped"].ToString()))
            {
                workRow["IsHandicapped"] = empRow["EmpIsHandicapped"];
            }
            else
            {
                workRow["IsHandicapped"] = false;
            }

            // A missing value arrives as DBNull, which passes this test and is stored as DBNull,
            // so the Double column stays empty either way.
            if (empRow["EmpHandicapPercentage"] != null)
            {
                workRow["HandicappedPercentage"] = empRow["EmpHandicapPercentage"];
            }

            // The remaining fields are copied unchanged from the query columns, with no null
            // handling.
            workRow["CivilStatus"] = empRow["EmpCivilStatus"];
            workRow["Nac1"] = empRow["Nationality1Name"];
            workRow["Nac2"] = empRow["Nationality2Name"];
            workRow["Address"] = empRow["EmpAddress"];
            workRow["City"] = empRow["EmpCity"];
            workRow["Region"] = empRow["EmpRegion"];
            workRow["PostalCode"] = empRow["EmpPostalCode"];
            workRow["PersonalEmail"] = empRow["EmpPersonalEmail"];
            workRow["PersonalPhone"] = empRow["EmpPersonalPhoneNumber"];
            workRow["PersonalMobile"] = empRow["EmpPersonalMobilePhoneNumber"];
            workRow["IntCat"] = empRow["EmpTypeName"];
            workRow["CostCenter"] = empRow["CostCenterName"];
            workRow["Level"] = empRow["WorkLevelName"];
            workRow["ContractType"] = empRow["ContractTypeName"];
            workRow["Group"] = empRow["EmpGroupName"];
            workRow["ProfCat"] = empRow["SalaryGroupName"];
            workRow["ProfGroup"] = empRow["ProfessionalGroupName"];
            workRow["ProfEmail"] = empRow["EmpEmail"];
            workRow["ProfPhone"] = empRow["EmpWorkPhoneNumber"];
            workRow["ProfPhoneExtension"] = empRow["EmpExtension"];
            workRow["ProfMobile"] = empRow["EmpWorkMobilePhoneNumber"];
            workRow["ProfFax"] = empRow["EmpFax"];

            myTable.Rows.Add(workRow);
        }
        #endregion


        /// <summary>
        /// Locates the employee in the tree and expands if necessary, when searching from a big list of employees.
        /// </summary>
        /// <param name="initial">First letter of employee´s family name.</param>
        /// <param name="id">ID number of employee in the database.</param>
        private void LocateEmployeeInTree(string initial, int id)
        {
            //Checks the initial letter of the employee in the DataGrid, so the tree can navigate into that branch (we take spanish accents into account too.).
            #region Translate special characters
            if (initial.Equals("Á") || initial.Equals("À") || initial.Equals("Ä") || initial.Equals("Â"))
            {
                // Only the four accented capitals of each vowel are folded, so "Á" becomes "A".
                // Lowercase accented letters and every other character pass through unchanged. The
                // comparison below upper-cases only the node text, so initial must already be
                // upper-case to find its branch.
                initial = "A";
            }
            else if (initial.Equals("É") || initial.Equals("È") || initial.Equals("Ë") || initial.Equals("Ê"))
            {
                initial = "E";
            }
            else if (initial.Equals("Í") || initial.Equals("Ì") || initial.Equals("Ï") || initial.Equals("Î"))
            {
                initial = "I";
            }
            else if (initial.Equals("Ó") || initial.Equals("Ò") || initial.Equals("Ö") || initial.Equals("Ô"))
            {
                initial = "O";
            }
            else if (initial.Equals("Ú") || initial.Equals("Ù") || initial.Equals("Ü") || initial.Equals("Û"))
            {
                initial = "U";
            }
            #endregion

            // This flag is raised while the code itself expands and selects tree nodes, and it is
            // lowered again after the loop.
            _changingNodes = true;

            // Only the children of the first root node, the letter nodes, are searched. A node
            // with text "a" matches initial "A". The outer loop has no break, so every letter node
            // is compared.
            foreach (UltraTreeNode node in employeeExplorer.explorerTree.RootNodes[0].Nodes)
            {
                if (node.Text.ToUpper().Equals(initial))
                {
                    // The branch is expanded before its children are read. DoEvents then processes
                    // every pending message, including any other queued user input.
                    node.Expanded = true;

                    //Need this to update the tree and be able to get the Tags from its child-nodes.
                    Application.DoEvents();

                    //Searches in the node for the right employee to select
                    foreach (UltraTreeNode childNode in node.Nodes)
                    {
                        //Need to remove the first character because of id number and format of tag "E" + idNumber.
                        if (childNode.Tag.ToString().Substring(1).Equals(id.ToString()))
                        {
                            // For example, tag "E42" matches id 42. Every child here must have a
                            // non-null Tag of at least one character, or the Substring call
                            // throws.
                            childNode.Selected = true;
                            // Once a single employee is selected, item actions make sense, and the
                            // inner break stops at the first matching child.
                            explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                            break;
                        }
                    }
                }
            }

            _changingNodes = false;
        }

        /// <summary>
        /// Checks what tree node has been selected and builds an employee-datatable depending in what has been selected.
        /// </summary>
        private void RefreshList()
        {
            // All three tools start enabled, and the branches below switch off the ones that do
            // not apply to the current selection.
            explorerToolbar.Tools["cmbViews"].SharedProps.Enabled = true; //Enables the view-combo depending on what node has been selected.
            explorerToolbar.Tools["lblViews"].SharedProps.Enabled = true; //Enables the view-label depending on what node has been selected.
            explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true; //Enables the action-button depending on what node has been selected.

            // This return comes before IncWaitCursor, so this path does not change the wait
            // cursor.
            if (employeeExplorer.explorerTree.SelectedNodes.Count == 0) return; //If there aren´t any nodes selected -> just return.

            // With several nodes selected, only the view controls are disabled; no table is
            // rebuilt, and the grid keeps its current data.
            if (employeeExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                //The combo shows blocks of employees.
                explorerToolbar.Tools["cmbViews"].SharedProps.Enabled = false;

                //The label showing "employees" is also disabled for the current-selection.
                explorerToolbar.Tools["lblViews"].SharedProps.Enabled = false;
            }
            else //If there is only one node selected -> the user can select between "List", "NoStats" & "All".
            {
                // With exactly one node, the node's Tag decides the branch: the root tag, a letter
                // tag, or otherwise an employee tag of the form "E" followed by the ID.
                UltraTreeNode selectedNode = employeeExplorer.explorerTree.SelectedNodes[0];

                //Set the current cursor to show "Loading".
                Program.IncWaitCursor();

                if (selectedNode != null) //If a node has been selected
                {
                    //Check nodes and respond appropriately --> build the datatable.
                    if (selectedNode.Tag.Equals(TAG_ROOT))
                    {
                        // The root shows a list rather than a single employee, so item actions are
                        // switched off.
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;

                        employeeExplorer.SelectListTab();

                        if (_selectedView == (int)ComboView.EmployeeAndJob)
                        {
                            // The query and the table build run inside a new NHSession, which is
                            // disposed once _employeeTable is set.
                            using (new NHSession())
                            {
                                // The root node passes an empty letter to the query, while the
                                // letter branch passes the node text.
                                DataTable allActiveEmployeesAndJobsInfo = new R_Employee_JobDao().ListBySurnameLetter(false, "", _selectedStatus);
                                _employeeTable = CreateEmployeesAndJobsDataTable(allActiveEmployeesAndJobsInfo);
                            }
                        }
                        else
                        {
                            using (new NHSession())
                            {
                                DataTable allActiveEmployees = new Orh_Emp_EmployeeDao().ListBySurnameLetter("", _selectedStatus);
                                _employeeTable = CreateDataTable(allActiveEmployees);
                            }
                        }

                        // This runs before the new table is bound, so it captures the hidden
                        // columns of the layout that is still shown and not those of the incoming
                        // table.
                        SaveHiddenColumns();

                        employeeExplorer.explorerGrid.DataSource = _employeeTable;

                        //Search dialog is=ON -> to be able to find the employee in another branch.
                        if (!employeeExplorer.explorerGrid.Column("FullName").Band.SortedColumns.Exists("FullName"))
                        {
                            employeeExplorer.explorerGrid.Column("FullName").Band.SortedColumns.Add("FullName", false);
                        }

                        FormatList();
                    }
                    else if (selectedNode.Tag.Equals(TAG_LETTER))
                    {
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;

                        employeeExplorer.SelectListTab();

                        if (_selectedView == (int)ComboView.EmployeeAndJob)
                        {
                            using (new NHSession())
                            {
                                // The letter shown on the node, for example "B", is passed as the
                                // surname letter together with the current status filter.
                                DataTable allActiveEmployee = new R_Employee_JobDao().ListBySurnameLetter(false, selectedNode.Text,
                                                                                   _selectedStatus);
                                _employeeTable = CreateEmployeesAndJobsDataTable(allActiveEmployee);
                            }
                        }
                        else
                        {
                            using (new NHSession())
                            {
                                DataTable allActiveEmployeesForOneLetter = new Orh_Emp_EmployeeDao().ListBySurnameLetter(selectedNode.Text,
                                                                                   _selectedStatus);
                                _employeeTable = CreateDataTable(allActiveEmployeesForOneLetter);
                            }
                        }

                        // This branch follows the same order as the root branch: save the hidden
                        // columns, bind, then format, but without forcing a sort.
                        SaveHiddenColumns();

                        employeeExplorer.explorerGrid.DataSource = _employeeTable;

                        FormatList();
                    }
                    else
                    {
                        // When the list click flag is set, the report is not rebuilt, and only the
                        // view controls are disabled.
                        if (!_userClickedOnList)
                        {
                            employeeExplorer.SelectReportTab();

                            // The tag "E42" yields 42. A tag that does not follow this form makes
                            // Convert.ToInt32 throw.
                            int empID = Convert.ToInt32(selectedNode.Tag.ToString().Substring(1));
                            BuildHTMLReport(empID);
                        }

                        //Disable view-cmbBox for a single node, only report view is available.
                        explorerToolbar.Tools["cmbViews"].SharedProps.Enabled = false;
                        // A single employee node has only the report view, so the view selector is
                        // disabled.
                        explorerToolbar.Tools["lblViews"].SharedProps.Enabled = false;
                    }

                    //Counts and updates the number of employees showing in the "root node" of the treeview.
                    var rootNodeText = employeeExplorer.explorerTree.RootNodes[0].Text;
                    // The text is cut at its first '(' and a fresh count is appended. For example,
                    // "Employees (120)" becomes "Employees " + "(" + n + ")", where n is the count
                    // from getNumEmployeesByStatus for the current status.
                    employeeExplorer.explorerTree.RootNodes[0].Text =
                        rootNodeText.Split('(')[0] + "(" +
                        getNumEmployeesByStatus(_selectedStatus) + ")";
                }
                else
                {
                    //If no nodes were selected, build an empty datatable.
                    var empList = new List<Orh_Emp_Employee>();
                    // An empty employee list goes through the CreateDataTable overload that takes
                    // Orh_Emp_Employee objects, which gives the grid an empty table to bind.
                    _employeeTable = CreateDataTable(empList);
                    employeeExplorer.explorerGrid.DataSource = _employeeTable;

                    FormatList();
                }
            }

            //Set cursor to default cursor.
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Goes through all the columns in the grid and saves the user hidden preferences.
        /// </summary>
        private void SaveHiddenColumns()
        {
            // The hidden-column list to update is chosen from the current column count. The basic
            // table has 33 columns and maps to BasicData, while the employee-job table has 8 and
            // maps to EmployeeAndJob.
            int pageIndex;

            //Check total number of columns to be able to distinguish between key's (basic data and employee + job)
            if (employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns.Count > 10)
            {
                pageIndex = (int)ComboView.BasicData;
            }
            else
            {
                pageIndex = (int) ComboView.EmployeeAndJob;
            }

            // Each column is checked in turn, so after the loop the chosen list holds exactly the
            // hidden keys of the current layout, each one once.
            foreach (UltraGridColumn item in employeeExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns)
            {
                // The Contains check keeps a key from being added twice when the same layout is
                // saved repeatedly.
                if (item.Hidden)
                {
                    if (pageIndex == (int)ComboView.BasicData)
                    {
                        if (!_grid_GENERALDATA_Hidden_Columns.Contains(item.Key))
                        {
                            _grid_GENERALDATA_Hidden_Columns.Add(item.Key);
                        }
                    }
                    else if (pageIndex == (int)ComboView.EmployeeAndJob)
                    {
                        if (!_grid_JOBDATA_Hidden_Columns.Contains(item.Key))
                        {
                            _grid_JOBDATA_Hidden_Columns.Add(item.Key);
                        }
                    }
                }
                else
                {
                    // Visible columns are removed from the list, so showing a column again is
                    // remembered as well.
                    if (pageIndex == (int)ComboView.BasicData)
                    {
                        if (_grid_GENERALDATA_Hidden_Columns.Contains(item.Key))
                        {
                            _grid_GENERALDATA_Hidden_Columns.Remove(item.Key);
                        }
                    }
                    else if (pageIndex == (int)ComboView.EmployeeAndJob)
                    {
                        if (_grid_JOBDATA_Hidden_Columns.Contains(item.Key))
                        {
                            _grid_JOBDATA_Hidden_Columns.Remove(item.Key);
                        }
                    }
                }
            }

            // The updated list for the chosen page is then persisted through SaveHiddenColumnsDB.
            SaveHiddenColumnsDB(pageIndex);
        }

        /// <summary>
        /// Builds the html-document when a node has been selected.
        /// </summary>
        private void BuildHTMLReport(int empID)
        {
            //WebBrowser uses a contigous html-document, uses the document property to assingn the string-text.
            employeeExplorer.webBrowser.DocumentText = BuildAndReturnHTMLReport(empID);
        }
    }
}
