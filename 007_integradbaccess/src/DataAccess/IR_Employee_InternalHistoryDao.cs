namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_InternalHistoryDao : IGenericDao<R_Employee_InternalHistory, int>
    {
    }
}
