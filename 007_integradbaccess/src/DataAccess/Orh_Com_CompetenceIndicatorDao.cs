using integradbaccess.Domain;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Data access for Orh_Com_CompetenceIndicator entities.
    /// </summary>
    public class Orh_Com_CompetenceIndicatorDao : Core.GenericDao<Orh_Com_CompetenceIndicator, int>, IOrh_Com_CompetenceIndicatorDao
    {
        /// <summary>
        /// Given comptence comp checks if it has competence indicators
        /// </summary>
        /// <returns>True if comp has competence indicators</returns>
        /// <param name="comp">competence comp</param>
        public bool HasIndicators(Orh_Com_Competence comp)
        {
            // Returns true when at least one indicator references comp. The matching indicators
            // are all loaded, and only their count is used.
            List<Orh_Com_CompetenceIndicator> lci = new List<Orh_Com_CompetenceIndicator>();
            Dictionary<string, NHibernate.FetchMode> associations = new Dictionary<string, NHibernate.FetchMode>();
            associations.Add("ID", NHibernate.FetchMode.Join);
            lci = this.ListByCriteria(associations, new ICriterion[] {
			Expression.Eq("Competence", comp)});

            return (lci.Count == 0 ? false : true);
        }

        /// <summary>
        /// Returns the list of indicators of a competence
        /// </summary>
        /// <param name="comp">Competece</param>
        /// <returns>the list of indicators of comp</returns>
        public List<Orh_Com_CompetenceIndicator> ListCompIndicators(Orh_Com_Competence comp)
        {
            List<Orh_Com_CompetenceIndicator> lci = new List<Orh_Com_CompetenceIndicator>();
            Dictionary<string, NHibernate.FetchMode> associations = new Dictionary<string, NHibernate.FetchMode>();
            associations.Add("ID", NHibernate.FetchMode.Join);
            // No ordering is requested here, so callers should not rely on the order of the
            // returned indicators.
            lci = this.ListByCriteria(associations, new ICriterion[] {
			Expression.Eq("Competence", comp)});
            return lci;

        }
    }
}
