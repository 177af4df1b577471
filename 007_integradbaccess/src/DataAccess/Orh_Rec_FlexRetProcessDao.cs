/*
 * Lists the Orh_Rec_FlexRetProcess records that match both the given employee and the given
 * period. The two values are passed as equality filters to the inherited ListByProperties.
 */
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
    public class Orh_Rec_FlexRetProcessDao : GenericDao<Orh_Rec_FlexRetProcess, int>, IOrh_Rec_FlexRetProcessDao
    {
        public List<Orh_Rec_FlexRetProcess> ListByEmployeeByPeriod(Orh_Emp_Employee employee, Orh_Rec_FlexRetPeriod period)
        {
            Dictionary<string, object> D = new Dictionary<string, object>();

            D.Add("Employee", employee);
            D.Add("Period", period);
            return this.ListByProperties(D);

        }
    }
}
