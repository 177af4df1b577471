namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanIndicatorsHistoryDao : IGenericDao<Prj_ActionPlanIndicatorsHistory, Prj_ActionPlanIndicatorsHistory.DomainObjectID>
    {
    }
}
