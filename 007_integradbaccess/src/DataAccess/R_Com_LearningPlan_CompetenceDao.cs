using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : R_COM_LearningPlan_Competence
/// </summary>
public class R_Com_LearningPlan_CompetenceDao : GenericDao<R_Com_LearningPlan_Competence, R_Com_LearningPlan_Competence.DomainObjectID>, IR_Com_LearningPlan_CompetenceDao
{
   
}
}
