namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobOrgChartDao : IGenericDao<Orh_Job_JobOrgChart, int>
    {
    }
}
