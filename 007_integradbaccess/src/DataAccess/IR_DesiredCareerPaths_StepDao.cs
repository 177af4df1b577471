namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_DesiredCareerPaths_StepDao : IGenericDao<R_DesiredCareerPaths_Step, int>
    {
    }
}
