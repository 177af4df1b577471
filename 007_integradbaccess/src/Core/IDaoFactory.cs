/*
 * Central lookup for data-access objects: each parameterless method returns one DAO interface from
 * integradbaccess.DataAccess, and callers get a DAO by calling the matching getter. The DAO
 * interfaces declared in DataAccess below all extend IGenericDao<T, IdT>. Each DAO therefore
 * offers the shared Load, List, Save, Update, Delete and count operations plus its own
 * table-specific queries. The interface holds no state and sets no call order; how instances are
 * created or reused is left to the implementing class. Every class implementing IDaoFactory must
 * supply each getter, so adding one here means adding it to every implementation.
 */
namespace integradbaccess.Core
{
    using integradbaccess.DataAccess;

    /// <summary>
    /// Most getters are named Get plus the interface name without its leading I, so GetGen_UserDao
    /// returns IGen_UserDao. Getters beginning GetRALRINIA_ return ITUI_ interfaces, and getters
    /// beginning GetBELDANIX_ return IEADS_ interfaces. Search by return type when locating one of
    /// those.
    /// </summary>
    public interface IDaoFactory
    {
        #region Access methods
        /// <summary>
        /// The administration-item DAO adds filtering by one type constant (ListByType) or by a
        /// list of constants (ListByTypes).
        /// </summary>
        IGen_AdministrationItemDao GetGen_AdministrationItemDao();
        IGen_AdministrationParameterTypeDao GetGen_AdministrationParameterTypeDao();
        /// <summary>
        /// The user DAO adds IsOkPasswordUser and UpdatePassword, and both report their outcome as
        /// a bool.
        /// </summary>
        IGen_UserDao GetGen_UserDao();
        IOrh_Emp_EmployeeFileDao GetOrh_Emp_EmployeeFileDao();
        /// <summary>
        /// Employee in/out records are keyed by the nested Orh_Emp_EmployeeInOut.DomainObjectID,
        /// not an int, so Load and Exist on this DAO take that id object.
        /// </summary>
        IOrh_Emp_EmployeeInOutDao GetOrh_Emp_EmployeeInOutDao();
        /// <summary>
        /// Relatives use a nested DomainObjectID key as well; their list query's first flag is
        /// named isConsolidated.
        /// </summary>
        IOrh_Emp_EmployeeRelativeDao GetOrh_Emp_EmployeeRelativeDao();
        /// <summary>
        /// Beyond status and surname filters, this DAO produces the next upper code, optionally
        /// restricted to a starting prefix.
        /// </summary>
        IOrh_Emp_EmployeeDao GetOrh_Emp_EmployeeDao();
        IOrh_Emp_EmployeeSalaryMonthItemDao GetOrh_Emp_EmployeeSalaryMonthItemDao();
        IOrh_Emp_EmployeeSalaryYearItemDao GetOrh_Emp_EmployeeSalaryYearItemDao();
        IOrh_Job_JobOrgChartDao GetOrh_Job_JobOrgChartDao();
        IOrh_Job_JobDao GetOrh_Job_JobDao();
        IOrh_Tra_GenericTrainingCenterDao GetOrh_Tra_GenericTrainingCenterDao();
        IR_Tra_TrainingGroup_ExternalTrainerDao GetR_Tra_TrainingGroup_ExternalTrainerDao();
        IOrh_Tra_GenericTrainingCenters_ExternalMonitorDao GetOrh_Tra_GenericTrainingCenters_ExternalMonitorDao();
        /// <summary>
        /// R_Employee_Competence entities use a nested DomainObjectID key, but
        /// ListCompetencesByEmployee takes a plain int employee id.
        /// </summary>
        IR_Employee_CompetenceDao GetR_Employee_CompetenceDao();
        /// <summary>
        /// This DAO's first filter flag is named isNotConsolidated, whereas the relatives DAO uses
        /// isConsolidated. A true value therefore selects differently depending on which DAO is
        /// called.
        /// </summary>
        IR_Employee_ExternalExperienceDao GetR_Employee_ExternalExperienceDao();
        IR_Employee_ExternalTrainActionDao GetR_Employee_ExternalTrainActionDao();
        /// <summary>
        /// The language DAO uses the same isNotConsolidated and isDeleted parameters as the
        /// external-experience DAO.
        /// </summary>
        IR_Employee_LanguageDao GetR_Employee_LanguageDao();
        /// <summary>
        /// The qualification DAO's list method has a different name, ListEmployeeQualification, but
        /// takes the same three arguments as the language and external-experience lists.
        /// </summary>
        IR_Employee_QualificationDao GetR_Employee_QualificationDao();
        IR_Tra_TrainingGroup_InternalTrainerDao GetR_Tra_TrainingGroup_InternalTrainerDao();
        /// <summary>
        /// This DAO's collaborator queries return untyped ArrayList instances, so callers must cast
        /// each element themselves.
        /// </summary>
        IOrh_Tra_TrainingAppraisalsZALVAVIADao GetOrh_Tra_TrainingAppraisalsZALVAVIADao();
        IR_Tra_TrainingGroup_EmployeeDao GetR_Tra_TrainingGroup_EmployeeDao();
        IGen_MailAddressDao GetGen_MailAddressDao();
        IGen_MailAreaDao GetGen_MailAreaDao();
        IGen_MailConstantDao GetGen_MailConstantDao();
        IGen_MailSentMessageAttachmentDao GetGen_MailSentMessageAttachmentDao();
        IGen_MailSentMessageDao GetGen_MailSentMessageDao();
        /// <summary>
        /// System options are keyed by a string rather than an int, so Load(id) and Exist(id) take
        /// the option's string key.
        /// </summary>
        IGen_SystemOptionDao GetGen_SystemOptionDao();
        /// <summary>
        /// The action-plan area DAO adds ListByParentNull alongside the generic list methods.
        /// </summary>
        IPrj_ActionPlanAreaDao GetPrj_ActionPlanAreaDao();
        /// <summary>
        /// Besides CRUD, the action-plan item DAO carries state transitions, duplication and backup
        /// operations.
        /// </summary>
        IPrj_ActionPlanItemDao GetPrj_ActionPlanItemDao();
        /// <summary>
        /// The method name uses the RALRINIA prefix while the returned interface uses RALRINIA.
        /// Both names are part of the contract, so renaming either breaks callers or implementers.
        /// </summary>
        ITUI_Orh_Rec_SalaryReviewInstanceDao GetRALRINIA_Orh_Rec_SalaryReviewInstanceDao(); 
        /// <summary>
        /// Like the salary-review getter, this returns an ITUI_ interface.
        /// ITUI_Orh_Rec_RecompenceGroupDao manages RALRINIA_Orh_Rec_RecompenceGroup entities keyed
        /// by Int32, so the entity type keeps the prefix the getter uses.
        /// </summary>
        ITUI_Orh_Rec_RecompenceGroupDao GetRALRINIA_Orh_Rec_RecompenceGroupDao();
        IOrh_Obj_PerformancePeriodDao GetOrh_Obj_PerformancePeriodDao();
        /// <summary>
        /// The employee-job DAO's extra query takes a whole Orh_Emp_Employee object, not an id.
        /// </summary>
        IR_Employee_JobDao GetR_Employee_JobDao();
        /// <summary>
        /// The getter and its interface both keep the RALRINIA prefix, unlike the RALRINIA-typed
        /// getters around it.
        /// </summary>
        IR_RALRINIA_Employee_RecompenceGroupDao GetR_RALRINIA_Employee_RecompenceGroupDao();
        /// <summary>
        /// This GetRALRINIA_ getter also returns an ITUI_ interface, so hold the result as
        /// ITUI_Orh_Rec_RecompenceDataDao.
        /// </summary>
        ITUI_Orh_Rec_RecompenceDataDao GetRALRINIA_Orh_Rec_RecompenceDataDao();
        /// <summary>
        /// The result has type ITUI_Orh_Emp_EmployeeRecompenceDataDao despite the RALRINIA getter
        /// name.
        /// </summary>
        ITUI_Orh_Emp_EmployeeRecompenceDataDao GetRALRINIA_Orh_Emp_EmployeeRecompenceDataDao();
        IR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao GetR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao();
        IOrh_Obj_PerformancePeriodPersonalInstanceDao GetOrh_Obj_PerformancePeriodPersonalInstanceDao();
        IOrh_Com_CompetenceAppraisalDao GetOrh_Com_CompetenceAppraisalDao();
        IOrh_Com_CompetenceAppraisalTypeDao GetOrh_Com_CompetenceAppraisalTypeDao();
        IR_ActionPlanItem_EmployeeDao GetR_ActionPlanItem_EmployeeDao();
        IOrh_Emp_EmployeePhotoDao GetOrh_Emp_EmployeePhotoDao();
        IOrh_Emp_LanguageDao GetOrh_Emp_LanguageDao();
        IOrh_Emp_EmployeeResearchDao GetOrh_Emp_EmployeeResearchDao();
        IOrh_Emp_EmployeePublicationDao GetOrh_Emp_EmployeePublicationDao();
        IOrh_Emp_EmployeeConferenceDao GetOrh_Emp_EmployeeConferenceDao();
        IOrh_Emp_EmployeeOtherConferenceDao GetOrh_Emp_EmployeeOtherConferenceDao();
        IOrh_Emp_EmployeeTeachingDao GetOrh_Emp_EmployeeTeachingDao();
        IOrh_Com_CompetenceAreaDao GetOrh_Com_CompetenceAreaDao();
        IPrj_ActionPlanItemProgressDao GetPrj_ActionPlanItemProgressDao();
        IPrj_ActionPlanItemApprovalHistoryDao GetPrj_ActionPlanItemApprovalHistoryDao();
        IOrh_Com_CompetenceIndicatorDao GetOrh_Com_CompetenceIndicatorDao();
        IPrj_ActionPlanDocumentDao GetPrj_ActionPlanDocumentDao();
        IOrh_Tra_GenericCourseDao GetOrh_Tra_GenericCourseDao();
        IR_Competence_CourseDao GetR_Competence_CourseDao();
        IOrh_Com_CompetenceLevelDao GetOrh_Com_CompetenceLevelDao();
        IOrh_Tra_GenericTrainingMaterialDao GetOrh_Tra_GenericTrainingMaterialDao();
        IR_Competence_MaterialDao GetR_Competence_MaterialDao();
        IOrh_Com_CompetenceAreaLevelDao GetOrh_Com_CompetenceAreaLevelDao();
        IPrj_ActionPlanItemInternalHistoryDao GetPrj_ActionPlanItemInternalHistoryDao();
        IR_Job_CompetenceDao GetR_Job_CompetenceDao();
        IR_Job_QualificationDao GetR_Job_QualificationDao();
        /// <summary>
        /// Job external experience is keyed by nested DomainObjectID and listed per int job id.
        /// </summary>
        IR_Job_ExternalExperienceDao GetR_Job_ExternalExperienceDao();
        IR_Job_LanguageDao GetR_Job_LanguageDao();
        IOrh_Job_LockedFieldDao GetOrh_Job_LockedFieldDao();
        IPrj_ActionPlanIndicatorDao GetPrj_ActionPlanIndicatorDao();
        IPrj_ActionPlanIndicatorsHistoryDao GetPrj_ActionPlanIndicatorsHistoryDao();
        IPrj_ActionPlanActionDao GetPrj_ActionPlanActionDao();
        IGen_ConfigOptionDao GetGen_ConfigOptionDao();
        IOrh_Emp_EmployeeCareerDevelopmentProcessDao GetOrh_Emp_EmployeeCareerDevelopmentProcessDao();
        IOrh_Emp_EmployeeCareerDevelopmentStageDao GetOrh_Emp_EmployeeCareerDevelopmentStageDao();
        IOrh_Emp_EmployeeCareerDevelopmentMasterStageDao GetOrh_Emp_EmployeeCareerDevelopmentMasterStageDao();
        IOrh_Job_JobOfferDao GetOrh_Job_JobOfferDao();
        IR_Employee_InternalHistoryDao GetR_Employee_InternalHistoryDao();
        /// <summary>
        /// This getter is separate from GetRALRINIA_Orh_Emp_EmployeeRecompenceDataDao and returns
        /// IOrh_Rec_EmployeeRecompenceDataDao, a different interface.
        /// </summary>
        IOrh_Rec_EmployeeRecompenceDataDao GetOrh_Rec_EmployeeRecompenceDataDao();
        IR_Job_CareerPathDao GetR_Job_CareerPathDao();
        IOrh_Emp_DesiredCareerPathsDao GetOrh_Emp_DesiredCareerPathsDao();
        IR_DesiredCareerPaths_StepDao GetR_DesiredCareerPaths_StepDao();
        IOrh_Emp_EmployeeCareerDevelopmentDataDao GetOrh_Emp_EmployeeCareerDevelopmentDataDao();
        IOrh_Emp_DesiredGeographicMobilityDao GetOrh_Emp_DesiredGeographicMobilityDao();
        IOrh_Com_LearningPlanDao GetOrh_Com_LearningPlanDao();
        IR_Com_LearningPlan_CompetenceDao GetR_Com_LearningPlan_CompetenceDao();
        IOrh_Hol_WorkingCalendarDao GetOrh_Hol_WorkingCalendarDao();
        IOrh_Hol_WorkingCalendarsDayDao GetOrh_Hol_WorkingCalendarsDayDao();
        IR_Hol_WorkingCalendar_WorkCenterDao GetR_Hol_WorkingCalendar_WorkCenterDao();
        IOrh_Sch_SchedulingCalendarValidityDao GetOrh_Sch_SchedulingCalendarValidityDao();
        IOrh_Sch_EmployeeScheduleRequestDao GetOrh_Sch_EmployeeScheduleRequestDao();
        IOrh_Hol_HolidaysDelegateDao GetOrh_Hol_HolidaysDelegateDao();
        IOrh_Hol_HolidaysManageDayDao GetOrh_Hol_HolidaysManageDayDao();
        IOrh_Hol_HolidaysPeriodDao GetOrh_Hol_HolidaysPeriodDao();
        IOrh_Hol_HolidaysPersonMaxDayDao GetOrh_Hol_HolidaysPersonMaxDayDao();
        IOrh_Hol_HolidaysRequestDao GetOrh_Hol_HolidaysRequestDao();
        IOrh_Hol_HolidaysRequestsFileDao GetOrh_Hol_HolidaysRequestsFileDao();
        IOrh_Hol_HolidaysTypeDayDao GetOrh_Hol_HolidaysTypeDayDao();
        IR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao GetR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao();
        IR_Hol_WorkingCalendar_AgreementDao GetR_Hol_WorkingCalendar_AgreementDao();
        IOrh_Emp_DesiredBusinessUnitMobilityDao GetOrh_Emp_DesiredBusinessUnitMobilityDao();
        IOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao GetOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao();
        IOrh_Job_JobCenterDao GetOrh_Job_JobCenterDao(); 
        IOrh_Com_LearningPlanObjectiveDao GetOrh_Com_LearningPlanObjectiveDao();
        IR_LearningPlanObjective_CompetenceDao GetR_LearningPlanObjective_CompetenceDao();
        IOrh_Com_LearningPlanActionDao GetOrh_Com_LearningPlanActionDao();        
        IR_Com_LearningPlanAction_LearningPlanObjectiveDao GetR_Com_LearningPlanAction_LearningPlanObjectiveDao();
        IOrh_Sch_EmployeeScheduleRealityDao GetOrh_Sch_EmployeeScheduleRealityDao();
        IOrh_Sch_NightHourDao GetOrh_Sch_NightHourDao();
        IR_Gen_User_CenterDao GetR_Gen_User_CenterDao();
        IOrh_Com_CompetenceAppraisalCoachDao GetOrh_Com_CompetenceAppraisalCoachDao();
        IR_JobOfferTestStage_EmployeeDao GetR_JobOfferTestStage_EmployeeDao();
        IOrh_Job_JobOfferTestStageEvaluationDao GetOrh_Job_JobOfferTestStageEvaluationDao();
        IPrj_ActionPlanWorkTimeDao GetPrj_ActionPlanWorkTimeDao();
        ICALNEREN_TipDao GetCALNEREN_TipDao();
        IR_JobOffer_EmployeeDao GetR_JobOffer_EmployeeDao();
        IOrh_Emp_EmployeeCareerDevelopmentStagesFileDao GetOrh_Emp_EmployeeCareerDevelopmentStagesFileDao();
        IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewDao GetOrh_Emp_EmployeeCareerDevelopmentStagesInterviewDao();
        IR_Employee_CareerDevelopmentStageInterviewDao GetR_Employee_CareerDevelopmentStageInterviewDao();
        IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao GetOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao();
        /// <summary>
        /// The getter name carries BELDANIX while the interface type carries BELDANIX. Keep both as
        /// written when referencing them.
        /// </summary>
        IEADS_Orh_Emp_EmployeeBulatsTestDao GetBELDANIX_Orh_Emp_EmployeeBulatsTestDao();
        IOrh_Sch_ExtraHoursPayedDao GetOrh_Sch_ExtraHoursPayedDao();
        IR_Gen_User_PrivilegeDao GetR_Gen_User_PrivilegeDao();
        IOrh_Emp_EmployeeCostDao GetOrh_Emp_EmployeeCostDao();
        IGen_HomepageDao GetGen_HomepageDao();
        IOrh_Com_LearningPlanCompetenceDao GetOrh_Com_LearningPlanCompetenceDao();
        IOrh_Dev_DevelopmentPlanDalbetroDao GetOrh_Dev_DevelopmentPlanDalbetroDao();
        IOrh_Dev_DevelopmentPlanDalbetroHistoricDao GetOrh_Dev_DevelopmentPlanDalbetroHistoricDao();
        IOrh_Com_LearningPlanObjectiveMonitoringDao GetOrh_Com_LearningPlanObjectiveMonitoringDao();
        IOrh_Com_LearningPlanCompetenceMonitoringDao GetOrh_Com_LearningPlanCompetenceMonitoringDao();
        /// <summary>
        /// Same naming split as the Bulats test getter: BELDANIX in the method, BELDANIX in the type.
        /// </summary>
        IEADS_TalentFileDao GetBELDANIX_TalentFileDao();
        IOrh_Sch_ExtraHoursToPayDao GetOrh_Sch_ExtraHoursToPayDao();
        IR_Employee_MobilityMotivationDao GetR_Employee_MobilityMotivationDao();
        IGen_UserLanguageDao GetGen_UserLanguageDao();
        IOrh_Obj_PerformancePersonalDevelopmentCourseDao GetOrh_Obj_PerformancePersonalDevelopmentCourseDao();
        IOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao GetOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao();
        IOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao GetOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao();
        IR_Employee_PotentialProfessionalProfileDao GetR_Employee_PotentialProfessionalProfileDao();
        IGen_UserPrivilegeTypeDao GetGen_UserPrivilegeTypeDao();
        IR_EmployeeCareerDevelopmentProcess_CompetenceDao GetR_EmployeeCareerDevelopmentProcess_CompetenceDao();
        IOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao GetOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao();
        IPrj_ActionPlanIndicatorsTargetDao GetPrj_ActionPlanIndicatorsTargetDao();
        IGen_Report_TemplateDao GetGen_Report_TemplateDao();
        IR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao GetR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao();
        IOrh_Emp_EmployeeShortCVDao GetOrh_Emp_EmployeeShortCVDao();
        IR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao GetR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao();
        IGen_CompanyDao GetGen_CompanyDao();
        IR_Job_ExternalTrainActionDao GetR_Job_ExternalTrainActionDao();
        IOrh_Tra_GenericAreaDao GetOrh_Tra_GenericAreaDao();
        IR_Job_GenericCourseDao GetR_Job_GenericCourseDao();
        IOrh_Job_JobFileDao GetOrh_Job_JobFileDao();
        IOrh_Job_GenericAreaDao GetOrh_Job_GenericAreaDao();
        IR_Rec_FlexRetPeriod_EmployeeDao GetR_Rec_FlexRetPeriod_EmployeeDao();
        IOrh_Rec_FlexRetPeriodDao GetOrh_Rec_FlexRetPeriodDao();
        IOrh_Rec_FlexRetProductDao GetOrh_Rec_FlexRetProductDao();
        IOrh_Rec_FlexRetProductFileDao GetOrh_Rec_FlexRetProductFileDao();
        IOrh_Rec_FlexRetProcessDao GetOrh_Rec_FlexRetProcessDao();
        IOrh_Rec_FlexRetProcessFileDao GetOrh_Rec_FlexRetProcessFileDao();
        IOrh_Rec_FlexRetStatusChangeDao GetOrh_Rec_FlexRetStatusChangeDao();
        IOrh_Emp_EmployeeInteractionRecordDao GetOrh_Emp_EmployeeInteractionRecordDao();
        IR_Rec_FlexRetPeriod_FlexRetProductDao GetR_Rec_FlexRetPeriod_FlexRetProductDao();
        #endregion
    }
}
