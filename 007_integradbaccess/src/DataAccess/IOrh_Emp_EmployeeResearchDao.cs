namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeResearchDao : IGenericDao<Orh_Emp_EmployeeResearch, int>
    {
    }
}
