namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_NightHourDao : IGenericDao<Orh_Sch_NightHour, int>
    {
    }
}
