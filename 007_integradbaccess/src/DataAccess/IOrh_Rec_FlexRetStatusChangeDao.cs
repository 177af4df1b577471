namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetStatusChangeDao : IGenericDao<Orh_Rec_FlexRetStatusChange, int>
    {
    }
}
