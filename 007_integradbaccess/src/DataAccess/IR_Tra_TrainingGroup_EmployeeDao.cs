namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Tra_TrainingGroup_EmployeeDao : IGenericDao<R_Tra_TrainingGroup_Employee, R_Tra_TrainingGroup_Employee.DomainObjectID>
    {
    }
}
