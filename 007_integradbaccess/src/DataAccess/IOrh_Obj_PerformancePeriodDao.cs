namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Obj_PerformancePeriodDao : IGenericDao<Orh_Obj_PerformancePeriod, int>
    {
    }
}
