using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using NHibernate;
using NHibernate.Burrow;
using Xunit;

namespace Database.Tests
{
    /// <summary>
    /// Runs against the MariaDB database raldaVo that 002_Neoforms/database/setup-mariadb.sh
    /// starts and fills (seeded administrator admin/admin, user id 1, employee id 1).
    /// </summary>
    [Collection("database")]
    public class DatabaseTests
    {
        [Fact]
        public void SessionFactoryBuildsWithEveryMappingAndNamedQuery()
        {
            NHibernate.Cfg.Configuration cfg = new BurrowFramework().BurrowEnvironment.GetNHConfig("PersistenceUnit");
            using (new NHSession())
            {
                Assert.Equal(165, new List<NHibernate.Mapping.PersistentClass>(cfg.ClassMappings).Count);
                Assert.Equal(27, cfg.NamedQueries.Count + cfg.NamedSQLQueries.Count);
                // Opening the workspace builds the session factory, which checks every HQL named query.
                Assert.True(new Gen_SystemOptionDao().EqualValue("COMPANY_NAME", "Integra"));
            }
        }

        [Fact]
        public void SessionsOpenedOneAfterAnotherWhileTheEarlierStayOpenEachReachTheDatabase()
        {
            // A workspace per thread, each held open while the next opens, so that each takes a new
            // connection from the pool (as the splash screen's thread and the main window do).
            ManualResetEvent release = new ManualResetEvent(false);
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    TaskCompletionSource<bool> read = new TaskCompletionSource<bool>();
                    new Thread(() =>
                    {
                        try
                        {
                            using (new NHSession())
                            {
                                read.SetResult(new Gen_SystemOptionDao().EqualValue("COMPANY_NAME", "Integra"));
                                release.WaitOne();
                            }
                        }
                        catch (Exception e) { read.TrySetException(e); }
                    }) { IsBackground = true }.Start();
                    Assert.True(read.Task.Result);
                }
            }
            finally
            {
                release.Set();
            }
        }

        [Fact]
        public void SessionOpenedInsideAnotherLeavesTheOuterOneOpen()
        {
            Gen_SystemOptionDao dao = new Gen_SystemOptionDao();
            using (new NHSession())
            {
                using (new NHSession())
                {
                    Assert.True(dao.EqualValue("COMPANY_NAME", "Integra"));
                }
                Assert.True(dao.EqualValue("COMPANY_NAME", "Integra"));
            }
        }

        [Fact]
        public void EmployeeReachedThroughAReferenceSortsByItsStoredSurname()
        {
            using (new NHSession())
            {
                // The user's employee is a lazy proxy until it is first read.
                Orh_Emp_Employee admin = new Gen_UserDao().Load(1).Employee;
                Assert.False(NHibernateUtil.IsInitialized(admin));
                List<Orh_Emp_Employee> employees = new List<Orh_Emp_Employee> { new Orh_Emp_Employee { Surname = "Torres" }, admin, new Orh_Emp_Employee { Surname = "Ruiz" } };
                employees.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
                Assert.Equal(new[] { "Ruiz", "Sistema", "Torres" }, employees.ConvertAll(e => e.Surname));
            }
        }

        [Fact]
        public void AJobLockThatCannotBeReadIsReportedLocked()
        {
            // With no session open the lock query fails; the job form must not then take the field as free.
            Assert.True(new Orh_Job_LockedFieldDao().IsLockedByGenericJob(1, "MI"));
        }

        [Fact]
        public void SchemaOfTheScriptMatchesTheMappings()
        {
            NHibernate.Cfg.Configuration cfg = new BurrowFramework().BurrowEnvironment.GetNHConfig("PersistenceUnit");
            try
            {
                new NHibernate.Tool.hbm2ddl.SchemaValidator(cfg).Validate();
            }
            catch (SchemaValidationException e)
            {
                // Column types are the script's own choice (TEXT for strings); tables and columns
                // must be there as the mappings name them.
                List<string> missing = new List<string>();
                foreach (string error in e.ValidationErrors)
                    if (!error.StartsWith("Wrong column type"))
                        missing.Add(error);
                Assert.Empty(missing);
            }
        }

        [Fact]
        public void IntIdEntityIsSavedLoadedListedUpdatedAndDeleted()
        {
            Gen_CompanyDao dao = new Gen_CompanyDao();
            int id;
            using (new NHSession())
            {
                Gen_Company company = new Gen_Company();
                company.Name = "Test company";
                company.Code = "TST";
                dao.Save(company);
                NHSession.FlushSession();
                id = company.ID;
                Assert.True(id > 0);
            }
            using (new NHSession())
            {
                Gen_Company loaded = dao.Load(id);
                Assert.Equal("Test company", loaded.Name);
                Dictionary<string, object> byCode = new Dictionary<string, object>();
                byCode.Add("Code", "TST");
                Assert.Contains(dao.ListByProperties(byCode), c => c.ID == id);
                loaded.Name = "Renamed company";
                dao.Update(loaded);
            }
            using (new NHSession())
            {
                Gen_Company loaded = dao.Load(id);
                Assert.Equal("Renamed company", loaded.Name);
                Assert.True(dao.Delete(loaded));
                NHSession.FlushSession();
                Assert.Null(dao.Load(id));
            }
        }

        [Fact]
        public void CompositeKeyEntityWithManyToOneIsSavedLoadedListedUpdatedAndDeleted()
        {
            R_Gen_User_PrivilegeDao dao = new R_Gen_User_PrivilegeDao();
            R_Gen_User_Privilege.DomainObjectID key = new R_Gen_User_Privilege.DomainObjectID(1, "TEST_PRIVILEGE");
            using (new NHSession())
            {
                R_Gen_User_Privilege privilege = new R_Gen_User_Privilege(key);
                privilege.PrivilegeValue = 1;
                dao.Save(privilege);
            }
            using (new NHSession())
            {
                R_Gen_User_Privilege loaded = dao.Load(key);
                Assert.Equal(1, loaded.PrivilegeValue);
                Assert.Equal("admin", loaded.User.Login);
                Dictionary<string, object> byUser = new Dictionary<string, object>();
                byUser.Add("ID.UserId", 1);
                Assert.Equal(4, dao.ListByProperties(byUser).Count);
                loaded.PrivilegeValue = 0;
                dao.Update(loaded);
            }
            using (new NHSession())
            {
                R_Gen_User_Privilege loaded = dao.Load(key);
                Assert.Equal(0, loaded.PrivilegeValue);
                dao.Delete(loaded);
            }
            using (new NHSession())
            {
                Assert.Null(dao.Load(key));
            }
        }

        [Fact]
        public void ManyToOneIsSavedAndJoinedWhenListedByProperties()
        {
            Gen_UserDao dao = new Gen_UserDao();
            int id;
            using (new NHSession())
            {
                Gen_User user = new Gen_User();
                user.Login = "test.user";
                user.Password = "secret";
                user.Inactive = false;
                user.Employee = new Orh_Emp_EmployeeDao().Load(1);
                dao.Save(user);
                NHSession.FlushSession();
                id = user.ID;
            }
            try
            {
                using (new NHSession())
                {
                    Dictionary<string, object> byLogin = new Dictionary<string, object>();
                    byLogin.Add("Login", "test.user");
                    Hashtable joins = new Hashtable();
                    joins.Add("Employee", FetchMode.Join);
                    List<Gen_User> users = dao.ListByProperties(byLogin, joins);
                    Assert.Single(users);
                    Assert.True(NHibernateUtil.IsInitialized(users[0].Employee));
                    Assert.Equal("Administrador", users[0].Employee.Name);
                }
            }
            finally
            {
                using (new NHSession())
                {
                    dao.Delete(dao.Load(id));
                }
            }
        }

        [Fact]
        public void AdministrationItemsListedByTypeAreOnlyThoseOfThatType()
        {
            Gen_AdministrationItemDao dao = new Gen_AdministrationItemDao();
            int id;
            using (new NHSession())
            {
                Gen_AdministrationItem result = new Gen_AdministrationItem();
                result.Name = "Test global evaluation result";
                result.Type = new Gen_AdministrationParameterType(Gen_AdministrationItem.Constants.RESULTGLOBALEVALUATION);
                dao.Save(result);
                NHSession.FlushSession();
                id = result.ID;
            }
            try
            {
                using (new NHSession())
                {
                    Assert.Contains(dao.ListByType(Gen_AdministrationItem.Constants.RESULTGLOBALEVALUATION), i => i.ID == id);
                    Assert.DoesNotContain(dao.ListByType(Gen_AdministrationItem.Constants.RECRUITMENTCOMPANY), i => i.ID == id);
                }
            }
            finally
            {
                using (new NHSession())
                {
                    dao.Delete(dao.Load(id));
                }
            }
        }

        [Fact]
        public void FilesListedWithoutTheirContentAndRenamedKeepTheirContent()
        {
            // As the Files tabs of the employee card and the job form do: the files listed without
            // their content, and a changed row saved through the listed object.
            Orh_Emp_EmployeeFileDao employeeFiles = new Orh_Emp_EmployeeFileDao();
            Orh_Job_JobFileDao jobFiles = new Orh_Job_JobFileDao();
            Orh_Job_Job job = new Orh_Job_Job { Name = "Files job", Status = 'A' };
            Orh_Job_JobFile jobFile = new Orh_Job_JobFile { Name = "cv.txt", File = new byte[] { 1, 2, 3 }, Job = job };
            Orh_Emp_EmployeeFile employeeFile;
            using (new NHSession())
            {
                new Orh_Job_JobDao().Insert(job);
                jobFiles.Insert(jobFile);
                employeeFile = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false)) { Name = "cv.txt", File = new byte[] { 1, 2, 3 }, Employee = new Orh_Emp_Employee(1) };
                employeeFiles.Insert(employeeFile);
            }
            try
            {
                Orh_Emp_EmployeeFile listed;
                Orh_Job_JobFile listedJobFile;
                using (new NHSession())
                {
                    listed = Assert.Single(employeeFiles.GetFilesWithoutContent(1), f => f.ID.FileID == employeeFile.ID.FileID);
                    listedJobFile = Assert.Single(jobFiles.GetFilesWithoutContent(job.ID));
                }
                Assert.Equal(new object[] { employeeFile.ID.FileID, "cv.txt", null }, new object[] { listed.ID.FileID, listed.Name, listed.File });
                Assert.Equal(new object[] { jobFile.ID, "cv.txt", null }, new object[] { listedJobFile.ID, listedJobFile.Name, listedJobFile.File });
                listed.Name = listedJobFile.Name = "renamed.txt";
                using (new NHSession())
                {
                    employeeFiles.Update(listed);
                    jobFiles.Update(listedJobFile);
                }
                using (new NHSession())
                {
                    Assert.Equal(new byte[] { 1, 2, 3 }, employeeFiles.Load(employeeFile.ID).File);
                    Assert.Equal(new byte[] { 1, 2, 3 }, jobFiles.Load(jobFile.ID).File);
                }
            }
            finally
            {
                using (new NHSession())
                {
                    employeeFiles.Delete(employeeFiles.Load(employeeFile.ID));
                    jobFiles.Delete(jobFiles.Load(jobFile.ID));
                    new Orh_Job_JobDao().Delete(new Orh_Job_JobDao().Load(job.ID));
                }
            }
        }

        [Fact]
        public void TwoFilesKeyedBeforeEitherIsSavedAreBothStored()
        {
            Orh_Emp_EmployeeFileDao dao = new Orh_Emp_EmployeeFileDao();
            Orh_Emp_EmployeeFile first, second;
            using (new NHSession())
            {
                first = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false)) { Name = "a.txt", File = new byte[] { 1 }, Employee = new Orh_Emp_Employee(1) };
                second = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false)) { Name = "b.txt", File = new byte[] { 2 }, Employee = new Orh_Emp_Employee(1) };
                dao.Insert(first);
                dao.Insert(second);
            }
            try
            {
                using (new NHSession())
                {
                    Assert.Equal("a.txt", dao.Load(first.ID).Name);
                    Assert.Equal("b.txt", dao.Load(second.ID).Name);
                }
            }
            finally
            {
                using (new NHSession())
                {
                    foreach (Orh_Emp_EmployeeFile file in new[] { first, second })
                    {
                        Orh_Emp_EmployeeFile stored = dao.Load(file.ID);
                        if (stored != null)
                            dao.Delete(stored);
                    }
                }
            }
        }

        [Fact]
        public void PasswordCheckAcceptsTheSeededPasswordAndRefusesAWrongOne()
        {
            using (new NHSession())
            {
                Gen_UserDao dao = new Gen_UserDao();
                Assert.True(dao.IsOkPasswordUser("admin", "admin"));
                Assert.False(dao.IsOkPasswordUser("admin", "wrong"));
                Assert.False(dao.IsOkPasswordUser("nobody", "admin"));
            }
        }

        [Fact]
        public void PasswordChangeIsWhatTheNextCheckSees()
        {
            Gen_UserDao dao = new Gen_UserDao();
            try
            {
                using (new NHSession())
                {
                    Assert.True(dao.UpdatePassword(1, "changed"));
                }
                using (new NHSession())
                {
                    Assert.True(dao.IsOkPasswordUser("admin", "changed"));
                    Assert.False(dao.IsOkPasswordUser("admin", "admin"));
                }
            }
            finally
            {
                using (new NHSession())
                {
                    dao.UpdatePassword(1, "admin");
                }
            }
        }
    }
}
