/*
 * Runs the state workflow for project and task items: it sorts state codes into groups, works out
 * a numeric operation id for a user on an item, and moves items forward, backward or to 'X'.
 * GetProjectOperationsByProjectByUser builds its result from three sources: the user's named
 * privileges, whether the user is responsible for the item or its project, and a per-item employee
 * assignment with a privilege level. System options are read fresh on every call and enable an
 * option when set to "Y". Each transition follows the same order. It works out the target state
 * while the old state is still on the item, then saves the item, pushes the state to its tasks,
 * inserts an approval-history row holding the old and new state, and finally flushes the web
 * session.
 */
using System;
using System.Data;
using System.Collections.Generic;
using NHibernate;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;




namespace integradbaccess.DataAccess
{
    public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
    {
        private DataTable _datatablePlanification;

        #region Estados




        /// <summary>
        /// Returns false for an item with no state. Otherwise it turns the state char into a
        /// one-character string and passes it to the string overload.
        /// </summary>
        public bool IsCopyVersion( Prj_ActionPlanItem item )
        {
            if ( item.State != null )
            {
                // For example, a State of 'Z' becomes the string "Z".
                return this.IsCopyVersion( item.State.Value.ToString() );
            }
            else
            {
                return false;
            }
        }

        public bool IsCopyVersion(String state)
        {
            // Contains uses ordinary exact string equality, so "z" or "Z " do not match. These
            // three codes are the ones SetNextProjectState passes to MakeBackup: '1' after leaving
            // 'N', '2' after leaving 'G', and 'Z' after leaving 'R', 'I' or 'O'.
            return (new List<String> { ('1').ToString(), ('2').ToString(), ('Z').ToString() }).Contains(state);
        }





        /// <summary>
        /// Follows the same pattern as IsCopyVersion: a null state gives false, and a set state is
        /// checked as a one-character string.
        /// </summary>
        public bool IsInPlanification(Prj_ActionPlanItem item)
        {
            if (item.State != null)
            {
                return this.IsInPlanification( item.State.Value.ToString() );
            }
            else
            {
                return false;
            }
        }

        public bool IsInPlanification( String state )
        {
            // The nine codes include all four of IsInRevision's codes, so every revision state
            // also counts as planification. 'E', 'V', 'C', 'H' and 'X' are not in the set, and 'D'
            // and 'M' are handled by no switch in this class.
            return (new List<String> { ('A').ToString(), ('N').ToString(), ('G').ToString(), ('D').ToString(), ('M').ToString(), ('P').ToString(), ('R').ToString(), ('I').ToString(), ('O').ToString() }).Contains( state );
        }






        public bool IsInRevision(Prj_ActionPlanItem item)
        {
            if (item.State != null)
            {
                return this.IsInRevision( item.State.Value.ToString() );
            }
            else
            {
                return false;
            }
        }

        public bool IsInRevision(String state)
        {
            // These are the revision group codes: 'R', plus 'I' and 'O' (the single-approver
            // states GetNextProjectState can produce from 'R') and 'N'.
            return (new List<String> { ('N').ToString(), ('R').ToString(), ('I').ToString(), ('O').ToString() }).Contains(state);
        }






        public bool IsInClosing(Prj_ActionPlanItem item)
        {
            if (item.State != null)
            {
                return this.IsInClosing( item.State.Value.ToString() );
            }
            else
            {
                return false;
            }
        }

        public bool IsInClosing(String state)
        {
            // Only 'C' and 'H' count as closing. 'V', which GetNextProjectState can place between
            // 'E' and 'C', is not included.
            return (new List<String> { ('C').ToString(), ('H').ToString() }).Contains(state);
        }



        #endregion





        #region Permisos








        /// <summary>
        /// Returns an operation id from 0 to 6 for this user on this item. It first collects
        /// permission flags from privileges, from responsibility and from the per-item assignment.
        /// It returns 0 early for a third-level assignment, or when the item is private and no flag
        /// is set. Otherwise a ladder chosen by the item's state picks the id, and items of type
        /// 'T' are downgraded at the end. States with no case (null, 'D', 'M') keep 0.
        /// </summary>
        public int GetProjectOperationsByProjectByUser( Prj_ActionPlanItem item, Gen_User user, bool IsFromDesk )
        {
            int operationId = 0;


            // A desk caller starts with all seven flags set to true. The privilege loop below only
            // ever sets flags to true, so for desk callers every flag test succeeds.
            bool hasPermissionSeeTheProject = IsFromDesk;
            bool hasPermissionApprovalOfficeCDT = IsFromDesk;
            bool hasPermissionApprovalFromCenter = IsFromDesk;
            bool hasPermissionApprovalFromRR = IsFromDesk;
            bool hasPermissonSeeMyProjects = IsFromDesk;
            bool hasPermissonSeeProjectsAdvanced = IsFromDesk;
            bool hasPermissionByEmployee = IsFromDesk;


            // No es confidencial
            bool noPrivated = ( (item.Private == null || ( item.Private.HasValue && item.Private.Value == false )) ? true : false );


            // The task and project levels hold the Privilege value from an assignment. Only the
            // values 1, 2 and 3 map to a level flag; null or any other value leaves all three
            // flags false.
            int? IntelligencyLevelInProject = null;
            int? IntelligencyLevelInTask = null;
            bool privilegeIsFirstLevel = false;
            bool privilegeIsSecondLevel = false;
            bool privilegeIsThirdLevel = false;


            // Privileges are loaded from the database on each call and matched by exact name.
            // Duplicate rows only set the same flag again.
            List<R_Gen_User_Privilege> lstUserPrivileges = ( new R_Gen_User_PrivilegeDao() ).GetPrivilegesByUser( user.ID );
            foreach ( R_Gen_User_Privilege exchange in lstUserPrivileges )
            {
                if ( exchange.PrivilegeName == "WEB_PRJMYPROJECTS" )
                {
                    hasPermissonSeeMyProjects = true;
                }

                if ( exchange.PrivilegeName == "WEB_PRJCOMPANYPROJECTSADV" )
                {
                    hasPermissonSeeProjectsAdvanced = true;
                }

                if ( exchange.PrivilegeName == "WEB_PRJRESEARCHOFFICEAPPROVAL" )
                {
                    hasPermissionApprovalOfficeCDT = true;
                }

                if ( exchange.PrivilegeName == "WEB_PRJPROJECTAPPROVAL" )
                {
                    hasPermissionSeeTheProject = true;
                }

                // The center-director privilege counts only when the item has a CenterType and the
                // user is linked to that center. Short-circuit evaluation runs the Exist query
                // only after the name and CenterType checks pass.
                if ( exchange.PrivilegeName == "WEB_PRJCENTERDIRECTORAPPROVAL" && item.CenterType != null && ( new R_Gen_User_CenterDao() ).Exist( new R_Gen_User_Center.DomainObjectID( user.ID, item.CenterType.ID ) ) )
                {
                    hasPermissionApprovalFromCenter = true;
                }

            }


            // The desk path treats the user as second level and skips every employee lookup. The
            // first and third level flags stay false.
            if ( IsFromDesk )
            {
                privilegeIsSecondLevel = true;
            }
            else
            {
                // Es el responsable en el proyecto o la tarea 
                if ( ( user.Employee == item.Responsible ) || ( user.Employee != null && IsProjectResponsible( item, user.Employee ) ) )
                {
                    // The flag is set when the user's employee is the item's Responsible, or when
                    // IsProjectResponsible confirms the employee for the item's project.
                    hasPermissionByEmployee = true;
                }

                // Tiene permisos sobre la tarea
                R_ActionPlanItem_Employee pfh = ( user.Employee == null ? null : ( new R_ActionPlanItem_EmployeeDao() ).Load( new R_ActionPlanItem_Employee.DomainObjectID( item.ID, user.Employee.ID ) ) );
                // A task-level assignment takes priority: when one exists, the project-level
                // lookup in the else branch is never run.
                if ( pfh != null )
                {
                    hasPermissionApprovalFromRR = true;

                    IntelligencyLevelInTask = pfh.Privilege;

                    // For example, a Privilege of 2 sets only privilegeIsSecondLevel. A null
                    // Privilege compares unequal to 1, 2 and 3, so all three flags stay false.
                    privilegeIsFirstLevel = ( IntelligencyLevelInTask == 1 ? true : false );
                    privilegeIsSecondLevel = ( IntelligencyLevelInTask == 2 ? true : false );
                    privilegeIsThirdLevel = ( IntelligencyLevelInTask == 3 ? true : false );
                }
                else if ( user.Employee != null )
                {
                    // Tiene permisos sobre el proyecto
                    Prj_ActionPlanItem project = ( new Prj_ActionPlanItemDao() ).DependingProject( item );
                    // This fallback runs only when there is no assignment on the item itself. It
                    // looks up the same employee on the project returned by DependingProject. When
                    // the user has no employee, both lookups are skipped and
                    // hasPermissionApprovalFromRR stays false.
                    R_ActionPlanItem_Employee helperParent = ( new R_ActionPlanItem_EmployeeDao() ).Load( new R_ActionPlanItem_Employee.DomainObjectID( project.ID, user.Employee.ID ) );
                    if ( helperParent != null )
                    {
                        hasPermissionApprovalFromRR = true;

                        IntelligencyLevelInProject = helperParent.Privilege;

                        privilegeIsFirstLevel = ( IntelligencyLevelInProject == 1 ? true : false );
                        privilegeIsSecondLevel = ( IntelligencyLevelInProject == 2 ? true : false );
                        privilegeIsThirdLevel = ( IntelligencyLevelInProject == 3 ? true : false );
                    }
                }
            }





            // A third-level assignment returns 0 before any privilege is considered, even broad
            // ones. On the desk path the third level is never set, so this cannot happen there.
            if ( privilegeIsThirdLevel == true )
            {
                return ( 0 );
            }





            // Only private items with no flag at all are stopped here. A non-private item always
            // reaches the switch, where it still ends with 0 unless some ladder branch matches.
            if ( noPrivated == false && hasPermissonSeeProjectsAdvanced == false && hasPermissionApprovalFromCenter == false && hasPermissionApprovalFromRR == false && hasPermissionSeeTheProject == false && hasPermissionByEmployee == false && hasPermissonSeeMyProjects == false )
            {
                return ( 0 );
            }





            // Switching on a char? matches case labels by value. A null State matches no case, so
            // operationId stays 0, and the type 'T' downgrade leaves 0 unchanged.
            switch( item.State )
            {
                // The ladder is checked in order: responsible gives 5, second level gives 3, first
                // level or any broad privilege gives 2, and a non-private item with the
                // my-projects privilege gives 1. 'A', 'G' and 'E' use the same ladder.
                case 'P':
                {
                    if ( hasPermissionByEmployee )
                    {
                        operationId = 5;
                    }
                    else if ( privilegeIsSecondLevel )
                    {
                        operationId = 3;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;

                case 'R':
                {
                    // All four options are read again in each revision case, which means four
                    // option lookups per call that reaches it.
                    bool useOfficeCDTRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y" );
                    bool useRRRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y" );
                    bool projectEditOfficeEdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONOFFICEEDIT", "Y" );
                    bool projectRREdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONDIRECTOREDIT", "Y" );


                    // When both approver kinds apply and both revision options are on, the center
                    // block runs second and its value wins. For example, office edit allowed gives
                    // 5, then director edit not allowed overwrites it with 4. If neither revision
                    // option is on, approvers keep 0, because the lower else-if branches are
                    // skipped.
                    if ( hasPermissionApprovalOfficeCDT || hasPermissionApprovalFromCenter )
                    {
                        if ( hasPermissionApprovalOfficeCDT )
                        {
                            if ( useOfficeCDTRevision )
                            {
                                if ( projectEditOfficeEdit == true )
                                {
                                    operationId = 5; // Puede tocarlo
                                }
                                else
                                {
                                    operationId = 4; // No puede tocarlo
                                }
                            }
                        }
                        if ( hasPermissionApprovalFromCenter && useRRRevision )
                        {
                            if ( projectRREdit == true )
                            {
                                operationId = 5; // Puede tocarlo
                            }
                            else
                            {
                                operationId = 4; // No puede tocarlo
                            }
                        }
                    }
                    else if ( hasPermissionByEmployee || privilegeIsFirstLevel || privilegeIsSecondLevel || hasPermissionSeeTheProject )
                    {
                        // Users who are not approvers but are responsible, hold a level-1 or
                        // level-2 assignment, or have the project-approval privilege can only
                        // reach 2 in this state.
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // In this state only office approvers with office revision enabled get 4 or 5.
                // Center approvers fall through to the 2 branch.
                case 'I':
                {
                    bool useOfficeCDTRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y" );
                    bool useRRRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y" );
                    bool projectEditOfficeEdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONOFFICEEDIT", "Y" );
                    bool projectRREdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONDIRECTOREDIT", "Y" );


                    // The office edit option alone decides between 5 and 4 here. The director
                    // options have no effect in this state.
                    if ( hasPermissionApprovalOfficeCDT && useOfficeCDTRevision )
                    {
                        if ( projectEditOfficeEdit )
                        {
                            operationId = 5; // Puede tocarlo
                        }
                        else
                        {
                            operationId = 4; // No puede tocarlo
                        }
                    }
                    else if ( hasPermissionByEmployee || privilegeIsFirstLevel || privilegeIsSecondLevel || hasPermissionApprovalFromCenter || hasPermissionSeeTheProject )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // This case mirrors 'I': only center approvers with director revision enabled get
                // 4 or 5, and office approvers drop to 2.
                case 'O':
                {
                    bool useOfficeCDTRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y" );
                    bool useRRRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y" );
                    bool projectEditOfficeEdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONOFFICEEDIT", "Y" );
                    bool projectRREdit = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTALLOWREVISIONDIRECTOREDIT", "Y" );


                    // The director edit option alone decides between 5 and 4 here.
                    if ( hasPermissionApprovalFromCenter && useRRRevision )
                    {
                        if ( projectRREdit )
                        {
                            operationId = 5; // Puede tocarlo
                        }
                        else
                        {
                            operationId = 4; // No puede tocarlo
                        }
                    }
                    else if ( hasPermissionByEmployee || privilegeIsFirstLevel || privilegeIsSecondLevel || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // Uses the same four-step ladder as 'P', giving 5, 3, 2 or 1.
                case 'A':
                {
                    if ( hasPermissionByEmployee == true )
                    {
                        operationId = 5;
                    }
                    else if ( privilegeIsSecondLevel == true )
                    {
                        operationId = 3;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // The project-approval privilege gives 4 and is checked first. In this state the
                // responsible employee and second-level users get only 2.
                case 'N':
                {
                    if ( hasPermissionSeeTheProject == true )
                    {
                        operationId = 4;
                    }
                    else if ( hasPermissionByEmployee || privilegeIsFirstLevel || privilegeIsSecondLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // Uses the same four-step ladder as 'P'.
                case 'G':
                {
                    if ( hasPermissionByEmployee == true )
                    {
                        operationId = 5;
                    }
                    else if ( privilegeIsSecondLevel == true )
                    {
                        operationId = 3;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // Uses the same four-step ladder as 'P'.
                case 'E':
                {
                    if ( hasPermissionByEmployee == true )
                    {
                        operationId = 5;
                    }
                    else if ( privilegeIsSecondLevel == true )
                    {
                        operationId = 3;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // 6 is produced only here, for the responsible employee or a second-level user.
                case 'V':
                {
                    if ( hasPermissionByEmployee == true || privilegeIsSecondLevel == true )
                    {
                        operationId = 6;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                // Both of the first two branches give 2, so in this state the result is 2, 1, or 0
                // when nothing matches. 'H' and 'X' behave the same way.
                case 'C':
                {
                    if ( hasPermissionByEmployee == true || privilegeIsSecondLevel == true )
                    {
                        operationId = 2;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                case 'H':
                {
                    if ( hasPermissionByEmployee == true || privilegeIsSecondLevel == true )
                    {
                        operationId = 2;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
                case 'X':
                {
                    if ( hasPermissionByEmployee == true || privilegeIsSecondLevel == true )
                    {
                        operationId = 2;
                    }
                    else if ( privilegeIsFirstLevel || hasPermissionApprovalFromCenter || hasPermissionApprovalOfficeCDT || hasPermissionSeeTheProject || hasPermissonSeeProjectsAdvanced )
                    {
                        operationId = 2;
                    }
                    else if ( noPrivated && hasPermissonSeeMyProjects == true )
                    {
                        operationId = 1;
                    }
                }
                break;
            }






            // Task items are capped: 4 becomes 2 and 5 becomes 3, and other values pass through
            // unchanged. For example, a task in 'R' whose office approver may edit would get 5,
            // which becomes 3.
            if ( item.Type == 'T' )
            {
                if ( operationId == 4 )
                {
                    operationId = 2;
                }
                else if ( operationId == 5 )
                {
                    operationId = 3;
                }
            }


            return ( operationId );
        }

        #endregion





        #region Transiciones


        /// <summary>
        /// Returns 1 only for items of type 'P' in one of six states where the user's operation id
        /// is 4 or 5; otherwise it returns 0. The type 'T' downgrade never applies to these items,
        /// so 4 and 5 come straight from the state ladders.
        /// </summary>
        public int HasPreviousStatePermissionByProjectByUser( Prj_ActionPlanItem item, Gen_User user, bool IsFromDesk )
        {
            int Result = 0;


            if ( item.Type == 'P' )
            {
                List<string> lstPreviousStatus = new List<string> { 'A'.ToString(), 'N'.ToString(), 'G'.ToString(), 'R'.ToString(), 'O'.ToString(), 'I'.ToString() };
                // Nullable ToString gives an empty string when State has no value. That is not in
                // the list, so a stateless item yields 0.
                if ( lstPreviousStatus.Contains( item.State.ToString() ) )
                {
                    int OperationsId = GetProjectOperationsByProjectByUser( item, user, IsFromDesk );
                    if ( OperationsId == 4 || OperationsId == 5 )
                        Result = 1;
                }
            }



            return Result;
        }




        /// <summary>
        /// Passes null remarks to the full overload.
        /// </summary>
        public bool SetNextProjectState( Prj_ActionPlanItem item, Gen_User user, bool IsFromDesk )
        {
            return ( SetNextProjectState( item, user, null, IsFromDesk ) );
        }

        /// <summary>
        /// Returns false only when an exception is caught. When no next state exists, nothing is
        /// changed and the method still returns true.
        /// </summary>
        public bool SetNextProjectState( Prj_ActionPlanItem item, Gen_User user, string remarks, bool IsFromDesk )
        {
            bool returnValue = true;


            try
            {
                // GetNextProjectState catches its own exceptions and returns null. An error there
                // therefore looks like "no transition" to this method, which then returns true.
                char? nextState = this.GetNextProjectState( item, user, IsFromDesk );
                if ( nextState != null )
                {
                    // The old state is captured before it is overwritten, so the history row and
                    // the backup switch can use it. An item with no state is recorded as a space.
                    char? prevState = ( item.State != null ? item.State.Value : ' ' );


                    item.State = nextState;

                    // When the item enters 'E', the variation is saved using the current time as
                    // the third date before ActualStart is changed. ActualStart is then set to
                    // today's date.
                    if ( nextState == 'E' ) {
                        // The name is written as Surname and Name joined by a comma with no space,
                        // or the login when the user has no employee. The same format is used for
                        // history.Employee below.
                        string fullName = ( user.Employee == null ? user.Login : ( user.Employee.Surname + "," + user.Employee.Name ) );
                        DateTime dateNow = DateTime.Now;

                        new Prj_ActionPlanItemInternalHistoryDao().SaveVariation(item, 
                                                                                item.PlannedStart, 
                                                                                item.PlannedEnd,
                                                                                dateNow,
                                                                                item.ActualEnd,
                                                                                item.Progress,
                                                                                fullName,
                                                                                true);
                     
                        // Drops the time of day. For example, a transition at 14:35 sets
                        // ActualStart to 00:00 on the same day.
                        item.ActualStart = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 0, 0, 0);
                    }


                    // The item is saved with its new state before UpdateTasksState pushes that
                    // same state down to the item's tasks.
                    new Prj_ActionPlanItemDao().Save( item );
                    new Prj_ActionPlanItemDao().UpdateTasksState( item, item.State );


                    // The history key is the item, the current time and the previous state, and
                    // Result holds the new state. DateTime.Now is read again here, so it can
                    // differ slightly from dateNow.
                    Prj_ActionPlanItemApprovalHistory history = new Prj_ActionPlanItemApprovalHistory( new Prj_ActionPlanItemApprovalHistory.DomainObjectID( item, DateTime.Now, (char) prevState ) );
                    history.Result = ( item.State != null ? item.State.Value : ' ' );
                    history.Employee = ( user.Employee == null ? user.Login : ( user.Employee.Surname + "," + user.Employee.Name ) );
                    history.Remarks = remarks;
                    new Prj_ActionPlanItemApprovalHistoryDao().Insert( history );
                    

                    // Which backup is taken depends on the state being left. Leaving 'R' for 'O'
                    // or 'I' takes none, because the second approver still has to act. The 'Z'
                    // backup is then taken when leaving 'I' or 'O'. For example, R→O→N gives one
                    // 'Z' backup, and R→A gives one directly.
                    switch ( prevState )
                    {
                        case 'R':
                        {
                            if ( nextState != 'O' && nextState != 'I' )
                            {
                                MakeBackup( item, 'Z', DateTime.Now );
                            }
                        }
                        break;
                        case 'I': {
                            MakeBackup( item, 'Z', DateTime.Now );
                        }
                        break;
                        case 'O': {
                            MakeBackup( item, 'Z', DateTime.Now );
                        }
                        break;
                        case 'N': {
                            MakeBackup( item, '1', DateTime.Now );
                        }
                        break;
                        case 'G': {
                            MakeBackup( item, '2', DateTime.Now );
                        }
                        break;
                    }

                    // The session is flushed only when a transition actually happened, and only
                    // after every save, history insert and backup call.
                    IntegraDBAccess.Core.NHSessionWeb.FlushSession();
                }


                returnValue = true;
            }
            catch ( Exception ex )
            {
                // After mailing and logging the message, the method returns false. By this point
                // item.State in memory may already hold the new value.
                MailSend.SendMailErrorOnCatchOnDataAccess( ex.Message );
                Log.Write( "ERROR: Prj_ActionPlanItem.SetNextProjectState: itemId=" + item.ID.ToString() + "; user: " + user.Login.ToString() + ". " + ex.ToString(), Log.ERROR );
                returnValue = false;
            }


            return ( returnValue );
        }

        /// <summary>
        /// Decides the next state without writing anything. It reads six options, and for 'R' only
        /// it decides which approver roles the user holds. It returns null for 'H', 'X', a null
        /// state and codes with no case.
        /// </summary>
        public char? GetNextProjectState( Prj_ActionPlanItem item, Gen_User user, bool IsFromDesk )
        {
            char? nextState = null;


            try
            {
                bool useOfficeCDTRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y" );
                bool useRRRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y" );
                bool useEditBeforeApproving = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y" );
                bool useApprovingState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEAPPROVING", "Y" );
                bool useDetailChangesState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y" );
                bool useClosingRevisionState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y" );
                bool canEmployee = false;
                bool canOfficeCDT = false;

                // Desk callers count as holding both approver roles, so from 'R' they skip the
                // single-approver states 'I' and 'O'.
                if ( IsFromDesk ) { // View from desk
                    canEmployee = true;
                    canOfficeCDT = true;
                }
                else {
                    // canOfficeCDT comes from the research-office privilege. canEmployee comes
                    // from the center-director privilege, and only when the user is linked to the
                    // item's center.
                    List<R_Gen_User_Privilege> lstUserPrivileges = ( new R_Gen_User_PrivilegeDao() ).GetPrivilegesByUser( user.ID );
                    foreach ( R_Gen_User_Privilege exchange in lstUserPrivileges ) {
                        if ( exchange.PrivilegeName == "WEB_PRJRESEARCHOFFICEAPPROVAL" ) {
                            canOfficeCDT = true;
                        }

                        if ( exchange.PrivilegeName == "WEB_PRJCENTERDIRECTORAPPROVAL" && item.CenterType != null && ( new R_Gen_User_CenterDao() ).Exist( new R_Gen_User_Center.DomainObjectID( user.ID, item.CenterType.ID ) ) ) {
                            canEmployee = true;
                        }
                    }
                }


                switch ( item.State ) {
                    case 'P': {
                        // The move from 'P' ignores the user: revision if either revision option
                        // is on, otherwise 'N' if the approving state is on, otherwise straight to
                        // 'E'.
                        if ( useOfficeCDTRevision || useRRRevision ) { nextState = 'R'; }
                        else if ( useApprovingState ) { nextState = 'N'; }
                        else { nextState = 'E'; }
                    }
                    break;
                    case 'R': {
                        // Holding both roles skips the second approval. Office-only users with
                        // director revision on go to 'O' to wait for the director. Center-only
                        // users with office revision on go to 'I'. A user with neither role gets
                        // null.
                        if ( canOfficeCDT && canEmployee ) {
                            // The edit-before-approving option puts 'A' before 'N'. Without it,
                            // the item goes straight to 'N'.
                            if ( useApprovingState ) { nextState = ( useEditBeforeApproving ? 'A' : 'N' ); }
                            else if ( useDetailChangesState ) { nextState = 'G'; }
                            else { nextState = 'E'; }
                        }
                        else if ( canOfficeCDT ) {
                            if ( useRRRevision ) { nextState = 'O'; }
                            else if ( useApprovingState ) { nextState = ( useEditBeforeApproving ? 'A' : 'N' ); }
                            else if ( useDetailChangesState ) { nextState = 'G'; }
                            else { nextState = 'E'; }
                        }
                        else if ( canEmployee ) {
                            if ( useOfficeCDTRevision ) { nextState = 'I'; }
                            else if ( useApprovingState ) { nextState = ( useEditBeforeApproving ? 'A' : 'N' ); }
                            else if ( useDetailChangesState ) { nextState = 'G'; }
                            else { nextState = 'E'; }
                        }
                    }
                    break;
                    case 'I':
                    {
                        // 'I' and 'O' move on the same way as a full approval from 'R': to 'A' or
                        // 'N', then 'G', then 'E', depending on which options are on.
                        if ( useApprovingState ) { nextState = ( useEditBeforeApproving ? 'A' : 'N' ); }
                        else if ( useDetailChangesState ) { nextState = 'G'; }
                        else { nextState = 'E'; }
                    }
                    break;
                    case 'O':
                    {
                        if ( useApprovingState ) { nextState = ( useEditBeforeApproving ? 'A' : 'N' ); }
                        else if ( useDetailChangesState ) { nextState = 'G'; }
                        else { nextState = 'E'; }
                    }
                    break;
                    // 'A' always moves to 'N', even when the approving-state option is off.
                    case 'A': {
                        nextState = 'N';
                    }
                    break;
                    case 'N': {
                        if ( useDetailChangesState ) { nextState = 'G'; }
                        else { nextState = 'E'; }
                    }
                    break;
                    case 'G': {
                        nextState = 'E';
                    }
                    break;
                    // 'V' is used only when closing revision is enabled. Otherwise execution goes
                    // straight to 'C'.
                    case 'E': {
                        if ( useClosingRevisionState ) { nextState = 'V'; }
                        else { nextState = 'C'; }
                    }
                    break;
                    case 'V': {
                        nextState = 'C';
                    }
                    break;
                    // 'C' moves to 'H', and 'H' has no case, so it has no next state.
                    case 'C': {
                        nextState = 'H';
                    }
                    break;
                }
            }
            catch ( Exception ex )
            {
                // Any failure, such as an option lookup throwing, is mailed, logged and reported
                // as null.
                MailSend.SendMailErrorOnCatchOnDataAccess( ex.Message );
                Log.Write( "ERROR: Prj_ActionPlanItem.GetNextProjectState: itemId=" + item.ID.ToString() + "; user: " + user.Login.ToString() + ". " + ex.ToString(), Log.ERROR );
                nextState = null;
            }


            return ( nextState );
        }




        /// <summary>
        /// Passes null remarks to the full overload.
        /// </summary>
        public bool SetPreviousProjectState( Prj_ActionPlanItem item, Gen_User user )
        {
            return ( SetPreviousProjectState( item, user, null ) );
        }

        /// <summary>
        /// Mirrors SetNextProjectState but takes no IsFromDesk argument, makes no backup, and does
        /// no 'E' start-date handling. It returns true when no previous state exists, and false
        /// only on a caught exception.
        /// </summary>
        public bool SetPreviousProjectState( Prj_ActionPlanItem item, Gen_User user, string remarks )
        {
            bool returnValue = true;


            try
            {
                // Null for 'P', 'X', a null state or any unknown code, in which case nothing is
                // saved.
                char? previousState = this.GetPreviousProjectState( item, user );
                if ( previousState != null )
                {
                    // Unlike the forward path, the old state is held as a plain char. A missing
                    // state is still stored as a space.
                    char prevState = ( item.State != null ? item.State.Value : ' ' );


                    item.State = previousState;
                    new Prj_ActionPlanItemDao().Save( item );
                    new Prj_ActionPlanItemDao().UpdateTasksState( item, item.State );


                    Prj_ActionPlanItemApprovalHistory history = new Prj_ActionPlanItemApprovalHistory( new Prj_ActionPlanItemApprovalHistory.DomainObjectID( item, DateTime.Now, prevState ) );
                    history.Result = ( item.State != null ? item.State.Value : ' ' );
                    history.Employee = ( user.Employee == null ? user.Login : ( user.Employee.Surname + "," + user.Employee.Name ) );
                    history.Remarks = remarks;
                    new Prj_ActionPlanItemApprovalHistoryDao().Insert( history );


                    IntegraDBAccess.Core.NHSessionWeb.FlushSession();
                }


                returnValue = true;
            }
            catch ( Exception ex )
            {
                MailSend.SendMailErrorOnCatchOnDataAccess( ex.Message );
                Log.Write( "ERROR: Prj_ActionPlanItem.SetNextProjectState: itemId=" + item.ID.ToString() + "; user: " + user.Login.ToString() + ". " + ex.ToString(), Log.ERROR );
                returnValue = false;
            }


            return ( returnValue );
        }

        /// <summary>
        /// Depends only on the item's state and the options. The user appears only in the error
        /// log. It is not an exact inverse of GetNextProjectState: 'I' and 'O' go back to 'P', and
        /// 'A' always goes back to 'R'.
        /// </summary>
        public char? GetPreviousProjectState( Prj_ActionPlanItem item, Gen_User user )
        {
            char? previousState = null;
            
            
            try
            {
                bool useOfficeCDTRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y" );
                bool useRRRevision = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y" );
                bool useApprovingState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEAPPROVING", "Y" );
                bool useEditBeforeApproving = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y" );
                bool useDetailChangesState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y" );
                bool useClosingRevisionState = new Gen_SystemOptionDao().EqualValue( "WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y" );


                switch ( item.State )
                {
                    case 'P':
                        previousState = null;
                        break;
                    case 'R':
                        previousState = 'P';
                        break;
                    case 'I':
                        previousState = 'P';
                        break;
                    case 'O':
                        previousState = 'P';
                        break;
                    case 'A':
                        previousState = 'R';
                        break;
                    case 'N':
                    {
                        // For example, with no revision options and no edit-before-approving, 'N'
                        // goes back to 'P'.
                        if ( useEditBeforeApproving ) { previousState = 'A'; }
                        else if ( useOfficeCDTRevision || useRRRevision ) { previousState = 'R'; }
                        else { previousState = 'P'; }
                    }
                    break;
                    case 'G':
                    {
                        if ( useApprovingState ) { previousState = 'N'; }
                        else if ( useOfficeCDTRevision || useRRRevision ) { previousState = 'R'; }
                        else { previousState = 'P'; }
                    }
                    break;
                    case 'E':
                    {
                        // Walks the optional states backwards: 'G', then 'N', then 'R', then 'P'.
                        // For example, with only the approving option on, 'E' goes back to 'N'.
                        if ( useDetailChangesState ) { previousState = 'G'; }
                        else if ( useApprovingState ) { previousState = 'N'; }
                        else if ( useOfficeCDTRevision || useRRRevision ) { previousState = 'R'; }
                        else { previousState = 'P'; }
                    }
                    break;
                    case 'V':
                        previousState = 'E';
                        break;
                    case 'C':
                    {
                        // Goes back to 'V' only when closing revision is enabled, matching the
                        // forward rule for 'E'.
                        if ( useClosingRevisionState ) { previousState = 'V'; }
                        else { previousState = 'E'; }
                    }
                    break;
                    case 'H':
                        previousState = 'C';
                        break;
                }
            }
            catch ( Exception ex )
            {
                // The options are read before the switch assigns anything, so a failure in them
                // leaves previousState null.
                MailSend.SendMailErrorOnCatchOnDataAccess( ex.Message );
                Log.Write( "ERROR: Prj_ActionPlanItem.GetNextProjectState: itemId=" + item.ID.ToString() + "; user: " + user.Login.ToString() + ". " + ex.ToString(), Log.ERROR );
            }


            return ( previousState );
        }




        /// <summary>
        /// Passes null remarks to the full overload.
        /// </summary>
        public bool SetRejectProjectState( Prj_ActionPlanItem item, Gen_User user ) 
        {
            return ( SetRejectProjectState( item, user, null ) );
        }

        /// <summary>
        /// Sets 'X' on any item, from any state, with no permission or state check and no backup.
        /// GetNextProjectState and GetPreviousProjectState have no case for 'X', so a rejected item
        /// cannot move on or back through them.
        /// </summary>
        public bool SetRejectProjectState( Prj_ActionPlanItem item, Gen_User user, string remarks )
        {
            bool returnValue = true;


            try
            {
                char prevState = ( item.State != null ? item.State.Value : ' ' );
                item.State = 'X';
                new Prj_ActionPlanItemDao().Save( item );
                new Prj_ActionPlanItemDao().UpdateTasksState( item, item.State );


                Prj_ActionPlanItemApprovalHistory history = new Prj_ActionPlanItemApprovalHistory( new Prj_ActionPlanItemApprovalHistory.DomainObjectID( item, DateTime.Now, prevState ) );
                history.Result = ( item.State != null ? item.State.Value : ' ' );
                history.Employee = ( user.Employee == null ? user.Login : ( user.Employee.Surname + "," + user.Employee.Name ) );
                history.Remarks = remarks;
                new Prj_ActionPlanItemApprovalHistoryDao().Insert( history );


                // Flushes after the save, the task update and the history insert, so all three
                // reach the database together.
                IntegraDBAccess.Core.NHSessionWeb.FlushSession();
                returnValue = true;
            }
            catch ( Exception ex )
            {
                // On failure the method mails and logs the error and returns false. item.State in
                // memory may already be 'X'.
                MailSend.SendMailErrorOnCatchOnDataAccess( ex.Message );
                Log.Write( "ERROR: Prj_ActionPlanItem.SetRejectProjectState: itemId=" + item.ID.ToString() + "; user: " + user.Login.ToString() + ". " + ex.ToString(), Log.ERROR );
                returnValue = false;
            }


            return ( returnValue );
        }


        #endregion
    }
}
