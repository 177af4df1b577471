namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_DesiredBusinessUnitMobilityDao : IGenericDao<Orh_Emp_DesiredBusinessUnitMobility, int>
    {
    }
}
