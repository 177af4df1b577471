using System.Data.SqlClient;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for R_Hol_WorkingCalendar_AgreementDao.
    /// </summary>
    public class R_Hol_WorkingCalendar_AgreementDao : GenericDao<R_Hol_WorkingCalendar_Agreement, R_Hol_WorkingCalendar_Agreement.DomainObjectID>, IR_Hol_WorkingCalendar_AgreementDao
    {

    }
}
