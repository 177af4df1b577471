using System;
using System.Collections.Generic;
using System.Data;
using integradbaccess.DataAccess;
using Xunit;

namespace Procedures.People.Tests
{
    /// <summary>The organisation chart's and job form's procedures, called as the forms call them.</summary>
    [Collection("people")]
    public class JobsAndEmployeesTests : PeopleRows
    {
        public JobsAndEmployeesTests(PeopleDatabase db) : base(db)
        {
        }

        [Fact]
        public void AssigningEmployeesToAJobStartsTheirJobAndCopiesItsCompetencesAtTheBasicLevel()
        {
            int job = Job(_mark + " job");
            int compulsory = Competence(_mark + " a");
            int optional = Competence(_mark + " b");
            JobCompetence(job, compulsory, 3, true);
            JobCompetence(job, optional, 2, false);
            int emp = Employee("Ana", _mark + "Ruiz");

            Assign(emp, job, DateTime.Today.AddDays(-1));

            DataTable jobs = new R_Employee_JobDao().ListBySurnameLetter(false, _mark.Substring(0, 1), 'A');
            DataRow[] mine = jobs.Select("pk_EmpID = " + emp);
            Assert.Single(mine);
            Assert.Equal(job, Convert.ToInt32(mine[0]["pk_JobID"]));
            Assert.Equal(DBNull.Value, mine[0]["EmpJobEndDate"]);

            DataTable comps = new R_Job_CompetenceDao().GetCompetencesAndJobsByEmployee(emp);
            Assert.Equal(2, comps.Rows.Count);
            foreach (DataRow row in comps.Rows)
                Assert.Equal(Convert.ToDouble(row["JobBasicLevel"]), Convert.ToDouble(row["EmpLevel"]));
        }

        [Fact]
        public void ANewJobCompetenceGoesOnlyToTheJobsCurrentEmployeesThatLackIt()
        {
            int job = Job(_mark + " job");
            int other = Job(_mark + " other");
            int emp = Employee("Eva", _mark + "Gil");
            int outsider = Employee("Luis", _mark + "Paz");
            Assign(emp, job, DateTime.Today.AddDays(-10));
            Assign(outsider, other, DateTime.Today.AddDays(-10));
            int comp = Competence(_mark + " new");
            JobCompetence(job, comp, 4, true);

            Assert.True(new R_Employee_JobDao().AssignJobCompetencesToEmployees(job, "EO", false, comp.ToString()));

            Assert.Equal("4", Convert.ToString(_db.Scalar("SELECT `Level` FROM R_Employee_Competence WHERE fk_EmployeeCompetenceEmpId = @p0 AND fk_EmployeeCompetenceCompId = @p1", emp, comp)));
            Assert.Null(_db.Scalar("SELECT `Level` FROM R_Employee_Competence WHERE fk_EmployeeCompetenceEmpId = @p0", outsider));
        }

        [Fact]
        public void EmployeesAndJobsWithPhotosAreFilteredByJobNameAndSurname()
        {
            int job = Job(_mark + " job");
            int ana = Employee("Ana", _mark + "Ruiz");
            int eva = Employee("Eva", _mark + "Gil");
            Assign(ana, job, DateTime.Today.AddDays(-1));
            Assign(eva, job, DateTime.Today.AddDays(-1));
            R_Employee_JobDao dao = new R_Employee_JobDao();

            DataTable all = dao.GetEmpsAndJobsWithPhotosFiltered(job, "", "");
            DataTable bySurname = dao.GetEmpsAndJobsWithPhotosFiltered(job, "", _mark + "Gi");
            DataTable byName = dao.GetEmpsAndJobsWithPhotosFiltered(0, "Ana", _mark);

            Assert.Equal(2, all.Rows.Count);
            Assert.Single(bySurname.Rows);
            Assert.Equal(eva, Convert.ToInt32(bySurname.Rows[0]["pk_EmpID"]));
            Assert.Single(byName.Rows);
            Assert.Equal(ana, Convert.ToInt32(byName.Rows[0]["pk_EmpID"]));
            Assert.True(all.Columns.Contains("EmpPhotoImage"));
        }

