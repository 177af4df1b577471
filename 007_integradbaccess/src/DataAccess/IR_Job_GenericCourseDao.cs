namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_GenericCourseDao : IGenericDao<R_Job_GenericCourse, R_Job_GenericCourse.DomainObjectID>
    {
    }
}
