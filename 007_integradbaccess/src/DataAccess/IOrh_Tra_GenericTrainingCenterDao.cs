namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_GenericTrainingCenterDao : IGenericDao<Orh_Tra_GenericTrainingCenter, int>
    {
    }
}
