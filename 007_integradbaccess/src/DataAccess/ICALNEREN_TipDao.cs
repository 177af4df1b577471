namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface ICALNEREN_TipDao : IGenericDao<CALNEREN_Tip, int>
    {
    }
}
