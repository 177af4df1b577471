using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Clase de acceso a datos para la entidad R_PerformancePeriodPersonalInstance_CompetenceAppraisal.
    /// </summary>
    public class R_PerformancePeriodPersonalInstance_CompetenceAppraisalDao
        : integradbaccess.Core.GenericDao<integradbaccess.Domain.R_PerformancePeriodPersonalInstance_CompetenceAppraisal, integradbaccess.Domain.R_PerformancePeriodPersonalInstance_CompetenceAppraisal.DomainObjectID>, IR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao
    {

        /// <summary>
        /// Obtiene una lista de las R_PerformancePeriodPersonalInstance_CompetenceAppraisal filtrados por la instancia personal y el tipo.
        /// </summary>
        public List<integradbaccess.Domain.R_PerformancePeriodPersonalInstance_CompetenceAppraisal> ListByPersonalInstanceByType(int instanceID, int type)
        {
            // Both keys go into one property map, so a row is returned only when it matches the
            // personal instance and the type together.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The dotted path reaches into the composite identifier, so the key must match the
            // identifier's property name exactly.
            dic.Add("ID.PersonalInstanceID", instanceID);
            dic.Add("Type", type);

            return this.ListByProperties(dic);
        } // end ListByPersonalInstanceByType

    }// end R_PerformancePeriodPersonalInstance_CompetenceAppraisalDao
}
