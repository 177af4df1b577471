/*
 * Builds data access objects on request. Each public method takes no arguments, constructs one
 * concrete DAO class from the DataAccess namespace with its parameterless constructor, and returns
 * it typed only as that DAO's interface. The class has no fields, so nothing is cached or shared
 * between calls, and the methods can be called in any order and any number of times. A caller
 * holding an IDaoFactory reference can reach any DAO listed here without naming a concrete class.
 * No method catches anything, so an exception thrown by a DAO constructor reaches the caller
 * unchanged.
 */
using integradbaccess.DataAccess;

namespace integradbaccess.Core {
    /// <summary>
    /// DataAccessLayer factory class.
    /// </summary>
    public class DaoFactory : IDaoFactory {
        
        #region IDaoFactory Members

        /// <summary>
        /// A new object is built on each call. If a = GetGen_AdministrationItemDao() and b =
        /// GetGen_AdministrationItemDao(), then ReferenceEquals(a, b) is false. Anything one DAO
        /// instance holds is therefore not visible through another instance obtained here.
        /// </summary>
        public IGen_AdministrationItemDao GetGen_AdministrationItemDao() {
            // A new expression cannot produce null, so callers need no null check on the result.
            // If construction fails, the caller sees the constructor's exception instead.
            return new Gen_AdministrationItemDao();
        }

        /// <summary>
        /// Administration parameter types have their own DAO, separate from the administration item
        /// DAO above. Pick the method by the interface the calling code needs.
        /// </summary>
        public IGen_AdministrationParameterTypeDao GetGen_AdministrationParameterTypeDao() 
		 {
            return new Gen_AdministrationParameterTypeDao();
        }

        public IGen_UserDao GetGen_UserDao() 
		 {
            // User data is split across several DAOs in this factory. Besides Gen_UserDao there
            // are Gen_UserLanguageDao, Gen_UserPrivilegeTypeDao, R_Gen_User_CenterDao and
            // R_Gen_User_PrivilegeDao further down, and each has its own interface and method.
            return new Gen_UserDao();
        }

        public IOrh_Com_CompetenceDao GetOrh_Com_CompetenceDao() 
		 {
            // The competence entity is one of many Orh_Com_ DAOs here. Area, area level, level,
            // indicator, appraisal, appraisal type and appraisal coach each get a separate class
            // and method further down.
            return new Orh_Com_CompetenceDao();
        }

        public IOrh_Emp_EmployeeFileDao GetOrh_Emp_EmployeeFileDao() 
		 {
            // The employee file DAO is distinct from Orh_Emp_EmployeeDao and from the other file
            // DAOs further down, such as the career development stages, holiday requests, job and
            // FlexRet product and process file DAOs.
            return new Orh_Emp_EmployeeFileDao();
        }

        public IOrh_Emp_EmployeeInOutDao GetOrh_Emp_EmployeeInOutDao() 
		 {
            return new Orh_Emp_EmployeeInOutDao();
        }

        public IOrh_Emp_EmployeeRelativeDao GetOrh_Emp_EmployeeRelativeDao() 
		 {
            return new Orh_Emp_EmployeeRelativeDao();
        }

        public IOrh_Emp_EmployeeDao GetOrh_Emp_EmployeeDao() 
		 {
            // Orh_Emp_EmployeeDao is only one of a large set of Orh_Emp_Employee* DAOs in this
            // factory. The names differ only in their suffix, so match the exact interface name
            // when choosing a method.
            return new Orh_Emp_EmployeeDao();
        }

        public IOrh_Emp_EmployeeSalaryMonthItemDao GetOrh_Emp_EmployeeSalaryMonthItemDao() 
		 {
            // Monthly and yearly salary items use two unrelated DAO types, this one and the year
            // item DAO below. Orh_Emp_EmployeeSalaryDao further down is a third, separate type.
            return new Orh_Emp_EmployeeSalaryMonthItemDao();
        }

        public IOrh_Emp_EmployeeSalaryYearItemDao GetOrh_Emp_EmployeeSalaryYearItemDao() 
		 {
            return new Orh_Emp_EmployeeSalaryYearItemDao();
        }

        public IOrh_Job_JobOrgChartDao GetOrh_Job_JobOrgChartDao() 
		 {
            // The job org chart DAO and the job DAO below are separate objects. Obtaining one
            // never creates or returns the other.
            return new Orh_Job_JobOrgChartDao();
        }

        public IOrh_Job_JobDao GetOrh_Job_JobDao()
         {
            return new Orh_Job_JobDao();
        }

        public IOrh_Tra_GenericTrainingCenterDao GetOrh_Tra_GenericTrainingCenterDao() 
		 {
            // Note the singular "Center" here and the plural "Centers" in the external monitor DAO
            // below. The two are distinct types, and the spelling must be copied exactly when
            // calling either method.
            return new Orh_Tra_GenericTrainingCenterDao();
        }

        public IR_Tra_TrainingGroup_ExternalTrainerDao GetR_Tra_TrainingGroup_ExternalTrainerDao() 
		 {
            // The training group has three separate link DAOs: external trainer here, internal
            // trainer and employee further down. Each is constructed independently of the training
            // group DAO itself.
            return new R_Tra_TrainingGroup_ExternalTrainerDao();
        }

