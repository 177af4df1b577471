namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_JobOffer_EmployeeDao : IGenericDao<R_JobOffer_Employee, R_JobOffer_Employee.DomainObjectID>
    {
    }
}
