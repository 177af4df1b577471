namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_ConfigOptionDao : IGenericDao<Gen_ConfigOption, int>
    {
    }
}
