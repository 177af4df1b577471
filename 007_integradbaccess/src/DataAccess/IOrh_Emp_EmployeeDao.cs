/*
 * An int-keyed employee DAO with lists filtered by status char, by surname and status, and by job
 * with an employee-job type. It also lists initials per status and produces the next upper code,
 * optionally for a given prefix. Only the job query returns IList; the others return List.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeDao : IGenericDao<Orh_Emp_Employee, int>
    {
        IList<Orh_Emp_Employee> GetEmployeeListByJobByEmployeeJobTypeActive(int jobID, string type);
        List<Orh_Emp_Employee> ListByStatus(char cStatus);
        List<Orh_Emp_Employee> ListBySurnameByStatus(string sSurname, char cStatus);   
        List<char> ListEmployeesInitialsByStatus(char cStatus);
        string GetNextUpperCode();
        string GetNextUpperCode(string startsWith);
    }
}
