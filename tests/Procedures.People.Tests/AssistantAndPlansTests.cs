using System;
using System.Data;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.DataAccess.calneren;
using Xunit;

namespace Procedures.People.Tests
{
    /// <summary>The assistant's sections, development plans, administration items, salaries and costs.</summary>
    [Collection("people")]
    public class AssistantAndPlansTests : PeopleRows
    {
        public AssistantAndPlansTests(PeopleDatabase db) : base(db)
        {
        }

        [Fact]
        public void ThePeopleSectionIsOneRowWhoseFlagsTheFormCanParseAndWhoseCountsFollowTheEmployees()
        {
            Assistant assistant = new Assistant();
            DataTable before = assistant.RaldaVoAssistantGetSectionPeopleInfo(DateTime.Now);
            int emp = Employee("Ana", _mark + "Ruiz");

            DataTable after = assistant.RaldaVoAssistantGetSectionPeopleInfo(DateTime.Now);

            Assert.Single(after.Rows);
            foreach (string flag in new[] { "administrativeAdministrationItemsOK", "admItemsContractsOK", "admItemsQualificationOK", "admItemsExtExpOK", "admItemsWorkCenterOK" })
                Convert.ToBoolean(after.Rows[0][flag].ToString());
            Assert.Equal(Convert.ToInt32(before.Rows[0]["numActiveEmps"]) + 1, Convert.ToInt32(after.Rows[0]["numActiveEmps"].ToString()));
            Assert.Equal(Convert.ToInt32(before.Rows[0]["numEmpsWithoutWorkCenter"]) + 1, Convert.ToInt32(after.Rows[0]["numEmpsWithoutWorkCenter"].ToString()));
            Assert.InRange(Convert.ToInt32(after.Rows[0]["personalDataFieldsCompletePercentage"]), 0, 100);
            Assert.Single(assistant.RaldaVoAssistant_GetEmployeesWithoutWorkCenter().Select("EmpID = " + emp));
        }

        [Fact]
        public void TheJobAndCompetenceSectionsCountAndListTheJobsThatLackAMissionOrCompetences()
        {
            Assistant assistant = new Assistant();
            DataTable jobsBefore = assistant.RaldaVoAssistantGetSectionJobsInfo();
            DataTable compsBefore = assistant.RaldaVoAssistantGetSectionCompetencesInfo();
            int withoutMission = Job(_mark + " no mission");
            Job(_mark + " with mission", null, "Lead the team");

            DataTable jobsAfter = assistant.RaldaVoAssistantGetSectionJobsInfo();
            DataTable compsAfter = assistant.RaldaVoAssistantGetSectionCompetencesInfo();

            Assert.Equal(Convert.ToInt32(jobsBefore.Rows[0]["numActiveJobs"]) + 2, Convert.ToInt32(jobsAfter.Rows[0]["numActiveJobs"]));
            Assert.Equal(Convert.ToInt32(jobsBefore.Rows[0]["numJobsWithoutMission"]) + 1, Convert.ToInt32(jobsAfter.Rows[0]["numJobsWithoutMission"]));
            Assert.Equal(Convert.ToInt32(compsBefore.Rows[0]["numJobsWithoutCompetences"]) + 2, Convert.ToInt32(compsAfter.Rows[0]["numJobsWithoutCompetences"]));
            DataTable listed = assistant.RaldaVoAssistant_GetJobsWithoutMission();
            Assert.Single(listed.Select("JobID = " + withoutMission));
            Assert.Equal(_mark + " no mission", listed.Select("JobID = " + withoutMission)[0]["JobName"]);
        }

