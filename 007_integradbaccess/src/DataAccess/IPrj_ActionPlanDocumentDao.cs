namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanDocumentDao : IGenericDao<Prj_ActionPlanDocument, int>
    {
    }
}
