namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Com_LearningPlanAction_LearningPlanObjectiveDao : IGenericDao<R_Com_LearningPlanAction_LearningPlanObjective, R_Com_LearningPlanAction_LearningPlanObjective.DomainObjectID>
    {
    }
}
