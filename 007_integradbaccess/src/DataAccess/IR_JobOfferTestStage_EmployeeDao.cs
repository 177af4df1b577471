namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_JobOfferTestStage_EmployeeDao : IGenericDao<R_JobOfferTestStage_Employee, R_JobOfferTestStage_Employee.DomainObjectID>
    {
    }
}
