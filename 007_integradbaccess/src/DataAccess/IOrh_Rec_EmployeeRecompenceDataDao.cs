namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_EmployeeRecompenceDataDao : IGenericDao<Orh_Rec_EmployeeRecompenceData, Orh_Rec_EmployeeRecompenceData.DomainObjectID>
    {
    }
}
