namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanActionDao : IGenericDao<Prj_ActionPlanAction, int>
    {
    }
}
