namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanObjectiveDao : IGenericDao<Orh_Com_LearningPlanObjective, int>
    {
    }
}
