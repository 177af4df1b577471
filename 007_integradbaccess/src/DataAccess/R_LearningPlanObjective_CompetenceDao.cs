/*
 * A data-access class for R_LearningPlanObjective_Competence that adds nothing to the inherited
 * GenericDao operations and is keyed by that type's DomainObjectID.
 */
#region Using
using System.Data.SqlClient;

using IntegraDBAccess.Util;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
#endregion

namespace integradbaccess.DataAccess
{
    public class R_LearningPlanObjective_CompetenceDao : GenericDao<R_LearningPlanObjective_Competence, R_LearningPlanObjective_Competence.DomainObjectID>, IR_LearningPlanObjective_CompetenceDao
    {
    }
}
