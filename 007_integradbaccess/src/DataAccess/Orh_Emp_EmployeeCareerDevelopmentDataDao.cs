/*
 * Lists career-development records for two approval views. Two methods build NHibernate criteria
 * that keep records of employees whose HRManager is the given employee. The other two run named
 * mapped queries keyed by a director's ID and type ID. Each call asks Burrow for a session, and no
 * state is kept between calls. Only the named-query methods catch errors: they log the error and
 * return an empty list.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Criterion; 
using NHibernate.Burrow;
using System.Collections;

using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Clase de acceso a datos para la entidad Orh_Emp_EmployeeCareerDevelopmentData.
    /// </summary>
    public class Orh_Emp_EmployeeCareerDevelopmentDataDao
        : integradbaccess.Core.GenericDao<Orh_Emp_EmployeeCareerDevelopmentData, int>, IOrh_Emp_EmployeeCareerDevelopmentDataDao
    {

        #region Methods

        /// <summary>
        /// Exceptions from this query reach the caller, since nothing here catches them.
        /// </summary>
        public IList<Orh_Emp_EmployeeCareerDevelopmentData> GetEmployeeListCareerDevelopmentHRBPApprovals(Orh_Emp_Employee hrbp)
        {
            // Builds a subquery of the IDs of every employee whose HRManager is hrbp; NHibernate
            // compares the entity by its identifier, so hrbp must carry its ID.
            DetachedCriteria crit = DetachedCriteria.For<Orh_Emp_Employee>()
                                                    .SetProjection(Projections.Property("ID"))
                                                    .Add(Restrictions.Eq("HRManager", hrbp));


            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_EmployeeCareerDevelopmentData));

            // Keeps records whose HRBPStatus is A, P or D and whose Employee is in the subquery,
            // newest HRBPStatusDate first; if hrbp manages nobody, the result is empty.
            criteria.Add((Restrictions.Eq("HRBPStatus", 'A') ||
                Restrictions.Eq("HRBPStatus", 'P') ||
                Restrictions.Eq("HRBPStatus", 'D')) &&
                Subqueries.PropertyIn("Employee", crit))
                .AddOrder(Order.Desc("HRBPStatusDate"));

            return criteria.List<Orh_Emp_EmployeeCareerDevelopmentData>();
        }

        /// <summary>
        /// Uses the same subquery and ordering as the method above, but matches only the one status
        /// given.
        /// </summary>
        public IList<Orh_Emp_EmployeeCareerDevelopmentData> GetEmployeeListCareerDevelopmentHRBPApprovalsByStatus(Orh_Emp_Employee hrbp, char status)
        {
            DetachedCriteria crit = DetachedCriteria.For<Orh_Emp_Employee>()
                                                    .SetProjection(Projections.Property("ID"))
                                                    .Add(Restrictions.Eq("HRManager", hrbp));


            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_EmployeeCareerDevelopmentData));

            criteria.Add(Restrictions.Eq("HRBPStatus", status) &&
                Subqueries.PropertyIn("Employee", crit))
                .AddOrder(Order.Desc("HRBPStatusDate"));

            return criteria.List<Orh_Emp_EmployeeCareerDevelopmentData>();
        }

        public IList<Orh_Emp_EmployeeCareerDevelopmentData> GetEmployeeListCareerDevelopmentResponsibleApprovals(Orh_Emp_Employee director)
        {
            try
            {
                // Looks up a query defined in the mappings; its parameters are bound as strings,
                // so the IDs go through ToString.
                IQuery query = new BurrowFramework().GetSession().GetNamedQuery("ListCareerDevelopmentResponsibleApprovals");
                query.SetString("empID", director.ID.ToString());
                // Reading director.Type.ID throws if Type is null, and the catch below turns that
                // into an empty list.
                query.SetString("band", director.Type.ID.ToString());

                return query.List<Orh_Emp_EmployeeCareerDevelopmentData>() as List<Orh_Emp_EmployeeCareerDevelopmentData>;
            }
            catch (Exception ex)
            {
                string msg = "Gen_AdministrationItemDao.ListCareerDevelopmentResponsibleApprovals empID="
                            + director.ID + "  " + ex;

                Log.Write(msg, Log.ERROR);
                // Callers get an empty list rather than an exception, so a failed query looks like
                // no results.
                return new List<Orh_Emp_EmployeeCareerDevelopmentData>();
            }
        }

        public IList<Orh_Emp_EmployeeCareerDevelopmentData> GetEmployeeListCareerDevelopmentResponsibleApprovalsByStatus(Orh_Emp_Employee director, char status)
        {
            try
            {
                IQuery query = new BurrowFramework().GetSession().GetNamedQuery("ListCareerDevelopmentResponsibleApprovalsByStatus");
                query.SetString("empID", director.ID.ToString());
                query.SetString("band", director.Type.ID.ToString());
                // Binds the char status as a one-character string.
                query.SetString("status", status.ToString());
                return query.List<Orh_Emp_EmployeeCareerDevelopmentData>() as List<Orh_Emp_EmployeeCareerDevelopmentData>;
            }
            catch (Exception ex)
            {
                string msg = "Gen_AdministrationItemDao.ListCareerDevelopmentResponsibleApprovals empID="
                            + director.ID + "  " + ex;

                Log.Write(msg, Log.ERROR);
                return new List<Orh_Emp_EmployeeCareerDevelopmentData>();
            }
        }
        #endregion

    }// end Orh_Emp_EmployeeCareerDevelopmentDataDao
}
