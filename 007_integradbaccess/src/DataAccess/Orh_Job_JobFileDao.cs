/*
 * Lists a job's files through the named NHibernate query "ListJobFilesWithoutFileContent", which
 * runs on the current Burrow session, alongside the inherited GenericDao operations.
 */
using System.Collections.Generic;
using IntegraDBAccess.Core;
using NHibernate;
using NHibernate.Burrow;


using integradbaccess.Domain;


namespace integradbaccess.DataAccess
{
	public class Orh_Job_JobFileDao : integradbaccess.Core.GenericDao<Orh_Job_JobFile, int>, IOrh_Job_JobFileDao
	{
		public List<Orh_Job_JobFile> GetFilesWithoutContent(int jobID)
		{
			// Any exception, not only a database error, ends in a null result, so callers must
			// tell null apart from an empty list.
			try
			{
				// The query text is defined in the mapping under this name and must declare a
				// JobID parameter for the SetInt32 call below.
				IQuery query = new BurrowFramework().GetSession().GetNamedQuery("ListJobFilesWithoutFileContent");
				query.SetInt32("JobID", jobID);
				return query.List<Orh_Job_JobFile>() as List<Orh_Job_JobFile>;
			}
			catch { return null; }
		}
	}
}
