/*
 * Data access for Orh_Tra_TrainingGroup with an int key, adding nothing beyond what GenericDao
 * provides.
 */
using NHibernate.Criterion;
using NHibernate;
using Iesi.Collections;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class Orh_Tra_TrainingGroupDao :GenericDao<Orh_Tra_TrainingGroup, int>, IOrh_Tra_TrainingGroupDao 
    {
    }
}
