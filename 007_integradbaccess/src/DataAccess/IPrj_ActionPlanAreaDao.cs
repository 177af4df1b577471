/*
 * An int-keyed DAO for action-plan areas with one extra query, ListByParentNull, that returns a
 * List of areas.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanAreaDao : IGenericDao<Prj_ActionPlanArea, int>
    {
        List<Prj_ActionPlanArea> ListByParentNull();
    }
}