        [Fact]
        public void ADevelopmentPlanIsListedByCompetenceAndPeriodWithLevelNamesAndItsHistoricCopyIsDeletedByPeriod()
        {
            int job = Job(_mark + " job");
            int comp = Competence(_mark + " comp");
            _db.Execute("INSERT INTO Orh_Com_CompetenceLevel (Number, `Name`, IsEnglish, fk_CompetenceLevelCompetenceID) VALUES (2, 'Basic', 0, @p0), (4, 'Expert', 0, @p0)", comp);
            _db.DeleteAtEnd("DELETE FROM Orh_Com_CompetenceLevel WHERE fk_CompetenceLevelCompetenceID = " + comp);
            int inJob = Employee("Ana", _mark + "Ruiz");
            int elsewhere = Employee("Eva", _mark + "Gil");
            _db.DeleteAtEnd("DELETE FROM R_Employee_Job WHERE fk_EmpJobEmpID = " + inJob);
            new R_Employee_JobDao().AssignEmployeesAndAddCompetences(inJob.ToString(), job, "EO", DateTime.Today.AddDays(-1), false, 0);
            int plan = _db.Insert("Orh_Dev_DevelopmentPlanDalbetro", "pk_DevelopmentPlanDalbetroID",
                "EmpLevel, JobLevel, Description, Period, fk_DevelopmentPlanDalbetroCompetenceID, fk_DevelopmentPlanDalbetroEmployeeID", 2.0, 4.0, "Course", 2031, comp, inJob);
            _db.Insert("Orh_Dev_DevelopmentPlanDalbetro", "pk_DevelopmentPlanDalbetroID",
                "EmpLevel, JobLevel, Description, Period, fk_DevelopmentPlanDalbetroCompetenceID, fk_DevelopmentPlanDalbetroEmployeeID", 2.0, 4.0, "Mentor", 2031, comp, elsewhere);
            _db.DeleteAtEnd("DELETE FROM Orh_Dev_DevelopmentPlanDalbetroHistoric WHERE fk_DevelopmentPlanDalbetroHistoricCompetenceID = " + comp);
            _db.Execute("INSERT INTO Orh_Dev_DevelopmentPlanDalbetroHistoric (EmpLevel, JobLevel, Period, Develop, fk_DevelopmentPlanDalbetroHistoricEmployeeID, fk_DevelopmentPlanDalbetroHistoricCompetenceID) VALUES (2, 4, 2031, 1, @p0, @p1), (2, 4, 2030, 1, @p0, @p1)", inJob, comp);
            Orh_Dev_DevelopmentPlanDalbetroDao dao = new Orh_Dev_DevelopmentPlanDalbetroDao();

            DataTable all = dao.ListByPeriodByFilterJob(comp, 2031, 0);
            DataTable ofTheJob = dao.ListByPeriodByFilterJob(comp, 2031, job);

            Assert.Equal(2, all.Rows.Count);
            Assert.Single(ofTheJob.Rows);
            Assert.Equal(plan, Convert.ToInt32(ofTheJob.Rows[0]["PlanID"]));
            Assert.Equal("Basic", ofTheJob.Rows[0]["EmpLevelName"]);
            Assert.Equal("Expert", ofTheJob.Rows[0]["JobLevelName"]);
            Assert.Contains(2031, dao.getPeriods());

            Assert.True(new Orh_Dev_DevelopmentPlanDalbetroHistoricDao().DeleteByCompByPeriod(comp, 2031));
            Assert.Equal(2030, Convert.ToInt32(_db.Scalar("SELECT Period FROM Orh_Dev_DevelopmentPlanDalbetroHistoric WHERE fk_DevelopmentPlanDalbetroHistoricCompetenceID = @p0", comp)));
        }

        [Fact]
        public void AnAddedAdministrationItemHasDependenciesOnlyOnceSomethingRefersToIt()
        {
            Gen_AdministrationItemDao dao = new Gen_AdministrationItemDao();
            Gen_AdministrationItem item = new Gen_AdministrationItem();
            item.Name = _mark + " centre";
            item.Type = new Gen_AdministrationParameterType("CT");

            int id = dao.InsertEncryptedOrNot(item);
            _db.DeleteAtEnd("DELETE FROM Gen_AdministrationItem WHERE pk_AdmID = " + id);

            Assert.True(id > 0);
            Assert.Equal(_mark + " centre", _db.Scalar("SELECT `Name` FROM Gen_AdministrationItem WHERE pk_AdmID = @p0 AND fk_AdmParTypeID = 'CT' AND fk_AdmParentID IS NULL", id));
            Assert.False(dao.HasDependencies(id));
            Assert.False(dao.HasDependenciesProjects(id));
            Employee("Ana", _mark + "Ruiz", id);
            Assert.True(dao.HasDependencies(id));
            Assert.Single(dao.ListByTypesSimple(new System.Collections.Generic.List<string> { "CT" }).Select("pk_AdmID = " + id));
        }

