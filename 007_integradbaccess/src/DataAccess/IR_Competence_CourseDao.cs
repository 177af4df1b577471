namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Competence_CourseDao : IGenericDao<R_Competence_Course, R_Competence_Course.DomainObjectID>
    {
    }
}
