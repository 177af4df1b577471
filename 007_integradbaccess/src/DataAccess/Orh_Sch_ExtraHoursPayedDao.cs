/*
 * Reads and updates paid extra-hours data by calling named stored procedures through SqlHelper,
 * not through the NHibernate session of the generic DAO it extends. Every method reads the
 * connection string from the "conn" app setting on each call and runs one procedure with its
 * arguments in a fixed order. On success it writes a DEBUG log line. On a SqlException it writes
 * an ERROR log line, sends the same text through MailSend and returns null or false. The two reads
 * return the first result table; the validate and reject methods act on one record by ID, one
 * employee over a date range, or a whole calendar over a date range. Exceptions other than
 * SqlException are not caught and reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Sch_ExtraHoursPayedDao : 
        integradbaccess.Core.GenericDao<integradbaccess.Domain.Orh_Sch_ExtraHoursPayed, Int32>, IOrh_Sch_ExtraHoursPayedDao
    {
        /// <summary>
        /// Returns the first table from the summary procedure for one calendar between begin and
        /// end, or null after a SqlException, so callers must test for null before reading rows.
        /// </summary>
        public DataTable GetSummary(DateTime begin, DateTime end, int calendarID)
        {
            // Every method looks up this same "conn" key, so one setting points all of them at the
            // same database.
            String strConn = ConfigurationManager.AppSettings["conn"];
            DataSet dsGetSummary;

            String strLog;
            try
            {
                // The values after the procedure name are passed in this order: begin, end,
                // calendarID; reordering them here changes which procedure parameter receives
                // which value.
                dsGetSummary = SqlHelper.ExecuteDataset(strConn, "I_ExtraHoursPayed_GetSummary", begin, end, calendarID);
                if (dsGetSummary.Tables[0] != null)
                {
                    // begin and end are concatenated with their default DateTime text, so this
                    // line shows date and time in the current culture's format.
                    strLog = "Orh_Sch_ExtraHoursPayedDao.GetSummary: workingCalendarID=" + calendarID
                    + " begin=" + begin + " end= " + end;
                    Log.Write(strLog, Log.DEBUG);
                    // Only the first result table is returned; any further tables the procedure
                    // yields are dropped.
                    return dsGetSummary.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                // The error text repeats the arguments plus the full exception text; it is logged
                // and mailed, and then null is returned, so the caller sees no exception.
                strLog = "Orh_Sch_ExtraHoursPayedDao.GetSummary: workingCalendarID=" + calendarID
               + " begin=" + begin + " end= " + end + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetSummary across all centers with no calendar filter: only begin and
        /// end go to the procedure.
        /// </summary>
        public DataTable GetExtraHoursReportAllCenters(DateTime begin, DateTime end)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];
            DataSet dsGetExtraHoursReportAllCenters;

            String strLog;
            try
            {
                dsGetExtraHoursReportAllCenters = SqlHelper.ExecuteDataset(strConn, "I_ExtraHoursPayed_GetExtraHoursReportAllCenters", begin, end);
                if (dsGetExtraHoursReportAllCenters.Tables[0] != null)
                {
                    strLog = "Orh_Sch_ExtraHoursPayedDao.GetExtraHoursReportAllCenters:" +
                    " begin=" + begin + " end= " + end;
                    Log.Write(strLog, Log.DEBUG);
                    return dsGetExtraHoursReportAllCenters.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.GetExtraHoursReportAllCenters:" +
               " begin=" + begin + " end= " + end + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return null;
            }
        }

        /// <summary>
        /// Runs the ID-based validate procedure for one employee, calendar and record. The row
        /// count from ExecuteNonQuery is ignored, so true means only that no SqlException occurred;
        /// a call that matches no row still returns true.
        /// </summary>
        public bool ValidateExtraHoursPayedByHumanResources(int empID, int calendarID, int extraHoursPayed)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResources", empID, calendarID, extraHoursPayed);
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
                   + " empID=" + empID + " extraHoursPayedID" + extraHoursPayed;
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
               + " empID=" + empID + " extraHoursPayedID" + extraHoursPayed + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }

        /// <summary>
        /// Overload taking a date range instead of a record ID: runs the ByDates procedure for one
        /// employee and calendar between begin and end.
        /// </summary>
        public bool ValidateExtraHoursPayedByHumanResources(int empID, int calendarID,  DateTime begin, DateTime end)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResourcesByDates", empID, calendarID, begin, end);
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateRealitiesByHumanResources: workingCalendarID=" + calendarID
                   + " empID=" + empID + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString();
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateRealitiesByHumanResources: workingCalendarID=" + calendarID
               + " empID=" + empID + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }

        /// <summary>
        /// Takes no employee argument, so the procedure receives only calendarID, begin and end;
        /// the result has the same true/false meaning as the other validate methods.
        /// </summary>
        public bool ValidateAllExtraHoursPayedByHumanResources(int calendarID, DateTime begin, DateTime end)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_ValidateAllExtraHoursPayedByHumanResources", calendarID, begin, end);
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateAllRealitiesByHumanResources: workingCalendarID=" + calendarID
                   + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString();
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.ValidateAllRealitiesByHumanResources: workingCalendarID=" + calendarID
               + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }
        /// <summary>
        /// Reject counterpart of the ID-based validate: same arguments and same true/false
        /// contract, but a different procedure.
        /// </summary>
        public bool RejectExtraHoursPayedByHumanResources(int empID, int calendarID, int  extraHoursPayedID)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResources", empID, calendarID, extraHoursPayedID);
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
                   + " empID=" + empID + " extraHoursPayedID=" + extraHoursPayedID;
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectRealitiesByHumanResources: workingCalendarID=" + calendarID
               + " empID=" + empID + " extraHoursPayedID=" + extraHoursPayedID + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }

        /// <summary>
        /// Reject counterpart of the date-range validate; empID is sent to the procedure but is not
        /// written to either log line.
        /// </summary>
        public bool RejectExtraHoursPayedByHumanResources(int empID, int calendarID, DateTime begin, DateTime end)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResourcesByDates", empID, calendarID, begin, end);
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
                   + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString();
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectAllRealitiesByHumanResources: workingCalendarID=" + calendarID
               + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }

        /// <summary>
        /// Reject counterpart of ValidateAllExtraHoursPayedByHumanResources, taking calendarID and
        /// a date range and no employee.
        /// </summary>
        public bool RejectAllExtraHoursPayedByHumanResources(int calendarID, DateTime begin, DateTime end)
        {
            String strConn = ConfigurationManager.AppSettings["conn"];

            String strLog;
            try
            {
                SqlHelper.ExecuteNonQuery(strConn, "I_ExtraHoursPayed_RejectAllExtraHoursPayedByHumanResources", calendarID, begin, end);
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectAllExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
                   + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString();
                Log.Write(strLog, Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                strLog = "Orh_Sch_ExtraHoursPayedDao.RejectAllExtraHoursPayedByHumanResources: workingCalendarID=" + calendarID
               + " begin=" + begin.ToShortDateString() + " end= " + end.ToShortDateString() + ";" + ex.ToString();
                Log.Write(strLog, Log.ERROR);
                // MailSend receives the same text as the log, including ex.ToString() with its
                // stack trace.
                MailSend.SendMailErrorOnCatchOnDataAccess(strLog);
                return false;
            }
        }

    }
}
