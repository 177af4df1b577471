namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_HolidaysRequestsFileDao : IGenericDao<Orh_Hol_HolidaysRequestsFile, int>
    {
    }
}
