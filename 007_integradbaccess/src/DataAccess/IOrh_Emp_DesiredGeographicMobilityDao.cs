namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_DesiredGeographicMobilityDao : IGenericDao<Orh_Emp_DesiredGeographicMobility, int>
    {
    }
}
