/*
 * Reads external-experience records. One method filters an employee's records by deleted flag and
 * consolidation key part. The other returns the highest stored ExternalExperienceID, which the
 * new-entity DomainObjectID constructor raises by one.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad R_Employee_ExternalExperience.
	/// </summary>
	public class R_Employee_ExternalExperienceDao
		: GenericDao<R_Employee_ExternalExperience, R_Employee_ExternalExperience.DomainObjectID>, IR_Employee_ExternalExperienceDao
	{

        #region Methods

        public List<R_Employee_ExternalExperience> ListByEmployee(int employeeID, bool isNotConsolidated, bool isDeleted)
        {
            ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_ExternalExperience));
            
            // A null IsDeleted counts as not deleted, so false matches false or null, while true
            // matches only true.
            if (isDeleted == false)
                crit.Add(Restrictions.Eq("IsDeleted", false) || Restrictions.IsNull("IsDeleted"));
            else
                crit.Add(Restrictions.Eq("IsDeleted", true));
            

            // Matches Employee through a stub holding only the ID, and loads the three lookup
            // associations eagerly.
            crit.Add(Restrictions.Eq("ID.IsNotConsolidated", isNotConsolidated) &&
                Restrictions.Eq("Employee", new Orh_Emp_Employee(employeeID)))
                .SetFetchMode("Sector", FetchMode.Eager)
                .SetFetchMode("ProfessionalArea", FetchMode.Eager)
                .SetFetchMode("Function", FetchMode.Eager);

            return crit.List<R_Employee_ExternalExperience>() as List<R_Employee_ExternalExperience>;
        }


        /// <summary>
        /// Para averiguar cual es el último id de experiencia externa
        /// </summary>
        /// <returns></returns>
        public int GetLastID()
        {
			// Takes the maximum over all rows, whatever their consolidation or deleted flag.
			int? id= (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_ExternalExperience))
										.SetProjection(Projections.Max("ID.ExternalExperienceID"))
										.UniqueResult();
			// An empty table gives a null maximum, returned as 0, so the first issued ID is 1.
			if (!id.HasValue)
                return 0;
			else
                return id.Value;
        }

        #endregion

    }// end R_Employee_ExternalExperienceDao
}
