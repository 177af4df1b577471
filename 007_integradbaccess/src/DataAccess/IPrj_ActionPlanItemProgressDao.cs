namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanItemProgressDao : IGenericDao<Prj_ActionPlanItemProgress, int>
    {
    }
}
