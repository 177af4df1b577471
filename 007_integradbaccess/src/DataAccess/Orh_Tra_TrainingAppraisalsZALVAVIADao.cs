using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.Core;


namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Raw ADO.NET queries return ArrayList rows or DataTables; SqlException is logged and returns
    /// null rather than being thrown.
    /// </summary>
    public class Orh_Tra_TrainingAppraisalsZALVAVIADao: GenericDao<Orh_Tra_TrainingAppraisalsZALVAVIA, int>, IOrh_Tra_TrainingAppraisalsZALVAVIADao
    {
         
        /// <summary>
        /// Obtiene un listado con la información de los colaboradores devueltos por la consulta.
        /// </summary>
        /// <param name="jobID">ID del puesto</param>
        /// <param name="employeeID">ID del responsable</param>
        /// <param name="level">1: Responsable hasta 3: Nivel insensato</param>
        /// <returns>ArrayList que contiene los registros obtenidos en la consulta</returns>
        public ArrayList ListCollaboratorsInfoByJob(int jobID, int employeeID, int level)
        {

            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByJob", jobID,employeeID,level);
                ArrayList alResult = new ArrayList();
                
                foreach (System.Data.DataRow rowsel in dsResult.Tables[0].Rows)
                {
                    int empID = 0;
                    ArrayList array = new ArrayList();
                    if (rowsel["empID"] != DBNull.Value)
                    {
                        empID = Convert.ToInt32(rowsel["empID"]);
                        array.Add(empID);
                    }
                    else
                        array.Add(0);

                    // Drops the row of the employee passed in, so a responsible does not see
                    // themselves among their collaborators. Rows with a null empID get 0 and are
                    // kept unless employeeID is 0.
                    if (empID != employeeID)
                    {
                        if (rowsel["empName"] != DBNull.Value)
                            array.Add(rowsel["empName"].ToString());
                        else
                            array.Add("");

                        if (rowsel["total"] != DBNull.Value)
                            array.Add(Convert.ToInt32(rowsel["total"]));
                        else
                            array.Add(0);

                        if (rowsel["pending"] != DBNull.Value)
                            array.Add(Convert.ToInt32(rowsel["pending"]));
                        else
                            array.Add(0);

                        if (rowsel["responsible"] != DBNull.Value)
                            array.Add(Convert.ToInt32(rowsel["responsible"]));
                        else
                            array.Add(0);
                        //Se añade el campo de responsable para diferenciar las consultas
                        alResult.Add(array);
                    }
                }
                Log.Write("DEBUG: Orh_Tra_TrainingAppraisalsZALVAVIADao.ListCollaboratorsInfoByJob", Log.DEBUG);
                return alResult;
            }
            catch (SqlException exc)
            {
                // A mail is sent before logging, so a failure here alerts by mail as well as
                // writing to the log.
                MailSend.SendMailErrorOnCatchOnDataAccess(exc.Message);
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListCollaboratorsInfoByJob. Jobid:" + jobID.ToString() + "Exception: " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene un listado con la información de los colaboradores devueltos por la consulta en base a la búsqueda de strings
        /// </summary>
        /// <param name="employeeID">ID del responsable</param>
        /// <param name="searchString">String a buscar</param>
        /// <returns>ArrayList que contiene los registros obtenidos en la consulta</returns>
        public ArrayList ListCollaboratorsInfoByEmployeeHasTrainingAppraisalZALVAVIAByStringSearch(int employeeID, string searchString)
        {
            try
            {
                // Turns user wildcards into SQL LIKE wildcards and matches anywhere: "ana*lo"
                // becomes "%ana%lo%". A null searchString throws NullReferenceException, which is
                // not caught here.
                searchString = "%" + searchString.Replace('*', '%') + "%";

                
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByEmployeeHasTrainingAppraisalZALVAVIAByStringSearch", employeeID, searchString);
                ArrayList alResult = new ArrayList();

                foreach (System.Data.DataRow rowsel in dsResult.Tables[0].Rows)
                {
                    int empID = 0;
                    ArrayList array = new ArrayList();
                    if (rowsel["empID"] != DBNull.Value)
                    {
                        empID = Convert.ToInt32(rowsel["empID"]);
                        array.Add(empID);
                    }
                    else
                        array.Add(0);

                    if (empID != employeeID)
                    {
                        if (rowsel["empName"] != DBNull.Value)
                            array.Add(rowsel["empName"].ToString());
                        else
                            array.Add("");

                        if (rowsel["total"] != DBNull.Value)
                            array.Add(Convert.ToInt32(rowsel["total"]));
                        else
                            array.Add(0);

                        if (rowsel["pending"] != DBNull.Value)
                            array.Add(Convert.ToInt32(rowsel["pending"]));
                        else
                            array.Add(0);

                        alResult.Add(array);
                    }
                }
                Log.Write("DEBUG: Orh_Tra_TrainingAppraisalsZALVAVIADao.ListCollaboratorsInfoByEmployeeHasTrainingAppraisalZALVAVIAByStringSearch", Log.DEBUG);
                return alResult;
            }
            catch (SqlException exc)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(exc.Message);
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListCollaboratorsInfoByEmployeeHasTrainingAppraisalZALVAVIAByStringSearch. employeeID: " + employeeID.ToString() + "; searchString: " + searchString + "; Exception: " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        ///  Obtiene listado de evaluaciones ZALVAVIA en un estado concreto. Usa NHibernate
        /// </summary>
        /// <param name="status">Estado pendiente a buscar. Const: PENDING-FINISHED-CLOSED-CANCELLED</param>
        /// <returns>List<Orh_Tra_TrainingAppraisalsZALVAVIA></returns>
        public List<Orh_Tra_TrainingAppraisalsZALVAVIA> ListByStatus(char status)
        {
            Dictionary<String, Object> dict = new Dictionary<string, object>();
            dict.Add(Orh_Tra_TrainingAppraisalsZALVAVIA.Properties.Status, status);
            // Makes a new DAO instance instead of using this one; the result is the same.
            return new Orh_Tra_TrainingAppraisalsZALVAVIADao().ListByProperties(dict);
        }

        /// <summary>
        /// Obtiene el listado de ZALVAVIA pendientes para un empleado concreto
        /// </summary>
        /// <param name="employeeID">Id del empleado</param>
        public DataTable ListPendingByEmployee(int employeeID)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListPendingByEmployee", employeeID);

                // Returns null only on SqlException; an empty result is an empty table.
                return dsResult.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListPendingByEmployee: employeeID=" + employeeID.ToString() + " " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el listado de ZALVAVIA pendientes para todos los empleados si el id de responsable es 0
        /// </summary>
        /// <param name="responsibleID">Id del empleado responsable</param>
        public DataTable ListPendingByResponsible(int responsibleID)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListPendingByResponsible", responsibleID);

                return dsResult.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListPendingByResponsible: responsibleID=" + responsibleID.ToString() + " " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el listado de colaboradores con IATs pendientes cuya fecha de compromiso es la pasada.
        /// Se notificará a sus responsables unicamente de su situación
        /// </summary>
        /// <param name="startdate">Fecha de compromiso de la asistencia</param>
        public DataTable ListPendingAssistantByCompromiseDate(SqlDateTime startdate)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListPendingAssistantByCompromiseDate", startdate);
                return dsResult.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListPendingAssistantByCompromiseDate: startdate=" + startdate.ToString() + " " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Obtiene el listado de responsables de colaboradores con ZALVAVIA pendientes cuya fecha de compromiso es la pasada.
        /// Se les notificará a los responsables tanto su situación como la de los colaboradores.
        /// </summary>
        /// <param name="startdate">Fecha de compromiso de la evaluación</param>
        public DataTable ListPendingResponsibleByCompromiseDate(SqlDateTime startdate)
        {
            try
            {
                DataSet dsResult = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_TrainingAppraisalZALVAVIA_ListPendingResponsibleByCompromiseDate", startdate);
                return dsResult.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("ERROR:  Orh_Tra_TrainingAppraisalsZALVAVIADao.ListPendingResponsibleByCompromiseDate: startdate=" + startdate.ToString() + " " + exc.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }
    }
}
