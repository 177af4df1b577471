using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad R_Job_ExternalTrainAction.
	/// </summary>
	public class R_Job_ExternalTrainActionDao
		: GenericDao<R_Job_ExternalTrainAction, R_Job_ExternalTrainAction.DomainObjectID>, IR_Job_ExternalTrainActionDao
	{

        #region Methods

        /// <summary>
        /// Obtiene una lista de Accines Formativas Externas asociadas a un puesto 
        /// </summary>
        /// <returns>Una lista de elementos del tipo R_Job_ExternalTrainAction</returns>
        public List<R_Job_ExternalTrainAction> ListByJob(int jobID)
        {
            
            // Builds the criteria on the Burrow-managed session directly.
            ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_ExternalTrainAction));
            
            // A job object is built from the ID only to read that ID back, so the filter compares
            // against jobID.
            crit.Add(Restrictions.Eq("ID.JobId", new Orh_Job_Job(jobID).ID))
                .SetFetchMode("ID.JobId", FetchMode.Eager);

            // The "as" cast yields null if the returned list is not a List of this type.
            return crit.List<R_Job_ExternalTrainAction>() as List<R_Job_ExternalTrainAction>;
        }

        #endregion

    }// end R_Job_ExternalTrainActionDao
}
