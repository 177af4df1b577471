namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_UserLanguageDao : IGenericDao<Gen_UserLanguage, string>
    {
    }
}
