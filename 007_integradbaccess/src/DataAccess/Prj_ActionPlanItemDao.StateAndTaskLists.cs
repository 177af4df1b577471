using System;
using System.Collections;
using System.Collections.Generic;

using System.Collections.Generic;
using NHibernate;
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate.Criterion;
using System.Configuration;
using System.Data;


namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Clase de acceso a datos para la entidad Domain.Prj_ActionPlanItem 
    /// </summary>
    public partial class Prj_ActionPlanItemDao : GenericDao<Domain.Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
    {

        /// <summary>
        /// Retorna la lista de objetos del tipo Domain.Prj_ActionPlanItem cuyo estado
        /// es pasado como argumento
        /// </summary>
        /// <param name="projectState">Estado por el que se fltran los proyectos a retornar</param>
        /// <returns>Lista de tipo IList de objetos Domain.Prj_ActionPlanItem que cumplen
        /// la condicion de tener el estado pasado como argumento</returns>
        public List<Prj_ActionPlanItem> ListProjectsByState(
                        char projectState)
        {
            // Any exception, not only database errors, is logged and turned into a null result, so
            // callers must check for null as well as for an empty list.
            try
            {
                Dictionary<string, object> searchProperties = new Dictionary<string, object>();
                searchProperties.Add("State", projectState);
                // Type 'P' limits the search to projects. Tasks with the same state are excluded.
                searchProperties.Add("Type", 'P');
                // The query runs through a new DAO instance rather than this one. Both use the
                // same ListByProperties lookup.
                Prj_ActionPlanItemDao auxDao = new Prj_ActionPlanItemDao();
                return auxDao.ListByProperties(searchProperties);
            }
            catch (Exception e)
            {
                Log.Write("ERROR: Prj_ActionPlanItem.ListProjectsByState: "
                    + projectState.ToString() + "; Error: " + e.Message.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene "true" si no existe un proyecto con el mismo código, en caso contrario obtiene "false"
        /// </summary>
        /// <param name="code">El código del proyecto</param>
        /// <returns>bool true si no existe un proyecto con ese código</returns>
        public bool CheckExistProjectWithSameCode(string code)
        {
            // Eager fetch modes are given for the three properties used by the query. Only the
            // count of the result is used.
            Dictionary<string, FetchMode> fetchModes = new Dictionary<string, FetchMode>();
            fetchModes.Add("Code", FetchMode.Eager);
            fetchModes.Add("Type", FetchMode.Eager);
            fetchModes.Add("ID", FetchMode.Eager);

            // Returns true when no project has this code, so a true result means the code is free.
            // Items that are not of type 'P' never block a code, even if they share it.
            return this.ListByCriteria(fetchModes, Restrictions.And(Restrictions.Eq("Code", code),
                Restrictions.Eq("Type", 'P'))).Count == 0;
        }        

        /// <summary>
        /// Actualiza el estado de una tarea y todos los nodos dependientes.
        /// </summary>
        /// <param name="item">Tarea a actualizar</param>
        /// <param name="state">Estado al que actualizar</param>
        /// <returns>boolean</returns>
        public bool UpdateTasksState(Prj_ActionPlanItem item, char? state)
        {
            // Starts true and is combined with each child's result, so a single failing subtree
            // makes the whole call return false.
            bool ok;

            try
            {
                ok = true;
                // The state may be null because the parameter is nullable. It is written as given,
                // and the same value is applied to the whole subtree.
                item.State = state;
                // The item passed in is written with Update, while each child below is written
                // with Save before recursing into it. A child is therefore written once by Save
                // and again by Update in its own recursive call.
                new Prj_ActionPlanItemDao().Update(item);
                foreach (Prj_ActionPlanItem prj in item.Children)
                {
                    // Children recognised as copy versions are skipped together with their whole
                    // subtree. Their state and their descendants' states keep their old values.
                    if (!new Prj_ActionPlanItemDao().IsCopyVersion(prj))
                    {
                        prj.State = state;
                        new Prj_ActionPlanItemDao().Save(prj);
                        // The recursion is depth-first. If an exception is thrown partway through,
                        // the items already written keep the new state and the method returns
                        // false.
                        ok = ok && UpdateTasksState(prj, state);
                    }
                }

                return ok;
            }
            catch (Exception e)
            {
                // Before logging, a mail is sent with only the exception message. The log entry
                // below keeps the full exception text.
                MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
                // item.ID is read here, so a null item ends in a NullReferenceException thrown
                // from inside the catch block.
                Log.Write("ERROR: Prj_ActionPlanItem.UpdateTasksState: itemId=" + item.ID.ToString()
                    + "; state: " + state.ToString() + ". " + e.ToString(), Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Averigua si el empleado pasado como argumento es responsable del proyecto del 
        /// que es item dependiente
        /// </summary>
        /// <param name="item">Del cual se averigua el proyecto del que depende y se analiza si 
        /// el empleado es responsable de ese proyecto del que depende</param>
        /// <param name="emp">Empleado del cual se quiere averiguar si es responsable del 
        /// proyecto del que depende item</param>
        /// <returns>bool : True si el empleado emp es responsable del proyecto del que item
        /// es dependiente</returns> 
        public bool IsProjectResponsible(Prj_ActionPlanItem item, Orh_Emp_Employee emp)
        {
            // The owning project may be the item itself when the item is of type 'P'.
            Prj_ActionPlanItem project = DependingProject(item);
            // A missing project or a project with no responsible gives false. emp must not be
            // null, since its ID is read directly.
            return (project != null && project.Responsible != null && emp.ID == project.Responsible.ID);
        }

        /// <summary>
        /// Obtiene el proyecto del cual es dependiente el item pasado como
        /// argumento.
        /// </summary>
        /// <param name="item">Del cual se averigua el proyecto del que depende</param>
        /// <returns>Prj_ActionPlanItem proyecto del que depende item</returns>
        public Prj_ActionPlanItem DependingProject(Prj_ActionPlanItem item)
        {

            // Walks up the Parent chain until it reaches the first ancestor of type 'P'. For a
            // chain task → task → project, this returns the project two levels up. It returns null
            // when the item is null or no ancestor is a project.
            Prj_ActionPlanItem project = item;
            while (project != null && project.Type != 'P')
            {
                project = project.Parent;
            }

            return project;
        }

        /// <summary>
        /// Dado el id de un item retorna el proyecto al cual pertenece.
        /// </summary>
        /// <param name="itemID">ID del item</param>
        /// <returns>Prj_ActionPlanItem Proyecto al que pertenece</returns>
        public Prj_ActionPlanItem DependingProject(int itemID)
        {
            // The item is loaded by ID and then resolved through the Parent chain, the same way as
            // the overload that takes an item.
            Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(itemID);

            return DependingProject(item);
        }


        /// <summary>
        /// Averigua si en el item pasado como argumento existe alguna tarea dependiente
        /// sin haber finalizado revisando los ActualEnd = null. Consideramos que si el 
        /// ActualEnd es null eso significa que la tarea no ha finalizado.
        /// </summary>
        /// <param name="item">Item sobre el cual se averigua si tiene dependientes no finalizados</param>
        /// <returns>bool True si contiene dependientes no finalizados</returns>
        public bool ExistDependentTaskNoFinished(Prj_ActionPlanItem item)
        {
            // Children of type 'P' are skipped, so nested projects never count as unfinished work
            // of this item.
            bool exist = false;

            foreach (Prj_ActionPlanItem planItem in item.Children)
            {
                if (planItem.Type != 'P')
                {
                    // A leaf child is unfinished exactly when it has no ActualEnd.
                    if (planItem.Children.Count == 0)
                    {
                        // Once exist is true, the short-circuiting || skips every later check,
                        // including the remaining recursive calls.
                        exist = exist || !planItem.ActualEnd.HasValue;
                    }
                    else
                    {
                        // A non-leaf child without ActualEnd counts as unfinished without looking
                        // at its descendants. Only a finished non-leaf child is searched further.
                        // For example, a finished task with one leaf child lacking ActualEnd makes
                        // the result true.
                        exist = exist || (planItem.ActualEnd.HasValue ?
                                            this.ExistDependentTaskNoFinished(planItem) : true);
                    }
                }
            }

            // An item with no children returns false.
            return exist;
        }
        /// <summary>
        /// Retorna los Projetos o Tareas cuya fecha de entrega sea anterior a la de AlerDays
        /// </summary>
        /// <param name="AlertDays">days</param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable GetPrj_ActionPlanItem_ListByFulFillMentDate(int AlertDays)
        {

            try
            {
                // All stored-procedure calls read the connection string from the "conn" app
                // setting at call time.
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // The arguments are passed by position, so their order must match the parameter
                // order of the stored procedure.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListByFulFillMentDate", AlertDays);

                // Only a SqlException is caught and turned into null. Other exceptions, for
                // example when the procedure returns no result set at all, propagate to the
                // caller.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByFulFillMentDate. AlertDays: " +
                            AlertDays.ToString());
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByFulFillMentDate.  AlertDays: "
                      + AlertDays.ToString() + ". Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the first result set of the stored procedure, or null when it raises a
        /// SqlException. Other exception types propagate to the caller.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListTaskByProject(int ProjectID)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListTaskByProject", ProjectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListTaskByProject. AlertDays: " +
                            ProjectID.ToString());
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListTaskByProject.  AlertDays: "
                      + ProjectID.ToString() + ". Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Same query as the overload below, with the result kept in the order the procedure
        /// returns.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListTaskByProjectByEmployeeByState(int projectID, char state, int employeeID)
        {
            return GetPrj_ActionPlanItem_ListTaskByProjectByEmployeeByState(projectID, state, employeeID, false);
        }

        public DataTable GetPrj_ActionPlanItem_ListTaskByProjectByEmployeeByState(int projectID, char state, int employeeID, bool sortResultByCode)
        {
            try
            {
                DataTable taskTable= null;
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // projectID, state and employeeID are passed by position, in this order, to the
                // procedure.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListTaskByProjectByEmployeeByState", projectID, state, employeeID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListTaskByProjectByEmployeeByState. AlertDays: " +
                            projectID.ToString()+state.ToString()+employeeID.ToString());

                    taskTable = ds.Tables[0];                    
                }
                // Sorting is applied only when it is requested and a table was returned. It keys
                // on the column at index 13 of the procedure's result set, so a change in the
                // procedure's column order changes what is sorted.
                if (sortResultByCode && taskTable != null)
                {
                    taskTable = CodeTableComparerByColumn(taskTable, 13);
                }
                return taskTable;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListTaskByProject.  AlertDays: "
                      + projectID.ToString() + state.ToString() + employeeID.ToString() + ". Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns only the direct children of the project. Deeper descendants are not included.
        /// </summary>
        public List<Prj_ActionPlanItem> ListTaskByProject(int ProjectID)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // Load returns the project instance used as the Parent value to match against.
            parameters.Add("Parent", new Prj_ActionPlanItemDao().Load(ProjectID));

            return new Prj_ActionPlanItemDao().ListByProperties(parameters);
        }

        /// <summary>
        /// Devuelve la lista de todas las tareas que contiene el proyecto pasado como parámetro.
        /// </summary>
        /// <param name="project">proyecto del cual se quiere obtener la lista de tareas.</param>
        /// <returns>La lista de todas las tareas que contiene el proyecto pasado como parámetro.</returns>
        public List<Prj_ActionPlanItem> ListAllTasksInProject(Prj_ActionPlanItem project)
        {
            // The ID property is given an eager fetch mode in the criteria list.
            Dictionary<string, FetchMode> fetchmodes = new Dictionary<string, FetchMode>();
            fetchmodes.Add("ID", FetchMode.Eager);

            // The subquery collects the project's ID together with the IDs of its direct children.
            DetachedCriteria subquery = DetachedCriteria.For<Prj_ActionPlanItem>().SetProjection(
                Projections.Property("ID")).Add(
                Restrictions.Or(Restrictions.Eq("Parent", project),
                    Restrictions.Eq("ID", project.ID)));

            // Matches the project itself, its children (whose Parent is the project) and its
            // grandchildren (whose Parent is a child). Descendants below the grandchildren are
            // then added by repeating the query from each grandchild.
            List<Prj_ActionPlanItem> result = this.ListByCriteria(fetchmodes, Restrictions.Or(
                Restrictions.Eq("ID", project.ID), Subqueries.PropertyIn("Parent", subquery)));
            List<Prj_ActionPlanItem> deeper = new List<Prj_ActionPlanItem>();
            foreach (Prj_ActionPlanItem item in result)
            {
                if (item.ID != project.ID && item.Parent != null && item.Parent.ID != project.ID)
                {
                    foreach (Prj_ActionPlanItem sub in ListAllTasksInProject(item))
                    {
                        if (sub.ID != item.ID)
                        {
                            deeper.Add(sub);
                        }
                    }
                }
            }
            result.AddRange(deeper);
            return result;
        }


        /// <summary>
        /// Obtiene los proyectos donde el empleado es colaborador
        /// </summary>
        /// <param name="emp">Empleado colaborador de los proyectos que serán devueltos</param>
        /// <param name="status">Estado de los proyectos que se incluen en las evaluaciones</param>
        /// <returns>Lisa de proyectos donde el empleado es colaborador</returns>
        public List<Prj_ActionPlanItem> ListProjectsWhereEmployeeIsIsCollaboratingByStatus(Orh_Emp_Employee emp, char status)
        {
            // Collects the plan items linked to the employee through the item–employee relation.
            // The outer query keeps only the projects among them that have the requested state.
            DetachedCriteria subquery = DetachedCriteria.For<R_ActionPlanItem_Employee>().SetProjection(
                                Projections.Property("PlanItem")).Add(
                                    Restrictions.Eq("Employee", emp));

            // The session comes from the Burrow framework, so the query runs in its current
            // conversation.
            IList<Prj_ActionPlanItem> projList = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                              Add(Subqueries.PropertyIn("ID", subquery)).
                              Add(Restrictions.Eq("State", status)).
                              Add(Restrictions.Eq("Type", 'P')).
                              List<Prj_ActionPlanItem>();

            return projList as List<Prj_ActionPlanItem>;
        }

        /// <summary>
        /// Retorna los Projetos o Tareas que estan en Conflicto por el item
        /// </summary>
        /// <param name="itemID">item ID</param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable GetPrj_ActionPlanItem_ListConflictsByItem(int itemID)
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // The procedure called is the "ByProject" one, but the argument is the item ID
                // passed in.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListConflictsByProject", itemID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListConflictsByProject. itemID: " +
                            itemID.ToString());
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListConflictsByProject.  itemID: "
                      + itemID.ToString() + ". Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Retorna la información de responsables por item para el empleado
        /// </summary>
        /// <param name="empID">emp ID</param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable GetPrj_ActionPlanItem_EmployeeResponsibleByItem(int empID)
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_EmployeeResponsibleByItem", empID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_EmployeeResponsibleByItem. empID: " +
                            empID.ToString());
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_EmployeeResponsibleByItem.  empID: "
                      + empID.ToString() + ". Exception: " + e.Message);
                return null;
            }
        }


        /// <summary>
        /// Gets a list of proyects in closing and revision
        /// </summary>
        /// <returns>Return the list of proyects</returns>
        public DataTable GetPrj_ActionPlanItem_ListProjectsInClosingAndRevision()
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListProjectsInClosingAndRevision");

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsInClosingAndRevision. ");
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsInClosingAndRevision. Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Gets a List of proyects when deadLine of Employees
        /// </summary>
        /// <param name="beginPeriod">beginPeriod: Date of form</param>
        /// <param name="endPeriod">endPeriod:Date of To</param>
        /// <returns>Return the list of tasks and projects</returns>
        public IList<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListByDeadLinePeriod(DateTime beginPeriod, DateTime endPeriod)
        {
            // Both period bounds are inclusive (Ge/Le). Only items in state 'E' are returned,
            // ordered from the earliest deadline.
            IList<Prj_ActionPlanItem> list = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                Add(Restrictions.Ge("DeadLine", beginPeriod) && Restrictions.Le("DeadLine", endPeriod) &&
                    Restrictions.Eq("State", 'E')).
                AddOrder(Order.Asc("DeadLine")).
                List<Prj_ActionPlanItem>();

            return list;
        }


        /// <summary>
        /// Gets a list of projects and tasks according planned end  period
        /// </summary>
        /// <param name="beginPeriod">beginPeriod: Date of form</param>
        /// <param name="endPeriod">endPeriod:Date of To</param>
        /// <returns>Return the list of tasks and projects</returns>
        public IList<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListByPlannedEndPeriod(DateTime beginPeriod, DateTime endPeriod)
        {
            // Both bounds are inclusive, only items in state 'E' are returned, and the results are
            // ordered by planned end date.
            IList<Prj_ActionPlanItem> list = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                Add(Restrictions.Ge("PlannedEnd", beginPeriod) && Restrictions.Le("PlannedEnd", endPeriod) &&
                    Restrictions.Eq("State", 'E')).
                AddOrder(Order.Asc("PlannedEnd")).
                List<Prj_ActionPlanItem>();

            return list;
        }

        /// <summary>
        /// Gets count information of projects out of date
        /// </summary>
        /// <returns>The DataTable with the count information</returns>
        public DataTable GetPrj_ActionPlanItem_ListInfoCountProjectsOutOfDate()
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // The current local time is sent as the procedure's reference date, so the result
                // depends on the server clock.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_ListInfoCountProjectsOutOfDate", DateTime.Now);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListInfoCountProjectsOutOfDate ");
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListInfoCountProjectsOutOfDate " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Gets List of Projects and tasks of end Out of Range
        /// </summary>
        /// <param name="type">tipe Projects or tasks</param>
        /// <returns>Ilist of projects and tasks</returns>
        public List<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListByEndOutOfDate(char type)
        {
            try
            {
                // An item is late when its PlannedEnd is before the local current time, it has no
                // ActualEnd, it is in state 'E', it has the requested type, and its Progress is
                // below 100. All five conditions must hold.
                IList<Prj_ActionPlanItem> projects = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                    Add(Restrictions.Lt("PlannedEnd", DateTime.Now) && Restrictions.IsNull("ActualEnd") &&
                         Restrictions.Eq("State", 'E') && Restrictions.Eq("Type", type) &&
                          Restrictions.Lt("Progress", 100)).
                        AddOrder(Order.Asc("Name")).
                        List<Prj_ActionPlanItem>();

                return projects as List<Prj_ActionPlanItem>;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByStartOutOfDate " + e.ToString(), Log.ERROR);
                return null;
            }
        }


        /// <summary>
        /// Gets List of Projects and tasks of start Out of Range
        /// </summary>
        /// <param name="type">tipe Projects or tasks</param>
        /// <returns>Ilist of projects and tasks</returns>
        public List<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListByStartOutOfDate(char type)
        {
            try
            {
                // An item is late to start when its PlannedStart has passed and it has no
                // ActualStart, among items in state 'E' of the requested type. Progress is not
                // checked here.
                IList<Prj_ActionPlanItem> projects = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                    Add(Restrictions.Lt("PlannedStart", DateTime.Now) && Restrictions.IsNull("ActualStart") &&
                         Restrictions.Eq("State", 'E') && Restrictions.Eq("Type", type)).
                        AddOrder(Order.Asc("Name")).
                        List<Prj_ActionPlanItem>();

                return projects as List<Prj_ActionPlanItem>;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByStartOutOfDate " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Lista de todos los proyectos encontrados en la búsqueda
        /// </summary>
        /// <param name="status">Char</param>
        /// <param name="cadsearch">Cadena a buscar</param>
        /// <returns>Lista de proyectos encontrados</returns>
        public List<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListProjectsByName(char status, string cadsearch)
        {
            try
            {
                 // The name matches when it contains cadsearch anywhere (LIKE %text%). The match
                 // is limited to projects with the given state.
                 IList<Prj_ActionPlanItem> projects = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                        Add(Restrictions.Like("Name", cadsearch, MatchMode.Anywhere) && Restrictions.Eq("State", status) &&
                            Restrictions.Eq("Type", 'P')).                        
                        List<Prj_ActionPlanItem>();

                return projects as List<Prj_ActionPlanItem>;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsByName " + e.ToString(), Log.ERROR);
                return null;
            }           
        }

        /// <summary>
        /// Gets a list of employees who are project resposibles who has projects with a given status
        /// </summary>
        /// <param name="status"> state of projects</param>
        /// <returns>A list of employees with the given require argument</returns>
        public IList<Orh_Emp_Employee> GetProjectResponsiblesByStatus(char status)
        {
            // Returns each responsible employee once, even when they own several matching
            // projects. Projects without a responsible are excluded before the projection.
            IList<Orh_Emp_Employee> list = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                SetProjection(Projections.Distinct(Projections.Property("Responsible"))).
                Add( Restrictions.Eq("State", status) && Restrictions.Eq("Type", 'P') && 
                    Restrictions.IsNotNull("Responsible")).
                List<Orh_Emp_Employee>();

            return list;
        }

        /// <summary>
        /// Gets a list of Plan Item who has a given employee as responsible and a state equals to a given argument
        /// </summary>
        /// <param name="responsible"> Representin the employee who is responsible:</param>
        /// <param name="state">The state of the plan items to be obtained</param>
        /// <returns>A list of plan item with the given arguments</returns>
        public IList<Prj_ActionPlanItem> GetPrj_ActionPlanItem_ListByResponsibleByState(Orh_Emp_Employee responsible, char state)
        {
            // Matches both projects and tasks, because Type is not restricted. The latest
            // deadlines come first.
            IList<Prj_ActionPlanItem> list = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).
                Add(Restrictions.Eq("Responsible", responsible) && Restrictions.Eq("State", state)).
                 AddOrder(Order.Desc("DeadLine")).
                List<Prj_ActionPlanItem>();

            return list;
        }

        /// <summary>
        /// Gets a list of projects who has a given employee as responsible and has a state equals to a given argument
        /// </summary>
        /// <param name="responsible">The responsible employee</param>
        /// <param name="state">The values of the owned state of that projects to be obtained</param>
        /// <returns>A list of projects with the given arguments</returns>
        public IList<Prj_ActionPlanItem> GetPrj_ActionPlanItemProjects_ListByResponsibleByState(Orh_Emp_Employee responsible, 
            char state)
        {
            // Same query as the one above, limited to items of type 'P'.
            IList<Prj_ActionPlanItem> prilist = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem)).                
                Add(Restrictions.Eq("Type", 'P') && Restrictions.Eq("Responsible", responsible) && 
                    Restrictions.Eq("State", state)).
                 AddOrder(Order.Desc("DeadLine")).
                List<Prj_ActionPlanItem>();

            return prilist;
        }

        /// <summary>
        /// Retorna los PLan action part Item o Tareas Dependiente que se encuentran asociados al Area
        /// </summary>
        /// <param name="AreaID"></param>
        /// <param name="state"></param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable SelectProyByAreasAndSubAreas(int AreaID, char state)
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // AreaID and state are passed by position to the procedure.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_AllProjectsDependToAreaAndSubareas", AreaID, state);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.SelectProyByAreasAndSubAreas. AreaID: " +
                            AreaID.ToString()+"state : "+state);
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.SelectProyByAreasAndSubAreas. AreaID: " +
                      AreaID.ToString() + "state : " + state+"Exception: " + e.Message);
                return null;
            }
        }
        	 /// <summary>
        /// Retorna los PLan action part Item o Tareas o Proyectos 
        /// que se encuentran en la ruta (node lineal) hasta el ROOT Node pendiente de finalizacion
        /// </summary>
        /// <param name="state"></param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable ListProjectDownRootNode( char state)
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // Only the state is passed. The filtering along each path up to the root node
                // happens inside the procedure.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_AllProject_DownRootNode", state);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.ListProjectDownRootNode. state : " + state );
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.ListProjectDownRootNode. state : " + state+"Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Retorna los PLan action part Item o Tareas o Proyectos 
        /// que se encuentran en la ruta (node lineal) hasta el ROOT Node pendiente de aprobacion
        /// </summary>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable ListProjectDownRootNodePendentToAprob()
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_AllProject_DownRootNodePendentToAprob");

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.ListProjectDownRootNode. ");
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.ListProjectDownRootNode. Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Retorna los Projectov pendiente de cierre
        /// </summary>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable ListProjectPendentToClose()
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_AllProject_ListProjectClosing");

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.ListProjectPendentToClose. ");
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.ListProjectPendentToClose. Exception: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Retorna informacion necesaria de un proyecto y la informacion del responsable del mismo
        /// Nombre del proyecto , cronograma y alerta.
        /// </summary>
        /// <param name="proyID">PROYECTO ID</param>
        /// <param name="state">Estado del proyecto</param>
        /// <returns>The DataTable que contiene el envio de salida</returns>
        public DataTable ListInformationAndResponsibleProjectByID(int proyID, char state)
        {

            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                // proyID and state are passed by position, in this order.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItem_InformationByProject", proyID, state);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.ListInformationAndResponsibleProjectByID. proyID :" + proyID+"state :"+state);
                    return ds.Tables[0];
                }

                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.ListInformationAndResponsibleProjectByID. proyID :" + proyID+"state :"+state+"Exception: " + e.Message);
                return null;
            }
        }
    }
}
