namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_LearningPlanObjective_CompetenceDao : IGenericDao<R_LearningPlanObjective_Competence, R_LearningPlanObjective_Competence.DomainObjectID>
    {
    }
}
