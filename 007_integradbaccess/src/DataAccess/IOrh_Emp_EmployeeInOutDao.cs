/*
 * A DAO for employee in/out records keyed by their nested DomainObjectID. It lists an employee's
 * records by int id and returns a nullable double contract daily percentage for an employee on a
 * date, so callers must handle null.
 */
namespace integradbaccess.DataAccess
{
    using System;
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeInOutDao : IGenericDao<Orh_Emp_EmployeeInOut, Orh_Emp_EmployeeInOut.DomainObjectID>
    {
        double? GetContractDailyPercentByEmployeeByDate(Orh_Emp_Employee emp, DateTime date);
        List<Orh_Emp_EmployeeInOut> ListByEmployee(int employeeID);
    }
}
