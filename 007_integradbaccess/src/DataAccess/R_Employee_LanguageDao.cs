/*
 * Lists an employee's language rows from a Burrow session. The rows are filtered by the deleted
 * flag and by two fields of the composite key, and four associations are fetched eagerly.
 */
using System.Collections.Generic;
using NHibernate.Burrow;
using NHibernate;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class R_Employee_LanguageDao : GenericDao<R_Employee_Language, R_Employee_Language.DomainObjectID>,IR_Employee_LanguageDao
    {
        #region By Filtering Conditions

        public List<R_Employee_Language> ListByEmployee(int employeeID, bool isNotConsolidated, bool isDeleted)
        {

            ICriteria critLang = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_Language));

            // When isDeleted is false, rows with a null IsDeleted count as not deleted. When it is
            // true, only rows explicitly marked true match.
            if (isDeleted == false)
            {
                critLang.Add((NHibernate.Criterion.Restrictions.Eq("IsDeleted", false) || NHibernate.Criterion.Restrictions.IsNull("IsDeleted")));
            }
            else
            {
                critLang.Add((NHibernate.Criterion.Restrictions.Eq("IsDeleted", true)));
            }
 

            // Both key conditions must hold. Add returns the criteria, so the fetch modes chain
            // onto it, and Language, Read, Write and Speak come back with the rows instead of
            // loading lazily later.
            critLang.Add(NHibernate.Criterion.Restrictions.Eq("ID.IsNotConsolidated", isNotConsolidated) &&
                NHibernate.Criterion.Restrictions.Eq("ID.EmpID", employeeID))

                .SetFetchMode("Language", FetchMode.Eager)
                .SetFetchMode("Read", FetchMode.Eager)
                .SetFetchMode("Write", FetchMode.Eager)
                .SetFetchMode("Speak", FetchMode.Eager);


            return critLang.List<R_Employee_Language>() as List<R_Employee_Language>;
        }


        #endregion

    }
}
