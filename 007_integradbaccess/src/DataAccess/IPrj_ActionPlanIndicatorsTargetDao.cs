namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanIndicatorsTargetDao : IGenericDao<Prj_ActionPlanIndicatorsTarget, Prj_ActionPlanIndicatorsTarget.DomainObjectID>
    {
    }
}
