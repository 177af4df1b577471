using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class R_Tra_TrainingGroup_ExternalTrainer.
	/// </summary>
	/// <seealso cref="R_Tra_TrainingGroup_ExternalTrainer"/>
	public class R_Tra_TrainingGroup_ExternalTrainerDao : GenericDao<R_Tra_TrainingGroup_ExternalTrainer, R_Tra_TrainingGroup_ExternalTrainer.DomainObjectID>, IR_Tra_TrainingGroup_ExternalTrainerDao
	{
		
	}
}
