/*
 * Data access object for Orh_Tra_GenericCourse entities keyed by int, with only the inherited
 * generic operations.
 */
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
   public class Orh_Tra_GenericCourseDao : GenericDao<Orh_Tra_GenericCourse, int>, IOrh_Tra_GenericCourseDao
   {
        
   }
}
