using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : ORH_JOB_JOBCENTER
/// </summary>
public class Orh_Job_JobCenterDao : GenericDao<Orh_Job_JobCenter, int>, IOrh_Job_JobCenterDao
{

}
}
