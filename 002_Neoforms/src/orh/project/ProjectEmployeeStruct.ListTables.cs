/*
 * Turns lists of employee domain objects into a DataTable whose columns carry captions for
 * presentation. Each CreateDataTable overload builds the same column schema and then passes every
 * employee to an AddDataToTable overload, which fills one row. The overload that also takes a user
 * list first pairs each employee with its account through FindUser, so that the UserID and
 * UserName cells can be filled. Work center, internal category and cost center names are resolved
 * by filtering the form's shared _admItemTable on pk_AdmID, so that table must be loaded before
 * either CreateDataTable runs. The column-name strings are the contract between the schema
 * builders and the row fillers, and they must match exactly on both sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using integradbaccess.Domain;
using integradbaccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeStruct : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the employee table without account data. The schema still includes UserID and
        /// UserName, but the two-argument AddDataToTable never writes them, so those cells stay
        /// DBNull in every row. An empty list returns a table with all columns and no rows, and a
        /// null list throws when the foreach starts. Keep the column set identical to the other
        /// overload, because both row fillers write cells by name, and the DataRow indexer throws
        /// ArgumentException for a name that is not in the schema.
        /// </summary>
        private DataTable CreateDataTable(List<Orh_Emp_Employee> employeeList)
        {
            // Both overloads log the same text, so a debug log does not tell which one ran.
            Log.Write("ProjectEmployeeStruct.CreateDataTable", Log.DEBUG);
            DataTable myTable = new DataTable();
            DataColumn modelColumn;

            // Columns are added in display order, and that order fixes each column's ordinal in
            // the table. Type.GetType with these core type names yields the same types as
            // typeof(string) and the like.
            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "FullName";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Code";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "UserID";
            // UserID and UserName get literal captions, while most other captioned columns take
            // their caption text from the form's members.
            modelColumn.Caption = "UserID";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "UserName";
            modelColumn.Caption = "Usuario";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfEmail";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "WorkCenter";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            // Columns that set no Caption show their ColumnName, because DataColumn.Caption
            // defaults to the column name.
            modelColumn.ColumnName = "WorkSubdivision";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "HealthID";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CardID";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            // BirthDate is the only DateTime column. The row fillers assign it short-date text,
            // which the column converts back to a DateTime with no time-of-day part.
            modelColumn.DataType = System.Type.GetType("System.DateTime");
            modelColumn.ColumnName = "BirthDate";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Gender";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CivilStatus";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Nac1";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Nac2";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            // IsHandicapped is Boolean and HandicappedPercentage is Double. The fillers write
            // false for a null flag but leave a null percentage as DBNull.
            modelColumn.DataType = System.Type.GetType("System.Boolean");
            modelColumn.ColumnName = "IsHandicapped";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.Double");
            modelColumn.ColumnName = "HandicappedPercentage";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Address";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "City";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Region";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PostalCode";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalEmail";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalPhone";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalMobile";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "IntCat";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Level";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ContractType";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Group";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfCat";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfGroup";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfPhone";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfPhoneExtension";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfMobile";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfFax";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CostCenter";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            // EmployeeID is a String column, so the numeric or other ID the fillers assign is
            // stored in its string form.
            modelColumn.ColumnName = "EmployeeID";
            modelColumn.Caption = "EmployeeID";
            myTable.Columns.Add(modelColumn);
            // Each employee becomes one row, in list order. No primary key is set on the table, so
            // a duplicate employee in the list simply yields a duplicate row.
            foreach (Orh_Emp_Employee emp in employeeList)
            {
                AddDataToTable(emp, myTable);
            }
            return myTable;
        }

        /// <summary>
        /// Builds the same schema as the single-list overload and also fills UserID and UserName
        /// from the matching account in userList. Each employee costs one linear FindUser scan, so
        /// the work grows with the number of employees times the number of users. An employee
        /// without an account still gets a row, with empty user cells.
        /// </summary>
        private DataTable CreateDataTable(List<Orh_Emp_Employee> employeeList, List<Gen_User> userList)
        {
            Log.Write("ProjectEmployeeStruct.CreateDataTable", Log.DEBUG);
            DataTable myTable = new DataTable();
            DataColumn modelColumn;

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "FullName";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Code";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
            myTable.Columns.Add(modelColumn);

			// The user columns sit right after Code here, just as in the other overload, so both
			// tables keep the same column ordinals.
			modelColumn = new DataColumn();
			modelColumn.DataType = System.Type.GetType("System.String");
			modelColumn.ColumnName = "UserID";
			modelColumn.Caption = "UserID";
			myTable.Columns.Add(modelColumn);

			modelColumn = new DataColumn();
			modelColumn.DataType = System.Type.GetType("System.String");
			modelColumn.ColumnName = "UserName";
			modelColumn.Caption = "Usuario";
			myTable.Columns.Add(modelColumn);
			
            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfEmail";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "WorkCenter";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "WorkSubdivision";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "HealthID";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CardID";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
            myTable.Columns.Add(modelColumn);

            // The DateTime type here must match the other overload, so that both tables accept the
            // short-date text the fillers write.
            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.DateTime");
            modelColumn.ColumnName = "BirthDate";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Gender";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CivilStatus";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Nac1";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Nac2";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.Boolean");
            modelColumn.ColumnName = "IsHandicapped";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.Double");
            modelColumn.ColumnName = "HandicappedPercentage";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Address";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "City";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Region";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PostalCode";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalEmail";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalPhone";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "PersonalMobile";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "IntCat";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Level";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ContractType";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "Group";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfCat";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfGroup";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfPhone";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfPhoneExtension";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfMobile";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "ProfFax";
            myTable.Columns.Add(modelColumn);

            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "CostCenter";
            modelColumn.Caption = ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
            myTable.Columns.Add(modelColumn);

            // EmployeeID is added last in both overloads, so it has the highest ordinal in either
            // table.
            modelColumn = new DataColumn();
            modelColumn.DataType = System.Type.GetType("System.String");
            modelColumn.ColumnName = "EmployeeID";
            modelColumn.Caption = "EmployeeID";
            myTable.Columns.Add(modelColumn);
            // The variable is declared outside the loop but reassigned on every pass. FindUser
            // returns null when nothing matches, so one employee's account never carries over to
            // the next row.
            Gen_User user = null;
            foreach (Orh_Emp_Employee emp in employeeList)
            {

            // The lookup runs once per employee against the whole user list.
            user=FindUser(emp, userList);
                AddDataToTable(emp,user, myTable);
            }
            return myTable;
        }

        /// <summary>
        /// Returns the first user in userList whose linked Employee has the same ID as emp, or null
        /// when nothing matches or the list is empty. Every user in the list must have Employee
        /// set, because it is dereferenced without a check. When several users point at the same
        /// employee, only the earliest one in list order is used.
        /// </summary>
        private Gen_User FindUser(Orh_Emp_Employee emp, List<Gen_User> userList)
        {
            foreach (Gen_User user in userList)
            {
                if (user.Employee.ID == emp.ID)
                return user;
            }
            return null;
        }

        /// <summary>
        /// Fills one new row of myTable from emp and, when user is non-null, from its account.
        /// myTable must have the schema built by CreateDataTable, and _admItemTable must already be
        /// loaded. Apart from the final user block, this method repeats the single-argument form
        /// step for step, so any change to how a cell is derived has to be made in both.
        /// </summary>
        private void AddDataToTable(Orh_Emp_Employee emp, Gen_User user, DataTable myTable)
        {
            Log.Write("ProjectEmployeeStruct.AddDataToTable", Log.DEBUG);
            // NewRow returns a detached row with the table's columns. It joins the table only when
            // Rows.Add runs at the end, so an exception partway through leaves the table
            // unchanged.
            DataRow row = myTable.NewRow();
            row["EmployeeID"] = emp.ID;
            // FullName is the surname, a comma and a space, then the given name: surname S and
            // name N give "S, N". A null part concatenates as empty, so a null surname gives ",
            // N".
            row["FullName"] = emp.Surname + ", " + emp.Name;
            row["Code"] = emp.Code;
            string filter;
            DataRow[] adminItems = null;
            // The work center name comes from _admItemTable rather than from the employee object.
            // For WorkCenter.ID 12 the filter is pk_AdmID = 12, and the AdmName of the first
            // matching row is written. No match, a null result or a null WorkCenter all give an
            // empty string.
            if (emp.WorkCenter != null)
            {
                filter = "pk_AdmID = " + emp.WorkCenter.ID;
                // Only the first row Select returns is used, so if pk_AdmID values repeat, the
                // extra rows are ignored.
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["WorkCenter"] = adminItems[0]["AdmName"];
                    else
                        row["WorkCenter"] = "";
                }
                else
                    row["WorkCenter"] = "";

            }
            else
                row["WorkCenter"] = "";
            adminItems = null;
            // Subdivision, both nationalities, level, contract type, group and both professional
            // groupings take the related object's Name, or an empty string when that relation is
            // null.
            row["WorkSubdivision"] = emp.WorkSubdivision == null ? "" : emp.WorkSubdivision.Name;
            row["HealthID"] = emp.HealthID;
            row["CardID"] = emp.CardID;
            // The date is turned into short-date text and then converted back to a DateTime by the
            // column, which drops any time-of-day. A null birth date is stored as DBNull.
            if (emp.BirthDate != null)
            {
                row["BirthDate"] = ((DateTime)emp.BirthDate).ToShortDateString();
            }
            else
            {
                row["BirthDate"] = DBNull.Value;
            }

            // Only 'F' and 'M' get a caption text. Any other gender value leaves the cell DBNull
            // rather than an empty string.
            switch (emp.Gender)
            {
                case 'F':
                    row["Gender"] = ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
                    break;
                case 'M':
                    row["Gender"] = ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblMale;
                    break;
                default:
                    break;
            }
            // A missing handicap flag is stored as false, but a missing percentage just below is
            // left unset as DBNull, so the two null cases end up in different states.
            if (emp.IsHandicapped != null)
                row["IsHandicapped"] = emp.IsHandicapped;
            else
                row["IsHandicapped"] = false;
            if (emp.HandicapPercentage != null)
                row["HandicappedPercentage"] = emp.HandicapPercentage;
            // Civil status, address and personal contact fields are copied as they are, with no
            // lookup or default.
            row["CivilStatus"] = emp.CivilStatus;
            row["Nac1"] = emp.Nacionality1 != null ? emp.Nacionality1.Name : "";
            row["Nac2"] = emp.Nacionality2 != null ? emp.Nacionality2.Name : "";
            row["Address"] = emp.Address;
            row["City"] = emp.City;
            row["Region"] = emp.Region;
            row["PostalCode"] = emp.PostalCode;
            row["PersonalEmail"] = emp.PersonalEmail;
            row["PersonalPhone"] = emp.PersonalPhoneNumber;
            row["PersonalMobile"] = emp.PersonalMobilePhoneNumber;
            adminItems = null;
            // The IntCat column is filled from emp.Type through the same pk_AdmID lookup, with the
            // same empty-string fallbacks as the work center.
            if (emp.Type != null)
            {
                filter = "pk_AdmID = " + emp.Type.ID;
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["IntCat"] = adminItems[0]["AdmName"];
                    else
                        row["IntCat"] = "";
                }
                else
                    row["IntCat"] = "";
            }
            else
                row["IntCat"] = "";
            adminItems = null;
            // The cost center name is resolved the same way: first matching AdmName, otherwise an
            // empty string.
            if (emp.CostCenter != null)
            {
                filter = "pk_AdmID = " + emp.CostCenter.ID;
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["CostCenter"] = adminItems[0]["AdmName"];
                    else
                        row["CostCenter"] = "";
                }
                else
                    row["CostCenter"] = "";
            }
            else
                row["CostCenter"] = "";
            // ProfCat is filled from SalaryGroup and Level from WorkLevel. The column names differ
            // from the employee properties, so a rename must follow these mappings.
            row["Level"] = emp.WorkLevel != null ? emp.WorkLevel.Name : "";
            row["ContractType"] = emp.ContractType != null ? emp.ContractType.Name : "";
            row["Group"] = emp.Group != null ? emp.Group.Name : "";
            row["ProfCat"] = emp.SalaryGroup != null ? emp.SalaryGroup.Name : "";
            row["ProfGroup"] = emp.ProfessionalGroup != null ? emp.ProfessionalGroup.Name : "";
            // The work contact columns use the Prof prefix and map to the employee's work email,
            // phone, extension, mobile and fax.
            row["ProfEmail"] = emp.Email;
            row["ProfPhone"] = emp.WorkPhoneNumber;
            row["ProfPhoneExtension"] = emp.Extension;
            row["ProfMobile"] = emp.WorkMobilePhoneNumber;
            row["ProfFax"] = emp.Fax;
			// Account cells are written only when FindUser found a match; otherwise UserID and
			// UserName stay DBNull. UserID is a String column, so user.ID is stored as text.
			if (user != null)
			{
			   row["UserID"] = user.ID;
			   row["UserName"] = user.Login;
			}

            // Only here does the row become part of the table and count in Rows.
            myTable.Rows.Add(row);
        }

        /// <summary>
        /// Uses the same per-row mapping as the overload that takes a user, but skips the account
        /// step, so UserID and UserName stay DBNull. The single-list CreateDataTable calls this
        /// form.
        /// </summary>
        private void AddDataToTable(Orh_Emp_Employee emp, DataTable myTable)
        {
            Log.Write("ProjectEmployeeStruct.AddDataToTable", Log.DEBUG);
            DataRow row = myTable.NewRow();
            row["EmployeeID"] = emp.ID;
            row["FullName"] = emp.Surname + ", " + emp.Name;
            row["Code"] = emp.Code;
            string filter;
            DataRow[] adminItems = null;
            // A null WorkCenter, a missing pk_AdmID match or a null Select result each leave an
            // empty string in WorkCenter.
            if (emp.WorkCenter != null)
            {
                filter = "pk_AdmID = " + emp.WorkCenter.ID;
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["WorkCenter"] = adminItems[0]["AdmName"];
                    else
                        row["WorkCenter"] = "";
                }
                else
                    row["WorkCenter"] = "";

            }
            else
                row["WorkCenter"] = "";
            adminItems = null;
            row["WorkSubdivision"] = emp.WorkSubdivision == null ? "" : emp.WorkSubdivision.Name;
            row["HealthID"] = emp.HealthID;
            row["CardID"] = emp.CardID;
            // Same date handling as the user-aware form: text in, DateTime stored, DBNull when
            // there is no birth date.
            if (emp.BirthDate != null)
            {
                row["BirthDate"] = ((DateTime)emp.BirthDate).ToShortDateString();
            }
            else
            {
                row["BirthDate"] = DBNull.Value;
            }

            // Any gender other than 'F' or 'M' leaves the Gender cell unset.
            switch (emp.Gender)
            {
                case 'F':
                    row["Gender"] = ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
                    break;
                case 'M':
                    row["Gender"] = ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblMale;
                    break;
                default:
                    break;
            }
            // The null flag maps to false, and the null percentage below stays DBNull.
            if (emp.IsHandicapped != null)
                row["IsHandicapped"] = emp.IsHandicapped;
            else
                row["IsHandicapped"] = false;
            if (emp.HandicapPercentage != null)
                row["HandicappedPercentage"] = emp.HandicapPercentage;
            row["CivilStatus"] = emp.CivilStatus;
            row["Nac1"] = emp.Nacionality1 != null ? emp.Nacionality1.Name : "";
            row["Nac2"] = emp.Nacionality2 != null ? emp.Nacionality2.Name : "";
            row["Address"] = emp.Address;
            row["City"] = emp.City;
            row["Region"] = emp.Region;
            row["PostalCode"] = emp.PostalCode;
            row["PersonalEmail"] = emp.PersonalEmail;
            row["PersonalPhone"] = emp.PersonalPhoneNumber;
            row["PersonalMobile"] = emp.PersonalMobilePhoneNumber;
            adminItems = null;
            // The internal category comes from emp.Type, not from a property named after the
            // column.
            if (emp.Type != null)
            {
                filter = "pk_AdmID = " + emp.Type.ID;
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["IntCat"] = adminItems[0]["AdmName"];
                    else
                        row["IntCat"] = "";
                }
                else
                    row["IntCat"] = "";
            }
            else
                row["IntCat"] = "";
            adminItems = null;
            if (emp.CostCenter != null)
            {
                filter = "pk_AdmID = " + emp.CostCenter.ID;
                adminItems = _admItemTable.Select(filter);
                if (adminItems != null)
                {
                    if (adminItems.Length > 0)
                        row["CostCenter"] = adminItems[0]["AdmName"];
                    else
                        row["CostCenter"] = "";
                }
                else
                    row["CostCenter"] = "";
            }
            else
                row["CostCenter"] = "";
            // These Name lookups fall back to an empty string, unlike plain fields such as
            // Address, which are copied without a default.
            row["Level"] = emp.WorkLevel != null ? emp.WorkLevel.Name : "";
            row["ContractType"] = emp.ContractType != null ? emp.ContractType.Name : "";
            row["Group"] = emp.Group != null ? emp.Group.Name : "";
            row["ProfCat"] = emp.SalaryGroup != null ? emp.SalaryGroup.Name : "";
            row["ProfGroup"] = emp.ProfessionalGroup != null ? emp.ProfessionalGroup.Name : "";
            row["ProfEmail"] = emp.Email;
            row["ProfPhone"] = emp.WorkPhoneNumber;
            row["ProfPhoneExtension"] = emp.Extension;
            row["ProfMobile"] = emp.WorkMobilePhoneNumber;
            row["ProfFax"] = emp.Fax;

            // The row is attached to the table only after every cell has been set.
            myTable.Rows.Add(row);
        }
    }
}
