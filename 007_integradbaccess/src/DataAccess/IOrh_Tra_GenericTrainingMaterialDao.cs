namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_GenericTrainingMaterialDao : IGenericDao<Orh_Tra_GenericTrainingMaterial, int>
    {
    }
}
