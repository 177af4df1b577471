/*
 * Gives the external-monitor entity, keyed by int, the inherited GenericDao operations and adds no
 * members.
 */
using integradbaccess.util;
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class Orh_Tra_GenericTrainingCenters_ExternalMonitorDao : GenericDao<Orh_Tra_GenericTrainingCenters_ExternalMonitor, int>, IOrh_Tra_GenericTrainingCenters_ExternalMonitorDao
    {    
    }
}