        public IOrh_Tra_GenericTrainingCenters_ExternalMonitorDao GetOrh_Tra_GenericTrainingCenters_ExternalMonitorDao() 
		 {
            return new Orh_Tra_GenericTrainingCenters_ExternalMonitorDao();
        }

        public IOrh_Tra_TrainingGroupDao GetOrh_Tra_TrainingGroupDao() 
		 {
            // The training group DAO returns only the group's own interface. The trainer and
            // employee link DAOs must be requested through their own methods.
            return new Orh_Tra_TrainingGroupDao();
        }

        public IR_Employee_CompetenceDao GetR_Employee_CompetenceDao()
         {
            // The R_Employee_ DAOs here and below (competence, external experience, external train
            // action, language, qualification) each have an R_Job_ counterpart further down under
            // the same suffix. The two sides are separate types and are not interchangeable.
            return new R_Employee_CompetenceDao();
        }

        public IR_Employee_ExternalExperienceDao GetR_Employee_ExternalExperienceDao() 
		 {
            return new R_Employee_ExternalExperienceDao();
        }

        public IR_Employee_ExternalTrainActionDao GetR_Employee_ExternalTrainActionDao() 
		 {
            return new R_Employee_ExternalTrainActionDao();
        }

        public IR_Employee_LanguageDao GetR_Employee_LanguageDao() 
		 {
            // Three language DAOs exist with different prefixes: R_Employee_LanguageDao here,
            // Orh_Emp_LanguageDao and R_Job_LanguageDao below, plus Gen_UserLanguageDao. Calling
            // code has to name the one whose interface it expects.
            return new R_Employee_LanguageDao();
        }

        public IR_Employee_QualificationDao GetR_Employee_QualificationDao() 
		 {
            return new R_Employee_QualificationDao();
        }

        public IR_Tra_TrainingGroup_InternalTrainerDao GetR_Tra_TrainingGroup_InternalTrainerDao() 
		 {
            return new R_Tra_TrainingGroup_InternalTrainerDao();
        }

        public IOrh_Tra_TrainingAppraisalsZALVAVIADao GetOrh_Tra_TrainingAppraisalsZALVAVIADao() 
		 {
            // The ZALVAVIA part appears in both the interface and the class name, so this pair
            // follows the usual pattern. The interface name is the class name with a leading I.
            return new Orh_Tra_TrainingAppraisalsZALVAVIADao();
        }

        public IR_Tra_TrainingGroup_EmployeeDao GetR_Tra_TrainingGroup_EmployeeDao() 
		 {
            return new R_Tra_TrainingGroup_EmployeeDao();
        }

        public IGen_MailAddressDao GetGen_MailAddressDao() 
		 {
            // Five mail DAOs follow in a row: address, area, constant, sent message attachment and
            // sent message. Each call builds only the one that was asked for.
            return new Gen_MailAddressDao();
        }

        public IGen_MailAreaDao GetGen_MailAreaDao() 
		 {
            return new Gen_MailAreaDao();
        }

        public IGen_MailConstantDao GetGen_MailConstantDao() 
		 {
            return new Gen_MailConstantDao();
        }

        public IGen_MailSentMessageAttachmentDao GetGen_MailSentMessageAttachmentDao() 
		 {
            // The attachment DAO is requested separately from the sent message DAO below.
            // Obtaining the message DAO gives no access to attachments.
            return new Gen_MailSentMessageAttachmentDao();
        }

        public IGen_MailSentMessageDao GetGen_MailSentMessageDao() 
		 {
            return new Gen_MailSentMessageDao();
        }

        public IGen_SystemOptionDao GetGen_SystemOptionDao() 
		 {
            // Gen_SystemOptionDao and Gen_ConfigOptionDao further down are two different types.
            // Neither is returned in place of the other.
            return new Gen_SystemOptionDao();
        }

        public IPrj_ActionPlanAreaDao GetPrj_ActionPlanAreaDao() 
		 {
            // The Prj_ActionPlan DAOs are spread throughout the class rather than grouped
            // together. Area, item, item progress, approval history, internal history, document,
            // indicator, indicators history, indicators target, action and work time each have
            // their own method.
            return new Prj_ActionPlanAreaDao();
        }

        public IPrj_ActionPlanItemDao GetPrj_ActionPlanItemDao() 
		 {
            return new Prj_ActionPlanItemDao();
        }

        /// <summary>
        /// The interface prefix differs from the class prefix here.
        /// ITUI_Orh_Rec_SalaryReviewInstanceDao is satisfied by
        /// RALRINIA_Orh_Rec_SalaryReviewInstanceDao, and the method is named after the class.
        /// Callers see only the ITUI_ interface. Renaming either side means updating the
        /// IDaoFactory signature as well.
        /// </summary>
        public ITUI_Orh_Rec_SalaryReviewInstanceDao GetRALRINIA_Orh_Rec_SalaryReviewInstanceDao() 
		 {
            // This return compiles only because RALRINIA_Orh_Rec_SalaryReviewInstanceDao converts
            // implicitly to ITUI_Orh_Rec_SalaryReviewInstanceDao. If the class stopped
            // implementing that interface, the build would fail here rather than at run time.
            return new RALRINIA_Orh_Rec_SalaryReviewInstanceDao();
        }

