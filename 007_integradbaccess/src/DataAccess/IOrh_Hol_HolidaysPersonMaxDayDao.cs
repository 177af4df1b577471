namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysPersonMaxDayDao : IGenericDao<Orh_Hol_HolidaysPersonMaxDay, Orh_Hol_HolidaysPersonMaxDay.DomainObjectID>
    {
    }
}
