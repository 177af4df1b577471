namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeInteractionRecordDao : IGenericDao<Orh_Emp_EmployeeInteractionRecord, int>
    {
    }
}
