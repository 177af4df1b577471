/*
 * An Int32-keyed DAO for RALRINIA_Orh_Rec_RecompenceGroup that adds SetGroupStageRec, which takes
 * a group, an int stage and a responsible employee and returns nothing.
 */
namespace integradbaccess.DataAccess
{
    using System;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface ITUI_Orh_Rec_RecompenceGroupDao : IGenericDao<RALRINIA_Orh_Rec_RecompenceGroup, Int32>
    {
        void SetGroupStageRec(RALRINIA_Orh_Rec_RecompenceGroup group, int stage, Domain.Orh_Emp_Employee empResponsible);
    }
}
