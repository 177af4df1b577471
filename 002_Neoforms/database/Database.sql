-- Neo database script for MariaDB (stands in for SQL Server). DBUpdate runs it as
-- Neo.Properties.Resources.Database, one batch between lines GO; 002_Neoforms/database/
-- setup-mariadb.sh loads it into the databases raldavo and DEMO. Tables and columns are the ones
-- the NHibernate mappings of integradbaccess (007_integradbaccess/mappings) name.
DROP TABLE IF EXISTS `BELDANIX_Orh_Emp_EmployeeBulatsTest`;
DROP TABLE IF EXISTS `BELDANIX_TalentFile`;
DROP TABLE IF EXISTS `CALNEREN_Tip`;
DROP TABLE IF EXISTS `Gen_AdministrationItem`;
DROP TABLE IF EXISTS `Gen_AdministrationParameterType`;
DROP TABLE IF EXISTS `Gen_Company`;
DROP TABLE IF EXISTS `Gen_ConfigOption`;
DROP TABLE IF EXISTS `Gen_Homepage`;
DROP TABLE IF EXISTS `Gen_MailAddress`;
DROP TABLE IF EXISTS `Gen_MailArea`;
DROP TABLE IF EXISTS `Gen_MailConstant`;
DROP TABLE IF EXISTS `Gen_MailSentMessage`;
DROP TABLE IF EXISTS `Gen_MailSentMessageAttachment`;
DROP TABLE IF EXISTS `Gen_Report_Template`;
DROP TABLE IF EXISTS `Gen_SystemOptions`;
DROP TABLE IF EXISTS `Gen_User`;
DROP TABLE IF EXISTS `Gen_UserLanguage`;
DROP TABLE IF EXISTS `Gen_UserPrivilegeType`;
DROP TABLE IF EXISTS `Orh_Com_Competence`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceAppraisal`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceAppraisalCoach`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceAppraisalType`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceArea`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceAreaLevel`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceIndicator`;
DROP TABLE IF EXISTS `Orh_Com_CompetenceLevel`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlan`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanAction`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanCompetence`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanCompetenceMonitoring`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanObjective`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanObjectiveAction`;
DROP TABLE IF EXISTS `Orh_Com_LearningPlanObjectiveMonitoring`;
DROP TABLE IF EXISTS `Orh_Dev_DevelopmentPlanDalbetro`;
DROP TABLE IF EXISTS `Orh_Dev_DevelopmentPlanDalbetroHistoric`;
DROP TABLE IF EXISTS `Orh_Emp_DesiredBusinessUnitMobility`;
DROP TABLE IF EXISTS `Orh_Emp_DesiredCareerPaths`;
DROP TABLE IF EXISTS `Orh_Emp_DesiredGeographicMobility`;
DROP TABLE IF EXISTS `Orh_Emp_Employee`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentAssessmentData`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentData`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentMasterStage`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentProcess`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentSectionsStatus`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentStage`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentStagesFile`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCareerDevelopmentStagesInterview`;
DROP TABLE IF EXISTS `Orh_Emp_EmpCareerDevStagesInterviewExternalAssistant`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeConference`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeCost`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeFile`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeInOut`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeInteractionRecord`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeOtherConference`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeePhoto`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeePublication`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeRelative`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeResearch`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeSalary`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeSalaryMonthItem`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeSalaryYearItem`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeShortCV`;
DROP TABLE IF EXISTS `Orh_Emp_EmployeeTeaching`;
DROP TABLE IF EXISTS `Orh_Emp_Language`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysDelegate`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysManageDay`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysPeriod`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysPersonMaxDay`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysRequest`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysRequestsFile`;
DROP TABLE IF EXISTS `Orh_Hol_HolidaysTypeDay`;
DROP TABLE IF EXISTS `Orh_Hol_WorkingCalendar`;
DROP TABLE IF EXISTS `Orh_Hol_WorkingCalendarsDay`;
DROP TABLE IF EXISTS `Orh_Job_GenericArea`;
DROP TABLE IF EXISTS `Orh_Job_Job`;
DROP TABLE IF EXISTS `Orh_Job_JobCenter`;
DROP TABLE IF EXISTS `Orh_Job_JobFile`;
DROP TABLE IF EXISTS `Orh_Job_JobOffer`;
DROP TABLE IF EXISTS `Orh_Job_JobOfferTestStage`;
DROP TABLE IF EXISTS `Orh_Job_JobOfferTestStageEvaluation`;
DROP TABLE IF EXISTS `Orh_Job_JobOrgChart`;
DROP TABLE IF EXISTS `Orh_Job_LockedField`;
DROP TABLE IF EXISTS `Orh_Obj_PerformancePeriod`;
DROP TABLE IF EXISTS `Orh_Obj_PerformancePeriodPersonalInstance`;
DROP TABLE IF EXISTS `Orh_Obj_PerformancePersonalDevelopmentCourse`;
DROP TABLE IF EXISTS `Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring`;
DROP TABLE IF EXISTS `Orh_Rec_EmployeeRecompenceData`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetPeriod`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetProcess`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetProcessFile`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetProduct`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetProductFile`;
DROP TABLE IF EXISTS `Orh_Rec_FlexRetStatusChange`;
DROP TABLE IF EXISTS `Orh_Sch_EmployeeScheduleReality`;
DROP TABLE IF EXISTS `Orh_Sch_EmployeeScheduleRequest`;
DROP TABLE IF EXISTS `Orh_Sch_ExtraHoursPayed`;
DROP TABLE IF EXISTS `Orh_Sch_ExtraHoursToPay`;
DROP TABLE IF EXISTS `Orh_Sch_NightHour`;
DROP TABLE IF EXISTS `Orh_Sch_SchedulingCalendarValidity`;
DROP TABLE IF EXISTS `Orh_Tra_GenericArea`;
DROP TABLE IF EXISTS `Orh_Tra_GenericCourse`;
DROP TABLE IF EXISTS `Orh_Tra_GenericTrainingCenter`;
DROP TABLE IF EXISTS `Orh_Tra_GenericTrainingCenters_ExternalMonitor`;
DROP TABLE IF EXISTS `Orh_Tra_GenericTrainingMaterial`;
DROP TABLE IF EXISTS `Orh_Tra_TrainingAppraisalsZALVAVIA`;
DROP TABLE IF EXISTS `Orh_Tra_TrainingGroup`;
DROP TABLE IF EXISTS `Prj_ActionPlanAction`;
DROP TABLE IF EXISTS `Prj_ActionPlanArea`;
DROP TABLE IF EXISTS `Prj_ActionPlanDocument`;
DROP TABLE IF EXISTS `Prj_ActionPlanIndicator`;
DROP TABLE IF EXISTS `Prj_ActionPlanIndicatorsHistory`;
DROP TABLE IF EXISTS `Prj_ActionPlanIndicatorsTarget`;
DROP TABLE IF EXISTS `Prj_ActionPlanItem`;
DROP TABLE IF EXISTS `Prj_ActionPlanItemApprovalHistory`;
DROP TABLE IF EXISTS `Prj_ActionPlanItemInternalHistory`;
DROP TABLE IF EXISTS `Prj_ActionPlanItemProgress`;
DROP TABLE IF EXISTS `Prj_ActionPlanWorkTime`;
DROP TABLE IF EXISTS `Prj_SYREREN_Accounting`;
DROP TABLE IF EXISTS `RALRINIA_Orh_Emp_EmployeeRecompenceData`;
DROP TABLE IF EXISTS `RALRINIA_Orh_Rec_RecompenceData`;
DROP TABLE IF EXISTS `RALRINIA_Orh_Rec_RecompenceGroup`;
DROP TABLE IF EXISTS `RALRINIA_Orh_Rec_SalaryReviewInstance`;
DROP TABLE IF EXISTS `R_ActionPlanItem_Employee`;
DROP TABLE IF EXISTS `R_Com_LearningPlanAction_LearningPlanObjective`;
DROP TABLE IF EXISTS `R_Com_LearningPlan_Competence`;
DROP TABLE IF EXISTS `R_Competence_Course`;
DROP TABLE IF EXISTS `R_Competence_Material`;
DROP TABLE IF EXISTS `R_DesiredCareerPaths_Step`;
DROP TABLE IF EXISTS `R_EmpCareerDevProcessMasterStage_EmpCareerDevProcessType`;
DROP TABLE IF EXISTS `R_EmployeeCareerDevelopmentProcess_Competence`;
DROP TABLE IF EXISTS `R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile`;
DROP TABLE IF EXISTS `R_Employee_CareerDevelopmentStageInterview`;
DROP TABLE IF EXISTS `R_Employee_Competence`;
DROP TABLE IF EXISTS `R_Employee_ExternalExperience`;
DROP TABLE IF EXISTS `R_Employee_ExternalTrainAction`;
DROP TABLE IF EXISTS `R_Employee_InternalHistory`;
DROP TABLE IF EXISTS `R_Employee_Job`;
DROP TABLE IF EXISTS `R_Employee_Language`;
DROP TABLE IF EXISTS `R_Employee_MobilityMotivation`;
DROP TABLE IF EXISTS `R_Employee_PotentialProfessionalProfile`;
DROP TABLE IF EXISTS `R_Employee_Qualification`;
DROP TABLE IF EXISTS `R_Gen_User_Center`;
DROP TABLE IF EXISTS `R_Gen_User_Homepage`;
DROP TABLE IF EXISTS `R_Gen_User_Privilege`;
DROP TABLE IF EXISTS `R_Hol_EmployeeNoWorkingDays_HolidayPeriod`;
DROP TABLE IF EXISTS `R_Hol_WorkingCalendar_Agreement`;
DROP TABLE IF EXISTS `R_Hol_WorkingCalendar_WorkCenter`;
DROP TABLE IF EXISTS `R_JobOfferTestStage_Employee`;
DROP TABLE IF EXISTS `R_JobOffer_Employee`;
DROP TABLE IF EXISTS `R_Job_CareerPath`;
DROP TABLE IF EXISTS `R_Job_Competence`;
DROP TABLE IF EXISTS `R_Job_ExternalExperience`;
DROP TABLE IF EXISTS `R_Job_ExternalTrainAction`;
DROP TABLE IF EXISTS `R_Job_GenericCourse`;
DROP TABLE IF EXISTS `R_Job_Language`;
DROP TABLE IF EXISTS `R_Job_Qualification`;
DROP TABLE IF EXISTS `R_LearningPlanObjective_Competence`;
DROP TABLE IF EXISTS `R_PerformancePeriodPersonalInstance_CompetenceAppraisal`;
DROP TABLE IF EXISTS `R_RALRINIA_Employee_RecompenceGroup`;
DROP TABLE IF EXISTS `R_Rec_FlexRetPeriod_Employee`;
DROP TABLE IF EXISTS `R_Rec_FlexRetPeriod_FlexRetProduct`;
DROP TABLE IF EXISTS `R_Tra_TrainingGroup_Employee`;
DROP TABLE IF EXISTS `R_Tra_TrainingGroup_ExternalTrainer`;
DROP TABLE IF EXISTS `R_Tra_TrainingGroup_InternalTrainer`;
GO
CREATE TABLE `BELDANIX_Orh_Emp_EmployeeBulatsTest` (
  `pk_EmployeeBulatsTestID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Value` DOUBLE NOT NULL DEFAULT 0,
  `File` LONGBLOB NULL,
  `FileName` TEXT NULL,
  `LastUpdate` DATETIME(6) NOT NULL,
  `fk_EmployeeBulatsTestEmployeeID` INT NULL,
  `fk_EmployeeBulatsTestLanguageID` INT NULL,
  `fk_EmployeeBulatsTestResultID` INT NULL,
  PRIMARY KEY (`pk_EmployeeBulatsTestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `BELDANIX_TalentFile` (
  `pk_TalentFileID` INT NOT NULL AUTO_INCREMENT,
  `TalentReport` LONGBLOB NULL,
  `TalentReportName` TEXT NULL,
  `TalentReportSize` INT NULL,
  `TalentReportDate` DATETIME(6) NULL,
  `TalentReportDescription` TEXT NULL,
  `IndividualFeedback` LONGBLOB NULL,
  `IndividualFeedbackName` TEXT NULL,
  `IndividualFeedbackSize` INT NULL,
  `IndividualFeedbackDate` DATETIME(6) NULL,
  `IndividualFeedbackDescription` TEXT NULL,
  `Manager` LONGBLOB NULL,
  `ManagerName` TEXT NULL,
  `ManagerSize` INT NULL,
  `ManagerDate` DATETIME(6) NULL,
  `ManagerDescription` TEXT NULL,
  `Interests` LONGBLOB NULL,
  `InterestsName` TEXT NULL,
  `InterestsSize` INT NULL,
  `InterestsDate` DATETIME(6) NULL,
  `InterestsDescription` TEXT NULL,
  `fk_TalentFileEmployeeID` INT NULL,
  PRIMARY KEY (`pk_TalentFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `CALNEREN_Tip` (
  `pk_TipID` INT NOT NULL AUTO_INCREMENT,
  `TipText` TEXT NULL,
  `TipModule` CHAR(1) NOT NULL,
  `TipPriority` INT NULL,
  `TipLastShownDate` DATETIME(6) NULL,
  `TipHasButton` TINYINT(1) NOT NULL DEFAULT 0,
  `TipButtonText` TEXT NULL,
  `TipButtonDestination` TEXT NULL,
  `TipShowInterval` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_TipID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_AdministrationItem` (
  `pk_AdmID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `OrderCode` INT NULL,
  `Remarks` TEXT NULL,
  `ItemCode` TEXT NULL,
  `EditionStatus` INT NULL,
  `fk_AdmParentID` INT NULL,
  `fk_AdmParTypeID` INT NULL,
  PRIMARY KEY (`pk_AdmID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_AdministrationParameterType` (
  `pk_AdministrationParameterTypeID` VARCHAR(100) NOT NULL,
  `Name` TEXT NULL,
  PRIMARY KEY (`pk_AdministrationParameterTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_Company` (
  `pk_CompanyID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Code` TEXT NULL,
  `Domain` TEXT NULL,
  `Banner` TEXT NULL,
  `Logo` TEXT NULL,
  `Splash` TEXT NULL,
  PRIMARY KEY (`pk_CompanyID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_ConfigOption` (
  `pk_ConfigOptionID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Value` TEXT NULL,
  `fk_ConfigOptionUserID` INT NULL,
  PRIMARY KEY (`pk_ConfigOptionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_Homepage` (
  `pk_HomepageID` INT NOT NULL AUTO_INCREMENT,
  `Title` TEXT NULL,
  `FileName` TEXT NULL,
  `Type` CHAR(1) NULL,
  `IsDefaultPage` TINYINT(1) NULL,
  PRIMARY KEY (`pk_HomepageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_MailAddress` (
  `pk_MailAddressID` VARCHAR(100) NOT NULL,
  `Mail` TEXT NULL,
  `Smtp` TEXT NULL,
  `User` TEXT NULL,
  `Pwd` TEXT NULL,
  `IsAuth` TINYINT(1) NULL,
  PRIMARY KEY (`pk_MailAddressID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_MailArea` (
  `pk_MailAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `IsVisible` TINYINT(1) NULL,
  PRIMARY KEY (`pk_MailAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_MailConstant` (
  `pk_MailConstantID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `IsMessage` TINYINT(1) NOT NULL DEFAULT 0,
  `IsActive` TINYINT(1) NOT NULL DEFAULT 0,
  `Subject` TEXT NULL,
  `Body` TEXT NULL,
  `IsSynchronize` TINYINT(1) NULL,
  `HoursBefore` INT NULL,
  `HoursAfter` INT NULL,
  `IsRepetitive` TINYINT(1) NULL,
  `Destination` TEXT NULL,
  `IsVisible` TINYINT(1) NULL,
  PRIMARY KEY (`pk_MailConstantID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_MailSentMessage` (
  `pk_MailSentMessageID` INT NOT NULL AUTO_INCREMENT,
  `Sender` TEXT NULL,
  `To` TEXT NULL,
  `CC` TEXT NULL,
  `BCC` TEXT NULL,
  `Subject` TEXT NULL,
  `Body` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `User` TEXT NULL,
  `fk_MailSentMessageMailConstantID` INT NULL,
  PRIMARY KEY (`pk_MailSentMessageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_MailSentMessageAttachment` (
  `pk_MailSentMessageAttachmentID` INT NOT NULL AUTO_INCREMENT,
  `FileName` TEXT NULL,
  `FileSize` INT NOT NULL DEFAULT 0,
  `File` LONGBLOB NULL,
  `fk_MailSentMessageAttachmentMailSentID` INT NULL,
  PRIMARY KEY (`pk_MailSentMessageAttachmentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_Report_Template` (
  `pk_ReportTemplateID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Template` TEXT NULL,
  PRIMARY KEY (`pk_ReportTemplateID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_SystemOptions` (
  `pk_SysOptionName` VARCHAR(100) NOT NULL,
  `SysOptionDescription` TEXT NULL,
  `SysOptionValue` TEXT NULL,
  PRIMARY KEY (`pk_SysOptionName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_User` (
  `pk_UserID` INT NOT NULL AUTO_INCREMENT,
  `Login` TEXT NULL,
  `Password` TEXT NULL,
  `IsAdmin` TINYINT(1) NOT NULL DEFAULT 0,
  `CanViewAllStructure` TINYINT(1) NULL,
  `LastLogin` DATETIME(6) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `Inactive` TINYINT(1) NULL,
  `CanBeImpersonated` TINYINT(1) NULL,
  `FailedLoginAttempts` INT NULL,
  `DateCreated` DATETIME(6) NULL,
  `DateNotified` DATETIME(6) NULL,
  `InactiveDateStart` DATETIME(6) NULL,
  `IsExternalUser` TINYINT(1) NULL,
  `fk_UserEmployeeID` INT NULL,
  `fk_UserUserLanguageID` INT NULL,
  `HRManagerInsensitive` TINYINT(1) NULL,
  PRIMARY KEY (`pk_UserID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_UserLanguage` (
  `pk_UserLanguageID` VARCHAR(100) NOT NULL,
  `Description` TEXT NULL,
  `IsDefault` TINYINT(1) NULL,
  PRIMARY KEY (`pk_UserLanguageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Gen_UserPrivilegeType` (
  `pk_UserPrivilegeTypeID` VARCHAR(100) NOT NULL,
  `Description` TEXT NULL,
  PRIMARY KEY (`pk_UserPrivilegeTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_Competence` (
  `pk_CompetenceID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `Language` TINYINT(1) NULL,
  `Status` CHAR(1) NOT NULL,
  `EnglishName` TEXT NULL,
  `EnglishRemarks` TEXT NULL,
  `DevelopmentGuide` TEXT NULL,
  `EnglishDevelopmentGuide` TEXT NULL,
  `IsLateral` TINYINT(1) NULL,
  `SkillType` INT NULL,
  `MaxValidDays` INT NULL,
  `HiddenInWeb` TINYINT(1) NULL,
  `ShowIfInProfile` TINYINT(1) NULL,
  `ShowIfInCollaboratorProfile` TINYINT(1) NULL,
  `fk_CompetenceAreaID` INT NULL,
  PRIMARY KEY (`pk_CompetenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceAppraisal` (
  `pk_CompetenceAppraisalID` INT NOT NULL AUTO_INCREMENT,
  `Period` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0,
  `Begin` DATETIME(6) NOT NULL,
  `End` DATETIME(6) NOT NULL,
  `SendDate` DATETIME(6) NULL,
  `ResponsePeriodIsClosed` TINYINT(1) NOT NULL DEFAULT 0,
  `ViewResultIsOpened` TINYINT(1) NOT NULL DEFAULT 0,
  `GlobalStatus` CHAR(1) NOT NULL,
  `Strength` TEXT NULL,
  `DevelopmentNeed` TEXT NULL,
  `ViewAppraisalSimple` TINYINT(1) NOT NULL DEFAULT 0,
  `Is360` TINYINT(1) NULL,
  `HasAgreement` TINYINT(1) NULL,
  `fk_CompetenceAppraisalTypeID` INT NULL,
  `fk_CompetenceAppraisalAppraiseeID` INT NULL,
  `fk_CompetenceAppraisalAppraisorID` INT NULL,
  PRIMARY KEY (`pk_CompetenceAppraisalID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceAppraisalCoach` (
  `pk_CompetenceAppraisalCoachID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`pk_CompetenceAppraisalCoachID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceAppraisalType` (
  `pk_CompetenceAppraisalTypeID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `AppraisorType` INT NULL,
  PRIMARY KEY (`pk_CompetenceAppraisalTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceArea` (
  `pk_CompetenceAreaID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `Languages` TINYINT(1) NOT NULL DEFAULT 0,
  `Status` CHAR(1) NOT NULL,
  `EnglishName` TEXT NULL,
  `EnglishRemarks` TEXT NULL,
  `IsTechnical` TINYINT(1) NOT NULL DEFAULT 0,
  `IsLateral` TINYINT(1) NULL,
  `fk_CompetenceAreaParentID` INT NULL,
  PRIMARY KEY (`pk_CompetenceAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceAreaLevel` (
  `pk_CompetenceAreaLevelID` INT NOT NULL AUTO_INCREMENT,
  `Number` INT NOT NULL DEFAULT 0,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `fk_CompetenceAreaLevelAreaID` INT NULL,
  PRIMARY KEY (`pk_CompetenceAreaLevelID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceIndicator` (
  `pk_CompetenceIndicatorID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `KeyPoints` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `IsReverse` TINYINT(1) NOT NULL DEFAULT 0,
  `fk_CompetenceIndicatorCompetenceID` INT NULL,
  PRIMARY KEY (`pk_CompetenceIndicatorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_CompetenceLevel` (
  `pk_CompetenceLevelID` INT NOT NULL AUTO_INCREMENT,
  `Number` INT NOT NULL DEFAULT 0,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `fk_CompetenceLevelCompetenceID` INT NULL,
  PRIMARY KEY (`pk_CompetenceLevelID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlan` (
  `pk_LearningPlanID` INT NOT NULL AUTO_INCREMENT,
  `AppraisalID` INT NULL,
  `Period` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0,
  `Begin` DATETIME(6) NOT NULL,
  `End` DATETIME(6) NOT NULL,
  `SendDate` DATETIME(6) NULL,
  `GlobalStatus` CHAR(1) NOT NULL,
  `fk_LearningPlanCompetenceAppraisalID` INT NULL,
  `Remarks` TEXT NULL,
  `fk_LearningPlanEmployeeID` INT NULL,
  `fk_LearningPlanDevelopmentProcessID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanAction` (
  `pk_LearningPlanActionID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Status` CHAR(1) NULL,
  `Agreement` TINYINT(1) NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `Duration` DOUBLE NULL,
  `IsOnTheJob` TINYINT(1) NULL,
  `fk_LearningPlanActionLearningPlanID` INT NULL,
  `TrainingRequestID` INT NULL,
  `AreaID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanActionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanCompetence` (
  `pk_LearningPlanCompetenceID` INT NOT NULL AUTO_INCREMENT,
  `Description` TEXT NULL,
  `Progress` INT NULL,
  `CompromiseDate` DATETIME(6) NULL,
  `Type` CHAR(1) NOT NULL,
  `fk_LearningPlanCompetenceCompetenceID` INT NULL,
  `fk_LearningPlanCompetenceLearningPlanID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanCompetenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanCompetenceMonitoring` (
  `pk_LearningPlanCompetenceMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_LearningPlanCompetenceMonitoringLearningPlanCompetenceID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanCompetenceMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanObjective` (
  `pk_LearningPlanObjectiveID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `Evidence` TEXT NULL,
  `Progress` INT NULL,
  `CompromiseDate` DATETIME(6) NULL,
  `Obstacles` TEXT NULL,
  `HelpingSources` TEXT NULL,
  `fk_LearningPlanObjectiveLearningPlanID` INT NULL,
  `Type` CHAR(1) NULL,
  PRIMARY KEY (`pk_LearningPlanObjectiveID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanObjectiveAction` (
  `pk_LearningPlanObjectiveActionID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `Progress` INT NULL,
  `fk_LearningPlanObjectiveActionObjectiveID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanObjectiveActionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Com_LearningPlanObjectiveMonitoring` (
  `pk_LearningPlanObjectiveMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_LearningPlanObjectiveMonitoringLearningPlanObjectiveID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanObjectiveMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Dev_DevelopmentPlanDalbetro` (
  `pk_DevelopmentPlanDalbetroID` INT NOT NULL AUTO_INCREMENT,
  `EmpLevel` DOUBLE NOT NULL DEFAULT 0,
  `JobLevel` DOUBLE NOT NULL DEFAULT 0,
  `Description` TEXT NULL,
  `ExpectedResults` TEXT NULL,
  `ObtainedResults` TEXT NULL,
  `EmpLevelAfterPlan` DOUBLE NULL,
  `Date` DATETIME(6) NULL,
  `Period` INT NOT NULL DEFAULT 0,
  `JobName` TEXT NULL,
  `CourseInfoRequestDate` DATETIME(6) NULL,
  `fk_DevelopmentPlanDalbetroCompetenceID` INT NULL,
  `fk_DevelopmentPlanDalbetroEmployeeID` INT NULL,
  PRIMARY KEY (`pk_DevelopmentPlanDalbetroID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Dev_DevelopmentPlanDalbetroHistoric` (
  `pk_DevelopmentPlanDalbetroHistoricID` INT NOT NULL AUTO_INCREMENT,
  `EmpLevel` DOUBLE NOT NULL DEFAULT 0,
  `JobLevel` DOUBLE NOT NULL DEFAULT 0,
  `Period` INT NOT NULL DEFAULT 0,
  `JobName` TEXT NULL,
  `Develop` TINYINT(1) NOT NULL DEFAULT 0,
  `fk_DevelopmentPlanDalbetroHistoricEmployeeID` INT NULL,
  `fk_DevelopmentPlanDalbetroHistoricCompetenceID` INT NULL,
  PRIMARY KEY (`pk_DevelopmentPlanDalbetroHistoricID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_DesiredBusinessUnitMobility` (
  `pk_DesiredBusinessUnitMobilityID` INT NOT NULL AUTO_INCREMENT,
  `DesiredOrder` INT NULL,
  `Remarks` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_DesiredBusinessUnitMobilityBusinessUnitID` INT NULL,
  `fk_DesiredBusinessUnitMobilityTimeToStayID` INT NULL,
  `fk_DesiredBusinessUnitMobilityEmployeeID` INT NULL,
  PRIMARY KEY (`pk_DesiredBusinessUnitMobilityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_DesiredCareerPaths` (
  `pk_DesiredCareerPathsID` INT NOT NULL AUTO_INCREMENT,
  `DesiredOrder` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  `fk_DesiredCareerPathsEmployeeID` INT NULL,
  `LastUpdate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_DesiredCareerPathsID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_DesiredGeographicMobility` (
  `pk_DesiredGeographicMobilityID` INT NOT NULL AUTO_INCREMENT,
  `DesiredOrder` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  `LastUpdate` DATETIME(6) NULL,
  `BeginDate` DATETIME(6) NULL,
  `fk_DesiredGeographicMobilityRegionID` INT NULL,
  `fk_DesiredGeographicMobilityTimeToStayID` INT NULL,
  `fk_DesiredGeographicMobilityEmployeeID` INT NULL,
  PRIMARY KEY (`pk_DesiredGeographicMobilityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_Employee` (
  `pk_EmpID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Code2` TEXT NULL,
  `Name` TEXT NULL,
  `Surname` TEXT NULL,
  `CardID` TEXT NULL,
  `HealthID` TEXT NULL,
  `BirthDate` DATETIME(6) NULL,
  `Gender` CHAR(1) NULL,
  `Address` TEXT NULL,
  `PostalCode` TEXT NULL,
  `City` TEXT NULL,
  `Region` TEXT NULL,
  `Email` TEXT NULL,
  `WorkPhoneNumber` TEXT NULL,
  `WorkMobilePhoneNumber` TEXT NULL,
  `Extension` TEXT NULL,
  `PersonalPhoneNumber` TEXT NULL,
  `PersonalMobilePhoneNumber` TEXT NULL,
  `PersonalEmail` TEXT NULL,
  `Fax` TEXT NULL,
  `Status` CHAR(1) NOT NULL,
  `IsInactive` TINYINT(1) NOT NULL DEFAULT 0,
  `EndContract` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  `PhotoPath` TEXT NULL,
  `CostPerHour` DOUBLE NULL,
  `ReceiveCurriculum` DATETIME(6) NULL,
  `LastInterview` DATETIME(6) NULL,
  `EnterDate` DATETIME(6) NULL,
  `CivilStatus` TEXT NULL,
  `CivilStatusDate` DATETIME(6) NULL,
  `LastUserUpdate` DATETIME(6) NULL,
  `LastApproval` DATETIME(6) NULL,
  `LastApprovalUser` TEXT NULL,
  `EnterDateCompany` DATETIME(6) NULL,
  `EnterDateType` DATETIME(6) NULL,
  `EnterDatePerformanceProcess` DATETIME(6) NULL,
  `RemarksEmployee` TEXT NULL,
  `LastUpdateManager` DATETIME(6) NULL,
  `LastUpdateManagerUser` TEXT NULL,
  `TaxPayerID` TEXT NULL,
  `IsInterestedInRecruitmentProcess` TINYINT(1) NULL,
  `Web` TEXT NULL,
  `IsHandicapped` TINYINT(1) NULL,
  `HandicapPercentage` FLOAT NULL,
  `fk_EmpContractTypeID` INT NULL,
  `fk_EmpCostCenterID` INT NULL,
  `fk_EmpProfessionalGroupID` INT NULL,
  `fk_EmpSalaryGroupID` INT NULL,
  `fk_EmpTypeID` INT NULL,
  `fk_EmpWorkCenterID` INT NULL,
  `fk_EmpWorkLevelID` INT NULL,
  `fk_EmpWorkSubdivisionID` INT NULL,
  `fk_EmpGroupID` INT NULL,
  `fk_EmpNacionality1ID` INT NULL,
  `fk_EmpNacionality2ID` INT NULL,
  `fk_EmpCountryID` INT NULL,
  `fk_EmpCareerDevelopmentManagerID` INT NULL,
  `fk_EmpHRManagerID` INT NULL,
  `CareerDevelopmentStatus` CHAR(1) NULL,
  `fk_EmpProfessionalProfileID` INT NULL,
  `IsIntegrated` TINYINT(1) NULL,
  `fk_EmpCompanyID` INT NULL,
  PRIMARY KEY (`pk_EmpID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentAssessmentData` (
  `fk_EmployeeCareerDevelopmentAssessmentDataEmployeeId` INT NOT NULL,
  `pk_EmployeeCareerDevelopmentAssessmentDataType` CHAR(1) NOT NULL,
  `PersonalInformation` TEXT NULL,
  `ExpAndTrainingEval` TEXT NULL,
  `InterestsAndMotivations` TEXT NULL,
  `ProfessionalPosition` TEXT NULL,
  `FutureEvolutionAndDeadlines` TEXT NULL,
  `ImproveProjectsParticipation` TINYINT(1) NULL,
  `ImproveProjectsParticipationRemarks` TEXT NULL,
  `ProfessionalCareerRecommendations` TEXT NULL,
  `ActionPlanRecommendations` TEXT NULL,
  `fk_EmployeeCareerDevelopmentAssessmentDataPotentialID` INT NULL,
  `ActionPlanStrengthsAndNeeds` TEXT NULL,
  PRIMARY KEY (`fk_EmployeeCareerDevelopmentAssessmentDataEmployeeId`, `pk_EmployeeCareerDevelopmentAssessmentDataType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentData` (
  `pk_EmployeeCareerDevelopmentDataID` INT NOT NULL AUTO_INCREMENT,
  `RequestDate` DATETIME(6) NULL,
  `RevisionDate` DATETIME(6) NULL,
  `RevisorName` TEXT NULL,
  `Remarks` TEXT NULL,
  `HRBPStatus` CHAR(1) NOT NULL,
  `HRBPStatusDate` DATETIME(6) NULL,
  `HRBPName` TEXT NULL,
  `HRBPRemarks` TEXT NULL,
  `DirectorStatus` CHAR(1) NOT NULL,
  `DirectorStatusDate` DATETIME(6) NULL,
  `DirectorName` TEXT NULL,
  `DirectorRemarks` TEXT NULL,
  `MoveJob` TINYINT(1) NULL,
  `MoveFunctional` TINYINT(1) NULL,
  `MoveBU` TINYINT(1) NULL,
  `MoveLocal` TINYINT(1) NULL,
  `MoveEurope` TINYINT(1) NULL,
  `MoveWorldwide` TINYINT(1) NULL,
  `MoveMotivationGeo` TEXT NULL,
  `MoveMotivationBU` TEXT NULL,
  `MoveMotivationJob` TEXT NULL,
  `MoveMotivationFunctional` TEXT NULL,
  `MoveDate` DATETIME(6) NULL,
  `MoveBUHR` TINYINT(1) NULL,
  `MoveLocalHR` TINYINT(1) NULL,
  `MoveEuropeHR` TINYINT(1) NULL,
  `MoveWorldwideHR` TINYINT(1) NULL,
  `DateStartInCurrentJob` DATETIME(6) NULL,
  `More2YearsOtherCountries` TINYINT(1) NULL,
  `More2DifferentFunctions` TINYINT(1) NULL,
  `More2DifferentDivisions` TINYINT(1) NULL,
  `MoveJobHR` TINYINT(1) NULL,
  `MoveFunctionalHR` TINYINT(1) NULL,
  `fk_EmployeeCareerDevelopmentDataEmployeeID` INT NULL,
  `fk_EmployeeCareerDevelopmentDataRevisorID` INT NULL,
  `fk_EmployeeCareerDevelopmentDataProffesionID` INT NULL,
  `HRBPMobility` TINYINT(1) NULL,
  `DirectorMobility` TINYINT(1) NULL,
  `fk_EmployeeCareerDevelopmentDataHRBPNoMobilityReasonID` INT NULL,
  `fk_EmployeeCareerDevelopmentDataDirectorNoMobilityReasonID` INT NULL,
  `RequestRemarks` TEXT NULL,
  `HRBPMobilityAllowedDate` DATETIME(6) NULL,
  `DirectorMobilityAllowedDate` DATETIME(6) NULL,
  `DateStartInCurrentFunction` DATETIME(6) NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentDataID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData` (
  `pk_EmpCareerDevInternalMobilityID` INT NOT NULL AUTO_INCREMENT,
  `Type` CHAR(1) NOT NULL,
  `Duration` INT NULL,
  `Date` DATETIME(6) NULL,
  `fk_EmpCareerDevInternalMobilityCareerDevelopmentProcessID` INT NULL,
  `fk_EmpCareerDevInternalMobilityFunctionalAreaID` INT NULL,
  `fk_EmpCareerDevInternalMobilityBandID` INT NULL,
  `fk_EmpCareerDevInternalMobilityCompanyID` INT NULL,
  `fk_EmpCareerDevInternalMobilityCountryID` INT NULL,
  PRIMARY KEY (`pk_EmpCareerDevInternalMobilityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentMasterStage` (
  `pk_EmployeeCareerDevelopmentMasterStageID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `Type` TEXT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentMasterStageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentProcess` (
  `pk_EmployeeCareerDevelopmentProcessID` INT NOT NULL AUTO_INCREMENT,
  `Status` CHAR(1) NOT NULL,
  `CreatorFullname` TEXT NULL,
  `CreationDate` DATETIME(6) NOT NULL,
  `LastUpdate` DATETIME(6) NULL,
  `LastUpdateEmployee` TEXT NULL,
  `Remarks` TEXT NULL,
  `fk_EmployeeCareerDevelopmentProcessTypeID` INT NULL,
  `fk_EmployeeCareerDevelopmentProcessCreatorID` INT NULL,
  `fk_EmployeeCareerDevelopmentProcessEmployeeID` INT NULL,
  `fk_EmployeeCareerDevelopmentProcessCurrentStageID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentProcessID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentSectionsStatus` (
  `pk_EmployeeCareerDevelopmentSectionsStatusID` INT NOT NULL AUTO_INCREMENT,
  `FunctionalMobilitySectionStatus` TINYINT(1) NULL,
  `GeographicalMobilitySectionStatus` TINYINT(1) NULL,
  `BusinessUnitMobilitySectionStatus` TINYINT(1) NULL,
  `TrainingSectionStatus` TINYINT(1) NULL,
  `LanguagesSectionStatus` TINYINT(1) NULL,
  `ReferencesSectionStatus` TINYINT(1) NULL,
  `WorkExperienceSectionStatus` TINYINT(1) NULL,
  `QualificationsSectionStatus` TINYINT(1) NULL,
  `JobMobilitySectionStatus` TINYINT(1) NULL,
  `fk_EmployeeCareerDevelopmentSectionsStatusEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentSectionsStatusID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentStage` (
  `pk_EmployeeCareerDevelopmentStageID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `StartDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `Order` INT NULL,
  `Status` CHAR(1) NOT NULL,
  `fk_EmployeeCareerDevelopmentStageMasterStageID` INT NULL,
  `fk_EmployeeCareerDevelopmentStageProcessID` INT NULL,
  `ConclusionCareerManager` TEXT NULL,
  `ConclusionEmployee` TEXT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentStageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentStagesFile` (
  `pk_EmployeeCareerDevelopmentStagesFileID` INT NOT NULL AUTO_INCREMENT,
  `File` LONGBLOB NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `IsPublic` TINYINT(1) NULL,
  `fk_EmployeeCareerDevelopmentStagesFileStageID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentStagesFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCareerDevelopmentStagesInterview` (
  `pk_EmployeeCareerDevelopmentStagesInterviewID` INT NOT NULL AUTO_INCREMENT,
  `Place` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `PlannedDuration` TEXT NULL,
  `Description` TEXT NULL,
  `Status` CHAR(1) NOT NULL,
  `StatusRemarks` TEXT NULL,
  `fk_EmployeeCareerDevelopmentStagesInterviewStageID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentStagesInterviewID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmpCareerDevStagesInterviewExternalAssistant` (
  `pk_CareerDevInterviewExternalAssistantID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Surname` TEXT NULL,
  `Email` TEXT NULL,
  `Phone` TEXT NULL,
  `IsInterviewer` TINYINT(1) NULL,
  `NotificationDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  `fk_CareerDevInterviewExternalAssistantStageInterviewID` INT NULL,
  PRIMARY KEY (`pk_CareerDevInterviewExternalAssistantID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeConference` (
  `pk_EmployeeConferenceID` INT NOT NULL AUTO_INCREMENT,
  `Type` INT NOT NULL DEFAULT 0,
  `Author` TEXT NULL,
  `ContributionTitle` TEXT NULL,
  `Organization` TEXT NULL,
  `Title` TEXT NULL,
  `ISSNorISBN` TEXT NULL,
  `Volume` TEXT NULL,
  `StartPage` INT NULL,
  `EndPage` INT NULL,
  `Place` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `Editorial` TEXT NULL,
  `Year` INT NULL,
  `Remarks` TEXT NULL,
  `fk_EmployeeConferenceParticipationTypeID` INT NULL,
  `fk_EmployeeConferenceCategoryTypeID` INT NULL,
  `fk_EmployeeConferenceConferenceTypeID` INT NULL,
  `fk_EmployeeConferenceEmployeeID` INT NULL,
  `fk_EmployeeConferenceCountryID` INT NULL,
  PRIMARY KEY (`pk_EmployeeConferenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeCost` (
  `pk_EmployeeCostID` INT NOT NULL AUTO_INCREMENT,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NULL,
  `GrossSalary` TEXT NULL,
  `VariableSalary` TEXT NULL,
  `SocialSecurity` TEXT NULL,
  `Accidents` TEXT NULL,
  `Training` TEXT NULL,
  `Bonus` TEXT NULL,
  `MedicalInsurance` TEXT NULL,
  `Others` TEXT NULL,
  `fk_EmployeeCostEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCostID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeFile` (
  `fk_EmployeeFileFileID` INT NOT NULL,
  `pk_EmployeeFileIsNotConsolidated` TINYINT(1) NOT NULL,
  `Name` TEXT NULL,
  `Size` INT NOT NULL DEFAULT 0,
  `Type` CHAR(1) NULL,
  `Desc` TEXT NULL,
  `IsCompressed` TINYINT(1) NULL,
  `File` LONGBLOB NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `SectionType` CHAR(1) NULL,
  `fk_EmployeeFileEmployeeID` INT NULL,
  PRIMARY KEY (`fk_EmployeeFileFileID`, `pk_EmployeeFileIsNotConsolidated`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeInOut` (
  `fk_EmployeeInOutEmployeeId` INT NOT NULL,
  `pk_EmployeeInOutInDate` DATETIME(6) NOT NULL,
  `OutDate` DATETIME(6) NULL,
  `OutNotes` TEXT NULL,
  `DailyPercent` DOUBLE NULL,
  `fk_EmployeeInOutInReasonID` INT NULL,
  `fk_EmployeeInOutEmpContractTypeID` INT NULL,
  `fk_EmployeeInOutEmpContractCenterID` INT NULL,
  `fk_EmployeeInOutOutReasonID` INT NULL,
  `fk_EmployeeInOutAgreementID` INT NULL,
  PRIMARY KEY (`fk_EmployeeInOutEmployeeId`, `pk_EmployeeInOutInDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeInteractionRecord` (
  `pk_EmployeeInteractionRecordID` INT NOT NULL AUTO_INCREMENT,
  `Type` CHAR(1) NOT NULL,
  `Origin` CHAR(1) NOT NULL,
  `Destination` CHAR(1) NOT NULL,
  `DateTime` DATETIME(6) NOT NULL,
  `Description` TEXT NULL,
  `fk_EmployeeInteractionRecordEmployeeID` INT NULL,
  `fk_EmployeeInteractionRecordJobID` INT NULL,
  `fk_EmployeeInteractionRecordFlexRetProcessID` INT NULL,
  PRIMARY KEY (`pk_EmployeeInteractionRecordID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeOtherConference` (
  `pk_EmployeeOtherConferenceID` INT NOT NULL AUTO_INCREMENT,
  `Title` TEXT NULL,
  `Organization` TEXT NULL,
  `Place` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `fk_EmployeeOtherConferenceEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeOtherConferenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeePhoto` (
  `pk_EmployeePhotoID` INT NOT NULL AUTO_INCREMENT,
  `Image` LONGBLOB NULL,
  `ImageNew` LONGBLOB NULL,
  PRIMARY KEY (`pk_EmployeePhotoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeePublication` (
  `pk_EmployeePublicationID` INT NOT NULL AUTO_INCREMENT,
  `Author` TEXT NULL,
  `Title` TEXT NULL,
  `Name` TEXT NULL,
  `Volume` TEXT NULL,
  `StartPage` INT NULL,
  `EndPage` INT NULL,
  `Editorial` TEXT NULL,
  `Year` INT NULL,
  `ISSNorISBN` TEXT NULL,
  `fk_EmployeePublicationCountryID` INT NULL,
  PRIMARY KEY (`pk_EmployeePublicationID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeRelative` (
  `fk_EmployeeRelativeRelativeID` INT NOT NULL,
  `pk_EmployeeRelativeIsNotConsolidated` TINYINT(1) NOT NULL,
  `Name` TEXT NULL,
  `Surname` TEXT NULL,
  `Gender` CHAR(1) NOT NULL,
  `CardID` TEXT NULL,
  `AdoptionDate` DATETIME(6) NULL,
  `BirthDate` DATETIME(6) NULL,
  `BirthPlace` TEXT NULL,
  `Type` INT NOT NULL DEFAULT 0,
  `Handicap` INT NULL,
  `IRPFApplication` INT NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `BirthCountry` TEXT NULL,
  `fk_EmployeeRelativeEmployeeID` INT NULL,
  `fk_EmployeeRelativeNacionality1ID` INT NULL,
  `fk_EmployeeRelativeNacionality2ID` INT NULL,
  PRIMARY KEY (`fk_EmployeeRelativeRelativeID`, `pk_EmployeeRelativeIsNotConsolidated`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeResearch` (
  `pk_EmployeeResearchID` INT NOT NULL AUTO_INCREMENT,
  `Title` TEXT NULL,
  `FundingOrganisations` TEXT NULL,
  `Involvements` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `Duration` DOUBLE NULL,
  `MainResearcher` TEXT NULL,
  `ResponsabilityOther` TEXT NULL,
  `Remarks` TEXT NULL,
  `fk_EmployeeResearchNotificationTypeID` INT NULL,
  `fk_EmployeeResearchProjectTypeID` INT NULL,
  `fk_EmployeeResearchResponsabilityID` INT NULL,
  `fk_EmployeeResearchEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeResearchID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeSalary` (
  `pk_EmployeeSalaryID` INT NOT NULL AUTO_INCREMENT,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NULL,
  `ConceptValue` TEXT NULL,
  `fk_EmployeeSalaryEmployeeID` INT NULL,
  `fk_EmployeeSalarySalaryConceptID` INT NULL,
  PRIMARY KEY (`pk_EmployeeSalaryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeSalaryMonthItem` (
  `pk_EmployeeSalaryMonthItemID` INT NOT NULL AUTO_INCREMENT,
  `Month` INT NOT NULL DEFAULT 0,
  `Year` INT NOT NULL DEFAULT 0,
  `Quantity` TEXT NULL,
  `FileDate` DATETIME(6) NULL,
  `File` LONGBLOB NULL,
  `Type` INT NULL,
  PRIMARY KEY (`pk_EmployeeSalaryMonthItemID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeSalaryYearItem` (
  `fk_EmployeeSalaryYearItemEmpID` INT NOT NULL,
  `pk_EmployeeSalaryYearItemDate` DATETIME(6) NOT NULL,
  `GrossSalary` TEXT NULL,
  `BaseSalary` TEXT NULL,
  `EarnedSalary` TEXT NULL,
  `Plus1` TEXT NULL,
  `Plus2` TEXT NULL,
  `Plus3` TEXT NULL,
  `Plus4` TEXT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_EmployeeSalaryYearItemEmpID`, `pk_EmployeeSalaryYearItemDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeShortCV` (
  `pk_EmployeeShortCVID` INT NOT NULL AUTO_INCREMENT,
  `UrlPicture` TEXT NULL,
  `ShortCv` TEXT NULL,
  `LastUpdate` DATETIME(6) NOT NULL,
  `RawXml` TEXT NULL,
  `fk_EmployeeShortCVEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeShortCVID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_EmployeeTeaching` (
  `pk_EmployeeTeachingID` INT NOT NULL AUTO_INCREMENT,
  `Organization` TEXT NULL,
  `Title` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `Hours` DOUBLE NULL,
  `Remarks` TEXT NULL,
  `fk_EmployeeTeachingEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeTeachingID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Emp_Language` (
  `pk_LanguageID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `IsNotCompulsory` TINYINT(1) NULL,
  PRIMARY KEY (`pk_LanguageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysDelegate` (
  `fk_HolidaysDelegatePersonId` INT NOT NULL,
  `fk_HolidaysDelegateDelegateId` INT NOT NULL,
  `Type` CHAR(1) NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  PRIMARY KEY (`fk_HolidaysDelegatePersonId`, `fk_HolidaysDelegateDelegateId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysManageDay` (
  `pk_HolidaysManageDayID` INT NOT NULL AUTO_INCREMENT,
  `UseNatural` TINYINT(1) NULL,
  `fk_HolidaysManageDayTypeID` INT NULL,
  PRIMARY KEY (`pk_HolidaysManageDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysPeriod` (
  `pk_HolidaysPeriodID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`pk_HolidaysPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysPersonMaxDay` (
  `pk_HolidaysPersonMaxDayID` INT NOT NULL AUTO_INCREMENT,
  `MaxDays` DOUBLE NULL,
  `fk_HolidaysPersonMaxDayTypeID` INT NULL,
  `fk_HolidaysPersonMaxDayPersonID` INT NULL,
  `fk_HolidaysPersonMaxDayHolidayPeriodID` INT NULL,
  PRIMARY KEY (`pk_HolidaysPersonMaxDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysRequest` (
  `pk_HolidaysRequestID` INT NOT NULL AUTO_INCREMENT,
  `Status` INT NOT NULL DEFAULT 0,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `TimeMeasureUnit` CHAR(1) NULL,
  `Days` DOUBLE NULL,
  `Remarks` TEXT NULL,
  `RejectedReason` TEXT NULL,
  `HalfDayDate` DATETIME(6) NULL,
  `NoWorkingDays` DOUBLE NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `LastUpdateEmployee` TEXT NULL,
  `LastUpdateDateResponsible` DATETIME(6) NULL,
  `LastUpdateEmployeeResponsible` TEXT NULL,
  `fk_HolidaysRequestTypeID` INT NULL,
  `fk_HolidaysRequestEmployeeID` INT NULL,
  `fk_HolidaysRequestHolidayPeriodID` INT NULL,
  PRIMARY KEY (`pk_HolidaysRequestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysRequestsFile` (
  `pk_HolidaysRequestsFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsCompressed` TINYINT(1) NOT NULL DEFAULT 0,
  `File` LONGBLOB NULL,
  `fk_HolidaysRequestsFileHolidayRequestID` INT NULL,
  PRIMARY KEY (`pk_HolidaysRequestsFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_HolidaysTypeDay` (
  `pk_HolidaysTypeDayID` INT NOT NULL AUTO_INCREMENT,
  `PeriodID` INT NOT NULL DEFAULT 0,
  `Days` DOUBLE NULL,
  `fk_HolidaysTypeDayTypeID` INT NULL,
  `fk_HolidaysTypeDayAgreementID` INT NULL,
  PRIMARY KEY (`pk_HolidaysTypeDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_WorkingCalendar` (
  `pk_WorkingCalendarID` INT NOT NULL AUTO_INCREMENT,
  `CalendarName` TEXT NULL,
  PRIMARY KEY (`pk_WorkingCalendarID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Hol_WorkingCalendarsDay` (
  `pk_WorkingCalendarsDayID` INT NOT NULL AUTO_INCREMENT,
  `BeginDay` DATETIME(6) NOT NULL,
  `EndDay` DATETIME(6) NOT NULL,
  `Description` TEXT NULL,
  `Remarks` TEXT NULL,
  `IsHoliday` TINYINT(1) NOT NULL DEFAULT 0,
  `Hours` DOUBLE NULL,
  `Shift1Start` DATETIME(6) NULL,
  `Shift1End` DATETIME(6) NULL,
  `Shift2Start` DATETIME(6) NULL,
  `Shift2End` DATETIME(6) NULL,
  `SchedulingType` CHAR(1) NULL,
  `fk_WorkingCalendarsDayTypeID` INT NULL,
  `fk_WorkingCalendarsDayWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_WorkingCalendarsDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_GenericArea` (
  `pk_GenericAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Code` TEXT NULL,
  `Status` CHAR(1) NULL,
  `Remarks` TEXT NULL,
  `fk_GenericAreaParentID` INT NULL,
  PRIMARY KEY (`pk_GenericAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_Job` (
  `pk_JobID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Code` TEXT NULL,
  `Status` CHAR(1) NOT NULL,
  `Department` TINYINT(1) NOT NULL DEFAULT 0,
  `PermanentCapability` TINYINT(1) NOT NULL DEFAULT 0,
  `PermanentDays` INT NULL,
  `Color` INT NULL,
  `Mission` TEXT NULL,
  `Dimenssion` TEXT NULL,
  `Roles` TEXT NULL,
  `IsTrainingCenter` TINYINT(1) NOT NULL DEFAULT 0,
  `Address` TEXT NULL,
  `PhoneNumber` TEXT NULL,
  `Fax` TEXT NULL,
  `ReleaseDate` DATETIME(6) NULL,
  `ReleaseNotes` TEXT NULL,
  `AlternativeHeaderName` TEXT NULL,
  `City` TEXT NULL,
  `Country` TEXT NULL,
  `Assessment` TEXT NULL,
  `Vacancies` INT NULL,
  `VacanciesWebPublication` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  `IsTechnical` TINYINT(1) NULL,
  `IsType` TINYINT(1) NULL,
  `IsLocked` TINYINT(1) NULL,
  `fk_JobParentID` INT NULL,
  `fk_JobGenericJobID` INT NULL,
  `fk_JobProffesionID` INT NULL,
  `fk_JobWorkCenterID` INT NULL,
  `fk_JobFunctionID` INT NULL,
  `fk_JobClassificationID` INT NULL,
  `fk_JobSalaryLevelID` INT NULL,
  `fk_JobGenericAreaID` INT NULL,
  PRIMARY KEY (`pk_JobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobCenter` (
  `pk_JobCenterID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `fk_JobCenterCountryID` INT NULL,
  `fk_JobCenterDivisionID` INT NULL,
  PRIMARY KEY (`pk_JobCenterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobFile` (
  `pk_JobFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Size` INT NOT NULL DEFAULT 0,
  `Type` CHAR(1) NULL,
  `Desc` TEXT NULL,
  `IsCompressed` TINYINT(1) NULL,
  `File` LONGBLOB NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_JobFileJobID` INT NULL,
  PRIMARY KEY (`pk_JobFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobOffer` (
  `pk_JobOfferID` INT NOT NULL AUTO_INCREMENT,
  `VacanciesNumber` INT NULL,
  `Status` CHAR(1) NOT NULL,
  `CreationDate` DATETIME(6) NOT NULL,
  `PublishDateInternalChannel` DATETIME(6) NULL,
  `PublishDateExternalChannel` DATETIME(6) NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `BeginProcessDate` DATETIME(6) NULL,
  `EndProcessDate` DATETIME(6) NULL,
  `InternalCVReceptionEndDate` DATETIME(6) NULL,
  `ExternalCVReceptionEndDate` DATETIME(6) NULL,
  `IncorporationRemarks` TEXT NULL,
  `ContractLength` TEXT NULL,
  `WorkingDayHours` TEXT NULL,
  `EmployeeSubstituted` TEXT NULL,
  `SalaryRangeMin` INT NULL,
  `SalaryRangeMax` INT NULL,
  `SalaryRemarks` TEXT NULL,
  `ForInternalChannel` TINYINT(1) NOT NULL DEFAULT 0,
  `ForExternalChannel` TINYINT(1) NOT NULL DEFAULT 0,
  `RecruitmentProcessRemarks` TEXT NULL,
  `ApplyVisibility` TINYINT(1) NOT NULL DEFAULT 0,
  `fk_JobOfferRecruiterID` INT NULL,
  `fk_JobOfferJobID` INT NULL,
  `fk_JobOfferActiveJobID` INT NULL,
  `fk_JobOfferJobTypeID` INT NULL,
  `fk_JobOfferCategoryID` INT NULL,
  `fk_JobOfferContractTypeID` INT NULL,
  `fk_JobOfferWorkingDayTypeID` INT NULL,
  `fk_JobOfferSalaryMinQualificationLevelID` INT NULL,
  `fk_JobOfferSalaryMinExperienceTimeID` INT NULL,
  `fk_JobOfferCompanyID` INT NULL,
  `fk_JobOfferJobCenterID` INT NULL,
  `fk_JobOfferTargetGroupID` INT NULL,
  `fk_JobOfferProfessionalProfileID` INT NULL,
  `Skills` TEXT NULL,
  `IsFromIntegration` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_JobOfferID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobOfferTestStage` (
  `pk_JobOfferTestStageID` INT NOT NULL AUTO_INCREMENT,
  `QuestionText` TEXT NULL,
  `Remarks` TEXT NULL,
  `Order` INT NULL,
  `StageID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_JobOfferTestStageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobOfferTestStageEvaluation` (
  `pk_JobOfferTestStageEvaluationID` INT NOT NULL AUTO_INCREMENT,
  `ReviewerEvaluation` CHAR(1) NULL,
  `ReviewerRemarks` TEXT NULL,
  `Status` CHAR(1) NULL,
  `RuledOut` TINYINT(1) NULL,
  `fk_JobOfferTestStageEvaluationEmployeeID` INT NULL,
  `StageID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_JobOfferTestStageEvaluationID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_JobOrgChart` (
  `pk_JobOrgChartID` INT NOT NULL AUTO_INCREMENT,
  `File` LONGBLOB NULL,
  `Image` LONGBLOB NULL,
  `ImageWidth` INT NULL,
  `ImageHeight` INT NULL,
  `Name` TEXT NULL,
  `IsDefault` TINYINT(1) NOT NULL DEFAULT 0,
  `LastUpdate` DATETIME(6) NOT NULL,
  `IsVisibleOnWeb` TINYINT(1) NULL,
  PRIMARY KEY (`pk_JobOrgChartID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Job_LockedField` (
  `fk_LockedFieldGenericJobID` INT NOT NULL,
  `pk_LockedFieldLockedField` VARCHAR(100) NOT NULL,
  PRIMARY KEY (`fk_LockedFieldGenericJobID`, `pk_LockedFieldLockedField`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Obj_PerformancePeriod` (
  `pk_PerformancePeriodID` INT NOT NULL AUTO_INCREMENT,
  `Year` TEXT NULL,
  `Description` TEXT NULL,
  `CompromiseDateScheduledStageGlobal` DATETIME(6) NULL,
  `CompromiseDateDevelopmentStageGlobal` DATETIME(6) NULL,
  `CompromiseDateScheduledStageIndividual` DATETIME(6) NULL,
  `CompromiseDateDevelopmentStageIndividual` DATETIME(6) NULL,
  `Status` CHAR(1) NOT NULL,
  `GlobalInstanceStage` INT NULL,
  `CompromiseDateCompetenceAppraisal` DATETIME(6) NULL,
  `StartDateCompetenceAppraisal` DATETIME(6) NULL,
  `Type` INT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `CompromiseDateEvaluationStageIndividual` DATETIME(6) NULL,
  `RecompenceReferenceDate` DATETIME(6) NULL,
  `fk_PerformancePeriodPeriodRelatedID` INT NULL,
  PRIMARY KEY (`pk_PerformancePeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Obj_PerformancePeriodPersonalInstance` (
  `pk_PerformancePeriodPersonalInstanceID` INT NOT NULL AUTO_INCREMENT,
  `ResponsabilitiesJobID` INT NULL,
  `Stage` INT NOT NULL DEFAULT 0,
  `StageStatus` INT NOT NULL DEFAULT 0,
  `Status` CHAR(1) NOT NULL,
  `LastUpdateEmployeeID` TEXT NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `MatrixCell` TEXT NULL,
  `InitialResult` DOUBLE NULL,
  `CalibrateResult` DOUBLE NULL,
  `HasGeneralObjectives` TINYINT(1) NULL,
  `HasIndividualObjectives` TINYINT(1) NULL,
  `HasGlobalEvaluation` TINYINT(1) NULL,
  `Allow360` TINYINT(1) NULL,
  `EmployeeRemarks` TEXT NULL,
  `AppraisorRemarks` TEXT NULL,
  `GlobalEvaluationRemarks` TEXT NULL,
  `AppraisorType` INT NULL,
  `HasAutoevaluation` TINYINT(1) NULL,
  `HasResponsabilitiesEvaluation` TINYINT(1) NULL,
  `HasViewObjResultPermission` TINYINT(1) NULL,
  `HasViewRespResultPermission` TINYINT(1) NULL,
  `HasViewCompResultPermission` TINYINT(1) NULL,
  `HasViewLeaderResultPermission` TINYINT(1) NULL,
  `ConclusionsColRemarks` TEXT NULL,
  `RespAgreement` TINYINT(1) NULL,
  `ColAgreement` TINYINT(1) NULL,
  `fk_PerformancePeriodPersonalInstanceEmployeeID` INT NULL,
  `fk_PerformancePeriodPersonalInstanceAppraisorID` INT NULL,
  `fk_PerformancePeriodPersonalInstanceJobID` INT NULL,
  `fk_PerformancePeriodPersonalInstancePeriodID` INT NULL,
  `CreationDate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_PerformancePeriodPersonalInstanceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Obj_PerformancePersonalDevelopmentCourse` (
  `pk_PerformancePersonalDevelopmentCourseID` INT NOT NULL AUTO_INCREMENT,
  `CourseID` INT NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `Competences` TEXT NULL,
  `PlanningStart` DATETIME(6) NULL,
  `PlanningEnd` DATETIME(6) NULL,
  `Status` CHAR(1) NOT NULL,
  `OntheJob` TINYINT(1) NULL,
  `TrainingRequest` INT NULL,
  `Duration` DOUBLE NULL,
  `ResponsibleAgree` TINYINT(1) NULL,
  `KnowledgeType` INT NULL,
  `TrainingType` INT NULL,
  `Progress` INT NULL,
  `fk_PerformancePersonalDevelopmentCoursePersonalInstanceID` INT NULL,
  PRIMARY KEY (`pk_PerformancePersonalDevelopmentCourseID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring` (
  `pk_PerformancePersonalDevelopmentCourseMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_PerformancePersonalDevelopmentCourseMonitoringCourseID` INT NULL,
  PRIMARY KEY (`pk_PerformancePersonalDevelopmentCourseMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_EmployeeRecompenceData` (
  `fk_EmployeeRecompenceDataEmployeeID` INT NOT NULL,
  `pk_EmployeeRecompenceDataDate` DATETIME(6) NOT NULL,
  `GrossSalary` DOUBLE NOT NULL DEFAULT 0,
  `BaseSalary` DOUBLE NOT NULL DEFAULT 0,
  `EarnedSalary` DOUBLE NOT NULL DEFAULT 0,
  `Plus` DOUBLE NOT NULL DEFAULT 0,
  `Plus2` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_EmployeeRecompenceDataEmployeeID`, `pk_EmployeeRecompenceDataDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetPeriod` (
  `pk_FlexRetPeriodID` INT NOT NULL AUTO_INCREMENT,
  `StartDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Deadline` DATETIME(6) NULL,
  `Status` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`pk_FlexRetPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetProcess` (
  `pk_FlexRetProcessID` INT NOT NULL AUTO_INCREMENT,
  `Remarks` TEXT NULL,
  `LastUpdate` DATETIME(6) NOT NULL,
  `LastUpdateEmpName` TEXT NULL,
  `fk_FlexRetProcessPeriodID` INT NULL,
  `fk_FlexRetProcessEmployeeID` INT NULL,
  `fk_FlexRetProcessProductID` INT NULL,
  PRIMARY KEY (`pk_FlexRetProcessID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetProcessFile` (
  `pk_FlexRetProcessFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `File` LONGBLOB NULL,
  `LastUpdate` DATETIME(6) NULL,
  `LastUpdateEmpName` TEXT NULL,
  `Description` TEXT NULL,
  `fk_FlexRetProcessFileProcessID` INT NULL,
  PRIMARY KEY (`pk_FlexRetProcessFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetProduct` (
  `pk_FlexRetProductID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Type` INT NOT NULL DEFAULT 0,
  `Periodicity` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0,
  `Instructions` TEXT NULL,
  `Description` TEXT NULL,
  `HRRemarks` TEXT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`pk_FlexRetProductID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetProductFile` (
  `pk_FlexRetProductFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `File` LONGBLOB NULL,
  `LastUpdate` DATETIME(6) NULL,
  `Description` TEXT NULL,
  `fk_FlexRetProductFileProductID` INT NULL,
  PRIMARY KEY (`pk_FlexRetProductFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Rec_FlexRetStatusChange` (
  `pk_FlexRetStatusChangeID` INT NOT NULL AUTO_INCREMENT,
  `Status` INT NOT NULL DEFAULT 0,
  `Date` DATETIME(6) NOT NULL,
  `EmpName` TEXT NULL,
  `fk_FlexRetStatusChangeProcessID` INT NULL,
  PRIMARY KEY (`pk_FlexRetStatusChangeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_EmployeeScheduleReality` (
  `pk_EmployeeScheduleRealityID` INT NOT NULL AUTO_INCREMENT,
  `DayDate` DATETIME(6) NOT NULL,
  `Start` DATETIME(6) NOT NULL,
  `End` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `Status` CHAR(1) NOT NULL,
  `DateSended` DATETIME(6) NULL,
  `DateVerified` DATETIME(6) NULL,
  `fk_EmployeeScheduleRealityEmployeeID` INT NULL,
  `fk_EmployeeScheduleRealityWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_EmployeeScheduleRealityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_EmployeeScheduleRequest` (
  `pk_EmployeeScheduleRequestID` INT NOT NULL AUTO_INCREMENT,
  `DayDate` DATETIME(6) NOT NULL,
  `Start` DATETIME(6) NOT NULL,
  `End` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `Status` CHAR(1) NOT NULL,
  `fk_EmployeeScheduleRequestEmployeeID` INT NULL,
  `fk_EmployeeScheduleRequestWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_EmployeeScheduleRequestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_ExtraHoursPayed` (
  `pk_ExtraHoursPayedID` INT NOT NULL AUTO_INCREMENT,
  `Month` DATETIME(6) NOT NULL,
  `HoursPayed` DOUBLE NOT NULL DEFAULT 0,
  `QuantityPayed` DOUBLE NULL,
  `Status` CHAR(1) NOT NULL,
  `DateSended` DATETIME(6) NULL,
  `DateVerified` DATETIME(6) NULL,
  `fk_ExtraHoursPayedEmployeeID` INT NULL,
  `fk_ExtraHoursPayedWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_ExtraHoursPayedID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_ExtraHoursToPay` (
  `pk_ExtraHoursToPayID` INT NOT NULL AUTO_INCREMENT,
  `DayDate` DATETIME(6) NOT NULL,
  `DayHoursToPay` DOUBLE NULL,
  `NightHoursToPay` DOUBLE NULL,
  `Status` CHAR(1) NOT NULL,
  `DateSended` DATETIME(6) NULL,
  `DateVerified` DATETIME(6) NULL,
  `fk_ExtraHoursToPayEmployeeID` INT NULL,
  `fk_ExtraHoursToPayWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_ExtraHoursToPayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_NightHour` (
  `pk_NightHourID` INT NOT NULL AUTO_INCREMENT,
  `Start` DATETIME(6) NULL,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `fk_NightHourWorkCenterID` INT NULL,
  PRIMARY KEY (`pk_NightHourID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Sch_SchedulingCalendarValidity` (
  `pk_SchedulingCalendarValidityID` INT NOT NULL AUTO_INCREMENT,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Status` CHAR(1) NOT NULL,
  `fk_SchedulingCalendarValidityWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_SchedulingCalendarValidityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_GenericArea` (
  `pk_GenericAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Code` TEXT NULL,
  `Remarks` TEXT NULL,
  `WebIndex` INT NULL,
  `WebIndexName` TEXT NULL,
  `fk_GenericAreaParentID` INT NULL,
  `fk_GenericAreaResponsibleEmployeeID` INT NULL,
  PRIMARY KEY (`pk_GenericAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_GenericCourse` (
  `pk_GenericCourseID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `HasPractices` TINYINT(1) NOT NULL DEFAULT 0,
  `Status` CHAR(1) NOT NULL,
  `CenterId` INT NULL,
  `Goals` TEXT NULL,
  `ObjectiveGroup` TEXT NULL,
  `Contents` TEXT NULL,
  `Modality` CHAR(1) NULL,
  `Organization` CHAR(1) NULL,
  `Duration` DOUBLE NULL,
  `Notes` TEXT NULL,
  `File` LONGBLOB NULL,
  `FileName` TEXT NULL,
  `Url` TEXT NULL,
  `Prerrequisites` TEXT NULL,
  `OnTheJob` TINYINT(1) NULL,
  `HasAssessment` TINYINT(1) NULL,
  `HiddenInWeb` TINYINT(1) NULL,
  `DistanceHours` DOUBLE NULL,
  `InPersonHours` DOUBLE NULL,
  `ElearningHours` DOUBLE NULL,
  `Cost` DOUBLE NULL,
  `fk_GenericCourseGenericAreaID` INT NULL,
  PRIMARY KEY (`pk_GenericCourseID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_GenericTrainingCenter` (
  `pk_GenericTrainingCenterID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Address` TEXT NULL,
  `City` TEXT NULL,
  `Region` TEXT NULL,
  `Country` TEXT NULL,
  `ZipCode` TEXT NULL,
  `Phone` TEXT NULL,
  `Fax` TEXT NULL,
  `Email` TEXT NULL,
  `ContactPerson` TEXT NULL,
  `Type` TEXT NULL,
  `Notes` TEXT NULL,
  `IsPrivate` TINYINT(1) NULL,
  `IsInternal` TINYINT(1) NULL,
  `Status` CHAR(1) NOT NULL,
  `RuledOutDate` DATETIME(6) NULL,
  `CIFCode` TEXT NULL,
  `Clause` TEXT NULL,
  `CertificateFile` LONGBLOB NULL,
  `CertificateFileName` TEXT NULL,
  `Phone2` TEXT NULL,
  `ContactPersonEmail` TEXT NULL,
  PRIMARY KEY (`pk_GenericTrainingCenterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_GenericTrainingCenters_ExternalMonitor` (
  `pk_GenericTrainingCentersExternalMonitorID` INT NOT NULL AUTO_INCREMENT,
  `Surname` TEXT NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `IdCard` TEXT NULL,
  `Email` TEXT NULL,
  `Qualifications` TEXT NULL,
  `PhoneNumber` TEXT NULL,
  PRIMARY KEY (`pk_GenericTrainingCentersExternalMonitorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_GenericTrainingMaterial` (
  `pk_GenericTrainingMaterialID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Goals` TEXT NULL,
  `Contents` TEXT NULL,
  `Path` TEXT NULL,
  `IsGroup` TINYINT(1) NOT NULL DEFAULT 0,
  `ShortDescription` TEXT NULL,
  `Type` CHAR(1) NULL,
  `File` LONGBLOB NULL,
  `FileName` TEXT NULL,
  PRIMARY KEY (`pk_GenericTrainingMaterialID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_TrainingAppraisalsZALVAVIA` (
  `pk_TrainingAppraisalsZALVAVIAID` INT NOT NULL AUTO_INCREMENT,
  `EmployeeID` INT NULL,
  `LevelE_1a` DOUBLE NULL,
  `LevelE_1b` DOUBLE NULL,
  `LevelE_1c` DOUBLE NULL,
  `LevelE_1d` DOUBLE NULL,
  `LevelE_2a` DOUBLE NULL,
  `LevelE_2b` DOUBLE NULL,
  `LevelE_2c` DOUBLE NULL,
  `LevelE_2d` DOUBLE NULL,
  `LevelE_3a` DOUBLE NULL,
  `LevelE_3b` DOUBLE NULL,
  `LevelE_3c` DOUBLE NULL,
  `LevelGlobal` DOUBLE NULL,
  `EmployeeRemarks` TEXT NULL,
  `EmployeeBeginDate` DATETIME(6) NULL,
  `EmployeeDate` DATETIME(6) NULL,
  `EmployeeEndDate` DATETIME(6) NULL,
  `EmployeeStatus` CHAR(1) NULL,
  `LevelR_1` DOUBLE NULL,
  `ResponsibleRemarks` TEXT NULL,
  `ResponsibleBeginDate` DATETIME(6) NULL,
  `ResponsibleDate` DATETIME(6) NULL,
  `ResponsibleEndDate` DATETIME(6) NULL,
  `ResponsibleStatus` CHAR(1) NULL,
  `Status` CHAR(1) NULL,
  `AnonymousAppraisalsNumber` INT NULL,
  `fk_TrainingAppraisalsZALVAVIAResponsibleID` INT NULL,
  `fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId` INT NULL,
  `fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId` INT NULL,
  PRIMARY KEY (`pk_TrainingAppraisalsZALVAVIAID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Orh_Tra_TrainingGroup` (
  `pk_TrainingGroupID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Finished` TINYINT(1) NULL,
  `HasDeadline` TINYINT(1) NOT NULL DEFAULT 0,
  `DeadlineDays` SMALLINT NOT NULL DEFAULT 0,
  `PlannedBegin` DATETIME(6) NULL,
  `PlannedEnd` DATETIME(6) NULL,
  `PlannedDurationHours` DOUBLE NULL,
  `PlannedDurationDays` DOUBLE NULL,
  `ActualBegin` DATETIME(6) NULL,
  `ActualEnd` DATETIME(6) NULL,
  `ActualDurationHours` DOUBLE NULL,
  `ActualDurationDays` DOUBLE NULL,
  `ActualSchedule` TEXT NULL,
  `ActualDurationLabourHours` DOUBLE NULL,
  `ActualNonLabourCost` DOUBLE NULL,
  `ActualTrainerInt` DOUBLE NULL,
  `ActualTrainerExt` DOUBLE NULL,
  `ActualTrainerNotes` TEXT NULL,
  `ActualEmployeeWagesInt` DOUBLE NULL,
  `ActualEmployeeWagesExt` DOUBLE NULL,
  `ActualEmployeeWagesNotes` TEXT NULL,
  `Place` TEXT NULL,
  `Notes` TEXT NULL,
  `Status` CHAR(1) NULL,
  `CancelDate` DATETIME(6) NULL,
  `CancelNotes` TEXT NULL,
  `RenewalDiscarded` TINYINT(1) NULL,
  `SubventionType` SMALLINT NOT NULL DEFAULT 0,
  `AppraisalLanguage` INT NULL,
  PRIMARY KEY (`pk_TrainingGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanAction` (
  `pk_ActionPlanActionID` INT NOT NULL AUTO_INCREMENT,
  `Agreement` TEXT NULL,
  `Deadline` DATETIME(6) NULL,
  `Hours` DOUBLE NULL,
  `Remarks` TEXT NULL,
  `State` CHAR(1) NULL,
  `FullfilmentRemarks` TEXT NULL,
  `CreationDate` DATETIME(6) NULL,
  `LastUpdateEmployee` TEXT NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `fk_ActionPlanActionResponsibleID` INT NULL,
  `fk_ActionPlanActionItemID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanActionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanArea` (
  `pk_ActionPlanAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Notes` TEXT NULL,
  `Status` CHAR(1) NULL,
  `fk_ActionPlanAreaParentAreaID` INT NULL,
  `fk_ActionPlanAreaResponsibleID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanDocument` (
  `pk_ActionPlanDocumentID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Visibility` CHAR(1) NULL,
  `EmployeeLastUpdate` TEXT NULL,
  `Size` INT NOT NULL DEFAULT 0,
  `Description` TEXT NULL,
  `File` LONGBLOB NULL,
  `IsCompressed` TINYINT(1) NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_ActionPlanDocumentActionPlanItemsID` INT NULL,
  `fk_ActionPlanDocumentTypeID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanDocumentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanIndicator` (
  `pk_ActionPlanIndicatorID` INT NOT NULL AUTO_INCREMENT,
  `Type` CHAR(1) NOT NULL,
  `Name` TEXT NULL,
  `Trend` CHAR(1) NOT NULL,
  `Target` DOUBLE NULL,
  `DateReference` DATETIME(6) NULL,
  `RevisionSchedule` INT NULL,
  `Remarks` TEXT NULL,
  `fk_ActionPlanIndicatorReferenceIndicatorID` INT NULL,
  `IsFixed` TINYINT(1) NULL,
  `fk_ActionPlanIndicatorActionPlanItemID` INT NULL,
  `fk_ActionPlanIndicatorActionPlanIndicatorParentID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanIndicatorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanIndicatorsHistory` (
  `fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID` INT NOT NULL,
  `pk_ActionPlanIndicatorsHistoryDate` DATETIME(6) NOT NULL,
  `Value` DOUBLE NULL,
  `Employee` TEXT NULL,
  `CreationDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID`, `pk_ActionPlanIndicatorsHistoryDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanIndicatorsTarget` (
  `fk_ActionPlanIndicatorsTargetActionPlanIndicatorID` INT NOT NULL,
  `pk_ActionPlanIndicatorsTargetDate` DATETIME(6) NOT NULL,
  `Value` DOUBLE NULL,
  `Employee` TEXT NULL,
  `CreationDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ActionPlanIndicatorsTargetActionPlanIndicatorID`, `pk_ActionPlanIndicatorsTargetDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanItem` (
  `pk_ActionPlanItemID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `Type` CHAR(1) NOT NULL,
  `State` CHAR(1) NULL,
  `CreationDate` DATETIME(6) NOT NULL,
  `Purpose` TEXT NULL,
  `PlannedStart` DATETIME(6) NULL,
  `ActualStart` DATETIME(6) NULL,
  `PlannedEnd` DATETIME(6) NULL,
  `ActualEnd` DATETIME(6) NULL,
  `DeadLine` DATETIME(6) NULL,
  `PlannedDuration` INT NULL,
  `ActualDuration` INT NULL,
  `EvaluationState` CHAR(1) NULL,
  `Progress` INT NULL,
  `Notes` TEXT NULL,
  `FirstPlannedStart` DATETIME(6) NULL,
  `FirstPlannedEnd` DATETIME(6) NULL,
  `ExecutionTime` INT NULL,
  `ExecutionMeasureUnit` CHAR(1) NULL,
  `Private` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `PostMortemAnalysis` TEXT NULL,
  `Objectives` TEXT NULL,
  `Resources` TEXT NULL,
  `Supplier` TEXT NULL,
  `History` TEXT NULL,
  `Outputs` TEXT NULL,
  `Metodology` TEXT NULL,
  `LongTitle` TEXT NULL,
  `HiddenWeb` TINYINT(1) NULL,
  `SYRERENCostCenter` TEXT NULL,
  `NotificationInfo` TEXT NULL,
  `fk_ActionPlanItemParentID` INT NULL,
  `fk_ActionPlanItemAreaID` INT NULL,
  `fk_ActionPlanItemResponsibleID` INT NULL,
  `fk_ActionPlanItemBudgetEntryID` INT NULL,
  `fk_ActionPlanItemScopeTypeID` INT NULL,
  `fk_ActionPlanItemProjectTypeID` INT NULL,
  `fk_ActionPlanItemIniciativeTypeID` INT NULL,
  `fk_ActionPlanItemFinancialTypeID` INT NULL,
  `fk_ActionPlanItemCenterTypeID` INT NULL,
  `fk_ActionPlanItemNotificationTypeID` INT NULL,
  `fk_ActionPlanItemParticipationTypeID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanItemID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanItemApprovalHistory` (
  `fk_ActionPlanItemApprovalHistoryActionPlanItemID` INT NOT NULL,
  `pk_ActionPlanItemApprovalHistoryDate` DATETIME(6) NOT NULL,
  `pk_ActionPlanItemApprovalHistoryType` CHAR(1) NOT NULL,
  `Remarks` TEXT NULL,
  `Employee` TEXT NULL,
  `Result` CHAR(1) NOT NULL,
  PRIMARY KEY (`fk_ActionPlanItemApprovalHistoryActionPlanItemID`, `pk_ActionPlanItemApprovalHistoryDate`, `pk_ActionPlanItemApprovalHistoryType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanItemInternalHistory` (
  `pk_ActionPlanItemIntHisID` INT NOT NULL AUTO_INCREMENT,
  `Section` INT NOT NULL DEFAULT 0,
  `VariationType` INT NOT NULL DEFAULT 0,
  `Date` DATETIME(6) NOT NULL,
  `BeginDate` DATETIME(6) NULL,
  `Value` TEXT NULL,
  `Employee` TEXT NULL,
  `Remarks` TEXT NULL,
  `fk_ActionPlanItemIntHisProjectID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanItemIntHisID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanItemProgress` (
  `pk_ActionPlanItemProgressID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Progress` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  `fk_ActionPlanItemProgressEmployeeID` INT NULL,
  `fk_ActionPlanItemProgressActionPlanItemID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanItemProgressID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_ActionPlanWorkTime` (
  `pk_ActionPlanWorkTimeID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `HoursInvested` DOUBLE NOT NULL DEFAULT 0,
  `Description` TEXT NULL,
  `fk_ActionPlanWorkTimeItemID` INT NULL,
  `fk_ActionPlanWorkTimeEmployeeID` INT NULL,
  `ActionPlanID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_ActionPlanWorkTimeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `Prj_SYREREN_Accounting` (
  `pk_SYRERENAccountingCostCenterID` VARCHAR(100) NOT NULL,
  `fk_SYRERENAccountingProjectID` INT NOT NULL,
  `fk_SYRERENAccountingAccountID` INT NOT NULL,
  `pk_SYRERENAccountingYear` INT NOT NULL,
  `Value` DOUBLE NULL,
  PRIMARY KEY (`pk_SYRERENAccountingCostCenterID`, `fk_SYRERENAccountingProjectID`, `fk_SYRERENAccountingAccountID`, `pk_SYRERENAccountingYear`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `RALRINIA_Orh_Emp_EmployeeRecompenceData` (
  `fk_EmployeeRecompenceDataEmployeeID` INT NOT NULL,
  `pk_EmployeeRecompenceDataDate` DATETIME(6) NOT NULL,
  `GrossSalary` DOUBLE NOT NULL DEFAULT 0,
  `EarnedSalary` DOUBLE NOT NULL DEFAULT 0,
  `Plus` DOUBLE NOT NULL DEFAULT 0,
  `Plus2` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_EmployeeRecompenceDataEmployeeID`, `pk_EmployeeRecompenceDataDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `RALRINIA_Orh_Rec_RecompenceData` (
  `pk_RecompenceDataID` INT NOT NULL AUTO_INCREMENT,
  `WorthMatrixLowLevelLimitPercentage` DOUBLE NULL,
  `WorthMatrixHighLevelLimitPercentage` DOUBLE NULL,
  `WorthMatrixHigher` DOUBLE NULL,
  `WorthMatrixHigh` DOUBLE NULL,
  `WorthMatrixAverageHigh` DOUBLE NULL,
  `WorthMatrixAverageLow` DOUBLE NULL,
  `WorthMatrixLow` DOUBLE NULL,
  `WorthMatrixLower` DOUBLE NULL,
  `LowLevelWorthMatrixHigher` DOUBLE NULL,
  `LowLevelWorthMatrixHigh` DOUBLE NULL,
  `LowLevelWorthMatrixAverageHigh` DOUBLE NULL,
  `LowLevelWorthMatrixAverageLow` DOUBLE NULL,
  `LowLevelWorthMatrixLow` DOUBLE NULL,
  `LowLevelWorthMatrixLower` DOUBLE NULL,
  `HighLevelWorthMatrixHigher` DOUBLE NULL,
  `HighLevelWorthMatrixHigh` DOUBLE NULL,
  `HighLevelWorthMatrixAverageHigh` DOUBLE NULL,
  `HighLevelWorthMatrixAverageLow` DOUBLE NULL,
  `HighLevelWorthMatrixLow` DOUBLE NULL,
  `HighLevelWorthMatrixLower` DOUBLE NULL,
  `NameBudget` TEXT NULL,
  `BeginDateBudget` DATETIME(6) NOT NULL,
  `EndDateBudget` DATETIME(6) NOT NULL,
  `CompromiseDateBudget` DATETIME(6) NOT NULL,
  `BudgetSalaryReviewProrateMonths` INT NULL,
  `BudgetVariableRetributionProrateMonths` INT NULL,
  `NameSalaryReview` TEXT NULL,
  `BeginDateSalaryReview` DATETIME(6) NOT NULL,
  `EndDateSalaryReview` DATETIME(6) NOT NULL,
  `CompromiseDateSalaryReview` DATETIME(6) NOT NULL,
  `LetterSalaryReview` LONGBLOB NULL,
  `LetterNameSalaryReview` TEXT NULL,
  `NameVariableRetribution` TEXT NULL,
  `BeginDateVariableRetribution` DATETIME(6) NOT NULL,
  `EndDateVariableRetribution` DATETIME(6) NOT NULL,
  `CompromiseDateVariableRetribution` DATETIME(6) NOT NULL,
  `MaxSSEstimated` DOUBLE NULL,
  `PercentageSS` DOUBLE NULL,
  `SalaryMediumPercentageIncrement` DOUBLE NULL,
  `PlusTransportMediumPercentageIncrement` DOUBLE NULL,
  `BudgetStaffIncrementPct` DOUBLE NULL,
  `BudgetNewPeopleIncrementPct` DOUBLE NULL,
  `ReferenceDateBudget` DATETIME(6) NULL,
  PRIMARY KEY (`pk_RecompenceDataID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `RALRINIA_Orh_Rec_RecompenceGroup` (
  `pk_RecompenceGroupID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Type` INT NOT NULL DEFAULT 0,
  `Stage` INT NOT NULL DEFAULT 0,
  `LastUpdateEmployee` TEXT NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `fk_RecompenceGroupParentID` INT NULL,
  `fk_RecompenceGroupPeriodID` INT NULL,
  PRIMARY KEY (`pk_RecompenceGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `RALRINIA_Orh_Rec_SalaryReviewInstance` (
  `pk_SalaryReviewInstanceID` INT NOT NULL AUTO_INCREMENT,
  `QuantityPercentage` DOUBLE NOT NULL DEFAULT 0,
  `LastUpdateEmployee` TEXT NULL,
  `LastUpdateDate` DATETIME(6) NULL,
  `RemarksDirector` TEXT NULL,
  `RemarksRRHH` TEXT NULL,
  `RemarksManagement` TEXT NULL,
  `Communicated` TINYINT(1) NULL,
  `WorkingDayPercentage` INT NULL,
  `IsBlocked` TINYINT(1) NULL,
  `CommunicationDate` DATETIME(6) NULL,
  `fk_SalaryReviewInstanceJobID` INT NULL,
  `fk_SalaryReviewInstanceEmployeeID` INT NULL,
  `fk_SalaryReviewInstanceProcessCategoryID` INT NULL,
  `fk_SalaryReviewInstanceProcessLevelID` INT NULL,
  `fk_SalaryReviewInstanceRecompenceGroupID` INT NULL,
  PRIMARY KEY (`pk_SalaryReviewInstanceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_ActionPlanItem_Employee` (
  `fk_ActionPlanItemEmpItemID` INT NOT NULL,
  `fk_ActionPlanItemEmpEmployeeID` INT NOT NULL,
  `IsRead` TINYINT(1) NULL,
  `IsFav` TINYINT(1) NULL,
  `DedicationPercent` DOUBLE NULL,
  `Notes` TEXT NULL,
  `HoursPlanned` DOUBLE NULL,
  `fk_ActionPlanItemEmployeeEmpRolID` INT NULL,
  `Privilege` INT NULL,
  `CostPerHour` DOUBLE NULL,
  PRIMARY KEY (`fk_ActionPlanItemEmpItemID`, `fk_ActionPlanItemEmpEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Com_LearningPlanAction_LearningPlanObjective` (
  `fk_LPActionLPObjectiveLearningPlanActionID` INT NOT NULL,
  `fk_LPActionLPObjectiveLearningPlanObjectiveID` INT NOT NULL,
  PRIMARY KEY (`fk_LPActionLPObjectiveLearningPlanActionID`, `fk_LPActionLPObjectiveLearningPlanObjectiveID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Com_LearningPlan_Competence` (
  `fk_ComLearningPlanCompetenceComID` INT NOT NULL,
  `fk_ComLearningPlanCompetenceLearningPlanID` INT NOT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ComLearningPlanCompetenceComID`, `fk_ComLearningPlanCompetenceLearningPlanID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Competence_Course` (
  `fk_CompetenceCourseCompId` INT NOT NULL,
  `fk_CompetenceCourseCourseId` INT NOT NULL,
  `FromLevel` INT NULL,
  `ToLevel` INT NULL,
  PRIMARY KEY (`fk_CompetenceCourseCompId`, `fk_CompetenceCourseCourseId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Competence_Material` (
  `fk_CompetenceMaterialCompId` INT NOT NULL,
  `fk_CompetenceMaterialMaterialId` INT NOT NULL,
  `FromLevel` INT NULL,
  `ToLevel` INT NULL,
  PRIMARY KEY (`fk_CompetenceMaterialCompId`, `fk_CompetenceMaterialMaterialId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_DesiredCareerPaths_Step` (
  `pk_DesiredCareerPathsStepID` INT NOT NULL AUTO_INCREMENT,
  `fk_DesiredCareerPathsStepDesiredCareerPathID` INT NULL,
  `fk_DesiredCareerPathsStepProffesionID` INT NULL,
  `fk_DesiredCareerPathsStepPreviousStepID` INT NULL,
  `StepBeginDate` DATETIME(6) NULL,
  `StepEndDate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_DesiredCareerPathsStepID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_EmpCareerDevProcessMasterStage_EmpCareerDevProcessType` (
  `fk_CareerDevMasterStageProcessTypeTypeID` INT NOT NULL,
  `pk_CareerDevMasterStageProcessTypeOrder` INT NOT NULL,
  `Name` TEXT NULL,
  `fk_CareerDevMasterStageProcessTypeMasterStageID` INT NULL,
  PRIMARY KEY (`fk_CareerDevMasterStageProcessTypeTypeID`, `pk_CareerDevMasterStageProcessTypeOrder`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_EmployeeCareerDevelopmentProcess_Competence` (
  `fk_EmployeeCareerDevelopmentProcessCompetenceProcessId` INT NOT NULL,
  `fk_EmployeeCareerDevelopmentProcessCompetenceCompetenceId` INT NOT NULL,
  `Value` DOUBLE NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_EmployeeCareerDevelopmentProcessCompetenceProcessId`, `fk_EmployeeCareerDevelopmentProcessCompetenceCompetenceId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile` (
  `fk_CareerDevProcessPotentialProfileProcessId` INT NOT NULL,
  `fk_CareerDevProcessPotentialProfileProfileId` INT NOT NULL,
  `Value` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_CareerDevProcessPotentialProfileProcessId`, `fk_CareerDevProcessPotentialProfileProfileId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_CareerDevelopmentStageInterview` (
  `fk_EmployeeCareerDevelopmentStageInterviewStageID` INT NOT NULL,
  `fk_EmployeeCareerDevelopmentStageInterviewStageEmployeeID` INT NOT NULL,
  PRIMARY KEY (`fk_EmployeeCareerDevelopmentStageInterviewStageID`, `fk_EmployeeCareerDevelopmentStageInterviewStageEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_Competence` (
  `fk_EmployeeCompetenceEmpId` INT NOT NULL,
  `fk_EmployeeCompetenceCompId` INT NOT NULL,
  `Level` TEXT NULL,
  `HiddenLevel` TEXT NULL,
  `Remarks` TEXT NULL,
  `LastUpdate` DATETIME(6) NULL,
  `LastNotification` DATETIME(6) NULL,
  PRIMARY KEY (`fk_EmployeeCompetenceEmpId`, `fk_EmployeeCompetenceCompId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_ExternalExperience` (
  `fk_EmployeeExternalExperienceExternalExperienceID` INT NOT NULL,
  `pk_EmployeeExternalExperienceIsNotConsolidated` TINYINT(1) NOT NULL,
  `EnterpriseName` TEXT NULL,
  `JobName` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  `Country` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_EmployeeExternalExperienceEmployeeID` INT NULL,
  `fk_EmployeeExternalExperienceSectorID` INT NULL,
  `fk_EmployeeExternalExperienceProfessionalAreaID` INT NULL,
  `fk_EmployeeExternalExperienceFunctionID` INT NULL,
  PRIMARY KEY (`fk_EmployeeExternalExperienceExternalExperienceID`, `pk_EmployeeExternalExperienceIsNotConsolidated`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_ExternalTrainAction` (
  `fk_EmployeeExternalTrainActionExternalTrainID` INT NOT NULL,
  `pk_EmployeeExternalTrainActionIsNotConsolidated` TINYINT(1) NOT NULL,
  `Name` TEXT NULL,
  `CentreName` TEXT NULL,
  `EndDate` DATETIME(6) NULL,
  `Length` DOUBLE NULL,
  `PracticalUtility` INT NULL,
  `Remarks` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_EmployeeExternalTrainActionKnowledgeAreaID` INT NULL,
  `fk_EmployeeExternalTrainActionEmployeeID` INT NULL,
  PRIMARY KEY (`fk_EmployeeExternalTrainActionExternalTrainID`, `pk_EmployeeExternalTrainActionIsNotConsolidated`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_InternalHistory` (
  `pk_EmployeeInternalHistoryID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Value` TEXT NULL,
  `Remarks` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `IsFromIntegra` TINYINT(1) NULL,
  `fk_EmployeeInternalHistoryAdmItemID` INT NULL,
  `fk_EmployeeInternalHistoryTypeID` INT NULL,
  `fk_EmployeeInternalHistoryEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeInternalHistoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_Job` (
  `pk_EmpJobType` VARCHAR(100) NOT NULL,
  `pk_EmpJobBeginDate` DATETIME(6) NOT NULL,
  `pk_EmpJobIsNotConsolidated` TINYINT(1) NOT NULL,
  `fk_EmpJobEmpID` INT NOT NULL,
  `fk_EmpJobJobID` INT NOT NULL,
  `OccupationPercentage` DOUBLE NULL,
  `EndDate` DATETIME(6) NULL,
  `IsTemporary` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  `LastUpdate` DATETIME(6) NULL,
  `IsTransition` TINYINT(1) NULL,
  `TransitionBeginDate` DATETIME(6) NULL,
  `TransitionEndDate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_EmpJobType`, `pk_EmpJobBeginDate`, `pk_EmpJobIsNotConsolidated`, `fk_EmpJobEmpID`, `fk_EmpJobJobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_Language` (
  `pk_EmployeeLanguageIsNotConsolidated` TINYINT(1) NOT NULL,
  `fk_EmployeeLanguageEmpID` INT NOT NULL,
  `fk_EmployeeLanguageLanguageID` INT NOT NULL,
  `Qualification` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_EmployeeLanguageReadID` INT NULL,
  `fk_EmployeeLanguageWriteID` INT NULL,
  `fk_EmployeeLanguageSpeakID` INT NULL,
  PRIMARY KEY (`pk_EmployeeLanguageIsNotConsolidated`, `fk_EmployeeLanguageEmpID`, `fk_EmployeeLanguageLanguageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_MobilityMotivation` (
  `fk_EmployeeMobilityMotivationEmpID` INT NOT NULL,
  `fk_EmployeeMobilityMotivationMotivationID` INT NOT NULL,
  `pk_EmployeeMobilityMotivationMobilityType` VARCHAR(100) NOT NULL,
  PRIMARY KEY (`fk_EmployeeMobilityMotivationEmpID`, `fk_EmployeeMobilityMotivationMotivationID`, `pk_EmployeeMobilityMotivationMobilityType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_PotentialProfessionalProfile` (
  `fk_EmployeePotentialProfessionalProfileEmployeeId` INT NOT NULL,
  `fk_EmployeePotentialProfessionalProfileProfileId` INT NOT NULL,
  `Value` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_EmployeePotentialProfessionalProfileEmployeeId`, `fk_EmployeePotentialProfessionalProfileProfileId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Employee_Qualification` (
  `pk_EmployeeQualificationIsNotConsolidated` TINYINT(1) NOT NULL,
  `fk_EmployeeQualificationQualificationID` INT NOT NULL,
  `fk_EmployeeQualificationEmployeeID` INT NOT NULL,
  `CentreName` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  `IsDeleted` TINYINT(1) NULL,
  `LastUpdate` DATETIME(6) NULL,
  `fk_EmployeeQualificationQualificationStatusID` INT NULL,
  PRIMARY KEY (`pk_EmployeeQualificationIsNotConsolidated`, `fk_EmployeeQualificationQualificationID`, `fk_EmployeeQualificationEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Gen_User_Center` (
  `fk_UserCenterUserId` INT NOT NULL,
  `fk_UserCenterCenterId` INT NOT NULL,
  PRIMARY KEY (`fk_UserCenterUserId`, `fk_UserCenterCenterId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Gen_User_Homepage` (
  `fk_UserHomepageUserId` INT NOT NULL,
  `fk_UserHomepageHomepageId` INT NOT NULL,
  `Order` INT NOT NULL DEFAULT 0,
  `State` TEXT NULL,
  PRIMARY KEY (`fk_UserHomepageUserId`, `fk_UserHomepageHomepageId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Gen_User_Privilege` (
  `fk_UserPrivilegeUserId` INT NOT NULL,
  `pk_UserPrivilegePrivilegeName` VARCHAR(100) NOT NULL,
  `PrivilegeValue` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_UserPrivilegeUserId`, `pk_UserPrivilegePrivilegeName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Hol_EmployeeNoWorkingDays_HolidayPeriod` (
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodEmpID` INT NOT NULL,
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodTypeID` INT NOT NULL,
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodPeriodID` INT NOT NULL,
  `NumDays` DOUBLE NULL,
  PRIMARY KEY (`fk_HolEmployeeNoWorkingDaysHolidayPeriodEmpID`, `fk_HolEmployeeNoWorkingDaysHolidayPeriodTypeID`, `fk_HolEmployeeNoWorkingDaysHolidayPeriodPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Hol_WorkingCalendar_Agreement` (
  `fk_HolWorkingCalendarAgreementWorkingCalendarID` INT NOT NULL,
  `fk_HolWorkingCalendarAgreementAgreementID` INT NOT NULL,
  PRIMARY KEY (`fk_HolWorkingCalendarAgreementWorkingCalendarID`, `fk_HolWorkingCalendarAgreementAgreementID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Hol_WorkingCalendar_WorkCenter` (
  `fk_HolWorkingCalendarWorkCenterWorkingCalendarID` INT NOT NULL,
  `fk_HolWorkingCalendarWorkCenterWorkCenterID` INT NOT NULL,
  PRIMARY KEY (`fk_HolWorkingCalendarWorkCenterWorkingCalendarID`, `fk_HolWorkingCalendarWorkCenterWorkCenterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_JobOfferTestStage_Employee` (
  `fk_JobOfferTestStageEmployeeTestID` INT NOT NULL,
  `fk_JobOfferTestStageEmployeeEmployeeID` INT NOT NULL,
  `Answer` TEXT NULL,
  PRIMARY KEY (`fk_JobOfferTestStageEmployeeTestID`, `fk_JobOfferTestStageEmployeeEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_JobOffer_Employee` (
  `fk_JobOfferEmployeeJobID` INT NOT NULL,
  `fk_JobOfferEmployeeEmpID` INT NOT NULL,
  `Date` DATETIME(6) NOT NULL,
  `Discarded` TINYINT(1) NULL,
  `DiscardedByUser` TEXT NULL,
  `DiscardedDate` DATETIME(6) NULL,
  `DiscardedRemarks` TEXT NULL,
  `RelationType` CHAR(1) NULL,
  PRIMARY KEY (`fk_JobOfferEmployeeJobID`, `fk_JobOfferEmployeeEmpID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_CareerPath` (
  `fk_JobCareerPathJobId` INT NOT NULL,
  `fk_JobCareerPathPreviousJobId` INT NOT NULL,
  `Duration` INT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobCareerPathJobId`, `fk_JobCareerPathPreviousJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_Competence` (
  `fk_JobCompetenceCompetenceID` INT NOT NULL,
  `fk_JobCompetenceJobID` INT NOT NULL,
  `BasicLevel` DOUBLE NULL,
  `Remarks` TEXT NULL,
  `IsCompulsory` TINYINT(1) NOT NULL DEFAULT 0,
  `ExcellentLevel` DOUBLE NULL,
  PRIMARY KEY (`fk_JobCompetenceCompetenceID`, `fk_JobCompetenceJobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_ExternalExperience` (
  `fk_JobExternalExperienceExperienceId` INT NOT NULL,
  `fk_JobExternalExperienceExperienceJobId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobExternalExperienceExperienceId`, `fk_JobExternalExperienceExperienceJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_ExternalTrainAction` (
  `fk_JobExternalTrainActionTrainActionId` INT NOT NULL,
  `fk_JobExternalTrainActionJobId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobExternalTrainActionTrainActionId`, `fk_JobExternalTrainActionJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_GenericCourse` (
  `fk_JobGenericCourseJobId` INT NOT NULL,
  `fk_JobGenericCourseCourseId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobGenericCourseJobId`, `fk_JobGenericCourseCourseId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_Language` (
  `fk_JobLanguageLanguageId` INT NOT NULL,
  `fk_JobLanguageJobId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  `fk_JobLanguageReadID` INT NULL,
  `fk_JobLanguageWriteID` INT NULL,
  `fk_JobLanguageSpeakID` INT NULL,
  PRIMARY KEY (`fk_JobLanguageLanguageId`, `fk_JobLanguageJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Job_Qualification` (
  `fk_JobQuaQualificationID` INT NOT NULL,
  `fk_JobQuaJobID` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobQuaQualificationID`, `fk_JobQuaJobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_LearningPlanObjective_Competence` (
  `fk_LearningPlanObjectiveCompetenceObjectiveID` INT NOT NULL,
  `fk_LearningPlanObjectiveCompetenceCompetenceID` INT NOT NULL,
  PRIMARY KEY (`fk_LearningPlanObjectiveCompetenceObjectiveID`, `fk_LearningPlanObjectiveCompetenceCompetenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_PerformancePeriodPersonalInstance_CompetenceAppraisal` (
  `fk_PersonalInstanceCompetenceAppraisalPersonalInstanceID` INT NOT NULL,
  `fk_PersonalInstanceCompetenceAppraisalComAppraisalID` INT NOT NULL,
  `Type` INT NULL,
  `HasPermission` TINYINT(1) NULL,
  PRIMARY KEY (`fk_PersonalInstanceCompetenceAppraisalPersonalInstanceID`, `fk_PersonalInstanceCompetenceAppraisalComAppraisalID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_RALRINIA_Employee_RecompenceGroup` (
  `fk_EmployeeRecompenceGroupGroupID` INT NOT NULL,
  `fk_EmployeeRecompenceGroupEmployeeID` INT NOT NULL,
  `Permission` INT NOT NULL DEFAULT 0,
  `IsResponsible` TINYINT(1) NULL,
  PRIMARY KEY (`fk_EmployeeRecompenceGroupGroupID`, `fk_EmployeeRecompenceGroupEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Rec_FlexRetPeriod_Employee` (
  `fk_RecFlexRetPeriodEmployeePeriodID` INT NOT NULL,
  `fk_RecFlexRetPeriodEmployeeEmployeeID` INT NOT NULL,
  PRIMARY KEY (`fk_RecFlexRetPeriodEmployeePeriodID`, `fk_RecFlexRetPeriodEmployeeEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Rec_FlexRetPeriod_FlexRetProduct` (
  `fk_RecFlexRetPeriodFlexRetProductPeriodID` INT NOT NULL,
  `fk_RecFlexRetPeriodFlexRetProductProductID` INT NOT NULL,
  `NotDeadlineRequest` TINYINT(1) NULL,
  PRIMARY KEY (`fk_RecFlexRetPeriodFlexRetProductPeriodID`, `fk_RecFlexRetPeriodFlexRetProductProductID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Tra_TrainingGroup_Employee` (
  `fk_TraTrainingGroupEmployeeTraGrEmpEmpId` INT NOT NULL,
  `fk_TraTrainingGroupEmployeeTraGrEmpTrainingGroupId` INT NOT NULL,
  `TraGrEmpIsOk` TINYINT(1) NULL,
  `TraGrEmpIsIncludedInSubvention` TINYINT(1) NULL,
  `TraGrEmpIsOut` TINYINT(1) NULL,
  `TraGrEmpOutDate` DATETIME(6) NULL,
  `TraGrEmpIsCertificateGiven` INT NULL,
  `TraGrEmpNotes` TEXT NULL,
  `TraGrEmpEmailNotificationDate` DATETIME(6) NULL,
  PRIMARY KEY (`fk_TraTrainingGroupEmployeeTraGrEmpEmpId`, `fk_TraTrainingGroupEmployeeTraGrEmpTrainingGroupId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Tra_TrainingGroup_ExternalTrainer` (
  `fk_TraTrainingGroupExternalTrainerTrainingGroupId` INT NOT NULL,
  `fk_TraTrainingGroupExternalTrainerMonitorId` INT NOT NULL,
  PRIMARY KEY (`fk_TraTrainingGroupExternalTrainerTrainingGroupId`, `fk_TraTrainingGroupExternalTrainerMonitorId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE `R_Tra_TrainingGroup_InternalTrainer` (
  `fk_TraTrainingGroupInternalTrainerEmpId` INT NOT NULL,
  `fk_TraTrainingGroupInternalTrainerTrainingGroupId` INT NOT NULL,
  `fk_TraTrainingGroupInternalTrainerGenTraCenterId` INT NOT NULL,
  `EmailNotificationDate` DATETIME(6) NULL,
  PRIMARY KEY (`fk_TraTrainingGroupInternalTrainerEmpId`, `fk_TraTrainingGroupInternalTrainerTrainingGroupId`, `fk_TraTrainingGroupInternalTrainerGenTraCenterId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
-- Seed rows that the start path reads. Licence options (CALNEREN_MAXEMPLOYEES, CALNEREN_MAXJOBS)
-- are left without a value on purpose: the licence checks stay in force.
INSERT INTO Gen_SystemOptions (pk_SysOptionName, SysOptionDescription, SysOptionValue) VALUES
('COMPANY_NAME', 'Company name', 'CALNEREN'),
('WEB_SYS_APPLICATIONNAME', 'Application name', 'raldavo'),
('WEB_SYS_ISACTIVEDIRECTORYINTEGRATED', 'Active Directory login', 'N'),
('COM_ENCRYPT_PASSWORD', 'Passwords stored encrypted', 'N'),
('CALNEREN_DBVERSION', 'Database version', '1.0.0.0'),
('CALNEREN_DALBETROUSER_ID', 'Dalbetro user id', '1'),
('CALNEREN_DALBETROUSER_LOGIN', 'Dalbetro user login', 'admin'),
('CALNEREN_DALBETROUSER_PASSWD', 'Dalbetro user password', ''),
('CALNEREN_DALBETROINTEGRATIONURL', 'Dalbetro service URL', 'http://127.0.0.1:8085/'),
('CALNEREN_DALBETRO_PEOPLESTAGEPERCENTAGE', 'People stage percentage', '0'),
('CALNEREN_DALBETRO_JOBSTAGEPERCENTAGE', 'Job stage percentage', '0'),
('CALNEREN_DALBETRO_COMPETENCESTAGEPERCENTAGE', 'Competence stage percentage', '0'),
('CALNEREN_ISDEMO', 'Demo database', 'N'),
('CALNEREN_MAXEMPLOYEES', 'Licence: maximum employees', NULL),
('CALNEREN_MAXJOBS', 'Licence: maximum jobs', NULL),
('WEB_MOD_PROJECTS', 'Module switch', 'Y'),
('WEB_MOD_TIMEMANAGEMENT', 'Module switch', 'Y'),
('WEB_MOD_JOBSTRUCTURE', 'Module switch', 'Y'),
('WEB_MOD_ORGCHART', 'Module switch', 'Y'),
('WEB_MOD_EMPLOYEE', 'Module switch', 'Y'),
('WEB_MOD_SHOWEFFORTS', 'Module switch', 'Y'),
('WEB_MOD_PROJECTACTIONS', 'Module switch', 'Y'),
('WEB_MOD_FLEXIBLE_RETRIBUTION', 'Module switch', 'Y'),
('WEB_CFG_PRJHASPOTENTIALEMPLOYEES', 'Projects have potential employees', 'Y');
GO
INSERT INTO Gen_MailAddress (pk_MailAddressID, Mail, Smtp, `User`, Pwd, IsAuth) VALUES
('GARNEREXMANAGEMENT', 'admin@localhost', '127.0.0.1', '', '', 0),
('PROJECTS', 'admin@localhost', '127.0.0.1', '', '', 0);
GO
INSERT INTO Gen_MailConstant (Code, `Name`, IsMessage, IsActive, Subject, Body) VALUES
('MAIL_DATAACCESS_CATCH_ERROR', 'Data access error', 0, 0, 'Data access error', '');
GO
INSERT INTO Gen_UserPrivilegeType (pk_UserPrivilegeTypeID, Description) VALUES
('COM_PROJECTS_ADMIN', 'Projects administrator'),
('WEB_TIMEMANAGEMENT_USER', 'Time management user'),
('WEB_TRAINING_ADMINISTRATOR', 'Training administrator');
GO
INSERT INTO Orh_Emp_Employee (pk_EmpID, Code, `Name`, Surname, `Status`, IsInactive) VALUES
(1, 'ADMIN', 'Administrador', '', 'A', 0);
GO
INSERT INTO Gen_User (pk_UserID, Login, Password, IsAdmin, Inactive, fk_UserEmployeeID) VALUES
(1, 'admin', 'admin', 1, 0, 1);
GO
INSERT INTO R_Gen_User_Privilege (fk_UserPrivilegeUserId, pk_UserPrivilegePrivilegeName, PrivilegeValue) VALUES
(1, 'COM_PROJECTS_ADMIN', 1),
(1, 'WEB_TIMEMANAGEMENT_USER', 1),
(1, 'WEB_TRAINING_ADMINISTRATOR', 1);
GO
