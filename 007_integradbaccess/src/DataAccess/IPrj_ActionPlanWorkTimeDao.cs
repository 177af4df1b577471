namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanWorkTimeDao : IGenericDao<Prj_ActionPlanWorkTime, int>
    {
    }
}
