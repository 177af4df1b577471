using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Clase de acceso a datos del objeto <b><i>BELDANIX_TalentFile</i></b> derivada de GenericDao
    /// </summary>
    public class BELDANIX_TalentFileDao : GenericDao<BELDANIX_TalentFile, System.Int32>, IEADS_TalentFileDao
    {
        /// <summary>
        /// Obtiene un objeto de tipo <b><i>BELDANIX_TalentFile</i></b> dado un ID de la base de datos sin cargar los archivos
        /// </summary>
        /// <param name="ID">ID del objeto a recuperar</param>
        /// <returns>Objeto recuperado</returns>
        public BELDANIX_TalentFile LoadWithoutFiles(int ID)
        {
            // Uses the session that Burrow manages for the current conversation. The session is
            // not opened or closed here.
            NHibernate.Burrow.BurrowFramework framework = new NHibernate.Burrow.BurrowFramework();
            ISession session = framework.GetSession();

            // The projection lists only the descriptive columns, names, dates, sizes and employee,
            // so the file contents are never read. AliasToBeanResultTransformer then fills new
            // BELDANIX_TalentFile instances through the properties named by each alias, so every
            // alias must match a settable property exactly. These instances are not tracked by the
            // session, so changes to them are not saved automatically. The filter compares the
            // Employee property with the given ID, so the ID argument is the employee's key, not
            // the talent file's own ID.
            IList<BELDANIX_TalentFile> returnList = framework.GetSession().CreateCriteria(typeof(BELDANIX_TalentFile))
                                       .SetProjection(Projections.ProjectionList()
                                                                .Add(Projections.Alias(Projections.Property("Employee"), "Employee"))
                                                                .Add(Projections.Alias(Projections.Property("IndividualFeedbackDate"), "IndividualFeedbackDate"))
                                                                .Add(Projections.Alias(Projections.Property("IndividualFeedbackDescription"), "IndividualFeedbackDescription"))
                                                                .Add(Projections.Alias(Projections.Property("IndividualFeedbackName"), "IndividualFeedbackName"))
                                                                .Add(Projections.Alias(Projections.Property("IndividualFeedbackSize"), "IndividualFeedbackSize"))
                                                                .Add(Projections.Alias(Projections.Property("InterestsDate"), "InterestsDate"))
                                                                .Add(Projections.Alias(Projections.Property("InterestsDescription"), "InterestsDescription"))
                                                                .Add(Projections.Alias(Projections.Property("InterestsName"), "InterestsName"))
                                                                .Add(Projections.Alias(Projections.Property("InterestsSize"), "InterestsSize"))
                                                                .Add(Projections.Alias(Projections.Property("ManagerDate"), "ManagerDate"))
                                                                .Add(Projections.Alias(Projections.Property("ManagerDescription"), "ManagerDescription"))
                                                                .Add(Projections.Alias(Projections.Property("ManagerName"), "ManagerName"))
                                                                .Add(Projections.Alias(Projections.Property("ManagerSize"), "ManagerSize"))
                                                                .Add(Projections.Alias(Projections.Property("TalentReportDate"), "TalentReportDate"))
                                                                .Add(Projections.Alias(Projections.Property("TalentReportDescription"), "TalentReportDescription"))
                                                                .Add(Projections.Alias(Projections.Property("TalentReportName"), "TalentReportName"))
                                                                .Add(Projections.Alias(Projections.Property("TalentReportSize"), "TalentReportSize"))
                            )
                                       .SetResultTransformer(new NHibernate.Transform.AliasToBeanResultTransformer(typeof(BELDANIX_TalentFile)))
                                       .Add(Restrictions.Eq(Projections.Property("Employee"), ID)).List<BELDANIX_TalentFile>();
            // Returns null both when no row matches and when more than one row matches the
            // employee, so a caller cannot tell the two cases apart.
            if (returnList.Count == 1)
                return returnList[0];
            else
                return null;


        }
    }
}
