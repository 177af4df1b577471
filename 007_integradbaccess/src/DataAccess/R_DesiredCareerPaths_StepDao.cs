using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlTypes;
using NHibernate;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : R_DESIREDCAREERPATH_STEP
/// </summary>
public class R_DesiredCareerPaths_StepDao: GenericDao<R_DesiredCareerPaths_Step, int>, IR_DesiredCareerPaths_StepDao
{
    #region IR_DesiredCareerPaths_StepDao Members

    /// <summary>
    /// Elimina el profesiograma ideal del job indicado 
    /// </summary>
    /// <param name="jobID">Identificador del Job</param>
    /// <param name="pathID">Identificador del Profesiograma</param>
    /// <returns>número de filas actualizadas</returns>
    public int Remove(int pathID, int jobID)
    {
        // Every method in this DAO returns -1 on failure. Callers can only tell that apart from a
        // row count of zero by checking for the sign.
        try
        {
            // Note the argument order: pathID comes first and jobID second, the reverse of the
            // order in the XML parameter docs.
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_Delete",
                                    new object[] { pathID, jobID });

            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.Remove pathID=" + pathID + " jobID=" + jobID, Log.DEBUG);
            return updated;
        }
        catch (Exception e)
        {
            // The error mail is sent before logging. If sending the mail throws, the exception
            // escapes and the log line is never written.
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.Remove: pathID=" + pathID + " jobID=" + jobID + " " + e.ToString(), 
                        Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Mueve una posición antes un paso del camino profesionital
    /// </summary>
    /// <param name="pathID">El ID del camino</param>
    /// <param name="jobID">El ID del Job</param>
    /// <returns>número de filas actualizadas</returns>
    public int MoveUp(int pathID, int jobID)
    {
        try
        {
            // Se puede mover de orden. Se tienen que recolocar todos los pasos del camino
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_MoveUp",
                                    new object[] { pathID, jobID });
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.MoveUp pathID=" + pathID + " jobID=" + jobID, Log.DEBUG);
            return updated;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.MoveUp: pathID=" + pathID + " jobID=" + jobID + " " + e.ToString(),
                        Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Mueve una posición después un paso del camino profesionital
    /// </summary>
    /// <param name="pathID">El ID del camino</param>
    /// <param name="jobID">El ID del Job</param>
    /// <returns>número de filas actualizadas</returns>
    public int MoveDown(int pathID, int jobID)
    {
        try
        {
            // Se puede mover de orden. Se tienen que recolocar todos los pasos del camino
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_MoveDown",
                                    new object[] { pathID, jobID });
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.MoveDown pathID=" + pathID + " jobID=" + jobID, Log.DEBUG);
            return updated;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.MoveDown: pathID=" + pathID + " jobID=" + jobID + " " + e.ToString(),
                        Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Inserta una profesión después de otra
    /// </summary>
    /// <param name="pathID">El ID del camino</param>
    /// <param name="jobTargetID">El Job despúes del que se va a insertar</param>
    /// <param name="newJobID">el Job que se va a insertar</param>
    /// <param name="start">La fecha de comienzo de la profesión</param>
    /// <param name="end">La fecha de fin de la profesión</param>
    /// <returns>número de filas actualizadas</returns>
    public int InsertNext(int pathID, int jobTargetID, int newJobID, DateTime? start, DateTime? end)
    {
        try
        {
            // el seleccionado de la lista es el que se facilita -> jobTargetId
            SqlDateTime sqlStart = SqlDateTime.Null;
            // Null dates are mapped to SqlDateTime.Null so they reach the procedure as SQL NULL. A
            // non-null DateTime outside the SqlDateTime range, which starts at the year 1753,
            // throws here and is caught as a failure returning -1.
            if (start != null) sqlStart = start.Value;
            SqlDateTime sqlEnd = SqlDateTime.Null;
            if (end != null) sqlEnd = end.Value; 
                
            // Se puede mover de orden. Se tienen que recolocar todos los pasos del camino
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_InsertNext",
                                    new object[] { pathID, jobTargetID, newJobID, sqlStart, sqlEnd });
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.InsertNext pathID=" + pathID + " jobTargetID=" + jobTargetID
                         + " newJobID=" + newJobID, Log.DEBUG);
            return updated;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.InsertNext: pathID=" + pathID + " jobTargetID=" + jobTargetID 
                        + " newJobID=" + newJobID + " "+ e.ToString(), Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Inserta una profesión antes de otra
    /// </summary>
    /// <param name="pathID">El ID del camino</param>
    /// <param name="jobTargetID">El Job antes del que se va a insertar</param>
    /// <param name="newJobID">el Job que se va a insertar</param>
    /// <param name="start">La fecha de comienzo de la profesión</param>
    /// <param name="end">La fecha de fin de la profesión</param>
    /// <returns>número de filas actualizadas</returns>
    public int InsertPrevious(int pathID, int jobTargetID, int newJobID, DateTime? start, DateTime? end)
    {
        try
        {
            // el seleccionado de la lista es el que se facilita -> jobTargetId
            SqlDateTime sqlStart = SqlDateTime.Null;
            if (start != null)  sqlStart = start.Value;
            SqlDateTime sqlEnd = SqlDateTime.Null;
            if (end != null) sqlEnd = end.Value; 
            // Se puede mover de orden. Se tienen que recolocar todos los pasos del camino
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_InsertPrevious",
                                    new object[] { pathID, jobTargetID, newJobID, sqlStart, sqlEnd });
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.InsertPrevious pathID=" + pathID + " jobTargetID=" + jobTargetID
                         + " newJobID=" + newJobID, Log.DEBUG);

            return updated;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.InsertPrevious: pathID=" + pathID + " jobTargetID=" + jobTargetID
                        + " newJobID=" + newJobID + " " + e.ToString(), Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Inserta una profesión al final
    /// </summary>
    /// <param name="pathID">El ID del camino</param>
    /// <param name="newJobID">el Job que se va a insertar</param>
    /// <param name="start">La fecha de comienzo de la profesión</param>
    /// <param name="end">La fecha de fin de la profesión</param>
    /// <returns>número de filas actualizadas</returns>
    public int Insert(int pathID, int newJobID, DateTime? start, DateTime? end)
    {
        try
        {
            // Null dates are mapped to SqlDateTime.Null so they reach the procedure as SQL NULL.
            SqlDateTime sqlStart = SqlDateTime.Null;
            if (start != null)  sqlStart = start.Value;
            SqlDateTime sqlEnd = SqlDateTime.Null;
            if (end != null) sqlEnd = end.Value; 
            int updated = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_R_DesiredCareerPaths_Step_Insert",
                                    new object[] { pathID, newJobID, sqlStart, sqlEnd });
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.Insert pathID=" + pathID 
                         + " newJobID=" + newJobID, Log.DEBUG);

            return updated;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.Insert: pathID=" + pathID 
                        + " newJobID=" + newJobID + " " + e.ToString(), Log.ERROR);
            return -1;
        }
    }

