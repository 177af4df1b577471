namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao : IGenericDao<Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring, int>
    {
    }
}
