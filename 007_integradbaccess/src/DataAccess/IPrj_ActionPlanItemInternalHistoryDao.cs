namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanItemInternalHistoryDao : IGenericDao<Prj_ActionPlanItemInternalHistory, int>
    {
    }
}