    /// <summary>
    /// Indica si el empleado con el camino tiene añadida la profesión
    /// </summary>
    /// <param name="path">El camino</param>
    /// <param name="job">La profesión</param>
    /// <returns>true si existe la entidad. false en caso contrario</returns>
    public bool IsJobAtCareerPath(Orh_Emp_DesiredCareerPaths path, Orh_Job_Job job)
    {
        try
        {
            Dictionary<string, object> filter = new Dictionary<string, object>();
            filter.Add("DesiredCareerPath", path);
            filter.Add("Proffesion", job);
            
            // The filter keys are mapped property names, so the spelling "Proffesion" must stay
            // exactly as the mapping defines it. A step counts as present only if it loads with an
            // ID greater than zero.
            R_DesiredCareerPaths_Step step = new R_DesiredCareerPaths_StepDao().Load(filter);
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.IsJobAtCareerPath pathID=" + path.ID + " jobID=" + job.ID, Log.DEBUG);
            if (step != null && step.ID > 0)
            {
                return true;
            }
            else return false;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            // This log line carries the MoveDown tag even though it comes from IsJobAtCareerPath.
            // A null path or job would throw again here, inside the catch block.
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.MoveDown: pathID=" + path.ID + " jobID=" + job.ID+ " " + e.ToString(),
                        Log.ERROR);
            return false;
        }
    }

    /// <summary>
    /// Indica si el empleado tiene caminos enlazados a pasos
    /// </summary>
    /// <param name="emp">El empleado</param>
    /// <returns>true si existe una relación entre camino y paso</returns>
    public bool ExistPath(Orh_Emp_Employee emp)
    {
        try
        {
            Dictionary<string, object> filterPath = new Dictionary<string, object>();
            filterPath.Add("Employee", emp);

            // One query per path follows, and the loop stops at the first path that has any step.
            List<Orh_Emp_DesiredCareerPaths> paths = new Orh_Emp_DesiredCareerPathsDao().ListByProperties(filterPath);
            bool exists = false;
            foreach (Orh_Emp_DesiredCareerPaths dcp in paths)
            {
                Dictionary<string, object> filterDCP = new Dictionary<string, object>();
                filterDCP.Add("DesiredCareerPath", dcp);
            
                List<R_DesiredCareerPaths_Step> steps = new R_DesiredCareerPaths_StepDao().ListByProperties(filterDCP);
                if (steps.Count > 0)
                {
                    exists = true;
                    break;
                }
            }
            
            Log.Write("DEBUG: R_DesiredCareerPaths_StepDao.ExistPath empid=" + emp.ID, Log.DEBUG);
            return exists;
        }
        catch (Exception e)
        {
            MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
            // This log line omits the exception details.
            Log.Write("ERROR: R_DesiredCareerPaths_StepDao.ExistPath: empid=" + emp.ID, Log.ERROR);
            return false;
        }
    }

    #endregion
}
}
