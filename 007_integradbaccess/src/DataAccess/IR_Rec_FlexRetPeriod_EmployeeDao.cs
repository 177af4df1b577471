namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Rec_FlexRetPeriod_EmployeeDao : IGenericDao<R_Rec_FlexRetPeriod_Employee, R_Rec_FlexRetPeriod_Employee.DomainObjectID>
    {
    }
}
