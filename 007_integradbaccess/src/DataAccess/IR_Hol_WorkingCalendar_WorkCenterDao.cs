namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Hol_WorkingCalendar_WorkCenterDao : IGenericDao<R_Hol_WorkingCalendar_WorkCenter, R_Hol_WorkingCalendar_WorkCenter.DomainObjectID>
    {
    }
}
