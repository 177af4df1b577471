using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using NHibernate.Transform;
using integradbaccess.Domain;
using integradbaccess.Core;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using integradbaccess.util;
namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Implementación de IR_Employee_CompetenceDao con NHibernate.
    /// </summary>
    public class R_Employee_CompetenceDao : GenericDao<R_Employee_Competence, R_Employee_Competence.DomainObjectID>, IR_Employee_CompetenceDao
    {
        /// <summary>
        /// Lista de competencias para un determinado empleado
        /// </summary>
        public List<R_Employee_Competence> ListCompetencesByEmployee(int employeeID)
        {

            // Filters on the employee part of the composite key and eagerly loads Competence, so
            // it can be read after the session closes.
            Dictionary<string, object> _properties = new Dictionary<string, object>();
            Dictionary<string, object> _fetchModes = new Dictionary<string, object>();

            _properties.Add("ID.EmpId", employeeID);
            _fetchModes.Add("Competence", FetchMode.Eager);

            return ListByProperties(_properties, _fetchModes);
        }

        /// <summary>
        /// Obtener una lista de competencias y sus grupos para un determninado empleado
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public IList<object[]> getCompetencesAndGroupsByEmployee(int employeeID)
        {

            IQuery _query;

            try
            {

                _query = new BurrowFramework().GetSession().GetNamedQuery("getCompetencesAndGroupsByEmployee");
                _query.SetInt32("empID", employeeID);

                return _query.List<object[]>();
            }
            catch (Exception e)
            {
                string message = "R_Employee_CompetenceDao.getCompetencesAndGroupsByEmployee empID=" + employeeID + "  " + e.ToString();
                Log.Write(message, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtener las competencias asignadas a los empleados indicados en la lista
        /// </summary>
        /// <param name="empIdsList">Lista con los id de los empleados</param>
        /// <returns></returns>
        public List<R_Employee_Competence> getCompetencesByEmployees(List<int> empIdsList)
        {


            return new BurrowFramework()
                .GetSession()
                    .CreateCriteria(typeof(R_Employee_Competence))
                        .Add(Expression.In("ID.EmpId", empIdsList.ToArray()))
                .List<R_Employee_Competence>() as List<R_Employee_Competence>;
        }


        /// <summary>
        /// Lista de los empleados que tienen alguna brecha con los criterios de filtrado que se envían como parámetros
        /// </summary>
        /// <param name="compID">ID de la competencia que serán comparadas en busca de brechas</param>
        /// <param name="filterJob">Filtrar por puesto de trabajo</param>
        /// <returns></returns>
        public DataTable ListEmpsWithGapsByCompID(int compID, int? filterJob)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_Employee_Competence_ListEmpsWithGapsByCompID", compID, filterJob);

                if (ds.Tables[0] != null)
                {
                    Log.Write("R_Employee_CompetenceDao.ListEmpsWithGapsByCompID ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;



            }
            catch (SqlException ex)
            {
                Log.Write("R_Employee_CompetenceDao.ListEmpsWithGapsByCompID compID=" + compID + " filterjob=" + filterJob + "  " + ex.ToString(), Log.ERROR);
                return null;
            }
        }




    }
}
