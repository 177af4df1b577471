namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_AdministrationParameterTypeDao : IGenericDao<Gen_AdministrationParameterType, string>
    {
    }
}
