#region

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

#endregion

namespace integradbaccess.DataAccess
{
    #region Public Interface
    /// <summary>
    /// Interface del DAO de la entidad Orh_Obj_PerformancePersonalDevelopmentCourse
    /// </summary>
    public partial interface IOrh_Obj_PerformancePersonalDevelopmentCourseDao : IGenericDao<Orh_Obj_PerformancePersonalDevelopmentCourse, int>
    {
    }
    #endregion
    /// <summary>
    /// Tabla: Orh_Obj_PerformancePersonalDevelopmentCourse
    /// Descripción: tabla intermedia con información de los cursos que se planifican durante una evaluación del desempeño
    /// </summary>
    public class Orh_Obj_PerformancePersonalDevelopmentCourseDao : GenericDao<Orh_Obj_PerformancePersonalDevelopmentCourse, int>, IOrh_Obj_PerformancePersonalDevelopmentCourseDao
    {
        #region Constructors
        /// <summary>
        /// Holds no code of its own: every data operation comes from the generic DAO for this
        /// entity with an int key. The interface is declared partial so other declarations can add
        /// query members.
        /// </summary>
        public Orh_Obj_PerformancePersonalDevelopmentCourseDao() { }
        #endregion
    }
}
