namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Hol_WorkingCalendar_AgreementDao : IGenericDao<R_Hol_WorkingCalendar_Agreement, R_Hol_WorkingCalendar_Agreement.DomainObjectID>
    {
    }
}
