using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using System.Data.SqlClient;


namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for R_JobOfferTestStage_Employee table.    
    /// </summary>
    public class R_JobOfferTestStage_EmployeeDao : GenericDao<R_JobOfferTestStage_Employee, R_JobOfferTestStage_Employee.DomainObjectID>, IR_JobOfferTestStage_EmployeeDao
    {     
       
    }
}
