namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetProductDao : IGenericDao<Orh_Rec_FlexRetProduct, int>
    {
    }
}
