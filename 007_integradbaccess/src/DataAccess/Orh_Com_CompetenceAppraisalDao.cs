/*
 * Finds one person's competence appraisal for a given appraisal type, picking the appraisal whose
 * type code equals AppraisorCode. It lists the link records for the instance and type, then loads
 * each linked appraisal by its ComAppraisalID and compares its Type.Code. Any exception is logged
 * at error level and yields null.
 */
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate.Criterion;
using NHibernate;
using System.Collections.Generic;
using integradbaccess.util;
using System;


namespace integradbaccess.DataAccess
{
    public class Orh_Com_CompetenceAppraisalDao : GenericDao<Orh_Com_CompetenceAppraisal, int>, IOrh_Com_CompetenceAppraisalDao
    {
        public Orh_Com_CompetenceAppraisal LoadByPersonalInstanceByTypeAppraisalByAppraisorCode(int InstanceID, int TypeAppraisal, string AppraisorCode)
        {

            Orh_Com_CompetenceAppraisal ap;
            try
            {
                ap = null;
                List<R_PerformancePeriodPersonalInstance_CompetenceAppraisal> lApPeIns = new R_PerformancePeriodPersonalInstance_CompetenceAppraisalDao().ListByPersonalInstanceByType(InstanceID, TypeAppraisal);

                foreach (R_PerformancePeriodPersonalInstance_CompetenceAppraisal r in lApPeIns)
                {
                    Orh_Com_CompetenceAppraisal apApp = new Orh_Com_CompetenceAppraisalDao().Load(r.ComAppraisalID);
                    // The loop keeps going after a match, so with several matches the last one in
                    // list order wins. If nothing matches, ap stays null.
                    if (apApp.Type.Code == AppraisorCode)
                    {
                        ap = apApp;
                    }
                }

                return ap;
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString(), Log.ERROR);
                return null;
            }
        }
    }
}
