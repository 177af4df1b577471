/*
 * Data access for Orh_Emp_EmployeeTeaching with int keys; all behavior comes from GenericDao.
 */
using IntegraDBAccess.Core;

using integradbaccess.Domain;


namespace integradbaccess.DataAccess
{
	public class Orh_Emp_EmployeeTeachingDao : integradbaccess.Core.GenericDao<Orh_Emp_EmployeeTeaching, int>, IOrh_Emp_EmployeeTeachingDao
	{
	}
}
