namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysRequestDao : IGenericDao<Orh_Hol_HolidaysRequest, int>
    {
    }
}