        /// <summary>
        /// This follows the same split as the salary review method. The ITUI_ interface is returned
        /// and the RALRINIA_ class is built. The method name follows the class, not the interface.
        /// </summary>
        public ITUI_Orh_Rec_RecompenceGroupDao GetRALRINIA_Orh_Rec_RecompenceGroupDao() 
		 {
            // The declared return type exposes only ITUI_Orh_Rec_RecompenceGroupDao. Code that
            // needs a member found only on the RALRINIA_ class has to cast the result.
            return new RALRINIA_Orh_Rec_RecompenceGroupDao();
        }

        public IOrh_Obj_PerformancePeriodDao GetOrh_Obj_PerformancePeriodDao() 
		 {
            // Performance period, its personal instance below, and the link between personal
            // instance and competence appraisal are three separate DAO types with separate factory
            // methods.
            return new Orh_Obj_PerformancePeriodDao();
        }

        public IR_Employee_JobDao GetR_Employee_JobDao() 
		 {
            // R_Employee_JobDao is a different type from Orh_Job_JobDao above. It is built
            // independently and shares no instance with it.
            return new R_Employee_JobDao();
        }

        /// <summary>
        /// Here the interface and class share the R_RALRINIA_ prefix, unlike the neighbouring
        /// ITUI_/RALRINIA_ pairs. Do not make the prefixes uniform without checking the interface
        /// declarations.
        /// </summary>
        public IR_RALRINIA_Employee_RecompenceGroupDao GetR_RALRINIA_Employee_RecompenceGroupDao() 
		 {
            // As with the ITUI_/RALRINIA_ pairs, the returned object must convert implicitly to
            // the declared interface, or this line stops compiling.
            return new R_RALRINIA_Employee_RecompenceGroupDao();
        }

        /// <summary>
        /// The returned type is the ITUI_ interface, while the object built is the RALRINIA_ class.
        /// The method name follows the class.
        /// </summary>
        public ITUI_Orh_Rec_RecompenceDataDao GetRALRINIA_Orh_Rec_RecompenceDataDao() 
		 {
            // The caller gets only the ITUI_ interface, so the concrete RALRINIA_ class can change
            // without touching calling code, as long as it keeps implementing that interface.
            return new RALRINIA_Orh_Rec_RecompenceDataDao();
        }

        /// <summary>
        /// This is the same ITUI_/RALRINIA_ pairing as above, for the employee-level recompence
        /// data. It is separate from Orh_Rec_EmployeeRecompenceDataDao, which has its own method
        /// further down.
        /// </summary>
        public ITUI_Orh_Emp_EmployeeRecompenceDataDao GetRALRINIA_Orh_Emp_EmployeeRecompenceDataDao() 
		 {
            return new RALRINIA_Orh_Emp_EmployeeRecompenceDataDao();
        }

        public IR_ActionPlanItem_EmployeeDao GetR_ActionPlanItem_EmployeeDao()
         {
            // This action plan item link DAO is separate from Prj_ActionPlanItemDao. Asking for
            // one does not build the other.
            return new R_ActionPlanItem_EmployeeDao();
        }

        public IOrh_Emp_EmployeePhotoDao GetOrh_Emp_EmployeePhotoDao()
         {
            // The employee photo DAO is requested separately from Orh_Emp_EmployeeDao. Each method
            // constructs only its own class.
            return new Orh_Emp_EmployeePhotoDao();
        }

        public IOrh_Emp_LanguageDao GetOrh_Emp_LanguageDao()
         {
            return new Orh_Emp_LanguageDao();
        }

        public IOrh_Com_CompetenceAreaDao GetOrh_Com_CompetenceAreaDao()
         {
            return new Orh_Com_CompetenceAreaDao();
        }

        public IPrj_ActionPlanItemProgressDao GetPrj_ActionPlanItemProgressDao() 
		 {
            // Progress, approval history and internal history for action plan items are three
            // distinct DAO types, obtained through three separate methods spread through this
            // class.
            return new Prj_ActionPlanItemProgressDao();
        }

        public IR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao GetR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao() 
		 {
            // The personal instance to competence appraisal link has its own DAO, separate from
            // Orh_Com_CompetenceAppraisalDao further down and from the personal instance DAO just
            // below.
            return new R_PerformancePeriodPersonalInstance_CompetenceAppraisalDao();
        }

        public IOrh_Obj_PerformancePeriodPersonalInstanceDao GetOrh_Obj_PerformancePeriodPersonalInstanceDao() 
		 {
            return new Orh_Obj_PerformancePeriodPersonalInstanceDao();
        }

        public IOrh_Com_CompetenceAppraisalDao GetOrh_Com_CompetenceAppraisalDao() 
		 {
            // Appraisal, appraisal type and appraisal coach are separate Orh_Com_ DAOs. The coach
            // DAO is built further down by its own method.
            return new Orh_Com_CompetenceAppraisalDao();
        }

