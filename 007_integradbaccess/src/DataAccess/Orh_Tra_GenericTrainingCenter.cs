/*
 * Specializes the generic DAO base for Orh_Tra_GenericTrainingCenter with int keys, adding no
 * members.
 */
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// The empty body means the generic base supplies whatever the interface requires.
    /// </summary>
    public class
        Orh_Tra_GenericTrainingCenterDao :
            integradbaccess.Core.GenericDao<integradbaccess.Domain.Orh_Tra_GenericTrainingCenter, int>,
            IOrh_Tra_GenericTrainingCenterDao
    {
    }
}
