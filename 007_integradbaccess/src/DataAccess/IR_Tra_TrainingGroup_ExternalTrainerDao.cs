namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Tra_TrainingGroup_ExternalTrainerDao : IGenericDao<R_Tra_TrainingGroup_ExternalTrainer, R_Tra_TrainingGroup_ExternalTrainer.DomainObjectID>
    {
    }
}
