/*
 * Finds the privilege types whose string Id starts with a search text and returns them ordered by
 * Id. It runs one NHibernate criteria query on the session from BurrowFramework, and `*` in the
 * text works as a wildcard.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Implementación de métodos de acceso para objetos de tipo Gen_UserPrivilegeType 
    /// </summary>
    public class Gen_UserPrivilegeTypeDao : GenericDao<Domain.Gen_UserPrivilegeType, string>, IGen_UserPrivilegeTypeDao
    {
        public System.Collections.Generic.List<Domain.Gen_UserPrivilegeType> GetPrivilegeListByStringSearch(string search)
        {
            // Each `*` becomes the SQL LIKE wildcard `%`, and MatchMode.Start adds a trailing `%`.
            // So "ADM*R" becomes LIKE 'ADM%R%'. A null search throws here, before any query runs.
            search = search.Replace("*", "%");
            // The Id column is the string key from GenericDao<…, string>. Ordering ascending on it
            // gives an alphabetical list.
            System.Collections.Generic.List<Domain.Gen_UserPrivilegeType> lista =
                (new NHibernate.Burrow.BurrowFramework().GetSession().
                CreateCriteria(typeof(Domain.Gen_UserPrivilegeType)).
                Add(NHibernate.Criterion.Restrictions.Like("Id", search, NHibernate.Criterion.MatchMode.Start)).
                AddOrder(NHibernate.Criterion.Order.Asc("Id")).
                List<Domain.Gen_UserPrivilegeType>() as
                System.Collections.Generic.List<Domain.Gen_UserPrivilegeType>);

            return lista;
        }

    }
}
