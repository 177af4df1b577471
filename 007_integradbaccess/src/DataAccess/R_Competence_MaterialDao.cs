/*
 * Fetches the material links of one competence through a Burrow-provided NHibernate session and
 * loads each link's TrainingMaterial eagerly. Any failure is logged and turned into an empty list.
 */
using System;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;

using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.DataAccess;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class R_Competence_MaterialDao : GenericDao<R_Competence_Material,R_Competence_Material.DomainObjectID>, IR_Competence_MaterialDao
    {
        public System.Collections.Generic.List<R_Competence_Material> GetMaterialByCompetenceID(int competenceID)
        {
            BurrowFramework bur = new BurrowFramework();
            try
            {
                // Matches on the CompId component of the composite key. The eager fetch mode loads
                // TrainingMaterial together with each link.
                return bur.GetSession ().CreateCriteria(typeof (R_Competence_Material))
                .Add(Restrictions.Eq("ID.CompId", competenceID))
                .SetFetchMode("TrainingMaterial", FetchMode.Eager)
                .List<R_Competence_Material>() as System.Collections.Generic.List<R_Competence_Material>;
            }
            catch (Exception e)
            {
                Log.Write("R_Competence_MaterialDao.GetMaterialByCompetenceID() compID=" + competenceID.ToString() + e.ToString(), Log.ERROR);
                // Callers get an empty list both on error and when nothing matches, so they cannot
                // tell the two cases apart.
                return new List<R_Competence_Material>();
            }



        }
    }
}
