namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_ExtraHoursPayedDao : IGenericDao<Orh_Sch_ExtraHoursPayed, int>
    {
    }
}
