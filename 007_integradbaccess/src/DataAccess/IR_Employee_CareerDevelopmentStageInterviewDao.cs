namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_CareerDevelopmentStageInterviewDao : IGenericDao<R_Employee_CareerDevelopmentStageInterview, R_Employee_CareerDevelopmentStageInterview.DomainObjectID>
    {
    }
}