        public IOrh_Com_CompetenceAppraisalTypeDao GetOrh_Com_CompetenceAppraisalTypeDao() 
		 {
            return new Orh_Com_CompetenceAppraisalTypeDao();
        }

        public IPrj_ActionPlanItemApprovalHistoryDao GetPrj_ActionPlanItemApprovalHistoryDao() 
		 {
            return new Prj_ActionPlanItemApprovalHistoryDao();
        }

        public IOrh_Com_CompetenceIndicatorDao GetOrh_Com_CompetenceIndicatorDao() 
		 {
            return new Orh_Com_CompetenceIndicatorDao();
        }

        public IPrj_ActionPlanDocumentDao GetPrj_ActionPlanDocumentDao() 
		 {
            return new Prj_ActionPlanDocumentDao();
        }

        public IOrh_Tra_GenericCourseDao GetOrh_Tra_GenericCourseDao()
         {
            // The generic course DAO and R_Competence_CourseDao below are separate.
            // R_Job_GenericCourseDao further down is a third related but distinct type.
            return new Orh_Tra_GenericCourseDao();
        }

        public IR_Competence_CourseDao GetR_Competence_CourseDao()
         {
            return new R_Competence_CourseDao();
        }

        public IOrh_Com_CompetenceLevelDao GetOrh_Com_CompetenceLevelDao()
         {
            return new Orh_Com_CompetenceLevelDao();
        }

        public IOrh_Tra_GenericTrainingMaterialDao GetOrh_Tra_GenericTrainingMaterialDao()
         {
            // Training material has a DAO of its own. Its competence link,
            // R_Competence_MaterialDao, is a different type built by the next method.
            return new Orh_Tra_GenericTrainingMaterialDao();
        }

        public IR_Competence_MaterialDao GetR_Competence_MaterialDao() 
		 {
            return new R_Competence_MaterialDao();
        }

        public IOrh_Com_CompetenceAreaLevelDao GetOrh_Com_CompetenceAreaLevelDao()
         {
            // Orh_Com_CompetenceAreaLevelDao is distinct from both Orh_Com_CompetenceAreaDao and
            // Orh_Com_CompetenceLevelDao above, despite combining their names.
            return new Orh_Com_CompetenceAreaLevelDao();
        }

        public IPrj_ActionPlanItemInternalHistoryDao GetPrj_ActionPlanItemInternalHistoryDao() 
		 {
            return new Prj_ActionPlanItemInternalHistoryDao();
        }

        public IR_Job_CompetenceDao GetR_Job_CompetenceDao()
         {
            return new R_Job_CompetenceDao();
        }

        public IR_Job_QualificationDao GetR_Job_QualificationDao()
         {
            return new R_Job_QualificationDao();
        }

        public IR_Job_ExternalExperienceDao GetR_Job_ExternalExperienceDao() 
		 {
            return new R_Job_ExternalExperienceDao();
        }

        public IR_Job_LanguageDao GetR_Job_LanguageDao() 
		 {
            return new R_Job_LanguageDao();
        }

        public IOrh_Job_LockedFieldDao GetOrh_Job_LockedFieldDao()
         {
            // The locked field DAO sits under the Orh_Job_ prefix. Like every method here, it
            // returns a new instance, with nothing configured beyond what its constructor does.
            return new Orh_Job_LockedFieldDao();
        }

        public IPrj_ActionPlanIndicatorDao GetPrj_ActionPlanIndicatorDao() 
		 {
            return new Prj_ActionPlanIndicatorDao();
        }

        public IPrj_ActionPlanIndicatorsHistoryDao GetPrj_ActionPlanIndicatorsHistoryDao() 
		 {
            // "Indicators" is plural here and in the target DAO further down, but singular in
            // Prj_ActionPlanIndicatorDao above. The three names must be typed exactly as declared.
            return new Prj_ActionPlanIndicatorsHistoryDao();
        }

        public IPrj_ActionPlanActionDao GetPrj_ActionPlanActionDao() 
		 {
            return new Prj_ActionPlanActionDao();
        }

        public IGen_ConfigOptionDao GetGen_ConfigOptionDao()
         {
            // Gen_ConfigOptionDao is not interchangeable with Gen_SystemOptionDao, because each
            // method returns its own interface type.
            return new Gen_ConfigOptionDao();
        }

        public IOrh_Emp_EmployeeResearchDao GetOrh_Emp_EmployeeResearchDao() 
		 {
            // Research, publication, conference, other conference and teaching each get their own
            // Orh_Emp_Employee DAO. Conference and other conference are two distinct types.
            return new Orh_Emp_EmployeeResearchDao();
        }

        public IOrh_Emp_EmployeePublicationDao GetOrh_Emp_EmployeePublicationDao() 
		 {
            return new Orh_Emp_EmployeePublicationDao();
        }

        public IOrh_Emp_EmployeeConferenceDao GetOrh_Emp_EmployeeConferenceDao() 
		 {
            return new Orh_Emp_EmployeeConferenceDao();
        }

        public IOrh_Emp_EmployeeOtherConferenceDao GetOrh_Emp_EmployeeOtherConferenceDao() 
		 {
            return new Orh_Emp_EmployeeOtherConferenceDao();
        }

