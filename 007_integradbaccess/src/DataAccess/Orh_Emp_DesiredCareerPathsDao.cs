using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : ORH_EMP_DESIREDCAREERPATHS
/// </summary>
public class Orh_Emp_DesiredCareerPathsDao : GenericDao<Orh_Emp_DesiredCareerPaths, int>, IOrh_Emp_DesiredCareerPathsDao
{
    

}
}
