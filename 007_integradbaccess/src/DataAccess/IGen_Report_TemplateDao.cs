namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_Report_TemplateDao : IGenericDao<Gen_Report_Template, int>
    {
    }
}
