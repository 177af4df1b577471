/*
 * An employee-job DAO keyed by nested DomainObjectID whose one extra query takes an employee
 * object, not an id, and returns IList.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_JobDao : IGenericDao<R_Employee_Job, R_Employee_Job.DomainObjectID>
    {
        IList<R_Employee_Job> GetR_Employee_JobListByEmployeeActiveConsolidatedOrNotConsolidated(Orh_Emp_Employee employee);
    }
}
