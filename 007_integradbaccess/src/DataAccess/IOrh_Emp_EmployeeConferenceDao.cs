namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeConferenceDao : IGenericDao<Orh_Emp_EmployeeConference, int>
    {
    }
}
