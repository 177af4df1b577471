namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_TrainingGroupDao : IGenericDao<Orh_Tra_TrainingGroup, int>
    {
    }
}
