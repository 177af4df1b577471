namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_LanguageDao : IGenericDao<R_Job_Language, R_Job_Language.DomainObjectID>
    {
    }
}
