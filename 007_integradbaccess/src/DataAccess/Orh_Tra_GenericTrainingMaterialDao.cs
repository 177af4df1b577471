using System.Data.SqlClient;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Implementación de métodos de acceso para objetos de tipo Orh_Tra_GenericTrainingMaterial 
	/// </summary>
	public class Orh_Tra_GenericTrainingMaterialDao :  GenericDao<Orh_Tra_GenericTrainingMaterial, int>, IOrh_Tra_GenericTrainingMaterialDao 
	{
	}
}
