namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface ITUI_Orh_Emp_EmployeeRecompenceDataDao : IGenericDao<RALRINIA_Orh_Emp_EmployeeRecompenceData, RALRINIA_Orh_Emp_EmployeeRecompenceData.DomainObjectID>
    {
    }
}
