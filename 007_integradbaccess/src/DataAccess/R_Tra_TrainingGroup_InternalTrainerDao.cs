using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using NHibernate.Transform;
using integradbaccess.Domain;
using integradbaccess.Core;
using System.Data.SqlClient;
using integradbaccess.util;
namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Implementación de IR_Tra_TrainingGroup_InternalTrainerDao con NHibernate.
    /// </summary>
    public class R_Tra_TrainingGroup_InternalTrainerDao : GenericDao<R_Tra_TrainingGroup_InternalTrainer, R_Tra_TrainingGroup_InternalTrainer.DomainObjectID>, IR_Tra_TrainingGroup_InternalTrainerDao
    {
    }
}
