/*
 * Lists the R_Job_GenericCourse link rows of one job with an NHibernate criteria query on the job
 * part of the composite key.
 */
using System.Data.SqlClient;
using NHibernate.Burrow;
using NHibernate;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Collections.Generic;
using NHibernate.Util;

namespace integradbaccess.DataAccess
{
    public class R_Job_GenericCourseDao : GenericDao<R_Job_GenericCourse, R_Job_GenericCourse.DomainObjectID>, IR_Job_GenericCourseDao
    {
        /*
         * Retorna la lista de cursos genéricos a los que está asignado el cargo
         * */
        public List<R_Job_GenericCourse> ListByJob(int jobID)
        {
            ISession session = new BurrowFramework().GetSession();
            ICriteria crit = session.CreateCriteria(typeof(R_Job_GenericCourse));
            // Compares the ID.JobId key part with the ID of an Orh_Job_Job built from jobID. The
            // as cast yields null if the returned IList is not a List.
            crit.Add(Restrictions.Eq("ID.JobId", new Orh_Job_Job(jobID).ID)).
                SetFetchMode("ID.JobId", FetchMode.Eager);
            return crit.List<R_Job_GenericCourse>() as List<R_Job_GenericCourse>;
        }


    }
}
