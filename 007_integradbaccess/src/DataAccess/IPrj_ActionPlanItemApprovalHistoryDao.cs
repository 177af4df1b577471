namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanItemApprovalHistoryDao : IGenericDao<Prj_ActionPlanItemApprovalHistory, Prj_ActionPlanItemApprovalHistory.DomainObjectID>
    {
    }
}
