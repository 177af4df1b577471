/*
 * Reads and changes the day entries of working calendars. ListByDates and LoadSchedulingDay query
 * mapped entities through an NHibernate session taken from BurrowFramework. Every other method
 * calls one named stored procedure through SqlHelper, reading the connection string from the
 * "conn" app setting on each call. The stored-procedure methods share one pattern: send the
 * arguments as a positional array and log a DEBUG line on success. On a SqlException they log an
 * ERROR line, mail the same text and return false or null. None of the methods depends on another
 * having been called first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;


using log4net;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.DataAccess;



namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Adds calendar-day queries and stored-procedure calls on top of the GenericDao base for
    /// Orh_Hol_WorkingCalendarsDay keyed by int; the methods below do not call any base-class
    /// member.
    /// </summary>
    public class Orh_Hol_WorkingCalendarsDayDao : GenericDao<Orh_Hol_WorkingCalendarsDay, int>, IOrh_Hol_WorkingCalendarsDayDao
    {
        #region Methods

        /// <summary>
        /// Retrieves a list of WorkingCalendarsDay associated to a workcenter, which have scheduling dates between
        /// the two specified dates.
        /// In other words, there are working calendar days whose scheduling days overlap the specified
        /// date range (both included).
        /// </summary>
        /// <param name="workCenter">WorkCenter filter condition </param>
        /// <param name="beginDate">Start date </param>
        /// <param name="endDate">End date </param>
        /// <returns></returns>
        public List<Orh_Hol_WorkingCalendarsDay> ListByDates(Int32 workCenter, DateTime beginDate, DateTime endDate)
        {
            // Subquery yielding the WorkingCalendarID of every link row whose WorkCenterID equals
            // workCenter, so a center linked to several calendars pulls in days from all of them,
            // and a center with no link rows makes the whole query return an empty list.
            DetachedCriteria calendarIds = DetachedCriteria.For(typeof(R_Hol_WorkingCalendar_WorkCenter))
                .SetProjection(Projections.Property("ID.WorkingCalendarID"))
                .Add(Expression.Eq("ID.WorkCenterID", workCenter));

            // The session comes from BurrowFramework and is neither opened nor closed here; these
            // criteria keep only days whose WorkingCalendar is among the calendar IDs the subquery
            // yields.
            NHibernate.ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Hol_WorkingCalendarsDay))
                .Add(Subqueries.PropertyIn("WorkingCalendar", calendarIds));

            // Only days that carry a SchedulingType take part; rows with a null type are excluded
            // whatever their dates.
            AbstractCriterion where = Restrictions.IsNotNull("SchedulingType");
            if (where != null)
            {
                // Between is inclusive at both ends, so against the range 10 to 20 a day beginning
                // on 10 or on 20 matches here.
                AbstractCriterion ops = Restrictions.Between("BeginDay", beginDate, endDate);
                if (ops != null)
                    ops |= Restrictions.Between("EndDay", beginDate, endDate);
                if (ops != null)
                {
                    // This third branch catches spans that cover the whole range, e.g. 5 to 25
                    // against 10 to 20, which neither Between test sees; it is built with &= first
                    // so the AND binds before it is ORed into ops. A span 5 to 8 fails all three
                    // branches and is dropped.
                    AbstractCriterion ops2 = Restrictions.Lt("BeginDay", beginDate);
                    if (ops2 != null)
                        ops2 &= Restrictions.Ge("EndDay", endDate);
                    ops |= ops2;
                }

                where &= ops;
            }

            // Results are sorted by BeginDay ascending, earliest span first.
            return criteria.Add(where)
                .AddOrder(Order.Asc("BeginDay"))
                .List<Orh_Hol_WorkingCalendarsDay>() as List<Orh_Hol_WorkingCalendarsDay>;
        }




        /// <summary>
        /// Sends the calendar, the date range, seven weekday flags, the day type and four optional
        /// shift times to one stored procedure in a single call; what it writes is decided by the
        /// procedure. Returns true once the call completes and false after a SqlException.
        /// </summary>
        public bool AddSchedulingMassive(Int32 calendarID,
            DateTime beginDate,
            DateTime endDate,
            bool allMondays,
            bool allTuesdays,
            bool allWednesdays,
            bool allThursdays,
            bool allFridays,
            bool allSaturdays,
            bool allSundays,
            char dayType,
            Nullable<DateTime> shift1Start,
            Nullable<DateTime> shift1End,
            Nullable<DateTime> shift2Start,
            Nullable<DateTime> shift2End)
        {
            try
            {
                // SqlHelper matches the array to the procedure's parameters by position, so this
                // order must stay in step with the procedure's signature. An absent shift time is
                // sent as SqlDateTime.Null, which reaches the database as NULL; a present one is
                // converted to SqlDateTime, which throws SqlTypeException for dates before 1753,
                // and that type is not caught below.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_AddSchedulingMassive",
                    new Object[]{calendarID, beginDate, endDate,
						 allMondays, allTuesdays, allWednesdays, allThursdays, allFridays, allSaturdays, allSundays, 
						 dayType,
						 (shift1Start != null) ? (SqlDateTime)shift1Start.Value : SqlDateTime.Null,
						 (shift1End != null) ? (SqlDateTime)shift1End.Value : SqlDateTime.Null,
						 (shift2Start != null) ? (SqlDateTime)shift2Start.Value : SqlDateTime.Null,
						 (shift2End != null) ? (SqlDateTime)shift2End.Value : SqlDateTime.Null
						});
                // Logging runs only after the procedure has returned without error, so a DEBUG
                // entry means the call went through.
                Log.Write("Orh_Hol_WorkingCalendarsDayDao.AddSchedulingMassive: calendarID=" + calendarID +
                    " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString() +
                    " dayType=" + dayType.ToString(),
					Log.DEBUG);
                return true;
            }
            catch (SqlException PExc)
            {
                // Only SqlException is handled: the message joins calendar, start date, day type
                // and exception text, is written at ERROR level and mailed, and the method returns
                // false instead of throwing; any other exception type reaches the caller.
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.AddSchedulingMassive: calendarID=" + calendarID +
                " begin=" + beginDate.ToShortDateString() +
                " dayType=" + dayType.ToString() +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return false;
            }
        }




        /// <summary>
        /// Like AddSchedulingMassive but driven by date ranges packed into one string, whose format
        /// the stored procedure defines; it returns the procedure's first result table, or null
        /// when the call fails.
        /// </summary>
        public DataTable AddSchedulingMassiveFromDatesList(Int32 calendarID,
            string strDatesRanges,
            char dayType,
            Nullable<DateTime> shift1Start,
            Nullable<DateTime> shift1End,
            Nullable<DateTime> shift2Start,
            Nullable<DateTime> shift2End)
        {

            // isExceptional is derived from dayType alone: 'H' or 'O' give true, any other
            // character gives false, e.g. 'W' sends false.
            Boolean isExceptional = false ;
            if (dayType == 'H' || dayType == 'O') { isExceptional = true ;}


            try
            {
                // isExceptional goes fourth, between dayType and the shift times, matching the
                // procedure's parameter order; moving it would shift every later value into the
                // wrong parameter.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_AddSchedulingMassiveFromDatesList",
                    new Object[]{calendarID, 
                                strDatesRanges,
						         dayType, 
                                isExceptional,
						        (shift1Start != null) ? (SqlDateTime)shift1Start.Value : SqlDateTime.Null,
						        (shift1End != null) ? (SqlDateTime)shift1End.Value : SqlDateTime.Null,
						        (shift2Start != null) ? (SqlDateTime)shift2Start.Value : SqlDateTime.Null,
						        (shift2End != null) ? (SqlDateTime)shift2End.Value : SqlDateTime.Null
						        });

                // The result is the first table of the returned DataSet; the else branch and the
                // catch both return null, so callers cannot tell those cases apart by the return
                // value alone.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.AddSchedulingMassiveFromDatesList: calendarID=" + calendarID +
                        " dayType=" + dayType.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.AddSchedulingMassiveFromDatesList: calendarID=" + calendarID +
                " dayType=" + dayType.ToString() +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }


        /// <summary>
        /// Passes the calendar and the ranges string to the delete-from-list procedure and returns
        /// its first result table, or null if a SqlException is raised.
        /// </summary>
        public DataTable DeleteSchedulingMassiveFromDatesList(Int32 calendarID,
                string strDatesRanges)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_DeleteSchedulingMassiveFromDatesList",
                    new Object[]{calendarID, 
                                strDatesRanges});
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingMassiveFromDatesList: calendarID=" + calendarID,
                         Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingMassiveFromDatesList: calendarID=" + calendarID + 
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }



        /// <summary>
        /// Obtiene una entidad Orh_Hol_WorkingCalendarsDay en un día concreto, si no existe devuelve null
        /// </summary>
        /// <param name="calendarID">calendario a buscar</param>
        /// <param name="day">día a buscar</param>
        /// <returns></returns>
        public Orh_Hol_WorkingCalendarsDay LoadSchedulingDay(Int32 calendarID, DateTime day)
        {
            // This empty list is replaced by the query result below.
            List<Orh_Hol_WorkingCalendarsDay> listCalDay = new List<Orh_Hol_WorkingCalendarsDay>();

            NHibernate.ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Hol_WorkingCalendarsDay));

            // Comparing the WorkingCalendar association with an instance built from calendarID
            // filters by that calendar's key without first loading the calendar through the
            // session.
            AbstractCriterion where = Expression.Eq("WorkingCalendar", new Orh_Hol_WorkingCalendar(calendarID));
            if (where != null)
                where &= Restrictions.IsNotNull("SchedulingType");
            if (where != null)
                where &= Expression.Eq("BeginDay", day);
            if (where != null)
                where &= Expression.Eq("EndDay", day); 

            listCalDay = criteria.Add(where).List<Orh_Hol_WorkingCalendarsDay>() as List<Orh_Hol_WorkingCalendarsDay>;

            // With several matches the first is returned; no order is set, so which one comes
            // first is left to the database. No match gives null.
            if (listCalDay.Count > 0)
                return listCalDay[0];
            else
                return null;
        }


        /// <summary>
        /// Sends the calendar and the date range to the bulk-delete procedure; returns true once it
        /// completes, false after a SqlException, which is logged and mailed.
        /// </summary>
        public bool DeleteSchedulingMassive(Int32 calendarID,
            DateTime beginDate,
            DateTime endDate)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_DeleteSchedulingMassive",
                    new Object[]{calendarID, beginDate, endDate
						});
                Log.Write("Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingMassive: calendarID=" + calendarID +
                    " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString(),
                    Log.DEBUG);
                return true;
            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingMassive: calendarID=" + calendarID +
                " begin=" + beginDate.ToShortDateString() +
                " end=" + endDate.ToShortDateString() +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return false;
            }
        }


        /// <summary>
        /// Single-date counterpart of AddSchedulingMassiveFromDatesList: the same isExceptional
        /// rule and shift handling, one date instead of a ranges string, returning the procedure's
        /// first table or null.
        /// </summary>
        public DataTable AddSchedulingToDay(Int32 calendarID,
            DateTime date,
            char dayType,
            Nullable<DateTime> shift1Start,
            Nullable<DateTime> shift1End,
            Nullable<DateTime> shift2Start,
            Nullable<DateTime> shift2End)
        {
            Boolean isExceptional = false ;
            if (dayType == 'H' || dayType == 'O') { isExceptional = true ;}
     

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_AddScheduling",
                    new Object[]{calendarID, 
                                date,
                                dayType,
                                isExceptional,
						        (shift1Start != null) ? (SqlDateTime)shift1Start.Value : SqlDateTime.Null,
						        (shift1End != null) ? (SqlDateTime)shift1End.Value : SqlDateTime.Null,
						        (shift2Start != null) ? (SqlDateTime)shift2Start.Value : SqlDateTime.Null,
						        (shift2End != null) ? (SqlDateTime)shift2End.Value : SqlDateTime.Null
						        });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.AddSchedulingToDay:  calendarID=" + calendarID +
                        " date=" + date.ToShortDateString() +
                        " dayType=" + dayType.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.AddSchedulingToDay: calendarID=" + calendarID +
                " date=" + date.ToShortDateString() +
                " dayType=" + dayType.ToString() +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }


        /// <summary>
        /// Sends one calendar and one date to its procedure and returns the first result table;
        /// unlike the add methods it sends no day type or shifts.
        /// </summary>
        public DataTable DeleteSchedulingFromDay(Int32 calendarID,
            DateTime date)
        {

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_DeleteScheduling",
                    new Object[]{calendarID, 
                                date});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingFromDay: calendarID=" + calendarID +
                        " date=" + date.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.DeleteSchedulingFromDay: calendarID=" + calendarID +
                       " date=" + date.ToShortDateString() + "  " +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }


        /// <summary>
        /// Reads opening limits for one calendar between dateBegin and dateEnd and hands back the
        /// procedure's first table unchanged; the columns are whatever the procedure selects.
        /// </summary>
        public DataTable GetOpenningLimitsByDates(Int32 calendarID,
                DateTime dateBegin, DateTime dateEnd)
        {

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarsDays_GetOpenningLimitsByDates",
                    new Object[]{calendarID, 
                                dateBegin,
                                dateEnd});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDates: calendarID=" + calendarID +
                        " dateBegin=" + dateBegin.ToShortDateString() +
                        " dateEnd=" + dateEnd.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDates: calendarID=" + calendarID +
                " dateBegin=" + dateBegin.ToShortDateString() +
                " dateEnd=" + dateEnd.ToShortDateString() + "  " + 
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }

        /// <summary>
        /// Same read as GetOpenningLimitsByDates across all centers at once, so only the two dates
        /// are sent.
        /// </summary>
        public DataTable GetOpenningLimitsByDatesForAllCenters(
                DateTime dateBegin, DateTime dateEnd)
        {

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarsDays_GetOpenningLimitsForAllCentersByDates", new Object[]{
                                dateBegin,
                                dateEnd});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDatesForAllCenters: dateBegin="
                        + dateBegin.ToShortDateString() + " dateEnd=" + dateEnd.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDatesForAllCenters: dateBegin="
                + dateBegin.ToShortDateString() + " dateEnd=" + dateEnd.ToShortDateString() + "  " +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }

        /// <summary>
        /// Narrows the all-centers read by userID, which is sent first in the array; the log and
        /// error lines carry only the dates.
        /// </summary>
        public DataTable GetOpenningLimitsByDatesForAllUserCenters(int userID,
              DateTime dateBegin, DateTime dateEnd)
        {

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarsDays_GetOpenningLimitsByDatesForAllUserCenters", new Object[]{
                                userID,
                                dateBegin,
                                dateEnd});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDatesForAllUserCenters: dateBegin="
                        + dateBegin.ToShortDateString() + " dateEnd=" + dateEnd.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.GetOpenningLimitsByDatesForAllUserCenters: dateBegin="
                + dateBegin.ToShortDateString() + " dateEnd=" + dateEnd.ToShortDateString() + "  " +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }


        /// <summary>
        /// Returns the procedure's first table of opening and reality limits for one calendar over
        /// the date range, or null on SqlException.
        /// </summary>
        public DataTable GetOpenningAndRealityLimitsByDates(Int32 calendarID,
                DateTime dateBegin, DateTime dateEnd)
        {



            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDates",
                    new Object[]{calendarID, 
                                dateBegin,
                                dateEnd});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.GetOpenningAndRealityLimitsByDates: calendarID=" + calendarID +
                        " dateBegin=" + dateBegin.ToShortDateString() +
                        " dateEnd=" + dateEnd.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.GetOpenningAndRealityLimitsByDates: calendarID=" + calendarID +
                " dateBegin=" + dateBegin.ToShortDateString() +
                " dateEnd=" + dateEnd.ToShortDateString() + "  " +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }

        /// <summary>
        /// All-centers form of GetOpenningAndRealityLimitsByDates; its log and error text use the
        /// shorter name GetOppenningAndRealityLimitsForAllCenters, which is the string to search
        /// for in logs.
        /// </summary>
        public DataTable GetOppenningAndRealityLimitsByDatesForAllCenters(
                 DateTime dateBegin, DateTime dateEnd)
        {

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDatesForAllCenters", new Object[]{
                                dateBegin,
                                dateEnd});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Hol_WorkingCalendarsDayDao.GetOppenningAndRealityLimitsForAllCenters: dateBegin=" 
                        + dateBegin.ToShortDateString()
                        + " dateEnd=" + dateEnd.ToShortDateString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;

            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.GetOppenningAndRealityLimitsForAllCenters: dateBegin=" 
                + dateBegin.ToShortDateString()
                + " dateEnd=" + dateEnd.ToShortDateString()  + "  " +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return null;
            }
        }

        /// <summary>
        /// Passes the source calendar, a string of target work-center IDs and the date range to one
        /// procedure; the ID list's format is set by the procedure. Returns true on completion and
        /// false after a SqlException, whose text is logged and mailed.
        /// </summary>
        public bool CopyCalendarToWorkCenter(Int32 calendarID,
            string strWorkCentersId,
            DateTime beginDate,
            DateTime endDate)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                    "I_WorkingCalendarDay_CopyCalendarToWorkCenters",
                    new Object[]{calendarID, 
                            strWorkCentersId,
                    beginDate, endDate});

                Log.Write("Orh_Hol_WorkingCalendarsDayDao.CopyCalendarToWorkCenter: calendarID=" + calendarID +
                    " begin=" + beginDate.ToShortDateString() +
                    " end=" + endDate.ToShortDateString(),
                    Log.DEBUG);
                return true;
            }
            catch (SqlException PExc)
            {
                string strDesError = "Orh_Hol_WorkingCalendarsDayDao.CopyCalendarToWorkCenter: calendarID=" + calendarID +
                " begin=" + beginDate.ToShortDateString() +
                PExc.ToString();
                Log.Write(strDesError, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strDesError);
                return false;
            }
        }

        #endregion
    }
}
