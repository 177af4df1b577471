namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Com_LearningPlan_CompetenceDao : IGenericDao<R_Com_LearningPlan_Competence, R_Com_LearningPlan_Competence.DomainObjectID>
    {
    }
}
