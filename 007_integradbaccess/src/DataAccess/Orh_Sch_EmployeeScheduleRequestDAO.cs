using System;
using System.Collections.Generic;
using System.Data;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using System.Configuration;
using System.Data.SqlClient;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Data access for schedule requests. List queries go through NHibernate criteria on the Burrow
    /// session. Bulk and checking operations call stored procedures through SqlHelper with the
    /// connection string in the "conn" app setting. Most methods catch only SqlException, log and
    /// mail it, and then return null or false. Methods that receive a list return early when it is
    /// null or empty.
    /// </summary>
    public class Orh_Sch_EmployeeScheduleRequestDao : GenericDao<Orh_Sch_EmployeeScheduleRequest, int>, IOrh_Sch_EmployeeScheduleRequestDao
    {
        #region Public Methods

        #region Info expediente
        /// <summary>
        /// Lista los programaciones de un empleado delimitadas por un rango de 
        /// fechas y un calendario
        /// </summary>
        /// <param name="empID">ID del empleado</param>
        /// <param name="beginDate">fecha de inicio</param>
        /// <param name="endDate">fecha final</param>
        /// <param name="calendarID">ID del calendario</param>
        /// <returns>lista de horarios que cumplen con los parámetros dados de búsqueda</returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByEmployeeByDateRangeByWorkingCalendar(int empID,
            DateTime beginDate, DateTime endDate, int calendarID)
        {
            // Only SqlException is caught. Other exceptions propagate, while a SQL failure yields
            // null, so callers must treat null as an error rather than an empty result.
            try
            {
                // Load is used only to build the entity references that the criteria compare; the
                // comparison is by identifier.
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                Orh_Hol_WorkingCalendar calendar = new Orh_Hol_WorkingCalendarDao().Load(calendarID);

                // The inner criteria select only the IDs of matching requests. The outer query
                // then loads the full entities whose ID is in that set, so the filters apply once
                // in the subquery.
                DetachedCriteria crit =
                    DetachedCriteria.For<Orh_Sch_EmployeeScheduleRequest>()
                    .SetProjection(Projections.Property("ID"));

                AbstractCriterion criterion = Restrictions.Eq("Employee", emp);
                // Both bounds are inclusive. Any time of day on beginDate and endDate takes part
                // in the comparison with DayDate.
                criterion = criterion && Restrictions.Ge("DayDate", beginDate);
                criterion = criterion && Restrictions.Le("DayDate", endDate);
                criterion = criterion && Restrictions.Eq("WorkingCalendar", calendar);

                crit.Add(criterion);

                // The session comes from Burrow's current conversation, so the returned entities
                // belong to that session.
                return new BurrowFramework().GetSession().
                  CreateCriteria(typeof(Orh_Sch_EmployeeScheduleRequest))
                  .Add(Subqueries.PropertyIn("ID", crit))
                  .List<Orh_Sch_EmployeeScheduleRequest>() as List<Orh_Sch_EmployeeScheduleRequest>;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByEmployeeByDateRangeByWorkingCalendar: workingCalendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() + " end=" +
                    endDate.ToShortDateString() + " employeeID=" + empID +
                         "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Lista los programaciones de un empleado delimitadas por un rango de 
        /// fechas
        /// </summary>
        /// <param name="empID">ID del empleado</param>
        /// <param name="beginDate">fecha de inicio</param>
        /// <param name="endDate">fecha final</param>
        /// <returns>lista de horarios que cumplen con los parámetros dados de búsqueda</returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByEmployeeByDateRange(int empID,
            DateTime beginDate, DateTime endDate)
        {
            try
            {
                // Same ID-subquery pattern as ListByEmployeeByDateRangeByWorkingCalendar, without
                // the calendar filter.
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);

                DetachedCriteria crit =
                    DetachedCriteria.For<Orh_Sch_EmployeeScheduleRequest>()
                    .SetProjection(Projections.Property("ID"));

                AbstractCriterion criterion = Restrictions.Eq("Employee", emp);
                // Inclusive bounds; the time of day on the parameters is compared as given.
                criterion = criterion && Restrictions.Ge("DayDate", beginDate);
                criterion = criterion && Restrictions.Le("DayDate", endDate);

                crit.Add(criterion);

                return new BurrowFramework().GetSession().
                  CreateCriteria(typeof(Orh_Sch_EmployeeScheduleRequest))
                  .Add(Subqueries.PropertyIn("ID", crit))
                  .List<Orh_Sch_EmployeeScheduleRequest>() as List<Orh_Sch_EmployeeScheduleRequest>;

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByEmployeeByDateRange: begin=" + beginDate.ToShortDateString() + " end=" +
                    endDate.ToShortDateString() + " employeeID=" + empID +
                         "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }
        #endregion

        #region Programador de Horarios

        /// <summary>
        /// Verifica si el calendario está cerrado por rango de fechas 
        /// </summary>
        /// <param name="calendarID"></param>
        /// <param name="dateBegin"></param>
        /// <param name="dateEnd"></param>
        /// <returns></returns>
        public bool IsClosedSchedulingByDates(int calendarID, DateTime dateBegin, DateTime dateEnd)
        {
            bool isClosed = false;
            try
            {
                // Convert.ToBoolean turns a null scalar (no row returned) into false, meaning
                // open. A non-zero number becomes true. A DBNull value throws
                // InvalidCastException, which this handler does not catch.
                isClosed = Convert.ToBoolean(
                    SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                    "I_EmployeeScheduleRequest_IsClosedSchedulingByDate",
                    calendarID, dateBegin, dateEnd));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.IsClosedSchedulingByDate: calendarID=" + calendarID + "dateBegin=" + dateBegin.ToShortDateString(), Log.DEBUG);
                return isClosed;

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.IsClosedSchedulingByDate: calendarID=" + calendarID + "dateBegin=" + dateBegin.ToShortDateString() +"; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                //se regresa cerrado evitando así ingresar incidencias 
                return true;
            }
        }



        /// <summary>
        /// Verifica si el calendario está cerrado por rango de fechas 
        /// </summary>
        /// <param name="calendarID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="selectedDay"></param>
        /// <returns></returns>
        public int IsClosedSchedulingByMultipleWeekDates(int calendarID, DateTime begin, DateTime end, DateTime selectedDay)
        {
            //0 Todos los dias estan abiertos. 1 Todos los dias estan cerrados.
            //2 Algun dia esta Abierto algun otro dia esta cerrado, y el dia seleccionado abierto.
            //3 Algun dia esta Abierto algun otro dia esta cerrado, y el dia seleccionado cerrado.
            //4 catch sql exception.
            int result = 4;

            try
            {
                // Convert.ToInt32 turns a null scalar into 0, the all-open code, so a
                // procedure that answers nothing reads as open. The default of 4 is returned
                // only when a SqlException is caught.
                result = Convert.ToInt32(
                    SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                    "I_EmployeeScheduleRequest_IsClosedSchedulingByMultipleWeekDates",
                    calendarID, begin, end, selectedDay));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.IsClosedSchedulingByMultipleWeekDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString(), Log.DEBUG);
                return result;

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.IsClosedSchedulingByMultipleWeekDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString() + "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return result;
            }
        }

        /// <summary>
        /// Método que recupera la Tabla de horarios o incidencias que abren el calendario
        /// </summary>
        /// <param name="calendarID">ID del calendario</param>
        /// <param name="begin">Fecha de Inicio de la programacion</param>
        /// <param name="end">Fecha final de la programacion</param>
        /// <returns>Un datatable con la lista de horarios o incidencias a los que afecta la reapertura</returns>
        public DataTable OpenSchedulingByDates(int calendarID, DateTime begin, DateTime end)
        {
            DataSet dSet;
            try
            {
                dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_EmployeeScheduleRequest_OpenSchedulingByDates",
                    calendarID, begin, end);


                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.OpenSchedulingByDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString(), Log.DEBUG);
                // The procedure must return at least one result set; otherwise Tables[0] throws
                // before the null test.
                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CloseSchedulingByDates:  calendarID=" +
                    calendarID + "dateBegin=" + begin.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.OpenSchedulingByDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString() + "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }
        /// <summary>
        /// Método que regresa la Tabla de horarios o incidencias que 
        /// quedarían sin efecto al cerrar el calendario
        /// </summary>
        /// <param name="calendarID">ID del calendario</param>
        /// <param name="begin">Fecha de inicio de la programacion</param>
        /// <param name="end">Fecha final de la programacion</param>
        /// <returns>Un DataTable con la lista de horarios o incidencias 
        /// a los dados de baja al cerra el 
        ///calendario y sus respectivas causas.</returns>
        public DataTable CloseSchedulingByDates(int calendarID, DateTime begin, DateTime end)
        {
            DataSet dSet;
            try
            {
                // The procedure must return at least one result set for Tables[0] to be read.
                dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_EmployeeScheduleRequest_CloseSchedulingByDates",
                    calendarID, begin, end);


                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CloseSchedulingByDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString(), Log.DEBUG);
                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CloseSchedulingByDates:  calendarID=" +
                    calendarID + "dateBegin=" + begin.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CloseSchedulingByDates: calendarID=" + calendarID + "dateBegin=" + begin.ToShortDateString() + "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }


        /// <summary>
        /// Lista las programaciones asociadas con un centro de trabajo en específico
        /// </summary>
        /// <param name="workCenterID">id del centro de trabajo</param>
        /// <returns>Lista de Programaciones Asociadas a un centro de trabajo.</returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByWorkCenterByDateRange(int workCenterID, DateTime beginDate, DateTime endDate)
        {
            try
            {   
                Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(workCenterID);
                Dictionary<string, FetchMode> join = new Dictionary<string, FetchMode>();

                    join.Add("ID", FetchMode.Join);
                // Selects the IDs of every working calendar linked to the work center. Requests
                // are then matched by calendar, not by the employee's own center.
                DetachedCriteria crit =
                DetachedCriteria.For<R_Hol_WorkingCalendar_WorkCenter>()
                .SetProjection(Projections.Property("ID.WorkingCalendarID"))
                .Add(Restrictions.Eq("WorkCenter", workCenter));

                ICriteria criteria = new BurrowFramework().GetSession().
                    CreateCriteria(typeof(Orh_Sch_EmployeeScheduleRequest));

                AbstractCriterion criterion = Subqueries.PropertyIn("WorkingCalendar", crit);
                // Between is inclusive at both ends.
                criterion = criterion && Restrictions.Between("DayDate", beginDate, endDate);

                criteria.Add(criterion);

                return criteria.List<Orh_Sch_EmployeeScheduleRequest>() as List<Orh_Sch_EmployeeScheduleRequest>;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByWorkCenterByDateRange: begin=" + beginDate.ToShortDateString() + " end=" +
                    endDate.ToShortDateString() + " centerID=" + workCenterID +
                         "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }

        }


        /// <summary>
        /// Regresa una lista de programaciones para varios centros
        /// </summary>
        /// <param name="centers"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByUserCentersByDateRange(string centers, DateTime from, DateTime to)
        {
            // Each comma-separated piece must parse as an integer. Surrounding spaces are
            // accepted, but an empty piece (for example from an empty string or a trailing comma)
            // throws FormatException, which is not caught here.
            string[] workCenterSplit = centers.Split(',');
            List<Orh_Sch_EmployeeScheduleRequest> scheduleRequests =
                new List<Orh_Sch_EmployeeScheduleRequest>();

            if (workCenterSplit.Length > 0)
            {
                try
                {
                    // One query runs per center, and the results are appended in the order given.
                    // A center listed twice, or a calendar shared by two centers, puts the same
                    // requests in the list more than once.
                    for (int i = 0; i < workCenterSplit.Length; i++)
                    {
                        Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(Convert.ToInt32(workCenterSplit[i]));
                        Dictionary<string, FetchMode> join = new Dictionary<string, FetchMode>();

                        join.Add("ID", FetchMode.Join);
                        DetachedCriteria crit =
                        DetachedCriteria.For<R_Hol_WorkingCalendar_WorkCenter>()
                        .SetProjection(Projections.Property("ID.WorkingCalendarID"))
                        .Add(Restrictions.Eq("WorkCenter", workCenter));

                        ICriteria criteria = new BurrowFramework().GetSession().
                            CreateCriteria(typeof(Orh_Sch_EmployeeScheduleRequest));

                        AbstractCriterion criterion = Subqueries.PropertyIn("WorkingCalendar", crit);
                        criterion = criterion && Restrictions.Between("DayDate", from, to);

                        criteria.Add(criterion);
                        scheduleRequests.AddRange(criteria.List<Orh_Sch_EmployeeScheduleRequest>() as
                            List<Orh_Sch_EmployeeScheduleRequest>);
                    }
                    // The list is returned only after all centers have been queried. A SQL failure
                    // on any center discards the earlier results and returns null.
                    return scheduleRequests;
                }
                catch (SqlException exc)
                {
                    string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByUserCentersByDateRange: begin=" + from.ToShortDateString() + " end=" +
                        to.ToShortDateString() +
                             "; " + exc.ToString();
                    Log.Write(parameters, Log.ERROR);
                    MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Genera una lista que representa a una asignacion sobre una fecha o rango de fechas dados
        /// </summary>
        /// <param name="beginDate">Comienzo de la programacion</param>
        /// <param name="endDate">Fin de la programacion</param>
        /// <returns>Lista de Horarios o incidencias que satisfacen las condiciones dadas</returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByDateRange(DateTime beginDate, DateTime endDate)
        {
            try
            {
                Dictionary<string, FetchMode> join = new Dictionary<string, FetchMode>();
                join.Add("ID", FetchMode.Join);

                // The date bounds are inclusive.
                return ListByCriteria(join, Restrictions.Between("DayDate", beginDate, endDate));

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByDateRange: begin=" + beginDate.ToShortDateString() + " end=" +
                    endDate.ToShortDateString() +
                         "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Genera una lista que representa a una asignacion sobre una fecha o rango de fechas dados
        /// para un calendario
        /// </summary>
        /// <param name="beginDate">Comienzo de la programacion</param>
        /// <param name="endDate">Fin de la programacion</param>
        /// <param name="WCalendar">Calendario</param>
        /// <returns>Lista de Horarios o incidencias que satisfacen las condiciones dadas</returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByDateRangeByWorkingCalendar(DateTime beginDate, DateTime endDate,Orh_Hol_WorkingCalendar WCalendar)
        {
            try
            {
                Dictionary<string, FetchMode> join = new Dictionary<string, FetchMode>();
                join.Add("ID", FetchMode.Join);
                // The date range and calendar restrictions are both applied.
                return ListByCriteria(join, Restrictions.Between("DayDate", beginDate, endDate), Restrictions.Eq("WorkingCalendar", WCalendar));

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByDateRangeByWorkingCalendar: begin=" + beginDate.ToShortDateString() + " end=" +
                    endDate.ToShortDateString() +
                         "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }
        #region Programacion - Adición Masiva
        /// <summary>
        /// Método utilizado para inserta asignaciones de forma masiva 
        /// para un usuario.
        /// </summary>
        /// <param name="calendarID">ID del calendario</param>
        /// <param name="beginDate">Fecha de inicio de la programacion</param>
        /// <param name="endDate">Fecha de termino de la programacion</param>
        /// <param name="allMondays">bandera para los dias de lunes</param>
        /// <param name="allTuesdays">bandera para los dias de martes</param>
        /// <param name="allWednesdays">bandera para los dias de miercoles</param>
        /// <param name="allThursdays">bandera para los dias de jueves </param>
        /// <param name="allFridays">bandera para los dias de viernes</param>
        /// <param name="allSaturdays">bandera para los dias de sabado</param>
        /// <param name="allSundays">bandera para los dias de domingo</param>
        /// <param name="shift1Start">turno 1 inicio de programacion</param>
        /// <param name="shift1End">turno 1 fin de programacion</param>
        /// <param name="shift2Start">turno 2 inicio de programacion</param>
        /// <param name="shift2End">turno 2 fin de programacion</param>
        /// <param name="employeesIDList">lista de id´s de empleados</param>
        /// <returns>si la inserción del programador se realizó exitosamente</returns>
        public bool AddEmployeeSchedulingMassive(int calendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays, DateTime shift1Start, DateTime shift1End,
            DateTime? shift2Start, DateTime? shift2End, List<int> employeesIDList)
        {
            // The IDs are sent as one comma-separated string in list order, for example [5, 12, 7]
            // gives "5,12,7". Duplicates are not removed.
            Int32 count = 0;
            string employees;
            bool result;
            // A null or empty employee list returns false without calling the database.
            if (employeesIDList != null)
            {
                if (employeesIDList.Count != 0)
                {
                    employees = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        if (count != 0)
                            employees = employees + "," + empID.ToString();
                        count++;
                    }
                    try
                    {
                        // SqlHelper's params overload binds these values by position to the
                        // procedure's declared parameters. The order here must match the procedure
                        // exactly, and adding or reordering parameters on either side shifts every
                        // later value. The optional second shift goes as SQL NULL when absent,
                        // because a null nullable DateTime cannot be boxed into a typed parameter
                        // value.
                        SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                            "I_EmployeeScheduleRequest_AddMassive", calendarID, beginDate, endDate, allMondays,
                            allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                            allSundays, shift1Start, shift1End, (shift2Start==null)?System.Data.SqlTypes.SqlDateTime.Null:(System.Data.SqlTypes.SqlDateTime)shift2Start.Value, 
                            (shift2End==null)?System.Data.SqlTypes.SqlDateTime.Null:(System.Data.SqlTypes.SqlDateTime)shift2End.Value, employees);

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddEmployeeSchedulingMassive: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() + "empList= " + employees, Log.DEBUG);
                        // True only means the procedure ran without a SqlException; the rows
                        // affected are not checked.
                        result = true;

                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddEmployeeSchedulingMassive: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
                    "empList= " + employees + "; " + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        result = false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Método utilizado para eliminar la programación masiva con un rango de fechas 
        /// para los empleados que se pasan por parámtetro
        /// </summary>
        /// <param name="calendarID">calendario a manipular</param>
        /// <param name="beginDate">fecha de inicio de la programacion</param>
        /// <param name="endDate">fecha de termino de la programacion</param>
        /// <param name="allMondays">bandera lunes</param>
        /// <param name="allTuesdays">bandera martes</param>
        /// <param name="allWednesdays">bandera miercoles</param>
        /// <param name="allThursdays">bandera jueves</param>
        /// <param name="allFridays">bandera viernes</param>
        /// <param name="allSaturdays">bandera sabados</param>
        /// <param name="allSundays">bandera domingos</param>
        /// <param name="employeesIDList">Lista de empleados</param>
        public DataTable DeleteEmployeeSchedulingMassiveWithEmpList(int calendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays, List<int> employeesIDList)
        {
            // Same comma-joined employee string as the massive add. A null or empty list returns
            // null without deleting anything.
            Int32 count = 0;
            string employees;
            if (employeesIDList != null)
            {
                if (employeesIDList.Count != 0)
                {
                    employees = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        if (count != 0)
                            employees = employees + "," + empID.ToString();
                        count++;
                    }
                    try
                    {
                        // Positional binding: the values must follow the procedure's declared
                        // parameter order.
                        DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_DeleteMassiveByEmpList", calendarID, beginDate, endDate, allMondays,
                                                          allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                                                          allSundays, employees);

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveWithEmpList: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() + "empList= " + employees, Log.DEBUG);
                        // The first result set returned by the procedure is handed back. The
                        // procedure must return at least one result set, or Tables[0] throws
                        // before the null test.
                        if (dSet.Tables[0] != null)
                            return dSet.Tables[0];
                        return null;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveWithEmpList: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
                    "empList= " + employees + "; " + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Método utilizado para eliminar la programación masiva 
        /// con un rango de fechas para todos los empleados
        /// </summary>
        /// <param name="calendarID">calendario a manipular</param>
        /// <param name="beginDate">fecha de inicio de la programacion</param>
        /// <param name="endDate">fecha de termino de la programacion</param>
        /// <param name="allMondays">bandera lunes</param>
        /// <param name="allTuesdays">bandera martes</param>
        /// <param name="allWednesdays">bandera miercoles</param>
        /// <param name="allThursdays">bandera jueves</param>
        /// <param name="allFridays">bandera viernes</param>
        /// <param name="allSaturdays">bandera sabados</param>
        /// <param name="allSundays">bandera domingos</param>
        public DataTable DeleteEmployeeSchedulingMassiveWithAllEmp(int calendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays)
        {
            try
            {
                // No employee filter is sent here, so the procedure applies the deletion to every
                // employee in the calendar for the selected days.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_DeleteMassive", calendarID, beginDate, endDate, allMondays,
                                                  allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                                                  allSundays);

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveAllEmp: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
            " end=" + endDate.ToShortDateString(), Log.DEBUG);
                if (dSet.Tables[0] != null)
                    return dSet.Tables[0];
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveAllEmp: calendarID=" + calendarID + " begin=" + beginDate.ToShortDateString() +
            "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Verifica las advertencias existententes utilizando la insercion masiva
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="allMondays"></param>
        /// <param name="allTuesdays"></param>
        /// <param name="allWednesdays"></param>
        /// <param name="allThursdays"></param>
        /// <param name="allFridays"></param>
        /// <param name="allSaturdays"></param>
        /// <param name="allSundays"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="shift2Start"></param>
        /// <param name="shift2End"></param>
        /// <param name="employeesIDList"></param>
        /// <returns></returns>
        public DataTable CheckWarningsAddingMassive(int workingCalendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays, DateTime shift1Start, DateTime shift1End,
            DateTime shift2Start, DateTime shift2End, List<int> employeesIDList)
        {

            // SQL Server's datetime type cannot hold dates before 1753, while an unset DateTime is
            // 0001-01-01. So any shift time whose date falls before 1900-01-01 is replaced by
            // 1900-01-01 00:00:00 before it goes to the procedure. The test looks at the date part
            // only. A time on or after 1900-01-01 passes through unchanged, with its hour and
            // minute. A value such as 1899-12-31 23:00 loses its hour and becomes midnight.
            Int32 count = 0;

            DateTime defaulTime = new DateTime(1900, 01, 01, 00, 00, 00);

            if (shift2Start.Date < defaulTime)
                shift2Start = defaulTime;
            if (shift2End.Date < defaulTime)
                shift2End = defaulTime;
            if (shift1Start.Date < defaulTime)
                shift1Start = defaulTime;
            if (shift1End.Date < defaulTime)
                shift1End = defaulTime;

            string employees;

            // A null or empty list returns null, so a null result does not always mean a database
            // error.
            if (employeesIDList != null)
            {
                if (employeesIDList.Count != 0)
                {
                    employees = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        if (count != 0)
                            employees = employees + "," + empID.ToString();
                        count++;
                    }
                    try
                    {
                        
                        // The same values go to AddMassiveCheckingWarnings and
                        // AddMassiveDeletingIncidences; keep the three parameter lists in the same
                        // order.
                        DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_CheckWarningsAddingMassive",
                                                      workingCalendarID, beginDate, endDate, allMondays,
                                                          allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                                                          allSundays, shift1Start, shift1End, shift2Start, shift2End, employees);


                        if (dSet.Tables[0] != null)
                        {
                            Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsAddingMassive: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() + " end=" + endDate.ToShortDateString(), Log.DEBUG);
                            return dSet.Tables[0];
                        }
                        return null;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsAddingMassive: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() + "; " + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Método utilizado ejecutar la insercion masiva al tomar en cuenta las advertencias generadas
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="allMondays"></param>
        /// <param name="allTuesdays"></param>
        /// <param name="allWednesdays"></param>
        /// <param name="allThursdays"></param>
        /// <param name="allFridays"></param>
        /// <param name="allSaturdays"></param>
        /// <param name="allSundays"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="shift2Start"></param>
        /// <param name="shift2End"></param>
        /// <param name="employeesIDList"></param>
        /// <returns></returns>
        public bool AddMassiveCheckingWarnings(int workingCalendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays, DateTime shift1Start, DateTime shift1End,
            DateTime shift2Start, DateTime shift2End, List<int> employeesIDList)
        {
            Int32 count = 0;
            // Same clamp as in CheckWarningsAddingMassive. Keep both in step so the warning check
            // and the insert see the same shift times: a default(DateTime) becomes 1900-01-01
            // 00:00:00.
            DateTime defaulTime = new DateTime(1900, 01, 01, 00, 00, 00);

            if (shift2Start.Date < defaulTime)
                shift2Start = defaulTime;
            if (shift2End.Date < defaulTime)
                shift2End = defaulTime;
            if (shift1Start.Date < defaulTime)
                shift1Start = defaulTime;
            if (shift1End.Date < defaulTime)
                shift1End = defaulTime;
            int result;
            string employees;

            // A null or empty employee list returns false without calling the database.
            if (employeesIDList != null)
            {
                if (employeesIDList.Count != 0)
                {
                    employees = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        if (count != 0)
                            employees = employees + "," + empID.ToString();
                        count++;
                    }
                    try
                    {
                        // The scalar is unboxed with a direct (int) cast, so the procedure must
                        // return an int column. A NULL result (null reference) or another numeric
                        // type (InvalidCastException) throws an exception that the SqlException
                        // handler does not catch. Only the value 1 counts as success; any other
                        // integer returns false.
                        result = (int) SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_AddMassiveCheckingWarnings",
                                                      workingCalendarID, beginDate, endDate, allMondays,
                                                          allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                                                          allSundays, shift1Start, shift1End, shift2Start, shift2End, employees);

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddMassiveCheckingWarnings: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() + " end=" + endDate.ToShortDateString(), Log.DEBUG);
                        if (result == 1)
                            return true;
                        return false;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddMassiveCheckingWarnings: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() + ";" + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Método utilizado ejecutar la insercion masiva al tomar en cuenta las advertencias generadas y con permiso de borrado de incidencias
        /// </summary>
        /// <param name="allMondays"></param>
        /// <param name="allTuesdays"></param>
        /// <param name="allWednesdays"></param>
        /// <param name="allThursdays"></param>
        /// <param name="allFridays"></param>
        /// <param name="allSaturdays"></param>
        /// <param name="allSundays"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="shift2Start"></param>
        /// <param name="shift2End"></param>
        /// <param name="employeesIDList"></param>
        /// <returns></returns>
        public bool AddMassiveDeletingIncidences(int workingCalendarID, DateTime beginDate, DateTime endDate, bool allMondays,
            bool allTuesdays, bool allWednesdays, bool allThursdays, bool allFridays, bool allSaturdays,
            bool allSundays, DateTime shift1Start, DateTime shift1End,
            DateTime shift2Start, DateTime shift2End, List<int> employeesIDList)
        {
            Int32 count = 0;
            // Same clamp as in CheckWarningsAddingMassive, so this insert receives the same shift
            // times that were checked for warnings.
            DateTime defaulTime = new DateTime(1900, 01, 01, 00, 00, 00);

            if (shift2Start.Date < defaulTime)
                shift2Start = defaulTime;
            if (shift2End.Date < defaulTime)
                shift2End = defaulTime;
            if (shift1Start.Date < defaulTime)
                shift1Start = defaulTime;
            if (shift1End.Date < defaulTime)
                shift1End = defaulTime;
            int result;
            string employees;

            if (employeesIDList != null)
            {
                if (employeesIDList.Count != 0)
                {
                    employees = employeesIDList[0].ToString();
                    foreach (int empID in employeesIDList)
                    {
                        if (count != 0)
                            employees = employees + "," + empID.ToString();
                        count++;
                    }
                    try
                    {
                        // Direct (int) unboxing: the procedure must return an int. A null or
                        // non-int scalar throws outside the SqlException handler. Only 1 means
                        // success.
                        result = (int)SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_AddMassiveDeletingIncidences",
                                                      workingCalendarID, beginDate, endDate, allMondays,
                                                          allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays,
                                                          allSundays, shift1Start, shift1End, shift2Start, shift2End, employees);

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddMassiveDeletingIncidences: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() + " end=" + endDate.ToShortDateString(), Log.DEBUG);
                        if (result == 1)
                            return true;
                        return false;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddMassiveDeletingIncidences: workingCalendarID=" + workingCalendarID + " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() + ";" + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Programacion - Programador Individual
        #region Insertar
        /// <summary>
        /// Verifica las advertencias al adicionar una programación individual
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="date"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="empID"></param>
        /// <returns></returns>
        public DataTable CheckWarningsAddingEmployeeIndividualSchedule(int workingCalendarID, DateTime date,
            DateTime shift1Start, DateTime shift1End, int empID)
        {
            // An empID of 0 is treated as no employee: null is returned without querying.
            if (empID != 0)
            {
                try
                {
                    DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                  "I_EmployeeScheduleRequest_CheckWarningsAddingEmpIndividualSchedule",
                                                  workingCalendarID, date, shift1Start, shift1End, empID);


                    if (dSet.Tables[0] != null)
                    {
                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsAddingEmployeeIndividualSchedule: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString(), Log.DEBUG);
                        return dSet.Tables[0];
                    }
                    return null;
                }
                catch (SqlException exc)
                {
                    string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsAddingEmployeeIndividualSchedule: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString() +
                        "; " + exc.ToString();
                    Log.Write(parameters, Log.ERROR);
                    MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Método utilizado ejecutar la insercion individual al tomar en cuenta las advertencias generadas
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="date"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="empID"></param>
        /// <returns></returns>
        public bool AddEmployeeIndividualScheduleCheckingWarnings(int workingCalendarID, DateTime date,
            DateTime shift1Start, DateTime shift1End, int empID)
        {
            bool workDone;
            // An empID of 0 returns false without calling the database.
            if (empID != 0)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                                                  "I_EmployeeScheduleRequest_AddEmpIndividualScheduleCheckingWarnings",
                                                  workingCalendarID, date, shift1Start, shift1End, empID);


                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddEmployeeIndividualScheduleCheckingWarnings: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString(), Log.DEBUG);
                    // True means only that no SqlException occurred.
                    workDone = true;
                }
                catch (SqlException exc)
                {
                    string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddEmployeeIndividualScheduleCheckingWarnings: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString()+
                        ";" + exc.ToString();
                    Log.Write(parameters, Log.ERROR);
                    MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                    workDone = false;
                }
            }
            else
            {
                return false;
            }
            return workDone;
        }
        #endregion
        #region Editar
        /// <summary>
        /// Verifica las advertencias al editar una programación individual
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="requestID"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable CheckWarningsEditingIndividualSchedule(int workingCalendarID, int requestID,
            DateTime shift1Start, DateTime shift1End, DateTime date)
        {
            DateTime beginOfWeek = new DateTime();
            DateTime endOfWeek = new DateTime();
            // The week runs Monday to Sunday, independent of the current culture's first day of
            // week. Example: for a Wednesday, beginOfWeek is two days earlier and endOfWeek four
            // days later, seven days inclusive. The time of day in date carries into both bounds.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    beginOfWeek = date;
                    endOfWeek = date.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    beginOfWeek = date.AddDays(-1);
                    endOfWeek = date.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    beginOfWeek = date.AddDays(-2);
                    endOfWeek = date.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    beginOfWeek = date.AddDays(-3);
                    endOfWeek = date.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    beginOfWeek = date.AddDays(-4);
                    endOfWeek = date.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    beginOfWeek = date.AddDays(-5);
                    endOfWeek = date.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    beginOfWeek = date.AddDays(-6);
                    endOfWeek = date;
                    break;
            }

            try
            {
                // Only hour and minute are kept, placed on 1900-01-01 so they fit SQL Server
                // datetime. Seconds are dropped: 14:37:52 on any day becomes 1900-01-01 14:37:00.
                DateTime startHour = new DateTime(1900, 01, 01, shift1Start.Hour, shift1Start.Minute, 00);
                DateTime endHour = new DateTime(1900, 01, 01, shift1End.Hour, shift1End.Minute, 00);
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_CheckWarningsEditingIndividualSchedule",
                                              workingCalendarID, requestID, startHour, endHour, beginOfWeek, endOfWeek);


                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsEditingIndividualSchedule: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString() + " requestID=" + requestID, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsEditingIndividualSchedule:  workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString() + " requestID=" + requestID+
                    "; " + exc.ToString();
                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Método utilizado ejecutar la edicion individual al tomar en cuenta las advertencias generadas
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="requestID"></param>
        /// <param name="shift1Start"></param>
        /// <param name="shift1End"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool EditIndividualScheduleCheckinWarnings(int workingCalendarID, int requestID,
                   DateTime shift1Start, DateTime shift1End, DateTime date)
        {
            DateTime beginOfWeek = new DateTime();
            DateTime endOfWeek = new DateTime();
            // Same Monday-to-Sunday week as in CheckWarningsEditingIndividualSchedule; the two
            // must stay identical so the edit covers the week that was checked.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    beginOfWeek = date;
                    endOfWeek = date.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    beginOfWeek = date.AddDays(-1);
                    endOfWeek = date.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    beginOfWeek = date.AddDays(-2);
                    endOfWeek = date.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    beginOfWeek = date.AddDays(-3);
                    endOfWeek = date.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    beginOfWeek = date.AddDays(-4);
                    endOfWeek = date.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    beginOfWeek = date.AddDays(-5);
                    endOfWeek = date.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    beginOfWeek = date.AddDays(-6);
                    endOfWeek = date;
                    break;
            }
            
            try
            {
                // Same hour-and-minute normalisation to 1900-01-01 as in the warning check, so
                // both calls compare identical times.
                DateTime startHour = new DateTime(1900, 01, 01, shift1Start.Hour, shift1Start.Minute, 00);
                DateTime endHour = new DateTime(1900, 01, 01, shift1End.Hour, shift1End.Minute, 00);
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_EditIndividualScheduleCheckinWarnings",
                                              workingCalendarID, requestID, startHour, endHour, beginOfWeek, endOfWeek);


                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.EditIndividualScheduleCheckinWarnings: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString(), Log.DEBUG);
                return false;


            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.EditIndividualScheduleCheckinWarnings: workingCalendarID=" + workingCalendarID + " date=" + date.ToShortDateString()+
                    ";" + exc.ToString();

                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return true;
            }
        }
        #endregion
        #endregion

        #region Programacion - Copiado de Semanas

        /// <summary>
        /// Método que retorna la información de una calendario 
        /// desde la fecha seleccionada hasta numWeeks semanas después.
        /// </summary>
        /// <param name="firstDay">Fecha de inicio</param>
        /// <param name="numWeeks">Número de semanas</param>
        /// <param name="workingCalendarID">ID del calendario a manipular</param>
        /// <returns>DataTable con la escolta de horarios o incidencias de las semanas indicadas</returns>
        public DataTable WeekEmployeeSchedulingInfo(DateTime firstDay, int numWeeks, int workingCalendarID)
        {
            try
            {
                // numWeeks counts whole weeks forward from firstDay; both go to the procedure
                // unchanged.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_WeekScheduleInfo", firstDay, numWeeks,
                                              workingCalendarID);


                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.WeekEmployeeSchedulingInfo: workingCalendarID=" + workingCalendarID + " firstDay=" + firstDay.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.WeekEmployeeSchedulingInfo: workingCalendarID=" + workingCalendarID + " firstDay=" + firstDay.ToShortDateString() + ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Método que verifica las advertencias al copiar una semana
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="weekToCopyNumber"></param>
        /// <param name="listWeekNumbers"></param>
        /// <param name="firstDate"></param>
        /// <param name="firstWeekNumber"></param>
        /// <returns></returns>
        public DataTable CheckWarningsCopyingWeekSchedule(int workingCalendarID, int weekToCopyNumber,
            List<int> listWeekNumbers, DateTime firstDate, int firstWeekNumber)
        {
            // The week numbers are joined in list order, for example [3, 4, 6] gives "3,4,6". A
            // null or empty list returns null with no query.
            int count = 0;
            string weeks;
            if (listWeekNumbers != null)
            {
                if (listWeekNumbers.Count != 0)
                {
                    weeks = listWeekNumbers[0].ToString();
                    foreach (int weekNum in listWeekNumbers)
                    {
                        if (count != 0)
                            weeks = weeks + "," + weekNum.ToString();
                        count++;
                    }
                    try
                    {

                        // Positional binding: week to copy, target week list, first date and first
                        // week number must match the procedure's parameter order.
                        DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_CheckWarningsCopyingWeekSchedule",
                                                      workingCalendarID, weekToCopyNumber, weeks,
                                                      firstDate, firstWeekNumber);


                        if (dSet.Tables[0] != null)
                        {
                            Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsCopyingWeekSchedule: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber, Log.DEBUG);
                            return dSet.Tables[0];
                        }
                        return null;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsCopyingWeekSchedule: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber+";"
                            + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Método que verifica las advertencias al copiar una semana 
        /// y ejecuta la operación
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="weekToCopyNumber"></param>
        /// <param name="listWeekNumbers"></param>
        /// <param name="firstDate"></param>
        /// <param name="firstWeekNumber"></param>
        /// <returns></returns>
        public bool AddWeekScheduleCheckingWarnings(int workingCalendarID, int weekToCopyNumber,
            List<int> listWeekNumbers, DateTime firstDate, int firstWeekNumber)
        {
            // Same week-list joining as CheckWarningsCopyingWeekSchedule, so the copy uses the
            // weeks that were checked.
            int count = 0;
            bool work = false;
            string weeks;
            if (listWeekNumbers != null)
            {
                if (listWeekNumbers.Count != 0)
                {
                    weeks = listWeekNumbers[0].ToString();
                    foreach (int weekNum in listWeekNumbers)
                    {
                        if (count != 0)
                            weeks = weeks + "," + weekNum.ToString();
                        count++;
                    }
                    try
                    {

                        // A null scalar converts to false; a DBNull scalar throws
                        // InvalidCastException, which is not caught.
                        work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_AddWeekScheduleCheckingWarnings",
                                                      workingCalendarID, weekToCopyNumber, weeks,
                                                      firstDate, firstWeekNumber));

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddWeekScheduleCheckingWarnings: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber, Log.DEBUG);
                        return work;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddWeekScheduleCheckingWarnings: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber +";"
                         + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Método que hace un copiado sin advertencias y 
        /// borrando las incidencias que tenga ya insertadas
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="weekToCopyNumber"></param>
        /// <param name="listWeekNumbers"></param>
        /// <param name="firstDate"></param>
        /// <param name="firstWeekNumber"></param>
        /// <returns></returns>
        public bool AddWeekScheduleDeletingIncidences(int workingCalendarID, int weekToCopyNumber,
    List<int> listWeekNumbers, DateTime firstDate, int firstWeekNumber)
        {
            // Same week-list joining as the checked copy. A null or empty list returns false
            // without calling the database.
            int count = 0;
            bool work = false;
            string weeks;
            if (listWeekNumbers != null)
            {
                if (listWeekNumbers.Count != 0)
                {
                    weeks = listWeekNumbers[0].ToString();
                    foreach (int weekNum in listWeekNumbers)
                    {
                        if (count != 0)
                            weeks = weeks + "," + weekNum.ToString();
                        count++;
                    }
                    try
                    {

                        // A null scalar converts to false; any non-zero number to true.
                        work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                                      "I_EmployeeScheduleRequest_AddWeekScheduleDeletingIncidences",
                                                      workingCalendarID, weekToCopyNumber, weeks,
                                                      firstDate, firstWeekNumber));

                        Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddWeekScheduleDeletingIncidences: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber, Log.DEBUG);
                        return work;
                    }
                    catch (SqlException exc)
                    {
                        string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddWeekScheduleDeletingIncidences: workingCalendarID=" + workingCalendarID + " weekToCopy=" + weekToCopyNumber +";"
                        + exc.ToString();
                        Log.Write(parameters, Log.ERROR);
                        MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #endregion
        #region Programacion - Sustituciones

        /// <summary>
        /// Método que verifica las advertencias al hacer una sustitución de empleados
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="requestsToReplace"></param>
        /// <param name="sustituteID"></param>
        /// <returns></returns>
        public DataTable CheckWarningsReplacingEmployee(int workingCalendarID, string requestsToReplace, int sustituteID)
        {
            try
            {
                // requestsToReplace goes to the procedure as given; its format is whatever the
                // procedure parses, and nothing here checks it.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_CheckWarningsReplacingEmployee",
                                              workingCalendarID, requestsToReplace, sustituteID);


                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsReplacingEmployee: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsReplacingEmployee: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID + ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Método que verifica las advertencias al ejecutar una sustitución y ejecuta la misma
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="requestsToReplace"></param>
        /// <param name="sustituteID"></param>
        /// <returns></returns>
        public bool ReplaceEmployeeCheckingWarnings(int workingCalendarID, string requestsToReplace, int sustituteID)
        {

            bool work = false;
            try
            {

                // The string of requests and the substitute must be the same values passed to
                // CheckWarningsReplacingEmployee for the warnings to apply to this run.
                work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_ReplaceEmployeeCheckingWarnings",
                                              workingCalendarID, requestsToReplace, sustituteID));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.ReplaceEmployeeCheckingWarnings: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID, Log.DEBUG);

                return work;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ReplaceEmployeeCheckingWarnings: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID+";"+ exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }


        }

        /// <summary>
        /// Método que ejecutar una sustitución borrando las incidencias
        /// del sustituto y no verificando las advertencias generadas
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="requestsToReplace"></param>
        /// <param name="sustituteID"></param>
        /// <returns></returns>
        public bool ReplaceEmployeeDeletingIncidences(int workingCalendarID, string requestsToReplace, int sustituteID)
        {

            bool work = false;
            try
            {

                // Converted like the other scalars: null gives false, non-zero gives true.
                work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_ReplaceEmployeeDeletingIncidences",
                                              workingCalendarID, requestsToReplace, sustituteID));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.ReplaceEmployeeDeletingIncidences: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID, Log.DEBUG);

                return work;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ReplaceEmployeeDeletingIncidences: workingCalendarID=" + workingCalendarID + " requestsToReplace=" + requestsToReplace
                        + " sustituteID=" + sustituteID+";"+ exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }


        }

        #endregion
        #region Programacion - Edicion Multiple

        /// <summary>
        /// Obtiene una Tabla con la lista de advertencias en caso de haber una edición múltiple de horarios
        /// </summary>
        /// <param name="listOfRequests">Lista de IDs cuyos horarios se van a editar con la cadena pasada como parámetro</param>
        /// <param name="beginOfWeek">Fecha de Inicio de la Semana</param>
        /// <param name="endOfWeek">Fecha de Fin de la Semana</param>
        /// <returns>Tabla con la lista de advertencias a la edición múltiple</returns>
        public DataTable CheckWarningsEditingMultipleSchedules(int workingCalendarID, string listOfRequests,DateTime beginOfWeek, DateTime endOfWeek)
        {
            try
            {

                // The week bounds are passed as received; unlike the individual edit, they are not
                // computed here from a day.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_CheckWarningsEditingMultipleSchedules",
                                              workingCalendarID, listOfRequests, beginOfWeek, endOfWeek);

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsEditingMultipleSchedules: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {

                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.CheckWarningsEditingMultipleSchedules: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests + ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Ejecuta la edición múltiple de horarios tomando en cuenta las advertencias generadas
        /// </summary>
        /// <param name="listOfRequests">Lista de IDs cuyos horarios se van a editar con la cadena pasada como parámetro</param>
        /// <param name="beginOfWeek">Fecha de Inicio de la Semana</param>
        /// <param name="endOfWeek">Fecha de Fin de la Semana</param>
        /// <returns>Resultado de la edición múltiple</returns>
        public bool EditMultipleSchedulesCheckingWarnings(int workingCalendarID, string listOfRequests, DateTime beginOfWeek, DateTime endOfWeek)
        {

            bool work = false;
            try
            {
                // Use the same list and week bounds that were passed to
                // CheckWarningsEditingMultipleSchedules.
                work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_EditMultipleSchedulesCheckingWarnings",
                                              workingCalendarID, listOfRequests, beginOfWeek, endOfWeek));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.EditMultipleSchedulesCheckingWarnings: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests, Log.DEBUG);

                return work;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.EditMultipleSchedulesCheckingWarnings: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests+";"+ exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }
        }

        /// <summary>
        /// Ejecuta la edición múltiple de horarios borrando las advertencias generadas
        /// </summary>
        /// <param name="listOfRequests">Lista de IDs cuyos horarios se van a editar con la cadena pasada como parámetro</param>
        /// <param name="beginOfWeek">Fecha de Inicio de la Semana</param>
        /// <param name="endOfWeek">Fecha de Fin de la Semana</param>
        /// <returns>Resultado de la edición múltiple</returns>
        public bool EditMultipleSchedulesDeletingWarnings(int workingCalendarID, string listOfRequests, DateTime beginOfWeek, DateTime endOfWeek)
        {
            bool work = false;
            try
            {

                work = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_EditMultipleSchedulesDeletingWarnings",
                                              workingCalendarID, listOfRequests, beginOfWeek, endOfWeek));

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.EditMultipleSchedulesDeletingWarnings: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests, Log.DEBUG);
                return work;

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.EditMultipleSchedulesDeletingWarnings: workingCalendarID=" + workingCalendarID + " listOfRequests=" + listOfRequests + ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }
        }
        #endregion
        #endregion


        #region Consulta de Programación - Provisionales

        /// <summary>
        /// Recupera la información de la programación de los empleados
        /// para todos los departamentos de determinado calendario
        /// </summary>
        /// <param name="begin">Fecha de inicio</param>
        /// <param name="end">Fecha de final</param>
        /// <param name="workCenterID">ID del centro de trabajo</param>
        /// <param name="calendarID">ID del calendario</param>
        /// <returns>Resumen de programación por semana</returns>
        public DataTable GetWeeklySummary(DateTime begin, DateTime end, int workCenterID, int calendarID)
        {
            try
            {
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetSummary", begin, end, workCenterID, calendarID);

                if (dSet.Tables[0] != null)
                {
                    // The dates are logged with their full default ToString, so the text depends
                    // on the current culture.
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetWeeklySummary: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;

            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetWeeklySummary: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end +
                    ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Recupera la información de la programación de los 
        /// empleados del usuario enviado por parámetro
        /// </summary>
        /// <param name="userID">ID del usuario</param>
        /// <param name="begin">Fecha de inicio</param>
        /// <param name="end">Fecha de final</param>
        /// <returns>Resumen de programación por semana</returns>
        public DataTable GetWeeklySummaryByUser(int userID, DateTime begin, DateTime end)
        {
            try
            {
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetSummaryByUser", userID, begin, end);

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetWeeklySummary: userID=" + userID + " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetWeeklySummary: userID=" + userID + " begin=" + begin + " end= " + end+ 
                    ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Recupera la información de la programación de los empleados
        /// para determinado centro de trabajo de determinado calendario
        /// </summary>
        /// <param name="begin">Fecha de inicio</param>
        /// <param name="end">Fecha final</param>
        /// <param name="workCenterID">ID del centro de trabajo</param>
        /// <param name="calendarID">ID del calendario</param>
        /// <returns>Resumen de programación por semana</returns>
        public DataTable GetGroupedSummary(DateTime begin, DateTime end, int workCenterID, int calendarID)
        {
            try
            {
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetGroupedSummary", begin, end, workCenterID, calendarID);

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetGroupedSummary: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetGroupedSummary: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end+";"+ exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Método que regresa la información de la programación para
        /// exportar a Excel y manipular lo que se desee modificar
        /// </summary>
        /// <param name="begin">Fecha Inicio</param>
        /// <param name="end">Fecha Fin</param>
        /// <param name="workCenterID">ID de centro de trabajo</param>
        /// <param name="calendarID">ID del calendario</param>
        /// <param name="type">0: todos los empleados, 1: varios empleados "In"</param>
        /// <returns></returns>
        public DataTable GetScheduleGridTable(DateTime begin, DateTime end, int workCenterID, int calendarID, int type)
        {
            try
            {
                // type selects the employee set as described in the parameter note, 0 or 1, and is
                // passed through unchecked.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetScheduleInfo", begin, end, workCenterID, calendarID, type);

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetScheduleGridTable: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetScheduleGridTable: workingCalendarID=" + calendarID + " begin=" + begin + " end= " + end+";"
                    +exc.ToString() ;
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        /// <summary>
        /// Recupera la información necesaria para mostrar en la 
        /// página principal del primer módulo de programación
        /// </summary>
        /// <param name="userID">ID del usuario</param>
        /// <param name="today">Fecha en la que se está accesando al sistema</param>
        /// <param name="firstDate">Primer día de la consulta</param>
        /// <param name="lastDate">Último día de la consulta</param>
        /// <returns></returns>
        public DataTable GetHomePageSummaryTable(int userID, DateTime today, DateTime firstDate, DateTime lastDate)
        {
            try
            {
                // The last argument is a constant sent as the procedure's fifth parameter, after
                // the user and the three dates.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetHomePageInfo",
                                              userID, today, firstDate, lastDate, "<ENCRYPTION_KEY>");

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetHomePageSummaryTable: userID=" + userID + " today=" + today.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetHomePageSummaryTable: userID=" + userID + " today=" + today.ToShortDateString()+";"
                    +exc.ToString();
                Log.Write(parameters, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }
        #endregion
        #region Rotacion de equipos
        /// <summary>
        /// Método utilizado para hacer la asignación masiva de empleados 
        /// desde uno o varios centros de trabajo
        /// </summary>
        /// <param name="empsToInsert">Cadena con la lista de empleados</param>
        /// <param name="calendarID">ID del calendario a manipular</param>
        /// <param name="from">Fecha desde la que se va a insertar</param>
        /// <param name="to">Fecha hasta la que se van a insertar los empleados</param>
        /// <returns>True or False dependiendo del resultado de la operación.</returns>
        public bool AddEmployeesFromListCheckingWarnings(string empsToInsert, int calendarID, DateTime from, DateTime to)
        {
            try
            {
                // True means only that no SqlException occurred; the number of employees actually
                // inserted is not checked.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleRequest_AddEmployeesFromListCheckingWarnings"
                       , empsToInsert, calendarID, from, to);

                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.AddEmployeesFromListCheckingWarnings: empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" + from + " end= " + to, Log.DEBUG);
                return true;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.AddEmployeesFromListCheckingWarnings:  empsToInsert=" + empsToInsert + " workingCalendarID=" + calendarID + " begin=" + from + " end= " + to+";"+
                    exc.ToString();
                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                Log.Write(parameters, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Método utilizado para borrar las solicitudes vacias de los empleados
        /// que no se colocaron
        /// </summary>
        /// <param name="notPlannifiedEmps">Cadena con la lista de empleados no colocados</param>
        /// <param name="calendarID">ID del calendario a manipular</param>
        /// <returns>True or False dependiendo del resultado de la operación.</returns>
        public bool ClearEmptyRequestsFromList(string notPlannifiedEmps, int calendarID)
        {
            try
            {
                // The employee list string is passed as given; its separator and format must match
                // what the procedure expects.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_EmployeeScheduleRequests_ClearEmptyRequestsFromList"
                       , notPlannifiedEmps, calendarID);

                Log.Write("Orh_Sch_EmployeeScheduleRequestsDao.ClearEmptyRequestsFromList: notPlannifiedEmps=" + notPlannifiedEmps + " workingCalendarID=" + calendarID, Log.DEBUG);
                return true;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestsDao.ClearEmptyRequestsFromList:  notPlannifiedEmps=" + notPlannifiedEmps + " workingCalendarID=" + calendarID + ";" +
                    exc.ToString();
                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }
        }

        /// <summary>
        /// Obtiene la lista de empleados utilizados en otros centros de trabajo
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="workCenterID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="setupDate"></param>
        /// <returns></returns>
        public DataTable GetEmployeesOfOtherCentersUsedByDates(int workingCalendarID, int workCenterID, DateTime begin, 
            DateTime end, DateTime setupDate)
        {
            try
            {
                // setupDate is a separate parameter from the begin and end range, sent last.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetEmployeesOfOtherCentersUsedByDates", workingCalendarID, 
                                              workCenterID, begin, end,setupDate);

                if (dSet.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetEmployeesOfOtherCentersUsedByDates: workingCalendarID=" + workingCalendarID + " begin=" + begin.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetEmployeesOfOtherCentersUsedByDates: workingCalendarID=" + workingCalendarID + " begin=" + begin.ToShortDateString() +
                            ";" + exc.ToString();
                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                
                return null;
            }
        }
        #endregion

        #region Cerrado de calendario
        /// <summary>
        /// Obtiene la información de las incidencias en horarios insertadas
        /// para saber si la nueva incidencia esta fuera del rango de fechas 
        /// por el cierre de calendario
        /// </summary>
        /// <param name="workingCalendarID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetClosedInfoTableByDates(int workingCalendarID, DateTime begin, DateTime end)
        {
            // The range is widened to whole Monday–Sunday weeks: begin moves back to its Monday
            // and end moves forward to its Sunday. Example: a Wednesday begin and a Tuesday end
            // six days later become the Monday before and the Sunday after, 14 days in all. The
            // time of day in begin and end is kept.
            DateTime beginOfWeek = new DateTime(); 
            DateTime endOfWeek = new DateTime();
            switch (begin.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    beginOfWeek = begin;
                    break;
                case DayOfWeek.Tuesday:
                    beginOfWeek = begin.AddDays(-1);
                    break;
                case DayOfWeek.Wednesday:
                    beginOfWeek = begin.AddDays(-2);
                    break;
                case DayOfWeek.Thursday:
                    beginOfWeek = begin.AddDays(-3);
                    break;
                case DayOfWeek.Friday:
                    beginOfWeek = begin.AddDays(-4);
                    break;
                case DayOfWeek.Saturday:
                    beginOfWeek = begin.AddDays(-5);
                    break;
                case DayOfWeek.Sunday:
                    beginOfWeek = begin.AddDays(-6);
                    break;
            }

            // End moves forward to the Sunday of its week; a Sunday end stays as it is.
            switch (end.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    endOfWeek = end.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    endOfWeek = end.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    endOfWeek = end.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    endOfWeek = end.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    endOfWeek = end.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    endOfWeek = end.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    endOfWeek = end;
                    break;
            }
            try
            {
                // The procedure receives the widened week bounds, not the begin and end that were
                // passed in.
                DataSet dSet = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequest_GetClosedInfoTableByDates", workingCalendarID,
                                              beginOfWeek, endOfWeek);

                if (dSet.Tables[0] != null)
                {
                    // The logged begin is the widened Monday, not the caller's date.
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetClosedInfoTableByDates: workingCalendarID=" + workingCalendarID + " begin=" + beginOfWeek.ToShortDateString(), Log.DEBUG);
                    return dSet.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.GetClosedInfoTableByDates: workingCalendarID=" + workingCalendarID + " begin=" + beginOfWeek.ToShortDateString()+";"
                    +exc.ToString();
                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Busqueda de programaciones por lo centros de trabajo que se le asignaron al empleado
        /// </summary>
        /// <param name="workCenterID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public List<Orh_Sch_EmployeeScheduleRequest> ListByWorkCenterEmployees(int workCenterID, DateTime begin, DateTime end)
        {
            try
            {
                // The parameters are set as strings. Each date is formatted as yyyy-MM-dd,
                // independent of the current culture, and loses its time part. The work center ID
                // is also sent as text.
                IQuery query = new BurrowFramework().GetSession().GetNamedQuery("ListRequestsByWorkCenterEmployees");
                query.SetString("workCenterID", workCenterID.ToString());
                query.SetString("begin", begin.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)); 
                query.SetString("end", end.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                return query.List<Orh_Sch_EmployeeScheduleRequest>() as List<Orh_Sch_EmployeeScheduleRequest>;
            }
            catch (Exception exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestDao.ListByWorkCenterEmployees workCenterID=" + workCenterID + "  " + exc.ToString();
                Log.Write(parameters, Log.ERROR);
                return new List<Orh_Sch_EmployeeScheduleRequest>();
            }
        }
        /// <summary>
        /// Método que borra de la tabla de programaciones todos
        /// los registros que no tengan incidencia alguna
        /// </summary>
        /// <param name="calendarID"></param>
        /// <returns></returns>
        public bool ClearEmptyRequests(int calendarID)
        {
            try
            {
                // Affects the whole calendar with no date limit.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                                              "I_EmployeeScheduleRequests_ClearEmptyRequestsByCalendar", calendarID);

                Log.Write("Orh_Sch_EmployeeScheduleRequestsDao.ClearEmptyRequests: workingCalendarID=" + calendarID, Log.DEBUG);
                // True means the procedure ran without a SqlException, whether or not any rows
                // were removed.
                return true;
            }
            catch (SqlException exc)
            {
                string parameters = "Orh_Sch_EmployeeScheduleRequestsDao.ClearEmptyRequests: workingCalendarID=" + calendarID + ";" +
                    exc.ToString();
                Log.Write(parameters, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(parameters);
                return false;
            }
        }
        #endregion
    }
}
