namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobCenterDao : IGenericDao<Orh_Job_JobCenter, int>
    {
    }
}
