namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_LanguageDao : IGenericDao<Orh_Emp_Language, int>
    {
    }
}
