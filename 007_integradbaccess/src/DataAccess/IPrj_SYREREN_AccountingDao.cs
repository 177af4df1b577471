namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_SYREREN_AccountingDao : IGenericDao<Prj_SYREREN_Accounting, Prj_SYREREN_Accounting.DomainObjectID>
    {
    }
}
