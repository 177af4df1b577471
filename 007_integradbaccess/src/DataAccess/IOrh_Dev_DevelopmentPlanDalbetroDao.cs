namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Dev_DevelopmentPlanDalbetroDao : IGenericDao<Orh_Dev_DevelopmentPlanDalbetro, int>
    {
    }
}
