/*
 * Data access object for R_Tra_TrainingGroup_Employee rows keyed by a nested composite id, with
 * only inherited generic operations.
 */
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
   public class R_Tra_TrainingGroup_EmployeeDao : GenericDao<R_Tra_TrainingGroup_Employee, R_Tra_TrainingGroup_Employee.DomainObjectID>, IR_Tra_TrainingGroup_EmployeeDao
   {
        
   }
}
