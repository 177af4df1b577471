/*
 * An Int32-keyed DAO for RALRINIA salary-review instances. Two queries return ADO.NET DataTables,
 * one per group with an undefinedText argument and one per instance, so callers read columns by
 * name rather than through entity properties. Two more return a group's total and used budget as
 * doubles, and one lists instances for a group object.
 */
namespace integradbaccess.DataAccess
{
    using System.Data;
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface ITUI_Orh_Rec_SalaryReviewInstanceDao : IGenericDao<RALRINIA_Orh_Rec_SalaryReviewInstance, System.Int32>
    {
        DataTable GetRALRINIASalaryReviewInstanceByGroupDescendantDataTable(int groupID, string undefinedText);
        double GetTotalBudgetForSalaryReview(int groupID);
        double GetUsedBudgetForSalaryReview(int groupID);
        DataTable GetRALRINIASalaryReviewInstanceDataByInstance(int instanceID);
        IList<RALRINIA_Orh_Rec_SalaryReviewInstance> ListInstancesIdByGroup(RALRINIA_Orh_Rec_RecompenceGroup group);
    }
}
