/*
 * Reads a user's links to centers and the active work centers that user may see. ListByUser and
 * ListByCenter filter the user-center link entity through the inherited ListByProperties, passing
 * FetchMode.Eager for both the User and the Center association. The DataTable methods call stored
 * procedures through SqlHelper, using the connection string from the "conn" app setting and a
 * fixed string constant as the last argument. The overloads that take isAdmin choose a procedure
 * that lists every center for administrators and a per-user one otherwise. On SqlException each
 * DataTable method writes an error log entry and returns null, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.Domain;
using log4net;
using integradbaccess.util;
using System.Data.SqlClient;

using System.Data;
namespace integradbaccess.DataAccess
{
    public class R_Gen_User_CenterDao: GenericDao<R_Gen_User_Center, R_Gen_User_Center.DomainObjectID>, IR_Gen_User_CenterDao
    {
        /// <summary>
        /// Returns every link whose User equals the given user. The second dictionary holds
        /// FetchMode values, not filter values: it maps both associations to FetchMode.Eager and is
        /// handed to ListByProperties together with the filter.
        /// </summary>
        public List<R_Gen_User_Center> ListByUser(Gen_User user)
        {
            Dictionary<String, Object> dict = new Dictionary<string,object>();
            dict.Add("User",user);
            
            Dictionary<String, Object> sortCriteria = new Dictionary<string, object>();
            sortCriteria.Add("User", NHibernate.FetchMode.Eager);
            sortCriteria.Add("Center", NHibernate.FetchMode.Eager);
            return ListByProperties(dict, sortCriteria);
        }
        /// <summary>
        /// Works like ListByUser, but filters on Center instead; the fetch settings are identical.
        /// </summary>
        public List<R_Gen_User_Center> ListByCenter(Gen_AdministrationItem center)
        {
            Dictionary<String, Object> dict = new Dictionary<string, object>();
            dict.Add("Center", center);

            Dictionary<String, Object> sortCriteria = new Dictionary<string, object>();
            sortCriteria.Add("User", NHibernate.FetchMode.Eager);
            sortCriteria.Add("Center", NHibernate.FetchMode.Eager);
            return ListByProperties(dict, sortCriteria);
        }

        public DataTable GetActiveWorkCenters(int genUserID )
        {
            try
            {
                // The constant goes to the procedure as the second argument, after the user ID;
                // every branch of every DataTable method in this class sends the same value.
                const string strSecurity = "SECURITY_KEY_PLACEHOLDER";
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Center_GetActiveWorkCenters", genUserID,strSecurity);
                

                // Returns the first result table of the dataset; the debug entry records only the
                // user ID, not the result.
                if (dsResult.Tables[0] != null)
                {
                    Log.Write("R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID, Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException exc)
            {
                // The exception is not rethrown and no mail is sent; the log entry is the only
                // trace, and null is the caller's only failure signal.
                string mensaje = "R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID + ";" + exc.ToString();
                Log.Write(mensaje, Log.ERROR);

                return null;
            }
        }

        /// <summary>
        /// The non-admin path makes the same call as the one-argument overload. The admin path
        /// calls the all-centers procedure, which receives only the constant, so the query ignores
        /// the user ID. For example, genUserID 42 and genUserID 7, both with isAdmin true, yield
        /// the same table, and 42 shows up only in the log text.
        /// </summary>
        public DataTable GetActiveWorkCenters(int genUserID, bool isAdmin)
        {
            if (!isAdmin)
            {
                try
                {
                    const string strSecurity = "SECURITY_KEY_PLACEHOLDER";
                    DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Center_GetActiveWorkCenters", genUserID, strSecurity);

                    if (dsResult.Tables[0] != null)
                    {
                        Log.Write("R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID, Log.DEBUG);
                        return dsResult.Tables[0];
                    }
                    else
                        return null;
                }
                catch (SqlException exc)
                {
                    string mensaje = "R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID + ";" + exc.ToString();
                    Log.Write(mensaje, Log.ERROR);

                    return null;
                }
            }
            else 
            {
                try
                {
                    const string strSecurity = "SECURITY_KEY_PLACEHOLDER";
                    DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Center_GetAllActiveWorkCenters", strSecurity);


                    if (dsResult.Tables[0] != null)
                    {
                        Log.Write("R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID, Log.DEBUG);
                        return dsResult.Tables[0];
                    }
                    else
                        return null;
                }
                catch (SqlException exc)
                {
                    string mensaje = "R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID + ";" + exc.ToString();
                    Log.Write(mensaje, Log.ERROR);

                    return null;
                }
            }
        }

        /// <summary>
        /// Mirrors GetActiveWorkCenters(int, bool), but calls the procedures that also return
        /// calendars. Its debug and error messages still carry the GetActiveWorkCenters label, so
        /// search for that name when tracing this method in the logs.
        /// </summary>
        public DataTable GetActiveWorkCenterAndCalendars(int genUserID, bool isAdmin)
        {
            if (!isAdmin)
            {
                try
                {
                    const string strSecurity = "SECURITY_KEY_PLACEHOLDER";
                    DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Center_GetActiveWorkCentersAndCalendars", genUserID, strSecurity);

                    if (dsResult.Tables[0] != null)
                    {
                        Log.Write("R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID, Log.DEBUG);
                        return dsResult.Tables[0];
                    }
                    else
                        return null;
                }
                catch (SqlException exc)
                {
                    string mensaje = "R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID + ";" + exc.ToString();
                    Log.Write(mensaje, Log.ERROR);

                    return null;
                }
            }
            else
            {
                try
                {
                    const string strSecurity = "SECURITY_KEY_PLACEHOLDER";

                    // In the admin branch the user ID is not passed, so every administrator gets
                    // the full list of centers and calendars.
                    DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Center_GetAllActiveWorkCentersAndCalendars", strSecurity);


                    if (dsResult.Tables[0] != null)
                    {
                        Log.Write("R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID, Log.DEBUG);
                        return dsResult.Tables[0];
                    }
                    else
                        return null;
                }
                catch (SqlException exc)
                {
                    string mensaje = "R_Gen_User_CenterDao.GetActiveWorkCenters: user=" + genUserID + ";" + exc.ToString();
                    Log.Write(mensaje, Log.ERROR);

                    return null;
                }
            }
        }


    }
}
