/*
 * Decides whether the agreement step of a personal performance-period instance is finished. It
 * uses Orh_Com_CompetenceAppraisalDao to load the two PRO_AGREEMENT appraisals, with appraisal
 * types 1 and 2, and then checks their status values.
 */
using System;
using System.Data.SqlClient;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Orh_Obj_PerformancePeriodPersonalInstance table.
    /// </summary>
    public class Orh_Obj_PerformancePeriodPersonalInstanceDao : GenericDao<Orh_Obj_PerformancePeriodPersonalInstance, int>, IOrh_Obj_PerformancePeriodPersonalInstanceDao
    {
        public static Boolean IsAgreementFinalized(Orh_Obj_PerformancePeriodPersonalInstance instance)
        {
            Boolean result = true;

            Orh_Com_CompetenceAppraisalDao cappdao = new Orh_Com_CompetenceAppraisalDao();

            Orh_Com_CompetenceAppraisal appraisalemp = cappdao.LoadByPersonalInstanceByTypeAppraisalByAppraisorCode(
                instance.ID,
                1,
                "PRO_AGREEMENT");

            // A missing appraisal does not block the result; only one that exists with a status
            // other than 2 makes it false.
            if (appraisalemp != null && appraisalemp.Status != 2)
            {
                result = false;
            }

            Boolean appraisadorempresult = true;
            Orh_Com_CompetenceAppraisal appraisadoremp = cappdao.LoadByPersonalInstanceByTypeAppraisalByAppraisorCode(
                instance.ID,
                2,
                "PRO_AGREEMENT");

            if (appraisadoremp != null && appraisadoremp.Status != 2)
            {
                appraisadorempresult = false;
            }

            
            // Both lookups always run. The result is true only when neither appraisal exists with
            // a status other than 2; for example, a type-1 status of 2 and no type-2 appraisal
            // gives true.
            if (result)
            { 
                return appraisadorempresult; 
            }            
            else
            {
                return false;
            }
        }
    }
}
