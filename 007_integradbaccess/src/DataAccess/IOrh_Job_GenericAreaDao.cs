namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_GenericAreaDao : IGenericDao<Orh_Job_GenericArea, int>
    {
    }
}
