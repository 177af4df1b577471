/*
 * Lists the levels of one competence by calling the inherited ListByCriteria with an equality
 * filter on the Competence property. The LevelID association is fetched eagerly, so it comes back
 * already loaded with each level.
 */
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate.Criterion;
using NHibernate;
using System.Collections.Generic;
using integradbaccess.util;


namespace integradbaccess.DataAccess
{
    public class Orh_Com_CompetenceLevelDao : GenericDao<Orh_Com_CompetenceLevel, int>, IOrh_Com_CompetenceLevelDao
    {
        public List<Orh_Com_CompetenceLevel> ListCompLevels(Orh_Com_Competence comp)
        {
            List<Orh_Com_CompetenceLevel> list = new List<Orh_Com_CompetenceLevel>();

            Dictionary<string, FetchMode> associations = new Dictionary<string, FetchMode>();
            associations.Add("LevelID", FetchMode.Eager);

            list = ListByCriteria(associations, Restrictions.Eq("Competence", comp));
            return list;
        }
    }
}
