namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobDao : IGenericDao<Orh_Job_Job, int>
    {
    }
}
