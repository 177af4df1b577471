namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanIndicatorDao : IGenericDao<Prj_ActionPlanIndicator, int>
    {
    }
}
