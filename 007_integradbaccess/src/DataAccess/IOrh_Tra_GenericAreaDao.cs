namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_GenericAreaDao : IGenericDao<Orh_Tra_GenericArea, int>
    {
    }
}
