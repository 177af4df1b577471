using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad Prj_ActionPlanArea.
	/// </summary>
	public class Prj_ActionPlanAreaDao
		: integradbaccess.Core.GenericDao<integradbaccess.Domain.Prj_ActionPlanArea, int>, IPrj_ActionPlanAreaDao
	{
        /// <summary>
        /// Obtiene una lista de todos los elemeentos del tipo padre
        /// </summary> 
        /// <returns>Una lista de Prj_ActionPlanArea</returns>
        public List<integradbaccess.Domain.Prj_ActionPlanArea> ListByParentNull()
        {

            List<integradbaccess.Domain.Prj_ActionPlanArea> areas;
            
            // Top-level areas are those with no parent area.
            areas = this.ListByCriteria(Restrictions.IsNull("ParentArea"));
            // Callers always get a list back, possibly empty, and never null.
            if (areas.Count >0)
                return areas;
            else
                return new List<integradbaccess.Domain.Prj_ActionPlanArea>();
        } 

        /// <summary>
        /// Obtiene una lista de todos los elemeentos del tipo padre 
        /// </summary>
        /// <returns>Una lista de Prj_ActionPlanArea</returns>
        public List<integradbaccess.Domain.Prj_ActionPlanArea> ListByParentNullByStatusActive()
        {

            List<integradbaccess.Domain.Prj_ActionPlanArea> areas;

            // Active means Status 'E', and a null Status also counts as active.
            areas = this.ListByCriteria(Restrictions.IsNull("ParentArea") && (Restrictions.Eq("Status", 'E') || Restrictions.IsNull("Status")));
            // The list is sorted in memory by Name, ascending, after it is loaded, not in the
            // query.
            areas.Sort(GetComparer("Name", SORT_ASC));
            if (areas.Count > 0)
                return areas;
            else
                return new List<integradbaccess.Domain.Prj_ActionPlanArea>();
        } 

	}// end Prj_ActionPlanAreaDao
}
