using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao class for domain object Orh_Emp_EmployeeInteractionRecord
    /// </summary>
    public class Orh_Emp_EmployeeInteractionRecordDao :
        GenericDao<Orh_Emp_EmployeeInteractionRecord, int>,
        IOrh_Emp_EmployeeInteractionRecordDao
    {


    }
}
