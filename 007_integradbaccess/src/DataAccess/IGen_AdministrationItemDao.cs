/*
 * An int-keyed administration-item DAO that adds lookups by a single type constant string or by a
 * list of them.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_AdministrationItemDao : IGenericDao<Gen_AdministrationItem, int>
    {
        List<Gen_AdministrationItem> ListByType(string admItemTypeConstant);

        List<Gen_AdministrationItem> ListByTypes(List<string> constantTypes);
    }
}