        public IOrh_Emp_EmployeeTeachingDao GetOrh_Emp_EmployeeTeachingDao()
         {
            return new Orh_Emp_EmployeeTeachingDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentProcessDao GetOrh_Emp_EmployeeCareerDevelopmentProcessDao() 
		 {
            // The career development DAOs are numerous and scattered: process, stage, master
            // stage, data, sections status, stages file, stages interview, its external assistant,
            // assessment data, internal mobility data and several R_ links. Match the full
            // interface name when choosing a method.
            return new Orh_Emp_EmployeeCareerDevelopmentProcessDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentStageDao GetOrh_Emp_EmployeeCareerDevelopmentStageDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentStageDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentMasterStageDao GetOrh_Emp_EmployeeCareerDevelopmentMasterStageDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentMasterStageDao();
        }

        public IOrh_Job_JobOfferDao GetOrh_Job_JobOfferDao() 
		 {
            // Job offers involve four DAOs here: the offer itself, test stage evaluation,
            // R_JobOfferTestStage_EmployeeDao and R_JobOffer_EmployeeDao. Each is constructed
            // separately.
            return new Orh_Job_JobOfferDao();
        }

        public IR_Employee_InternalHistoryDao GetR_Employee_InternalHistoryDao() 
		 {
            return new R_Employee_InternalHistoryDao();
        }

        public IOrh_Emp_EmployeeSalaryDao GetOrh_Emp_EmployeeSalaryDao()
         {
            // The employee salary DAO is distinct from the month and year salary item DAOs near
            // the top of the class.
            return new Orh_Emp_EmployeeSalaryDao();
        }

        /// <summary>
        /// This is a different DAO from the RALRINIA_Orh_Emp_EmployeeRecompenceDataDao above, even
        /// though the entity name overlaps. Pick the method by interface type, not by the shared
        /// name.
        /// </summary>
        public IOrh_Rec_EmployeeRecompenceDataDao GetOrh_Rec_EmployeeRecompenceDataDao() 
		 {
            return new Orh_Rec_EmployeeRecompenceDataDao();
        }

        public IR_Job_CareerPathDao GetR_Job_CareerPathDao()
         {
            // R_Job_CareerPathDao, Orh_Emp_DesiredCareerPathsDao and R_DesiredCareerPaths_StepDao
            // are three different types. Note the plural "Paths" in the last two.
            return new R_Job_CareerPathDao();
        }

        public IOrh_Emp_DesiredCareerPathsDao GetOrh_Emp_DesiredCareerPathsDao() 
		 {
            return new Orh_Emp_DesiredCareerPathsDao();
        }

        public IR_DesiredCareerPaths_StepDao GetR_DesiredCareerPaths_StepDao()
         {
            return new R_DesiredCareerPaths_StepDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentDataDao GetOrh_Emp_EmployeeCareerDevelopmentDataDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentDataDao();
        }

        public IOrh_Emp_DesiredGeographicMobilityDao GetOrh_Emp_DesiredGeographicMobilityDao() 
		 {
            // Geographic mobility and business unit mobility have separate DAOs. The business unit
            // one, Orh_Emp_DesiredBusinessUnitMobilityDao, appears further down.
            return new Orh_Emp_DesiredGeographicMobilityDao();
        }

        public IOrh_Com_LearningPlanDao GetOrh_Com_LearningPlanDao()
         {
            // The learning plan DAO stands apart from its objective, action, competence and
            // monitoring DAOs. Each of those is built by its own method, some with R_ link types
            // in between.
            return new Orh_Com_LearningPlanDao();
        }

        public IR_Com_LearningPlan_CompetenceDao GetR_Com_LearningPlan_CompetenceDao() 
		 {
            return new R_Com_LearningPlan_CompetenceDao();
        }

        public IOrh_Hol_WorkingCalendarDao GetOrh_Hol_WorkingCalendarDao() 
		 {
            // Note "WorkingCalendar" here and "WorkingCalendarsDay", with a plural, in the next
            // method. They are unrelated types for the compiler.
            return new Orh_Hol_WorkingCalendarDao();
        }

        public IOrh_Hol_WorkingCalendarsDayDao GetOrh_Hol_WorkingCalendarsDayDao() 
		 {
            return new Orh_Hol_WorkingCalendarsDayDao();
        }

        public IR_Hol_WorkingCalendar_WorkCenterDao GetR_Hol_WorkingCalendar_WorkCenterDao() 
		 {
            // The working calendar has two link DAOs, work center here and agreement further down.
            // Neither is built by the calendar DAO method.
            return new R_Hol_WorkingCalendar_WorkCenterDao();
        }

        public IOrh_Sch_SchedulingCalendarValidityDao GetOrh_Sch_SchedulingCalendarValidityDao() 
		 {
            return new Orh_Sch_SchedulingCalendarValidityDao();
        }

        public IOrh_Sch_EmployeeScheduleRequestDao GetOrh_Sch_EmployeeScheduleRequestDao() 
		 {
            return new Orh_Sch_EmployeeScheduleRequestDao();
        }

        public IOrh_Hol_HolidaysDelegateDao GetOrh_Hol_HolidaysDelegateDao() 
		 {
            // The holidays DAOs are delegate, manage day, period, person max day, request,
            // requests file and type day. A request and its files use two separate DAOs.
            return new Orh_Hol_HolidaysDelegateDao();
        }

        public IOrh_Hol_HolidaysManageDayDao GetOrh_Hol_HolidaysManageDayDao() 
		 {
            return new Orh_Hol_HolidaysManageDayDao();
        }

        public IOrh_Hol_HolidaysPeriodDao GetOrh_Hol_HolidaysPeriodDao() 
		 {
            return new Orh_Hol_HolidaysPeriodDao();
        }

        public IOrh_Hol_HolidaysPersonMaxDayDao GetOrh_Hol_HolidaysPersonMaxDayDao() 
		 {
            return new Orh_Hol_HolidaysPersonMaxDayDao();
        }

        public IOrh_Hol_HolidaysRequestDao GetOrh_Hol_HolidaysRequestDao() 
		 {
            return new Orh_Hol_HolidaysRequestDao();
        }

        public IOrh_Hol_HolidaysRequestsFileDao GetOrh_Hol_HolidaysRequestsFileDao() 
		 {
            return new Orh_Hol_HolidaysRequestsFileDao();
        }

        public IOrh_Hol_HolidaysTypeDayDao GetOrh_Hol_HolidaysTypeDayDao() 
		 {
            return new Orh_Hol_HolidaysTypeDayDao();
        }

        public IR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao GetR_Hol_EmployeeNoWorkingDays_HolidayPeriodDao() 
		 {
            // This link DAO pairs employee no working days with holiday periods. It is separate
            // from Orh_Hol_HolidaysPeriodDao above.
            return new R_Hol_EmployeeNoWorkingDays_HolidayPeriodDao();
        }

        public IR_Hol_WorkingCalendar_AgreementDao GetR_Hol_WorkingCalendar_AgreementDao() 
		 {
            return new R_Hol_WorkingCalendar_AgreementDao();
        }

        public IOrh_Emp_DesiredBusinessUnitMobilityDao GetOrh_Emp_DesiredBusinessUnitMobilityDao() 
		 {
            return new Orh_Emp_DesiredBusinessUnitMobilityDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao GetOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentSectionsStatusDao();
        }

        public IOrh_Job_JobCenterDao GetOrh_Job_JobCenterDao()
         {
            return new Orh_Job_JobCenterDao();
        }

        public IOrh_Com_LearningPlanObjectiveDao GetOrh_Com_LearningPlanObjectiveDao() 
		 {
            return new Orh_Com_LearningPlanObjectiveDao();
        }

        public IR_LearningPlanObjective_CompetenceDao GetR_LearningPlanObjective_CompetenceDao() 
		 {
            return new R_LearningPlanObjective_CompetenceDao();
        }

        public IOrh_Com_LearningPlanActionDao GetOrh_Com_LearningPlanActionDao() 
		 {
            return new Orh_Com_LearningPlanActionDao();
        }

        public IR_Com_LearningPlanAction_LearningPlanObjectiveDao GetR_Com_LearningPlanAction_LearningPlanObjectiveDao() 
		 {
            return new R_Com_LearningPlanAction_LearningPlanObjectiveDao();
        }

        public IOrh_Sch_EmployeeScheduleRealityDao GetOrh_Sch_EmployeeScheduleRealityDao() 
		 {
            // Schedule reality and schedule request are two different DAO types under Orh_Sch_.
            // Night hours and the extra hours DAOs are further separate types.
            return new Orh_Sch_EmployeeScheduleRealityDao();
        }

        public IOrh_Sch_NightHourDao GetOrh_Sch_NightHourDao() 
		 {
            return new Orh_Sch_NightHourDao();
        }

        public IR_Gen_User_CenterDao GetR_Gen_User_CenterDao()
         {
            // User to center links use their own DAO, distinct from Gen_UserDao and from the user
            // privilege link DAO further down.
            return new R_Gen_User_CenterDao();
        }

        public IOrh_Com_CompetenceAppraisalCoachDao GetOrh_Com_CompetenceAppraisalCoachDao() 
		 {
            // The appraisal coach DAO is separate from the other competence appraisal DAOs and is
            // constructed only here.
            return new Orh_Com_CompetenceAppraisalCoachDao();
        }

        public IR_JobOfferTestStage_EmployeeDao GetR_JobOfferTestStage_EmployeeDao() 
		 {
            return new R_JobOfferTestStage_EmployeeDao();
        }

        public IOrh_Job_JobOfferTestStageEvaluationDao GetOrh_Job_JobOfferTestStageEvaluationDao() 
		 {
            return new Orh_Job_JobOfferTestStageEvaluationDao();
        }

        public IR_JobOffer_EmployeeDao GetR_JobOffer_EmployeeDao() 
		 {
            return new R_JobOffer_EmployeeDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentStagesFileDao GetOrh_Emp_EmployeeCareerDevelopmentStagesFileDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentStagesFileDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewDao GetOrh_Emp_EmployeeCareerDevelopmentStagesInterviewDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentStagesInterviewDao();
        }

        public IR_Employee_CareerDevelopmentStageInterviewDao GetR_Employee_CareerDevelopmentStageInterviewDao() 
		 {
            return new R_Employee_CareerDevelopmentStageInterviewDao();
        }

        public IPrj_ActionPlanWorkTimeDao GetPrj_ActionPlanWorkTimeDao() 
		 {
            return new Prj_ActionPlanWorkTimeDao();
        }

        /// <summary>
        /// The CALNEREN_ prefix appears on both the interface and the class, so this pair keeps
        /// matching names.
        /// </summary>
        public ICALNEREN_TipDao GetCALNEREN_TipDao()
         {
            return new CALNEREN_TipDao();
        }

        public IOrh_Sch_ExtraHoursPayedDao GetOrh_Sch_ExtraHoursPayedDao() 
		 {
            // "Payed" is the spelling in both the interface and the class.
            // Orh_Sch_ExtraHoursToPayDao further down is a different type, not a second name for
            // this one.
            return new Orh_Sch_ExtraHoursPayedDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao GetOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao() 
		 {
            return new Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao();
        }

        /// <summary>
        /// The interface carries the IEADS_ prefix, while the class built is BELDANIX_. The method
        /// name follows the class. Callers receive only the IEADS_ interface.
        /// </summary>
        public IEADS_Orh_Emp_EmployeeBulatsTestDao GetBELDANIX_Orh_Emp_EmployeeBulatsTestDao() 
		 {
            return new BELDANIX_Orh_Emp_EmployeeBulatsTestDao();
        }

        public IR_Gen_User_PrivilegeDao GetR_Gen_User_PrivilegeDao()
         {
            // User privileges have a link DAO here and a privilege type DAO further down. The two
            // are built independently.
            return new R_Gen_User_PrivilegeDao();
        }

        public IOrh_Emp_EmployeeCostDao GetOrh_Emp_EmployeeCostDao() 
		 {
            return new Orh_Emp_EmployeeCostDao();
        }

        public IGen_HomepageDao GetGen_HomepageDao()
         {
            return new Gen_HomepageDao();
        }

        public IOrh_Dev_DevelopmentPlanDalbetroDao GetOrh_Dev_DevelopmentPlanDalbetroDao()
         {
            // The Dalbetro plan and its Historic counterpart below are two distinct DAO types, and
            // each method builds only its own.
            return new Orh_Dev_DevelopmentPlanDalbetroDao();
        }

        public IOrh_Dev_DevelopmentPlanDalbetroHistoricDao GetOrh_Dev_DevelopmentPlanDalbetroHistoricDao() {
            return new Orh_Dev_DevelopmentPlanDalbetroHistoricDao();
        }

        public IOrh_Com_LearningPlanCompetenceDao GetOrh_Com_LearningPlanCompetenceDao() {
            // Learning plan competence and its monitoring DAO are separate from the
            // R_Com_LearningPlan_CompetenceDao link above. There are three competence-related
            // types for learning plans.
            return new Orh_Com_LearningPlanCompetenceDao();
        }

        public IOrh_Com_LearningPlanObjectiveMonitoringDao GetOrh_Com_LearningPlanObjectiveMonitoringDao() {
            return new Orh_Com_LearningPlanObjectiveMonitoringDao();
        }

        public IOrh_Com_LearningPlanCompetenceMonitoringDao GetOrh_Com_LearningPlanCompetenceMonitoringDao() {
            return new Orh_Com_LearningPlanCompetenceMonitoringDao();
        }

        /// <summary>
        /// This is the same IEADS_/BELDANIX_ pairing as the Bulats test DAO.
        /// </summary>
        public IEADS_TalentFileDao GetBELDANIX_TalentFileDao() 
		 {
            return new BELDANIX_TalentFileDao();
        }

        public IOrh_Sch_ExtraHoursToPayDao GetOrh_Sch_ExtraHoursToPayDao() {
            // This DAO is distinct from Orh_Sch_ExtraHoursPayedDao. Calling code must pick by the
            // interface it needs.
            return new Orh_Sch_ExtraHoursToPayDao();
        }

        public IR_Employee_MobilityMotivationDao GetR_Employee_MobilityMotivationDao() {
            return new R_Employee_MobilityMotivationDao();
        }

        public IGen_UserLanguageDao GetGen_UserLanguageDao() {
            return new Gen_UserLanguageDao();
        }

        public IOrh_Obj_PerformancePersonalDevelopmentCourseDao GetOrh_Obj_PerformancePersonalDevelopmentCourseDao() {
            // Performance personal development courses and their monitoring are separate Orh_Obj_
            // DAOs, both unrelated to Orh_Tra_GenericCourseDao.
            return new Orh_Obj_PerformancePersonalDevelopmentCourseDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao GetOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao() {
            return new Orh_Emp_EmployeeCareerDevelopmentAssessmentDataDao();
        }

        public IOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao GetOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao() {
            return new Orh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao();
        }

        public IR_Employee_PotentialProfessionalProfileDao GetR_Employee_PotentialProfessionalProfileDao() {
            return new R_Employee_PotentialProfessionalProfileDao();
        }


        public IGen_UserPrivilegeTypeDao GetGen_UserPrivilegeTypeDao() 
		 {
            return new Gen_UserPrivilegeTypeDao();
        }

        public IR_EmployeeCareerDevelopmentProcess_CompetenceDao GetR_EmployeeCareerDevelopmentProcess_CompetenceDao() {
            // The career development process links to competence, to potential professional
            // profile and, at master stage level, to process type through three separate R_ DAOs.
            return new R_EmployeeCareerDevelopmentProcess_CompetenceDao();
        }

        public IOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao GetOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao() {
            return new Orh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao();
        }


        public IPrj_ActionPlanIndicatorsTargetDao GetPrj_ActionPlanIndicatorsTargetDao() 
		 {
            return new Prj_ActionPlanIndicatorsTargetDao();
        }

        public IGen_Report_TemplateDao GetGen_Report_TemplateDao() 
		 {
            // The report template DAO is built like the rest, with a parameterless new and no
            // configuration.
            return new Gen_Report_TemplateDao();
        }
        public IR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao GetR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao() {
            return new R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao();
        }

        public IOrh_Emp_EmployeeShortCVDao GetOrh_Emp_EmployeeShortCVDao()
         {
            // The short CV DAO is another standalone Orh_Emp_Employee type, separate from the
            // employee and employee file DAOs.
            return new Orh_Emp_EmployeeShortCVDao();
        }


        public IR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao GetR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao() {
            return new R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao();
        }

        public IGen_CompanyDao GetGen_CompanyDao() 
		 {
            // The company DAO returns only IGen_CompanyDao. Callers never see the concrete
            // Gen_CompanyDao type.
            return new Gen_CompanyDao();
        }

        public IR_Job_ExternalTrainActionDao GetR_Job_ExternalTrainActionDao() 
		 {
            return new R_Job_ExternalTrainActionDao();
        }

		public IOrh_Tra_GenericAreaDao GetOrh_Tra_GenericAreaDao() 
		 {
            // Orh_Tra_GenericAreaDao and Orh_Job_GenericAreaDao below share the tail of their
            // names but are two different types, reached through two different methods.
            return new Orh_Tra_GenericAreaDao();
        }

        public IR_Job_GenericCourseDao GetR_Job_GenericCourseDao() 
		 {
            // R_Job_GenericCourseDao and R_Job_ExternalTrainActionDao above complete the R_Job_
            // set. Each set member is built only by its own method.
            return new R_Job_GenericCourseDao();
        }

        public IOrh_Job_JobFileDao GetOrh_Job_JobFileDao()
         {
            return new Orh_Job_JobFileDao();
        }

        public IOrh_Job_GenericAreaDao GetOrh_Job_GenericAreaDao() 
		 {
            return new Orh_Job_GenericAreaDao();
        }

        public IR_Rec_FlexRetPeriod_EmployeeDao GetR_Rec_FlexRetPeriod_EmployeeDao() 
		 {
            // The FlexRet DAOs are period, product, product file, process, process file and status
            // change, plus two R_Rec_ links. Each is a fresh instance per call.
            return new R_Rec_FlexRetPeriod_EmployeeDao();
        }

        public IOrh_Rec_FlexRetPeriodDao GetOrh_Rec_FlexRetPeriodDao() 
		 {
            return new Orh_Rec_FlexRetPeriodDao();
        }

        public IOrh_Rec_FlexRetProductDao GetOrh_Rec_FlexRetProductDao() 
		 {
            return new Orh_Rec_FlexRetProductDao();
        }

        public IOrh_Rec_FlexRetProductFileDao GetOrh_Rec_FlexRetProductFileDao() 
		 {
            // Product files and process files below are separate DAO types from the product and
            // process DAOs they are named after.
            return new Orh_Rec_FlexRetProductFileDao();
        }

        public IOrh_Rec_FlexRetProcessDao GetOrh_Rec_FlexRetProcessDao() 
		 {
            return new Orh_Rec_FlexRetProcessDao();
        }

        public IOrh_Rec_FlexRetProcessFileDao GetOrh_Rec_FlexRetProcessFileDao() 
		 {
            return new Orh_Rec_FlexRetProcessFileDao();
        }

        public IOrh_Rec_FlexRetStatusChangeDao GetOrh_Rec_FlexRetStatusChangeDao() 
		 {
            return new Orh_Rec_FlexRetStatusChangeDao();
        }

        public IOrh_Emp_EmployeeInteractionRecordDao GetOrh_Emp_EmployeeInteractionRecordDao() 
		 {
            // The interaction record DAO is an Orh_Emp_Employee type placed among the FlexRet
            // methods. Its position in the class has no effect on its behaviour.
            return new Orh_Emp_EmployeeInteractionRecordDao();
        }

        public IR_Rec_FlexRetPeriod_FlexRetProductDao GetR_Rec_FlexRetPeriod_FlexRetProductDao() 
		 {
            // This link DAO pairs FlexRet periods with products. It is separate from
            // R_Rec_FlexRetPeriod_EmployeeDao and from the period and product DAOs themselves.
            return new R_Rec_FlexRetPeriod_FlexRetProductDao();
        }

        #endregion
    }
}
