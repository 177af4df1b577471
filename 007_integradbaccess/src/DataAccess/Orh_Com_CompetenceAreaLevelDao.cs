using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao class for domain object Orh_Com_CompetenceAreaLevel
    /// </summary>
    public class Orh_Com_CompetenceAreaLevelDao :
        GenericDao<Orh_Com_CompetenceAreaLevel, int>,
        IOrh_Com_CompetenceAreaLevelDao
    {
        /// <summary>
        /// Gets the list of the available levels by area
        /// </summary>
        /// <param name="area">The area</param>
        /// <returns>The list of the levels of one area</returns>
        public List<Orh_Com_CompetenceAreaLevel> ListAreaLevels(Orh_Com_CompetenceArea area)
        {
            List<Orh_Com_CompetenceAreaLevel> list = new List<Orh_Com_CompetenceAreaLevel>();
            Dictionary<string, FetchMode> fetchModeDictionary = new Dictionary<string, FetchMode>();
            // The join fetch is keyed on "ID". The area restriction compares entity references, so
            // area must be a persistent Orh_Com_CompetenceArea.
            fetchModeDictionary.Add("ID", FetchMode.Join);
            list = ListByCriteria(fetchModeDictionary, Restrictions.Eq("Area", area));
            return list;
        }
    }
}
