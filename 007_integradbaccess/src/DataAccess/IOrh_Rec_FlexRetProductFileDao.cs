namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetProductFileDao : IGenericDao<Orh_Rec_FlexRetProductFile, int>
    {
    }
}
