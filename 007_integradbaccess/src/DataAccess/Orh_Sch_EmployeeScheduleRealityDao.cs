using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Burrow;//framwork
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate.Criterion;
using System.Collections;
using System.Data.SqlClient;
using integradbaccess.util;
using System.Configuration;
using System.Data;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Data access for Orh_Sch_EmployeeScheduleReality. The list queries go through NHibernate
    /// criteria on the Burrow session. The bulk operations and summaries call stored procedures
    /// through SqlHelper, using the "conn" app setting. SQL failures are logged, mailed and
    /// reported as null or false.
    /// </summary>
    public class Orh_Sch_EmployeeScheduleRealityDao : GenericDao<Orh_Sch_EmployeeScheduleReality, int>, IOrh_Sch_EmployeeScheduleRealityDao
    {
        /// <summary>
        /// Lista de horarios de un empleado en un rango de fechas, asociado a un calendario de trabajo determinado
        /// </summary>
        /// <param name="empID">Id de Empleado</param>
        /// <param name="beginDate">Inicio de Rango de Fecha</param>
        /// <param name="endDate">Fin de Rango de Fecha</param>
        /// <param name="calendarID">Calendario de Trabajo (-1 para todos)</param>
        /// <returns>Lista de horarios de los empleados</returns>
        public List<Orh_Sch_EmployeeScheduleReality> ListByEmployeeByDateRangeByWorkingCalendar(int empID, DateTime beginDate, DateTime endDate, int calendarID)
        {
            try
            {
                // NHibernate's Load can return a proxy without querying, so an unknown ID may not
                // fail here. If it fails, that happens later, when the proxy is used.
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_EmployeeScheduleReality));
                // -1 means "all calendars". Any other value adds an equality filter on a loaded
                // calendar, so a real calendar ID is required.
                if (calendarID != -1)
                {
                    Orh_Hol_WorkingCalendar wk = new Orh_Hol_WorkingCalendarDao().Load(calendarID);
                    // Between includes both ends in SQL. Rows dated exactly beginDate or endDate
                    // are returned, and a time part on endDate limits how much of that day
                    // matches.
                    crit.Add(Restrictions.Eq("Employee", emp) && Restrictions.Between("DayDate", beginDate, endDate)
                        && Restrictions.Eq("WorkingCalendar", wk));
                }
                else
                {
                    crit.Add(Restrictions.Eq("Employee", emp) && Restrictions.Between("DayDate", beginDate, endDate));

                }
                // The returned list holds the mapped entities for the single employee, filtered by
                // date and, when given, by calendar.
                return (crit.List<Orh_Sch_EmployeeScheduleReality>() as List<Orh_Sch_EmployeeScheduleReality>);
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ListByEmployeeByDateRangeByWorkingCalendar:  empID=" + empID + " begin=" +
                    beginDate.ToShortDateString() + " end= " + endDate.ToShortDateString() + " calendar= " + calendarID + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Lista de horarios de un empleado en un rango de fechas
        /// </summary>
        /// <param name="empID">Id de Empleado</param>
        /// <param name="beginDate">Inicio de Rango de Fecha</param>
        /// <param name="endDate">Fin de Rango de Fecha</param>
        /// <returns>Lista de horarios de los empleados</returns>
        public List<Orh_Sch_EmployeeScheduleReality> ListByEmployeeByDateRange(int empID, DateTime beginDate, DateTime endDate)
        {
            try
            {
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_EmployeeScheduleReality));
                
                    // Same filter as the calendar overload with calendarID = -1.
                    crit.Add(Restrictions.Eq("Employee", emp) && Restrictions.Between("DayDate", beginDate, endDate));
                   
                return (crit.List<Orh_Sch_EmployeeScheduleReality>() as List<Orh_Sch_EmployeeScheduleReality>);
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ListByEmployeeByDateRangeByWorkingCalendar:  empID=" + empID + " begin=" +
                    beginDate.ToShortDateString() + " end= " + endDate.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Lista de horarios del Centro de Trabajo en un rango de fechas
        /// </summary>
        /// <param name="workCenterID">Id de Centro de Trabajo</param>
        /// <param name="beginDate">Inicio de Rango de Fecha</param>
        /// <param name="endDate">Fin de Rango de Fecha</param>
        /// <returns>Lista de horarios del Centro de Trabajo</returns>
        public List<Orh_Sch_EmployeeScheduleReality> ListByWorkCenterByDateRange(int workCenterID, DateTime beginDate, DateTime endDate)
        {
            try
            {
                Gen_AdministrationItem center = new Gen_AdministrationItemDao().GetEncryptedOrNot(workCenterID);
                // The fetch map is built here, but this query does not use it.
                IDictionary fetch = new Dictionary<string, FetchMode>();
                fetch.Add("ID", FetchMode.Join);
                // The subquery projects the IDs of every working calendar linked to the centre.
                // Schedules match when their calendar is among them, whichever employee they
                // belong to.
                DetachedCriteria subCrit = DetachedCriteria.For<R_Hol_WorkingCalendar_WorkCenter>().SetProjection(Projections.Property("ID.WorkingCalendarID")).
                    Add(Restrictions.Eq("WorkCenter", center));
                ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_EmployeeScheduleReality));
                // A centre with no linked calendars gives an empty subquery, and therefore no
                // rows.
                crit.Add(Subqueries.PropertyIn("WorkingCalendar", subCrit) && Restrictions.Between("DayDate", beginDate, endDate));
                return (crit.List<Orh_Sch_EmployeeScheduleReality>() as List<Orh_Sch_EmployeeScheduleReality>);
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ListByWorkCenterByDateRange:  center=" + workCenterID + " begin=" +
                    beginDate.ToShortDateString() + " end= " + endDate.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }

        public List<Orh_Sch_EmployeeScheduleReality> ListByDateRange(DateTime beginDate, DateTime endDate)
        {
            try
            {
                IDictionary fetch = new Dictionary<string, FetchMode>();
                fetch.Add("ID", FetchMode.Join);
                // The fetch map asks ListByCriteria to join the ID association. Every schedule in
                // the date range is returned, whatever the employee, calendar or centre.
                return ListByCriteria(fetch, Restrictions.Between("DayDate", beginDate, endDate));
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ListByWorkCenterByDateRange:  begin=" + beginDate.ToShortDateString() + " end= " +
                    endDate.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Lista de horarios de los centros a los que un usuario tiene acceso en un rango de fechas
        /// </summary>
        /// <param name="centers">Lista de Id de Centros</param>
        /// <param name="from">Inicio de Rango de Fecha</param>
        /// <param name="to">Fin de Rango de Fecha</param>
        /// <returns>Lista de horarios de los centros a los que un usuario tiene acceso</returns>
        public List<Orh_Sch_EmployeeScheduleReality> ListByUserCentersByDateRange(string centers, DateTime from, DateTime to)
        {
            // centers is a comma-separated list of centre IDs. Each entry must parse as an int,
            // and spaces around a comma are passed to Convert.ToInt32 unchanged.
            string[] centersID = centers.Split(',');
            List<Orh_Sch_EmployeeScheduleReality> lista = new List<Orh_Sch_EmployeeScheduleReality>();
            if (centersID.Length > 0)
            {
                try
                {
                    // One query is run per centre and the results are concatenated. A schedule
                    // whose calendar is linked to two listed centres appears once for each.
                    for (int i = 0; i < centersID.Length; i++)
                    {
                        // The centre is fetched through GetEncryptedOrNot, the same lookup used in
                        // ListByWorkCenterByDateRange, so both methods resolve centres the same
                        // way.
                        Gen_AdministrationItem center = new Gen_AdministrationItemDao().GetEncryptedOrNot(Convert.ToInt32(centersID[i]));

                     
                        IDictionary fetch = new Dictionary<string, FetchMode>(); 
                        fetch.Add("ID", FetchMode.Join);
                        DetachedCriteria subCrit = DetachedCriteria.For<R_Hol_WorkingCalendar_WorkCenter>().SetProjection(Projections.Property("ID.WorkingCalendarID")).
                            Add(Restrictions.Eq("WorkCenter", center));
                        ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_EmployeeScheduleReality));
                        crit.Add(Subqueries.PropertyIn("WorkingCalendar", subCrit) && Restrictions.Between("DayDate", from, to));
                        // Results accumulate across iterations. A SqlException on any centre
                        // discards the rows already gathered and returns null.
                        lista.AddRange((crit.List<Orh_Sch_EmployeeScheduleReality>() as List<Orh_Sch_EmployeeScheduleReality>));
                    }
                    return lista;
                }
                catch (SqlException ex)
                {
                    string message = "Orh_Sch_EmployeeScheduleReality.ListByUserCentersByDateRange: begin=" + from.ToShortDateString() + " end=" +
                    to.ToShortDateString() + "; "+ex.ToString();
                    Log.Write(message, log4net.Core.Level.Error);
                    MailSend.SendMailErrorOnCatchOnDataAccess(message);
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Metodo que aplica los request a la tabla Emp_Sch_ EmployeeScheduleReality
        /// </summary>
        /// <param name="empID">Id Empleado</param>
        /// <returns>DataTable Resultado de la operación</returns>
        public DataTable ApplyScheduleRequestsToReality(int empID, int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // Arguments are passed by position. Their order must match the stored procedure's
                // parameter list: employee, calendar, begin, end.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_ApplyScheduleRequestsToReality",empID,
                                     calendarID, begin, end);
                // Only the first result table is returned. Any further tables produced by the
                // procedure are ignored.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ApplyScheduleRequestsToReality: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                   // The Info log entry is written only when a table came back.
                   return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                // SQL errors are logged and mailed, then turned into a null result. Callers must
                // treat null as failure.
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ApplyScheduleRequestsToReality: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo que aplica todos los request a la tabla Emp_Sch_ EmployeeScheduleReality
        /// </summary>
        /// <param name="begin">Fecha de entrada</param>
        /// <param name="end">Fecha de salida</param>
        /// <returns>DataTable Resultado de la operación</returns>
        public DataTable ApplyAllScheduleRequestsToReality(int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // This is the calendar-wide form of ApplyScheduleRequestsToReality, with no
                // employee argument. Parameter order is calendar, begin, end.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_ApplyAllScheduleRequestsToReality", 
                                     calendarID, begin, end);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ApplyAllScheduleRequestsToReality: workingCalendarID=" + calendarID   + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ApplyAllScheduleRequestsToReality: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo para aplicar los Request en determinado rango de fechas a las realidades evaluando estatus 
        /// </summary>
        /// <param name="empID">Codigo de Empleado</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <param name="begin">Fecha desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <param name="status">Estatus a evaluar</param>
        /// <returns>DataTable Resultado de la Operación</returns>
        public DataTable ApplyScheduleRequestsToRealityWithStatus(int empID, int calendarID, DateTime begin, DateTime end, Char status)
        {
            try
            {
                // status is passed as a single char after the date range. The procedure decides
                // which request states it matches.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_ApplyScheduleRequestsToRealityWithStatus",empID,
                                     calendarID, begin, end, status);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ApplyScheduleRequestsToRealityWithStatus: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ApplyScheduleRequestsToRealityWithStatus: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo para aplicar todos los Request en determinado rango de fechas a las realidades evaluando estatus 
        /// </summary>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <param name="begin">Fecha desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <param name="status">Estatus a evaluar</param>
        /// <returns>DataTable Resultado de la Operación</returns>
        public DataTable ApplyAllScheduleRequestsToRealityWithStatus(int calendarID, DateTime begin, DateTime end, Char status)
        {
            try
            {
                // This is the calendar-wide form of the status variant. status is the last
                // positional argument.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_ApplyAllScheduleRequestsToRealityWithStatus",
                                     calendarID, begin, end, status);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ApplyAllScheduleRequestsToRealityWithStatus: workingCalendarID=" + calendarID  + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ApplyAllScheduleRequestsToRealityWithStatus: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo que elimina las realidades de los empleados para dichas fechas en un calendario de trabajo determinado
        /// </summary>
        /// <param name="calendarID">Calendario de Trabajo a eliminar</param>
        /// <param name="beginDate">fecha de inicio del rango de fecha a eliminar</param>
        /// <param name="endDate">fecha final del rango de fechas a eliminar</param>
        /// <param name="allMondays">Todos los lunes</param>
        /// <param name="allTuesdays">Todos los martes</param>
        /// <param name="allWednesdays">Todos los miercoles</param>
        /// <param name="allThursdays">Todos los Jueves</param>
        /// <param name="allFridays">Todos los viernes</param>
        /// <param name="allSaturdays">Todos los sabados</param>
        /// <param name="allSundays">Todos los domingos</param>
        /// <param name="employeesIDList">Lista de Empleados a eliminar</param>
        /// <returns></returns>
        public Boolean DeleteEmployeeRealityMassiveWithEmpList(int calendarID, DateTime beginDate, DateTime endDate, Boolean allMondays, Boolean allTuesdays, Boolean allWednesdays, Boolean allThursdays,
                                                  Boolean allFridays, Boolean allSaturdays, Boolean allSundays, List<int> employeesIDList)
        {
            int cont = 0;
            // A null or empty employee list returns false without reaching the database. A false
            // result therefore does not tell the caller whether the database was called.
            if (employeesIDList != null)
            {
                if (employeesIDList.Count > 0)
                {
                    // The ID list is seeded with the first employee, and the loop skips that first
                    // element by using cont as a position counter. For example, [4, 7, 9] becomes
                    // "4,7,9". Duplicate IDs stay in the string as given.
                    string empList = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        // cont is 0 only on the first pass, so the first ID is never appended
                        // twice.
                        if (cont != 0)
                            empList += "," + empID.ToString();
                        cont = cont + 1;
                    }
                    try
                    {
                        // The stored procedure receives the employee IDs as one comma-separated
                        // string. The seven weekday flags are passed by position, Monday through
                        // Sunday, after the date range. They must stay in the procedure's
                        // parameter order.
                        SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_DeleteMassiveByEmpList",
                            calendarID, beginDate, endDate, allMondays, allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays, allSundays, empList);
                        Log.Write("Orh_Sch_EmployeeScheduleRealityDao.DeleteEmployeeRealityMassiveWithEmpList: calendarID=" + calendarID + " begin="
                            + beginDate.ToShortDateString() + " end=" + endDate.ToShortDateString() + "empList= " + empList, log4net.Core.Level.Info);
                        return true;
                    }
                    catch (SqlException ex)
                    {
                        string message = "Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeRealityMassiveWithEmpList: calendarID=" + calendarID + " begin=" +
                            beginDate.ToShortDateString() + "empList= " + empList + "; " + ex.ToString();
                        Log.Write(message, log4net.Core.Level.Error);
                        MailSend.SendMailErrorOnCatchOnDataAccess(message);
                        return false;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Metodo que envia las realidades a recursos humanos por empleado, calendario y rango de fechas
        /// </summary>
        /// <param name="empID">Codigo de Empleado</param>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean SendRealitiesToHumanResources(int empID, int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // The procedure returns no result set here. Success means only that no
                // SqlException was raised, not that any rows changed.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_SendRealitiesToHumanResources",
                                   empID, calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.SendRealitiesToHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.SendRealitiesToHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que envia todas las realidades a recursos humanos por  calendario y rango de fechas
        /// </summary>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean SendAllRealitiesToHumanResources(int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // This applies to every employee on the calendar within the dates. The return
                // value does not report how many realities were sent.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_SendAllRealitiesToHumanResources",
                                   calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.SendAllRealitiesToHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.SendAllRealitiesToHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que valida realidades por recursos humanos por empleado, calendario y rango de fechas
        /// </summary>
        /// <param name="empID">Codigo de Empleado</param>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean ValidateRealitiesByHumanResources(int empID, int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // As with sending, true means the call completed without an SQL error.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_ValidateRealitiesByHumanResources",
                                   empID, calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ValidateRealitiesByHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ValidateRealitiesByHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que valida todas las realidades por recursos humanos por calendario y rango de fechas
        /// </summary>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean ValidateAllRealitiesByHumanResources(int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // Validation applies to the whole calendar in the date range. Other exceptions are
                // not caught and reach the caller.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_ValidateAllRealitiesByHumanResources",
                                   calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ValidateAllRealitiesByHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ValidateAllRealitiesByHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que Rechaza las realidades por recursos humanos por empleado, calendario y rango de fechas
        /// </summary>
        /// <param name="empID">Codigo de Empleado</param>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean RejectRealitiesByHumanResources(int empID, int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // Rejection for one employee. Parameter order matches the send and validate calls:
                // employee, calendar, begin, end.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_RejectRealitiesByHumanResources",
                                   empID, calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.RejectRealitiesByHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.RejectRealitiesByHumanResources: workingCalendarID=" + calendarID + " empID=" + empID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que RECHACE todas las realidades por recursos humanos por calendario y rango de fechas
        /// </summary>
        /// <param name="calendarID">Calendario de trabajo</param>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns></returns>
        public Boolean RejectAllRealitiesByHumanResources(int calendarID, DateTime begin, DateTime end)
        {
            try
            {
                // Rejection for the whole calendar in the range. Only SqlException is turned into
                // false.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleReality_RejectAllRealitiesByHumanResources",
                                   calendarID, begin, end);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.RejectAllRealitiesByHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString(), log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.RejectAllRealitiesByHumanResources: workingCalendarID=" + calendarID + " begin=" +
                    begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
        /// <summary>
        /// Metodo que trae el resumen semanal de realidades
        /// </summary>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <param name="workCenterID">Centro de trabajo</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <returns>DataTable con el resumen semanal de realidades</returns>
        public DataTable GetWeeklySummary(DateTime begin, DateTime end, int workCenterID, int calendarID)
        {
            try
            {
                // The centre and calendar follow the dates here, unlike the apply methods, where
                // the calendar comes first.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_GetSummary", begin, end, workCenterID, calendarID);
                if (ds.Tables[0] != null)
                {
                    // The log shows the full DateTime values, including time, rather than the
                    // short date used elsewhere.
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.GetWeeklySummary: workingCalendarID=" + calendarID   + " begin=" +
                    begin + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.GetWeeklySummary: workingCalendarID=" + calendarID  + " begin=" +
                    begin + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo que trae el resumen de horas extras
        /// </summary>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <param name="workCenterID">Centro de trabajo</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <returns>DataTable con el resumen de horas extras</returns>
        public DataTable GetExtraHoursSummary(DateTime begin, DateTime end, int workCenterID, int calendarID)
        {
            try
            {
                // Same argument order as GetWeeklySummary: begin, end, centre, calendar.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_GetExtraHoursSummary", begin, end, workCenterID, calendarID);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.GetExtraHoursSummary: workingCalendarID=" + calendarID + " begin=" +
                    begin + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.GetExtraHoursSummary: workingCalendarID=" + calendarID + " begin=" +
                    begin + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo que trae el resumen mensual de horas reales y de contrato
        /// </summary>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <param name="workCenterID">Centro de trabajo</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <returns>DataTable con el resumen mensual de horas reales y de contrato</returns>
        public DataTable GetRealAndContractSummaryByMonth(DateTime begin, DateTime end, int workCenterID, int calendarID)
        {
            try
            {
                // Monthly real and contract hours for one centre and calendar. Only the first
                // table is returned.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_GetRealAndContractSummaryByMonth", begin, end, workCenterID, calendarID);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.GetRealAndContractSummaryByMonth: workingCalendarID=" + calendarID + " begin=" +
                    begin + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.GetRealAndContractSummaryByMonth: workingCalendarID=" + calendarID + " begin=" +
                    begin + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo que trae el resumen mensual de horas reales y de contrato de todos los centros
        /// </summary>
        /// <param name="begin">Fecha Desde</param>
        /// <param name="end">Fecha Hasta</param>
        /// <returns>DataTable con el resumen mensual de horas reales y de contrato</returns>
        public DataTable GetRealAndContractSummaryByMonthAllCenters(DateTime begin, DateTime end)
        {
            try
            {
                // This variant takes only the date range and covers all centres.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_GetRealAndContractSummaryByMonthAllCenters", begin, end);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.GetRealAndContractSummaryByMonthAllCenters: begin=" +
                    begin + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.GetRealAndContractSummaryByMonthAllCenters: begin=" +
                    begin + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }    
        /// <summary>
        /// Metodo para verificacion de tiempo de minutos individual
        /// </summary>
        /// <param name="workingCalendarID">Calendario de Trabajo</param>
        /// <param name="date">Dia</param>
        /// <param name="start">Hora de entrada</param>
        /// <param name="end">Hora de Salida</param>
        /// <param name="empID">Empleado a comparar</param>
        /// <returns>DataTable con la tota de horas disponibles</returns>
        public DataTable AddEmpIndividualRealityCheckingWarnings(int workingCalendarID, DateTime date, DateTime start, DateTime end, int empID)
        {
            try
            {
                // The overload without status calls the procedure without the status suffix. start
                // and end are full DateTime values, passed alongside date.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_AddEmpIndividualRealityCheckingWarnings",
                                     workingCalendarID, date, start, end, empID);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.AddEmpIndividualRealityCheckingWarnings: day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.AddEmpIndividualRealityCheckingWarnings:  day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo para verificacion de tiempo de minutos individual y estatus
        /// </summary>
        /// <param name="workingCalendarID">Calendario de Trabajo</param>
        /// <param name="date">Dia</param>
        /// <param name="start">Hora de entrada</param>
        /// <param name="end">Hora de Salida</param>
        /// <param name="empID">Empleado a comparar</param>
        /// <param name="status">Estatus</param>
        /// <returns>DataTable con la tota de horas disponibles</returns>
        public DataTable AddEmpIndividualRealityCheckingWarnings(int workingCalendarID, DateTime date, DateTime start, DateTime end, int empID, char status)
        {
            try
            {
                // This overload differs only by the trailing status char and calls the
                // status-specific procedure.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_AddEmpIndividualRealityCheckingWarningsWithStatus",
                                     workingCalendarID, date, start, end, empID, status);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.AddEmpIndividualRealityCheckingWarnings: day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.AddEmpIndividualRealityCheckingWarnings:  day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo para verificacion de tiempo de minutos individual
        /// </summary>
        /// <param name="workingCalendarID">Calendario de Trabajo</param>
        /// <param name="date">Dia</param>
        /// <param name="start">Hora de entrada</param>
        /// <param name="end">Hora de Salida</param>
        /// <param name="empID">Empleado a comparar</param>
        /// <param name="realityToEditID">ID de la realidad que se esta modificando</param>
        /// <returns>DataTable con la tota de horas disponibles</returns>
        public DataTable EditEmpIndividualRealityCheckingWarnings(int workingCalendarID, DateTime date, DateTime start, DateTime end, int empID, int realityToEditID)
        {
            try
            {
                // realityToEditID is passed after the employee, so the procedure can tell which
                // existing reality the edit refers to.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                     "I_EmployeeScheduleReality_EditEmpIndividualRealityCheckingWarnings",
                                     workingCalendarID, date, start, end, empID, realityToEditID);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRealityDao.EditEmpIndividualRealityCheckingWarnings: day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end, log4net.Core.Level.Info);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.EditEmpIndividualRealityCheckingWarnings:  day=" + date + " workingCalendarID=" + workingCalendarID + " begin=" +
                    start + " end= " + end + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return null;
            }
        }
        /// <summary>
        /// Metodo para verificacion de tiempo de minutos desde una lista de empleados
        /// </summary>
        /// <param name="empsToInsert">Lista de empleados en la que se efectuara la inserción de los schedules</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <param name="from">Fecha desde</param>
        /// <param name="to">Fecha hasta</param>
        /// <returns>true si la operación se realizó correctamente</returns>
        public Boolean AddEmployeesFromListCheckingWarnings(string empsToInsert, int calendarID, DateTime from, DateTime to)
        {
            try
            {
                // empsToInsert is passed through untouched as one string. Its format is whatever
                // the procedure parses.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                   "I_EmployeeScheduleReality_AddEmployeesFromListCheckingWarnings",
                                   empsToInsert, calendarID, from, to);
                 Log.Write("Orh_Sch_EmployeeScheduleRealityDao.AddEmployeesFromListCheckingWarnings: empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" +
                    from + " end= " + to, log4net.Core.Level.Info);
                 return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.AddEmployeesFromListCheckingWarnings:  empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" +
                    from + " end= " + to + ";" + ex.ToString();
                // Here the mail is sent before the log entry is written, the reverse of the other
                // catch blocks.
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                Log.Write(message, log4net.Core.Level.Error);
                return false;
            }
        }
        /// <summary>
        /// Metodo para verificacion de tiempo de minutos desde una lista de empleados y con un status determinado
        /// </summary>
        /// <param name="empsToInsert">Lista de empleados en la que se efectuara la inserción de los schedules</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        /// <param name="from">Fecha desde</param>
        /// <param name="to">Fecha hasta</param>
        /// <param name="status">Estatus en el que se realizaran los Inserts</param>
        /// <returns>true si la operación se realizó correctamente</returns>
        public Boolean AddEmployeesFromListCheckingWarnings(string empsToInsert, int calendarID, DateTime from, DateTime to, char status)
        {
            try
            {
                // Same as the overload above, with status appended as the last positional
                // argument.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                   "I_EmployeeScheduleReality_AddEmployeesFromListCheckingWarningsWithStatus",
                                   empsToInsert, calendarID, from, to, status);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.AddEmployeesFromListCheckingWarnings: empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" +
                   from + " end= " + to, log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.AddEmployeesFromListCheckingWarnings:  empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" +
                    from + " end= " + to + ";" + ex.ToString();
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                Log.Write(message, log4net.Core.Level.Error);
                return false;
            }
        }
        /// <summary>
        /// Metodo para la Limpieza de realidades vacias de una lista de empleados en un calendario
        /// </summary>
        /// <param name="notPlannifiedEmps">Lista de empleados no planificados</param>
        /// <param name="calendarID">Calendario de Trabajo</param>
        public Boolean ClearEmptyRealitiesFromList(string notPlannifiedEmps, int calendarID)
        {
            try
            {
                // notPlannifiedEmps is passed as one string along with the calendar. No date range
                // limits the cleanup.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"],
                                   "I_EmployeeScheduleReality_ClearEmptyRealitiesFromList",
                                    notPlannifiedEmps, calendarID);
                Log.Write("Orh_Sch_EmployeeScheduleRealityDao.ClearEmptyRealitiesFromList: notPlannifiedEmps=" + notPlannifiedEmps + " workingCalendarID=" + calendarID , log4net.Core.Level.Info);
                return true;
            }
            catch (SqlException ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ClearEmptyRealitiesFromList:  notPlannifiedEmps=" + notPlannifiedEmps + " workingCalendarID=" + calendarID + ";" + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }

        /// <summary>
        /// Metodo que trae las realidades de los empleados de determinado centro en determinada fecha.
        /// </summary>
        /// <param name="workCenterID">Centro de trabajo</param>
        /// <param name="begin">Fecha desde</param>
        /// <param name="end">Fecha hasta</param>
        /// <returns></returns>
        public List<Orh_Sch_EmployeeScheduleReality> ListByWorkCenterEmployees(int workCenterID, DateTime begin, DateTime end)
        {

            try
            {
                // The named query ListRealitiesByWorkCenterEmployees must be defined in the
                // NHibernate mappings, and it must declare the parameters workCenterID, begin and
                // end.
                IQuery q = new BurrowFramework().GetSession().GetNamedQuery("ListRealitiesByWorkCenterEmployees");
                // All parameters are bound as strings. The ID becomes its decimal text.
                q.SetString("workCenterID", workCenterID.ToString());
                // Dates are bound as yyyy-MM-dd text, independent of the current culture, so the query
                // receives text rather than a date value.
                q.SetString("begin", begin.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                q.SetString("end", end.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                return q.List<Orh_Sch_EmployeeScheduleReality>() as List<Orh_Sch_EmployeeScheduleReality>;
            }
            catch (Exception ex)
            {
                string message = "Orh_Sch_EmployeeScheduleRealityDao.ListByWorkCenterEmployees workCenterID=" + workCenterID + "  " + ex.ToString();
                Log.Write(message, log4net.Core.Level.Error);
                return new List<Orh_Sch_EmployeeScheduleReality>();
            }
        }  
    }
}
