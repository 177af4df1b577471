namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IEADS_Orh_Emp_EmployeeBulatsTestDao : IGenericDao<BELDANIX_Orh_Emp_EmployeeBulatsTest, int>
    {
    }
}
