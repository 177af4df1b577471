/*
 * Data access object for R_Rec_FlexRetPeriod_Employee rows keyed by a nested composite id, adding
 * a lookup by employee.
 */
using System.Collections.Generic;
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
   public class R_Rec_FlexRetPeriod_EmployeeDao : GenericDao<R_Rec_FlexRetPeriod_Employee, R_Rec_FlexRetPeriod_Employee.DomainObjectID>, IR_Rec_FlexRetPeriod_EmployeeDao
   {
      /// <summary>
      /// NHibernate compares the Employee association by the given employee's identifier.
      /// </summary>
      public List<R_Rec_FlexRetPeriod_Employee> ListByEmployee(Orh_Emp_Employee employee)
      {
         return ListByCriteria(Restrictions.Eq("Employee", employee));
      }   
   }
}
