namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_ActionPlanItem_EmployeeDao : IGenericDao<R_ActionPlanItem_Employee, R_ActionPlanItem_Employee.DomainObjectID>
    {
    }
}
