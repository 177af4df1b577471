namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanActionDao : IGenericDao<Orh_Com_LearningPlanAction, int>
    {
    }
}
