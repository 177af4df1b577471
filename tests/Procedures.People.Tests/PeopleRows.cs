using System;
using integradbaccess.DataAccess;
using Xunit;

namespace Procedures.People.Tests
{
    /// <summary>Rows the tests insert (marked with a code of their own and deleted at the end).</summary>
    public abstract class PeopleRows
    {
        protected readonly PeopleDatabase _db;
        protected readonly string _mark = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

        protected PeopleRows(PeopleDatabase db)
        {
            _db = db;
        }

        protected int Employee(string name, string surname, object workCenterID = null)
        {
            return _db.Insert("Orh_Emp_Employee", "pk_EmpID", "Code, `Name`, Surname, `Status`, IsInactive, fk_EmpWorkCenterID", _mark, name, surname, "A", 0, workCenterID);
        }

        protected int Job(string name, object parentID = null, string mission = null)
        {
            return _db.Insert("Orh_Job_Job", "pk_JobID", "`Name`, `Code`, `Status`, Department, fk_JobParentID, Mission", name, _mark, "A", 0, parentID, mission);
        }

        protected int Competence(string name)
        {
            return _db.Insert("Orh_Com_Competence", "pk_CompetenceID", "`Code`, `Name`, `Status`, IsLateral", _mark, name, "A", 0);
        }

        protected void JobCompetence(int jobID, int compID, double basicLevel, bool compulsory)
        {
            _db.Execute("INSERT INTO R_Job_Competence (fk_JobCompetenceCompetenceID, fk_JobCompetenceJobID, BasicLevel, IsCompulsory, ExcellentLevel) VALUES (@p0, @p1, @p2, @p3, 5)",
                compID, jobID, basicLevel, compulsory ? 1 : 0);
            _db.DeleteAtEnd("DELETE FROM R_Job_Competence WHERE fk_JobCompetenceJobID = " + jobID);
        }

        protected void Assign(int empID, int jobID, DateTime begin)
        {
            _db.DeleteAtEnd("DELETE FROM R_Employee_Job WHERE fk_EmpJobEmpID = " + empID);
            _db.DeleteAtEnd("DELETE FROM R_Employee_Competence WHERE fk_EmployeeCompetenceEmpId = " + empID);
            Assert.True(new R_Employee_JobDao().AssignEmployeesAndAddCompetences(empID.ToString(), jobID, "EO", begin, false, 2));
        }
    }
}
