/*
 * Gives data access to Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant rows
 * keyed by int. The class adds no members, so all queries and writes come from GenericDao.
 */
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao : GenericDao<Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant, int>, IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao
    {
    }
}
