/*
 * Provides user data access on top of the generic DAO. Password checks and password updates run
 * NHibernate named queries taken from the Burrow session, choosing the encrypted or plain query by
 * the COM_ENCRYPT_PASSWORD system option. The administrator list comes from SqlHelper on the
 * "conn" connection string. The lookups by login, employee and employee status hand a property map
 * or criteria to inherited helpers or to a Criteria query. Both password methods catch every
 * exception and return false; the list method catches only SqlException and returns null.
 */
using System;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;

using NHibernate.Burrow;

using integradbaccess.Domain;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.util;
using System.Configuration;

namespace integradbaccess.DataAccess
{
    public class Gen_UserDao : integradbaccess.Core.GenericDao<Gen_User, int>, IGen_UserDao
    {
        public bool IsOkPasswordUser(string userLogin, string password)
        {
            int userID;

            try
            {
                string hql = "";

                // The option is looked up on each call; only the value "Y" selects the query that
                // works with encrypted passwords, and any other value selects the plain one.
                if (new Gen_SystemOptionDao().EqualValue("COM_ENCRYPT_PASSWORD", "Y"))
                    hql = "IsOkPasswordEncrypt";
                else
                    hql = "IsOkPassword";

                IQuery q = new NHibernate.Burrow.BurrowFramework().GetSession().GetNamedQuery(hql);
                q.SetString("user", userLogin);
                q.SetString("pass", password);

                // UniqueResult gives null when no row matches; if several rows match NHibernate
                // throws, and the catch below turns that into false.
                object result = q.UniqueResult();

                if (result == null)
                {
                    return false;
                }
                // A match counts only if the returned value's text parses as an int, e.g. a
                // returned id 42 gives true, while a non-numeric value gives false.
                if (int.TryParse(result.ToString(), out userID))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                // The log line carries the login and the exception text but not the password.
                string msg = "Gen_UserDao.IsOkPasswordUser UserLogin=" + userLogin + "  " + exc.ToString();
                Log.Write(msg,Log.ERROR);
                return false;
            }
        }

        public bool UpdatePassword(int userID, string password)
        {
            int result;

            try
            {
                string hql = "";

                if (new Gen_SystemOptionDao().EqualValue("COM_ENCRYPT_PASSWORD", "Y"))
                    hql = "UpdatePasswordEncrypt";
                else
                    hql = "UpdatePassword";

                IQuery q = new NHibernate.Burrow.BurrowFramework().GetSession().GetNamedQuery(hql);
                q.SetInt32("user", userID);
                q.SetString("pass", password);

                // ExecuteUpdate returns the number of affected rows; only exactly one counts as
                // success, so zero rows or several rows both give false.
                result = q.ExecuteUpdate();

                if (result==1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                string msg = "Gen_UserDao.UpdatePassword UserID=" + userID + "  " + exc.ToString();
                Log.Write(msg, Log.ERROR);
                return false;
            }

        }

        public DataTable GetGen_User_ListAdministrator()
        {
            try
            {
                // Runs I_Gen_User_ListAdministrator through SqlHelper with the connection string
                // stored under the appSettings key "conn", and uses only the first result table.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Gen_User_ListAdministrator");

                if (ds.Tables[0] == null)
                {
                    return null;
                }

                Log.Write("Gen_User.GetGen_User_ListAdministrator ", Log.DEBUG);

                return ds.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("Prj_ActionPlanItem.GetGen_User_ListAdministrator " + exc.ToString(), Log.ERROR);
                return null;
            }
        }
        public Gen_User LoadByLogin(string login)
        {
            Dictionary<string, object> query = new Dictionary<string, object>();

            query.Add("Login", login);
            // The inherited Load overload receives a property-to-value map whose only key is
            // Login; the search runs on a fresh DAO instance.
            return new Gen_UserDao().Load(query);
        }

        public List<Gen_User> ListByEmployee(int empID)
        {
            Dictionary<string, object> searchParameters = new Dictionary<string, object>();
            Dictionary<string, object> associations = new Dictionary<string, object>();

            // The employee entity is loaded first because the filter compares the Employee
            // association to an entity, not to a raw id.
            Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(empID);

            searchParameters.Add("Employee", employee);
            // The association map names Employee with FetchMode.Eager and goes to the inherited
            // ListByProperties together with the filter map.
            associations.Add("Employee", FetchMode.Eager);

            return ListByProperties(searchParameters, associations);
        }
        public List<Gen_User> ListByEmployeeStatus(char status)
        {
            // The subquery selects the ids of employees with the given status; users are then kept
            // only when their Employee is among those ids.
            DetachedCriteria employeedetachedCriteria = DetachedCriteria.For(typeof(Orh_Emp_Employee))
            .SetProjection(Projections.Property("ID"))
            .Add(Expression.Eq("Status", status));

            // List<T> returns an IList<T>; the "as" cast gives the list when the runtime object is
            // a List<Gen_User> and null for any other IList type.
            List<Gen_User> userList = new BurrowFramework().GetSession().CreateCriteria(typeof(Gen_User))
                .Add(Subqueries.PropertyIn("Employee", (employeedetachedCriteria)))
                .List<Gen_User>() as List<Gen_User>;

            return userList;
        }
    }
}
