/*
 * Gives data access to R_JobOffer_Employee link rows keyed by their composite DomainObjectID. The
 * empty body leaves every operation to GenericDao.
 */
using System.Data.SqlClient;
using NHibernate.Burrow;
using NHibernate;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate.Util;

namespace integradbaccess.DataAccess
{    
    public class R_JobOffer_EmployeeDao : GenericDao<R_JobOffer_Employee, R_JobOffer_Employee.DomainObjectID>, IR_JobOffer_EmployeeDao
    {
    }/*END CLASS*/
}
