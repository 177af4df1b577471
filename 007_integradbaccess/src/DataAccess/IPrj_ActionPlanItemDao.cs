/*
 * An int-keyed action-plan item DAO with four bool tests on an item: copy version, planification,
 * revision and closing. It adds next and previous state setters taking the acting user, an int
 * operations lookup per item and user, duplication under a code prefix, and a backup with a type
 * char and date. IsFromDesk is passed to the operations lookup and SetNextProjectState but not to
 * SetPreviousProjectState.
 */
namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IPrj_ActionPlanItemDao : IGenericDao<Prj_ActionPlanItem, int>
    {
        bool IsCopyVersion(Prj_ActionPlanItem item);
        bool IsInPlanification(Prj_ActionPlanItem item);
        bool IsInRevision(Prj_ActionPlanItem item);
        bool IsInClosing(Prj_ActionPlanItem item);
        int GetProjectOperationsByProjectByUser(Prj_ActionPlanItem item, Gen_User user, bool IsFromDesk);
        bool SetNextProjectState(Prj_ActionPlanItem item, integradbaccess.Domain.Gen_User user, bool IsFromDesk);
        bool SetPreviousProjectState(Prj_ActionPlanItem item, integradbaccess.Domain.Gen_User user);
        Prj_ActionPlanItem DuplicateProject(Prj_ActionPlanItem item, string codePrefix);
        bool MakeBackup(Prj_ActionPlanItem item, char planningbackupType, System.DateTime date);
    }
}
