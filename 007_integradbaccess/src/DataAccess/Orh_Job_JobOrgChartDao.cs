using integradbaccess.Domain;
using integradbaccess.Core;

using integradbaccess.util;
using System.Data.SqlClient;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Job_JobOrgChart.
	/// </summary>
	/// <seealso cref="Orh_Job_JobOrgChart"/>
	public class Orh_Job_JobOrgChartDao : GenericDao<Orh_Job_JobOrgChart, int>, IOrh_Job_JobOrgChartDao
	{
		
	}
}
