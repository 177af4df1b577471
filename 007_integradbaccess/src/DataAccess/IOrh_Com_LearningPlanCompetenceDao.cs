namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanCompetenceDao : IGenericDao<Orh_Com_LearningPlanCompetence, int>
    {
    }
}
