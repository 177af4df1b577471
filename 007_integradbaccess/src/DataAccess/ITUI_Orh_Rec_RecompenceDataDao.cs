namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface ITUI_Orh_Rec_RecompenceDataDao : IGenericDao<RALRINIA_Orh_Rec_RecompenceData, int>
    {
    }
}
