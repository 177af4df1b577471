namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobFileDao : IGenericDao<Orh_Job_JobFile, int>
    {
    }
}
