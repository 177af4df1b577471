/*
 * Sends notification mails when an action plan item moves forward or back between states, and
 * copies an item together with its indicators, indicator targets, collaborators and documents.
 * Recipients are chosen from the new or previous state letter plus three yes/no system options,
 * then fetched as a DataTable and passed to the matching MailSend method. Planning backups are
 * copies of the item tree whose codes are prefixed with "P", the backup type letter and "_";
 * GetBackup and GetLastBackup find them by that code. The public MakeBackup first deletes matching
 * old backup children, then the private recursive MakeBackup calls DuplicateProject and the three
 * DuplicateAndSave methods for each level. Most methods catch exceptions, mail the message, log
 * the full exception and return normally or return false, so callers only see failures through a
 * false result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Acciones específicas sobre Prj_ActionPlanItem
    /// </summary>
    public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
	{
        /// <summary>
        /// Send Email to specific users, depending on state of Prj_ActionPlanItem and sysoptions state
        /// </summary>
        /// <param name="state">(char) NewState.</param>
        /// <param name="project">(integradbaccess.Domain.Prj_ActionPlanItem) the project</param>
        public void SendMailChangeNextState(Char state, Prj_ActionPlanItem project,string nameUser)
        {
            // Send mail with next state
            try
            {
                // Recipient list from GetEmployessRelationatedWithProjectToSendMail; each branch
                // that sends a list assigns it just before the send, so the compiler's
                // definite-assignment check holds on every path.
                DataTable mails;
                // Each option becomes true only when its stored value equals "Y", and each is read
                // through a new Gen_SystemOptionDao on every call. The office, director and
                // approving flags are the ones that choose recipient types below.
                bool mailManagerOrganizationalUnit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                bool mailComissionOrganizationalUnit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                bool mailOpeningApproving = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                bool mailEditDetailChanges = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y");
                bool mailClosingRevision = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y");
                // state is the new state; any letter without a case falls through the switch and
                // sends nothing, without an error.
                switch (state)
                {
                    // The responsible is loaded by ID so Name and Surname are available; they are
                    // joined with no separator, so a name "Ana" and surname "Ruiz" are passed as
                    // "AnaRuiz".
                    case 'A':
                        Orh_Emp_Employee prjResponsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                        MailSend.SendMailProjectApproval(project, prjResponsible.Name + prjResponsible.Surname, " ");
                        break;
                    case 'N':
                        // Pending-approval mail goes to the employees linked to this center type
                        // and project under the ProjectPendentToApprov user type, with no option
                        // checks.
                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID, (int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprov);
                        MailSend.SendMailProjectPendendtToAprob(mails, project, " ");
                        break;
                    case 'G':
                        // Same handling as 'A': only the responsible is mailed, through the
                        // approval mail.
                        Orh_Emp_Employee prjResponsibleApp = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                        MailSend.SendMailProjectApproval(project, prjResponsibleApp.Name + prjResponsibleApp.Surname, " ");
                        break;
                    case 'R':
                        // Four combinations of office and director options; when both are off no
                        // mail is sent for 'R'. Example: office "Y", director "N" gives center
                        // type 0 and ProjectPendentToApprovResponsables.
                        if (mailManagerOrganizationalUnit)
                        {
		                    if (mailComissionOrganizationalUnit)
		                    {
			                    // The center type ID is passed only when the director option is
			                    // on; the other branch passes 0 in its place.
			                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovR_R);
		                    }
		                    else
		                    {
			                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovResponsables);
		                    }
                            MailSend.SendMailProjectPendendtToAprob(mails, project, " ");
		                }
		                else if (mailComissionOrganizationalUnit)
		                {
			                // Director on with office off: recipients are the RU user type for
			                // this center type.
			                mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovRU);
                            MailSend.SendMailProjectPendendtToAprob(mails, project, " ");
		                }
                        break;
                    case 'V':
                        // Closing-revision mail uses the ProjectPendentToClose user type with no
                        // option checks.
                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToClose);
                        MailSend.SendMailProjectPendentClose(mails, project, " ");
                        break;
                    case 'E':
                        // Three flags give eight recipient types, and every combination assigns
                        // mails, so the send below always runs. Example: office "N", director "Y",
                        // approving "N" leads to ProjectInExecutionRU with the project's center
                        // type.
                        if (mailManagerOrganizationalUnit)
                        {
		                    if (mailComissionOrganizationalUnit)
		                    {
                                if (mailOpeningApproving)
                                {
            		                // All three options on: the widest recipient type, with the
            		                // center type passed because the director option is on.
            		                mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU);
                                }
                            }
                            else
                            {
                                if (mailOpeningApproving)
                                {
			                        // Without the director option the center type argument is 0 in
			                        // both approving sub-branches.
			                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR);
                                }
                            }
		                }
		                else
		                {
		                    if (mailComissionOrganizationalUnit) 
		                    {
                                if (mailOpeningApproving)
                                {
		                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU);
                                }
                            }
                            else
                            {
                                if (mailOpeningApproving)
                                {
		                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRA);
                                }
                                else
                                {
                                    // All options off still mails the responsables, with center
                                    // type 0.
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
                                }
                            }
		                }
                        // Runs after the nested choice for every combination of options.
                        MailSend.SendMailProjectInExecution(mails, project, " ");
                        break;
                    case 'H':
                        // 'H' repeats the eight-way selection of 'E' exactly; only the mail method
                        // at the end differs.
                        if (mailManagerOrganizationalUnit)
                        {
		                    if (mailComissionOrganizationalUnit)
		                    {
                                if (mailOpeningApproving)
                                {
			                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU);
                                }
                            }
                            else
                            {
                                if (mailOpeningApproving)
                                {
			                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR);
                                }
                            }
		                }
		                else
		                {
		                    if (mailComissionOrganizationalUnit) 
		                    {
                                if (mailOpeningApproving)
                                {
			                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU_RA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU);
                                }
                            }
                            else
                            {
                                if (mailOpeningApproving)
                                {
			                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRA);
                                }
                                else
                                {
                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
                                }
                            }
		                }
                        // Same recipients as an execution mail, sent with the historic mail
                        // template.
                        MailSend.SendMailProjectHistoric(mails, project, " ");
                        break;
                    case 'X':
                        // For cancellation the item's current State is treated as the state being
                        // left; a null State becomes '\0' through GetValueOrDefault and takes the
                        // default branch.
                        char prevState = project.State.GetValueOrDefault();
                        switch (prevState)
                        {
                            case 'P':
                                // Cancelling from 'P' mails the responsables for the center type
                                // without reading any option.
                                mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
                                MailSend.SendMailProjectCanceled(mails, project, " ",nameUser );
                                break;
                            case 'R':
                            // 'R' and 'A' share one branch with a four-way choice that ignores the
                            // approving option. Example: office "Y", director "Y" gives
                            // ProjectInExecutionRUR_RU with the center type.
                            case 'A':
                                if (mailManagerOrganizationalUnit)
                                {
		                            if (mailComissionOrganizationalUnit)
		                            {
			                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU);
		                            }
		                            else
		                            {
			                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR);
		                            }
                                }
                                else
                                {
		                            if (mailComissionOrganizationalUnit)
		                            {
			                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU);
		                            }
		                            else
		                            {
			                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
		                            }
                                }
                                // nameUser is passed to every cancellation mail, unlike the
                                // forward mails above.
                                MailSend.SendMailProjectCanceled(mails, project, " ",nameUser );
                                break;
                            // Any other previous state uses the full eight-way selection used for
                            // 'E' and 'H'.
                            default:
                                if (mailManagerOrganizationalUnit)
                                {
		                            if (mailComissionOrganizationalUnit)
		                            {
                                        if (mailOpeningApproving)
                                        {
            		                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU_RA);
                                        }
                                        else
                                        {
                                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRUR_RU);
                                        }
                                    }
                                    else
                                    {
                                        if (mailOpeningApproving)
                                        {
			                                mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR_RA);
                                        }
                                        else
                                        {
                                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRR);
                                        }
                                    }
		                        }
		                        else
		                        {
		                            if (mailComissionOrganizationalUnit) 
		                            {
                                        if (mailOpeningApproving)
                                        {
		                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU_RA);
                                        }
                                        else
                                        {
                                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRU);
                                        }
                                    }
                                    else
                                    {
                                        if (mailOpeningApproving)
                                        {
		                                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionRA);
                                        }
                                        else
                                        {
                                            mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
                                        }
                                    }
		                        }
                                // Sent once, after whichever of the eight recipient types was
                                // chosen.
                                MailSend.SendMailProjectCanceled(mails, project, " ",nameUser );
                                break;
                        }
                        // Leaves the outer 'X' case after the inner switch has finished.
                        break;  
                }
                
            }
            catch(Exception ex)
            {
                // Failures in lookups or sends are swallowed here: the message is mailed, the full
                // exception and state are logged, and the caller receives no signal.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Prj_ActionPlanItem.SendMailChangeNextState: state=" + state + ";" + ex.ToString(), Log.ERROR);
            }
        }

		/// <summary>
        /// Send Email to specific users, depending on state of Prj_ActionPlanItem and sysoptions state
		/// </summary>
		/// <param name="state">(char) PreviousState.</param>
		/// <param name="project">(integradbaccess.Domain.Prj_ActionPlanItem) the project</param>
		public void SendMailChangePreviousState(Char state, Prj_ActionPlanItem project, string nameUser)
        {
            // Send mail with pervious state
            try
            {
                // Mirror of the forward method for moves back to an earlier state; nameUser is
                // passed to every mail here.
                DataTable mails;
                bool mailManagerOrganizationalUnit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                bool mailComissionOrganizationalUnit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                // This method also reads the edit-before-approving option alongside the five read
                // by the forward method.
                bool mailEditApproving = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y");
                bool mailOpeningApproving = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                bool mailEditDetailChanges = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y");
                bool mailClosingRevision = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y");
                // state is the state returned to; letters without a case send nothing.
                switch (state)
                {
                    case 'P':
                        // 'P', 'A' and 'G' mail only the responsible, whose address comes from
                        // MailSend.GetEmployeeMail by the responsible's ID.
                        MailSend.SendMailProjectBackToPlaning(MailSend.GetEmployeeMail(project.Responsible.ID), project, " ", nameUser);
                        break;
                    case 'R':
                        // Same four-way choice as the forward 'R' case, sent with the
                        // back-to-pending template; both options off sends nothing.
                        if (mailManagerOrganizationalUnit)
                        {
		                    if (mailComissionOrganizationalUnit)
		                    {
			                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovR_R);
		                    }
		                    else
		                    {
			                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovResponsables);
		                    }
                            MailSend.SendMailProjectBackToPendentToAprob(mails, project, " ",nameUser );
		                }
		                else
		                {
		                    if (mailComissionOrganizationalUnit)
		                    {
			                    // Director on with office off: the RU recipient type with the
			                    // center type.
			                    mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprovRU);
                                MailSend.SendMailProjectBackToPendentToAprob(mails, project, " ",nameUser );
		                    }
		                }
                        break;
                    case 'A':
                        MailSend.SendMailProjectBackToEditAproving(MailSend.GetEmployeeMail(project.Responsible.ID), project, " ",nameUser );
                        break;
                    case 'N':
                        // Back to 'N' uses the plain pending-approval recipients with no option
                        // checks.
                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToApprov);
                        MailSend.SendMailProjectBackToPendentToAprob(mails, project, " ",nameUser );
                        break;
                    case 'G':
                        MailSend.SendMailProjectBackToDetailChanges(MailSend.GetEmployeeMail(project.Responsible.ID), project, " ",nameUser );
                        break;
                    case 'E':
		                // Back to execution always mails the responsables for the center type;
		                // unlike the forward 'E' case, no option is consulted.
		                mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectInExecutionResponsables);
                        MailSend.SendMailProjectBackToExecution(mails, project, " ",nameUser );
                        break;
                    case 'V':
                        // Back to closing revision uses the ProjectPendentToClose recipients.
                        mails = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(project.CenterType.ID, project.ID,(int)Orh_Emp_Employee.UserTypeToMailSend.ProjectPendentToClose);
                        MailSend.SendMailProjectBackToClosingRevision(mails, project, " ",nameUser );
                        break;
                }
            }
            catch (Exception ex)
            {
                // Same swallow-and-report handling as the forward method: mail the message, log
                // the exception with the state.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Prj_ActionPlanItem.SendMailChangeNextState: state=" + state + ";" + ex.ToString(), Log.ERROR);
            }
        }


        /// <summary>
        /// duplicates an action plan item
        /// </summary>
        /// <param name="item">the original action plan item object</param>
		/// <param name="codePrefix">prefix of the copied code. If null then el copy code equals the original</param>
        public Prj_ActionPlanItem DuplicateProject(Prj_ActionPlanItem item, string codePrefix)
        {
			// Create the copy object with a copy of items we want to copy
            Prj_ActionPlanItem copyItem = new Prj_ActionPlanItem();
			// Copies fields one by one; references such as CenterType, Responsible and Parent are
			// assigned, so the copy points at the same related objects. ID and Children are not
			// copied, and the copy is passed to Save right after these assignments and returned.
			copyItem.ActualDuration = item.ActualDuration;
			copyItem.ActualEnd = item.ActualEnd;
			copyItem.ActualStart = item.ActualStart;
			copyItem.Area = item.Area;
			copyItem.BudgetEntry = item.BudgetEntry;
			copyItem.CenterType = item.CenterType;
			// A null prefix concatenates as an empty string in C#, so the code stays the original;
			// a prefix "PV_" with code "1.2" gives "PV_1.2".
			copyItem.Code = codePrefix + item.Code;
			// CreationDate and State are copied verbatim here; the private MakeBackup overwrites
			// both on backup copies.
			copyItem.CreationDate = item.CreationDate;
			copyItem.DeadLine = item.DeadLine;
			copyItem.EvaluationState = item.EvaluationState;
			copyItem.ExecutionMeasureUnit = item.ExecutionMeasureUnit;
			copyItem.ExecutionTime = item.ExecutionTime;
			copyItem.FinancialType = item.FinancialType;
			copyItem.FirstPlannedEnd = item.FirstPlannedEnd;
			copyItem.FirstPlannedStart = item.FirstPlannedStart;
			copyItem.History = item.History;
			copyItem.IniciativeType = item.IniciativeType;
			copyItem.LastUpdate = item.LastUpdate;
			copyItem.LongTitle = item.LongTitle;
			copyItem.Metodology = item.Metodology;
			copyItem.Name = item.Name;
			copyItem.Notes = item.Notes;
			copyItem.NotificationType = item.NotificationType;
			copyItem.Objectives = item.Objectives;
			copyItem.Outputs = item.Outputs;
			// Parent is copied as is, so without a later change the copy becomes a sibling of the
			// original.
			copyItem.Parent = item.Parent;
			copyItem.ParticipationType = item.ParticipationType;
			copyItem.PlannedDuration = item.PlannedDuration;
			copyItem.PlannedEnd = item.PlannedEnd;
			copyItem.PlannedStart = item.PlannedStart;
			copyItem.PostMortemAnalysis = item.PostMortemAnalysis;
			copyItem.Private = item.Private;
			copyItem.Progress = item.Progress;
			copyItem.ProjectType = item.ProjectType;
			copyItem.Purpose = item.Purpose;
			copyItem.Resources = item.Resources;
			copyItem.Responsible = item.Responsible;
			copyItem.ScopeType = item.ScopeType;
			copyItem.State = item.State;
			copyItem.Supplier = item.Supplier;
			copyItem.Type = item.Type;

            // Insert the new item into db
            (new Prj_ActionPlanItemDao()).Save(copyItem);

			// Return the copied object (in case we want to change it before copying the rest of relationated objects)
			return copyItem;
        }

        /// <summary>
        /// Two-level copy: indicators of the original item, each repointed at copyItem and
        /// inserted, then each indicator's targets re-keyed to the new indicator. copyItem is
        /// expected to be saved already because it is stored as each copy's ActionPlanItem.
        /// </summary>
        public void DuplicateAndSaveIndicators(Prj_ActionPlanItem originalItem, Prj_ActionPlanItem copyItem)
        {
            try
            {
                Prj_ActionPlanIndicator copyIndicator;
                // Get the object to copy list
                Dictionary<String, Object> properties = new Dictionary<String, Object>();
                // The filter property is "ActionPlanItem"; the other copy methods use their own
                // property names.
                properties.Add("ActionPlanItem", originalItem);
                IList<Prj_ActionPlanIndicator> originalIndicatorsList = (new Prj_ActionPlanIndicatorDao()).ListByProperties(properties);
                // Insert each indicator relationated with original ActionPlanItem and assign its inserted ID and indicator and Targets
                foreach (Prj_ActionPlanIndicator originalIndicator in originalIndicatorsList)
                {
                    copyIndicator = new Prj_ActionPlanIndicator();
                    // The parent indicator reference is copied unchanged, so it still names the
                    // original's parent indicator rather than a copy.
                    copyIndicator.ActionPlanIndicatorParent = originalIndicator.ActionPlanIndicatorParent;
                    // Each copy is attached to copyItem instead of the original item.
                    copyIndicator.ActionPlanItem = copyItem;
                    copyIndicator.DateReference = originalIndicator.DateReference;
                    copyIndicator.IsFixed = originalIndicator.IsFixed;
                    copyIndicator.Name = originalIndicator.Name;
                    copyIndicator.ReferenceIndicator = originalIndicator.ReferenceIndicator;
                    copyIndicator.Remarks = originalIndicator.Remarks;
                    copyIndicator.RevisionSchedule = originalIndicator.RevisionSchedule;
                    copyIndicator.Target = originalIndicator.Target;
                    copyIndicator.Trend = originalIndicator.Trend;
                    copyIndicator.Type = originalIndicator.Type;
                    (new Prj_ActionPlanIndicatorDao()).Insert(copyIndicator);

                    // Targets are listed from the original indicator, not from the copy just
                    // inserted.
                    IList<Prj_ActionPlanIndicatorsTarget> originalTargetsList = (new Prj_ActionPlanIndicatorsTargetDao()).ListByIndicator(originalIndicator);
                    // Insert each target relationated with original indicator and assign its inserted indicator ID 
                    foreach (Prj_ActionPlanIndicatorsTarget originalTarget in originalTargetsList)
                    {
                        // Target keys are composite (indicator ID, date); the Insert above runs
                        // first so copyIndicator.ID is read after it, and the original date is
                        // kept.
                        Prj_ActionPlanIndicatorsTarget.DomainObjectID copyTargetID = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(copyIndicator.ID, originalTarget.Date);
                        Prj_ActionPlanIndicatorsTarget copyTarget = new Prj_ActionPlanIndicatorsTarget(copyTargetID);
                        copyTarget.CreationDate = originalTarget.CreationDate;
                        copyTarget.Employee = originalTarget.Employee;
                        copyTarget.Remarks = originalTarget.Remarks;
                        copyTarget.Value = originalTarget.Value;
                        (new Prj_ActionPlanIndicatorsTargetDao()).Insert(copyTarget);
                    }
                }
            }
            catch (Exception ex)
            {
				// Rows inserted before a failure stay in place; this catch only reports and logs
				// with the original item's ID.
				MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				Log.Write("ERROR: Prj_ActionPlanItem.DuplicateAndSaveIndicators: originalItem id=" + originalItem.ID + ";" + ex.ToString(), Log.ERROR);
            } 
        }

        /// <summary>
        /// Copies every employee link of the original item to copyItem, keeping each employee's
        /// planning and role values.
        /// </summary>
        public void DuplicateAndSaveCollaborators(Prj_ActionPlanItem originalItem, Prj_ActionPlanItem copyItem)
        {
			try
			{
                // Get the object to copy list
                Dictionary<String, Object> properties = new Dictionary<String, Object>();
                // Collaborator links are filtered by their "PlanItem" property.
                properties.Add("PlanItem", originalItem);
                IList<R_ActionPlanItem_Employee> originalCollaboratorsList = (new R_ActionPlanItem_EmployeeDao()).ListByProperties(properties);
				R_ActionPlanItem_Employee copyCollaborator;

				// For each one... set the new ID and insert the copy!
                foreach (R_ActionPlanItem_Employee originalCollaborator in originalCollaboratorsList)
                {
					// The new composite key pairs copyItem.ID with the original link's EmployeeID,
					// so the same employees are linked to the copy.
					copyCollaborator = new R_ActionPlanItem_Employee(new R_ActionPlanItem_Employee.DomainObjectID(copyItem.ID,originalCollaborator.ID.EmployeeID));
					copyCollaborator.CostPerHour = originalCollaborator.CostPerHour;
					copyCollaborator.DedicationPercent = originalCollaborator.DedicationPercent;
					copyCollaborator.HoursPlanned = originalCollaborator.HoursPlanned;
					copyCollaborator.IsFav = originalCollaborator.IsFav;
					// Flags such as IsFav and IsRead are copied too, so each employee sees the
					// copy in the same state as the original.
					copyCollaborator.IsRead = originalCollaborator.IsRead;
					copyCollaborator.Notes = originalCollaborator.Notes;
					copyCollaborator.Privilege = originalCollaborator.Privilege;
					copyCollaborator.Role = originalCollaborator.Role;
					(new R_ActionPlanItem_EmployeeDao()).Insert(copyCollaborator);
                }
			}
			catch (Exception ex)
			{
				// Errors are mailed and logged, and the copy continues with whatever links were
				// inserted.
				MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				Log.Write("ERROR: Prj_ActionPlanItem.DuplicateAndSaveCollaborators: originalItem id=" + originalItem.ID + ";" + ex.ToString(), Log.ERROR);
			}
        }

   		/// <summary>
		/// Duplicates the original documents relationated with a Prj_ActionPlanItem and saves them while relationating them with copyItem.
		/// </summary>
		/// <param name="originalItem">the original action plan item object</param>
		/// <param name="copyItem">the copy action plan item object, (normally parent subproject of the original item's parent, relationated with the current)</param>
        public void DuplicateAndSaveDocuments(Prj_ActionPlanItem originalItem, Prj_ActionPlanItem copyItem)
        {
			// Copies document records of the original onto copyItem; the document list is not
			// filtered, so every listed record is copied.
			try
			{
                // Get the object to copy list
                Dictionary<String, Object> properties = new Dictionary<String, Object>();
                // Documents are found through their "ActionPlanItems" property, which holds a
                // single item.
                properties.Add("ActionPlanItems", originalItem);
				IList<Prj_ActionPlanDocument> originalDocumentsList = (new Prj_ActionPlanDocumentDao()).ListByProperties(properties);
				Prj_ActionPlanDocument copyDocument;

				// For each one... set the new ID and insert the copy!
                foreach (Prj_ActionPlanDocument originalDocument in originalDocumentsList)
                {
					copyDocument = new Prj_ActionPlanDocument();
					copyDocument.ActionPlanItems = copyItem;
					copyDocument.Description = originalDocument.Description;
					copyDocument.EmployeeLastUpdate = originalDocument.EmployeeLastUpdate;
					// The File value is assigned, not duplicated, so the copy carries the same
					// file content or reference.
					copyDocument.File = originalDocument.File;
					copyDocument.IsCompressed = originalDocument.IsCompressed;
					// IsDeleted is copied, so documents marked deleted stay marked deleted on the
					// copy.
					copyDocument.IsDeleted = originalDocument.IsDeleted;
					copyDocument.LastUpdate = originalDocument.LastUpdate;
					copyDocument.Name = originalDocument.Name;
					copyDocument.Size = originalDocument.Size;
					copyDocument.Type = originalDocument.Type;
					copyDocument.Visibility = originalDocument.Visibility;
					(new Prj_ActionPlanDocumentDao()).Insert(copyDocument);
                }
			}
			catch (Exception ex)
			{
				MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				Log.Write("ERROR: Prj_ActionPlanItem.DuplicateAndSaveCollaborators: originalItem id=" + originalItem.ID + ";" + ex.ToString(), Log.ERROR);
			}
        }


		/// <summary>
		/// Makes a planning backup of the action plan item through the database procedure.
		/// </summary>
		/// <param name="actionplanitemid">the action plan item id</param>
		/// <param name="planningbackupType">the backup type letter</param>
		/// <param name="date">the backup date</param>
        public bool MakePlanningBackup(int actionplanitemid, Char planningbackupType, DateTime date)
        {
            try
            {
                // Runs the stored procedure with positional values in the order id, backup type,
                // date, on the connection string from the "conn" app setting.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], 
                                          "I_Prj_ActionPlanItem_MakePlanningBackup", 
                                          new object[] {actionplanitemid,planningbackupType,date});
    			// Reached only when the procedure did not throw; logs at debug level and reports
    			// success.
    			Log.Write("DEBUG: Prj_ActionPlanItem.MakePlanningBackup: id=" + actionplanitemid, Log.DEBUG);
				return true;
            }
            catch (SqlException sqlex)
            {
				// Only SqlException is caught; other exception types propagate to the caller.
				MailSend.SendMailErrorOnCatchOnDataAccess(sqlex.Message);
				Log.Write("ERROR: Prj_ActionPlanItem.MakePlanningBackup: id=" + actionplanitemid + " " + sqlex.ToString(), Log.ERROR);
				return false;
            }
        }
		
		/// <summary>
		/// Makes a planning backup : remove any older and copies the actual data to one or more 
		/// </summary>
		/// <param name="item"></param>
		/// <param name="planningbackupType"></param>
		/// <param name="date"></param>
        public bool MakeBackup(Prj_ActionPlanItem item, Char planningbackupType, DateTime date) 
        {  
			
			// Removes the previous backup of this type before creating a new one, then flushes the
			// session and starts the recursive copy with the item itself as parent.
			try
			{
				// Delete the item, it's children and relationated items
				foreach (Prj_ActionPlanItem child in item.Children) {
					// A child counts as the old backup only when both State equals the type and
					// Code equals "P" + type + "_" + item code; for code "3" and type 'V' that is
					// "PV_3".
					if (child.State.Value == planningbackupType && child.Code == "P" + planningbackupType.ToString() + "_" + item.Code) {
						// Deletes the matched backup with its whole subtree; the session flush
						// follows the loop, before any new copy is created.
						DeleteProjectAndDescendants(child);
					}
				}
				
				// Flush before adding new ones
				IntegraDBAccess.Core.NHSessionWeb.FlushSession();
			
				// Operations
				return MakeBackup(item, planningbackupType, date, item); 
			} 
			catch (SqlException ex) 
			{	
				// Only SqlException is caught here; errors from the copy methods that they do not
				// catch themselves propagate.
				MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
				Log.Write("ERROR: Prj_ActionPlanItem.MakeBackup: id=" + item.ID + " " + ex.ToString(), Log.ERROR);
				return false;
			}
        }

        /// <summary>
        /// Recursive worker: copies one item under parent, copies its related records, then
        /// descends into its children with the new copy as their parent.
        /// </summary>
        private bool MakeBackup(Prj_ActionPlanItem item, Char planningbackupType, DateTime date, Prj_ActionPlanItem parent) 
        {  
			// success starts true; because && short-circuits, once any child returns false the
			// remaining siblings are not backed up.
			bool success = true;

			// Copy and save item
			Prj_ActionPlanItem backupItem = DuplicateProject(item, "P" + planningbackupType.ToString() + "_");
			backupItem.Parent = parent; // Parent is the original item in the first iteration and the parent backup afterwards
			// Marking the copy with the backup type lets the public MakeBackup recognise it next
			// time by State and Code.
			backupItem.State = planningbackupType;
			backupItem.CreationDate = date;
			(new Prj_ActionPlanItemDao()).Save(backupItem);
			
			// Copy and Save relationated items
			DuplicateAndSaveIndicators(item, backupItem);
			// These calls are made after the Save above, so backupItem is already stored when
			// related rows point at it.
			DuplicateAndSaveCollaborators(item, backupItem);
			DuplicateAndSaveDocuments(item, backupItem);
			
			// Process Subprojects
			foreach(Prj_ActionPlanItem child in item.Children) {
				// Children for which IsCopyVersion is true are skipped along with their subtrees,
				// so existing copies under the item are not backed up again.
				if (!IsCopyVersion(child)) {
					// backupItem becomes the parent of the child's copy, so the backup tree
					// mirrors the original tree.
					success = success && MakeBackup(child, planningbackupType, date, backupItem);
				}
			}
			// The result only reflects recursion results; failures inside the DuplicateAndSave
			// methods are caught there and do not change it.
			return success;
        }
		
		/// <summary>
		/// gets the last planning backup of an action plan item
		/// </summary>
		/// <param name="item"></param>
        public Prj_ActionPlanItem GetLastBackup(Prj_ActionPlanItem item)
        {
			// Returns the first backup found, trying types '2', '1', 'Z' and 'V' in that order;
			// null if none of the four codes exists.
			Prj_ActionPlanItem lastBackup = GetBackup(item, '2');
			if (lastBackup == null) {
				lastBackup = GetBackup(item, '1');
				if (lastBackup == null) {
					lastBackup = GetBackup(item, 'Z');
					if (lastBackup == null) {
						lastBackup = GetBackup(item, 'V');
					}
				}
			}
			return lastBackup;
        }

		/// <summary>
		/// gets the planning backup of an action plan item of the given type or null if it doesn't exists
		/// </summary>
		/// <param name="item"></param>
		/// <param name="planningbackupType"></param>
        public Prj_ActionPlanItem GetBackup(Prj_ActionPlanItem item, Char planningbackupType)
        {
			// Looks up a single item by its exact backup code; item "3" with type 'Z' is searched
			// as "PZ_3".
			Dictionary<String, Object> properties = new Dictionary<String, Object>();
			properties.Add("Code", "P" + planningbackupType.ToString() + "_" + item.Code);
            return (new Prj_ActionPlanItemDao()).Load(properties);
        }
        

        #region Code Comparer for Code compare

        /// <summary>
        /// Sorts a datatable comparing a column as project code
        /// </summary>
        /// <param name="source">(DataTable) the table to sort</param>
        /// <param name="column">(int) index column of the comparison column</param>
        /// <returns>the sorted datatable</returns>
        private DataTable CodeTableComparerByColumn(DataTable source, int column)
        {
            // Builds a sorted copy by insertion sort; only column names and types are recreated,
            // and each row costs a scan of the rows already inserted.
            DataTable result = new DataTable();
            foreach (DataColumn column1 in source.Columns)
            {
                result.Columns.Add(column1.ColumnName, column1.DataType);
            }

            foreach (DataRow row1 in source.Rows)
            {
                DataRow add = result.NewRow();
                // ItemArray copies the field values into the new row without attaching the source
                // row.
                add.ItemArray = row1.ItemArray;
                int i = 0;
                // Scans for the first existing row whose code the new one does not exceed and
                // inserts before it; an equal code goes before the earlier equal row, so equal
                // codes end up in reverse input order.
                foreach (DataRow row in result.Rows)
                {
                    int compared = CompareCodeByLevel(add[column].ToString(), row[column].ToString());
                    if (compared <= 0)
                    {
                        break;
                    }
                    i++;
                }
                // When no row compared lower or equal, i equals the row count and the row is
                // appended.
                result.Rows.InsertAt(add, i);
            }
            return result;
        }

        /// <summary>
        /// Comparison by code
        /// </summary>
        /// <param name="code1">(string) code1 to compare</param>
        /// <param name="code2">(string) code2 to compare</param>
        /// <returns>(int ) -1 means code1 is lower than code2, 1 that code1 is upper than code2, If both are equal returns 0.</returns>
        private int CompareCodeByLevel(string code1, string code2)
        {
            // Compares dotted codes level by level as integers; "2.10" against "2.9" gives 2
            // equal, then 10 against 9, so 1. A segment that fails int.TryParse counts as 0.
            int comparison = 0;
            if (code1.Contains(".") && code2.Contains("."))
            {
                int firstLevel1 = 0;
                int firstLevel2 = 0;
                int.TryParse(code1.Substring(0, code1.IndexOf(".")), out firstLevel1);
                int.TryParse(code2.Substring(0, code2.IndexOf(".")), out firstLevel2);
                comparison = firstLevel1.CompareTo(firstLevel2);
                if (comparison == 0)
                {
                    // Equal first levels recurse on the rest after the first dot, so deeper levels
                    // decide only on a tie.
                    comparison = CompareCodeByLevel(code1.Substring(code1.IndexOf(".") + 1), code2.Substring(code2.IndexOf(".") + 1));
                }
            }
            else
            {
                int levelInt1 = 0;
                int levelInt2 = 0;
                if (code1.Contains(".") && !code2.Contains("."))
                {
                    int index1 = code1.IndexOf(".");
                    int.TryParse(code1.Substring(0, index1), out levelInt1);
                    int.TryParse(code2, out levelInt2);
                    comparison = levelInt1.CompareTo(levelInt2);
                    // Example: "3.1" against "3" gives 3 equal, then 1, so a parent code sorts
                    // before its children.
                    if (comparison == 0)  // That means problem1 is x.y and problem2 is x -> problem2 is upper
                    {
                        comparison = 1;
                    }
                }
                else if (!code1.Contains(".") && code2.Contains(".")) // Opposite case than the immediate before
                {
                    int.TryParse(code1, out levelInt1);
                    int index2 = code2.IndexOf(".");
                    int.TryParse(code2.Substring(0, index2), out levelInt2);
                    comparison = levelInt1.CompareTo(levelInt2);
                    if (comparison == 0)  // That means problem1 is x and problem2 is x.y -> problem1 is upper
                    {
                        // Example: "3" against "3.1" gives -1, the reverse of the case above.
                        comparison = -1;
                    }
                }
                else
                {
                    int.TryParse(code1, out levelInt1);
                    int.TryParse(code2, out levelInt2);
                    comparison = (levelInt1).CompareTo(levelInt2);
                    if (comparison == 0)  // That means problem1 is x and problem2 is x -> problem2 is upper by code compairson
                    {
                        // Equal numeric values fall back to string comparison, so "03" and "3", or
                        // two non-numeric codes both parsed as 0, still get an order.
                        comparison = code1.CompareTo(code2);
                    }
                }
            }
            return comparison;
        }
        #endregion
    }
}
