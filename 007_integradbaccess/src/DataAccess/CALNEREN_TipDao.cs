/*
 * Looks up CALNEREN_Tip records by their module character. It builds an equality criterion on
 * TipModule and runs it through the inherited ListByCriteria.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Util;
using integradbaccess.Domain;
using integradbaccess.util;


namespace integradbaccess.DataAccess
{
    public class CALNEREN_TipDao : GenericDao<CALNEREN_Tip, int>, ICALNEREN_TipDao
    {
        public List<CALNEREN_Tip> ListByModule(char module)
        {
            List<CALNEREN_Tip> tiplst = new List<CALNEREN_Tip>();

            ICriterion crit = Restrictions.Eq("TipModule", module);

            tiplst = ListByCriteria(crit);

            // An empty result is swapped for a fresh empty list, so the caller gets a list either
            // way.
            if (tiplst.Count > 0)
                return tiplst;
            else
            {
                tiplst = new List<CALNEREN_Tip>();
                return tiplst;
            }
        }
    }
}
