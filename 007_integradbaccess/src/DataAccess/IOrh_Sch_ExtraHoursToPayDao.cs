namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_ExtraHoursToPayDao : IGenericDao<Orh_Sch_ExtraHoursToPay, int>
    {
    }
}