        [Fact]
        public void SalaryAndCostSummariesGiveTheConceptInForceAndTheCostRows()
        {
            int gross = _db.Insert("Gen_AdministrationItem", "pk_AdmID", "`Name`, ItemCode, fk_AdmParTypeID", _mark + " gross", "ADMITEM_SALARY_GROSS", "SF");
            int unit = Job(_mark + " unit");
            int team = Job(_mark + " team", unit);
            int emp = Employee("Ana", _mark + "Ruiz");
            _db.DeleteAtEnd("DELETE FROM R_Employee_Job WHERE fk_EmpJobEmpID = " + emp);
            new R_Employee_JobDao().AssignEmployeesAndAddCompetences(emp.ToString(), team, "EO", DateTime.Today.AddDays(-30), false, 0);
            _db.DeleteAtEnd("DELETE FROM Orh_Emp_EmployeeSalary WHERE fk_EmployeeSalaryEmployeeID = " + emp);
            _db.Execute("INSERT INTO Orh_Emp_EmployeeSalary (BeginDate, EndDate, ConceptValue, fk_EmployeeSalaryEmployeeID, fk_EmployeeSalarySalaryConceptID) VALUES (@p0, @p1, '30000', @p2, @p3), (@p1, NULL, '32000', @p2, @p3)",
                DateTime.Today.AddYears(-2), DateTime.Today.AddYears(-1), emp, gross);
            _db.DeleteAtEnd("DELETE FROM Orh_Emp_EmployeeCost WHERE fk_EmployeeCostEmployeeID = " + emp);
            _db.Execute("INSERT INTO Orh_Emp_EmployeeCost (BeginDate, GrossSalary, SocialSecurity, fk_EmployeeCostEmployeeID) VALUES (@p0, '32000', '9000', @p1)", new DateTime(2030, 1, 1), emp);

            DataTable salaries = new Orh_Job_JobDao().getAllEmployeesAndSalariesInOrganizativeUnit(unit, "ADMITEM_SALARY_GROSS");
            DataTable costs = new Orh_Emp_EmployeeCostDao().GetEmployeeCostsReport();

            Assert.Single(salaries.Rows);
            Assert.Equal(32000, Convert.ToDouble(salaries.Rows[0]["EmployeeSalaryConceptValue"].ToString()));
            DataRow cost = costs.Select("EmpID = " + emp)[0];
            Assert.Equal("9000", cost["SocialSecurity"].ToString());
            Assert.Equal(2030, Convert.ToInt32(cost["Year"]));
        }

        [Fact]
        public void CareerPathStepsKeepTheirOrderWhenInsertedAfterAnotherAndMovedUp()
        {
            int path = _db.Insert("Orh_Emp_DesiredCareerPaths", "pk_DesiredCareerPathsID", "DesiredOrder, Remarks", 1, _mark);
            _db.DeleteAtEnd("DELETE FROM R_DesiredCareerPaths_Step WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = " + path);
            R_DesiredCareerPaths_StepDao dao = new R_DesiredCareerPaths_StepDao();

            dao.Insert(path, 101, null, null);
            dao.Insert(path, 103, null, null);
            dao.InsertNext(path, 101, 102, null, null);
            dao.MoveUp(path, 103);

            Assert.Equal("101,103,102", Convert.ToString(_db.Scalar(
                "WITH RECURSIVE c AS (SELECT pk_DesiredCareerPathsStepID AS id, fk_DesiredCareerPathsStepProffesionID AS job, 0 AS n FROM R_DesiredCareerPaths_Step " +
                "WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = @p0 AND fk_DesiredCareerPathsStepPreviousStepID IS NULL " +
                "UNION ALL SELECT s.pk_DesiredCareerPathsStepID, s.fk_DesiredCareerPathsStepProffesionID, c.n + 1 FROM c JOIN R_DesiredCareerPaths_Step s ON s.fk_DesiredCareerPathsStepPreviousStepID = c.id) " +
                "SELECT GROUP_CONCAT(job ORDER BY n) FROM c", path)));
        }
    }
}