        [Fact]
        public void AJobsCompetenceSummaryKeepsOnlyTheCompulsoryOnesWhenAsked()
        {
            int job = Job(_mark + " job");
            int compulsory = Competence(_mark + " a");
            int optional = Competence(_mark + " b");
            JobCompetence(job, compulsory, 3, true);
            JobCompetence(job, optional, 2, false);
            R_Job_CompetenceDao dao = new R_Job_CompetenceDao();

            DataTable all = dao.getCompetencesByJobAreaSorted(job, false);
            DataTable onlyCompulsory = dao.getCompetencesByJobAreaSorted(job, true);

            Assert.Equal(2, all.Rows.Count);
            Assert.Single(onlyCompulsory.Rows);
            Assert.Equal(compulsory, (int)onlyCompulsory.Rows[0]["CompID"]);
            Assert.Equal("3", onlyCompulsory.Rows[0]["JobComBasicLevel"].ToString());
        }

        [Fact]
        public void CollaboratorCountsAddTheEmployeesOfEveryJobBelow()
        {
            int root = Job(_mark + " root");
            int child = Job(_mark + " child", root);
            int grandChild = Job(_mark + " grandchild", child);
            Assign(Employee("Ana", _mark + "A"), root, DateTime.Today.AddDays(-1));
            Assign(Employee("Eva", _mark + "B"), child, DateTime.Today.AddDays(-1));
            Assign(Employee("Luis", _mark + "C"), grandChild, DateTime.Today.AddDays(-1));

            DataTable counts = new R_Employee_JobDao().GetNumCollaboratorsAllDescendants(root, 'A');

            DataRow rootRow = counts.Select("jobID = " + root)[0];
            DataRow childRow = counts.Select("jobID = " + child)[0];
            Assert.Equal(1, Convert.ToInt32(rootRow["numEmps"]));
            Assert.Equal(2, Convert.ToInt32(rootRow["numCollaborators"]));
            Assert.Equal(1, Convert.ToInt32(childRow["numCollaborators"]));
        }

        [Fact]
        public void AJobsDescendantsAreSelectedAsTheImportSelectsThemNearestFirst()
        {
            int root = Job(_mark + " root");
            int child = Job(_mark + " same", root);
            int grandChild = Job(_mark + " same", child);
            Job(_mark + " elsewhere");

            DataTable descendants = new Orh_Job_JobDao().getAllJobDescendants(root);

            // The import's own filter and order, on the same-named jobs found by name.
            DataRow[] found = descendants.Select("jobID IN (" + grandChild + "," + child + ")", "ID ASC");
            Assert.Equal(2, descendants.Rows.Count);
            Assert.Equal(new[] { child, grandChild }, new[] { Convert.ToInt32(found[0]["jobID"]), Convert.ToInt32(found[1]["jobID"]) });
        }

        [Fact]
        public void AJobTurnedHistoricTakesItsDescendantsAndEndsTheirAssignments()
        {
            int root = Job(_mark + " root");
            int child = Job(_mark + " child", root);
            int emp = Employee("Eva", _mark + "B");
            Assign(emp, child, DateTime.Today.AddDays(-10));
            DateTime end = DateTime.Today;

            Assert.True(new Orh_Job_JobDao().StatusToHistoricAndDetachEmployeesAllDescendants(root, end));

            Assert.Equal("H", _db.Scalar("SELECT `Status` FROM Orh_Job_Job WHERE pk_JobID = @p0", child).ToString());
            Assert.Equal(end, Convert.ToDateTime(_db.Scalar("SELECT EndDate FROM R_Employee_Job WHERE fk_EmpJobEmpID = @p0", emp)));
        }
    }
}
