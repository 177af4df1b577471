/*
 * Lists period records, either filtered by status or collected through the employee link records
 * that R_Rec_FlexRetPeriod_EmployeeDao returns, using the inherited List, ListByCriteria and
 * GetComparer helpers.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate.Burrow;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
	public class Orh_Rec_FlexRetPeriodDao : GenericDao<Orh_Rec_FlexRetPeriod, int>, IOrh_Rec_FlexRetPeriodDao
    {
        

		public List<Orh_Rec_FlexRetPeriod> ListByStatus(Orh_Rec_FlexRetPeriod.PeriodStatus? status)
		{
			// A null status means no filter, so every period is returned.
			if (status == null)
			{
				return List();
			}
			return ListByCriteria(
						Expression.Eq(Orh_Rec_FlexRetPeriod.Properties.Status, status.Value));
		}

		public List<Orh_Rec_FlexRetPeriod> ListByEmployee(Orh_Emp_Employee employee)
		{
			List<R_Rec_FlexRetPeriod_Employee> lstPeriodEmployee = new R_Rec_FlexRetPeriod_EmployeeDao().ListByEmployee(employee);
			List<Orh_Rec_FlexRetPeriod> lstPeriods = new List<Orh_Rec_FlexRetPeriod>();
			// Adds the Period of each link row, so a period linked twice appears twice, then sorts
			// the result by Deadline in ascending order.
			foreach (R_Rec_FlexRetPeriod_Employee periodEmployee in lstPeriodEmployee)
			{
				lstPeriods.Add(periodEmployee.Period);
			}
			lstPeriods.Sort((new Orh_Rec_FlexRetPeriodDao()).GetComparer(Orh_Rec_FlexRetPeriod.Properties.Deadline, SORT_ASC));
			return lstPeriods;
		}
	}
}
