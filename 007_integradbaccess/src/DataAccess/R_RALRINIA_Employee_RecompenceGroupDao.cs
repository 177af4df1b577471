using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : R_RALRINIA_EMPLOYEE_RECOMPENSEGROUP
/// </summary>
public class R_RALRINIA_Employee_RecompenceGroupDao: GenericDao<R_RALRINIA_Employee_RecompenceGroup, R_RALRINIA_Employee_RecompenceGroup.DomainObjectID>, IR_RALRINIA_Employee_RecompenceGroupDao 
{
	
}
}
