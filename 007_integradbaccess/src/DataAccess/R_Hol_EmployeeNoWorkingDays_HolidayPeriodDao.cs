/*
 * Data access for R_Hol_EmployeeNoWorkingDays_HolidayPeriod records keyed by a composite
 * DomainObjectID, using only inherited operations.
 */
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class R_Hol_EmployeeNoWorkingDays_HolidayPeriodDao : GenericDao<R_Hol_EmployeeNoWorkingDays_HolidayPeriod, R_Hol_EmployeeNoWorkingDays_HolidayPeriod.DomainObjectID>, IR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao
    {
    }
}
