namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_GenericCourseDao : IGenericDao<Orh_Tra_GenericCourse, int>
    {
    }
}
