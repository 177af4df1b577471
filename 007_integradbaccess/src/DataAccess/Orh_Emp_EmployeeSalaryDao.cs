/*
 * Queries employee salary rows in two ways: NHibernate criteria on the Burrow session for typed
 * lists, and stored procedures through SqlHelper for DataTable results. The criteria methods
 * filter salaries by employee, start date and salary concept. A concept is picked through a
 * subquery over Gen_AdministrationItem IDs. The criteria methods also eagerly fetch SalaryConcept,
 * so each row arrives with its concept loaded. Unless the caller passes a direction, rows come
 * newest first by BeginDate, then by EndDate. The stored-procedure methods return the first result
 * table, or null after a logged SqlException.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;

using integradbaccess.util;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Emp_EmployeeSalary.
	/// </summary>
	/// <seealso cref="Orh_Emp_EmployeeSalary"/>
	public class Orh_Emp_EmployeeSalaryDao : GenericDao<Orh_Emp_EmployeeSalary, int>, IOrh_Emp_EmployeeSalaryDao
	{
		
	    public List<Orh_Emp_EmployeeSalary> ListSalaryByEmployeeBySalaryType(int employeeID, string salaryType)
	    {
	        // Subquery yielding the IDs of administration items whose Type equals a
	        // Gen_AdministrationParameterType built from salaryType; the outer query keeps
	        // salaries whose concept ID is in that set.
	        DetachedCriteria subQueryIDsConcepts =
	            DetachedCriteria.For(typeof (Gen_AdministrationItem))
	            .SetProjection(Projections.Property(Gen_AdministrationItem.Properties.ID)).Add(
	                Expression.Eq(Gen_AdministrationItem.Properties.Type,
	                              new Gen_AdministrationParameterType(salaryType)));
            List<Orh_Emp_EmployeeSalary> result = new List<Orh_Emp_EmployeeSalary>();
	        BurrowFramework cls = new BurrowFramework();
	        ISession session = cls.GetSession();
	        // Order with false sorts descending, and List(result) fills the list created above
	        // rather than returning a new one; an employee with no matching salaries leaves it
	        // empty.
	        session.CreateCriteria(typeof (Orh_Emp_EmployeeSalary))
	            .Add(Subqueries.PropertyIn("SalaryConcept.ID", subQueryIDsConcepts))
	            .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.Employee, new Orh_Emp_Employee(employeeID)))
	            .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.BeginDate, false))
                .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.EndDate, false))
	            .SetFetchMode("SalaryConcept", FetchMode.Eager).
	            List(result);
	        return result;
	    }
        
        /// <summary>
        /// Same ordering and eager fetch as the typed listing, with every salary concept included.
        /// </summary>
        public List<Orh_Emp_EmployeeSalary> ListSalaryByEmployee(int employeeID)
        {     
            List<Orh_Emp_EmployeeSalary> result = new List<Orh_Emp_EmployeeSalary>();
            BurrowFramework cls = new BurrowFramework();
            ISession session = cls.GetSession();
            
            session.CreateCriteria(typeof(Orh_Emp_EmployeeSalary))
                .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.Employee, new Orh_Emp_Employee(employeeID)))
                .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.BeginDate, false))
                .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.EndDate, false))
                .SetFetchMode("SalaryConcept", FetchMode.Eager).List(result);
            return result;
        }
        
        public List<Orh_Emp_EmployeeSalary> ListSalaryByEmployee(int employeeID, DateTime beginDate, DateTime? endDate)
		{     
            List<Orh_Emp_EmployeeSalary> result = new List<Orh_Emp_EmployeeSalary>();
            BurrowFramework cls = new BurrowFramework();
            ISession session = cls.GetSession();
            // A null endDate needs its own IS NULL branch because an SQL equality test never
            // matches NULL. With a value, both dates must match exactly, so only rows for that one
            // exact period come back.
            if (endDate != null)
            {   
                session.CreateCriteria(typeof(Orh_Emp_EmployeeSalary))
                    .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.Employee, new Orh_Emp_Employee(employeeID)))
                    .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.BeginDate, beginDate))
                    .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.EndDate, (DateTime)endDate))
		            .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.BeginDate, false))
                    .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.EndDate, false))
		            .SetFetchMode("SalaryConcept", FetchMode.Eager).List(result);
                    
            }
            else
            {
                session.CreateCriteria(typeof(Orh_Emp_EmployeeSalary))
                    .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.Employee, new Orh_Emp_Employee(employeeID)))
                    .Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.BeginDate, beginDate))
                    .Add(Expression.IsNull(Orh_Emp_EmployeeSalary.Properties.EndDate))
		            .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.BeginDate, false))
                    .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.EndDate, false))
		            .SetFetchMode("SalaryConcept", FetchMode.Eager).List(result);
            }
            

            return result;
		}
		
				
		public List<Orh_Emp_EmployeeSalary> ListSalaryItemsByConceptByEmployee(int employeeID, DateTime beginDate, DateTime endDate, string conceptName, bool ascending)
		{
            

            // Here the concept is selected by Name rather than by type, so every administration
            // item sharing that name contributes its ID.
            DetachedCriteria subQueryIDsConcepts = DetachedCriteria.For(typeof(Gen_AdministrationItem))
				.SetProjection(Projections.Property(Gen_AdministrationItem.Properties.ID))
				.Add(Expression.Eq(Gen_AdministrationItem.Properties.Name, conceptName));
            
             

			List<Orh_Emp_EmployeeSalary> result = new List<Orh_Emp_EmployeeSalary>();
            BurrowFramework cls = new BurrowFramework();
            ISession session = cls.GetSession();
			
			session.CreateCriteria(typeof(Orh_Emp_EmployeeSalary))                
				.Add(Subqueries.PropertyIn("SalaryConcept.ID", subQueryIDsConcepts))
				.Add(Expression.Eq(Orh_Emp_EmployeeSalary.Properties.Employee, new Orh_Emp_Employee(employeeID)))
				.Add(Expression.Between(Orh_Emp_EmployeeSalary.Properties.BeginDate, beginDate, endDate))
                .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.BeginDate, ascending))
                .AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.EndDate, ascending))
				.SetFetchMode("SalaryConcept", FetchMode.Eager).List(result);

			return result;
		}
		
		/// <summary>
		/// Has no employee or date filter: it returns every salary row whose concept carries this
		/// name, sorted by Employee in the requested direction.
		/// </summary>
		public List<Orh_Emp_EmployeeSalary> ListActiveSalaryItemsByConcept(string conceptName, bool ascending)
		{
			DetachedCriteria subQueryIDsConcepts = DetachedCriteria.For(typeof(Gen_AdministrationItem))
				.SetProjection(Projections.Property(Gen_AdministrationItem.Properties.ID))
				.Add(Expression.Eq(Gen_AdministrationItem.Properties.Name, conceptName));
			
			List<Orh_Emp_EmployeeSalary> result = new List<Orh_Emp_EmployeeSalary>();
            BurrowFramework cls = new BurrowFramework();
            ISession session = cls.GetSession();
            
			session.CreateCriteria(typeof(Orh_Emp_EmployeeSalary))                
				.Add(Subqueries.PropertyIn("SalaryConcept.ID", subQueryIDsConcepts))
				.AddOrder(new Order(Orh_Emp_EmployeeSalary.Properties.Employee, ascending)) 				
				.SetFetchMode("SalaryConcept", FetchMode.Eager).List(result);

			return result;
		}

        /// <summary>
        /// datesList goes to the procedure as one string, and its format is whatever the procedure
        /// parses. Only SqlException is caught; it is logged and null is returned.
        /// </summary>
        public DataTable ListSalaryGrossEmpsSameWorkLevel(int empID, string datesList)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeSalary_ListSalaryGrossEmpsSameWorkLevel", empID, datesList);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeSalaryDao.ListSalaryGrossEmpsSameWorkLevel ",Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException ex)
            {
                Log.Write("Orh_Emp_EmployeeSalaryDao.ListSalaryGrossEmpsSameWorkLevel " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Runs the report procedure with no parameters and returns its first table, or null after
        /// a logged SqlException.
        /// </summary>
        public DataTable getReport()
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeSalary_GetReport");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeSalaryDao.getReport ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException ex)
            {
                Log.Write("Orh_Emp_EmployeeSalaryDao.getReport " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

	}
}
