/*
 * Data access for action plan indicators, combining stored-procedure calls through SqlHelper with
 * NHibernate DAO operations. Each read method gets the "conn" app setting and runs a named
 * procedure with positional values. It logs at DEBUG and returns the first result table, or logs
 * at ERROR and returns null on a SqlException. The delete also mails the error text and reports
 * the outcome as a bool. The two client-indicator methods chain this DAO with the target and
 * history DAOs. One inserts a new indicator, then a target and a history row keyed to it and to
 * the plan item's planned end. The other rewrites the single target and history row of an existing
 * indicator.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using System.Collections.Generic;
using NHibernate.Burrow;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Implementación de métodos de acceso a Prj_ActionPlanIndicator .
	/// </summary>
	public class Prj_ActionPlanIndicatorDao :  GenericDao<Prj_ActionPlanIndicator, int>, IPrj_ActionPlanIndicatorDao
	{
        /// <summary>
        /// obtener los atributos,objetivos e indicadores de un proyecto
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public DataTable GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots(int projectID, char type)
        {
            // Only SqlException is caught, so any other exception, such as one raised while
            // reading configuration, reaches the caller.
            try
            {
                // The connection string is read from the "conn" key on every call, not cached in
                // the DAO.
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet myDataSet;
                
                    
                // The values follow the procedure name by position: projectID, then type, then a
                // fixed string key. Their order must match the procedure's parameter order.
                myDataSet = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanIndicator_ListIndicatorsByProjectRoots", projectID, type, "YOUR_PROCEDURE_KEY");
                
                if (myDataSet.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots projectID=" + projectID + " type=" + type, Log.DEBUG);
                    // Only the first result table is returned; any further tables the procedure
                    // produces are dropped.
                    return myDataSet.Tables[0];
                }

                // Callers get null both here and after a SQL error, so a null result cannot tell
                // "no table" from "query failed".
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots :projectID=" + projectID + " type=" + type + " " + ex, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene los hijos de un indicador
        /// </summary>
        /// <param name="indicatorid"></param>
        /// <returns></returns>
        public DataTable GetPrj_ActionPlanIndicator_ListIndicatorsChildren(int indicatorid)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet myDataSet;
              
                
                    // The indicator id is passed by position, followed by the same kind of fixed
                    // string key as the roots query.
                    myDataSet = SqlHelper.ExecuteDataset(connectionString, "GetPrj_ActionPlanIndicator_ListIndicatorsChildren", indicatorid, "YOUR_PROCEDURE_KEY");
                
                if (myDataSet.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_ListIndicatorsChildren indicatorid=" + indicatorid, Log.DEBUG);
                    return myDataSet.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_ListIndicatorsChildren :indicatorid=" + indicatorid + " " + ex, Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Borra un indicador si sólo está relacionado con él el elemento de plan de acción que se borra
        /// </summary>
        /// <param name="actionplanindicatorid"></param>
        /// <returns></returns>
        public bool DeleteActionPlanIndicator(int actionplanindicatorid)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                
                    // The affected-row count from ExecuteNonQuery is discarded. A true result
                    // means only that no SqlException occurred, not that a row was actually
                    // removed.
                    SqlHelper.ExecuteNonQuery(connectionString, "I_Prj_ActionPlanIndicator_DeleteActionPlanIndicator", actionplanindicatorid);

                    Log.Write("DEBUG: Prj_ActionPlanIndicator.DeleteActionPlanIndicator: id=" + actionplanindicatorid, Log.DEBUG);

                    return true;
            }
            catch (SqlException sqlex)
            {
                // Only the exception message is mailed, while the log line below records the full
                // exception text with the id.
                MailSend.SendMailErrorOnCatchOnDataAccess(sqlex.Message);
                Log.Write("ERROR: Prj_ActionPlanIndicator.DeleteActionPlanIndicator: id=" + actionplanindicatorid + " " + sqlex, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Returns indicator situation rows, optionally limited to one responsible person. A null
        /// responsibleID is sent as a database NULL rather than skipped.
        /// </summary>
        public DataTable GetPrj_ActionPlanIndicator_GetIndicatorsSituation(int? responsibleID)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet myDataSet;

                // The value is boxed as object so it can hold either the int or DBNull.Value for
                // the single positional parameter.
                object responsible = null;

                if (responsibleID.HasValue)
                {
                    responsible = responsibleID.Value;
                }
                else
                {
                    // ADO.NET sends SQL NULL only for DBNull.Value, so responsibleID null becomes
                    // DBNull.Value, while 7 is passed as 7.
                    responsible = DBNull.Value;
                }
                myDataSet = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanIndicator_GetIndicatorsSituation",
                    responsible
                    );

                if (myDataSet.Tables[0] != null)
                {
                    // A null responsibleID concatenates as an empty string, so the log shows
                    // "responsibleID=" with nothing after it.
                    Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_GetIndicatorsSituation responsibleID=" + responsibleID, Log.DEBUG);
                    return myDataSet.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanIndicator_GetIndicatorsSituation :responsibleID=" + responsibleID + " " + ex, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Calcula los presupuestos de los proyectos en estado especificado
        /// </summary>
        /// <param name="projectState"></param>
        /// <returns></returns>
        public DataTable CalculateBudgets(char projectState)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet myDataSet;
                
                // The project state char is the only parameter. Unlike the indicator queries, no
                // extra string key is appended.
                myDataSet = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanIndicators_CalculateBudgets", projectState);
                
                if (myDataSet.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicator.CalculateBudgets projectState=" + projectState, Log.DEBUG);
                    return myDataSet.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.CalculateBudgets  projectState=" + projectState + " " + ex, Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Calcula los presupuestos de un proyectos
        /// </summary>
        /// <returns></returns>
        public DataTable CalculateBudgetByProject(int projectID)
        {
            try
            {
              string connectionString = ConfigurationManager.AppSettings["conn"];
              DataSet myDataSet;

              // Same pattern as CalculateBudgets but filtered by a single project id instead of a
              // state.
              myDataSet = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanIndicators_CalculateBudgetByProject", projectID);

                if (myDataSet.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicator.CalculateBudgetByProject projectID=" + projectID, Log.DEBUG);
                    return myDataSet.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.CalculateBudgetByProject  projectID=" + projectID + " " + ex, Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Calcula los presupuestos de cliente de un proyecto
        /// </summary>
        /// <returns></returns>
        public DataTable CalculateClientBudgetByProject(int projectID)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet myDataSet;
                // This is the client-side counterpart of CalculateBudgetByProject. It takes the
                // same single projectID parameter and calls a different procedure.
                myDataSet = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanIndicators_CalculateClientBudgetByProject", projectID);

                if (myDataSet.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicator.CalculateClientBudgetByProject projectID=" + projectID, Log.DEBUG);
                    return myDataSet.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanIndicator.CalculateClientBudgetByProject  projectID=" + projectID + " " + ex, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Actualiza el indicador cliente cuando se importa el proyecto
        /// </summary>
        /// <param name="nextTarget"></param>
        /// <param name="nextValue"></param>
        /// <param name="clientIndicatorToUpdate"></param>
        public void UpdateClientIndicator(double nextTarget, double nextValue, Prj_ActionPlanIndicator clientIndicatorToUpdate)
        {
            // Only the ID of the passed object is used. The entity is reloaded through a fresh
            // DAO, and reassigning the parameter does not change the caller's reference.
            clientIndicatorToUpdate = new Prj_ActionPlanIndicatorDao().Load(clientIndicatorToUpdate.ID);
            List<Prj_ActionPlanIndicatorsTarget> targetToUpdateList=new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(clientIndicatorToUpdate);
            List<Prj_ActionPlanIndicatorsHistory> historyToUpdateList = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(clientIndicatorToUpdate);
            // The update proceeds only when the indicator has exactly one target and one history
            // row. With zero or several, the method does nothing and gives no signal.
            if (targetToUpdateList != null && historyToUpdateList != null &&
                    targetToUpdateList.Count == 1 && historyToUpdateList.Count == 1)
            {

                Prj_ActionPlanIndicatorsTarget targetToUpdate = targetToUpdateList[0];
                Prj_ActionPlanIndicatorsHistory historyToUpdate = historyToUpdateList[0];

                // The target gets nextTarget and the history row gets nextValue. Each is saved
                // through its own new DAO instance.
                targetToUpdate.Value = nextTarget;
                new Prj_ActionPlanIndicatorsTargetDao().Update(targetToUpdate);
                historyToUpdate.Value = nextValue;
                new Prj_ActionPlanIndicatorsHistoryDao().Update(historyToUpdate);
            }
        }

        
        /// <summary>
        /// Copia los valores del indicador a un indicador cliente
        /// </summary>
        /// <param name="indicatorToCopyID">Referencia del indicador a copiar</param>
        /// <param name="nextTarget">Siguiente objetivo</param>
        public void CopyIndicatorToClientIndicator(int indicatorToCopyID, double nextTarget, double currentValue, string employeeName)
        {
            // Loads the source indicator by id; its action plan item, name, remarks and trend are
            // copied onto the new client indicator.
            Prj_ActionPlanIndicatorDao indicatorsDao = new Prj_ActionPlanIndicatorDao();
            Prj_ActionPlanIndicator indicator = indicatorsDao.Load(indicatorToCopyID);

            Prj_ActionPlanIndicator indicatorToInsert = new Prj_ActionPlanIndicator();

            indicatorToInsert.ActionPlanItem = indicator.ActionPlanItem;
            indicatorToInsert.Name = indicator.Name;
            indicatorToInsert.IsFixed = false;
            // Type 'E' maps to 'D' and 'I' maps to 'C'. Any other type leaves Type at whatever
            // default the new object has.
            if (indicator.Type == 'E')
            {
                indicatorToInsert.Type='D';
            }
            else if (indicator.Type == 'I')
            {
                indicatorToInsert.Type='C';
            }

            // The new indicator starts with a reference date of now, a Target of 0, a
            // RevisionSchedule of 120 and no reference indicator, whatever the source held.
            indicatorToInsert.DateReference = DateTime.Now;
            indicatorToInsert.Target = 0;

            indicatorToInsert.RevisionSchedule = 120;
            indicatorToInsert.ReferenceIndicator = null;
            indicatorToInsert.Remarks = indicator.Remarks;
            indicatorToInsert.Trend = indicator.Trend;
            // The target and history keys below read indicatorToInsert after this insert, so the
            // insert must stay before them.
            indicatorsDao.Insert(indicatorToInsert);

            // The plan item is reloaded to read PlannedEnd. If PlannedEnd is null, .Value throws
            // here, after the new indicator has already been inserted.
            Prj_ActionPlanItem actionPlanItem = new Prj_ActionPlanItemDao().Load(indicator.ActionPlanItem.ID);
            
            // The target's composite key is the new indicator's ID plus the plan item's planned
            // end date.
            Prj_ActionPlanIndicatorsTarget.DomainObjectID idTarget = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(indicatorToInsert.ID, actionPlanItem.PlannedEnd.Value);
            Prj_ActionPlanIndicatorsTarget target = new Prj_ActionPlanIndicatorsTarget(idTarget);

            // The employee is stored as a name string, and remarks are set to an empty string
            // rather than left null.
            target.CreationDate = DateTime.Now;
            target.Employee = employeeName;
            target.Remarks = "";
            target.Value = nextTarget;

            new Prj_ActionPlanIndicatorsTargetDao().Insert(target);

            // The history key takes the indicator object itself, not its ID, together with the
            // same planned end date used for the target.
            Prj_ActionPlanIndicatorsHistory.DomainObjectID idHistory = new Prj_ActionPlanIndicatorsHistory.DomainObjectID(indicatorToInsert, actionPlanItem.PlannedEnd.Value);
            Prj_ActionPlanIndicatorsHistory history = new Prj_ActionPlanIndicatorsHistory(idHistory);

            history.CreationDate = DateTime.Now;
            history.Employee = employeeName;
            history.Remarks = "";
            // The history row holds currentValue, while the target above holds nextTarget; the two
            // inputs are kept separate.
            history.Value = currentValue;

            new Prj_ActionPlanIndicatorsHistoryDao().Insert(history);

        }

    }
}
