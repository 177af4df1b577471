using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// List methods use NHibernate criteria; the summaries call stored procedures and return their
    /// first table. Errors are logged and mailed, then null is returned.
    /// </summary>
    public class Orh_Sch_ExtraHoursToPayDao: GenericDao<Orh_Sch_ExtraHoursToPay, int>, IOrh_Sch_ExtraHoursToPayDao
    {
        /// <summary>
        /// Obtiene las horas extra de un calendario laboral en un rango de fechas
        /// </summary>
        /// <param name="beginDate">Fecha Inicial</param>
        /// <param name="endDate">Fecha Final</param>
        /// <returns>Lista de horas extra que están en el rango de fechas</returns>
        public List<Orh_Sch_ExtraHoursToPay> ListByDateRangeByWorkingCalendar(
            DateTime beginDate, 
            DateTime endDate, int WCalendarID)
        {
            try
            {
                // Loads the calendar so it can be compared by entity; NHibernate failures are not
                // SqlException and are not caught here.
                Orh_Hol_WorkingCalendar wc = new Orh_Hol_WorkingCalendarDao().Load(WCalendarID);

                Dictionary<String, NHibernate.FetchMode> sortFetchMode = new Dictionary<string, FetchMode>();
                sortFetchMode.Add("ID",FetchMode.Eager);
                return this.ListByCriteria(sortFetchMode, Restrictions.Between("DayDate", beginDate, endDate),
                    Restrictions.Eq("WorkingCalendar",wc));

            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.ListByDateRangeByWorkingCalendar: begin=" + 
                    beginDate.ToShortDateString() + " end=" + endDate.ToShortDateString() + "; "+exc.ToString();
                Log.Write(mensaje, Log.ERROR);

               MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }

        /// <summary>
        /// Obtiene las horas extra de un empleado en un calendario laboral y un rango de fechas
        /// </summary>
        /// <param name="beginDate">Fecha Inicial</param>
        /// <param name="endDate">Fecha Final</param>
        /// <returns>Lista de horas extra que están en el rango de fechas</returns>
        public List<Orh_Sch_ExtraHoursToPay> ListByEmployeeByDateRangeByWorkingCalendar(
            int empID, DateTime beginDate,
            DateTime endDate, int calendarID)
        {
            try
            {
                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                Orh_Hol_WorkingCalendar wc = new Orh_Hol_WorkingCalendarDao().Load(calendarID);

                // Uses the current Burrow session; results are bound to that conversation's
                // lifetime.
                ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_ExtraHoursToPay));
                criteria.Add(
                           Restrictions.Eq("Employee", emp)
                           && (Restrictions.Between("DayDate", beginDate, endDate))
                            && Restrictions.Eq("WorkingCalendar", wc));

                // The cast relies on NHibernate returning a List<T>; if it returns another IList,
                // the result is null.
                return criteria.List<Orh_Sch_ExtraHoursToPay>() as List<Orh_Sch_ExtraHoursToPay>;

            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.ListByEmployeeByDateRangeByWorkingCalendar: " +
                    " empID=" +empID + " begin=" + beginDate.ToShortDateString() + " end= " + endDate.ToShortDateString() +
                    " calendar= " + calendarID + ";" + exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }


        /// <summary>
        /// Obtiene el resumen de horas extra
        /// </summary>
        /// <param name="begin">Fecha Inicial</param>
        /// <param name="end">Fecha Final</param>
        /// <returns>Tabla con el resumen de horas extra en el rango de fechas</returns>
        public DataTable GetSummary(DateTime begin, DateTime end, int calendarID, int workCenterID)
        {
            // Parameters are passed by position and must stay in the procedure's order: begin,
            // end, calendarID, workCenterID.
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_ExtraHoursToPay_GetSummary", begin, end, calendarID, workCenterID);

                if (dsResult.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_ExtraHoursToPayDao.GetSummary: workingCalendarID=" + calendarID +
                        " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.GetSummary: workingCalendarID=" + calendarID +
                        " begin=" + begin + " end= " + end + ";" +  exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el resumen de horas extra realizadas en otros centros
        /// </summary>
        /// <param name="begin">Fecha Inicial</param>
        /// <param name="end">Fecha Final</param>
        /// <returns>Tabla con el resumen de horas extra en el rango de fechas</returns>
        public DataTable GetOtherCentersHoursSummary(DateTime begin, DateTime end, int calendarID, int workCenterID)
        {
            // The log and error messages say GetSummary, so search for that name when tracing this
            // method.
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummary", begin, end, calendarID, workCenterID);

                if (dsResult.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_ExtraHoursToPayDao.GetSummary: workingCalendarID=" + calendarID +
                        " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.GetSummary: workingCalendarID=" + calendarID +
                        " begin=" + begin + " end= " + end + ";" + exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el resumen de horas extra realizadas en otros centros, para todos los centros
        /// </summary>
        /// <param name="begin">Fecha Inicial</param>
        /// <param name="end">Fecha Final</param>
        /// <returns>Tabla con el resumen de horas extra en el rango de fechas</returns>
        public DataTable GetOtherCentersHoursSummaryForAllCenters(DateTime begin, DateTime end)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummaryForAllCenters", begin, end);

                if (dsResult.Tables[0] != null )
                {
                    Log.Write("Orh_Sch_ExtraHoursToPayDao.GetSummary: " +
                        " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.GetSummary: begin=" + begin + " end= " + end + ";" + exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el resumen de horas extra de todos los centros
        /// </summary>
        /// <param name="begin">Fecha Inicial</param>
        /// <param name="end">Fecha Final</param>
        /// <returns>Tabla con el resumen de horas extra en el rango de fechas</returns>
        public DataTable GetSummaryAllCenters(DateTime begin, DateTime end)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_ExtraHoursToPay_GetSummaryAllCenters", begin, end);

                if (dsResult.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_ExtraHoursToPayDao.GetSummaryAllCenters: " +
                        " begin=" + begin + " end= " + end, Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.GetSummary: begin=" + begin + " end= " + end + ";" + exc.ToString();
                Log.Write(mensaje, Log.ERROR);
                
                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return null;
            }
        }

        /// <summary>
        /// Dates are sent as yyyy-MM-dd strings, independent of the current culture.
        /// </summary>
        public List<Orh_Sch_ExtraHoursToPay> ListByWorkCenterEmployees(int workCenterID, DateTime begin, DateTime end)
        {
            try
            {
                IQuery iqPresences = new BurrowFramework().GetSession().GetNamedQuery("ListExtraHoursToPayByWorkCenterEmployees");
                iqPresences.SetString("workCenterID", workCenterID.ToString() );
                iqPresences.SetString("begin", begin.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                iqPresences.SetString("end", end.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                
                return iqPresences.List<Orh_Sch_ExtraHoursToPay>() as List<Orh_Sch_ExtraHoursToPay>;
            }
            catch (Exception exc)
            {
                string mensaje = "Orh_Sch_ExtraHoursToPayDao.ListByWorkCenterEmployees " +
                        "workCenterID=" + workCenterID + "  " + exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                MailSend.SendMailErrorOnCatchOnDataAccess(mensaje);
                return new List<Orh_Sch_ExtraHoursToPay>();
            }
        }
    }
}
