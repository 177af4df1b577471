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
    /// <summary>
    /// Acceso a datos del <see cref="R_Com_LearningPlanAction_LearningPlanObjective"/>
    /// </summary>
    public class R_Com_LearningPlanAction_LearningPlanObjectiveDao : GenericDao<R_Com_LearningPlanAction_LearningPlanObjective, R_Com_LearningPlanAction_LearningPlanObjective.DomainObjectID>, IR_Com_LearningPlanAction_LearningPlanObjectiveDao
    {
    }
}
