namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetPeriodDao : IGenericDao<Orh_Rec_FlexRetPeriod, int>
    {
    }
}
