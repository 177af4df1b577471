namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Rec_FlexRetProcessFileDao : IGenericDao<Orh_Rec_FlexRetProcessFile, int>
    {
    }
}
