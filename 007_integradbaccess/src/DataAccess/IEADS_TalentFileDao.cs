namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IEADS_TalentFileDao : IGenericDao<BELDANIX_TalentFile, int>
    {
    }
}
