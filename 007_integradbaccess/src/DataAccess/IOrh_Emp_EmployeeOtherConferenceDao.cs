namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeOtherConferenceDao : IGenericDao<Orh_Emp_EmployeeOtherConference, int>
    {
    }
}
