/*
 * Lists the external-experience links for one job through an NHibernate criteria on the current
 * Burrow session.
 */
using System;
using System.Collections.Generic;
using IntegraDBAccess.Core;


using integradbaccess.Domain;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;


namespace integradbaccess.DataAccess
{
	public class R_Job_ExternalExperienceDao : integradbaccess.Core.GenericDao<R_Job_ExternalExperience, R_Job_ExternalExperience.DomainObjectID>, IR_Job_ExternalExperienceDao
	{
		public List<R_Job_ExternalExperience> ListByJob(Int32 jobID)
		{
			NHibernate.ISession session = new BurrowFramework().GetSession();
			NHibernate.ICriteria criteria = session.CreateCriteria(typeof(R_Job_ExternalExperience));
			// Filters on the ID.ExperienceJobId key part, using the ID of an Orh_Job_Job built
			// from jobID, and requests eager fetching of that same path.
			criteria.Add(NHibernate.Criterion.Restrictions.Eq("ID.ExperienceJobId", new Orh_Job_Job(jobID).ID)).SetFetchMode("ID.ExperienceJobId", NHibernate.FetchMode.Eager);
			return criteria.List<R_Job_ExternalExperience>() as List<R_Job_ExternalExperience>;
		}
	}
}
