/*
 * Reads and creates Prj_ActionPlanIndicatorsTarget rows, which are keyed by an indicator id and a
 * date. Monthly sums come from a stored procedure run through SqlHelper, and the per-indicator
 * list comes from a property filter on the key. CreateInitialTargetsOfIndicator writes an
 * indicator's first zero-valued targets from a project's planned dates and an optional day/month
 * cut-off option. Read errors of type SqlException are logged and turned into null results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Util;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Configuration;


namespace integradbaccess.DataAccess
{
    public class Prj_ActionPlanIndicatorsTargetDao : GenericDao<Prj_ActionPlanIndicatorsTarget, Prj_ActionPlanIndicatorsTarget.DomainObjectID>, IPrj_ActionPlanIndicatorsTargetDao
    {

        /**
     * Get all the instances per SMC of an specific project by Indicator Type
     * */
        public DataTable GetMonthlySumByProjectByIndicatorType(int proyID, char indicatorType, DateTime begin, DateTime end)
        {
            try
            {
                // Runs the named stored procedure on the connection string under the conn app
                // setting. The four arguments are passed by position, so their order must match
                // the procedure's parameter order.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanIndicatorsTarget_GetMonthlySumByProjectByIndicatorType",
                    new object[] { proyID, indicatorType, begin, end });
                // The first result table is returned as is, after a debug log line that records
                // the project id.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicatorsTargetDao.GetMonthlySumByProjectByIndicatorType projectID=" + proyID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else return null;
            }
            catch (SqlException be)
            {
                // Database errors are logged with the project id and the exception text, then
                // become a null result. Callers must handle null as well as a table.
                Log.Write("Prj_ActionPlanIndicatorsTargetDao.GetMonthlySumByProjectByIndicatorType :projectID=" + proyID.ToString() + " " + be.ToString(), Log.ERROR);
                return null;
            }
        }



        /*
            * Get a list of a Prj_ActionPlanIndicator
            * */
        public List<Prj_ActionPlanIndicatorsTarget> ListByIndicator(Prj_ActionPlanIndicator indicator)
        {
            try
            {
                // A null indicator yields null rather than an empty list.
                if (indicator != null)
                {
                    Dictionary<String, object> dic = new Dictionary<String, object>();
                    // Filters on the indicator part of the composite key, so every target row of
                    // that indicator matches whatever its date.
                    dic.Add("ID.ActionPlanIndicatorID", indicator.ID);
                    return new Prj_ActionPlanIndicatorsTargetDao().ListByProperties(dic);
                }
                else return null;
            }
            catch (SqlException be)
            {
                // The indicator is known to be non-null here, because the null case returned
                // before any query ran.
                Log.Write("Prj_ActionPlanIndicatorsTargetDao.ListByIndicator :projectID=" + indicator.ID.ToString() + " " + be.ToString(), Log.ERROR);
                return null;
            }
        }


        /*
            * Create the initial targets of a Prj_ActionPlanIndicator
            * */
        public void CreateInitialTargetsOfIndicator(Gen_SystemOption revisionDate, Prj_ActionPlanIndicator indicator, String EmployeeCreatorName, Prj_ActionPlanItem project)
        {
            // All inserts go through this one DAO instance. Each target gets value 0, empty
            // remarks, the current time as creation date and the given creator name.
            Prj_ActionPlanIndicatorsTargetDao indicatorDao = new Prj_ActionPlanIndicatorsTargetDao();
            #region  Fecha de Corte no configurada
            // With no cut-off date configured, a single target is created at the project's planned
            // end and the method returns at once.
            if ((revisionDate == null) || (revisionDate.Value == null) || (string.IsNullOrEmpty(revisionDate.Value.ToString())))
            {
                Prj_ActionPlanIndicatorsTarget.DomainObjectID aux = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(indicator.ID, project.PlannedEnd.Value);
                Prj_ActionPlanIndicatorsTarget target = new Prj_ActionPlanIndicatorsTarget(aux);
                target.CreationDate = DateTime.Now;
                target.Employee = EmployeeCreatorName;
                target.Remarks = "";
                target.Value = 0;
                indicatorDao.Insert(target);
                return;
            }
            #endregion

            #region "configurada"
            /* Y USUARIO NO INGRESA DIA COMO NORMAL, SI NO COMO %d/%m (&&15/06) risky business*/

            int i, j, k;
            // A cut-off value without a slash gets the same single target at the planned end. This
            // happens by skipping the else branch, not by returning early.
            DateTime evalDate;
            /* Fecha de corte sin formato dia/mes*/
            if (!revisionDate.Value.Contains("/"))
            {
                Prj_ActionPlanIndicatorsTarget.DomainObjectID aux = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(indicator.ID, project.PlannedEnd.Value);
                Prj_ActionPlanIndicatorsTarget target = new Prj_ActionPlanIndicatorsTarget(aux);
                target.CreationDate = DateTime.Now;
                target.Employee = EmployeeCreatorName;
                target.Remarks = "";
                target.Value = 0;
                indicatorDao.Insert(target);
            }
            /* Fecha de corte configurada*/
            else
            {
                // The cut-off is read as day/month; for example "15/06" gives i = 15 and j = 6.
                // Only the first two parts are read, and non-numeric text makes Convert.ToInt32
                // throw FormatException.
                i = Convert.ToInt32(revisionDate.Value.Split('/')[0]); /*Dia Fecha de Corte*/
                j = Convert.ToInt32(revisionDate.Value.Split('/')[1]); /*Mes Fecha de Corte*/
                // The year comes from the planned start. If the resulting date falls on or before
                // the start, it moves one year on: start 2020-07-01 with cut-off 15/06 first gives
                // 2020-06-15, then 2021-06-15.
                k = project.PlannedStart.Value.Year; /*Año de inicio del proyecto*/
                // An impossible day/month pair such as 31/02 makes this constructor throw
                // ArgumentOutOfRangeException.
                evalDate = new DateTime(k, j, i); /* Creamos una fecha a partir de la Fecha de corte*/

                /*Si la fecha de corte del año de creacion del proyecto 
                * esta antes que la fecha de inicio
                * del proyecto, siguiente año*/
                if (evalDate <= project.PlannedStart.Value)
                    evalDate = evalDate.AddYears(1);

                /*Mientras la fecha de corte ande en el rango del proyecto:*/
                while (evalDate < project.PlannedEnd.Value)
                {
                    // Creates one target per yearly cut-off strictly before the planned end. For
                    // example, start 2020-03-01, end 2022-09-30 and cut-off 15/06 give targets on
                    // 2020-06-15, 2021-06-15 and 2022-06-15.
                    Prj_ActionPlanIndicatorsTarget.DomainObjectID aux = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(indicator.ID, evalDate);
                    Prj_ActionPlanIndicatorsTarget target = new Prj_ActionPlanIndicatorsTarget(aux);
                    target.CreationDate = DateTime.Now;
                    target.Employee = EmployeeCreatorName;
                    target.Remarks = "";
                    target.Value = 0;
                    indicatorDao.Insert(target);
                    // AddYears keeps day and month. A 29/02 date moves to 28 February of the
                    // following year.
                    evalDate = evalDate.AddYears(1);
                }
                /* La ultima evaluacion, el termino del proyecto*/
                Prj_ActionPlanIndicatorsTarget.DomainObjectID aux2 = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(indicator.ID, project.PlannedEnd.Value);
                Prj_ActionPlanIndicatorsTarget target2 = new Prj_ActionPlanIndicatorsTarget(aux2);
                target2.CreationDate = DateTime.Now;
                target2.Employee = EmployeeCreatorName;
                target2.Remarks = "";
                target2.Value = 0;
                indicatorDao.Insert(target2);
            }
            #endregion
        }
    }
}
