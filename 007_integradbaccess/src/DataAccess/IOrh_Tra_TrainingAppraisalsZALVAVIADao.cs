/*
 * An int-keyed Orh_Tra_TrainingAppraisalsZALVAVIA DAO with two collaborator queries, one by job,
 * employee and level and one by employee and search string. Both return untyped ArrayLists that
 * callers must cast.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Tra_TrainingAppraisalsZALVAVIADao : IGenericDao<Orh_Tra_TrainingAppraisalsZALVAVIA, int>
    {
        ArrayList ListCollaboratorsInfoByJob(int jobID, int employeeID, int level);
        ArrayList ListCollaboratorsInfoByEmployeeHasTrainingAppraisalZALVAVIAByStringSearch(int employeeID, string searchString);
    }
}
