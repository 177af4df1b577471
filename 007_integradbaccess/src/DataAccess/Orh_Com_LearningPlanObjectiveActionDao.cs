using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : ORH_COM_LEARNINGPLANOBJECTIVEACTION
/// </summary>
public class Orh_Com_LearningPlanObjectiveActionDao : GenericDao<Orh_Com_LearningPlanObjectiveAction, int>, IOrh_Com_LearningPlanObjectiveActionDao
{

}
}
