namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_QualificationDao : IGenericDao<R_Job_Qualification, R_Job_Qualification.DomainObjectID>
    {
    }
}
