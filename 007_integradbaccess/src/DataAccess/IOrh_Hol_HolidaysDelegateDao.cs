namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysDelegateDao : IGenericDao<Orh_Hol_HolidaysDelegate, Orh_Hol_HolidaysDelegate.DomainObjectID>
    {
    }
}
