namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Dev_DevelopmentPlanDalbetroHistoricDao : IGenericDao<Orh_Dev_DevelopmentPlanDalbetroHistoric, int>
    {
    }
}
