/*
 * Returns the employee photos whose employees currently hold a job of a given type. It builds an
 * NHibernate criteria query over Orh_Emp_EmployeePhoto, filtered with an IN subquery on
 * R_Employee_Job, using a session taken from BurrowFramework; all other persistence comes from
 * GenericDao.
 */
using System;
using NHibernate.Criterion;
using NHibernate.Burrow;
using System.Collections.Generic;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Emp_EmployeePhoto
	/// </summary>
	public class Orh_Emp_EmployeePhotoDao : integradbaccess.Core.GenericDao<Orh_Emp_EmployeePhoto, int>, IOrh_Emp_EmployeePhotoDao
	{

		/// <summary>
		/// The photo's ID is matched against ID.EmpID from R_Employee_Job, so a photo comes back at
		/// most once even when its employee has several matching job rows. Only job rows with the
		/// given type and a null EndDate count.
		/// </summary>
		public List<Orh_Emp_EmployeePhoto> ListOnlyEmployeesInJob(string type)
        {
            DetachedCriteria subquery = DetachedCriteria.For<R_Employee_Job>()
                .SetProjection(Projections.Property("ID.EmpID"));
            AbstractCriterion crit = Restrictions.Eq("ID.Type", type);
            if (crit != null)
                crit = crit && Restrictions.IsNull("EndDate");
            // A null IsNotConsolidated counts the same as false, so job rows that never had the
            // flag set still qualify.
            if (crit != null)
                crit = crit && (Restrictions.Eq("ID.IsNotConsolidated", false) || Restrictions.IsNull("ID.IsNotConsolidated"));
           
            DetachedCriteria crit2 = subquery.Add(crit);
            IList<Orh_Emp_EmployeePhoto> list2 = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_EmployeePhoto))
                .Add(Subqueries.PropertyIn("ID", crit2)).List<Orh_Emp_EmployeePhoto>();
            return list2 as List<Orh_Emp_EmployeePhoto>;
        }
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Emp_EmployeePhotoDao() {}
		#endregion


	}		
}
