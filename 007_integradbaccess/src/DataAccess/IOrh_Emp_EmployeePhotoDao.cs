namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeePhotoDao : IGenericDao<Orh_Emp_EmployeePhoto, int>
    {
    }
}
