namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao : IGenericDao<R_Hol_EmployeeNoWorkingDays_HolidayPeriod, R_Hol_EmployeeNoWorkingDays_HolidayPeriod.DomainObjectID>
    {
    }
}
