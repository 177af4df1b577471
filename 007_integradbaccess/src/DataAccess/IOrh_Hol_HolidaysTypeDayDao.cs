namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysTypeDayDao : IGenericDao<Orh_Hol_HolidaysTypeDay, int>
    {
    }
}
