namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Obj_PerformancePeriodPersonalInstanceDao : IGenericDao<Orh_Obj_PerformancePeriodPersonalInstance, int>
    {
    }
}
