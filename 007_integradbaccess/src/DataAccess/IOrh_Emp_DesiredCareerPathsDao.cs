namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_DesiredCareerPathsDao : IGenericDao<Orh_Emp_DesiredCareerPaths, int>
    {
    }
}
