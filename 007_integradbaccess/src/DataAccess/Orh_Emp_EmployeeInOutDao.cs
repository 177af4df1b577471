using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate.Burrow;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos de Orh_Emp_Employee_InOut.  Existe un solo metodo por cada Regla tipo CUSTOM.  El resto de
	/// metodos son para todas las propiedades.
	/// </summary>
	public class Orh_Emp_EmployeeInOutDao : integradbaccess.Core.GenericDao<integradbaccess.Domain.Orh_Emp_EmployeeInOut , integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID>, IOrh_Emp_EmployeeInOutDao
	{
        /// <summary>
		/// Recorda la jornada laboral de un trabajador a partir de una fecha concreta
        /// (intervalos de jornada laboral)
		/// </summary>
		/// <returns>DailyPercent (en caso de error de acceso en la BD, se devuelve -1)</returns>
		/// <param name="emp"> objeto empleado del que recordar la jornada laboral</param>
		/// <param name="date">fecha de búsqueda</param>
		public Nullable<double> GetContractDailyPercentByEmployeeByDate(Orh_Emp_Employee emp, DateTime date)
		{
			try
			{
				BurrowFramework framework = new BurrowFramework();
				ISession session = framework.GetSession();

				// A contract covers the date when it started on or before it and has no end or
				// ends on or after it.
				ICriteria c = session.CreateCriteria(typeof(Orh_Emp_EmployeeInOut))
						.SetProjection(Projections.Property("DailyPercent"))
						.Add(Expression.Eq("ID.EmployeeId", emp.ID));
				// DateTime is a value type, so date is never null and both date filters are always
				// added.
				if (date!=null)
					c = c.Add(Expression.Le("ID.InDate", date));
				if (date!=null)
					c = c.Add(Expression.Or(Expression.IsNull("OutDate"), Expression.Ge("OutDate", date)));
				// UniqueResult throws when more than one contract covers the date, which lands in
				// the catch and yields -1.
				return Convert.ToDouble(c.UniqueResult());
			}
			catch (Exception ex)
			{
				Log.Write(ex.ToString(), Log.ERROR);
				return -1;
			}
		}
        #region ListByEmployeeX metodos
        /// <summary>
		/// Devuelve los objetos OrgEmpEmployeeInOut de un trabajador
		/// </summary>
		public List<Orh_Emp_EmployeeInOut> ListByEmployee(int employeeID)
		{
			try
			{
				BurrowFramework framework = new BurrowFramework();
				ISession session = framework.GetSession();

				// All six associations are fetched eagerly so the returned objects can be used
				// after the session is gone without lazy-load errors.
				return (session.CreateCriteria(typeof(Orh_Emp_EmployeeInOut))
						.Add(Expression.Eq("ID.EmployeeId", employeeID))
						.SetFetchMode("InReason", FetchMode.Eager)
						.SetFetchMode("EmpContractType", FetchMode.Eager)
						.SetFetchMode("EmpContractCenter", FetchMode.Eager)
						.SetFetchMode("OutReason", FetchMode.Eager)
						.SetFetchMode("Agreement", FetchMode.Eager)
						.SetFetchMode("Employee", FetchMode.Eager)
						.List<Orh_Emp_EmployeeInOut>()) as List<Orh_Emp_EmployeeInOut>;
			}
			catch (Exception ex)
			{
				Log.Write("Orh_Emp_EmployeeInOutDao.ListByEmployee() empID="+employeeID.ToString() + ex.ToString(), Log.ERROR);
				// Errors give an empty list, never null, so callers cannot tell a failed query
				// from an employee with no records.
				return new List<Orh_Emp_EmployeeInOut>();
			}
		}

		/// <summary>
		/// Devuelve el objeto OrgEmpEmployeeInOut de un trabajador para una fecha de alta
		/// </summary>
		public Orh_Emp_EmployeeInOut GetByEmpByInDateEager(int employeeID, DateTime inDate)
		{
			try
			{
				BurrowFramework framework = new BurrowFramework();
				ISession session = framework.GetSession();
		
				List<Orh_Emp_EmployeeInOut> result = session.CreateCriteria(typeof (Orh_Emp_EmployeeInOut))
					.Add(Expression.Eq("ID.EmployeeId", employeeID))
					.Add(Expression.Eq("ID.InDate", inDate))
					.SetFetchMode("InReason", FetchMode.Eager)
					.SetFetchMode("EmpContractType", FetchMode.Eager)
					.SetFetchMode("EmpContractCenter", FetchMode.Eager)
					.SetFetchMode("OutReason", FetchMode.Eager)
					.SetFetchMode("Agreement", FetchMode.Eager)
					.SetFetchMode("Employee", FetchMode.Eager).List<Orh_Emp_EmployeeInOut>() as List<Orh_Emp_EmployeeInOut>;
				if (result != null)
				{
					// Employee and in date form the key, so at most one row is expected; any other
					// count returns null.
					if (result.Count == 1)
						return result[0];
					else
						return null;
				}
				else
					return null;

			}
			catch (Exception ex)
			{
				Log.Write("Orh_Emp_EmployeeInOutDao.GetByEmpByInDateEager() empID=" + employeeID.ToString() + ex.ToString(), Log.ERROR);
				return null;
			}
		}
        #endregion

        #region ListByWorkCenter... metodos
        /// <summary>
        /// Constuye y ejecuta una sentencia SQL que devuelve la info de los empleados de un CT (employee, jornadaLaboral)
        /// </summary>
        /// <returns>una colección (DataTable) </returns>
        public DataTable ListEmployeeWorkingPercentageByWorkCenter(int workCenterID)
        {
            try
            {
                // The stored procedure takes the work center id as its only positional parameter,
                // so the array order must match the procedure's parameter order.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeInOut_ListByWorkCenter", new object[] { workCenterID });
                // ds.Tables[0] throws rather than returning null when the procedure gives no
                // result set, and only SqlException is caught here.
                if (ds.Tables[0] != null)
                {
                    // The text is already concatenated before string.Format, so the empty argument
                    // array is never used.
                    Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.ListEmployeeWorkingPercentageByWorkCenter() workCenterID: " + workCenterID.ToString(), new object[0]), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                // The exception text is passed as a format argument but the message has no
                // placeholder, so it never reaches the log.
                Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.ListEmployeeWorkingPercentageByWorkCenter() workCenterID: " + workCenterID.ToString(), ex.ToString()), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Constuye y ejecuta una sentencia SQL que devuelve la info de los empleados de un CT (employee, jornadaLaboral), en un rango de fechas
        /// </summary>
        /// <returns>una colección (DataTable) </returns>
        public DataTable ListEmployeeWorkingPercentageByWorkCenterByDates(int workCenterID, DateTime begin, DateTime end)
        {
            try
            {
                // Parameter order is work center, begin, end and must match the procedure's
                // signature.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeInOut_ListByWorkCenterByDates", new object[] { workCenterID, begin, end });
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.ListEmployeeWorkingPercentageByWorkCenterByDates() workCenterID: " + workCenterID.ToString()
                                                                                    + ", begin: " + begin.ToShortDateString()
                                                                                    + ", end: " + end.ToShortDateString(), new object[0]), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.ListEmployeeWorkingPercentageByWorkCenterByDates() workCenterID: " + workCenterID.ToString()
                                                                                    + ", begin: " + begin.ToShortDateString()
                                                                                    + ", end: " + end.ToShortDateString()
                                                                ,ex.ToString()), Log.ERROR);
                return null;
            }
        }
        #endregion

        #region ListIn... metodos
        /// <summary>
        /// Constuye y ejecuta una sentencia SQL que devuelve la info de los empleados de todos los CT (employee, employeeInOut, workCenter), en un rango de fechas
        /// </summary>
        /// <returns>una colección (DataTable) </returns>
        public DataTable GetInfoForAllCentersEmployeesTree(DateTime begin, DateTime end)
        {
            try
            {
                // The third parameter is a key the procedure needs alongside the date range.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeInOut_GetInfoForAllCentersEmployeesTree", new object[] { begin, end,"YOUR_ENCRYPTION_KEY" });
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.GetInfoForAllCentersEmployeesTree() begin: " + begin.ToShortDateString()
                                                                                                                 + ", end: " + end.ToShortDateString(), new object[0]), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.GetInfoForAllCentersEmployeesTree() begin: " + begin.ToShortDateString()
                                                                                                            + ", end: " + end.ToShortDateString(),ex.ToString()), Log.ERROR);
                return null;
            }
        }
        #endregion



        /// <summary>
		/// Devuelve los objetos OrgEmpEmployeeInOut de los trabajadores que estaban en el centro de trabajo Y en algún momento del intervalo (BEGIN-END), incluidos los ilimitados
		/// 
		/// SELECT * FROM Orh_Emp_EmployeeInOut
		/// WHERE  (
		///		   (InDate<=@BEGIN AND OutDate>=@BEGIN)    OR (InDate<=@END AND OutDate IS NULL)        OR (InDate>=@BEGIN AND InDate<=@END)   
		///		   )
		/// 
		/// Sea A=(InDate<=@BEGIN AND OutDate>=@BEGIN) Sea B=(InDate<=@END    AND OutDate IS NULL) Sea C=(@BEGIN<=InDate<=@END)
		/// LISTAR ssi ( A U B U C )
		/// 
		///		  |----|-----|-----|----> Tiempo
		///		 IN                END
		///		  |----A-----|
		///			     |--B--->
		///		        |--C--|
		/// </summary>
        public List<Orh_Emp_EmployeeInOut> ListByWorkCenterByDates(Gen_AdministrationItem workCenter, DateTime begin, DateTime end)
		{
			try
			{
                // The center is reloaded through GetEncryptedOrNot so the criteria compares
                // against the mapped entity, not the caller's instance.
                Gen_AdministrationItem centroTinCodify = new Gen_AdministrationItemDao().GetEncryptedOrNot(workCenter.ID);
                
				BurrowFramework framework = new BurrowFramework();
				ISession session = framework.GetSession();
		        
                // A row matches if any branch holds: open at begin, still open without end and
                // started by end, or started inside the range.
                Disjunction intervals = new Disjunction();
                // Example: range 1-31 March, contract 15 Feb to 10 Mar matches this branch because
                // it starts before and ends after 1 March.
                intervals.Add(Expression.And(Expression.Le("ID.InDate", begin), Expression.Ge("OutDate", begin)));
                intervals.Add(Expression.And(Expression.Le("ID.InDate", end),   Expression.IsNull("OutDate")));
                // A contract from 10 to 20 March matches only here; one starting mid-range and
                // ending after end matches here too.
                intervals.Add(Expression.And(Expression.Ge("ID.InDate", begin), Expression.Le("ID.InDate", end)));            
            
				return (session.CreateCriteria(typeof(Orh_Emp_EmployeeInOut))
						.Add(Expression.Eq("EmpContractCenter", centroTinCodify))
                        .Add(intervals)
						.SetFetchMode("InReason", FetchMode.Eager)
						.SetFetchMode("EmpContractType", FetchMode.Eager)
						.SetFetchMode("EmpContractCenter", FetchMode.Eager)
						.SetFetchMode("OutReason", FetchMode.Eager)
						.SetFetchMode("Agreement", FetchMode.Eager)
						.SetFetchMode("Employee", FetchMode.Eager)
						.List<Orh_Emp_EmployeeInOut>()) as List<Orh_Emp_EmployeeInOut>;
			}
			catch (Exception ex)
			{
                // Only the exception message is logged here, without the stack trace.
                Log.Write("Orh_Emp_EmployeeInOutDao.ListByWorkCenterByDates() workCenter= "+workCenter+"ex="+ex.Message, Log.ERROR);
				return new List<Orh_Emp_EmployeeInOut>();
			}
		}



        /// <summary>
        /// Devuelve los objetos OrgEmpEmployeeInOut de los trabajadores de un empleado EN algún momento del intervalo (BEGIN-END), incluidos los ilimitados
        /// </summary>
        public List<Orh_Emp_EmployeeInOut> ListByEmployeeByDates(int empID, DateTime begin, DateTime end)
        {
            try
            {
                // The employee is loaded first because the criteria filters on the Employee
                // association, not on the key column.
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);

                BurrowFramework framework = new BurrowFramework();
                ISession session = framework.GetSession();

                Disjunction intervals = new Disjunction();
                intervals.Add(Expression.And(Expression.Le("ID.InDate", begin), Expression.Ge("OutDate", begin)));
                intervals.Add(Expression.And(Expression.Le("ID.InDate", end), Expression.IsNull("OutDate")));
                intervals.Add(Expression.And(Expression.Ge("ID.InDate", begin), Expression.Le("ID.InDate", end)));

                return (session.CreateCriteria(typeof(Orh_Emp_EmployeeInOut))
                        .Add(Expression.Eq("Employee", emp))
                        .Add(intervals)
                        .SetFetchMode("InReason", FetchMode.Eager)
                        .SetFetchMode("EmpContractType", FetchMode.Eager)
                        .SetFetchMode("EmpContractCenter", FetchMode.Eager)
                        .SetFetchMode("OutReason", FetchMode.Eager)
                        .SetFetchMode("Agreement", FetchMode.Eager)
                        .SetFetchMode("Employee", FetchMode.Eager)
                        .List<Orh_Emp_EmployeeInOut>()) as List<Orh_Emp_EmployeeInOut>;
            }
            catch (Exception ex)
            {
                Log.Write("Orh_Emp_EmployeeInOutDao.ListByEmployeeByDates() EmployeeID= " + empID + "ex=" + ex.Message, Log.ERROR);
                return new List<Orh_Emp_EmployeeInOut>();
            }
        }

		/// <summary>
		/// Devuelve los objetos OrgEmpEmployeeInOut de los trabajadores cuyo estado es empStatus
		/// 
		/// SELECT * FROM Orh_Emp_EmployeeInOut
		/// WHERE  (	ID.EmployeeId IN ( SELECT ID FROM Orh_Emp_Employee WHERE Status=@empStatus )				)
		/// 
		/// </summary>
		public List<Orh_Emp_EmployeeInOut> ListByEmployeeStatus(char empStatus)
		{
			try
			{

				// The subquery selects ids of employees with the given status, and the outer query
				// keeps their in/out rows.
				DetachedCriteria subQuery = DetachedCriteria.For<Orh_Emp_Employee>()
						.SetProjection(Projections.Property("ID"))
						.Add(Expression.Eq("Status", empStatus));

				BurrowFramework framework = new BurrowFramework();
				ISession session = framework.GetSession();

				return (session.CreateCriteria(typeof(Orh_Emp_EmployeeInOut))
						.Add(Subqueries.PropertyIn("ID.EmployeeId", subQuery))
						.SetFetchMode("InReason", FetchMode.Eager)
						.SetFetchMode("EmpContractType", FetchMode.Eager)
						.SetFetchMode("EmpContractCenter", FetchMode.Eager)
						.SetFetchMode("OutReason", FetchMode.Eager)
						.SetFetchMode("Agreement", FetchMode.Eager)
						.SetFetchMode("Employee", FetchMode.Eager)
						.List<Orh_Emp_EmployeeInOut>()) as List<Orh_Emp_EmployeeInOut>;
			}
			catch (Exception ex)
			{
				// The log text names ListByEmployee although it is written from this method.
				Log.Write("Orh_Emp_EmployeeInOutDao.ListByEmployee() empStatus="+empStatus.ToString() + ex.ToString(), Log.ERROR);
				return new List<Orh_Emp_EmployeeInOut>();
			}
		}

        /// <summary>
        /// Constuye y ejecuta una sentencia SQL que devuelve la info de los empleados de segun el valor de su campo Status
        /// </summary>
        /// <returns>una colección (DataTable) </returns>
        public DataTable GetInfoByEmployeeStatus(char empStatus)
        {
            try
            {
                // Status goes first and the key second, in the order the procedure expects.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeInOut_GetInfoByEmployeeStatus", new object[] { empStatus, "YOUR_ENCRYPTION_KEY" });
                if (ds.Tables[0] != null)
                {
                    // The log text names GetInfoForAllCentersEmployeesTree although it is written
                    // from this method.
                    Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.GetInfoForAllCentersEmployeesTree() empStatus: " + empStatus, new object[0]), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("Orh_Emp_EmployeeInOutDao.GetInfoForAllCentersEmployeesTree() empStatus: " + empStatus, ex.ToString()), Log.ERROR);
                return null;
            }
        }
	}
}
