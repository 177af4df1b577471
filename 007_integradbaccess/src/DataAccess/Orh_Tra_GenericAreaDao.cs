using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : ORH_TRA_GENERICAREA
/// </summary>
public class Orh_Tra_GenericAreaDao: GenericDao<Orh_Tra_GenericArea, int>, IOrh_Tra_GenericAreaDao 
{
	
}
}
