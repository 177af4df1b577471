namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysPeriodDao : IGenericDao<Orh_Hol_HolidaysPeriod, int>
    {
    }
}
