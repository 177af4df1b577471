using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;

using integradbaccess.Core;

using integradbaccess.Domain;

using integradbaccess.util;


namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Implementación de la interfaz NH con los métodos propios de la clase a tratar
	/// que no provengan de la interfaz básica.
	/// </summary>
	public class Orh_Job_JobDao : GenericDao<Orh_Job_Job, int>, IOrh_Job_JobDao
	{
        /// <summary>
        /// Obtiene la última ID utilizada en la parte legacy para añadir puestos de trabajo.
        /// </summary>
        public int GetJobLastID()
        {
            // Max over an empty table yields a null projection, so the nullable cast lets the
            // method report 0 instead of throwing.
            int? jobLastID = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Job_Job))
                                                                  .SetProjection(Projections.Max("ID"))
                                                                  .UniqueResult();
            // Callers presumably add one to this value, so an empty table gives a first ID of 1.
            if (jobLastID == null)
                return 0;
            else
                return jobLastID.Value;
        }

		/// <summary>
		/// Obtienen aquellos puestos que no tienen padre asociado
		/// </summary>
		/// <returns>Retorna una lista de los jobs que no tienen orga. superior </returns>
		public List<Orh_Job_Job> ListByParentNull()
		{ 
			List<Orh_Job_Job> result = new List<Orh_Job_Job>();
			//Job Padre es NULL
			ICriterion jobParent = Restrictions.IsNull("Parent");
			// Whatever ListByCriteria returns, the method always hands back a list, never null; an
			// empty result becomes a fresh empty list.
			result = this.ListByCriteria(jobParent);
			if(result.Count > 0 )
				return result;
			else
			{
				result = new List<Orh_Job_Job>();
				return result;
			}
		}

		/// <summary>
		/// Obtiene aquellos puestos que no tienen padre asociado y al mismo tiempo
		/// están en el estado indicado
		/// </summary>
		/// <param name="status">estado del puesto que se busca</param>
		/// <returns>Retorna lista con puestos</returns>
		public List<Orh_Job_Job> ListByStatusRootNodes(char status)
		{
			Dictionary<string,FetchMode> fetchMode = new Dictionary<string,FetchMode>();
			// The join fetch key is "ID", so the fetch plan is keyed on the identifier property
			// rather than on a relation.
			fetchMode.Add("ID", FetchMode.Join);
			return this.ListByCriteria(fetchMode,Restrictions.And(Restrictions.IsNull("Parent"),Restrictions.Eq("Status",status)));
		}

		/// <summary>
		/// Obtiene puestos de trabajo dado un estado
		/// con tal de realizar busquedas por nombre
		/// </summary>
		/// <param name="status">status del puesto de trabajo</param>
		/// <param name="cadToSearch">cadena a buscar dentro de nombre de job</param>
		public List<Orh_Job_Job> ListByStatusByNameSearch(char status, string cadToSearch)
		{
			Dictionary<string,FetchMode> fetchMode = new Dictionary<string,FetchMode>();
			fetchMode.Add("ID", FetchMode.Join);
			// MatchMode.Anywhere wraps the text in wildcards, so "dir" matches "Director" and
			// "Subdirección", ignoring case.
			return this.ListByCriteria(fetchMode,Restrictions.And(Restrictions.InsensitiveLike("Name",cadToSearch,MatchMode.Anywhere),Restrictions.Eq("Status",status)));
		}

        /// <summary>
        /// Obtiene puestos de trabajo dado un estado
        /// con tal de realizar busquedas por nombre exacto
        /// </summary>
        /// <param name="status">status del puesto de trabajo</param>
        /// <param name="cadToSearch">nombre exacto del job</param>
        public List<Orh_Job_Job> ListByStatusByNameSearchExact(char status, string cadToSearch)
        {
            Dictionary<string, FetchMode> fetchMode = new Dictionary<string, FetchMode>();
            fetchMode.Add("ID", FetchMode.Join);
            // MatchMode.Exact adds no wildcards, but this is still a LIKE, so any % or _ typed by
            // the user still acts as a pattern.
            return this.ListByCriteria(fetchMode, Restrictions.And(Restrictions.InsensitiveLike("Name", cadToSearch, MatchMode.Exact), Restrictions.Eq("Status", status)));
        }

		/// <summary>
		///  Obtiene listado de los puestos de trabjo hijos del puesto padre 
		///  que están activos
		/// </summary>
		/// <param name="jobParent">puesto padre del que se obtienen los hijos</param>
		/// <returns>lista de puestos de trabajo hijos</returns>
		public List<Orh_Job_Job> ListChildrenByStatus(Orh_Job_Job jobParent)
		{
			List<Orh_Job_Job> byStatus = new List<Orh_Job_Job>();
			// This walks the mapped Children collection, so it may trigger a lazy load and needs
			// an open session.
			foreach(Orh_Job_Job child in jobParent.Children)
			{
				// Only status 'A' is kept here, whatever status the caller works with elsewhere.
				if(child.Status == 'A')//los puestos son de estado activo
					byStatus.Add(child);
			}
			return byStatus;	
		}

        /// <summary>
        /// Obtenemos la lista de puestos hijos del puesto padre ordenados por el campo nombre 
        /// "sin posiciones", es decir, eliminando los puestos de cargo individual según la siguiente
        /// especificación:
        ///     - si el cargo de empleado responsable (Tipo = “EO”) del job seleccionado es de cargo individual (EO.Department=0), y 
        ///     - exite algún subordinado suyo con el mismo cargo de empleado ( mismo job también) (EO.Department=0), 
        ///       entonces dicho subordinado no se mostrará en el árbol de natura.
        /// </summary>
        public List<Orh_Job_Job> ListByStatusByParentOrderByNameNoPosition(Orh_Job_Job parent, char status)
        {
            ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Job_Job));
            crit.Add(Restrictions.Eq("Status", status))
                .Add(Restrictions.Eq("Parent", parent))
                .AddOrder(new Order("Name", true));
            // The "as" cast gives null if NHibernate returns a list type other than List<T>, and
            // then the loop below would fail.
            List<Orh_Job_Job> ret = crit.List<Orh_Job_Job>() as List<Orh_Job_Job>;


            List<Orh_Job_Job> ret2 = new List<Orh_Job_Job>();
            Orh_Emp_Employee empParent = null;
            // Only the first active "EO" employee of the parent is compared; any others are
            // ignored.
            IList<Orh_Emp_Employee> empParentList = new Orh_Emp_EmployeeDao().GetEmployeeListByJobByEmployeeJobTypeActive(parent.ID, "EO");

            // When the parent has no responsible employee, nothing is filtered and the ordered
            // query result is returned as is.
            if (empParentList.Count > 0)
            {
                empParent = empParentList[0];
                foreach (Orh_Job_Job jobChild in ret)
                {
                    // This runs one query per child, so a parent with 50 children costs 50 extra
                    // queries.
                    IList<Orh_Emp_Employee> empChildList = new Orh_Emp_EmployeeDao().GetEmployeeListByJobByEmployeeJobTypeActive(jobChild.ID, "EO");
                    bool addOk = true;

                    if (empChildList.Count > 0)
                    {
                        Orh_Emp_Employee empChild = empChildList[0];
                        // A child is hidden only when it has the same responsible employee as the
                        // parent and is not a department. Equality here is the entity Equals,
                        // which is reference equality unless Orh_Emp_Employee overrides it.
                        if ((empParent == empChild) && (!jobChild.Department))
                        {
                            addOk = false;
                        }
                    }
                    if (addOk)
                        ret2.Add(jobChild);
                }
                // The filtered list keeps the name order of ret because children are added in that
                // order.
                return ret2;
            }
            return ret;
        }

		/// <summary>
		/// Obtiene puestos de trabajo dado un estado
		/// </summary>
		/// <param name="status">status de los puestos</param>
		/// <returns>lista de puestos de trabajo</returns>
		public List<Orh_Job_Job> ListByStatus(char status)
		{
			Dictionary<string,FetchMode> fetchMode = new Dictionary<string,FetchMode>();
			fetchMode.Add("ID", FetchMode.Join);
			return this.ListByCriteria(fetchMode,Restrictions.Eq("Status",status));	
		}


		/// <summary>
		/// Método que proporciona una forma de extraer los resúmenes (campo Summary)
		/// de todos los puestos de trabajo en un estado determinado 
		/// </summary>
		/// <param name="status">estado del puesto de trabajo pudiendolo estar A - T - H</param>
		/// <returns>tabla con los resúmenes de los puestos</returns>
		public DataTable getJobsSummaryByStatus(char status)
		{
			try
			{
				// Parameters are passed positionally to the stored procedure, so their order must
				// match its parameter list.
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_Job_GetSummaryByStatus", status);
                if (ds.Tables[0] != null)
				{
					// The log text names a different method than this one, so a search by method
					// name will not find this trace.
					Log.Write("Orh_Job_JobDao.getCompetencesSummaryByStatus: status="+status, Log.DEBUG);
					return ds.Tables[0];
				}
				// Any SqlException is mailed and logged and the method returns null, so callers
				// must treat null as failure.
				return null;
			}
			catch(SqlException ex)
			{
				integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				integradbaccess.util.Log.Write("Orh_Job_JobDao.getJobsSummaryByStatus: status="+status+" "+ex.ToString(), integradbaccess.util.Log.ERROR);
				return null;
			}
		}     

		/// <summary>
		/// Obtiene puestos de un determinado estado ordenádolos por 
		/// el nombre y el puesto padre
		/// </summary>
		/// <param name="status">estado del puesto de trabajo</param>
		/// <returns>lista de puestos ordenados por su nombre y su padre</returns>
		public List<Orh_Job_Job> ListByStatusOrderByNameAndParentID(char status)
		{
			ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Job_Job));
			crit.Add(Restrictions.Eq("Status",status))
				.AddOrder(new Order("Parent",true))
				.AddOrder(new Order("Name",true));
			return crit.List<Orh_Job_Job>() as List<Orh_Job_Job>;	
		}

		
		/// <summary>
		/// Obtiene puestos de trabajo en dado un estado con tal de realizar 
		/// busquedas por nombre.
		/// </summary>
		/// <param name="status">status del puesto de trabajo</param>
		/// <returns>Lista de puestos.</returns>
		public List<Orh_Job_Job> ListByStatusOrderByName(char status)
		{
			ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Job_Job));
			crit.Add(Restrictions.Eq("Status",status))
				.AddOrder(new Order("Name",true));
			
			return crit.List<Orh_Job_Job>() as List<Orh_Job_Job>;		
		}

		/// <summary>
		///  Pasa el estado a histórico de todos los encargados
		///  y sus descendientes de dado un puesto
		/// </summary>
		/// <param name="jobID">ID del puesto de trabajo</param>
		/// <param name="date">Histórico a partir de esta fecha</param>
		/// <returns>Retorna si se ha realizado con éxito la operación</returns>
		public bool StatusToHistoricAndDetachEmployeesAllDescendants(int jobID, DateTime date)
		{
			try
			{
				// All job and employee changes for the descendants happen inside the procedure;
				// this method only reports success or failure.
				SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],"I_Job_StatusToHistoricAndDetachEmployeesAllDescendants",jobID,date);
				integradbaccess.util.Log.Write("DEBUG: Orh_Job_JobDao.StatusToHistoricAndDetachEmployeesAllDescendants: jobID="+jobID.ToString(),integradbaccess.util.Log.DEBUG);
				return true;
			}
			catch(SqlException ex)
			{
				integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				integradbaccess.util.Log.Write("ERROR: Orh_Job_JobDao.StatusToHistoricAndDetachEmployeesAllDescendants: jobID="+jobID.ToString()+" "+ex.ToString(), integradbaccess.util.Log.ERROR);
				// Returning false swallows the error, so callers must check the result to notice
				// the procedure failed.
				return false;
			}
		
		}

		/// <summary>
		///  Obtiene el jobID y la etiqueta de todos los descendientes de un puesto
		/// </summary>
		/// <param name="jobID">ID del puesto de trabajo</param>
		/// <returns>Retorna tabla con los puestos de sus descendientes</returns>
		public DataTable getAllJobDescendants(int jobID)
		{
			try
			{
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_Job_ObtainAllDescendantsByJob", jobID);
				if (ds.Tables[0] != null)
				{
					Log.Write("Orh_Job_JobDao.getAllJobDescendants: jobID:"+jobID, Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch(SqlException ex)
			{
				integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				integradbaccess.util.Log.Write("Orh_Job_JobDao.getAllJobDescendants: jobID:"+jobID+" "+ex.ToString(), integradbaccess.util.Log.ERROR);
				return null;
			}
		}

		/// <summary>
		///  Obtiene el employeeID, la etiqueta, los apellidos y nombre, job y salario de
		///  de los todos los empleados (ignorando las Equipas Directivas) de todos los descendientes de un puesto
		/// </summary>
		/// <param name="jobID">ID del puesto de trabajo</param>
		/// <returns>Retorna una tabla con los empleados de todos sus descendientes</returns>
		public DataTable getAllEmployeesAndSalaries(int jobID, string salaryConcept)
		{
			try
			{
				// salaryConcept is passed straight to the procedure to pick which salary concept
				// is reported.
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_Job_ObtainAllEmployeesAndSalariesInDescendantJobsByJob", jobID, salaryConcept);
				if (ds.Tables[0] != null)
				{
					Log.Write("Orh_Job_JobDao.getAllEmployeesAndSalaries: jobID:"+jobID, Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch(SqlException ex)
			{
				integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				integradbaccess.util.Log.Write("Orh_Job_JobDao.getAllEmployeesAndSalaries: jobID:"+jobID+" "+ex.ToString(), integradbaccess.util.Log.ERROR);
				return null;
			}
		}

		/// <summary>
		/// Método que permite obtener el número de hijos de un job
		/// indicando status
		/// </summary>
		/// <param name="jobID">ID del puesto de trabajo</param>
		/// <param name="status">El estado del puesto de trabajo</param>
		/// <returns>Retorna el número de hijos</returns>
		public int GetCountJobChildren(int jobID, char status)
		{
			// There is no try/catch here, unlike the other procedure calls, so SqlException
			// reaches the caller. Convert.ToInt32 of a null result gives 0.
			return Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],"I_Job_CountJobChildren",jobID,status));
		}

        /// <summary>
        /// Obtiene el employeeID, la etiqueta, los apellidos y nombre, job y salario activos de
        /// de todos los empleados (incluyendo las Equipas Directivas) de todas las Unidades Organizativas
        /// en función de un job existente y de un códito de concepto de salario existente.
        /// </summary>
        /// <returns>Retorna una tabla con los empleados de todos sus descendientes</returns>
        public DataTable getAllEmployeesAndSalariesInOrganizativeUnit(int jobID, string salaryConcept)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Job_ObtainAllEmployeesAndSalariesInOrganizativeUnit", jobID, salaryConcept);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Job_JobDao.getAllEmployeesAndSalariesInOrganizativeUnit: jobID:" + jobID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                integradbaccess.util.Log.Write("Orh_Job_JobDao.getAllEmployeesAndSalariesInOrganizativeUnit: jobID:" + jobID + " " + ex.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene todos los departamentos activos y el número de empleados activos por departamento.
        /// </summary>
        /// <returns>Retorna una tabla con Job.ID | Job.Name | NumEmployees</returns>
        public DataTable GetNumEmployeesInActiveDepartments()
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Job_ObtainAllDepartmentsActiveAndNumEmployees");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Job_JobDao.GetNumEmployeesInActiveDepartments", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                integradbaccess.util.Log.Write("Orh_Job_JobDao.GetNumEmployeesInActiveDepartments " + ex.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene una lista de puestos dependientes de un puesto genérico que están activos.
        /// </summary>
        /// <param name="genericJobID">ID del puesto genérico</param>
        public List<Orh_Job_Job> ListDependentJobsByGenericJob(int genericJobID)
        {
            Dictionary<string, FetchMode> fetchMode = new Dictionary<string, FetchMode>();
            fetchMode.Add("ID", FetchMode.Join);
            // Load may return a proxy without touching the database, so an unknown ID shows up
            // only when the proxy is used.
            Orh_Job_Job genericJob = new Orh_Job_JobDao().Load(genericJobID);
            return this.ListByCriteria(fetchMode, Restrictions.And(Restrictions.Eq("GenericJob", genericJob), Restrictions.Eq("Status", 'A')));
        }

        /// <summary>
        /// Obtiene el número de jobs activos.
        /// </summary>
        public int CountActiveJobs()
        {
            // A count projection always returns one row, so the null check only guards against the
            // cast.
            int? ret = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Job_Job))
                .SetProjection(Projections.Count("ID"))
                .Add(Restrictions.Eq("Status", 'A')).UniqueResult();
            if (ret == null)
                return 0;
            else
                return ret.Value;
        }


        /// <summary>
        /// Obtiene el informe de jobs.
        /// </summary>
        public DataTable GetJobsReport()
        {
            try
            {
                // The procedure takes a fixed key as its only argument.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Job_GetJobsReport", "REPORT_KEY_PLACEHOLDER");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Job_JobDao.GetJobsReport", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                integradbaccess.util.Log.Write("Orh_Job_JobDao.GetReport " + ex.ToString(), integradbaccess.util.Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Cerrar semiplazas
        /// </summary>
        /// <param name="sCodes">códigos de los puestos</param>
        /// <returns>Retorna si se ha realizado con éxito la operación</returns>
        public bool UpdateJobsStatus(string sCodes)
        {
            try
            {
                // sCodes is sent as a single string, so any list format is decided by the
                // procedure.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Job_UpdateStatusSYREREN2Integra", sCodes);
                integradbaccess.util.Log.Write("DEBUG: Orh_Job_JobDao.UpdateJobsStatus ", integradbaccess.util.Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                integradbaccess.util.MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                // Unlike the other methods, a failure here is only mailed and not logged.
                return false;
            }
        }


	}
}
