namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysManageDayDao : IGenericDao<Orh_Hol_HolidaysManageDay, int>
    {
    }
}
