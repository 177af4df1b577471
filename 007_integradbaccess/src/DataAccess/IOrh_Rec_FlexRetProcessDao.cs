namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetProcessDao : IGenericDao<Orh_Rec_FlexRetProcess, int>
    {
    }
}
