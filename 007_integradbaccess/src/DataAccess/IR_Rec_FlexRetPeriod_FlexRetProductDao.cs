namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Rec_FlexRetPeriod_FlexRetProductDao : IGenericDao<R_Rec_FlexRetPeriod_FlexRetProduct, R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID>
    {
    }
}
