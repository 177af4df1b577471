/*
 * Sets one stage on a recompense group and on every group beneath it. SetGroupStageRec stamps each
 * group with the stage, the responsible employee's name as "Surname, Name" and the current time.
 * It saves the group and then recurses into its children, so a parent is always saved before them.
 */
using System;
using IntegraDBAccess.Core;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Type for DAO RALRINIA_Orh_Rec_RecompenceGroupDao
	/// </summary>
	public class RALRINIA_Orh_Rec_RecompenceGroupDao : GenericDao<RALRINIA_Orh_Rec_RecompenceGroup, int>
															, ITUI_Orh_Rec_RecompenceGroupDao
	{
        //Funció recursiva que assigna la fase de tot l'arbre de RALRINIA_Orh_Rec_RecompenceGroup del paràmetre group
        public void SetGroupStageRec(RALRINIA_Orh_Rec_RecompenceGroup group, int stage, Orh_Emp_Employee empResponsible)
        {
            group.Stage = stage;
            group.LastUpdateEmployee = empResponsible.Surname + ", " + empResponsible.Name;
            group.LastUpdateDate = DateTime.Now;
            new RALRINIA_Orh_Rec_RecompenceGroupDao().Save(group);

            foreach (RALRINIA_Orh_Rec_RecompenceGroup childGroup in group.Children)
            {
                SetGroupStageRec(childGroup, stage, empResponsible);
            }
        }
	}
}
