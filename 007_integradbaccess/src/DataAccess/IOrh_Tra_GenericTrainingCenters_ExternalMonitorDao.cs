namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_GenericTrainingCenters_ExternalMonitorDao : IGenericDao<Orh_Tra_GenericTrainingCenters_ExternalMonitor, int>
    {
    }
}
