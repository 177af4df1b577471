using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad R_Job_Language.
	/// </summary>
	public class R_Job_LanguageDao
		: GenericDao<R_Job_Language, R_Job_Language.DomainObjectID>, IR_Job_LanguageDao
	{

        #region Methods

        /// <summary>
        /// Obtiene una lista de Idiomas asociadas a un puesto 
        /// </summary>
        /// <returns>Una lista de elementos del tipo R_Job_Language</returns>
        public List<R_Job_Language> ListByJob(int jobID)
        {
            
            // Builds the criteria on the Burrow-managed session directly rather than through the
            // generic base methods.
            ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_Language));
            
            // Read, Write and Speak are fetched eagerly so that each language row's levels are
            // already loaded once the session is gone.
            crit.Add(Restrictions.Eq("ID.JobId", jobID))
                .SetFetchMode("ID", FetchMode.Eager)
                .SetFetchMode("Read", FetchMode.Eager)
                .SetFetchMode("Write", FetchMode.Eager)
                .SetFetchMode("Speak", FetchMode.Eager);

            // The "as" cast yields null if the returned list is not a List of this type.
            return crit.List<R_Job_Language>() as List<R_Job_Language>;
        }

        #endregion

    }// end R_Job_LanguageDao
}
