using System.Collections.Generic;
using System.Configuration;
using System.Data;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao class for domain object R_Hol_WorkingCalendar_WorkCenter
    /// </summary>
    public class R_Hol_WorkingCalendar_WorkCenterDao :
    GenericDao<R_Hol_WorkingCalendar_WorkCenter, R_Hol_WorkingCalendar_WorkCenter.DomainObjectID>,
        IR_Hol_WorkingCalendar_WorkCenterDao
    {
        /// <summary>
        /// Gets all the working calendars and may the work centers which are using them
        /// The report is mapped
        /// </summary>
        public DataTable GetAllWorkingCalendarAndWorkCenters()
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_WorkingCalendar_WorkCenter_GetAllWorkingCalendarAndWorkCenters");
                // Tables[0] is indexed before the null test, so an empty DataSet throws
                // IndexOutOfRange, which is not caught by the SqlException handler.
                if (ds.Tables[0] != null)
                {
                    Log.Write("R_Hol_WorkingCalendar_WorkCenterDao.GetAllWorkingCalendarAndWorkCenters", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                string strError = "R_Hol_WorkingCalendar_WorkCenterDao.GetAllWorkingCalendarAndWorkCenters" + ex.ToString();
                Log.Write(strError, Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Returns the Calendar Center  for the a given Working Calendar
        /// Only returns it if the calendar is used in one center only, otherwise, 
        /// the request to maintain the WC center association with other that its' own
        /// is not valid
        /// </summary>
        /// <param name="Calendar"></param>
        /// <param name="CalendarCenter"></param>
        /// <returns></returns>
        public bool TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(Orh_Hol_WorkingCalendar Calendar, out R_Hol_WorkingCalendar_WorkCenter CalendarCenter)
        {

            Dictionary<string, object> queryParamsDictionary = new Dictionary<string, object>();
            queryParamsDictionary.Add("WorkingCalendar", Calendar);
            // A second DAO instance runs the lookup. The result does not depend on the instance,
            // since the session comes from the shared framework.
            R_Hol_WorkingCalendar_WorkCenterDao rwcwcDAO = new R_Hol_WorkingCalendar_WorkCenterDao();
            List<R_Hol_WorkingCalendar_WorkCenter> list = rwcwcDAO.ListByProperties(queryParamsDictionary);
            CalendarCenter = null;
            // CalendarCenter is set to the first row even when several rows exist, yet the method
            // returns true only for exactly one row. With no rows it stays null.
            if (list.Count > 0)
                CalendarCenter = list[0];

            return (list.Count == 1);
            
        }


    }
}
