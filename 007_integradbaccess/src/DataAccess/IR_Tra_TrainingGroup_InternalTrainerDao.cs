namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Tra_TrainingGroup_InternalTrainerDao : IGenericDao<R_Tra_TrainingGroup_InternalTrainer, R_Tra_TrainingGroup_InternalTrainer.DomainObjectID>
    {
    }
}
