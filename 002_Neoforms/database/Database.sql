-- Neo database script for MariaDB (stands in for SQL Server). DBUpdate runs it as
-- Neo.Properties.Resources.Database, one batch between lines GO; 002_Neoforms/database/
-- setup-mariadb.sh loads it into the databases raldaVo and DEMO. Tables and columns are the ones
-- the NHibernate mappings of integradbaccess (007_integradbaccess/mappings) name.
-- An update runs it on a database that holds data: tables are created when missing and seed rows
-- added when missing, every row kept; views, procedures and functions are created again.
CREATE TABLE IF NOT EXISTS `BELDANIX_Orh_Emp_EmployeeBulatsTest` (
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
CREATE TABLE IF NOT EXISTS `BELDANIX_TalentFile` (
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
CREATE TABLE IF NOT EXISTS `CALNEREN_Tip` (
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
CREATE TABLE IF NOT EXISTS `Gen_AdministrationItem` (
  `pk_AdmID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `OrderCode` INT NULL,
  `Remarks` TEXT NULL,
  `ItemCode` TEXT NULL,
  `EditionStatus` INT NULL,
  `fk_AdmParentID` INT NULL,
  `fk_AdmParTypeID` VARCHAR(100) NULL,
  PRIMARY KEY (`pk_AdmID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_AdministrationParameterType` (
  `pk_AdministrationParameterTypeID` VARCHAR(100) NOT NULL,
  `Name` TEXT NULL,
  PRIMARY KEY (`pk_AdministrationParameterTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_Company` (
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
CREATE TABLE IF NOT EXISTS `Gen_ConfigOption` (
  `pk_ConfigOptionID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Value` TEXT NULL,
  `fk_ConfigOptionUserID` INT NULL,
  PRIMARY KEY (`pk_ConfigOptionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_Homepage` (
  `pk_HomepageID` INT NOT NULL AUTO_INCREMENT,
  `Title` TEXT NULL,
  `FileName` TEXT NULL,
  `Type` CHAR(1) NULL,
  `IsDefaultPage` TINYINT(1) NULL,
  PRIMARY KEY (`pk_HomepageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_MailAddress` (
  `pk_MailAddressID` VARCHAR(100) NOT NULL,
  `Mail` TEXT NULL,
  `Smtp` TEXT NULL,
  `User` TEXT NULL,
  `Pwd` TEXT NULL,
  `IsAuth` TINYINT(1) NULL,
  PRIMARY KEY (`pk_MailAddressID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_MailArea` (
  `pk_MailAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `IsVisible` TINYINT(1) NULL,
  PRIMARY KEY (`pk_MailAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_MailConstant` (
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
CREATE TABLE IF NOT EXISTS `Gen_MailSentMessage` (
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
CREATE TABLE IF NOT EXISTS `Gen_MailSentMessageAttachment` (
  `pk_MailSentMessageAttachmentID` INT NOT NULL AUTO_INCREMENT,
  `FileName` TEXT NULL,
  `FileSize` INT NOT NULL DEFAULT 0,
  `File` LONGBLOB NULL,
  `fk_MailSentMessageAttachmentMailSentID` INT NULL,
  PRIMARY KEY (`pk_MailSentMessageAttachmentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_Report_Template` (
  `pk_ReportTemplateID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Template` TEXT NULL,
  PRIMARY KEY (`pk_ReportTemplateID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_SystemOptions` (
  `pk_SysOptionName` VARCHAR(100) NOT NULL,
  `SysOptionDescription` TEXT NULL,
  `SysOptionValue` TEXT NULL,
  PRIMARY KEY (`pk_SysOptionName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_User` (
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
  `fk_UserUserLanguageID` VARCHAR(100) NULL,
  `HRManagerInsensitive` TINYINT(1) NULL,
  PRIMARY KEY (`pk_UserID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_UserLanguage` (
  `pk_UserLanguageID` VARCHAR(100) NOT NULL,
  `Description` TEXT NULL,
  `IsDefault` TINYINT(1) NULL,
  PRIMARY KEY (`pk_UserLanguageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Gen_UserPrivilegeType` (
  `pk_UserPrivilegeTypeID` VARCHAR(100) NOT NULL,
  `Description` TEXT NULL,
  PRIMARY KEY (`pk_UserPrivilegeTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_Competence` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceAppraisal` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceAppraisalCoach` (
  `pk_CompetenceAppraisalCoachID` INT NOT NULL AUTO_INCREMENT,
  `fk_CompetenceAppraisalCoachAppraiseeID` INT NULL,
  `fk_CompetenceAppraisalCoachPeriodID` INT NULL,
  `fk_CompetenceAppraisalCoachCoachID` INT NULL,
  PRIMARY KEY (`pk_CompetenceAppraisalCoachID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceAppraisalType` (
  `pk_CompetenceAppraisalTypeID` INT NOT NULL AUTO_INCREMENT,
  `Code` TEXT NULL,
  `Name` TEXT NULL,
  `AppraisorType` INT NULL,
  PRIMARY KEY (`pk_CompetenceAppraisalTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceArea` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceAreaLevel` (
  `pk_CompetenceAreaLevelID` INT NOT NULL AUTO_INCREMENT,
  `Number` INT NOT NULL DEFAULT 0,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `fk_CompetenceAreaLevelAreaID` INT NULL,
  PRIMARY KEY (`pk_CompetenceAreaLevelID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceIndicator` (
  `pk_CompetenceIndicatorID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `KeyPoints` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `IsReverse` TINYINT(1) NOT NULL DEFAULT 0,
  `fk_CompetenceIndicatorCompetenceID` INT NULL,
  PRIMARY KEY (`pk_CompetenceIndicatorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_CompetenceLevel` (
  `pk_CompetenceLevelID` INT NOT NULL AUTO_INCREMENT,
  `Number` INT NOT NULL DEFAULT 0,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsEnglish` TINYINT(1) NULL,
  `fk_CompetenceLevelCompetenceID` INT NULL,
  PRIMARY KEY (`pk_CompetenceLevelID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlan` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanAction` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanCompetence` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanCompetenceMonitoring` (
  `pk_LearningPlanCompetenceMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_LearningPlanCompetenceMonitoringLearningPlanCompetenceID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanCompetenceMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanObjective` (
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
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanObjectiveAction` (
  `pk_LearningPlanObjectiveActionID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `Progress` INT NULL,
  `fk_LearningPlanObjectiveActionObjectiveID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanObjectiveActionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Com_LearningPlanObjectiveMonitoring` (
  `pk_LearningPlanObjectiveMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_LearningPlanObjectiveMonitoringLearningPlanObjectiveID` INT NULL,
  PRIMARY KEY (`pk_LearningPlanObjectiveMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Dev_DevelopmentPlanDalbetro` (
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
CREATE TABLE IF NOT EXISTS `Orh_Dev_DevelopmentPlanDalbetroHistoric` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_DesiredBusinessUnitMobility` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_DesiredCareerPaths` (
  `pk_DesiredCareerPathsID` INT NOT NULL AUTO_INCREMENT,
  `DesiredOrder` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  `fk_DesiredCareerPathsEmployeeID` INT NULL,
  `LastUpdate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_DesiredCareerPathsID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_DesiredGeographicMobility` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_Employee` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentAssessmentData` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentData` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentMasterStage` (
  `pk_EmployeeCareerDevelopmentMasterStageID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `Type` TEXT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentMasterStageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentProcess` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentSectionsStatus` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentStage` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentStagesFile` (
  `pk_EmployeeCareerDevelopmentStagesFileID` INT NOT NULL AUTO_INCREMENT,
  `File` LONGBLOB NULL,
  `Name` TEXT NULL,
  `Remarks` TEXT NULL,
  `IsPublic` TINYINT(1) NULL,
  `fk_EmployeeCareerDevelopmentStagesFileStageID` INT NULL,
  PRIMARY KEY (`pk_EmployeeCareerDevelopmentStagesFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCareerDevelopmentStagesInterview` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmpCareerDevStagesInterviewExternalAssistant` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeConference` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeCost` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeFile` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeInOut` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeInteractionRecord` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeOtherConference` (
  `pk_EmployeeOtherConferenceID` INT NOT NULL AUTO_INCREMENT,
  `Title` TEXT NULL,
  `Organization` TEXT NULL,
  `Place` TEXT NULL,
  `Date` DATETIME(6) NULL,
  `fk_EmployeeOtherConferenceEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeOtherConferenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeePhoto` (
  `pk_EmployeePhotoID` INT NOT NULL AUTO_INCREMENT,
  `Image` LONGBLOB NULL,
  `ImageNew` LONGBLOB NULL,
  PRIMARY KEY (`pk_EmployeePhotoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeePublication` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeRelative` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeResearch` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeSalary` (
  `pk_EmployeeSalaryID` INT NOT NULL AUTO_INCREMENT,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NULL,
  `ConceptValue` TEXT NULL,
  `fk_EmployeeSalaryEmployeeID` INT NULL,
  `fk_EmployeeSalarySalaryConceptID` INT NULL,
  PRIMARY KEY (`pk_EmployeeSalaryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeSalaryMonthItem` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeSalaryYearItem` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeShortCV` (
  `pk_EmployeeShortCVID` INT NOT NULL AUTO_INCREMENT,
  `UrlPicture` TEXT NULL,
  `ShortCv` TEXT NULL,
  `LastUpdate` DATETIME(6) NOT NULL,
  `RawXml` TEXT NULL,
  `fk_EmployeeShortCVEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeShortCVID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Emp_EmployeeTeaching` (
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
CREATE TABLE IF NOT EXISTS `Orh_Emp_Language` (
  `pk_LanguageID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `IsNotCompulsory` TINYINT(1) NULL,
  PRIMARY KEY (`pk_LanguageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysDelegate` (
  `fk_HolidaysDelegatePersonId` INT NOT NULL,
  `fk_HolidaysDelegateDelegateId` INT NOT NULL,
  `Type` CHAR(1) NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  PRIMARY KEY (`fk_HolidaysDelegatePersonId`, `fk_HolidaysDelegateDelegateId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysManageDay` (
  `pk_HolidaysManageDayID` INT NOT NULL AUTO_INCREMENT,
  `UseNatural` TINYINT(1) NULL,
  `fk_HolidaysManageDayTypeID` INT NULL,
  PRIMARY KEY (`pk_HolidaysManageDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysPeriod` (
  `pk_HolidaysPeriodID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`pk_HolidaysPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysPersonMaxDay` (
  `pk_HolidaysPersonMaxDayID` INT NOT NULL AUTO_INCREMENT,
  `MaxDays` DOUBLE NULL,
  `fk_HolidaysPersonMaxDayTypeID` INT NULL,
  `fk_HolidaysPersonMaxDayPersonID` INT NULL,
  `fk_HolidaysPersonMaxDayHolidayPeriodID` INT NULL,
  PRIMARY KEY (`pk_HolidaysPersonMaxDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysRequest` (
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
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysRequestsFile` (
  `pk_HolidaysRequestsFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Description` TEXT NULL,
  `IsCompressed` TINYINT(1) NOT NULL DEFAULT 0,
  `File` LONGBLOB NULL,
  `fk_HolidaysRequestsFileHolidayRequestID` INT NULL,
  PRIMARY KEY (`pk_HolidaysRequestsFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_HolidaysTypeDay` (
  `pk_HolidaysTypeDayID` INT NOT NULL AUTO_INCREMENT,
  `PeriodID` INT NOT NULL DEFAULT 0,
  `Days` DOUBLE NULL,
  `fk_HolidaysTypeDayTypeID` INT NULL,
  `fk_HolidaysTypeDayAgreementID` INT NULL,
  PRIMARY KEY (`pk_HolidaysTypeDayID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_WorkingCalendar` (
  `pk_WorkingCalendarID` INT NOT NULL AUTO_INCREMENT,
  `CalendarName` TEXT NULL,
  PRIMARY KEY (`pk_WorkingCalendarID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Hol_WorkingCalendarsDay` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_GenericArea` (
  `pk_GenericAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Code` TEXT NULL,
  `Status` CHAR(1) NULL,
  `Remarks` TEXT NULL,
  `fk_GenericAreaParentID` INT NULL,
  PRIMARY KEY (`pk_GenericAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Job_Job` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_JobCenter` (
  `pk_JobCenterID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `fk_JobCenterCountryID` INT NULL,
  `fk_JobCenterDivisionID` INT NULL,
  PRIMARY KEY (`pk_JobCenterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Job_JobFile` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_JobOffer` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_JobOfferTestStage` (
  `pk_JobOfferTestStageID` INT NOT NULL AUTO_INCREMENT,
  `QuestionText` TEXT NULL,
  `Remarks` TEXT NULL,
  `Order` INT NULL,
  `StageID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`pk_JobOfferTestStageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Job_JobOfferTestStageEvaluation` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_JobOrgChart` (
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
CREATE TABLE IF NOT EXISTS `Orh_Job_LockedField` (
  `fk_LockedFieldGenericJobID` INT NOT NULL,
  `pk_LockedFieldLockedField` VARCHAR(100) NOT NULL,
  PRIMARY KEY (`fk_LockedFieldGenericJobID`, `pk_LockedFieldLockedField`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Obj_PerformancePeriod` (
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
CREATE TABLE IF NOT EXISTS `Orh_Obj_PerformancePeriodPersonalInstance` (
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
CREATE TABLE IF NOT EXISTS `Orh_Obj_PerformancePersonalDevelopmentCourse` (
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
CREATE TABLE IF NOT EXISTS `Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring` (
  `pk_PerformancePersonalDevelopmentCourseMonitoringID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Remarks` TEXT NULL,
  `fk_PerformancePersonalDevelopmentCourseMonitoringCourseID` INT NULL,
  PRIMARY KEY (`pk_PerformancePersonalDevelopmentCourseMonitoringID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Rec_EmployeeRecompenceData` (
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
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetPeriod` (
  `pk_FlexRetPeriodID` INT NOT NULL AUTO_INCREMENT,
  `StartDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Deadline` DATETIME(6) NULL,
  `Status` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`pk_FlexRetPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetProcess` (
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
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetProcessFile` (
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
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetProduct` (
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
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetProductFile` (
  `pk_FlexRetProductFileID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `File` LONGBLOB NULL,
  `LastUpdate` DATETIME(6) NULL,
  `Description` TEXT NULL,
  `fk_FlexRetProductFileProductID` INT NULL,
  PRIMARY KEY (`pk_FlexRetProductFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Rec_FlexRetStatusChange` (
  `pk_FlexRetStatusChangeID` INT NOT NULL AUTO_INCREMENT,
  `Status` INT NOT NULL DEFAULT 0,
  `Date` DATETIME(6) NOT NULL,
  `EmpName` TEXT NULL,
  `fk_FlexRetStatusChangeProcessID` INT NULL,
  PRIMARY KEY (`pk_FlexRetStatusChangeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Sch_EmployeeScheduleReality` (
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
CREATE TABLE IF NOT EXISTS `Orh_Sch_EmployeeScheduleRequest` (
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
CREATE TABLE IF NOT EXISTS `Orh_Sch_ExtraHoursPayed` (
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
CREATE TABLE IF NOT EXISTS `Orh_Sch_ExtraHoursToPay` (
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
CREATE TABLE IF NOT EXISTS `Orh_Sch_NightHour` (
  `pk_NightHourID` INT NOT NULL AUTO_INCREMENT,
  `Start` DATETIME(6) NULL,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `fk_NightHourWorkCenterID` INT NULL,
  PRIMARY KEY (`pk_NightHourID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Sch_SchedulingCalendarValidity` (
  `pk_SchedulingCalendarValidityID` INT NOT NULL AUTO_INCREMENT,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `Status` CHAR(1) NOT NULL,
  `fk_SchedulingCalendarValidityWorkingCalendarID` INT NULL,
  PRIMARY KEY (`pk_SchedulingCalendarValidityID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Orh_Tra_GenericArea` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_GenericCourse` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_GenericTrainingCenter` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_GenericTrainingCenters_ExternalMonitor` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_GenericTrainingMaterial` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_TrainingAppraisalsZALVAVIA` (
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
CREATE TABLE IF NOT EXISTS `Orh_Tra_TrainingGroup` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanAction` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanArea` (
  `pk_ActionPlanAreaID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `Notes` TEXT NULL,
  `Status` CHAR(1) NULL,
  `fk_ActionPlanAreaParentAreaID` INT NULL,
  `fk_ActionPlanAreaResponsibleID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanAreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanDocument` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanIndicator` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanIndicatorsHistory` (
  `fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID` INT NOT NULL,
  `pk_ActionPlanIndicatorsHistoryDate` DATETIME(6) NOT NULL,
  `Value` DOUBLE NULL,
  `Employee` TEXT NULL,
  `CreationDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID`, `pk_ActionPlanIndicatorsHistoryDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanIndicatorsTarget` (
  `fk_ActionPlanIndicatorsTargetActionPlanIndicatorID` INT NOT NULL,
  `pk_ActionPlanIndicatorsTargetDate` DATETIME(6) NOT NULL,
  `Value` DOUBLE NULL,
  `Employee` TEXT NULL,
  `CreationDate` DATETIME(6) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ActionPlanIndicatorsTargetActionPlanIndicatorID`, `pk_ActionPlanIndicatorsTargetDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanItem` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanItemApprovalHistory` (
  `fk_ActionPlanItemApprovalHistoryActionPlanItemID` INT NOT NULL,
  `pk_ActionPlanItemApprovalHistoryDate` DATETIME(6) NOT NULL,
  `pk_ActionPlanItemApprovalHistoryType` CHAR(1) NOT NULL,
  `Remarks` TEXT NULL,
  `Employee` TEXT NULL,
  `Result` CHAR(1) NOT NULL,
  PRIMARY KEY (`fk_ActionPlanItemApprovalHistoryActionPlanItemID`, `pk_ActionPlanItemApprovalHistoryDate`, `pk_ActionPlanItemApprovalHistoryType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanItemInternalHistory` (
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
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanItemProgress` (
  `pk_ActionPlanItemProgressID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Progress` INT NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  `fk_ActionPlanItemProgressEmployeeID` INT NULL,
  `fk_ActionPlanItemProgressActionPlanItemID` INT NULL,
  PRIMARY KEY (`pk_ActionPlanItemProgressID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `Prj_ActionPlanWorkTime` (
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
CREATE TABLE IF NOT EXISTS `Prj_SYREREN_Accounting` (
  `pk_SYRERENAccountingCostCenterID` VARCHAR(100) NOT NULL,
  `fk_SYRERENAccountingProjectID` INT NOT NULL,
  `fk_SYRERENAccountingAccountID` INT NOT NULL,
  `pk_SYRERENAccountingYear` INT NOT NULL,
  `Value` DOUBLE NULL,
  PRIMARY KEY (`pk_SYRERENAccountingCostCenterID`, `fk_SYRERENAccountingProjectID`, `fk_SYRERENAccountingAccountID`, `pk_SYRERENAccountingYear`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `RALRINIA_Orh_Emp_EmployeeRecompenceData` (
  `fk_EmployeeRecompenceDataEmployeeID` INT NOT NULL,
  `pk_EmployeeRecompenceDataDate` DATETIME(6) NOT NULL,
  `GrossSalary` DOUBLE NOT NULL DEFAULT 0,
  `EarnedSalary` DOUBLE NOT NULL DEFAULT 0,
  `Plus` DOUBLE NOT NULL DEFAULT 0,
  `Plus2` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_EmployeeRecompenceDataEmployeeID`, `pk_EmployeeRecompenceDataDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `RALRINIA_Orh_Rec_RecompenceData` (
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
CREATE TABLE IF NOT EXISTS `RALRINIA_Orh_Rec_RecompenceGroup` (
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
CREATE TABLE IF NOT EXISTS `RALRINIA_Orh_Rec_SalaryReviewInstance` (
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
CREATE TABLE IF NOT EXISTS `R_ActionPlanItem_Employee` (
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
CREATE TABLE IF NOT EXISTS `R_Com_LearningPlanAction_LearningPlanObjective` (
  `fk_LPActionLPObjectiveLearningPlanActionID` INT NOT NULL,
  `fk_LPActionLPObjectiveLearningPlanObjectiveID` INT NOT NULL,
  PRIMARY KEY (`fk_LPActionLPObjectiveLearningPlanActionID`, `fk_LPActionLPObjectiveLearningPlanObjectiveID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Com_LearningPlan_Competence` (
  `fk_ComLearningPlanCompetenceComID` INT NOT NULL,
  `fk_ComLearningPlanCompetenceLearningPlanID` INT NOT NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_ComLearningPlanCompetenceComID`, `fk_ComLearningPlanCompetenceLearningPlanID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Competence_Course` (
  `fk_CompetenceCourseCompId` INT NOT NULL,
  `fk_CompetenceCourseCourseId` INT NOT NULL,
  `FromLevel` INT NULL,
  `ToLevel` INT NULL,
  PRIMARY KEY (`fk_CompetenceCourseCompId`, `fk_CompetenceCourseCourseId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Competence_Material` (
  `fk_CompetenceMaterialCompId` INT NOT NULL,
  `fk_CompetenceMaterialMaterialId` INT NOT NULL,
  `FromLevel` INT NULL,
  `ToLevel` INT NULL,
  PRIMARY KEY (`fk_CompetenceMaterialCompId`, `fk_CompetenceMaterialMaterialId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_DesiredCareerPaths_Step` (
  `pk_DesiredCareerPathsStepID` INT NOT NULL AUTO_INCREMENT,
  `fk_DesiredCareerPathsStepDesiredCareerPathID` INT NULL,
  `fk_DesiredCareerPathsStepProffesionID` INT NULL,
  `fk_DesiredCareerPathsStepPreviousStepID` INT NULL,
  `StepBeginDate` DATETIME(6) NULL,
  `StepEndDate` DATETIME(6) NULL,
  PRIMARY KEY (`pk_DesiredCareerPathsStepID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_EmpCareerDevProcessMasterStage_EmpCareerDevProcessType` (
  `fk_CareerDevMasterStageProcessTypeTypeID` INT NOT NULL,
  `pk_CareerDevMasterStageProcessTypeOrder` INT NOT NULL,
  `Name` TEXT NULL,
  `fk_CareerDevMasterStageProcessTypeMasterStageID` INT NULL,
  PRIMARY KEY (`fk_CareerDevMasterStageProcessTypeTypeID`, `pk_CareerDevMasterStageProcessTypeOrder`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_EmployeeCareerDevelopmentProcess_Competence` (
  `fk_EmployeeCareerDevelopmentProcessCompetenceProcessId` INT NOT NULL,
  `fk_EmployeeCareerDevelopmentProcessCompetenceCompetenceId` INT NOT NULL,
  `Value` DOUBLE NOT NULL DEFAULT 0,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_EmployeeCareerDevelopmentProcessCompetenceProcessId`, `fk_EmployeeCareerDevelopmentProcessCompetenceCompetenceId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile` (
  `fk_CareerDevProcessPotentialProfileProcessId` INT NOT NULL,
  `fk_CareerDevProcessPotentialProfileProfileId` INT NOT NULL,
  `Value` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_CareerDevProcessPotentialProfileProcessId`, `fk_CareerDevProcessPotentialProfileProfileId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Employee_CareerDevelopmentStageInterview` (
  `fk_EmployeeCareerDevelopmentStageInterviewStageID` INT NOT NULL,
  `fk_EmployeeCareerDevelopmentStageInterviewStageEmployeeID` INT NOT NULL,
  PRIMARY KEY (`fk_EmployeeCareerDevelopmentStageInterviewStageID`, `fk_EmployeeCareerDevelopmentStageInterviewStageEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Employee_Competence` (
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
CREATE TABLE IF NOT EXISTS `R_Employee_ExternalExperience` (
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
CREATE TABLE IF NOT EXISTS `R_Employee_ExternalTrainAction` (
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
CREATE TABLE IF NOT EXISTS `R_Employee_InternalHistory` (
  `pk_EmployeeInternalHistoryID` INT NOT NULL AUTO_INCREMENT,
  `Date` DATETIME(6) NOT NULL,
  `Value` TEXT NULL,
  `Remarks` TEXT NULL,
  `BeginDate` DATETIME(6) NULL,
  `IsFromIntegra` TINYINT(1) NULL,
  `fk_EmployeeInternalHistoryAdmItemID` INT NULL,
  `fk_EmployeeInternalHistoryTypeID` VARCHAR(100) NULL,
  `fk_EmployeeInternalHistoryEmployeeID` INT NULL,
  PRIMARY KEY (`pk_EmployeeInternalHistoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Employee_Job` (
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
CREATE TABLE IF NOT EXISTS `R_Employee_Language` (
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
CREATE TABLE IF NOT EXISTS `R_Employee_MobilityMotivation` (
  `fk_EmployeeMobilityMotivationEmpID` INT NOT NULL,
  `fk_EmployeeMobilityMotivationMotivationID` INT NOT NULL,
  `pk_EmployeeMobilityMotivationMobilityType` VARCHAR(100) NOT NULL,
  PRIMARY KEY (`fk_EmployeeMobilityMotivationEmpID`, `fk_EmployeeMobilityMotivationMotivationID`, `pk_EmployeeMobilityMotivationMobilityType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Employee_PotentialProfessionalProfile` (
  `fk_EmployeePotentialProfessionalProfileEmployeeId` INT NOT NULL,
  `fk_EmployeePotentialProfessionalProfileProfileId` INT NOT NULL,
  `Value` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_EmployeePotentialProfessionalProfileEmployeeId`, `fk_EmployeePotentialProfessionalProfileProfileId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Employee_Qualification` (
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
CREATE TABLE IF NOT EXISTS `R_Gen_User_Center` (
  `fk_UserCenterUserId` INT NOT NULL,
  `fk_UserCenterCenterId` INT NOT NULL,
  PRIMARY KEY (`fk_UserCenterUserId`, `fk_UserCenterCenterId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Gen_User_Homepage` (
  `fk_UserHomepageUserId` INT NOT NULL,
  `fk_UserHomepageHomepageId` INT NOT NULL,
  `Order` INT NOT NULL DEFAULT 0,
  `State` TEXT NULL,
  PRIMARY KEY (`fk_UserHomepageUserId`, `fk_UserHomepageHomepageId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Gen_User_Privilege` (
  `fk_UserPrivilegeUserId` INT NOT NULL,
  `pk_UserPrivilegePrivilegeName` VARCHAR(100) NOT NULL,
  `PrivilegeValue` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`fk_UserPrivilegeUserId`, `pk_UserPrivilegePrivilegeName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Hol_EmployeeNoWorkingDays_HolidayPeriod` (
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodEmpID` INT NOT NULL,
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodTypeID` INT NOT NULL,
  `fk_HolEmployeeNoWorkingDaysHolidayPeriodPeriodID` INT NOT NULL,
  `NumDays` DOUBLE NULL,
  PRIMARY KEY (`fk_HolEmployeeNoWorkingDaysHolidayPeriodEmpID`, `fk_HolEmployeeNoWorkingDaysHolidayPeriodTypeID`, `fk_HolEmployeeNoWorkingDaysHolidayPeriodPeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Hol_WorkingCalendar_Agreement` (
  `fk_HolWorkingCalendarAgreementWorkingCalendarID` INT NOT NULL,
  `fk_HolWorkingCalendarAgreementAgreementID` INT NOT NULL,
  PRIMARY KEY (`fk_HolWorkingCalendarAgreementWorkingCalendarID`, `fk_HolWorkingCalendarAgreementAgreementID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Hol_WorkingCalendar_WorkCenter` (
  `fk_HolWorkingCalendarWorkCenterWorkingCalendarID` INT NOT NULL,
  `fk_HolWorkingCalendarWorkCenterWorkCenterID` INT NOT NULL,
  PRIMARY KEY (`fk_HolWorkingCalendarWorkCenterWorkingCalendarID`, `fk_HolWorkingCalendarWorkCenterWorkCenterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_JobOfferTestStage_Employee` (
  `fk_JobOfferTestStageEmployeeTestID` INT NOT NULL,
  `fk_JobOfferTestStageEmployeeEmployeeID` INT NOT NULL,
  `Answer` TEXT NULL,
  PRIMARY KEY (`fk_JobOfferTestStageEmployeeTestID`, `fk_JobOfferTestStageEmployeeEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_JobOffer_Employee` (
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
CREATE TABLE IF NOT EXISTS `R_Job_CareerPath` (
  `fk_JobCareerPathJobId` INT NOT NULL,
  `fk_JobCareerPathPreviousJobId` INT NOT NULL,
  `Duration` INT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobCareerPathJobId`, `fk_JobCareerPathPreviousJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Job_Competence` (
  `fk_JobCompetenceCompetenceID` INT NOT NULL,
  `fk_JobCompetenceJobID` INT NOT NULL,
  `BasicLevel` DOUBLE NULL,
  `Remarks` TEXT NULL,
  `IsCompulsory` TINYINT(1) NOT NULL DEFAULT 0,
  `ExcellentLevel` DOUBLE NULL,
  PRIMARY KEY (`fk_JobCompetenceCompetenceID`, `fk_JobCompetenceJobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Job_ExternalExperience` (
  `fk_JobExternalExperienceExperienceId` INT NOT NULL,
  `fk_JobExternalExperienceExperienceJobId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobExternalExperienceExperienceId`, `fk_JobExternalExperienceExperienceJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Job_ExternalTrainAction` (
  `fk_JobExternalTrainActionTrainActionId` INT NOT NULL,
  `fk_JobExternalTrainActionJobId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobExternalTrainActionTrainActionId`, `fk_JobExternalTrainActionJobId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Job_GenericCourse` (
  `fk_JobGenericCourseJobId` INT NOT NULL,
  `fk_JobGenericCourseCourseId` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobGenericCourseJobId`, `fk_JobGenericCourseCourseId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Job_Language` (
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
CREATE TABLE IF NOT EXISTS `R_Job_Qualification` (
  `fk_JobQuaQualificationID` INT NOT NULL,
  `fk_JobQuaJobID` INT NOT NULL,
  `IsCompulsory` TINYINT(1) NULL,
  `Remarks` TEXT NULL,
  PRIMARY KEY (`fk_JobQuaQualificationID`, `fk_JobQuaJobID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_LearningPlanObjective_Competence` (
  `fk_LearningPlanObjectiveCompetenceObjectiveID` INT NOT NULL,
  `fk_LearningPlanObjectiveCompetenceCompetenceID` INT NOT NULL,
  PRIMARY KEY (`fk_LearningPlanObjectiveCompetenceObjectiveID`, `fk_LearningPlanObjectiveCompetenceCompetenceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_PerformancePeriodPersonalInstance_CompetenceAppraisal` (
  `fk_PersonalInstanceCompetenceAppraisalPersonalInstanceID` INT NOT NULL,
  `fk_PersonalInstanceCompetenceAppraisalComAppraisalID` INT NOT NULL,
  `Type` INT NULL,
  `HasPermission` TINYINT(1) NULL,
  PRIMARY KEY (`fk_PersonalInstanceCompetenceAppraisalPersonalInstanceID`, `fk_PersonalInstanceCompetenceAppraisalComAppraisalID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_RALRINIA_Employee_RecompenceGroup` (
  `fk_EmployeeRecompenceGroupGroupID` INT NOT NULL,
  `fk_EmployeeRecompenceGroupEmployeeID` INT NOT NULL,
  `Permission` INT NOT NULL DEFAULT 0,
  `IsResponsible` TINYINT(1) NULL,
  PRIMARY KEY (`fk_EmployeeRecompenceGroupGroupID`, `fk_EmployeeRecompenceGroupEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Rec_FlexRetPeriod_Employee` (
  `fk_RecFlexRetPeriodEmployeePeriodID` INT NOT NULL,
  `fk_RecFlexRetPeriodEmployeeEmployeeID` INT NOT NULL,
  PRIMARY KEY (`fk_RecFlexRetPeriodEmployeePeriodID`, `fk_RecFlexRetPeriodEmployeeEmployeeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Rec_FlexRetPeriod_FlexRetProduct` (
  `fk_RecFlexRetPeriodFlexRetProductPeriodID` INT NOT NULL,
  `fk_RecFlexRetPeriodFlexRetProductProductID` INT NOT NULL,
  `NotDeadlineRequest` TINYINT(1) NULL,
  PRIMARY KEY (`fk_RecFlexRetPeriodFlexRetProductPeriodID`, `fk_RecFlexRetPeriodFlexRetProductProductID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Tra_TrainingGroup_Employee` (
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
CREATE TABLE IF NOT EXISTS `R_Tra_TrainingGroup_ExternalTrainer` (
  `fk_TraTrainingGroupExternalTrainerTrainingGroupId` INT NOT NULL,
  `fk_TraTrainingGroupExternalTrainerMonitorId` INT NOT NULL,
  PRIMARY KEY (`fk_TraTrainingGroupExternalTrainerTrainingGroupId`, `fk_TraTrainingGroupExternalTrainerMonitorId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
CREATE TABLE IF NOT EXISTS `R_Tra_TrainingGroup_InternalTrainer` (
  `fk_TraTrainingGroupInternalTrainerEmpId` INT NOT NULL,
  `fk_TraTrainingGroupInternalTrainerTrainingGroupId` INT NOT NULL,
  `fk_TraTrainingGroupInternalTrainerGenTraCenterId` INT NOT NULL,
  `EmailNotificationDate` DATETIME(6) NULL,
  PRIMARY KEY (`fk_TraTrainingGroupInternalTrainerEmpId`, `fk_TraTrainingGroupInternalTrainerTrainingGroupId`, `fk_TraTrainingGroupInternalTrainerGenTraCenterId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
GO
-- Seed rows that the start path reads. Licence options (CALNEREN_MAXEMPLOYEES, CALNEREN_MAXJOBS)
-- are left without a value on purpose: the licence checks stay in force.
INSERT IGNORE INTO Gen_SystemOptions (pk_SysOptionName, SysOptionDescription, SysOptionValue) VALUES
('COMPANY_NAME', 'Company name', 'Integra'),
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
('WEB_MOD_TIMEMANAGEMENTEXTRAHOURS', 'Module switch', 'Y'),
('WEB_MOD_JOBSTRUCTURE', 'Module switch', 'Y'),
('WEB_CFG_ALLOWEDITJOBSTRUCT', 'Job structure can be edited', 'Y'),
('WEB_MOD_ORGCHART', 'Module switch', 'Y'),
('WEB_MOD_EMPLOYEE', 'Module switch', 'Y'),
('WEB_MOD_SHOWEFFORTS', 'Module switch', 'Y'),
('WEB_MOD_PROJECTACTIONS', 'Module switch', 'Y'),
('WEB_MOD_FLEXIBLE_RETRIBUTION', 'Module switch', 'Y'),
('WEB_CFG_PRJHASPOTENTIALEMPLOYEES', 'Projects have potential employees', 'Y');
GO
-- An update leaves the database at the script's version (the program's, which Program compares).
UPDATE Gen_SystemOptions SET SysOptionValue = '1.0.0.0' WHERE pk_SysOptionName = 'CALNEREN_DBVERSION';
GO
INSERT IGNORE INTO Gen_MailAddress (pk_MailAddressID, Mail, Smtp, `User`, Pwd, IsAuth) VALUES
('GARNEREXMANAGEMENT', 'admin@localhost', '127.0.0.1', '', '', 0),
('PROJECTS', 'admin@localhost', '127.0.0.1', '', '', 0);
GO
INSERT INTO Gen_MailConstant (Code, `Name`, Remarks, IsMessage, IsActive, Subject, Body)
WITH m (Code, `Name`, Remarks, IsMessage, IsActive, Subject, Body) AS (VALUES
('MAIL_DATAACCESS_CATCH_ERROR', 'Data access error', '', 0, 0, 'Data access error', ''))
SELECT * FROM m WHERE NOT EXISTS (SELECT 1 FROM Gen_MailConstant c WHERE c.Code = m.Code);
GO
INSERT IGNORE INTO Gen_UserPrivilegeType (pk_UserPrivilegeTypeID, Description) VALUES
('COM_PROJECTS_ADMIN', 'Projects administrator'),
('WEB_TIMEMANAGEMENT_ADMINISTRATOR', 'Time management administrator'),
('WEB_TIMEMANAGEMENT_USER', 'Time management user'),
('WEB_TRAINING_ADMINISTRATOR', 'Training administrator');
GO
INSERT IGNORE INTO Orh_Emp_Employee (pk_EmpID, Code, `Name`, Surname, `Status`, IsInactive) VALUES
(1, 'ADMIN', 'Administrador', 'Sistema', 'A', 0);
GO
INSERT IGNORE INTO Gen_User (pk_UserID, Login, Password, IsAdmin, Inactive, fk_UserEmployeeID) VALUES
(1, 'admin', 'admin', 1, 0, 1);
GO
INSERT IGNORE INTO R_Gen_User_Privilege (fk_UserPrivilegeUserId, pk_UserPrivilegePrivilegeName, PrivilegeValue) VALUES
(1, 'COM_PROJECTS_ADMIN', 1),
(1, 'WEB_TIMEMANAGEMENT_USER', 1),
(1, 'WEB_TRAINING_ADMINISTRATOR', 1);
GO
-- The desk home pages (type 'D', numbered in the order of Gen_Homepage.Constants.Title) HomePage
-- opens: the user's own of the lowest order, else the default one, the start page, which shows no
-- panel; the projects and time management pages by their titles. A user created in the program is
-- given page 3, the projects one, as its first.
INSERT IGNORE INTO Gen_Homepage (pk_HomepageID, Title, `Type`, IsDefaultPage) VALUES
(2, 'HOME_START', 'D', 1),
(3, 'HOME_PROJECTS', 'D', 0),
(4, 'HOME_TIMEMANAGEMENT', 'D', 0);
GO
-- The raldaVo route's options (the Dalbetro account the seeded CALNEREN_DALBETROUSER_ID stands for, the
-- installation code, the directory domain), empty where the product gives no value: the contact person
-- is stored as "name,surname", so an empty one is ",". The installation code is "002" written with
-- RijndaelMethod.Encrypt and its key constant, as Program.GetInstallationCode reads it.
INSERT IGNORE INTO Gen_SystemOptions (pk_SysOptionName, SysOptionDescription, SysOptionValue) VALUES
('CALNEREN_DALBETROUSER_RECIEVETRAININGBONUSINFO', 'Dalbetro user: receives training bonus information', ''),
('CALNEREN_DALBETROUSER_COMPANY', 'Dalbetro user: company', ''),
('CALNEREN_DALBETROUSER_NUMEMPLOYEES', 'Dalbetro user: number of employees', ''),
('CALNEREN_DALBETROUSER_SECTORID', 'Dalbetro user: sector', ''),
('CALNEREN_DALBETROUSER_NUMWORKCENTERS', 'Dalbetro user: number of work centres', ''),
('CALNEREN_DALBETROUSER_CIF', 'Dalbetro user: tax id', ''),
('CALNEREN_DALBETROUSER_ADDRESS', 'Dalbetro user: address', ''),
('CALNEREN_DALBETROUSER_CITY', 'Dalbetro user: city', ''),
('CALNEREN_DALBETROUSER_POSTALCODE', 'Dalbetro user: postal code', ''),
('CALNEREN_DALBETROUSER_COUNTRY', 'Dalbetro user: country', ''),
('CALNEREN_DALBETROUSER_PROVINCE', 'Dalbetro user: province', ''),
('CALNEREN_DALBETROUSER_WEBPAGE', 'Dalbetro user: web page', ''),
('CALNEREN_DALBETROUSER_CONTACTPERSONDATA', 'Dalbetro user: contact person (name,surname)', ','),
('CALNEREN_DALBETROUSER_CONTACTPERSONJOB', 'Dalbetro user: contact person job', ''),
('CALNEREN_DALBETROUSER_CONTACTPERSONPHONE', 'Dalbetro user: contact person phone', ''),
('CALNEREN_DALBETROUSER_CONTACTPERSONEMAIL', 'Dalbetro user: contact person mail', ''),
('CALNEREN_INSTALLATIONCODE', 'Installation code', '252C169B8BC257D314C79F2E8329DC5F53E57B0A29E91B8D358BF65C0DC619D2'),
('WEB_SYS_DOMAINNAME', 'Directory domain name', ''),
('WEB_SYS_DOMAINNAMEEXTENSION', 'Directory domain name extension', '');
GO
-- The Dalbetro registration's countries (EC) and their provinces (EP), and the help menu's forums (SG).
INSERT INTO Gen_AdministrationItem (`Name`, OrderCode, ItemCode, EditionStatus, fk_AdmParTypeID)
WITH i (`Name`, OrderCode, ItemCode, EditionStatus, TypeID) AS (VALUES
('España', 1, 'ES', 0, 'EC'),
('Portugal', 2, 'PT', 0, 'EC'),
('Francia', 3, 'FR', 0, 'EC'),
('Foro de recursos humanos', 1, 'RRHH', 0, 'SG'),
('Foro de formación', 2, 'FORMACION', 0, 'SG'))
SELECT * FROM i WHERE NOT EXISTS (SELECT 1 FROM Gen_AdministrationItem a WHERE a.fk_AdmParTypeID = i.TypeID AND a.ItemCode = i.ItemCode);
GO
INSERT INTO Gen_AdministrationItem (`Name`, OrderCode, ItemCode, EditionStatus, fk_AdmParTypeID, fk_AdmParentID)
SELECT p.`Name`, p.OrderCode, p.ItemCode, 0, 'EP', c.pk_AdmID
FROM (SELECT 'Madrid' AS `Name`, 1 AS OrderCode, '28' AS ItemCode, 'ES' AS Country
      UNION ALL SELECT 'Barcelona', 2, '08', 'ES'
      UNION ALL SELECT 'Sevilla', 3, '41', 'ES'
      UNION ALL SELECT 'Lisboa', 1, 'LIS', 'PT'
      UNION ALL SELECT 'Oporto', 2, 'OPO', 'PT'
      UNION ALL SELECT 'París', 1, '75', 'FR') p
JOIN Gen_AdministrationItem c ON c.fk_AdmParTypeID = 'EC' AND c.ItemCode = p.Country
WHERE NOT EXISTS (SELECT 1 FROM Gen_AdministrationItem a WHERE a.fk_AdmParTypeID = 'EP' AND a.ItemCode = p.ItemCode);
GO

-- Stored procedures of the project module (Prj_*), called by the Prj_* DAOs of integradbaccess
-- through SqlHelper. MariaDB syntax; batches are separated by lines GO. Parameters are bound by
-- position, so their order and types follow the DAO calls.
-- MariaDB names are at most 64 characters: a longer name the DAO calls is created as its first
-- 55 characters, '_' and 8 hex digits of its MD5, as the SQL Server stand-in looks it up.
-- Item states that mark planning copies (see Prj_ActionPlanItemDao.IsCopyVersion): '1', '2', 'Z'.

-- Each item with the project it belongs to: the nearest item of type 'P' among itself and its
-- ancestors.
CREATE OR REPLACE VIEW V_Prj_ActionPlanItemProject AS
WITH RECURSIVE a AS (
    SELECT pk_ActionPlanItemID AS ItemID, pk_ActionPlanItemID AS CurID, fk_ActionPlanItemParentID AS ParentID, `Type` AS CurType
    FROM Prj_ActionPlanItem
    UNION ALL
    SELECT a.ItemID, p.pk_ActionPlanItemID, p.fk_ActionPlanItemParentID, p.`Type`
    FROM a JOIN Prj_ActionPlanItem p ON p.pk_ActionPlanItemID = a.ParentID
    WHERE COALESCE(a.CurType, '') <> 'P')
SELECT ItemID, CurID AS ProjectID FROM a WHERE a.CurType = 'P'
GO
-- ===================== Actions =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_GetAllActions
GO
CREATE PROCEDURE I_Prj_ActionPlanAction_GetAllActions(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_status CHAR(1))
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID,
           COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area, vp.ProjectID AS project, i.pk_ActionPlanItemID AS task,
           ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           a.Deadline, a.Agreement AS ActionAgreement, a.Hours, a.State AS ActionState, a.Remarks
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
      AND (p_status IS NULL OR a.State = p_status)
    ORDER BY a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_GetActionsByProject
GO
CREATE PROCEDURE I_Prj_ActionPlanAction_GetActionsByProject(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_projectID INT)
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID,
           COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area, vp.ProjectID AS project, i.pk_ActionPlanItemID AS task,
           ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           a.Deadline, a.Agreement AS ActionAgreement, a.Hours, a.State AS ActionState, a.Remarks
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE vp.ProjectID = p_projectID
      AND (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
    ORDER BY a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_GetActionsByProjectByEmployee
GO
CREATE PROCEDURE I_Prj_ActionPlanAction_GetActionsByProjectByEmployee(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_projectID INT, IN p_employeeID INT)
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID,
           COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area, vp.ProjectID AS project, i.pk_ActionPlanItemID AS task,
           ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           a.Deadline, a.Agreement AS ActionAgreement, a.Hours, a.State AS ActionState, a.Remarks
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE vp.ProjectID = p_projectID AND a.fk_ActionPlanActionResponsibleID = p_employeeID
      AND (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
    ORDER BY a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_ListActionsByItemByFilter
GO
CREATE PROCEDURE I_Prj_ActionPlanAction_ListActionsByItemByFilter(IN p_itemID INT, IN p_beginDate DATETIME, IN p_endDate DATETIME)
BEGIN
    SELECT a.pk_ActionPlanActionID, a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID,
           a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState, a.Remarks, a.FullfilmentRemarks,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE a.fk_ActionPlanActionItemID = p_itemID
      AND (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
    ORDER BY a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_ListActionsByActive
GO
-- Actions not yet fulfilled ('C'), due by the given date, matching the keyword.
CREATE PROCEDURE I_Prj_ActionPlanAction_ListActionsByActive(IN p_deadline DATETIME, IN p_keyword VARCHAR(255), IN p_employeeID INT)
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE COALESCE(a.State, '') <> 'C'
      AND (p_deadline IS NULL OR a.Deadline <= p_deadline)
      AND (p_employeeID IS NULL OR a.fk_ActionPlanActionResponsibleID = p_employeeID)
      AND (a.Agreement LIKE p_keyword OR a.Remarks LIKE p_keyword OR i.`Name` LIKE p_keyword OR i.`Code` LIKE p_keyword)
    ORDER BY a.Deadline;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_ListByPeriodWithWorkItemsResult
GO
-- Actions due in the period with the hours invested on their item.
CREATE PROCEDURE I_Prj_ActionPlanAction_ListByPeriodWithWorkItemsResult(IN p_beginDate DATETIME, IN p_endDate DATETIME)
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           (SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w WHERE w.ActionPlanID = a.fk_ActionPlanActionItemID
               AND (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate)) AS HoursInvested
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
    ORDER BY a.Deadline;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_ListMyActionsByFilter
GO
-- orderType 1 orders by item code, otherwise by deadline.
CREATE PROCEDURE I_Prj_ActionPlanAction_ListMyActionsByFilter(IN p_areaID INT, IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME,
    IN p_type CHAR(1), IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_projectState CHAR(1), IN p_orderType INT)
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType, vp.ProjectID AS project, pr.`Name` AS ProjectName,
           pr.State AS ProjectState, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState, a.Remarks,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE (p_areaID IS NULL OR COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) = p_areaID)
      AND (i.`Name` LIKE p_name OR pr.`Name` LIKE p_name)
      AND (p_beginDate IS NULL OR a.Deadline >= p_beginDate) AND (p_endDate IS NULL OR a.Deadline <= p_endDate)
      AND (p_type IS NULL OR i.`Type` = p_type) AND (p_state IS NULL OR a.State = p_state)
      AND (a.Agreement LIKE p_keyword OR COALESCE(a.Remarks, '') LIKE p_keyword)
      AND (p_employeeID IS NULL OR a.fk_ActionPlanActionResponsibleID = p_employeeID)
      AND (p_projectState IS NULL OR pr.State = p_projectState)
    ORDER BY CASE WHEN p_orderType = 1 THEN i.`Code` END, a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanAction_ListFavoriteMyActionsByFilter
GO
-- As ListMyActionsByFilter, limited to items the employee marked as favourite.
CREATE PROCEDURE I_Prj_ActionPlanAction_ListFavoriteMyActionsByFilter(IN p_areaID INT, IN p_name VARCHAR(255), IN p_deadline DATETIME,
    IN p_type CHAR(1), IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_projectState CHAR(1))
BEGIN
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType, vp.ProjectID AS project, pr.`Name` AS ProjectName,
           pr.State AS ProjectState, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState, a.Remarks,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    JOIN R_ActionPlanItem_Employee r ON r.fk_ActionPlanItemEmpItemID = COALESCE(
        (SELECT v.ProjectID FROM V_Prj_ActionPlanItemProject v WHERE v.ItemID = i.pk_ActionPlanItemID), i.pk_ActionPlanItemID)
        AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID AND r.IsFav = 1
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE (p_areaID IS NULL OR COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) = p_areaID)
      AND (i.`Name` LIKE p_name OR pr.`Name` LIKE p_name)
      AND (p_deadline IS NULL OR a.Deadline <= p_deadline)
      AND (p_type IS NULL OR i.`Type` = p_type) AND (p_state IS NULL OR a.State = p_state)
      AND (a.Agreement LIKE p_keyword OR COALESCE(a.Remarks, '') LIKE p_keyword)
      AND (p_projectState IS NULL OR pr.State = p_projectState)
    ORDER BY a.Deadline, a.pk_ActionPlanActionID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanActions_ActionsFromProjectRevision
GO
-- Actions of the item (and its descendants) whose deadline falls within p_days after p_date.
CREATE PROCEDURE I_Prj_ActionPlanActions_ActionsFromProjectRevision(IN p_itemID INT, IN p_date DATETIME, IN p_days INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_itemID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState,
           a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    JOIN d ON d.id = a.fk_ActionPlanActionItemID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE a.Deadline >= p_date AND a.Deadline <= DATE_ADD(p_date, INTERVAL p_days DAY)
    ORDER BY a.Deadline;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanActions_ActionsFromProjectOffer
GO
-- Actions of the item (and its descendants) created within p_days before p_date.
CREATE PROCEDURE I_Prj_ActionPlanActions_ActionsFromProjectOffer(IN p_itemID INT, IN p_date DATETIME, IN p_days INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_itemID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT a.pk_ActionPlanActionID AS ActionID, a.fk_ActionPlanActionItemID AS ActionPlanID, i.`Code` AS ActionPlanItemCode,
           i.`Name` AS ActionPlanItemName, a.Agreement AS ActionAgreement, a.Deadline, a.Hours, a.State AS ActionState,
           a.CreationDate, a.fk_ActionPlanActionResponsibleID AS ResponsibleID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanAction a
    JOIN d ON d.id = a.fk_ActionPlanActionItemID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = a.fk_ActionPlanActionItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    WHERE a.CreationDate <= p_date AND a.CreationDate >= DATE_SUB(p_date, INTERVAL p_days DAY)
    ORDER BY a.CreationDate;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetActionsStateByProject
GO
-- Number of actions of the project and its tasks by action state.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetActionsStateByProject(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id)
    SELECT a.State AS state, CAST(COUNT(*) AS SIGNED) AS numActions
    FROM Prj_ActionPlanAction a JOIN d ON d.id = a.fk_ActionPlanActionItemID
    GROUP BY a.State;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetActionsStateByProjectByEmployee
GO
-- The actions of the project and its tasks by responsible: their number, their hours and how many are not evaluated ('N').
CREATE PROCEDURE I_Prj_ActionPlanItem_GetActionsStateByProjectByEmployee(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id)
    SELECT a.fk_ActionPlanActionResponsibleID AS EmpID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname, CAST(COUNT(*) AS SIGNED) AS numActions,
           CAST(COALESCE(SUM(a.Hours), 0) AS DOUBLE) AS numHours, CAST(COALESCE(SUM(a.State = 'N'), 0) AS SIGNED) AS numNotEvaluated
    FROM Prj_ActionPlanAction a JOIN d ON d.id = a.fk_ActionPlanActionItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = a.fk_ActionPlanActionResponsibleID
    GROUP BY a.fk_ActionPlanActionResponsibleID, e.`Name`, e.`Surname`
    ORDER BY e.`Surname`, e.`Name`;
END
GO
-- ===================== Documents =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanDocuments_ListAllDocumentsByProject
GO
-- Documents of the project and its tasks; private ('V') ones only when p_canSeeAll is set.
CREATE PROCEDURE I_Prj_ActionPlanDocuments_ListAllDocumentsByProject(IN p_projectID INT, IN p_canSeeAll TINYINT(1))
BEGIN
    WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT doc.pk_ActionPlanDocumentID, doc.`Name` AS ActionPlanDocumentName, doc.Description AS ActionPlanDocumentDescription,
           t.`Name` AS ActionPlanDocumentType, doc.LastUpdate AS ActionPlanDocumentLastUpdate, doc.Visibility AS ActionPlanDocumentVisibility,
           doc.Size AS ActionPlanDocumentSize, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName
    FROM Prj_ActionPlanDocument doc
    JOIN d ON d.id = doc.fk_ActionPlanDocumentActionPlanItemsID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = doc.fk_ActionPlanDocumentActionPlanItemsID
    LEFT JOIN `Gen_AdministrationItem` t ON t.pk_AdmID = doc.fk_ActionPlanDocumentTypeID
    WHERE COALESCE(doc.IsDeleted, 0) = 0 AND (p_canSeeAll = 1 OR COALESCE(doc.Visibility, 'P') <> 'V')
    ORDER BY i.`Code`, doc.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanDocuments_ListAllDocumentsByProjectExtended
GO
CREATE PROCEDURE I_Prj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT doc.pk_ActionPlanDocumentID AS DocumentID, doc.`Name` AS DocumentName, doc.Description AS DocumentDescription,
           doc.Size AS DocumentSize, i.pk_ActionPlanItemID AS ActionPlanItemID, i.`Code` AS ActionPlanItemCode,
           doc.LastUpdate AS DocumentLastUpdate, doc.Visibility AS DocumentVisibility, doc.fk_ActionPlanDocumentTypeID AS DocumentTypeID,
           doc.EmployeeLastUpdate
    FROM Prj_ActionPlanDocument doc
    JOIN d ON d.id = doc.fk_ActionPlanDocumentActionPlanItemsID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = doc.fk_ActionPlanDocumentActionPlanItemsID
    WHERE COALESCE(doc.IsDeleted, 0) = 0
    ORDER BY i.`Code`, doc.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanDocument_ListByFilter
GO
-- Documents by area of their project, type, update period and keyword; p_employeeID limits to
-- projects the employee is responsible for or takes part in; private documents only with p_all.
CREATE PROCEDURE I_Prj_ActionPlanDocument_ListByFilter(IN p_areaID INT, IN p_typeID INT, IN p_beginDate DATETIME, IN p_endDate DATETIME,
    IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_all TINYINT(1))
BEGIN
    SELECT doc.pk_ActionPlanDocumentID AS DocumentID, doc.`Name` AS DocumentName, doc.Description AS DocumentDescription,
           doc.Size AS DocumentSize, doc.LastUpdate AS DocumentLastUpdate, doc.Visibility AS DocumentVisibility,
           doc.fk_ActionPlanDocumentTypeID AS DocumentTypeID, t.`Name` AS DocumentTypeName, doc.EmployeeLastUpdate,
           i.pk_ActionPlanItemID AS ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           vp.ProjectID, pr.`Name` AS ProjectName, ar.pk_ActionPlanAreaID AS AreaID, ar.`Name` AS AreaName
    FROM Prj_ActionPlanDocument doc
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = doc.fk_ActionPlanDocumentActionPlanItemsID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Gen_AdministrationItem` t ON t.pk_AdmID = doc.fk_ActionPlanDocumentTypeID
    WHERE COALESCE(doc.IsDeleted, 0) = 0
      AND (p_areaID IS NULL OR ar.pk_ActionPlanAreaID = p_areaID)
      AND (p_typeID IS NULL OR doc.fk_ActionPlanDocumentTypeID = p_typeID)
      AND (p_beginDate IS NULL OR doc.LastUpdate >= p_beginDate) AND (p_endDate IS NULL OR doc.LastUpdate <= p_endDate)
      AND (doc.`Name` LIKE p_keyword OR COALESCE(doc.Description, '') LIKE p_keyword)
      AND (p_all = 1 OR COALESCE(doc.Visibility, 'P') <> 'V')
      AND (p_employeeID IS NULL OR pr.fk_ActionPlanItemResponsibleID = p_employeeID
           OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = COALESCE(vp.ProjectID, i.pk_ActionPlanItemID)
                      AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY doc.LastUpdate DESC;
END
GO
-- ===================== Indicators =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicator_ListIndicatorsByProjectRoots
GO
-- Root indicators (no parent) of the project of the given type. p_key is passed by the DAO and unused.
CREATE PROCEDURE I_Prj_ActionPlanIndicator_ListIndicatorsByProjectRoots(IN p_projectID INT, IN p_type CHAR(1), IN p_key VARCHAR(255))
BEGIN
    SELECT n.pk_ActionPlanIndicatorID, n.pk_ActionPlanIndicatorID AS IndicatorID, n.`Name` AS IndicatorName, n.`Type` AS IndicatorType,
           n.Trend AS IndicatorTrend, n.Target, n.DateReference, n.RevisionSchedule, n.Remarks, n.IsFixed,
           n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID, n.fk_ActionPlanIndicatorActionPlanItemID AS ProjectID,
           CAST((SELECT COUNT(*) FROM Prj_ActionPlanIndicator c WHERE c.fk_ActionPlanIndicatorActionPlanIndicatorParentID = n.pk_ActionPlanIndicatorID) AS INT) AS NumChildren
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = p_type
      AND n.fk_ActionPlanIndicatorActionPlanIndicatorParentID IS NULL
    ORDER BY n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS GetPrj_ActionPlanIndicator_ListIndicatorsChildren
GO
-- Direct children of an indicator. p_key is passed by the DAO and unused.
CREATE PROCEDURE GetPrj_ActionPlanIndicator_ListIndicatorsChildren(IN p_indicatorID INT, IN p_key VARCHAR(255))
BEGIN
    SELECT n.pk_ActionPlanIndicatorID, n.pk_ActionPlanIndicatorID AS IndicatorID, n.`Name` AS IndicatorName, n.`Type` AS IndicatorType,
           n.Trend AS IndicatorTrend, n.Target, n.DateReference, n.RevisionSchedule, n.Remarks, n.IsFixed,
           n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID, n.fk_ActionPlanIndicatorActionPlanIndicatorParentID AS ParentID,
           CAST((SELECT COUNT(*) FROM Prj_ActionPlanIndicator c WHERE c.fk_ActionPlanIndicatorActionPlanIndicatorParentID = n.pk_ActionPlanIndicatorID) AS INT) AS NumChildren
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanIndicatorParentID = p_indicatorID
    ORDER BY n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicator_DeleteActionPlanIndicator
GO
-- Deletes the indicator with its descendants, their history and targets.
CREATE PROCEDURE I_Prj_ActionPlanIndicator_DeleteActionPlanIndicator(IN p_indicatorID INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_ind (id INT PRIMARY KEY) AS
        WITH RECURSIVE d AS (SELECT p_indicatorID AS id UNION ALL
            SELECT c.pk_ActionPlanIndicatorID FROM Prj_ActionPlanIndicator c JOIN d ON c.fk_ActionPlanIndicatorActionPlanIndicatorParentID = d.id)
        SELECT id FROM d;
    DELETE FROM Prj_ActionPlanIndicatorsHistory WHERE fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID IN (SELECT id FROM tmp_prj_ind);
    DELETE FROM Prj_ActionPlanIndicatorsTarget WHERE fk_ActionPlanIndicatorsTargetActionPlanIndicatorID IN (SELECT id FROM tmp_prj_ind);
    UPDATE Prj_ActionPlanIndicator SET fk_ActionPlanIndicatorActionPlanIndicatorParentID = NULL WHERE pk_ActionPlanIndicatorID IN (SELECT id FROM tmp_prj_ind);
    DELETE FROM Prj_ActionPlanIndicator WHERE pk_ActionPlanIndicatorID IN (SELECT id FROM tmp_prj_ind);
    DROP TEMPORARY TABLE tmp_prj_ind;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicator_GetIndicatorsSituation
GO
-- Indicators of projects in execution (of one responsible when given) with their last value and
-- their last target due by today.
CREATE PROCEDURE I_Prj_ActionPlanIndicator_GetIndicatorsSituation(IN p_responsibleID INT)
BEGIN
    SELECT n.pk_ActionPlanIndicatorID AS IndicatorID, n.`Name` AS IndicatorName, n.`Type` AS IndicatorType, n.Trend AS IndicatorTrend,
           i.pk_ActionPlanItemID AS ProjectID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID,
           (SELECT h.`Value` FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                ORDER BY h.pk_ActionPlanIndicatorsHistoryDate DESC LIMIT 1) AS CurrentValue,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate <= NOW() ORDER BY t.pk_ActionPlanIndicatorsTargetDate DESC LIMIT 1) AS TargetValue
    FROM Prj_ActionPlanIndicator n
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = n.fk_ActionPlanIndicatorActionPlanItemID
    WHERE i.State = 'E' AND (p_responsibleID IS NULL OR i.fk_ActionPlanItemResponsibleID = p_responsibleID)
    ORDER BY i.`Code`, n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicator_ListIndicatorHistoryByIndicator
GO
-- History values of one indicator, or (p_all) of all the project's indicators of the type.
CREATE PROCEDURE I_Prj_ActionPlanIndicator_ListIndicatorHistoryByIndicator(IN p_indicatorID INT, IN p_all TINYINT(1), IN p_type CHAR(1), IN p_projectID INT)
BEGIN
    SELECT h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID AS IndicatorID, n.`Name` AS IndicatorName,
           h.pk_ActionPlanIndicatorsHistoryDate AS `Date`, h.`Value`, h.Employee, h.CreationDate, h.Remarks
    FROM Prj_ActionPlanIndicatorsHistory h
    JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
    WHERE (p_all = 0 AND n.pk_ActionPlanIndicatorID = p_indicatorID)
       OR (p_all = 1 AND n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = p_type)
    ORDER BY n.`Name`, h.pk_ActionPlanIndicatorsHistoryDate;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicatorsHistory_DeleteActionPlanIndic_2578cd0a
GO
CREATE PROCEDURE I_Prj_ActionPlanIndicatorsHistory_DeleteActionPlanIndic_2578cd0a(IN p_indicatorID INT, IN p_date DATETIME)
BEGIN
    DELETE FROM Prj_ActionPlanIndicatorsHistory
    WHERE fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = p_indicatorID AND pk_ActionPlanIndicatorsHistoryDate = p_date;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicatorsHistory_GetMonthlySumByProjec_36e55df0
GO
CREATE PROCEDURE I_Prj_ActionPlanIndicatorsHistory_GetMonthlySumByProjec_36e55df0(IN p_projectID INT, IN p_type CHAR(1), IN p_begin DATETIME, IN p_end DATETIME)
BEGIN
    SELECT CAST(YEAR(h.pk_ActionPlanIndicatorsHistoryDate) AS INT) AS `Year`, CAST(MONTH(h.pk_ActionPlanIndicatorsHistoryDate) AS INT) AS MonthNumber,
           CAST(SUM(h.`Value`) AS DOUBLE) AS Total
    FROM Prj_ActionPlanIndicatorsHistory h
    JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = p_type
      AND h.pk_ActionPlanIndicatorsHistoryDate >= p_begin AND h.pk_ActionPlanIndicatorsHistoryDate <= p_end
    GROUP BY YEAR(h.pk_ActionPlanIndicatorsHistoryDate), MONTH(h.pk_ActionPlanIndicatorsHistoryDate)
    ORDER BY 1, 2;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicatorsTarget_GetMonthlySumByProject_fb41d778
GO
CREATE PROCEDURE I_Prj_ActionPlanIndicatorsTarget_GetMonthlySumByProject_fb41d778(IN p_projectID INT, IN p_type CHAR(1), IN p_begin DATETIME, IN p_end DATETIME)
BEGIN
    SELECT CAST(YEAR(t.pk_ActionPlanIndicatorsTargetDate) AS INT) AS `Year`, CAST(MONTH(t.pk_ActionPlanIndicatorsTargetDate) AS INT) AS MonthNumber,
           CAST(SUM(t.`Value`) AS DOUBLE) AS Total
    FROM Prj_ActionPlanIndicatorsTarget t
    JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = p_type
      AND t.pk_ActionPlanIndicatorsTargetDate >= p_begin AND t.pk_ActionPlanIndicatorsTargetDate <= p_end
    GROUP BY YEAR(t.pk_ActionPlanIndicatorsTargetDate), MONTH(t.pk_ActionPlanIndicatorsTargetDate)
    ORDER BY 1, 2;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicatorsHistory_GetTotalValueByProjec_809be323
GO
CREATE PROCEDURE I_Prj_ActionPlanIndicatorsHistory_GetTotalValueByProjec_809be323(IN p_projectID INT, IN p_type CHAR(1))
BEGIN
    SELECT CAST(COALESCE(SUM(h.`Value`), 0) AS DOUBLE) AS Total
    FROM Prj_ActionPlanIndicatorsHistory h
    JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = p_type;
END
GO
-- ===================== Budgets =====================
-- Economic indicators: those of trend 'I' (increase) count as income, those of trend 'D' as
-- expense; planned amounts are their targets, real amounts their recorded values. Budget is the
-- planned balance; BudgetPercentage how far the real balance is from it, in percent.
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicators_CalculateBudgetByProject
GO
CREATE PROCEDURE I_Prj_ActionPlanIndicators_CalculateBudgetByProject(IN p_projectID INT)
BEGIN
    SELECT b.ProjectID, b.IncomePlanned, b.ExpensePlanned, b.IncomeReal, b.ExpenseReal,
           b.IncomePlanned - b.ExpensePlanned AS Budget,
           CASE WHEN b.IncomePlanned - b.ExpensePlanned = 0 THEN 0
                ELSE ((b.IncomeReal - b.ExpenseReal) - (b.IncomePlanned - b.ExpensePlanned)) * 100 / (b.IncomePlanned - b.ExpensePlanned) END AS BudgetPercentage
    FROM (SELECT p_projectID AS ProjectID,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal) b;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicators_CalculateClientBudgetByProject
GO
-- As CalculateBudgetByProject, for the client's economic indicators (type 'F').
CREATE PROCEDURE I_Prj_ActionPlanIndicators_CalculateClientBudgetByProject(IN p_projectID INT)
BEGIN
    SELECT b.ProjectID, b.IncomePlanned, b.ExpensePlanned, b.IncomeReal, b.ExpenseReal,
           b.IncomePlanned - b.ExpensePlanned AS Budget,
           CASE WHEN b.IncomePlanned - b.ExpensePlanned = 0 THEN 0
                ELSE ((b.IncomeReal - b.ExpenseReal) - (b.IncomePlanned - b.ExpensePlanned)) * 100 / (b.IncomePlanned - b.ExpensePlanned) END AS BudgetPercentage
    FROM (SELECT p_projectID AS ProjectID,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'F' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'F' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'F' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'F' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal) b;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanIndicators_CalculateBudgets
GO
-- One budget row per project in the given state.
CREATE PROCEDURE I_Prj_ActionPlanIndicators_CalculateBudgets(IN p_state CHAR(1))
BEGIN
    SELECT b.ProjectID, b.IncomePlanned, b.ExpensePlanned, b.IncomeReal, b.ExpenseReal,
           b.IncomePlanned - b.ExpensePlanned AS Budget
    FROM (SELECT i.pk_ActionPlanItemID AS ProjectID,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
            CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
            CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                 WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal
          FROM Prj_ActionPlanItem i WHERE i.`Type` = 'P' AND i.State = p_state) b
    ORDER BY b.ProjectID;
END
GO
-- ===================== Indicator tables of a project =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetEconomicIndicatorsTableByProject
GO
-- Indicators of type 'E' of the project with their last value and the targets around p_date. p_key is passed by the DAO and unused.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetEconomicIndicatorsTableByProject(IN p_projectID INT, IN p_date DATETIME, IN p_key VARCHAR(255))
BEGIN
    SELECT n.pk_ActionPlanIndicatorID AS IndicatorID, n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID,
           n.`Type` AS IndicatorType, n.`Name` AS IndicatorName,
           (SELECT h.`Value` FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                ORDER BY h.pk_ActionPlanIndicatorsHistoryDate DESC LIMIT 1) AS CurrentValue,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate LIMIT 1) AS NextTarget,
           (SELECT MIN(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date) AS NextTargetDate,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate DESC LIMIT 1) AS LastTarget,
           (SELECT MAX(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date) AS LastTargetDate,
           (SELECT MAX(h.pk_ActionPlanIndicatorsHistoryDate) FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID) AS LastUpdate,
           n.Trend AS IndicatorTrend, n.Remarks, n.IsFixed, n.fk_ActionPlanIndicatorActionPlanIndicatorParentID AS ParentID
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'E'
    ORDER BY n.IsFixed DESC, n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject
GO
-- Indicators of type 'I' of the project with their last value and the targets around p_date. p_key is passed by the DAO and unused.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject(IN p_projectID INT, IN p_date DATETIME, IN p_key VARCHAR(255))
BEGIN
    SELECT n.pk_ActionPlanIndicatorID AS IndicatorID, n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID,
           n.`Type` AS IndicatorType, n.`Name` AS IndicatorName,
           (SELECT h.`Value` FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                ORDER BY h.pk_ActionPlanIndicatorsHistoryDate DESC LIMIT 1) AS CurrentValue,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate LIMIT 1) AS NextTarget,
           (SELECT MIN(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date) AS NextTargetDate,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate DESC LIMIT 1) AS LastTarget,
           (SELECT MAX(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date) AS LastTargetDate,
           (SELECT MAX(h.pk_ActionPlanIndicatorsHistoryDate) FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID) AS LastUpdate,
           n.Trend AS IndicatorTrend, n.Remarks, n.IsFixed, n.fk_ActionPlanIndicatorActionPlanIndicatorParentID AS ParentID
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'I'
    ORDER BY n.IsFixed DESC, n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject
GO
-- Indicators of type 'O' of the project with their last value and the targets around p_date. p_key is passed by the DAO and unused.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject(IN p_projectID INT, IN p_date DATETIME, IN p_key VARCHAR(255))
BEGIN
    SELECT n.pk_ActionPlanIndicatorID AS IndicatorID, n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID,
           n.`Type` AS IndicatorType, n.`Name` AS IndicatorName,
           (SELECT h.`Value` FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                ORDER BY h.pk_ActionPlanIndicatorsHistoryDate DESC LIMIT 1) AS CurrentValue,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate LIMIT 1) AS NextTarget,
           (SELECT MIN(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= p_date) AS NextTargetDate,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date ORDER BY t.pk_ActionPlanIndicatorsTargetDate DESC LIMIT 1) AS LastTarget,
           (SELECT MAX(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < p_date) AS LastTargetDate,
           (SELECT MAX(h.pk_ActionPlanIndicatorsHistoryDate) FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID) AS LastUpdate,
           n.Trend AS IndicatorTrend, n.Remarks, n.IsFixed, n.fk_ActionPlanIndicatorActionPlanIndicatorParentID AS ParentID
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'O'
    ORDER BY n.IsFixed DESC, n.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetClientIndicatorsTableByProject
GO
-- Indicators of type 'F' of the project with their last value and the targets around p_date.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetClientIndicatorsTableByProject(IN p_projectID INT)
BEGIN
    SELECT n.pk_ActionPlanIndicatorID AS IndicatorID, n.fk_ActionPlanIndicatorReferenceIndicatorID AS ReferenceIndicatorID,
           n.`Type` AS IndicatorType, n.`Name` AS IndicatorName,
           (SELECT h.`Value` FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                ORDER BY h.pk_ActionPlanIndicatorsHistoryDate DESC LIMIT 1) AS CurrentValue,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= CURDATE() ORDER BY t.pk_ActionPlanIndicatorsTargetDate LIMIT 1) AS NextTarget,
           (SELECT MIN(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate >= CURDATE()) AS NextTargetDate,
           (SELECT t.`Value` FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < CURDATE() ORDER BY t.pk_ActionPlanIndicatorsTargetDate DESC LIMIT 1) AS LastTarget,
           (SELECT MAX(t.pk_ActionPlanIndicatorsTargetDate) FROM Prj_ActionPlanIndicatorsTarget t WHERE t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID = n.pk_ActionPlanIndicatorID
                AND t.pk_ActionPlanIndicatorsTargetDate < CURDATE()) AS LastTargetDate,
           (SELECT MAX(h.pk_ActionPlanIndicatorsHistoryDate) FROM Prj_ActionPlanIndicatorsHistory h WHERE h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID = n.pk_ActionPlanIndicatorID) AS LastUpdate,
           n.Trend AS IndicatorTrend, n.Remarks, n.IsFixed, n.fk_ActionPlanIndicatorActionPlanIndicatorParentID AS ParentID
    FROM Prj_ActionPlanIndicator n
    WHERE n.fk_ActionPlanIndicatorActionPlanItemID = p_projectID AND n.`Type` = 'F'
    ORDER BY n.IsFixed DESC, n.`Name`;
END
GO
-- ===================== Project and task lists =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_AllProject_DownRootNode
GO
-- Projects in the given state.
CREATE PROCEDURE I_Prj_ActionPlanItem_AllProject_DownRootNode(IN p_state CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State = p_state
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_AllProject_DownRootNodePendentToAprob
GO
-- Projects waiting for approval ('A' approving, 'N' approving by the dean).
CREATE PROCEDURE I_Prj_ActionPlanItem_AllProject_DownRootNodePendentToAprob()
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State IN ('A', 'N')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_AllProject_ListProjectClosing
GO
-- Projects pending to close ('C') or in closing revision ('V').
CREATE PROCEDURE I_Prj_ActionPlanItem_AllProject_ListProjectClosing()
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State IN ('C', 'V')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsInClosingAndRevision
GO
-- Projects pending to close or in revision.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsInClosingAndRevision()
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State IN ('C', 'R')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListAllProjectsByState
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListAllProjectsByState(IN p_state CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State = p_state
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_AllProjectsDependToAreaAndSubareas
GO
-- Projects in the state of the area and all its subareas.
CREATE PROCEDURE I_Prj_ActionPlanItem_AllProjectsDependToAreaAndSubareas(IN p_areaID INT, IN p_state CHAR(1))
BEGIN
    WITH RECURSIVE sa AS (SELECT p_areaID AS id UNION ALL
        SELECT c.pk_ActionPlanAreaID FROM Prj_ActionPlanArea c JOIN sa ON c.fk_ActionPlanAreaParentAreaID = sa.id)
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    JOIN sa ON sa.id = i.fk_ActionPlanItemAreaID
    WHERE i.`Type` = 'P' AND i.State = p_state
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsByAreaByStage
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsByAreaByStage(IN p_areaID INT, IN p_stage CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.fk_ActionPlanItemAreaID = p_areaID AND i.State = p_stage
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_EmployeeResponsibleByItem
GO
-- Projects and tasks the employee is responsible for.
CREATE PROCEDURE I_Prj_ActionPlanItem_EmployeeResponsibleByItem(IN p_employeeID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.fk_ActionPlanItemResponsibleID = p_employeeID AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsDataTableByEmployee
GO
-- Projects the employee is responsible for or takes part in, except those in the two given states (historic 'H' and cancelled 'X' from the DAO).
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsDataTableByEmployee(IN p_employeeID INT, IN p_excludedState1 CHAR(1), IN p_excludedState2 CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND COALESCE(i.State, '') NOT IN (p_excludedState1, p_excludedState2) AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeByArea
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeByArea(IN p_areaID INT, IN p_employeeID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.fk_ActionPlanItemAreaID = p_areaID AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeInvolved
GO
-- Projects in which the employee is responsible or takes part in the project or any of its tasks.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeInvolved(IN p_employeeID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND ((i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID)) OR EXISTS (SELECT 1 FROM V_Prj_ActionPlanItemProject v JOIN R_ActionPlanItem_Employee rt
        ON rt.fk_ActionPlanItemEmpItemID = v.ItemID WHERE v.ProjectID = i.pk_ActionPlanItemID AND rt.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsDataTableByStageByEmployee
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsDataTableByStageByEmployee(IN p_employeeID INT, IN p_stage CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State = p_stage AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsDataTableFavorite
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsDataTableFavorite(IN p_employeeID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID AND r.IsFav = 1)
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee
GO
-- Projects of the employee in the state whose deadline is reached by the given day.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee(IN p_employeeID INT, IN p_dayLimit DATETIME, IN p_state CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND i.State = p_state AND i.DeadLine <= p_dayLimit AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY i.DeadLine;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListInfoCountProjectsLimitDeadline_d11ed74f
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListInfoCountProjectsLimitDeadline_d11ed74f(IN p_employeeID INT, IN p_dayLimit DATETIME, IN p_state CHAR(1))
BEGIN
    SELECT p_state AS state, CAST(COUNT(*) AS INT) AS numItems
    FROM Prj_ActionPlanItem i
    WHERE i.`Type` = 'P' AND i.State = p_state AND i.DeadLine <= p_dayLimit AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID));
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListByActualEndByDateByAlertDays
GO
-- Projects and tasks in execution, not finished, whose planned end falls within the alert days of the date (today when null).
CREATE PROCEDURE I_Prj_ActionPlanItem_ListByActualEndByDateByAlertDays(IN p_date DATETIME, IN p_alertDays INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.ActualEnd IS NULL AND i.State = 'E' AND i.PlannedEnd <= DATE_ADD(COALESCE(p_date, NOW()), INTERVAL p_alertDays DAY)
    ORDER BY i.PlannedEnd;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListByFulFillMentDate
GO
-- Projects and tasks in execution, not finished, whose deadline falls within the alert days.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListByFulFillMentDate(IN p_alertDays INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.ActualEnd IS NULL AND i.State = 'E' AND i.DeadLine <= DATE_ADD(NOW(), INTERVAL p_alertDays DAY)
    ORDER BY i.DeadLine;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ReturnIDByStateAndResponsible
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ReturnIDByStateAndResponsible(IN p_state CHAR(1), IN p_responsibleID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID FROM Prj_ActionPlanItem i
    WHERE i.`Type` = 'P' AND i.State = p_state AND i.fk_ActionPlanItemResponsibleID = p_responsibleID
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListItemIdByEmployee
GO
-- Items the employee takes part in.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListItemIdByEmployee(IN p_employeeID INT)
BEGIN
    SELECT r.fk_ActionPlanItemEmpItemID FROM R_ActionPlanItem_Employee r
    WHERE r.fk_ActionPlanItemEmpEmployeeID = p_employeeID ORDER BY r.fk_ActionPlanItemEmpItemID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListTaskByProject
GO
-- Direct tasks of the item.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListTaskByProject(IN p_projectID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.fk_ActionPlanItemParentID = p_projectID AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_InformationByProject
GO
-- The project with its responsible, and its subprojects, in the given state.
CREATE PROCEDURE I_Prj_ActionPlanItem_InformationByProject(IN p_projectID INT, IN p_state CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE (i.pk_ActionPlanItemID = p_projectID OR (i.fk_ActionPlanItemParentID = p_projectID AND i.`Type` = 'P')) AND i.State = p_state
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListMyProjectsByFilter
GO
-- Projects and tasks of the employee by filter; typeDate starting with 'E' dates by planned end, otherwise by planned start; orderType 2 puts favourites first.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListMyProjectsByFilter(IN p_areaID INT, IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_typeDate VARCHAR(50), IN p_collaboratorID INT, IN p_type CHAR(1), IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_orderType INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (p_areaID IS NULL OR i.fk_ActionPlanItemAreaID = p_areaID) AND i.`Name` LIKE p_name
      AND (p_beginDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) >= p_beginDate) AND (p_endDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) <= p_endDate)
      AND (p_collaboratorID IS NULL OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee rc WHERE rc.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND rc.fk_ActionPlanItemEmpEmployeeID = p_collaboratorID)) AND (p_type IS NULL OR i.`Type` = p_type) AND (p_state IS NULL OR i.State = p_state) AND (COALESCE(i.`Code`, '') LIKE p_keyword OR COALESCE(i.`Name`, '') LIKE p_keyword OR COALESCE(i.Purpose, '') LIKE p_keyword OR COALESCE(i.Notes, '') LIKE p_keyword)
      AND (p_employeeID IS NULL OR (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID)))
    ORDER BY CASE WHEN p_orderType = 2 AND EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID AND r.IsFav = 1) THEN 0 ELSE 1 END, i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListMyProjectsFavouriteByFilter
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListMyProjectsFavouriteByFilter(IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_typeDate VARCHAR(50), IN p_responsibleID INT, IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Name` LIKE p_name AND (p_beginDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) >= p_beginDate) AND (p_endDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) <= p_endDate)
      AND (p_responsibleID IS NULL OR i.fk_ActionPlanItemResponsibleID = p_responsibleID) AND (p_state IS NULL OR i.State = p_state) AND (COALESCE(i.`Code`, '') LIKE p_keyword OR COALESCE(i.`Name`, '') LIKE p_keyword OR COALESCE(i.Purpose, '') LIKE p_keyword OR COALESCE(i.Notes, '') LIKE p_keyword)
      AND EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID AND r.IsFav = 1)
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListAllProjectsByFilter
GO
-- All projects by filter; private ones only to who may see them or takes part in them.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListAllProjectsByFilter(IN p_areaID INT, IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_typeDate VARCHAR(50), IN p_collaboratorID INT, IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_canSeePrivate TINYINT(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (p_areaID IS NULL OR i.fk_ActionPlanItemAreaID = p_areaID) AND i.`Name` LIKE p_name
      AND (p_beginDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) >= p_beginDate) AND (p_endDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) <= p_endDate)
      AND (p_collaboratorID IS NULL OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee rc WHERE rc.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND rc.fk_ActionPlanItemEmpEmployeeID = p_collaboratorID)) AND (p_state IS NULL OR i.State = p_state) AND (COALESCE(i.`Code`, '') LIKE p_keyword OR COALESCE(i.`Name`, '') LIKE p_keyword OR COALESCE(i.Purpose, '') LIKE p_keyword OR COALESCE(i.Notes, '') LIKE p_keyword)
      AND (p_canSeePrivate = 1 OR COALESCE(i.Private, 0) = 0 OR (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID)))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListAllProjectsByFilterByArea
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListAllProjectsByFilterByArea(IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_typeDate VARCHAR(50), IN p_collaboratorID INT, IN p_state CHAR(1), IN p_keyword VARCHAR(255), IN p_areaID INT, IN p_employeeID INT, IN p_canSeePrivate TINYINT(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.Private
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.`Type` = 'P' AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (p_areaID IS NULL OR i.fk_ActionPlanItemAreaID = p_areaID) AND i.`Name` LIKE p_name
      AND (p_beginDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) >= p_beginDate) AND (p_endDate IS NULL OR (CASE WHEN p_typeDate LIKE 'E%' THEN i.PlannedEnd ELSE i.PlannedStart END) <= p_endDate)
      AND (p_collaboratorID IS NULL OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee rc WHERE rc.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND rc.fk_ActionPlanItemEmpEmployeeID = p_collaboratorID)) AND (p_state IS NULL OR i.State = p_state) AND (COALESCE(i.`Code`, '') LIKE p_keyword OR COALESCE(i.`Name`, '') LIKE p_keyword OR COALESCE(i.Purpose, '') LIKE p_keyword OR COALESCE(i.Notes, '') LIKE p_keyword)
      AND (p_canSeePrivate = 1 OR COALESCE(i.Private, 0) = 0 OR (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID)))
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListInfoCountProjectsByAllStates
GO
-- Number of projects in each state.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListInfoCountProjectsByAllStates()
BEGIN
    SELECT i.State AS state, CAST(COUNT(*) AS INT) AS numItems
    FROM Prj_ActionPlanItem i WHERE i.`Type` = 'P' AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z')
    GROUP BY i.State ORDER BY i.State;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListInfoCountProjectsByState
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_ListInfoCountProjectsByState(IN p_state CHAR(1))
BEGIN
    SELECT p_state AS state, CAST(COUNT(*) AS INT) AS numItems
    FROM Prj_ActionPlanItem i WHERE i.`Type` = 'P' AND i.State = p_state;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListInfoCountProjectsOutOfDate
GO
-- Projects and tasks in execution that should have started or ended by the given moment.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListInfoCountProjectsOutOfDate(IN p_now DATETIME)
BEGIN
    SELECT 'E' AS state,
        CAST(COALESCE(SUM(i.`Type` = 'P' AND i.ActualStart IS NULL AND i.PlannedStart < p_now), 0) AS INT) AS numPrjStartOutOfDate,
        CAST(COALESCE(SUM(i.`Type` = 'P' AND i.ActualEnd IS NULL AND i.PlannedEnd < p_now), 0) AS INT) AS numPrjEndOutOfDate,
        CAST(COALESCE(SUM(i.`Type` = 'T' AND i.ActualStart IS NULL AND i.PlannedStart < p_now), 0) AS INT) AS numTaskStartOutOfDate,
        CAST(COALESCE(SUM(i.`Type` = 'T' AND i.ActualEnd IS NULL AND i.PlannedEnd < p_now), 0) AS INT) AS numTaskEndOutOfDate,
        CAST(COALESCE(SUM(i.`Type` = 'P'), 0) AS INT) AS numItems
    FROM Prj_ActionPlanItem i WHERE i.State = 'E';
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListInfoProjectsAndTaskEmployee
GO
-- Number of projects and tasks of the employee by type and state.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListInfoProjectsAndTaskEmployee(IN p_employeeID INT)
BEGIN
    SELECT i.`Type` AS `Type`, i.State AS state, CAST(COUNT(*) AS INT) AS numItems
    FROM Prj_ActionPlanItem i
    WHERE COALESCE(i.State, '') NOT IN ('1', '2', 'Z') AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    GROUP BY i.`Type`, i.State ORDER BY i.`Type`, i.State;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_IsEmployeeInvolvedInProject
GO
-- Number of items of the project (itself and its tasks) the employee is responsible for or takes part in.
CREATE PROCEDURE I_Prj_ActionPlanItem_IsEmployeeInvolvedInProject(IN p_projectID INT, IN p_employeeID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id)
    SELECT CAST(COUNT(*) AS INT) FROM Prj_ActionPlanItem i JOIN d ON d.id = i.pk_ActionPlanItemID
    WHERE (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID));
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_IsProjectUnderResponsability
GO
-- 1 when the employee is responsible for the project or for its area.
CREATE PROCEDURE I_Prj_ActionPlanItem_IsProjectUnderResponsability(IN p_projectID INT, IN p_employeeID INT)
BEGIN
    SELECT CAST(COUNT(*) AS INT) FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    WHERE i.pk_ActionPlanItemID = p_projectID
      AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR ar.fk_ActionPlanAreaResponsibleID = p_employeeID);
END
GO
-- ===================== Hours, trees and bulk changes =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllDescendants
GO
-- The item and all its descendants (planning copies left out), depth first, each with the hours planned for and invested in it and its
-- descendants, their deviation (Percentage null when nothing is planned) and its budget figures.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllDescendants(IN p_itemID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path, CAST(CONCAT('/', pk_ActionPlanItemID, '/') AS CHAR(1000)) AS IdPath
        FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_itemID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`), CONCAT(d.IdPath, c.pk_ActionPlanItemID, '/') FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z')),
    hrs AS (SELECT d.id,
        CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM d s JOIN R_ActionPlanItem_Employee r ON r.fk_ActionPlanItemEmpItemID = s.id WHERE s.IdPath LIKE CONCAT(d.IdPath, '%')) AS DOUBLE) AS TotalHoursPlanned,
        CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM d s JOIN Prj_ActionPlanWorkTime w ON w.ActionPlanID = s.id WHERE s.IdPath LIKE CONCAT(d.IdPath, '%')) AS DOUBLE) AS TotalHoursInvested
        FROM d)
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose, d.Lvl AS `Level`,
           x.TotalHoursPlanned, x.TotalHoursInvested, x.TotalHoursInvested - x.TotalHoursPlanned AS Diff,
           CASE WHEN x.TotalHoursPlanned = 0 THEN NULL ELSE (x.TotalHoursInvested - x.TotalHoursPlanned) * 100 / x.TotalHoursPlanned END AS Percentage,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal
    FROM d JOIN hrs x ON x.id = d.id JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    ORDER BY d.Path;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllProje_33b64835
GO
-- Projects in the state with the hours planned and invested in them and their tasks, their deviation (Diff = invested - planned,
-- Percentage = Diff in percent of planned, null when nothing is planned) and their budget figures.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllProje_33b64835(IN p_state CHAR(1))
BEGIN
    SELECT h.*, h.TotalHoursInvested - h.TotalHoursPlanned AS Diff,
           CASE WHEN h.TotalHoursPlanned = 0 THEN NULL ELSE (h.TotalHoursInvested - h.TotalHoursPlanned) * 100 / h.TotalHoursPlanned END AS Percentage
    FROM (SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose,
           CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM R_ActionPlanItem_Employee r JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = r.fk_ActionPlanItemEmpItemID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursPlanned,
           CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = w.ActionPlanID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursInvested,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal
        FROM Prj_ActionPlanItem i
        LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
        LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
        WHERE i.`Type` = 'P' AND i.State = p_state) h
    ORDER BY h.ActionPlanItemCode;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursProjectsByArea
GO
CREATE PROCEDURE I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursProjectsByArea(IN p_areaID INT)
BEGIN
    SELECT h.*, h.TotalHoursInvested - h.TotalHoursPlanned AS Diff,
           CASE WHEN h.TotalHoursPlanned = 0 THEN NULL ELSE (h.TotalHoursInvested - h.TotalHoursPlanned) * 100 / h.TotalHoursPlanned END AS Percentage
    FROM (SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           i.fk_ActionPlanItemCenterTypeID AS CenterTypeID, (SELECT ce.`Name` FROM Gen_AdministrationItem ce WHERE ce.pk_AdmID = i.fk_ActionPlanItemCenterTypeID) AS CenterName, i.Purpose,
           CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM R_ActionPlanItem_Employee r JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = r.fk_ActionPlanItemEmpItemID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursPlanned,
           CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = w.ActionPlanID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursInvested,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomePlanned,
           CAST(COALESCE((SELECT SUM(t.`Value`) FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpensePlanned,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'I'), 0) AS DOUBLE) AS IncomeReal,
           CAST(COALESCE((SELECT SUM(h.`Value`) FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
                WHERE n.fk_ActionPlanIndicatorActionPlanItemID = i.pk_ActionPlanItemID AND n.`Type` = 'E' AND n.Trend = 'D'), 0) AS DOUBLE) AS ExpenseReal
        FROM Prj_ActionPlanItem i
        LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
        LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
        WHERE i.`Type` = 'P' AND i.fk_ActionPlanItemAreaID = p_areaID) h
    ORDER BY h.ActionPlanItemCode;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByListProjectsIDs
GO
-- Projects whose ids are in the comma-separated list.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByListProjectsIDs(IN p_projectIDs VARCHAR(4000))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM R_ActionPlanItem_Employee r JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = r.fk_ActionPlanItemEmpItemID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursPlanned,
           CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = w.ActionPlanID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursInvested
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE FIND_IN_SET(i.pk_ActionPlanItemID, REPLACE(p_projectIDs, ' ', '')) > 0
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByProject
GO
-- The project with the hours planned and invested in it and its tasks and their deviation (Percentage 0 when nothing is planned).
CREATE PROCEDURE I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByProject(IN p_projectID INT)
BEGIN
    SELECT h.*, h.TotalHoursInvested - h.TotalHoursPlanned AS Diff,
           CASE WHEN h.TotalHoursPlanned = 0 THEN 0 ELSE (h.TotalHoursInvested - h.TotalHoursPlanned) * 100 / h.TotalHoursPlanned END AS Percentage
    FROM (SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.Progress, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine,
           i.fk_ActionPlanItemParentID AS ParentID, i.fk_ActionPlanItemAreaID AS AreaID, ar.`Name` AS AreaName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM R_ActionPlanItem_Employee r JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = r.fk_ActionPlanItemEmpItemID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursPlanned,
           CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w JOIN V_Prj_ActionPlanItemProject v ON v.ItemID = w.ActionPlanID WHERE v.ProjectID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursInvested
    FROM Prj_ActionPlanItem i
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = i.fk_ActionPlanItemAreaID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.pk_ActionPlanItemID = p_projectID) h;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetInvestedHoursByMonth
GO
-- Hours planned for each item of the project and hours invested in it within the period.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetInvestedHoursByMonth(IN p_projectID INT, IN p_begin DATETIME, IN p_end DATETIME)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`) FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT t.pk_ActionPlanItemID, t.ActionPlanItemCode, t.ActionPlanItemName, t.TotalHoursPlanned, t.TotalHoursInvested,
           t.TotalHoursPlanned - t.TotalHoursInvested AS Diff,
           CASE WHEN t.TotalHoursPlanned = 0 THEN 0 ELSE t.TotalHoursInvested * 100 / t.TotalHoursPlanned END AS Percentage
    FROM (SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, d.Path,
                 CAST((SELECT COALESCE(SUM(r.HoursPlanned), 0) FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID) AS DOUBLE) AS TotalHoursPlanned,
                 CAST((SELECT COALESCE(SUM(w.HoursInvested), 0) FROM Prj_ActionPlanWorkTime w WHERE w.ActionPlanID = i.pk_ActionPlanItemID
                       AND w.`Date` >= p_begin AND w.`Date` <= p_end) AS DOUBLE) AS TotalHoursInvested
          FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id) t
    ORDER BY t.Path;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListProjectsChildrenByProjectDataP_ff9a5f1a
GO
-- Direct children of the item in the column order the planning report reads by index (0 id .. 13 state).
CREATE PROCEDURE I_Prj_ActionPlanItem_ListProjectsChildrenByProjectDataP_ff9a5f1a(IN p_projectID INT)
BEGIN
    SELECT i.pk_ActionPlanItemID, i.fk_ActionPlanItemParentID AS ParentID, 0 AS `Level`, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible,
           i.PlannedStart, i.PlannedEnd, i.DeadLine, i.ActualStart, i.ActualEnd, i.Progress, i.State
    FROM Prj_ActionPlanItem i
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.fk_ActionPlanItemParentID = p_projectID AND COALESCE(i.State, '') NOT IN ('1', '2', 'Z')
    ORDER BY i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListTaskByProjectByEmployeeByState
GO
-- Tasks under the project in the state that the employee is responsible for or takes part in; the code is column 13, which the DAO sorts on.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListTaskByProjectByEmployeeByState(IN p_projectID INT, IN p_state CHAR(1), IN p_employeeID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`) FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT i.pk_ActionPlanItemID, i.fk_ActionPlanItemParentID AS ParentID, i.`Name` AS ActionPlanItemName, i.`Type` AS ActionPlanItemType,
           i.State, i.PlannedStart AS StartDate, i.PlannedEnd AS EndDate, i.ActualStart, i.ActualEnd, i.DeadLine, i.Progress,
           i.fk_ActionPlanItemResponsibleID AS ResponsibleID, CONCAT_WS(', ', e.`Surname`, e.`Name`) AS Responsible, i.`Code` AS ActionPlanItemCode
    FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE d.Lvl > 0 AND i.State = p_state
      AND (i.fk_ActionPlanItemResponsibleID = p_employeeID OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r
           WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID))
    ORDER BY d.Path;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetTaskInProjectByResponsible
GO
-- Tasks of the project in which the employee takes part, with the hours planned for the employee.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetTaskInProjectByResponsible(IN p_projectID INT, IN p_employeeID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`) FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           r.fk_ActionPlanItemEmpEmployeeID AS IDEmployee, r.fk_ActionPlanItemEmpEmployeeID AS EmpID,
           CONCAT_WS(', ', e.`Surname`, e.`Name`) AS `Name`, CAST(COALESCE(r.HoursPlanned, 0) AS DOUBLE) AS numHours
    FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id
    JOIN R_ActionPlanItem_Employee r ON r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    WHERE d.Lvl > 0 AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID
    ORDER BY d.Path;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListCollaboratorsAndTaskByItem
GO
-- The people taking part in the item and its tasks, with the task each one is in.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListCollaboratorsAndTaskByItem(IN p_itemID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_itemID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`) FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT r.fk_ActionPlanItemEmpEmployeeID AS EmpID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           r.fk_ActionPlanItemEmployeeEmpRolID, r.DedicationPercent, r.HoursPlanned, r.Privilege, r.CostPerHour
    FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id
    JOIN R_ActionPlanItem_Employee r ON r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    ORDER BY e.`Surname`, e.`Name`, d.Path;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ListConflictsByProject
GO
-- People of the item's tasks who are at the same time in tasks in execution outside it whose planned periods overlap.
CREATE PROCEDURE I_Prj_ActionPlanItem_ListConflictsByProject(IN p_itemID INT)
BEGIN
    WITH RECURSIVE d AS (SELECT pk_ActionPlanItemID AS id, 0 AS Lvl, CAST(`Code` AS CHAR(1000)) AS Path FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_itemID UNION ALL
        SELECT c.pk_ActionPlanItemID, d.Lvl + 1, CONCAT(d.Path, '/', c.`Code`) FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
        WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
    SELECT r.fk_ActionPlanItemEmpEmployeeID AS EmpID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName, i.PlannedStart, i.PlannedEnd,
           o.pk_ActionPlanItemID AS OtherItemID, o.`Code` AS OtherItemCode, o.`Name` AS OtherItemName, o.PlannedStart AS OtherPlannedStart, o.PlannedEnd AS OtherPlannedEnd
    FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.id
    JOIN R_ActionPlanItem_Employee r ON r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID
    JOIN R_ActionPlanItem_Employee ro ON ro.fk_ActionPlanItemEmpEmployeeID = r.fk_ActionPlanItemEmpEmployeeID AND ro.fk_ActionPlanItemEmpItemID <> i.pk_ActionPlanItemID
    JOIN Prj_ActionPlanItem o ON o.pk_ActionPlanItemID = ro.fk_ActionPlanItemEmpItemID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    WHERE o.State = 'E' AND o.pk_ActionPlanItemID NOT IN (SELECT id FROM d)
      AND o.PlannedStart <= i.PlannedEnd AND o.PlannedEnd >= i.PlannedStart
    ORDER BY e.`Surname`, e.`Name`, i.`Code`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetDependingProject
GO
-- The project the item belongs to.
CREATE PROCEDURE I_Prj_ActionPlanItem_GetDependingProject(IN p_itemID INT)
BEGIN
    SELECT p.pk_ActionPlanItemID AS ItemID, p.`Code`, p.`Name`, p.State, p.fk_ActionPlanItemResponsibleID AS ResponsibleID
    FROM V_Prj_ActionPlanItemProject v JOIN Prj_ActionPlanItem p ON p.pk_ActionPlanItemID = v.ProjectID
    WHERE v.ItemID = p_itemID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_GetMaxCodeByTask
GO
-- The child of the parent in the state with the highest code (a longer code is higher: .10 after .9).
CREATE PROCEDURE I_Prj_ActionPlanItem_GetMaxCodeByTask(IN p_parentID INT, IN p_state CHAR(1))
BEGIN
    SELECT i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode
    FROM Prj_ActionPlanItem i
    WHERE i.fk_ActionPlanItemParentID = p_parentID AND i.State = p_state
    ORDER BY CHAR_LENGTH(i.`Code`) DESC, i.`Code` DESC
    LIMIT 1;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_DuplicateProjectAndDescendants
GO
-- Copies the project of code p_oldCode as p_newCode, and with p_duplicateAll its tasks at every depth (codes renamed by prefix); planned dates move by p_diffDays, progress and actual dates start empty, the people taking part are copied.
CREATE PROCEDURE I_Prj_ActionPlanItem_DuplicateProjectAndDescendants(IN p_oldCode VARCHAR(50), IN p_newCode VARCHAR(50), IN p_diffDays INT, IN p_duplicateAll TINYINT(1))
BEGIN
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_old INT;
    DECLARE v_parent INT;
    DECLARE v_code VARCHAR(50);
    DECLARE v_new INT;
    DECLARE cur CURSOR FOR SELECT id, parent, newCode FROM tmp_prj_dup ORDER BY Lvl, id;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_dup (id INT PRIMARY KEY, parent INT, Lvl INT, newCode VARCHAR(50)) AS
        WITH RECURSIVE d AS (
            SELECT pk_ActionPlanItemID AS id, fk_ActionPlanItemParentID AS parent, 0 AS Lvl, CAST(p_newCode AS CHAR(50)) AS newCode
            FROM Prj_ActionPlanItem WHERE `Code` = p_oldCode
            UNION ALL
            SELECT c.pk_ActionPlanItemID, c.fk_ActionPlanItemParentID, d.Lvl + 1,
                   CAST(CONCAT(p_newCode, SUBSTRING(c.`Code`, CHAR_LENGTH(p_oldCode) + 1)) AS CHAR(50))
            FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
            WHERE p_duplicateAll = 1 AND COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
        SELECT id, parent, Lvl, newCode FROM d;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_dupmap (oldID INT PRIMARY KEY, newID INT);
    OPEN cur;
    copying: LOOP
        FETCH cur INTO v_old, v_parent, v_code;
        IF v_done = 1 THEN LEAVE copying; END IF;
        INSERT INTO Prj_ActionPlanItem (`Code`, fk_ActionPlanItemParentID, `Name`, `Type`, State, CreationDate, Purpose, PlannedStart, ActualStart, PlannedEnd, ActualEnd, DeadLine, PlannedDuration, ActualDuration,
            EvaluationState, Progress, Notes, FirstPlannedStart, FirstPlannedEnd, ExecutionTime, ExecutionMeasureUnit, Private, LastUpdate,
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID)
        SELECT v_code, COALESCE((SELECT m.newID FROM tmp_prj_dupmap m WHERE m.oldID = v_parent), v_parent),
            `Name`, `Type`, State, NOW(), Purpose, DATE_ADD(PlannedStart, INTERVAL p_diffDays DAY), NULL,
            DATE_ADD(PlannedEnd, INTERVAL p_diffDays DAY), NULL, DATE_ADD(DeadLine, INTERVAL p_diffDays DAY), PlannedDuration, NULL,
            EvaluationState, 0, Notes, DATE_ADD(PlannedStart, INTERVAL p_diffDays DAY), DATE_ADD(PlannedEnd, INTERVAL p_diffDays DAY),
            ExecutionTime, ExecutionMeasureUnit, Private, NOW(),
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID
        FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = v_old;
        SET v_new = LAST_INSERT_ID();
        INSERT INTO tmp_prj_dupmap (oldID, newID) VALUES (v_old, v_new);
        INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, DedicationPercent, Notes,
            HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour)
        SELECT v_new, fk_ActionPlanItemEmpEmployeeID, 0, IsFav, DedicationPercent, Notes, HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour
        FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID = v_old;
    END LOOP;
    CLOSE cur;
    DROP TEMPORARY TABLE tmp_prj_dupmap;
    DROP TEMPORARY TABLE tmp_prj_dup;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_DuplicateTaskAndDescendants
GO
-- As DuplicateProjectAndDescendants, for a task: the copy stays under the same parent.
CREATE PROCEDURE I_Prj_ActionPlanItem_DuplicateTaskAndDescendants(IN p_oldCode VARCHAR(50), IN p_newCode VARCHAR(50), IN p_diffDays INT, IN p_duplicateAll TINYINT(1))
BEGIN
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_old INT;
    DECLARE v_parent INT;
    DECLARE v_code VARCHAR(50);
    DECLARE v_new INT;
    DECLARE cur CURSOR FOR SELECT id, parent, newCode FROM tmp_prj_dup ORDER BY Lvl, id;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_dup (id INT PRIMARY KEY, parent INT, Lvl INT, newCode VARCHAR(50)) AS
        WITH RECURSIVE d AS (
            SELECT pk_ActionPlanItemID AS id, fk_ActionPlanItemParentID AS parent, 0 AS Lvl, CAST(p_newCode AS CHAR(50)) AS newCode
            FROM Prj_ActionPlanItem WHERE `Code` = p_oldCode
            UNION ALL
            SELECT c.pk_ActionPlanItemID, c.fk_ActionPlanItemParentID, d.Lvl + 1,
                   CAST(CONCAT(p_newCode, SUBSTRING(c.`Code`, CHAR_LENGTH(p_oldCode) + 1)) AS CHAR(50))
            FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
            WHERE p_duplicateAll = 1 AND COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
        SELECT id, parent, Lvl, newCode FROM d;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_dupmap (oldID INT PRIMARY KEY, newID INT);
    OPEN cur;
    copying: LOOP
        FETCH cur INTO v_old, v_parent, v_code;
        IF v_done = 1 THEN LEAVE copying; END IF;
        INSERT INTO Prj_ActionPlanItem (`Code`, fk_ActionPlanItemParentID, `Name`, `Type`, State, CreationDate, Purpose, PlannedStart, ActualStart, PlannedEnd, ActualEnd, DeadLine, PlannedDuration, ActualDuration,
            EvaluationState, Progress, Notes, FirstPlannedStart, FirstPlannedEnd, ExecutionTime, ExecutionMeasureUnit, Private, LastUpdate,
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID)
        SELECT v_code, COALESCE((SELECT m.newID FROM tmp_prj_dupmap m WHERE m.oldID = v_parent), v_parent),
            `Name`, `Type`, State, NOW(), Purpose, DATE_ADD(PlannedStart, INTERVAL p_diffDays DAY), NULL,
            DATE_ADD(PlannedEnd, INTERVAL p_diffDays DAY), NULL, DATE_ADD(DeadLine, INTERVAL p_diffDays DAY), PlannedDuration, NULL,
            EvaluationState, 0, Notes, DATE_ADD(PlannedStart, INTERVAL p_diffDays DAY), DATE_ADD(PlannedEnd, INTERVAL p_diffDays DAY),
            ExecutionTime, ExecutionMeasureUnit, Private, NOW(),
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID
        FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = v_old;
        SET v_new = LAST_INSERT_ID();
        INSERT INTO tmp_prj_dupmap (oldID, newID) VALUES (v_old, v_new);
        INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, DedicationPercent, Notes,
            HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour)
        SELECT v_new, fk_ActionPlanItemEmpEmployeeID, 0, IsFav, DedicationPercent, Notes, HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour
        FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID = v_old;
    END LOOP;
    CLOSE cur;
    DROP TEMPORARY TABLE tmp_prj_dupmap;
    DROP TEMPORARY TABLE tmp_prj_dup;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_DeleteActionPlanAndDescendants
GO
-- Deletes the item, all its descendants (planning copies included) and every row that hangs from them.
CREATE PROCEDURE I_Prj_ActionPlanItem_DeleteActionPlanAndDescendants(IN p_itemID INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_del (id INT PRIMARY KEY) AS
        WITH RECURSIVE d AS (SELECT p_itemID AS id UNION ALL
            SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id)
        SELECT id FROM d;
    DELETE FROM Prj_ActionPlanWorkTime WHERE ActionPlanID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanAction WHERE fk_ActionPlanActionItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanDocument WHERE fk_ActionPlanDocumentActionPlanItemsID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanItemProgress WHERE fk_ActionPlanItemProgressActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanItemInternalHistory WHERE fk_ActionPlanItemIntHisProjectID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanItemApprovalHistory WHERE fk_ActionPlanItemApprovalHistoryActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_SYREREN_Accounting WHERE fk_SYRERENAccountingProjectID IN (SELECT id FROM tmp_prj_del);
    DELETE h FROM Prj_ActionPlanIndicatorsHistory h JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = h.fk_ActionPlanIndicatorsHistoryActionPlanIndicatorID
        WHERE n.fk_ActionPlanIndicatorActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE t FROM Prj_ActionPlanIndicatorsTarget t JOIN Prj_ActionPlanIndicator n ON n.pk_ActionPlanIndicatorID = t.fk_ActionPlanIndicatorsTargetActionPlanIndicatorID
        WHERE n.fk_ActionPlanIndicatorActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    UPDATE Prj_ActionPlanIndicator SET fk_ActionPlanIndicatorActionPlanIndicatorParentID = NULL WHERE fk_ActionPlanIndicatorActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanIndicator WHERE fk_ActionPlanIndicatorActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID IN (SELECT id FROM tmp_prj_del);
    UPDATE Prj_ActionPlanItem SET fk_ActionPlanItemParentID = NULL WHERE pk_ActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DELETE FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID IN (SELECT id FROM tmp_prj_del);
    DROP TEMPORARY TABLE tmp_prj_del;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_DeleteCopyBacksProjectAndTask
GO
-- Deletes the planning copies of the item of the given kind (children in state '1', '2' or 'Z') with everything beneath them.
CREATE PROCEDURE I_Prj_ActionPlanItem_DeleteCopyBacksProjectAndTask(IN p_itemID INT, IN p_backupType CHAR(1))
BEGIN
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_id INT;
    DECLARE cur CURSOR FOR SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE fk_ActionPlanItemParentID = p_itemID AND State = p_backupType;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_copies (id INT PRIMARY KEY);
    OPEN cur;
    reading: LOOP
        FETCH cur INTO v_id;
        IF v_done = 1 THEN LEAVE reading; END IF;
        INSERT INTO tmp_prj_copies VALUES (v_id);
    END LOOP;
    CLOSE cur;
    SET v_done = 0;
    BEGIN
        DECLARE cur2 CURSOR FOR SELECT id FROM tmp_prj_copies;
        DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
        OPEN cur2;
        deleting: LOOP
            FETCH cur2 INTO v_id;
            IF v_done = 1 THEN LEAVE deleting; END IF;
            CALL I_Prj_ActionPlanItem_DeleteActionPlanAndDescendants(v_id);
        END LOOP;
        CLOSE cur2;
    END;
    DROP TEMPORARY TABLE tmp_prj_copies;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_MakePlanningBackup
GO
-- Keeps a copy of the item's planning (the item and its tasks, with their people) as a child of the item in the state of the backup kind, dated p_date.
CREATE PROCEDURE I_Prj_ActionPlanItem_MakePlanningBackup(IN p_itemID INT, IN p_backupType CHAR(1), IN p_date DATETIME)
BEGIN
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_old INT;
    DECLARE v_parent INT;
    DECLARE v_new INT;
    DECLARE cur CURSOR FOR SELECT id, parent FROM tmp_prj_bak ORDER BY Lvl, id;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_bak (id INT PRIMARY KEY, parent INT, Lvl INT) AS
        WITH RECURSIVE d AS (
            SELECT pk_ActionPlanItemID AS id, fk_ActionPlanItemParentID AS parent, 0 AS Lvl FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_itemID
            UNION ALL
            SELECT c.pk_ActionPlanItemID, c.fk_ActionPlanItemParentID, d.Lvl + 1 FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
            WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
        SELECT id, parent, Lvl FROM d;
    CREATE OR REPLACE TEMPORARY TABLE tmp_prj_bakmap (oldID INT PRIMARY KEY, newID INT);
    OPEN cur;
    copying: LOOP
        FETCH cur INTO v_old, v_parent;
        IF v_done = 1 THEN LEAVE copying; END IF;
        INSERT INTO Prj_ActionPlanItem (`Code`, fk_ActionPlanItemParentID, `Name`, `Type`, State, CreationDate, Purpose, PlannedStart, ActualStart, PlannedEnd, ActualEnd, DeadLine, PlannedDuration, ActualDuration,
            EvaluationState, Progress, Notes, FirstPlannedStart, FirstPlannedEnd, ExecutionTime, ExecutionMeasureUnit, Private, LastUpdate,
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID)
        SELECT `Code`, CASE WHEN v_old = p_itemID THEN p_itemID ELSE (SELECT m.newID FROM tmp_prj_bakmap m WHERE m.oldID = v_parent) END,
            `Name`, `Type`, p_backupType, p_date, Purpose, PlannedStart, ActualStart, PlannedEnd, ActualEnd, DeadLine, PlannedDuration, ActualDuration,
            EvaluationState, Progress, Notes, FirstPlannedStart, FirstPlannedEnd, ExecutionTime, ExecutionMeasureUnit, Private, LastUpdate,
            PostMortemAnalysis, Objectives, Resources, Supplier, History, Outputs, Metodology, LongTitle, HiddenWeb, SYRERENCostCenter, NotificationInfo,
            fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID, fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID
        FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = v_old;
        SET v_new = LAST_INSERT_ID();
        INSERT INTO tmp_prj_bakmap (oldID, newID) VALUES (v_old, v_new);
        INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, DedicationPercent, Notes,
            HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour)
        SELECT v_new, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, DedicationPercent, Notes, HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege, CostPerHour
        FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID = v_old;
    END LOOP;
    CLOSE cur;
    DROP TEMPORARY TABLE tmp_prj_bakmap;
    DROP TEMPORARY TABLE tmp_prj_bak;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItem_ClosedTaskNoFinished
GO
-- Closes the unfinished tasks under the item as not finished ('G'), with the given end date and, where they never started, the given start date.
CREATE PROCEDURE I_Prj_ActionPlanItem_ClosedTaskNoFinished(IN p_itemID INT, IN p_endDate DATETIME, IN p_startDate DATETIME)
BEGIN
    UPDATE Prj_ActionPlanItem i
    JOIN (WITH RECURSIVE d AS (SELECT p_itemID AS id UNION ALL
              SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id
              WHERE COALESCE(c.State, '') NOT IN ('1', '2', 'Z'))
          SELECT id FROM d) d ON d.id = i.pk_ActionPlanItemID
    SET i.State = 'G', i.ActualStart = COALESCE(i.ActualStart, p_startDate), i.ActualEnd = p_endDate, i.LastUpdate = NOW()
    WHERE i.pk_ActionPlanItemID <> p_itemID AND i.ActualEnd IS NULL AND COALESCE(i.State, '') NOT IN ('H', 'X', 'G');
END
GO
-- ===================== Approval, internal history and progress =====================
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemApprovalHistory_ListApprovalRecord
GO
-- Approval records of the item, newest first.
CREATE PROCEDURE I_Prj_ActionPlanItemApprovalHistory_ListApprovalRecord(IN p_itemID INT)
BEGIN
    SELECT h.fk_ActionPlanItemApprovalHistoryActionPlanItemID AS itemID, h.fk_ActionPlanItemApprovalHistoryActionPlanItemID AS ProyID,
           h.pk_ActionPlanItemApprovalHistoryDate AS FECHA, h.pk_ActionPlanItemApprovalHistoryDate AS `Date`,
           h.pk_ActionPlanItemApprovalHistoryType AS `Type`, h.Employee AS RESPONSABLE, h.Result AS RESULTADO,
           h.Remarks AS ActionPlanItemApprovalHistoryRemarks
    FROM Prj_ActionPlanItemApprovalHistory h
    WHERE h.fk_ActionPlanItemApprovalHistoryActionPlanItemID = p_itemID
    ORDER BY h.pk_ActionPlanItemApprovalHistoryDate DESC;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemApprovalHistoryDao_GetExistApproval_0a2df285
GO
-- Number of approval records of the item of the type and result made since the date (the DAO passes result before date).
CREATE PROCEDURE I_Prj_ActionPlanItemApprovalHistoryDao_GetExistApproval_0a2df285(IN p_itemID INT, IN p_type CHAR(1), IN p_result CHAR(1), IN p_date DATETIME)
BEGIN
    SELECT CAST(COUNT(*) AS INT) FROM Prj_ActionPlanItemApprovalHistory h
    WHERE h.fk_ActionPlanItemApprovalHistoryActionPlanItemID = p_itemID AND h.pk_ActionPlanItemApprovalHistoryType = p_type
      AND h.Result = p_result AND h.pk_ActionPlanItemApprovalHistoryDate >= p_date;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemInternalHistory_ListRecordByItem
GO
CREATE PROCEDURE I_Prj_ActionPlanItemInternalHistory_ListRecordByItem(IN p_itemID INT)
BEGIN
    SELECT h.pk_ActionPlanItemIntHisID, h.Section, h.VariationType, h.`Date`, h.BeginDate, h.`Value`, h.Employee, h.Remarks
    FROM Prj_ActionPlanItemInternalHistory h WHERE h.fk_ActionPlanItemIntHisProjectID = p_itemID
    ORDER BY h.`Date` DESC, h.pk_ActionPlanItemIntHisID DESC;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemInternalHistory_ListRecordByItemExtended
GO
CREATE PROCEDURE I_Prj_ActionPlanItemInternalHistory_ListRecordByItemExtended(IN p_itemID INT)
BEGIN
    SELECT h.pk_ActionPlanItemIntHisID, h.Section AS ActionPlanItemIntHisSection, h.VariationType AS ActionPlanItemIntHisVariationType,
           h.`Date` AS ActionPlanItemIntHisDate, h.BeginDate AS ActionPlanItemIntHisBeginDate, h.`Value` AS ActionPlanItemIntHisValue,
           h.Employee AS ActionPlanItemIntHisEmployee, h.Remarks AS ActionPlanItemIntHisRemarks,
           i.pk_ActionPlanItemID, i.`Code` AS ActionPlanItemCode, i.`Name` AS ActionPlanItemName,
           -- The value that followed: the next record of the same item and variation type.
           (SELECT n.`Value` FROM Prj_ActionPlanItemInternalHistory n
            WHERE n.fk_ActionPlanItemIntHisProjectID = h.fk_ActionPlanItemIntHisProjectID AND n.VariationType = h.VariationType
              AND (n.`Date` > h.`Date` OR (n.`Date` = h.`Date` AND n.pk_ActionPlanItemIntHisID > h.pk_ActionPlanItemIntHisID))
            ORDER BY n.`Date`, n.pk_ActionPlanItemIntHisID LIMIT 1) AS NextValue
    FROM Prj_ActionPlanItemInternalHistory h JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = h.fk_ActionPlanItemIntHisProjectID
    WHERE h.fk_ActionPlanItemIntHisProjectID = p_itemID
    ORDER BY h.`Date` DESC, h.pk_ActionPlanItemIntHisID DESC;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemProgress_ListItemInfo
GO
-- Progress records of the item, newest first.
CREATE PROCEDURE I_Prj_ActionPlanItemProgress_ListItemInfo(IN p_itemID INT)
BEGIN
    SELECT p.pk_ActionPlanItemProgressID AS ItemProgressID, p.`Date`, p.Progress, p.Remarks, p.fk_ActionPlanItemProgressEmployeeID AS Employee
    FROM Prj_ActionPlanItemProgress p WHERE p.fk_ActionPlanItemProgressActionPlanItemID = p_itemID
    ORDER BY p.`Date` DESC, p.pk_ActionPlanItemProgressID DESC;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanItemProgress_ListItemsAndEmps
GO
-- Progress records of the item with who entered them, newest first.
CREATE PROCEDURE I_Prj_ActionPlanItemProgress_ListItemsAndEmps(IN p_itemID INT)
BEGIN
    SELECT p.pk_ActionPlanItemProgressID AS ItemProgressID, p.`Date`, p.Progress, p.Remarks,
           p.fk_ActionPlanItemProgressEmployeeID AS Employee, e.`Name` AS EmpName, e.`Surname` AS EmpSurname
    FROM Prj_ActionPlanItemProgress p LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = p.fk_ActionPlanItemProgressEmployeeID
    WHERE p.fk_ActionPlanItemProgressActionPlanItemID = p_itemID
    ORDER BY p.`Date` DESC, p.pk_ActionPlanItemProgressID DESC;
END
GO
-- ===================== Work time =====================
-- A work-time row holds the hours an employee (fk_ActionPlanWorkTimeEmployeeID) invested in
-- a project or task (ActionPlanID).
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_GetAllWorkTimes
GO
-- Work time of the period, of projects in the state when given.
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_GetAllWorkTimes(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_state CHAR(1))
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND (p_state IS NULL OR pr.State = p_state)
    ORDER BY w.`Date`, w.pk_ActionPlanWorkTimeID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_GetWorkTimesByProject
GO
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_GetWorkTimesByProject(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_projectID INT)
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND vp.ProjectID = p_projectID
    ORDER BY w.`Date`, w.pk_ActionPlanWorkTimeID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee
GO
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_projectID INT, IN p_employeeID INT)
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND vp.ProjectID = p_projectID AND w.fk_ActionPlanWorkTimeEmployeeID = p_employeeID
    ORDER BY w.`Date`, w.pk_ActionPlanWorkTimeID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_ListByPeriodByProjectResponsible
GO
-- Work time of the period on the projects of a responsible (all when null).
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_ListByPeriodByProjectResponsible(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_responsibleID INT)
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND (p_responsibleID IS NULL OR pr.fk_ActionPlanItemResponsibleID = p_responsibleID)
    ORDER BY pr.`Code`, w.`Date`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_ListNotPlannedByPeriodByResponsible
GO
-- Work time of the period entered by people with no hours planned on that project or task.
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_ListNotPlannedByPeriodByResponsible(IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_responsibleID INT)
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND (p_responsibleID IS NULL OR pr.fk_ActionPlanItemResponsibleID = p_responsibleID)
      AND NOT EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = w.ActionPlanID
                      AND r.fk_ActionPlanItemEmpEmployeeID = w.fk_ActionPlanWorkTimeEmployeeID AND COALESCE(r.HoursPlanned, 0) > 0)
    ORDER BY pr.`Code`, w.`Date`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_ListSummaryByPeriod
GO
-- Hours of the period by project and employee.
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_ListSummaryByPeriod(IN p_beginDate DATETIME, IN p_endDate DATETIME)
BEGIN
    SELECT vp.ProjectID AS project, pr.`Code` AS ActionPlanItemCode, pr.`Name` AS ProjectName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           CAST(SUM(w.HoursInvested) AS DOUBLE) AS Hours
    FROM Prj_ActionPlanWorkTime w
    JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = w.ActionPlanID
    JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate)
    GROUP BY vp.ProjectID, pr.`Code`, pr.`Name`, w.fk_ActionPlanWorkTimeEmployeeID, e.`Name`, e.`Surname`
    ORDER BY pr.`Code`, e.`Surname`, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_ListMyEffortsByFilter
GO
-- Work time by filter; orderType 1 orders by item code, otherwise newest first.
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_ListMyEffortsByFilter(IN p_areaID INT, IN p_name VARCHAR(255), IN p_beginDate DATETIME, IN p_endDate DATETIME, IN p_type CHAR(1), IN p_keyword VARCHAR(255), IN p_employeeID INT, IN p_projectState CHAR(1), IN p_orderType INT)
BEGIN
    SELECT w.pk_ActionPlanWorkTimeID AS WorkTimeID, w.ActionPlanID, COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) AS area,
           vp.ProjectID AS project, i.pk_ActionPlanItemID AS task, ar.`Name` AS AreaName, pr.`Name` AS ProjectName, i.`Name` AS TaskName,
           w.fk_ActionPlanWorkTimeEmployeeID AS EmployeeID, e.`Name` AS EmpName, e.`Surname` AS EmpSurname,
           w.`Date`, CAST(w.HoursInvested AS DOUBLE) AS Hours, w.Description, i.`Code` AS ActionPlanItemCode, i.`Type` AS ActionPlanItemType
    FROM Prj_ActionPlanWorkTime w
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = w.ActionPlanID
    LEFT JOIN V_Prj_ActionPlanItemProject vp ON vp.ItemID = i.pk_ActionPlanItemID
    LEFT JOIN Prj_ActionPlanItem pr ON pr.pk_ActionPlanItemID = vp.ProjectID
    LEFT JOIN Prj_ActionPlanArea ar ON ar.pk_ActionPlanAreaID = COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID)
    LEFT JOIN `Orh_Emp_Employee` e ON e.pk_EmpID = w.fk_ActionPlanWorkTimeEmployeeID
    WHERE (p_beginDate IS NULL OR w.`Date` >= p_beginDate) AND (p_endDate IS NULL OR w.`Date` <= p_endDate) AND (p_areaID IS NULL OR COALESCE(pr.fk_ActionPlanItemAreaID, i.fk_ActionPlanItemAreaID) = p_areaID)
      AND (i.`Name` LIKE p_name OR COALESCE(pr.`Name`, '') LIKE p_name) AND (p_type IS NULL OR i.`Type` = p_type)
      AND (COALESCE(w.Description, '') LIKE p_keyword OR i.`Name` LIKE p_keyword)
      AND (p_employeeID IS NULL OR w.fk_ActionPlanWorkTimeEmployeeID = p_employeeID)
      AND (p_projectState IS NULL OR pr.State = p_projectState)
    ORDER BY CASE WHEN p_orderType = 1 THEN i.`Code` END, w.`Date` DESC, w.pk_ActionPlanWorkTimeID;
END
GO
DROP PROCEDURE IF EXISTS I_Prj_ActionPlanWorkTime_TotalHoursByProject
GO
-- Hours invested in the item and all its descendants.
CREATE PROCEDURE I_Prj_ActionPlanWorkTime_TotalHoursByProject(IN p_projectID INT)
BEGIN
    SELECT CAST(COALESCE(SUM(w.HoursInvested), 0) AS DOUBLE)
    FROM Prj_ActionPlanWorkTime w
    WHERE w.ActionPlanID IN (WITH RECURSIVE d AS (SELECT p_projectID AS id UNION ALL
        SELECT c.pk_ActionPlanItemID FROM Prj_ActionPlanItem c JOIN d ON c.fk_ActionPlanItemParentID = d.id) SELECT id FROM d);
END
GO
-- ===================== Accounting =====================
DROP PROCEDURE IF EXISTS SYREREN_GetAccountingDataFromView
GO
-- The accounting figures by cost center, project, account and year.
CREATE PROCEDURE SYREREN_GetAccountingDataFromView()
BEGIN
    SELECT a.pk_SYRERENAccountingCostCenterID AS CostCenterID, a.fk_SYRERENAccountingProjectID AS ProjectID,
           a.fk_SYRERENAccountingAccountID AS AccountID, a.pk_SYRERENAccountingYear AS `Year`, a.`Value`
    FROM Prj_SYREREN_Accounting a
    ORDER BY a.pk_SYRERENAccountingYear, a.pk_SYRERENAccountingCostCenterID, a.fk_SYRERENAccountingAccountID;
END
GO

-- Stored procedures of the people, jobs, competences, assistant, development plan, salary and
-- user parts, called by the DAOs of integradbaccess through integradbaccess.util.SqlHelper
-- (issue 18). MariaDB syntax; one batch between lines GO, each CREATE PROCEDURE sent whole.
-- Lists of ids arrive as one comma separated string and are matched with FIND_IN_SET; key and
-- password arguments that callers pass are taken as parameters and not used.
-- Active rows have Status 'A', historic rows 'H'; an employee's current job is his real ('EO'),
-- consolidated R_Employee_Job row that has begun and not ended.
-- ===================== Assistant =====================
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetSectionPeopleInfo
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetSectionPeopleInfo(IN p_currentDate DATETIME)
BEGIN
    DECLARE v_active INT;
    SELECT COUNT(*) INTO v_active FROM Orh_Emp_Employee WHERE `Status` = 'A';
    SELECT v_active AS numActiveEmps,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'H') AS numHistoricEmps,
        (SELECT COUNT(*) FROM Gen_AdministrationItem WHERE fk_AdmParTypeID = 'CT') AS numWorkCenters,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'A' AND EndContract IS NOT NULL
            AND EndContract >= p_currentDate AND EndContract <= DATE_ADD(p_currentDate, INTERVAL 30 DAY)) AS numEmpsFinishContractIn30Days,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'A' AND (BirthDate IS NULL OR COALESCE(Gender, '') = ''
            OR COALESCE(CardID, '') = '' OR COALESCE(Address, '') = '' OR COALESCE(PostalCode, '') = '' OR COALESCE(City, '') = '')) AS numEmpsPersonalDataNotCompleted,
        CAST(COALESCE((SELECT ROUND(100 * SUM((BirthDate IS NOT NULL) + (COALESCE(Gender, '') <> '') + (COALESCE(CardID, '') <> '')
            + (COALESCE(Address, '') <> '') + (COALESCE(PostalCode, '') <> '') + (COALESCE(City, '') <> '')) / (6 * COUNT(*)))
            FROM Orh_Emp_Employee WHERE `Status` = 'A'), 100) AS SIGNED) AS personalDataFieldsCompletePercentage,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'A' AND (COALESCE(Code, '') = '' OR EnterDate IS NULL
            OR COALESCE(Email, '') = '' OR COALESCE(WorkPhoneNumber, '') = '' OR fk_EmpWorkLevelID IS NULL OR fk_EmpProfessionalGroupID IS NULL)) AS numEmpsProfessionalDataNotCompleted,
        CAST(COALESCE((SELECT ROUND(100 * SUM((COALESCE(Code, '') <> '') + (EnterDate IS NOT NULL) + (COALESCE(Email, '') <> '')
            + (COALESCE(WorkPhoneNumber, '') <> '') + (fk_EmpWorkLevelID IS NOT NULL) + (fk_EmpProfessionalGroupID IS NOT NULL)) / (6 * COUNT(*)))
            FROM Orh_Emp_Employee WHERE `Status` = 'A'), 100) AS SIGNED) AS professionalDataFieldsCompletePercentage,
        IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem), 'True', 'False') AS administrativeAdministrationItemsOK,
        IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem WHERE fk_AdmParTypeID = 'TC'), 'True', 'False') AS admItemsContractsOK,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'A' AND fk_EmpContractTypeID IS NULL) AS numEmpsWithoutContract,
        IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem WHERE fk_AdmParTypeID = 'ES'), 'True', 'False') AS admItemsQualificationOK,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Qualification q
            WHERE q.fk_EmployeeQualificationEmployeeID = e.pk_EmpID AND q.pk_EmployeeQualificationIsNotConsolidated = 0 AND COALESCE(q.IsDeleted, 0) = 0)) AS numEmpsWithoutQualification,
        IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem WHERE fk_AdmParTypeID = 'SE'), 'True', 'False') AS admItemsExtExpOK,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_ExternalExperience x
            WHERE x.fk_EmployeeExternalExperienceEmployeeID = e.pk_EmpID AND x.pk_EmployeeExternalExperienceIsNotConsolidated = 0 AND COALESCE(x.IsDeleted, 0) = 0)) AS numEmpsWithoutExtExp,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_EmployeeSalary s
            WHERE s.fk_EmployeeSalaryEmployeeID = e.pk_EmpID AND s.BeginDate <= p_currentDate AND (s.EndDate IS NULL OR s.EndDate >= p_currentDate))) AS numEmpsWithoutSalary,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_EmployeeCost c
            WHERE c.fk_EmployeeCostEmployeeID = e.pk_EmpID AND c.BeginDate <= p_currentDate AND (c.EndDate IS NULL OR c.EndDate >= p_currentDate))) AS numEmpsWithoutCosts,
        IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem WHERE fk_AdmParTypeID = 'CT'), 'True', 'False') AS admItemsWorkCenterOK,
        (SELECT COUNT(*) FROM Orh_Emp_Employee WHERE `Status` = 'A' AND fk_EmpWorkCenterID IS NULL) AS numEmpsWithoutWorkCenter,
        (SELECT COUNT(*) FROM Gen_AdministrationItem w WHERE w.fk_AdmParTypeID = 'CT' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_Employee e
            WHERE e.fk_EmpWorkCenterID = w.pk_AdmID AND e.`Status` = 'A')) AS numWorkCentersWithoutEmps;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetSectionJobsInfo
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetSectionJobsInfo()
BEGIN
    SELECT (SELECT COUNT(*) FROM Orh_Job_Job WHERE `Status` = 'A') AS numActiveJobs,
        (SELECT COUNT(*) FROM Orh_Job_Job WHERE `Status` = 'H') AS numHistoricJobs,
        (SELECT COUNT(*) FROM Orh_Job_Job WHERE `Status` = 'A' AND COALESCE(Mission, '') = '') AS numJobsWithoutMission,
        (SELECT COUNT(*) FROM Orh_Job_Job WHERE `Status` = 'A' AND COALESCE(Roles, '') = '') AS numJobsWithoutResp,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Job r
            WHERE r.fk_EmpJobEmpID = e.pk_EmpID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
              AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW()))) AS numEmpsNotInOrgChart;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetJobsWithoutMission
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetJobsWithoutMission()
BEGIN
    SELECT pk_JobID AS JobID, `Name` AS JobName FROM Orh_Job_Job
    WHERE `Status` = 'A' AND COALESCE(Mission, '') = '' ORDER BY `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetJobsWithoutResponsabilities
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetJobsWithoutResponsabilities()
BEGIN
    SELECT pk_JobID AS JobID, `Name` AS JobName FROM Orh_Job_Job
    WHERE `Status` = 'A' AND COALESCE(Roles, '') = '' ORDER BY `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetSectionCompetencesInfo
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetSectionCompetencesInfo()
BEGIN
    SELECT (SELECT COUNT(*) FROM Orh_Com_Competence WHERE `Status` = 'A') AS numActiveCompetences,
        (SELECT COUNT(*) FROM Orh_Com_Competence WHERE `Status` = 'H') AS numHistoricCompetences,
        (SELECT COUNT(DISTINCT c.pk_CompetenceID) FROM Orh_Com_Competence c JOIN R_Job_Competence jc ON jc.fk_JobCompetenceCompetenceID = c.pk_CompetenceID
            JOIN Orh_Job_Job j ON j.pk_JobID = jc.fk_JobCompetenceJobID AND j.`Status` = 'A' WHERE c.`Status` = 'A') AS numCompsInProfiles,
        (SELECT COUNT(*) FROM Orh_Com_Competence WHERE `Status` = 'A' AND COALESCE(IsLateral, 0) = 1) AS numLateralCompetences,
        (SELECT COUNT(*) FROM Orh_Job_Job j WHERE j.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Job_Competence jc WHERE jc.fk_JobCompetenceJobID = j.pk_JobID)) AS numJobsWithoutCompetences,
        (SELECT COUNT(*) FROM Orh_Emp_Employee e WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID)) AS numEmpsWithoutCompetences;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetJobsWithoutCompetences
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetJobsWithoutCompetences()
BEGIN
    SELECT j.pk_JobID AS JobID, j.`Name` AS JobName FROM Orh_Job_Job j
    WHERE j.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Job_Competence jc WHERE jc.fk_JobCompetenceJobID = j.pk_JobID)
    ORDER BY j.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutCompetences
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutCompetences()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutPersonalDataCompleted
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutPersonalDataCompleted()
BEGIN
    SELECT pk_EmpID AS EmpID, `Name` AS EmpName, Surname AS EmpSurname FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND (BirthDate IS NULL OR COALESCE(Gender, '') = '' OR COALESCE(CardID, '') = ''
        OR COALESCE(Address, '') = '' OR COALESCE(PostalCode, '') = '' OR COALESCE(City, '') = '')
    ORDER BY Surname, `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutProfessionalDataCompleted
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutProfessionalDataCompleted()
BEGIN
    SELECT pk_EmpID AS EmpID, `Name` AS EmpName, Surname AS EmpSurname FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND (COALESCE(Code, '') = '' OR EnterDate IS NULL OR COALESCE(Email, '') = ''
        OR COALESCE(WorkPhoneNumber, '') = '' OR fk_EmpWorkLevelID IS NULL OR fk_EmpProfessionalGroupID IS NULL)
    ORDER BY Surname, `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesFinishContractSoon
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesFinishContractSoon(IN p_currentDate DATETIME, IN p_limitDate DATETIME)
BEGIN
    SELECT pk_EmpID AS EmpID, `Name` AS EmpName, Surname AS EmpSurname, EndContract FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND EndContract IS NOT NULL AND EndContract >= p_currentDate AND EndContract <= p_limitDate
    ORDER BY EndContract, Surname, `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutOpenContract
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutOpenContract(IN p_currentDate DATETIME)
BEGIN
    SELECT pk_EmpID AS EmpID, `Name` AS EmpName, Surname AS EmpSurname FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND (fk_EmpContractTypeID IS NULL OR (EndContract IS NOT NULL AND EndContract < p_currentDate))
    ORDER BY Surname, `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutQualifications
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutQualifications()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Qualification q WHERE q.fk_EmployeeQualificationEmployeeID = e.pk_EmpID
        AND q.pk_EmployeeQualificationIsNotConsolidated = 0 AND COALESCE(q.IsDeleted, 0) = 0)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutLanguages
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutLanguages()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_Language l WHERE l.fk_EmployeeLanguageEmpID = e.pk_EmpID
        AND l.pk_EmployeeLanguageIsNotConsolidated = 0 AND COALESCE(l.IsDeleted, 0) = 0)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutExternalExperience
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutExternalExperience()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM R_Employee_ExternalExperience x WHERE x.fk_EmployeeExternalExperienceEmployeeID = e.pk_EmpID
        AND x.pk_EmployeeExternalExperienceIsNotConsolidated = 0 AND COALESCE(x.IsDeleted, 0) = 0)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutSalary
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutSalary(IN p_currentDate DATETIME)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_EmployeeSalary s WHERE s.fk_EmployeeSalaryEmployeeID = e.pk_EmpID
        AND s.BeginDate <= p_currentDate AND (s.EndDate IS NULL OR s.EndDate >= p_currentDate))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutCosts
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutCosts(IN p_currentDate DATETIME)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.`Status` = 'A' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_EmployeeCost c WHERE c.fk_EmployeeCostEmployeeID = e.pk_EmpID
        AND c.BeginDate <= p_currentDate AND (c.EndDate IS NULL OR c.EndDate >= p_currentDate))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesWithoutWorkCenter
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesWithoutWorkCenter()
BEGIN
    SELECT pk_EmpID AS EmpID, `Name` AS EmpName, Surname AS EmpSurname FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND fk_EmpWorkCenterID IS NULL ORDER BY Surname, `Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetWorkCentersWithoutEmployees
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetWorkCentersWithoutEmployees()
BEGIN
    SELECT w.pk_AdmID AS WorkCenterID, w.`Name` AS WorkCenterName FROM Gen_AdministrationItem w
    WHERE w.fk_AdmParTypeID = 'CT' AND NOT EXISTS (SELECT 1 FROM Orh_Emp_Employee e WHERE e.fk_EmpWorkCenterID = w.pk_AdmID AND e.`Status` = 'A')
    ORDER BY w.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod
GO
CREATE PROCEDURE I_RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod(IN p_periodYear INT)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           IF(MAX(c.`Status` = 'A') = 1, 'A', 'H') AS ComStatus
    FROM Orh_Dev_DevelopmentPlanDalbetro d
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = d.fk_DevelopmentPlanDalbetroEmployeeID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = d.fk_DevelopmentPlanDalbetroCompetenceID
    WHERE d.Period = p_periodYear AND e.`Status` = 'A'
    GROUP BY e.pk_EmpID, e.`Name`, e.Surname
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RaldaVo_GetCompetencesReport
GO
CREATE PROCEDURE I_RaldaVo_GetCompetencesReport()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           j.`Name` AS JobName, p.`Name` AS DepartmentName, c.pk_CompetenceID AS CompID, c.`Name` AS CompName,
           a.`Name` AS CompAreaName, jc.IsCompulsory, ec.`Level` AS EmpCompLevel, jc.BasicLevel AS JobCompLevel
    FROM R_Employee_Job r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID
    JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    LEFT JOIN Orh_Job_Job p ON p.pk_JobID = j.fk_JobParentID
    JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = j.pk_JobID AND jc.BasicLevel IS NOT NULL
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID
    LEFT JOIN Orh_Com_CompetenceArea a ON a.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
        AND e.`Status` = 'A' AND c.`Status` = 'A'
    ORDER BY e.Surname, e.`Name`, c.`Name`;
END
GO
-- ===================== Jobs =====================
DROP PROCEDURE IF EXISTS I_Job_CountJobChildren
GO
CREATE PROCEDURE I_Job_CountJobChildren(IN p_jobID INT, IN p_status CHAR(1))
BEGIN
    SELECT COUNT(*) FROM Orh_Job_Job WHERE fk_JobParentID = p_jobID AND `Status` = p_status;
END
GO
DROP PROCEDURE IF EXISTS I_Job_GetJobsReport
GO
CREATE PROCEDURE I_Job_GetJobsReport(IN p_key VARCHAR(255))
BEGIN
    WITH RECURSIVE anc AS (
        SELECT pk_JobID AS jobID, pk_JobID AS ancID, fk_JobParentID AS parentID, Department, 0 AS depth FROM Orh_Job_Job
        UNION ALL
        SELECT anc.jobID, p.pk_JobID, p.fk_JobParentID, p.Department, anc.depth + 1 FROM anc JOIN Orh_Job_Job p ON p.pk_JobID = anc.parentID
        WHERE anc.depth < 100),
    dep AS (SELECT a.jobID, a.ancID FROM anc a WHERE COALESCE(a.Department, 0) = 1
        AND a.depth = (SELECT MIN(b.depth) FROM anc b WHERE b.jobID = a.jobID AND COALESCE(b.Department, 0) = 1))
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           j.pk_JobID AS JobID, j.`Name` AS JobName, j.`Status` AS JobStatus, d.`Name` AS DepartmentName,
           w.`Name` AS WorkCenterName, r.pk_EmpJobBeginDate AS BeginDate, r.EndDate
    FROM Orh_Job_Job j
    LEFT JOIN R_Employee_Job r ON r.fk_EmpJobJobID = j.pk_JobID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
    LEFT JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID
    LEFT JOIN dep ON dep.jobID = j.pk_JobID
    LEFT JOIN Orh_Job_Job d ON d.pk_JobID = dep.ancID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = COALESCE(e.fk_EmpWorkCenterID, j.fk_JobWorkCenterID)
    ORDER BY j.`Name`, e.Surname, e.`Name`, r.pk_EmpJobBeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_Job_GetSummaryByStatus
GO
CREATE PROCEDURE I_Job_GetSummaryByStatus(IN p_status CHAR(1))
BEGIN
    SELECT j.pk_JobID, j.`Name`, j.`Code`, j.fk_JobParentID, j.Department, j.Vacancies,
           (SELECT COUNT(*) FROM R_Employee_Job r WHERE r.fk_EmpJobJobID = j.pk_JobID AND r.pk_EmpJobType = 'EO'
               AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())) AS numEmployees,
           (SELECT COUNT(*) FROM R_Job_Competence jc WHERE jc.fk_JobCompetenceJobID = j.pk_JobID) AS numCompetences
    FROM Orh_Job_Job j WHERE j.`Status` = p_status ORDER BY j.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Job_ObtainAllDepartmentsActiveAndNumEmployees
GO
CREATE PROCEDURE I_Job_ObtainAllDepartmentsActiveAndNumEmployees()
BEGIN
    WITH RECURSIVE sub AS (
        SELECT pk_JobID AS depID, pk_JobID AS jobID FROM Orh_Job_Job WHERE `Status` = 'A' AND COALESCE(Department, 0) = 1
        UNION ALL
        SELECT sub.depID, j.pk_JobID FROM sub JOIN Orh_Job_Job j ON j.fk_JobParentID = sub.jobID AND j.`Status` = 'A')
    SELECT sub.depID AS DepartmentID, COUNT(DISTINCT r.fk_EmpJobEmpID) AS numEmployees
    FROM sub LEFT JOIN R_Employee_Job r ON r.fk_EmpJobJobID = sub.jobID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    GROUP BY sub.depID;
END
GO
DROP PROCEDURE IF EXISTS I_Job_ObtainAllDescendantsByJob
GO
CREATE PROCEDURE I_Job_ObtainAllDescendantsByJob(IN p_jobID INT)
BEGIN
    WITH RECURSIVE sub AS (
        SELECT pk_JobID, 0 AS depth FROM Orh_Job_Job WHERE fk_JobParentID = p_jobID
        UNION ALL
        SELECT j.pk_JobID, sub.depth + 1 FROM sub JOIN Orh_Job_Job j ON j.fk_JobParentID = sub.pk_JobID)
    SELECT ROW_NUMBER() OVER (ORDER BY sub.depth, j.pk_JobID) AS ID, j.pk_JobID AS jobID, j.`Name` AS JobName, j.`Code` AS JobCode, j.`Status` AS JobStatus
    FROM sub JOIN Orh_Job_Job j ON j.pk_JobID = sub.pk_JobID ORDER BY sub.depth DESC, j.pk_JobID;
END
GO
DROP PROCEDURE IF EXISTS I_Job_ObtainAllEmployeesAndSalariesInDescendantJobsByJob
GO
CREATE PROCEDURE I_Job_ObtainAllEmployeesAndSalariesInDescendantJobsByJob(IN p_jobID INT, IN p_salaryConcept VARCHAR(255))
BEGIN
    WITH RECURSIVE sub AS (
        SELECT pk_JobID FROM Orh_Job_Job WHERE fk_JobParentID = p_jobID AND `Status` = 'A'
        UNION ALL
        SELECT j.pk_JobID FROM sub JOIN Orh_Job_Job j ON j.fk_JobParentID = sub.pk_JobID AND j.`Status` = 'A')
    SELECT e.pk_EmpID AS EmpID, e.`Code` AS EmpCode, e.Surname AS EmpSurname, e.`Name` AS EmpName,
           j.pk_JobID AS JobID, j.`Name` AS JobName, s.ConceptValue AS EmployeeSalaryConceptValue
    FROM sub JOIN Orh_Job_Job j ON j.pk_JobID = sub.pk_JobID
    JOIN R_Employee_Job r ON r.fk_EmpJobJobID = j.pk_JobID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN Orh_Emp_EmployeeSalary s ON s.fk_EmployeeSalaryEmployeeID = e.pk_EmpID AND s.BeginDate <= NOW() AND (s.EndDate IS NULL OR s.EndDate >= NOW())
    JOIN Gen_AdministrationItem c ON c.pk_AdmID = s.fk_EmployeeSalarySalaryConceptID AND c.ItemCode = p_salaryConcept
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Job_ObtainAllEmployeesAndSalariesInOrganizativeUnit
GO
CREATE PROCEDURE I_Job_ObtainAllEmployeesAndSalariesInOrganizativeUnit(IN p_jobID INT, IN p_salaryConcept VARCHAR(255))
BEGIN
    WITH RECURSIVE sub AS (
        SELECT pk_JobID FROM Orh_Job_Job WHERE pk_JobID = p_jobID
        UNION ALL
        SELECT j.pk_JobID FROM sub JOIN Orh_Job_Job j ON j.fk_JobParentID = sub.pk_JobID AND j.`Status` = 'A')
    SELECT e.pk_EmpID AS EmpID, e.`Code` AS EmpCode, e.Surname AS EmpSurname, e.`Name` AS EmpName,
           j.pk_JobID AS JobID, j.`Name` AS JobName, s.ConceptValue AS EmployeeSalaryConceptValue
    FROM sub JOIN Orh_Job_Job j ON j.pk_JobID = sub.pk_JobID
    JOIN R_Employee_Job r ON r.fk_EmpJobJobID = j.pk_JobID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN Orh_Emp_EmployeeSalary s ON s.fk_EmployeeSalaryEmployeeID = e.pk_EmpID AND s.BeginDate <= NOW() AND (s.EndDate IS NULL OR s.EndDate >= NOW())
    JOIN Gen_AdministrationItem c ON c.pk_AdmID = s.fk_EmployeeSalarySalaryConceptID AND c.ItemCode = p_salaryConcept
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Job_StatusToHistoricAndDetachEmployeesAllDescendants
GO
CREATE PROCEDURE I_Job_StatusToHistoricAndDetachEmployeesAllDescendants(IN p_jobID INT, IN p_date DATETIME)
BEGIN
    CREATE TEMPORARY TABLE IF NOT EXISTS tmp_job_sub (jobID INT PRIMARY KEY);
    DELETE FROM tmp_job_sub;
    INSERT INTO tmp_job_sub (jobID)
    WITH RECURSIVE sub AS (
        SELECT pk_JobID FROM Orh_Job_Job WHERE pk_JobID = p_jobID
        UNION ALL
        SELECT j.pk_JobID FROM sub JOIN Orh_Job_Job j ON j.fk_JobParentID = sub.pk_JobID)
    SELECT pk_JobID FROM sub;
    UPDATE R_Employee_Job SET EndDate = p_date, LastUpdate = NOW()
    WHERE fk_EmpJobJobID IN (SELECT jobID FROM tmp_job_sub) AND (EndDate IS NULL OR EndDate > p_date);
    UPDATE Orh_Job_Job SET `Status` = 'H' WHERE pk_JobID IN (SELECT jobID FROM tmp_job_sub);
    DROP TEMPORARY TABLE tmp_job_sub;
END
GO
DROP PROCEDURE IF EXISTS I_Job_UpdateStatusSYREREN2Integra
GO
CREATE PROCEDURE I_Job_UpdateStatusSYREREN2Integra(IN p_codes TEXT)
BEGIN
    UPDATE Orh_Job_Job SET `Status` = 'H'
    WHERE `Status` = 'A' AND FIND_IN_SET(`Code`, REPLACE(REPLACE(p_codes, '''', ''), ' ', '')) > 0;
END
GO
-- ===================== Job offers =====================
DROP PROCEDURE IF EXISTS I_JobOffer_GetJobOfferListCompletionListByName
GO
CREATE PROCEDURE I_JobOffer_GetJobOfferListCompletionListByName(IN p_search VARCHAR(255))
BEGIN
    SELECT DISTINCT j.`Name` FROM Orh_Job_JobOffer o JOIN Orh_Job_Job j ON j.pk_JobID = o.fk_JobOfferJobID
    WHERE j.`Name` LIKE CONCAT('%', COALESCE(p_search, ''), '%') ORDER BY j.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeBusinessUnit
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeBusinessUnit(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- 100 when the employee wants to move to the offer's business unit (job centre), else 0.
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Orh_Job_JobOffer o JOIN Orh_Emp_DesiredBusinessUnitMobility m
        ON m.fk_DesiredBusinessUnitMobilityBusinessUnitID = o.fk_JobOfferJobCenterID
        WHERE o.pk_JobOfferID = p_offerID AND m.fk_DesiredBusinessUnitMobilityEmployeeID = p_employeeID), 100, 0) AS SIGNED) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeCountry
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeCountry(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Orh_Job_JobOffer o JOIN Orh_Job_JobCenter c ON c.pk_JobCenterID = o.fk_JobOfferJobCenterID
        JOIN Orh_Emp_Employee e ON e.pk_EmpID = p_employeeID AND e.fk_EmpCountryID = c.fk_JobCenterCountryID
        WHERE o.pk_JobOfferID = p_offerID), 100, 0) AS SIGNED) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeFunctionalArea
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeFunctionalArea(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- 100 when the employee holds or held a job of the offer job's generic area.
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Orh_Job_JobOffer o JOIN Orh_Job_Job oj ON oj.pk_JobID = o.fk_JobOfferJobID
        JOIN R_Employee_Job r ON r.fk_EmpJobEmpID = p_employeeID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        JOIN Orh_Job_Job ej ON ej.pk_JobID = r.fk_EmpJobJobID AND ej.fk_JobGenericAreaID = oj.fk_JobGenericAreaID
        WHERE o.pk_JobOfferID = p_offerID), 100, 0) AS SIGNED) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeQualifications
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeQualifications(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- Share of the offer job's qualifications the employee has.
    SELECT CAST(COALESCE(ROUND(100 * SUM(EXISTS (SELECT 1 FROM R_Employee_Qualification q
            WHERE q.fk_EmployeeQualificationEmployeeID = p_employeeID AND q.fk_EmployeeQualificationQualificationID = jq.fk_JobQuaQualificationID
              AND q.pk_EmployeeQualificationIsNotConsolidated = 0 AND COALESCE(q.IsDeleted, 0) = 0)) / COUNT(*)), 100) AS SIGNED) AS Result
    FROM Orh_Job_JobOffer o JOIN R_Job_Qualification jq ON jq.fk_JobQuaJobID = o.fk_JobOfferJobID
    WHERE o.pk_JobOfferID = p_offerID;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeExperience
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeExperience(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- Share of the offer job's external experience areas the employee has worked in.
    SELECT CAST(COALESCE(ROUND(100 * SUM(EXISTS (SELECT 1 FROM R_Employee_ExternalExperience x
            WHERE x.fk_EmployeeExternalExperienceEmployeeID = p_employeeID AND x.fk_EmployeeExternalExperienceProfessionalAreaID = je.fk_JobExternalExperienceExperienceId
              AND x.pk_EmployeeExternalExperienceIsNotConsolidated = 0 AND COALESCE(x.IsDeleted, 0) = 0)) / COUNT(*)), 100) AS SIGNED) AS Result
    FROM Orh_Job_JobOffer o JOIN R_Job_ExternalExperience je ON je.fk_JobExternalExperienceExperienceJobId = o.fk_JobOfferJobID
    WHERE o.pk_JobOfferID = p_offerID;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeByLevelAndType
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeByLevelAndType(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- 100 when the employee's type matches the offer's job type, else 0.
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Orh_Job_JobOffer o JOIN Orh_Emp_Employee e ON e.pk_EmpID = p_employeeID
        WHERE o.pk_JobOfferID = p_offerID AND o.fk_JobOfferJobTypeID IS NOT NULL AND e.fk_EmpTypeID = o.fk_JobOfferJobTypeID), 100, 0) AS SIGNED) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeCompetences
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeCompetences(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- Share of the offer job's competences whose basic level the employee reaches.
    SELECT CAST(COALESCE(ROUND(100 * SUM(COALESCE((SELECT CAST(ec.`Level` AS DOUBLE) FROM R_Employee_Competence ec
            WHERE ec.fk_EmployeeCompetenceEmpId = p_employeeID AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID LIMIT 1), -1)
            >= COALESCE(jc.BasicLevel, 0)) / COUNT(*)), 100) AS SIGNED) AS Result
    FROM Orh_Job_JobOffer o JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = o.fk_JobOfferJobID
    WHERE o.pk_JobOfferID = p_offerID;
END
GO
DROP PROCEDURE IF EXISTS I_JobOffer_GetMatchVacancyEmployeeTotal
GO
CREATE PROCEDURE I_JobOffer_GetMatchVacancyEmployeeTotal(IN p_offerID INT, IN p_employeeID INT)
BEGIN
    -- Mean of the competences, qualifications and experience matches.
    DECLARE v_comp, v_qua, v_exp INT;
    SELECT COALESCE(ROUND(100 * SUM(COALESCE((SELECT CAST(ec.`Level` AS DOUBLE) FROM R_Employee_Competence ec
            WHERE ec.fk_EmployeeCompetenceEmpId = p_employeeID AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID LIMIT 1), -1)
            >= COALESCE(jc.BasicLevel, 0)) / COUNT(*)), 100) INTO v_comp
    FROM Orh_Job_JobOffer o JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = o.fk_JobOfferJobID WHERE o.pk_JobOfferID = p_offerID;
    SELECT COALESCE(ROUND(100 * SUM(EXISTS (SELECT 1 FROM R_Employee_Qualification q
            WHERE q.fk_EmployeeQualificationEmployeeID = p_employeeID AND q.fk_EmployeeQualificationQualificationID = jq.fk_JobQuaQualificationID
              AND q.pk_EmployeeQualificationIsNotConsolidated = 0 AND COALESCE(q.IsDeleted, 0) = 0)) / COUNT(*)), 100) INTO v_qua
    FROM Orh_Job_JobOffer o JOIN R_Job_Qualification jq ON jq.fk_JobQuaJobID = o.fk_JobOfferJobID WHERE o.pk_JobOfferID = p_offerID;
    SELECT COALESCE(ROUND(100 * SUM(EXISTS (SELECT 1 FROM R_Employee_ExternalExperience x
            WHERE x.fk_EmployeeExternalExperienceEmployeeID = p_employeeID AND x.fk_EmployeeExternalExperienceProfessionalAreaID = je.fk_JobExternalExperienceExperienceId
              AND x.pk_EmployeeExternalExperienceIsNotConsolidated = 0 AND COALESCE(x.IsDeleted, 0) = 0)) / COUNT(*)), 100) INTO v_exp
    FROM Orh_Job_JobOffer o JOIN R_Job_ExternalExperience je ON je.fk_JobExternalExperienceExperienceJobId = o.fk_JobOfferJobID WHERE o.pk_JobOfferID = p_offerID;
    IF NOT EXISTS (SELECT 1 FROM Orh_Job_JobOffer WHERE pk_JobOfferID = p_offerID) THEN
        SELECT NULL AS Result;
    ELSE
        SELECT CAST(ROUND((v_comp + v_qua + v_exp) / 3) AS SIGNED) AS Result;
    END IF;
END
GO
-- ===================== Employee jobs =====================
DROP PROCEDURE IF EXISTS I_R_Employee_Job_AssignEmployeesAndAddCompetences
GO
CREATE PROCEDURE I_R_Employee_Job_AssignEmployeesAndAddCompetences(IN p_empIDs TEXT, IN p_jobID INT, IN p_jobType VARCHAR(10),
    IN p_beginDate DATETIME, IN p_isNotConsolidated TINYINT, IN p_addCompulsoryComps INT)
BEGIN
    -- Each listed employee gets the job from the begin date (100% occupation) unless he already
    -- holds it from that date; then the job's competences he lacks are added at the job's basic
    -- level: none for 0, the compulsory ones for 1, all for 2.
    INSERT INTO R_Employee_Job (pk_EmpJobType, pk_EmpJobBeginDate, pk_EmpJobIsNotConsolidated, fk_EmpJobEmpID, fk_EmpJobJobID,
        OccupationPercentage, EndDate, IsTemporary, LastUpdate, IsTransition)
    SELECT p_jobType, p_beginDate, COALESCE(p_isNotConsolidated, 0), e.pk_EmpID, p_jobID, 100, NULL, 0, NOW(), 0
    FROM Orh_Emp_Employee e
    WHERE FIND_IN_SET(e.pk_EmpID, REPLACE(p_empIDs, ' ', '')) > 0
      AND NOT EXISTS (SELECT 1 FROM R_Employee_Job r WHERE r.fk_EmpJobEmpID = e.pk_EmpID AND r.fk_EmpJobJobID = p_jobID
          AND r.pk_EmpJobType = p_jobType AND r.pk_EmpJobBeginDate = p_beginDate AND r.pk_EmpJobIsNotConsolidated = COALESCE(p_isNotConsolidated, 0));
    IF p_addCompulsoryComps > 0 THEN
        INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, `Level`, LastUpdate)
        SELECT e.pk_EmpID, jc.fk_JobCompetenceCompetenceID, CAST(jc.BasicLevel AS CHAR), NOW()
        FROM Orh_Emp_Employee e JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = p_jobID
        WHERE FIND_IN_SET(e.pk_EmpID, REPLACE(p_empIDs, ' ', '')) > 0
          AND (p_addCompulsoryComps >= 2 OR COALESCE(jc.IsCompulsory, 0) = 1)
          AND NOT EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID
              AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID);
    END IF;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_AssignJobCompetencesToEmployees
GO
CREATE PROCEDURE I_R_Employee_Job_AssignJobCompetencesToEmployees(IN p_jobID INT, IN p_jobType VARCHAR(10), IN p_isNotConsolidated TINYINT, IN p_compIDs TEXT)
BEGIN
    -- The listed competences of the job go to the employees who hold it now and lack them.
    INSERT INTO R_Employee_Competence (fk_EmployeeCompetenceEmpId, fk_EmployeeCompetenceCompId, `Level`, LastUpdate)
    SELECT DISTINCT r.fk_EmpJobEmpID, jc.fk_JobCompetenceCompetenceID, CAST(jc.BasicLevel AS CHAR), NOW()
    FROM R_Employee_Job r JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID
    WHERE r.fk_EmpJobJobID = p_jobID AND r.pk_EmpJobType = p_jobType AND r.pk_EmpJobIsNotConsolidated = COALESCE(p_isNotConsolidated, 0)
      AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
      AND FIND_IN_SET(jc.fk_JobCompetenceCompetenceID, REPLACE(p_compIDs, ' ', '')) > 0
      AND NOT EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceEmpId = r.fk_EmpJobEmpID
          AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID);
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_FinishSYRERENIntegration
GO
CREATE PROCEDURE I_R_Employee_Job_FinishSYRERENIntegration()
BEGIN
    -- Open assignments of historic employees or to historic jobs end today.
    UPDATE R_Employee_Job r JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    SET r.EndDate = NOW(), r.LastUpdate = NOW()
    WHERE r.EndDate IS NULL AND (e.`Status` = 'H' OR j.`Status` = 'H');
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_GetNumCollaboratorsAllDescendants
GO
CREATE PROCEDURE I_R_Employee_Job_GetNumCollaboratorsAllDescendants(IN p_rootJobID INT, IN p_jobStatus CHAR(1))
BEGIN
    -- For each job of the tree: its own employees (numEmps) and those of all jobs below it (numCollaborators).
    WITH RECURSIVE tree AS (
        SELECT pk_JobID AS jobID FROM Orh_Job_Job WHERE pk_JobID = p_rootJobID
        UNION ALL
        SELECT j.pk_JobID FROM tree JOIN Orh_Job_Job j ON j.fk_JobParentID = tree.jobID AND j.`Status` = p_jobStatus),
    below AS (
        SELECT jobID AS topID, jobID, 0 AS depth FROM tree
        UNION ALL
        SELECT below.topID, j.pk_JobID, below.depth + 1 FROM below JOIN Orh_Job_Job j ON j.fk_JobParentID = below.jobID AND j.`Status` = p_jobStatus),
    emps AS (
        SELECT r.fk_EmpJobJobID AS jobID, COUNT(DISTINCT r.fk_EmpJobEmpID) AS n FROM R_Employee_Job r
        WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
          AND (p_jobStatus = 'H' OR (r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())))
        GROUP BY r.fk_EmpJobJobID)
    SELECT b.topID AS jobID,
           CAST(SUM(IF(b.depth = 0, COALESCE(emps.n, 0), 0)) AS SIGNED) AS numEmps,
           CAST(SUM(IF(b.depth > 0, COALESCE(emps.n, 0), 0)) AS SIGNED) AS numCollaborators
    FROM below b LEFT JOIN emps ON emps.jobID = b.jobID
    GROUP BY b.topID;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_ListAllEmployeeJobsAndColorsByDates
GO
CREATE PROCEDURE I_R_Employee_Job_ListAllEmployeeJobsAndColorsByDates(IN p_begin DATETIME, IN p_end DATETIME)
BEGIN
    SELECT r.fk_EmpJobEmpID AS EmpID, j.pk_JobID AS JobID, j.`Name` AS JobName, j.Color,
           COALESCE(g.pk_JobID, j.pk_JobID) AS GenericJobID, COALESCE(g.`Name`, j.`Name`) AS GenericJobName, COALESCE(g.Color, j.Color) AS GenericColor,
           r.pk_EmpJobBeginDate AS BeginDate, r.EndDate
    FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
      AND r.pk_EmpJobBeginDate <= p_end AND (r.EndDate IS NULL OR r.EndDate >= p_begin)
    ORDER BY r.fk_EmpJobEmpID, r.pk_EmpJobBeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_ListEmployeesAndJobColorsByDates
GO
CREATE PROCEDURE I_R_Employee_Job_ListEmployeesAndJobColorsByDates(IN p_begin DATETIME, IN p_end DATETIME, IN p_empList TEXT)
BEGIN
    SELECT r.fk_EmpJobEmpID AS EmpID, j.pk_JobID AS JobID, j.`Name` AS JobName, j.Color,
           COALESCE(g.pk_JobID, j.pk_JobID) AS GenericJobID, COALESCE(g.`Name`, j.`Name`) AS GenericJobName, COALESCE(g.Color, j.Color) AS GenericColor,
           r.pk_EmpJobBeginDate AS BeginDate, r.EndDate
    FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND FIND_IN_SET(r.fk_EmpJobEmpID, REPLACE(p_empList, ' ', '')) > 0
      AND r.pk_EmpJobBeginDate <= p_end AND (r.EndDate IS NULL OR r.EndDate >= p_begin)
    ORDER BY r.fk_EmpJobEmpID, r.pk_EmpJobBeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenter
GO
CREATE PROCEDURE I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenter(IN p_workCenterID INT)
BEGIN
    SELECT r.fk_EmpJobEmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, j.pk_JobID AS JobID, j.`Name` AS JobName, j.Color,
           COALESCE(g.pk_JobID, j.pk_JobID) AS GenericJobID, COALESCE(g.`Name`, j.`Name`) AS GenericJobName, COALESCE(g.Color, j.Color) AS GenericColor,
           r.pk_EmpJobBeginDate AS BeginDate, r.EndDate
    FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID
    LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND e.fk_EmpWorkCenterID = p_workCenterID AND e.`Status` = 'A'
      AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenterByDates
GO
CREATE PROCEDURE I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenterByDates(IN p_workCenterID INT, IN p_begin DATETIME, IN p_end DATETIME)
BEGIN
    SELECT r.fk_EmpJobEmpID AS EmpID, j.pk_JobID AS JobID, j.`Name` AS JobName, j.Color,
           COALESCE(g.pk_JobID, j.pk_JobID) AS GenericJobID, COALESCE(g.`Name`, j.`Name`) AS GenericJobName, COALESCE(g.Color, j.Color) AS GenericColor,
           r.pk_EmpJobBeginDate AS BeginDate, r.EndDate
    FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID
    LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND e.fk_EmpWorkCenterID = p_workCenterID
      AND r.pk_EmpJobBeginDate <= p_end AND (r.EndDate IS NULL OR r.EndDate >= p_begin)
    ORDER BY r.fk_EmpJobEmpID, r.pk_EmpJobBeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Job_ListBySurnameLetter
GO
CREATE PROCEDURE I_R_Employee_Job_ListBySurnameLetter(IN p_isNotConsolidated TINYINT, IN p_letter VARCHAR(10), IN p_empStatus CHAR(1), IN p_key VARCHAR(255))
BEGIN
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.`Code` AS EmpCode,
           j.pk_JobID, j.`Name` AS JobName, j.`Code` AS JobCode, r.pk_EmpJobBeginDate, r.EndDate AS EmpJobEndDate,
           w.`Name` AS WorkCenterName
    FROM Orh_Emp_Employee e
    LEFT JOIN R_Employee_Job r ON r.fk_EmpJobEmpID = e.pk_EmpID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = COALESCE(p_isNotConsolidated, 0)
        AND (e.`Status` = 'H' OR r.EndDate IS NULL OR r.EndDate > NOW())
    LEFT JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = e.fk_EmpWorkCenterID
    WHERE e.`Status` = p_empStatus AND (COALESCE(p_letter, '') = '' OR e.Surname LIKE CONCAT(p_letter, '%'))
    ORDER BY e.Surname, e.`Name`, r.pk_EmpJobBeginDate;
END
GO
DROP PROCEDURE IF EXISTS R_EmployeeJob_GetEmpsAndJobsWithPhotosFiltered
GO
CREATE PROCEDURE R_EmployeeJob_GetEmpsAndJobsWithPhotosFiltered(IN p_jobID INT, IN p_empName VARCHAR(255), IN p_empSurname VARCHAR(255))
BEGIN
    -- Current employees (of the job when p_jobID > 0) whose name and surname contain the given texts, with their photos.
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, j.pk_JobID, j.`Name` AS JobName,
           r.pk_EmpJobBeginDate, p.Image AS EmpPhotoImage
    FROM R_Employee_Job r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID
    JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    LEFT JOIN Orh_Emp_EmployeePhoto p ON p.pk_EmployeePhotoID = e.pk_EmpID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND e.`Status` = 'A'
      AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
      AND (p_jobID IS NULL OR p_jobID <= 0 OR j.pk_JobID = p_jobID)
      AND (COALESCE(p_empName, '') = '' OR e.`Name` LIKE CONCAT('%', p_empName, '%'))
      AND (COALESCE(p_empSurname, '') = '' OR e.Surname LIKE CONCAT('%', p_empSurname, '%'))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_EmployeeJob_GetCompetencesAndJobsByEmployeeJobs
GO
CREATE PROCEDURE I_R_EmployeeJob_GetCompetencesAndJobsByEmployeeJobs(IN p_empID INT)
BEGIN
    -- The competences of the employee's current jobs with the level each job asks.
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, j.pk_JobID AS JobID, j.`Name` AS JobName,
           jc.BasicLevel AS JobBasicLevel, jc.ExcellentLevel AS JobExcellentLevel, jc.IsCompulsory,
           ec.`Level` AS EmpLevel
    FROM R_Employee_Job r
    JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = j.pk_JobID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID AND c.`Status` = 'A'
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = r.fk_EmpJobEmpID AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID
    WHERE r.fk_EmpJobEmpID = p_empID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
      AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    ORDER BY c.`Name`, j.`Name`;
END
GO
-- ===================== Job competences and qualifications =====================
DROP PROCEDURE IF EXISTS I_R_Job_Competence_getCompetencesByJobAreaSorted
GO
CREATE PROCEDURE I_R_Job_Competence_getCompetencesByJobAreaSorted(IN p_jobID INT, IN p_onlyCompulsory TINYINT)
BEGIN
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, a.pk_CompetenceAreaID AS AreaID, a.`Name` AS AreaName,
           jc.BasicLevel AS JobComBasicLevel, jc.ExcellentLevel AS JobComExcellentLevel, jc.IsCompulsory
    FROM R_Job_Competence jc
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID
    LEFT JOIN Orh_Com_CompetenceArea a ON a.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    WHERE jc.fk_JobCompetenceJobID = p_jobID AND c.`Status` = 'A' AND (COALESCE(p_onlyCompulsory, 0) = 0 OR jc.IsCompulsory = 1)
    ORDER BY a.`Name`, c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Job_Competence_ListByJobByIsCompulsoryModified
GO
CREATE PROCEDURE I_R_Job_Competence_ListByJobByIsCompulsoryModified(IN p_jobID INT)
BEGIN
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, jc.BasicLevel, jc.ExcellentLevel, jc.IsCompulsory, jc.Remarks
    FROM R_Job_Competence jc JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID
    WHERE jc.fk_JobCompetenceJobID = p_jobID AND jc.IsCompulsory = 1 AND c.`Status` = 'A'
    ORDER BY c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Job_Competence_ListCompetencesByJob
GO
CREATE PROCEDURE I_R_Job_Competence_ListCompetencesByJob(IN p_jobID INT)
BEGIN
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, c.`Code` AS ComCode, a.`Name` AS AreaName,
           jc.BasicLevel, jc.ExcellentLevel, jc.IsCompulsory, jc.Remarks
    FROM R_Job_Competence jc JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID
    LEFT JOIN Orh_Com_CompetenceArea a ON a.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    WHERE jc.fk_JobCompetenceJobID = p_jobID
    ORDER BY c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Job_Qualification_GetQualificationsSummaryByJob
GO
CREATE PROCEDURE I_R_Job_Qualification_GetQualificationsSummaryByJob(IN p_jobID INT, IN p_password VARCHAR(255))
BEGIN
    SELECT q.fk_JobQuaQualificationID, q.fk_JobQuaJobID, a.`Name` AS AdmName, q.IsCompulsory AS JobQuaIsCompulsory, q.Remarks AS JobQuaRemarks
    FROM R_Job_Qualification q LEFT JOIN Gen_AdministrationItem a ON a.pk_AdmID = q.fk_JobQuaQualificationID
    WHERE q.fk_JobQuaJobID = p_jobID
    ORDER BY a.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Employee_Competence_ListEmpsWithGapsByCompID
GO
CREATE PROCEDURE I_R_Employee_Competence_ListEmpsWithGapsByCompID(IN p_compID INT, IN p_filterJob INT)
BEGIN
    -- Current employees whose level in the competence is under the basic level their job asks.
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, j.pk_JobID AS JobID, j.`Name` AS JobName,
           COALESCE(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), 0) AS EmpLevelFloat, jc.BasicLevel AS JobLevel
    FROM R_Employee_Job r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
    JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = j.pk_JobID AND jc.fk_JobCompetenceCompetenceID = p_compID
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = p_compID
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
      AND (p_filterJob IS NULL OR p_filterJob <= 0 OR j.pk_JobID = p_filterJob)
      AND COALESCE(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), 0) < COALESCE(jc.BasicLevel, 0)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Competence_Course_BasicDataByCompetenceID
GO
CREATE PROCEDURE I_R_Competence_Course_BasicDataByCompetenceID(IN p_competenceID INT)
BEGIN
    -- Columns by position: the course (action), the level from and the level to.
    SELECT g.`Name` AS Action, cc.FromLevel, cc.ToLevel, g.pk_GenericCourseID AS CourseID
    FROM R_Competence_Course cc JOIN Orh_Tra_GenericCourse g ON g.pk_GenericCourseID = cc.fk_CompetenceCourseCourseId
    WHERE cc.fk_CompetenceCourseCompId = p_competenceID
    ORDER BY cc.FromLevel, g.`Name`;
END
GO
-- ===================== Users, centres and calendars =====================
DROP PROCEDURE IF EXISTS I_R_Gen_User_Center_GetActiveWorkCenters
GO
CREATE PROCEDURE I_R_Gen_User_Center_GetActiveWorkCenters(IN p_userID INT, IN p_key VARCHAR(255))
BEGIN
    SELECT w.pk_AdmID AS CenterID, w.`Name` AS CenterName, w.fk_AdmParentID AS ParentCenterID
    FROM R_Gen_User_Center uc JOIN Gen_AdministrationItem w ON w.pk_AdmID = uc.fk_UserCenterCenterId
    WHERE uc.fk_UserCenterUserId = p_userID AND COALESCE(w.EditionStatus, 0) = 0
    ORDER BY w.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Gen_User_Center_GetAllActiveWorkCenters
GO
CREATE PROCEDURE I_R_Gen_User_Center_GetAllActiveWorkCenters(IN p_key VARCHAR(255))
BEGIN
    SELECT w.pk_AdmID AS CenterID, w.`Name` AS CenterName, w.fk_AdmParentID AS ParentCenterID
    FROM Gen_AdministrationItem w
    WHERE w.fk_AdmParTypeID = 'CT' AND COALESCE(w.EditionStatus, 0) = 0
    ORDER BY w.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Gen_User_Center_GetActiveWorkCentersAndCalendars
GO
CREATE PROCEDURE I_R_Gen_User_Center_GetActiveWorkCentersAndCalendars(IN p_userID INT, IN p_key VARCHAR(255))
BEGIN
    SELECT w.pk_AdmID AS CenterID, w.`Name` AS CenterName, w.fk_AdmParentID AS ParentCenterID,
           c.pk_WorkingCalendarID AS CalendarID, c.CalendarName
    FROM R_Gen_User_Center uc JOIN Gen_AdministrationItem w ON w.pk_AdmID = uc.fk_UserCenterCenterId
    JOIN R_Hol_WorkingCalendar_WorkCenter cw ON cw.fk_HolWorkingCalendarWorkCenterWorkCenterID = w.pk_AdmID
    JOIN Orh_Hol_WorkingCalendar c ON c.pk_WorkingCalendarID = cw.fk_HolWorkingCalendarWorkCenterWorkingCalendarID
    WHERE uc.fk_UserCenterUserId = p_userID AND COALESCE(w.EditionStatus, 0) = 0
    ORDER BY w.`Name`, c.CalendarName;
END
GO
DROP PROCEDURE IF EXISTS I_R_Gen_User_Center_GetAllActiveWorkCentersAndCalendars
GO
CREATE PROCEDURE I_R_Gen_User_Center_GetAllActiveWorkCentersAndCalendars(IN p_key VARCHAR(255))
BEGIN
    SELECT w.pk_AdmID AS CenterID, w.`Name` AS CenterName, w.fk_AdmParentID AS ParentCenterID,
           c.pk_WorkingCalendarID AS CalendarID, c.CalendarName
    FROM Gen_AdministrationItem w
    LEFT JOIN R_Hol_WorkingCalendar_WorkCenter cw ON cw.fk_HolWorkingCalendarWorkCenterWorkCenterID = w.pk_AdmID
    LEFT JOIN Orh_Hol_WorkingCalendar c ON c.pk_WorkingCalendarID = cw.fk_HolWorkingCalendarWorkCenterWorkingCalendarID
    WHERE w.fk_AdmParTypeID = 'CT' AND COALESCE(w.EditionStatus, 0) = 0
    ORDER BY w.`Name`, c.CalendarName;
END
GO
DROP PROCEDURE IF EXISTS I_R_WorkingCalendar_WorkCenter_GetAllWorkingCalendarAnd_59169db6
GO
CREATE PROCEDURE I_R_WorkingCalendar_WorkCenter_GetAllWorkingCalendarAnd_59169db6()
BEGIN
    SELECT c.pk_WorkingCalendarID AS CalendarID, c.CalendarName, w.pk_AdmID AS CenterID, w.`Name` AS CenterName
    FROM Orh_Hol_WorkingCalendar c
    LEFT JOIN R_Hol_WorkingCalendar_WorkCenter cw ON cw.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = c.pk_WorkingCalendarID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = cw.fk_HolWorkingCalendarWorkCenterWorkCenterID
    ORDER BY c.CalendarName, w.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_Gen_User_Privilege_SetMassivePrivilegesAndAccess
GO
CREATE PROCEDURE I_R_Gen_User_Privilege_SetMassivePrivilegesAndAccess(IN p_users TEXT, IN p_privileges TEXT, IN p_centers TEXT)
BEGIN
    -- Every listed user gets every listed privilege (value 1) and access to every listed centre.
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; SELECT 0 AS Result; END;
    START TRANSACTION;
    IF COALESCE(p_privileges, '') <> '' THEN
        INSERT INTO R_Gen_User_Privilege (fk_UserPrivilegeUserId, pk_UserPrivilegePrivilegeName, PrivilegeValue)
        WITH RECURSIVE s (item, rest) AS (
            SELECT CAST(TRIM(SUBSTRING_INDEX(p_privileges, ',', 1)) AS CHAR(255)),
                   CAST(IF(LOCATE(',', p_privileges) > 0, SUBSTRING(p_privileges, LOCATE(',', p_privileges) + 1), NULL) AS CHAR(10000))
            UNION ALL
            SELECT TRIM(SUBSTRING_INDEX(rest, ',', 1)), IF(LOCATE(',', rest) > 0, SUBSTRING(rest, LOCATE(',', rest) + 1), NULL) FROM s WHERE rest IS NOT NULL)
        SELECT u.pk_UserID, s.item, 1 FROM Gen_User u JOIN s ON s.item <> ''
        WHERE FIND_IN_SET(u.pk_UserID, REPLACE(p_users, ' ', '')) > 0
        ON DUPLICATE KEY UPDATE PrivilegeValue = 1;
    END IF;
    IF COALESCE(p_centers, '') <> '' THEN
        INSERT INTO R_Gen_User_Center (fk_UserCenterUserId, fk_UserCenterCenterId)
        SELECT u.pk_UserID, w.pk_AdmID FROM Gen_User u JOIN Gen_AdministrationItem w ON FIND_IN_SET(w.pk_AdmID, REPLACE(p_centers, ' ', '')) > 0
        WHERE FIND_IN_SET(u.pk_UserID, REPLACE(p_users, ' ', '')) > 0
          AND NOT EXISTS (SELECT 1 FROM R_Gen_User_Center uc WHERE uc.fk_UserCenterUserId = u.pk_UserID AND uc.fk_UserCenterCenterId = w.pk_AdmID);
    END IF;
    COMMIT;
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_Gen_User_ListAdministrator
GO
CREATE PROCEDURE I_Gen_User_ListAdministrator()
BEGIN
    SELECT u.pk_UserID, u.Login, u.fk_UserEmployeeID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email
    FROM Gen_User u LEFT JOIN Orh_Emp_Employee e ON e.pk_EmpID = u.fk_UserEmployeeID
    WHERE u.IsAdmin = 1 AND COALESCE(u.Inactive, 0) = 0
    ORDER BY u.Login;
END
GO
-- ===================== Desired career path steps =====================
-- The steps of a path form a chain through fk_DesiredCareerPathsStepPreviousStepID; a step is
-- named by its path and its job (fk_DesiredCareerPathsStepProffesionID).
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_Insert
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_Insert(IN p_pathID INT, IN p_newJobID INT, IN p_start DATETIME, IN p_end DATETIME)
BEGIN
    DECLARE v_last INT DEFAULT NULL;
    SELECT s.pk_DesiredCareerPathsStepID INTO v_last FROM R_DesiredCareerPaths_Step s
    WHERE s.fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID
      AND NOT EXISTS (SELECT 1 FROM R_DesiredCareerPaths_Step n WHERE n.fk_DesiredCareerPathsStepPreviousStepID = s.pk_DesiredCareerPathsStepID)
    ORDER BY s.pk_DesiredCareerPathsStepID DESC LIMIT 1;
    INSERT INTO R_DesiredCareerPaths_Step (fk_DesiredCareerPathsStepDesiredCareerPathID, fk_DesiredCareerPathsStepProffesionID,
        fk_DesiredCareerPathsStepPreviousStepID, StepBeginDate, StepEndDate)
    VALUES (p_pathID, p_newJobID, v_last, p_start, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_InsertNext
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_InsertNext(IN p_pathID INT, IN p_jobTargetID INT, IN p_newJobID INT, IN p_start DATETIME, IN p_end DATETIME)
BEGIN
    DECLARE v_target, v_new INT DEFAULT NULL;
    SELECT pk_DesiredCareerPathsStepID INTO v_target FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepProffesionID = p_jobTargetID LIMIT 1;
    INSERT INTO R_DesiredCareerPaths_Step (fk_DesiredCareerPathsStepDesiredCareerPathID, fk_DesiredCareerPathsStepProffesionID,
        fk_DesiredCareerPathsStepPreviousStepID, StepBeginDate, StepEndDate)
    VALUES (p_pathID, p_newJobID, v_target, p_start, p_end);
    SET v_new = LAST_INSERT_ID();
    UPDATE R_DesiredCareerPaths_Step SET fk_DesiredCareerPathsStepPreviousStepID = v_new
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepPreviousStepID = v_target
      AND pk_DesiredCareerPathsStepID <> v_new;
END
GO
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_InsertPrevious
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_InsertPrevious(IN p_pathID INT, IN p_jobTargetID INT, IN p_newJobID INT, IN p_start DATETIME, IN p_end DATETIME)
BEGIN
    DECLARE v_target, v_prev, v_new INT DEFAULT NULL;
    SELECT pk_DesiredCareerPathsStepID, fk_DesiredCareerPathsStepPreviousStepID INTO v_target, v_prev FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepProffesionID = p_jobTargetID LIMIT 1;
    INSERT INTO R_DesiredCareerPaths_Step (fk_DesiredCareerPathsStepDesiredCareerPathID, fk_DesiredCareerPathsStepProffesionID,
        fk_DesiredCareerPathsStepPreviousStepID, StepBeginDate, StepEndDate)
    VALUES (p_pathID, p_newJobID, v_prev, p_start, p_end);
    SET v_new = LAST_INSERT_ID();
    UPDATE R_DesiredCareerPaths_Step SET fk_DesiredCareerPathsStepPreviousStepID = v_new WHERE pk_DesiredCareerPathsStepID = v_target;
END
GO
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_Delete
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_Delete(IN p_pathID INT, IN p_jobID INT)
BEGIN
    DECLARE v_step, v_prev INT DEFAULT NULL;
    SELECT pk_DesiredCareerPathsStepID, fk_DesiredCareerPathsStepPreviousStepID INTO v_step, v_prev FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepProffesionID = p_jobID LIMIT 1;
    UPDATE R_DesiredCareerPaths_Step SET fk_DesiredCareerPathsStepPreviousStepID = v_prev
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepPreviousStepID = v_step;
    DELETE FROM R_DesiredCareerPaths_Step WHERE pk_DesiredCareerPathsStepID = v_step;
END
GO
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_MoveUp
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_MoveUp(IN p_pathID INT, IN p_jobID INT)
BEGIN
    -- The step changes places with the one before it: the two swap their jobs and dates.
    DECLARE v_step, v_other INT DEFAULT NULL;
    SELECT pk_DesiredCareerPathsStepID, fk_DesiredCareerPathsStepPreviousStepID INTO v_step, v_other FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepProffesionID = p_jobID LIMIT 1;
    IF v_step IS NOT NULL AND v_other IS NOT NULL THEN
        UPDATE R_DesiredCareerPaths_Step a JOIN R_DesiredCareerPaths_Step b ON a.pk_DesiredCareerPathsStepID = v_step AND b.pk_DesiredCareerPathsStepID = v_other
        SET a.fk_DesiredCareerPathsStepProffesionID = b.fk_DesiredCareerPathsStepProffesionID, b.fk_DesiredCareerPathsStepProffesionID = a.fk_DesiredCareerPathsStepProffesionID,
            a.StepBeginDate = b.StepBeginDate, b.StepBeginDate = a.StepBeginDate, a.StepEndDate = b.StepEndDate, b.StepEndDate = a.StepEndDate;
    END IF;
END
GO
DROP PROCEDURE IF EXISTS I_R_DesiredCareerPaths_Step_MoveDown
GO
CREATE PROCEDURE I_R_DesiredCareerPaths_Step_MoveDown(IN p_pathID INT, IN p_jobID INT)
BEGIN
    -- The step changes places with the one after it: the two swap their jobs and dates.
    DECLARE v_step, v_other INT DEFAULT NULL;
    SELECT pk_DesiredCareerPathsStepID INTO v_step FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepProffesionID = p_jobID LIMIT 1;
    SELECT pk_DesiredCareerPathsStepID INTO v_other FROM R_DesiredCareerPaths_Step
    WHERE fk_DesiredCareerPathsStepDesiredCareerPathID = p_pathID AND fk_DesiredCareerPathsStepPreviousStepID = v_step LIMIT 1;
    IF v_step IS NOT NULL AND v_other IS NOT NULL THEN
        UPDATE R_DesiredCareerPaths_Step a JOIN R_DesiredCareerPaths_Step b ON a.pk_DesiredCareerPathsStepID = v_step AND b.pk_DesiredCareerPathsStepID = v_other
        SET a.fk_DesiredCareerPathsStepProffesionID = b.fk_DesiredCareerPathsStepProffesionID, b.fk_DesiredCareerPathsStepProffesionID = a.fk_DesiredCareerPathsStepProffesionID,
            a.StepBeginDate = b.StepBeginDate, b.StepBeginDate = a.StepBeginDate, a.StepEndDate = b.StepEndDate, b.StepEndDate = a.StepEndDate;
    END IF;
END
GO
-- ===================== Desired mobility =====================
DROP PROCEDURE IF EXISTS I_Orh_Emp_DesiredBusinessUnitMobility_Delete
GO
CREATE PROCEDURE I_Orh_Emp_DesiredBusinessUnitMobility_Delete(IN p_employeeID INT, IN p_mobID INT)
BEGIN
    -- The later wishes of the employee move up one place.
    DECLARE v_order INT DEFAULT NULL;
    SELECT DesiredOrder INTO v_order FROM Orh_Emp_DesiredBusinessUnitMobility
    WHERE pk_DesiredBusinessUnitMobilityID = p_mobID AND fk_DesiredBusinessUnitMobilityEmployeeID = p_employeeID;
    DELETE FROM Orh_Emp_DesiredBusinessUnitMobility WHERE pk_DesiredBusinessUnitMobilityID = p_mobID AND fk_DesiredBusinessUnitMobilityEmployeeID = p_employeeID;
    UPDATE Orh_Emp_DesiredBusinessUnitMobility SET DesiredOrder = DesiredOrder - 1
    WHERE fk_DesiredBusinessUnitMobilityEmployeeID = p_employeeID AND v_order IS NOT NULL AND DesiredOrder > v_order;
END
GO
DROP PROCEDURE IF EXISTS I_Orh_Emp_DesiredBusinessUnitMobility_Move
GO
CREATE PROCEDURE I_Orh_Emp_DesiredBusinessUnitMobility_Move(IN p_employeeID INT, IN p_newOrder INT, IN p_oldOrder INT)
BEGIN
    UPDATE Orh_Emp_DesiredBusinessUnitMobility
    SET DesiredOrder = CASE WHEN DesiredOrder = p_oldOrder THEN p_newOrder
                            WHEN p_newOrder < p_oldOrder THEN DesiredOrder + 1 ELSE DesiredOrder - 1 END
    WHERE fk_DesiredBusinessUnitMobilityEmployeeID = p_employeeID
      AND DesiredOrder BETWEEN LEAST(p_newOrder, p_oldOrder) AND GREATEST(p_newOrder, p_oldOrder);
END
GO
DROP PROCEDURE IF EXISTS I_Orh_Emp_DesiredGeographicMobility_Delete
GO
CREATE PROCEDURE I_Orh_Emp_DesiredGeographicMobility_Delete(IN p_employeeID INT, IN p_mobID INT)
BEGIN
    DECLARE v_order INT DEFAULT NULL;
    SELECT DesiredOrder INTO v_order FROM Orh_Emp_DesiredGeographicMobility
    WHERE pk_DesiredGeographicMobilityID = p_mobID AND fk_DesiredGeographicMobilityEmployeeID = p_employeeID;
    DELETE FROM Orh_Emp_DesiredGeographicMobility WHERE pk_DesiredGeographicMobilityID = p_mobID AND fk_DesiredGeographicMobilityEmployeeID = p_employeeID;
    UPDATE Orh_Emp_DesiredGeographicMobility SET DesiredOrder = DesiredOrder - 1
    WHERE fk_DesiredGeographicMobilityEmployeeID = p_employeeID AND v_order IS NOT NULL AND DesiredOrder > v_order;
END
GO
DROP PROCEDURE IF EXISTS I_Orh_Emp_DesiredGeographicMobility_Move
GO
CREATE PROCEDURE I_Orh_Emp_DesiredGeographicMobility_Move(IN p_employeeID INT, IN p_newOrder INT, IN p_oldOrder INT)
BEGIN
    UPDATE Orh_Emp_DesiredGeographicMobility
    SET DesiredOrder = CASE WHEN DesiredOrder = p_oldOrder THEN p_newOrder
                            WHEN p_newOrder < p_oldOrder THEN DesiredOrder + 1 ELSE DesiredOrder - 1 END
    WHERE fk_DesiredGeographicMobilityEmployeeID = p_employeeID
      AND DesiredOrder BETWEEN LEAST(p_newOrder, p_oldOrder) AND GREATEST(p_newOrder, p_oldOrder);
END
GO
-- ===================== Project participants =====================
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_AddedEmployeeParentTask
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_AddedEmployeeParentTask(IN p_itemID INT, IN p_employeeID INT, IN p_privilege INT)
BEGIN
    -- The employee joins every item above the item up to the project where he is not yet in; the caller writes the item's own row.
    INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, Privilege)
    WITH RECURSIVE up AS (
        SELECT pk_ActionPlanItemID, fk_ActionPlanItemParentID, 0 AS depth FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_itemID
        UNION ALL
        SELECT i.pk_ActionPlanItemID, i.fk_ActionPlanItemParentID, up.depth + 1 FROM up JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = up.fk_ActionPlanItemParentID
        WHERE up.depth < 100)
    SELECT up.pk_ActionPlanItemID, p_employeeID, 0, 0, p_privilege FROM up
    WHERE up.depth > 0 AND NOT EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = up.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID);
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_DeleteByProjectDescendantByEmployee
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_DeleteByProjectDescendantByEmployee(IN p_projectID INT, IN p_employeeID INT)
BEGIN
    DELETE r FROM R_ActionPlanItem_Employee r
    JOIN (WITH RECURSIVE d AS (
            SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
            UNION ALL
            SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
          SELECT pk_ActionPlanItemID FROM d) sub ON sub.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    WHERE r.fk_ActionPlanItemEmpEmployeeID = p_employeeID;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_GetEmployeeAndUsersInTask
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_GetEmployeeAndUsersInTask(IN p_taskID INT)
BEGIN
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email, u.pk_UserID, u.Login,
           r.fk_ActionPlanItemEmployeeEmpRolID, r.Privilege
    FROM R_ActionPlanItem_Employee r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    LEFT JOIN Gen_User u ON u.fk_UserEmployeeID = e.pk_EmpID
    WHERE r.fk_ActionPlanItemEmpItemID = p_taskID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_GetEmployeesAndHoursByProject
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_GetEmployeesAndHoursByProject(IN p_projectID INT)
BEGIN
    -- Per participant of the project or its items: hours planned and hours worked.
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT e.pk_EmpID, CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           CAST(COALESCE((SELECT SUM(r.HoursPlanned) FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
                WHERE r.fk_ActionPlanItemEmpEmployeeID = e.pk_EmpID), 0) AS DOUBLE) AS TotalHoursPlanned,
           CAST(COALESCE((SELECT SUM(w.HoursInvested) FROM Prj_ActionPlanWorkTime w JOIN d ON d.pk_ActionPlanItemID = w.fk_ActionPlanWorkTimeItemID
                WHERE w.fk_ActionPlanWorkTimeEmployeeID = e.pk_EmpID), 0) AS DOUBLE) AS TotalHoursInvested
    FROM Orh_Emp_Employee e
    WHERE e.pk_EmpID IN (SELECT r.fk_ActionPlanItemEmpEmployeeID FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID)
       OR e.pk_EmpID IN (SELECT w.fk_ActionPlanWorkTimeEmployeeID FROM Prj_ActionPlanWorkTime w JOIN d ON d.pk_ActionPlanItemID = w.fk_ActionPlanWorkTimeItemID)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_GetPrivilegeEmployeeInTask
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_GetPrivilegeEmployeeInTask(IN p_itemID INT, IN p_employeeID INT)
BEGIN
    SELECT r.Privilege FROM R_ActionPlanItem_Employee r
    WHERE r.fk_ActionPlanItemEmpItemID = p_itemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID LIMIT 1;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_ListByProject
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_ListByProject(IN p_projectID INT, IN p_key VARCHAR(255))
BEGIN
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email,
           r.fk_ActionPlanItemEmpItemID, r.fk_ActionPlanItemEmpEmployeeID, r.fk_ActionPlanItemEmployeeEmpRolID,
           rol.`Name` AS RolName, r.Privilege, r.Privilege AS Privileges, r.Notes, r.HoursPlanned, r.DedicationPercent, r.CostPerHour,
           IF(i.fk_ActionPlanItemResponsibleID = e.pk_EmpID, 1, 0) AS IsResponsible
    FROM R_ActionPlanItem_Employee r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    LEFT JOIN Gen_AdministrationItem rol ON rol.pk_AdmID = r.fk_ActionPlanItemEmployeeEmpRolID
    WHERE r.fk_ActionPlanItemEmpItemID = p_projectID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_ListByProjectAllDescendant
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_ListByProjectAllDescendant(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT DISTINCT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email
    FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_ListByProjectAllDescendantW_1e3c8704
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_ListByProjectAllDescendantW_1e3c8704(IN p_projectID INT, IN p_key VARCHAR(255))
BEGIN
    -- One row per participant of the project tree: his role and privileges on the project, his
    -- tasks (names and count), his hours planned on the item (Hours, which the form edits and saves as
    -- the row's HoursPlanned) and those of the item and its tasks (HoursPlanned).
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID, 0 AS depth FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID, d.depth + 1 FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           pr.fk_ActionPlanItemEmployeeEmpRolID, rol.`Name` AS RolName, pg.`Name` AS IntCategory,
           pr.Privilege AS Privileges, pr.Notes AS Remarks, pr.CostPerHour,
           -- Tasks starts with its separator (",T1,T2", or "," with none): the form drops the first character.
           CONCAT(',', COALESCE((SELECT GROUP_CONCAT(i.`Name` ORDER BY i.`Name` SEPARATOR ',') FROM R_ActionPlanItem_Employee t JOIN d ON d.pk_ActionPlanItemID = t.fk_ActionPlanItemEmpItemID AND d.depth > 0
                JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = t.fk_ActionPlanItemEmpItemID WHERE t.fk_ActionPlanItemEmpEmployeeID = e.pk_EmpID), '')) AS Tasks,
           (SELECT COUNT(*) FROM R_ActionPlanItem_Employee t JOIN d ON d.pk_ActionPlanItemID = t.fk_ActionPlanItemEmpItemID AND d.depth > 0
                WHERE t.fk_ActionPlanItemEmpEmployeeID = e.pk_EmpID) AS numTasks,
           CAST(COALESCE((SELECT SUM(t.HoursPlanned) FROM R_ActionPlanItem_Employee t JOIN d ON d.pk_ActionPlanItemID = t.fk_ActionPlanItemEmpItemID
                WHERE t.fk_ActionPlanItemEmpEmployeeID = e.pk_EmpID), 0) AS DOUBLE) AS HoursPlanned,
           pr.HoursPlanned AS Hours
    FROM Orh_Emp_Employee e
    LEFT JOIN R_ActionPlanItem_Employee pr ON pr.fk_ActionPlanItemEmpItemID = p_projectID AND pr.fk_ActionPlanItemEmpEmployeeID = e.pk_EmpID
    LEFT JOIN Gen_AdministrationItem rol ON rol.pk_AdmID = pr.fk_ActionPlanItemEmployeeEmpRolID
    LEFT JOIN Gen_AdministrationItem pg ON pg.pk_AdmID = e.fk_EmpProfessionalGroupID
    WHERE e.pk_EmpID IN (SELECT r.fk_ActionPlanItemEmpEmployeeID FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_ListByProjectDescendantByEmployee
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_ListByProjectDescendantByEmployee(IN p_projectID INT, IN p_employeeID INT)
BEGIN
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT r.fk_ActionPlanItemEmpItemID, i.pk_ActionPlanItemID, i.`Name` AS ActionPlanItemName, r.fk_ActionPlanItemEmpEmployeeID
    FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    WHERE r.fk_ActionPlanItemEmpEmployeeID = p_employeeID
    ORDER BY i.pk_ActionPlanItemID;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_ListByProjectGanttInfo
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_ListByProjectGanttInfo(IN p_projectID INT)
BEGIN
    -- The project and its items for the Gantt chart, at their planned days (the chart's bars end at the end of ItemEnd's day); the project row has no ParentID.
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID, 0 AS depth FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID, d.depth + 1 FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT i.pk_ActionPlanItemID AS ItemID, IF(d.depth = 0, NULL, i.fk_ActionPlanItemParentID) AS ParentID,
           i.`Name` AS ItemName, i.`Type` AS ItemType, i.State AS ItemState, i.Progress,
           DATE(i.PlannedStart) AS ItemStart, DATE(i.PlannedEnd) AS ItemEnd,
           CONCAT(COALESCE(resp.Surname, ''), IF(resp.pk_EmpID IS NULL, '', ', '), COALESCE(resp.`Name`, '')) AS Responsible,
           (SELECT GROUP_CONCAT(CONCAT(COALESCE(e.Surname, ''), ' ', COALESCE(e.`Name`, '')) ORDER BY e.Surname SEPARATOR ', ')
                FROM R_ActionPlanItem_Employee r JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
                WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID) AS Participants
    FROM d JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = d.pk_ActionPlanItemID
    LEFT JOIN Orh_Emp_Employee resp ON resp.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    ORDER BY d.depth, i.PlannedStart, i.pk_ActionPlanItemID;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_TotalHoursByProject
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_TotalHoursByProject(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT CAST(SUM(r.HoursPlanned) AS DOUBLE) AS TotalHours
    FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID;
END
GO
DROP PROCEDURE IF EXISTS I_R_ActionPlanItem_Employee_UpdateByProjectListByEmployee
GO
CREATE PROCEDURE I_R_ActionPlanItem_Employee_UpdateByProjectListByEmployee(IN p_addList TEXT, IN p_deleteList TEXT, IN p_employeeID INT,
    IN p_notes TEXT, IN p_rol INT, IN p_privilege INT, IN p_hours DOUBLE)
BEGIN
    -- The employee joins (or has his data set on) the items of the first list and leaves those of the second.
    UPDATE R_ActionPlanItem_Employee SET Notes = p_notes, fk_ActionPlanItemEmployeeEmpRolID = p_rol, Privilege = p_privilege, HoursPlanned = p_hours
    WHERE fk_ActionPlanItemEmpEmployeeID = p_employeeID AND FIND_IN_SET(fk_ActionPlanItemEmpItemID, REPLACE(COALESCE(p_addList, ''), ' ', '')) > 0;
    INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, Notes,
        HoursPlanned, fk_ActionPlanItemEmployeeEmpRolID, Privilege)
    SELECT i.pk_ActionPlanItemID, p_employeeID, 0, 0, p_notes, p_hours, p_rol, p_privilege FROM Prj_ActionPlanItem i
    WHERE FIND_IN_SET(i.pk_ActionPlanItemID, REPLACE(COALESCE(p_addList, ''), ' ', '')) > 0
      AND NOT EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee r WHERE r.fk_ActionPlanItemEmpItemID = i.pk_ActionPlanItemID AND r.fk_ActionPlanItemEmpEmployeeID = p_employeeID);
    DELETE FROM R_ActionPlanItem_Employee
    WHERE fk_ActionPlanItemEmpEmployeeID = p_employeeID AND FIND_IN_SET(fk_ActionPlanItemEmpItemID, REPLACE(COALESCE(p_deleteList, ''), ' ', '')) > 0;
END
GO
-- ===================== Employees =====================
DROP PROCEDURE IF EXISTS I_Employee_ListAllCollaboratorsByProjectID
GO
CREATE PROCEDURE I_Employee_ListAllCollaboratorsByProjectID(IN p_projectID INT)
BEGIN
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_projectID
        UNION ALL
        SELECT i.pk_ActionPlanItemID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT DISTINCT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email
    FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Employee_ListCollaboratorsOrResponsiblesInActionPlanD_d5ca6f09
GO
CREATE PROCEDURE I_Employee_ListCollaboratorsOrResponsiblesInActionPlanD_d5ca6f09(IN p_actionPlanID INT)
BEGIN
    WITH RECURSIVE d AS (
        SELECT pk_ActionPlanItemID, fk_ActionPlanItemResponsibleID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = p_actionPlanID
        UNION ALL
        SELECT i.pk_ActionPlanItemID, i.fk_ActionPlanItemResponsibleID FROM d JOIN Prj_ActionPlanItem i ON i.fk_ActionPlanItemParentID = d.pk_ActionPlanItemID)
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname FROM Orh_Emp_Employee e
    WHERE e.pk_EmpID IN (SELECT fk_ActionPlanItemResponsibleID FROM d)
       OR e.pk_EmpID IN (SELECT r.fk_ActionPlanItemEmpEmployeeID FROM R_ActionPlanItem_Employee r JOIN d ON d.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Employee_ListByEmployeeDescendantByStringSearch
GO
CREATE PROCEDURE I_Employee_ListByEmployeeDescendantByStringSearch(IN p_employeeID INT, IN p_keyword VARCHAR(255), IN p_seeOnlyCollaborators TINYINT)
BEGIN
    -- Active employees whose name, surname or code contain the keyword: those in the jobs under
    -- the employee's current jobs (only the direct ones when p_seeOnlyCollaborators), or all.
    WITH RECURSIVE d AS (
        SELECT j.pk_JobID, 0 AS depth FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
        WHERE r.fk_EmpJobEmpID = p_employeeID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
          AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
        UNION ALL
        SELECT j.pk_JobID, d.depth + 1 FROM d JOIN Orh_Job_Job j ON j.fk_JobParentID = d.pk_JobID AND j.`Status` = 'A' WHERE d.depth < 100)
    SELECT DISTINCT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.`Code` AS EmpCode, j.pk_JobID, j.`Name` AS JobName
    FROM d JOIN R_Employee_Job r ON r.fk_EmpJobJobID = d.pk_JobID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
        AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN Orh_Job_Job j ON j.pk_JobID = d.pk_JobID
    WHERE e.pk_EmpID <> p_employeeID AND d.depth > 0 AND (COALESCE(p_seeOnlyCollaborators, 0) = 0 OR d.depth = 1)
      AND (COALESCE(p_keyword, '') = '' OR e.`Name` LIKE CONCAT('%', p_keyword, '%') OR e.Surname LIKE CONCAT('%', p_keyword, '%')
           OR e.`Code` LIKE CONCAT('%', p_keyword, '%'))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Employee_ListByKeyword
GO
CREATE PROCEDURE I_Employee_ListByKeyword(IN p_search VARCHAR(255), IN p_maxResults INT)
BEGIN
    SELECT CONCAT(COALESCE(Surname, ''), ', ', COALESCE(`Name`, '')) AS Employee, pk_EmpID
    FROM Orh_Emp_Employee
    WHERE `Status` = 'A' AND (`Name` LIKE CONCAT('%', COALESCE(p_search, ''), '%') OR Surname LIKE CONCAT('%', COALESCE(p_search, ''), '%'))
    ORDER BY Surname, `Name`
    LIMIT p_maxResults;
END
GO
DROP PROCEDURE IF EXISTS I_Employee_ListBySurnameLetter
GO
CREATE PROCEDURE I_Employee_ListBySurnameLetter(IN p_letter VARCHAR(10), IN p_empStatus CHAR(1), IN p_key VARCHAR(255))
BEGIN
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.`Code` AS EmpCode, e.HealthID AS EmpHealthID, e.CardID AS EmpCardID,
           e.BirthDate AS EmpBirthDate, e.Gender AS EmpGender, e.Address AS EmpAddress, e.PostalCode AS EmpPostalCode, e.City AS EmpCity,
           e.Region AS EmpRegion, e.Email AS EmpEmail, e.PersonalEmail AS EmpPersonalEmail, e.WorkPhoneNumber AS EmpWorkPhoneNumber,
           e.WorkMobilePhoneNumber AS EmpWorkMobilePhoneNumber, e.PersonalPhoneNumber AS EmpPersonalPhoneNumber,
           e.PersonalMobilePhoneNumber AS EmpPersonalMobilePhoneNumber, e.Extension AS EmpExtension, e.Fax AS EmpFax,
           e.CivilStatus AS EmpCivilStatus, e.IsHandicapped AS EmpIsHandicapped, e.HandicapPercentage AS EmpHandicapPercentage,
           wc.`Name` AS WorkCenterName, ws.`Name` AS WorkSubdivisionName, ct.`Name` AS ContractTypeName, cc.`Name` AS CostCenterName,
           gr.`Name` AS EmpGroupName, ty.`Name` AS EmpTypeName, n1.`Name` AS Nationality1Name, n2.`Name` AS Nationality2Name,
           pg.`Name` AS ProfessionalGroupName, sg.`Name` AS SalaryGroupName, wl.`Name` AS WorkLevelName
    FROM Orh_Emp_Employee e
    LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
    LEFT JOIN Gen_AdministrationItem ws ON ws.pk_AdmID = e.fk_EmpWorkSubdivisionID
    LEFT JOIN Gen_AdministrationItem ct ON ct.pk_AdmID = e.fk_EmpContractTypeID
    LEFT JOIN Gen_AdministrationItem cc ON cc.pk_AdmID = e.fk_EmpCostCenterID
    LEFT JOIN Gen_AdministrationItem gr ON gr.pk_AdmID = e.fk_EmpGroupID
    LEFT JOIN Gen_AdministrationItem ty ON ty.pk_AdmID = e.fk_EmpTypeID
    LEFT JOIN Gen_AdministrationItem n1 ON n1.pk_AdmID = e.fk_EmpNacionality1ID
    LEFT JOIN Gen_AdministrationItem n2 ON n2.pk_AdmID = e.fk_EmpNacionality2ID
    LEFT JOIN Gen_AdministrationItem pg ON pg.pk_AdmID = e.fk_EmpProfessionalGroupID
    LEFT JOIN Gen_AdministrationItem sg ON sg.pk_AdmID = e.fk_EmpSalaryGroupID
    LEFT JOIN Gen_AdministrationItem wl ON wl.pk_AdmID = e.fk_EmpWorkLevelID
    WHERE e.`Status` = p_empStatus AND (COALESCE(p_letter, '') = '' OR e.Surname LIKE CONCAT(p_letter, '%'))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Employee_UpdateStatusSYREREN2Integra
GO
CREATE PROCEDURE I_Employee_UpdateStatusSYREREN2Integra(IN p_codes TEXT)
BEGIN
    UPDATE Orh_Emp_Employee SET `Status` = 'H'
    WHERE `Status` = 'A' AND FIND_IN_SET(`Code`, REPLACE(REPLACE(p_codes, '''', ''), ' ', '')) > 0;
END
GO
DROP PROCEDURE IF EXISTS I_Orh_Emp_Employee_ListUserDirector_UserOffice_UserDean_6ccf417b
GO
CREATE PROCEDURE I_Orh_Emp_Employee_ListUserDirector_UserOffice_UserDean_6ccf417b(IN p_centerID INT, IN p_projectID INT, IN p_typeList INT)
BEGIN
    -- The mail addresses to tell of a project's state: the active users with access to the
    -- project's centre (when one is given) and the project's responsible and participants.
    SELECT DISTINCT e.Email AS Column1 FROM Gen_User u JOIN R_Gen_User_Center uc ON uc.fk_UserCenterUserId = u.pk_UserID
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = u.fk_UserEmployeeID
    WHERE p_centerID > 0 AND uc.fk_UserCenterCenterId = p_centerID AND COALESCE(u.Inactive, 0) = 0 AND COALESCE(e.Email, '') <> ''
    UNION
    SELECT e.Email FROM Prj_ActionPlanItem i JOIN Orh_Emp_Employee e ON e.pk_EmpID = i.fk_ActionPlanItemResponsibleID
    WHERE i.pk_ActionPlanItemID = p_projectID AND COALESCE(e.Email, '') <> ''
    UNION
    SELECT e.Email FROM R_ActionPlanItem_Employee r JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_ActionPlanItemEmpEmployeeID
    WHERE r.fk_ActionPlanItemEmpItemID = p_projectID AND COALESCE(e.Email, '') <> '';
END
GO
DROP PROCEDURE IF EXISTS I_Employees_GetEmployeeCompetencesScore
GO
CREATE PROCEDURE I_Employees_GetEmployeeCompetencesScore(IN p_empID INT, IN p_jobID INT, IN p_onlyCompulsory TINYINT)
BEGIN
    -- Over the job's competences: how many the employee has and the sum of his levels, against
    -- how many the job asks and the sum of its basic levels.
    SELECT CAST(COUNT(ec.fk_EmployeeCompetenceCompId) AS SIGNED) AS NumCompetencesEmp,
           CAST(COALESCE(SUM(CAST(NULLIF(ec.`Level`, '') AS DOUBLE)), 0) AS DOUBLE) AS TotalScoreEmp,
           CAST(COUNT(*) AS SIGNED) AS NumCompsInJob,
           CAST(COALESCE(SUM(jc.BasicLevel), 0) AS DOUBLE) AS TotalScoreJob
    FROM R_Job_Competence jc JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID AND c.`Status` = 'A'
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = p_empID AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID
    WHERE jc.fk_JobCompetenceJobID = p_jobID AND (COALESCE(p_onlyCompulsory, 0) = 0 OR jc.IsCompulsory = 1);
END
GO
DROP PROCEDURE IF EXISTS I_Employees_GetEmployeeExpectativesLastUpdate
GO
CREATE PROCEDURE I_Employees_GetEmployeeExpectativesLastUpdate(IN p_empID INT)
BEGIN
    -- The latest change among the employee's desired career paths and mobility wishes; no row
    -- when there is none, so that the caller reads null.
    SELECT MAX(d) AS LastUpdate FROM (
        SELECT LastUpdate AS d FROM Orh_Emp_DesiredCareerPaths WHERE fk_DesiredCareerPathsEmployeeID = p_empID
        UNION ALL SELECT LastUpdate FROM Orh_Emp_DesiredBusinessUnitMobility WHERE fk_DesiredBusinessUnitMobilityEmployeeID = p_empID
        UNION ALL SELECT LastUpdate FROM Orh_Emp_DesiredGeographicMobility WHERE fk_DesiredGeographicMobilityEmployeeID = p_empID) x
    HAVING MAX(d) IS NOT NULL;
END
GO
DROP PROCEDURE IF EXISTS I_Employees_GetEmployeesSuitableForJob
GO
CREATE PROCEDURE I_Employees_GetEmployeesSuitableForJob(IN p_jobID INT, IN p_onlyCompulsory TINYINT, IN p_getPhotos TINYINT,
    IN p_maxResults INT, IN p_onlyEmpsWithoutJob TINYINT, IN p_empIDs TEXT)
BEGIN
    -- Active employees ranked by how far their levels cover the job's competences.
    DECLARE v_numComps INT;
    DECLARE v_jobScore DOUBLE;
    SELECT COUNT(*), COALESCE(SUM(jc.BasicLevel), 0) INTO v_numComps, v_jobScore
    FROM R_Job_Competence jc JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID AND c.`Status` = 'A'
    WHERE jc.fk_JobCompetenceJobID = p_jobID AND (COALESCE(p_onlyCompulsory, 0) = 0 OR jc.IsCompulsory = 1);
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurName,
           (SELECT j.`Name` FROM R_Employee_Job r JOIN Orh_Job_Job j ON j.pk_JobID = r.fk_EmpJobJobID
             WHERE r.fk_EmpJobEmpID = e.pk_EmpID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
               AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW()) ORDER BY r.pk_EmpJobBeginDate DESC LIMIT 1) AS JobName,
           IF(COALESCE(p_getPhotos, 0) = 1, ph.Image, NULL) AS EmpPhotoImage,
           CAST(COUNT(ec.fk_EmployeeCompetenceCompId) AS SIGNED) AS numCompsEmp, v_numComps AS numCompsJob,
           CAST(COALESCE(SUM(LEAST(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), jc.BasicLevel)), 0) AS DOUBLE) AS EmpScore, v_jobScore AS JobScore,
           CAST(IF(v_jobScore > 0, 100 * COALESCE(SUM(LEAST(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), jc.BasicLevel)), 0) / v_jobScore, 0) AS DOUBLE) AS EmpScorePercentage
    FROM Orh_Emp_Employee e
    LEFT JOIN Orh_Emp_EmployeePhoto ph ON ph.pk_EmployeePhotoID = e.pk_EmpID
    LEFT JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = p_jobID AND (COALESCE(p_onlyCompulsory, 0) = 0 OR jc.IsCompulsory = 1)
        AND EXISTS (SELECT 1 FROM Orh_Com_Competence c WHERE c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID AND c.`Status` = 'A')
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID
    WHERE e.`Status` = 'A'
      AND (COALESCE(p_empIDs, '') = '' OR FIND_IN_SET(e.pk_EmpID, REPLACE(p_empIDs, ' ', '')) > 0)
      AND (COALESCE(p_onlyEmpsWithoutJob, 0) = 0 OR NOT EXISTS (SELECT 1 FROM R_Employee_Job r WHERE r.fk_EmpJobEmpID = e.pk_EmpID
          AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())))
    GROUP BY e.pk_EmpID, e.`Name`, e.Surname, ph.Image
    ORDER BY EmpScorePercentage DESC, e.Surname, e.`Name`
    LIMIT p_maxResults;
END
GO
-- ===================== Salaries, costs and recompence =====================
DROP PROCEDURE IF EXISTS I_EmployeeSalary_GetReport
GO
CREATE PROCEDURE I_EmployeeSalary_GetReport()
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, s.BeginDate, s.EndDate,
           c.ItemCode AS ConceptName, s.ConceptValue, cc.`Name` AS CostCenterName, w.`Name` AS WorkCenterName
    FROM Orh_Emp_EmployeeSalary s
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = s.fk_EmployeeSalaryEmployeeID
    LEFT JOIN Gen_AdministrationItem c ON c.pk_AdmID = s.fk_EmployeeSalarySalaryConceptID
    LEFT JOIN Gen_AdministrationItem cc ON cc.pk_AdmID = e.fk_EmpCostCenterID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = e.fk_EmpWorkCenterID
    WHERE e.`Status` = 'A'
    ORDER BY e.Surname, e.`Name`, e.pk_EmpID, s.BeginDate, c.ItemCode;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeSalary_ListSalaryGrossEmpsSameWorkLevel
GO
CREATE PROCEDURE I_EmployeeSalary_ListSalaryGrossEmpsSameWorkLevel(IN p_empID INT, IN p_datesList TEXT)
BEGIN
    -- For each listed date, the gross salaries then in force of the other employees of the
    -- employee's work level. Dates come as short date texts (day/month/year or year-month-day).
    WITH RECURSIVE s (item, rest) AS (
        SELECT CAST(TRIM(SUBSTRING_INDEX(COALESCE(p_datesList, ''), ',', 1)) AS CHAR(40)),
               CAST(IF(LOCATE(',', COALESCE(p_datesList, '')) > 0, SUBSTRING(p_datesList, LOCATE(',', p_datesList) + 1), NULL) AS CHAR(10000))
        UNION ALL
        SELECT TRIM(SUBSTRING_INDEX(rest, ',', 1)), IF(LOCATE(',', rest) > 0, SUBSTRING(rest, LOCATE(',', rest) + 1), NULL) FROM s WHERE rest IS NOT NULL),
    dates AS (SELECT DISTINCT COALESCE(STR_TO_DATE(item, '%Y-%m-%d'), STR_TO_DATE(item, '%d/%m/%Y'), STR_TO_DATE(item, '%m/%d/%Y')) AS d
        FROM s WHERE item <> '')
    SELECT CAST(dates.d AS DATETIME) AS indexDate, sal.fk_EmployeeSalaryEmployeeID AS EmpID, sal.ConceptValue AS EmployeeSalaryConceptValue
    FROM dates
    JOIN Orh_Emp_Employee me ON me.pk_EmpID = p_empID
    JOIN Orh_Emp_Employee o ON o.fk_EmpWorkLevelID = me.fk_EmpWorkLevelID AND o.pk_EmpID <> me.pk_EmpID AND o.`Status` = 'A'
    JOIN Orh_Emp_EmployeeSalary sal ON sal.fk_EmployeeSalaryEmployeeID = o.pk_EmpID AND sal.BeginDate <= dates.d AND (sal.EndDate IS NULL OR sal.EndDate >= dates.d)
    JOIN Gen_AdministrationItem c ON c.pk_AdmID = sal.fk_EmployeeSalarySalaryConceptID AND c.ItemCode = 'ADMITEM_SALARY_GROSS'
    WHERE dates.d IS NOT NULL
    ORDER BY dates.d, sal.fk_EmployeeSalaryEmployeeID;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeCosts_GetReport
GO
CREATE PROCEDURE I_EmployeeCosts_GetReport(IN p_key VARCHAR(255))
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           c.BeginDate, c.EndDate, YEAR(c.BeginDate) AS `Year`, c.GrossSalary AS Gross, c.VariableSalary AS Variable, c.SocialSecurity,
           c.Accidents, c.Training, c.Bonus, c.MedicalInsurance, c.Others,
           cc.`Name` AS CostCenterName, w.`Name` AS WorkCenterName
    FROM Orh_Emp_EmployeeCost c
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = c.fk_EmployeeCostEmployeeID
    LEFT JOIN Gen_AdministrationItem cc ON cc.pk_AdmID = e.fk_EmpCostCenterID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = e.fk_EmpWorkCenterID
    ORDER BY e.Surname, e.`Name`, e.pk_EmpID, c.BeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeRecompenceData_GetValueAtDate
GO
CREATE PROCEDURE I_EmployeeRecompenceData_GetValueAtDate(IN p_empID INT, IN p_date DATETIME, IN p_key VARCHAR(255))
BEGIN
    -- The employee's recompence data in force at the date: the latest at or before it.
    SELECT fk_EmployeeRecompenceDataEmployeeID, pk_EmployeeRecompenceDataDate AS EmployeeRecompenceDataDate,
           GrossSalary AS EmployeeRecompenceDataGrossSalary, BaseSalary AS EmployeeRecompenceDataBaseSalary,
           EarnedSalary AS EmployeeRecompenceDataEarnedSalary, Plus AS EmployeeRecompenceDataPlus, Plus2 AS EmployeeRecompenceDataPlus2
    FROM Orh_Rec_EmployeeRecompenceData
    WHERE fk_EmployeeRecompenceDataEmployeeID = p_empID AND pk_EmployeeRecompenceDataDate <= p_date
    ORDER BY pk_EmployeeRecompenceDataDate DESC LIMIT 1;
END
GO
-- ===================== Administration items =====================
DROP PROCEDURE IF EXISTS I_AdministrationItem_Add
GO
CREATE PROCEDURE I_AdministrationItem_Add(IN p_parentID INT, IN p_name TEXT, IN p_typeID VARCHAR(50), IN p_remarks TEXT,
    IN p_orderCode INT, IN p_itemCode TEXT, IN p_password VARCHAR(255))
BEGIN
    -- Parent 0 means none. Returns the new item's id.
    INSERT INTO Gen_AdministrationItem (`Name`, OrderCode, Remarks, ItemCode, EditionStatus, fk_AdmParentID, fk_AdmParTypeID)
    VALUES (p_name, p_orderCode, p_remarks, p_itemCode, 0, NULLIF(p_parentID, 0), p_typeID);
    SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS ID;
END
GO
DROP PROCEDURE IF EXISTS I_AdministrationItem_Update
GO
CREATE PROCEDURE I_AdministrationItem_Update(IN p_id INT, IN p_parentID INT, IN p_name TEXT, IN p_typeID VARCHAR(50), IN p_remarks TEXT,
    IN p_orderCode INT, IN p_itemCode TEXT, IN p_password VARCHAR(255))
BEGIN
    UPDATE Gen_AdministrationItem SET `Name` = p_name, OrderCode = p_orderCode, Remarks = p_remarks, ItemCode = p_itemCode,
        fk_AdmParentID = NULLIF(p_parentID, 0), fk_AdmParTypeID = p_typeID
    WHERE pk_AdmID = p_id;
END
GO
DROP PROCEDURE IF EXISTS I_AdministrationItem_ListByTypes
GO
CREATE PROCEDURE I_AdministrationItem_ListByTypes(IN p_types TEXT, IN p_separator CHAR(1), IN p_password VARCHAR(255))
BEGIN
    SELECT a.pk_AdmID, a.`Name` AS AdmName, a.fk_AdmParTypeID, a.fk_AdmParentID, a.OrderCode, a.ItemCode, a.Remarks, a.EditionStatus
    FROM Gen_AdministrationItem a
    WHERE FIND_IN_SET(a.fk_AdmParTypeID, REPLACE(REPLACE(p_types, COALESCE(p_separator, ','), ','), ' ', '')) > 0
    ORDER BY a.fk_AdmParTypeID, a.OrderCode, a.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_AdministrationItem_HasDependencies
GO
CREATE PROCEDURE I_AdministrationItem_HasDependencies(IN p_admItemID INT)
BEGIN
    -- 1 when the item has children or employees, jobs, salaries, qualifications or user centres refer to it.
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Gen_AdministrationItem WHERE fk_AdmParentID = p_admItemID)
        OR EXISTS (SELECT 1 FROM Orh_Emp_Employee WHERE p_admItemID IN (fk_EmpContractTypeID, fk_EmpCostCenterID, fk_EmpProfessionalGroupID,
            fk_EmpSalaryGroupID, fk_EmpTypeID, fk_EmpWorkCenterID, fk_EmpWorkLevelID, fk_EmpWorkSubdivisionID, fk_EmpGroupID,
            fk_EmpNacionality1ID, fk_EmpNacionality2ID, fk_EmpCountryID, fk_EmpProfessionalProfileID))
        OR EXISTS (SELECT 1 FROM Orh_Job_Job WHERE fk_JobWorkCenterID = p_admItemID)
        OR EXISTS (SELECT 1 FROM Orh_Emp_EmployeeSalary WHERE fk_EmployeeSalarySalaryConceptID = p_admItemID)
        OR EXISTS (SELECT 1 FROM R_Employee_Qualification WHERE fk_EmployeeQualificationQualificationID = p_admItemID)
        OR EXISTS (SELECT 1 FROM R_Job_Qualification WHERE fk_JobQuaQualificationID = p_admItemID)
        OR EXISTS (SELECT 1 FROM R_Employee_Language WHERE fk_EmployeeLanguageLanguageID = p_admItemID)
        OR EXISTS (SELECT 1 FROM R_Gen_User_Center WHERE fk_UserCenterCenterId = p_admItemID), 1, 0) AS SIGNED) AS HasDependencies;
END
GO
DROP PROCEDURE IF EXISTS I_AdministrationItem_HasDependenciesProjects
GO
CREATE PROCEDURE I_AdministrationItem_HasDependenciesProjects(IN p_admItemID INT)
BEGIN
    -- 1 when a project or task, or a participant's role, refers to the item.
    SELECT CAST(IF(EXISTS (SELECT 1 FROM Prj_ActionPlanItem WHERE p_admItemID IN (fk_ActionPlanItemBudgetEntryID, fk_ActionPlanItemScopeTypeID,
            fk_ActionPlanItemProjectTypeID, fk_ActionPlanItemIniciativeTypeID, fk_ActionPlanItemFinancialTypeID, fk_ActionPlanItemCenterTypeID,
            fk_ActionPlanItemNotificationTypeID, fk_ActionPlanItemParticipationTypeID))
        OR EXISTS (SELECT 1 FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmployeeEmpRolID = p_admItemID), 1, 0) AS SIGNED) AS HasDependencies;
END
GO
-- ===================== Competence appraisal coaches =====================
DROP PROCEDURE IF EXISTS I_CompetenceAppraisalCoach_Add
GO
CREATE PROCEDURE I_CompetenceAppraisalCoach_Add(IN p_appraiseeID INT, IN p_periodID INT, IN p_coachID INT)
BEGIN
    INSERT INTO Orh_Com_CompetenceAppraisalCoach (fk_CompetenceAppraisalCoachAppraiseeID, fk_CompetenceAppraisalCoachPeriodID, fk_CompetenceAppraisalCoachCoachID)
    SELECT p_appraiseeID, p_periodID, p_coachID FROM DUAL
    WHERE NOT EXISTS (SELECT 1 FROM Orh_Com_CompetenceAppraisalCoach WHERE fk_CompetenceAppraisalCoachAppraiseeID = p_appraiseeID
        AND fk_CompetenceAppraisalCoachPeriodID <=> p_periodID AND fk_CompetenceAppraisalCoachCoachID = p_coachID);
END
GO
DROP PROCEDURE IF EXISTS I_CompetenceAppraisalCoach_Delete
GO
CREATE PROCEDURE I_CompetenceAppraisalCoach_Delete(IN p_appraiseeID INT, IN p_periodID INT, IN p_coachID INT)
BEGIN
    DELETE FROM Orh_Com_CompetenceAppraisalCoach WHERE fk_CompetenceAppraisalCoachAppraiseeID = p_appraiseeID
        AND fk_CompetenceAppraisalCoachPeriodID <=> p_periodID AND fk_CompetenceAppraisalCoachCoachID = p_coachID;
END
GO
DROP PROCEDURE IF EXISTS I_CompetenceAppraisalCoach_Get
GO
CREATE PROCEDURE I_CompetenceAppraisalCoach_Get(IN p_appraiseeID INT, IN p_periodID INT, IN p_coachID INT)
BEGIN
    SELECT pk_CompetenceAppraisalCoachID, fk_CompetenceAppraisalCoachAppraiseeID, fk_CompetenceAppraisalCoachPeriodID, fk_CompetenceAppraisalCoachCoachID
    FROM Orh_Com_CompetenceAppraisalCoach WHERE fk_CompetenceAppraisalCoachAppraiseeID = p_appraiseeID
        AND fk_CompetenceAppraisalCoachPeriodID <=> p_periodID AND fk_CompetenceAppraisalCoachCoachID = p_coachID;
END
GO
DROP PROCEDURE IF EXISTS I_CompetenceAppraisalCoach_ListByAppraiseeByPeriod
GO
CREATE PROCEDURE I_CompetenceAppraisalCoach_ListByAppraiseeByPeriod(IN p_appraiseeID INT, IN p_periodID INT)
BEGIN
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, c.fk_CompetenceAppraisalCoachPeriodID
    FROM Orh_Com_CompetenceAppraisalCoach c JOIN Orh_Emp_Employee e ON e.pk_EmpID = c.fk_CompetenceAppraisalCoachCoachID
    WHERE c.fk_CompetenceAppraisalCoachAppraiseeID = p_appraiseeID AND c.fk_CompetenceAppraisalCoachPeriodID <=> p_periodID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_CompetenceAppraisalCoach_ListByCoachByPeriod
GO
CREATE PROCEDURE I_CompetenceAppraisalCoach_ListByCoachByPeriod(IN p_coachID INT, IN p_periodID INT)
BEGIN
    -- Without a period, the coach's appraisees of every period.
    SELECT e.pk_EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, c.fk_CompetenceAppraisalCoachPeriodID
    FROM Orh_Com_CompetenceAppraisalCoach c JOIN Orh_Emp_Employee e ON e.pk_EmpID = c.fk_CompetenceAppraisalCoachAppraiseeID
    WHERE c.fk_CompetenceAppraisalCoachCoachID = p_coachID AND (p_periodID IS NULL OR c.fk_CompetenceAppraisalCoachPeriodID = p_periodID)
    ORDER BY e.Surname, e.`Name`;
END
GO
-- ===================== Competence areas and gaps =====================
DROP PROCEDURE IF EXISTS I_CompetenceArea_ChangeStatusAllAreasAndCompetencesDescendants
GO
CREATE PROCEDURE I_CompetenceArea_ChangeStatusAllAreasAndCompetencesDescendants(IN p_areaIDs TEXT, IN p_status CHAR(1))
BEGIN
    CREATE TEMPORARY TABLE IF NOT EXISTS tmp_area_sub (areaID INT PRIMARY KEY);
    DELETE FROM tmp_area_sub;
    INSERT IGNORE INTO tmp_area_sub (areaID)
    WITH RECURSIVE d AS (
        SELECT pk_CompetenceAreaID FROM Orh_Com_CompetenceArea WHERE FIND_IN_SET(pk_CompetenceAreaID, REPLACE(p_areaIDs, ' ', '')) > 0
        UNION
        SELECT a.pk_CompetenceAreaID FROM d JOIN Orh_Com_CompetenceArea a ON a.fk_CompetenceAreaParentID = d.pk_CompetenceAreaID)
    SELECT pk_CompetenceAreaID FROM d;
    UPDATE Orh_Com_CompetenceArea SET `Status` = p_status WHERE pk_CompetenceAreaID IN (SELECT areaID FROM tmp_area_sub);
    UPDATE Orh_Com_Competence SET `Status` = p_status WHERE fk_CompetenceAreaID IN (SELECT areaID FROM tmp_area_sub);
    DROP TEMPORARY TABLE tmp_area_sub;
END
GO
DROP PROCEDURE IF EXISTS I_CompetenceArea_GetCompetencesUsedInEmpsOrJobProfile
GO
CREATE PROCEDURE I_CompetenceArea_GetCompetencesUsedInEmpsOrJobProfile(IN p_areaIDs TEXT)
BEGIN
    -- The competences of the areas (and the areas below them) that an employee or a job has.
    WITH RECURSIVE d AS (
        SELECT pk_CompetenceAreaID FROM Orh_Com_CompetenceArea WHERE FIND_IN_SET(pk_CompetenceAreaID, REPLACE(p_areaIDs, ' ', '')) > 0
        UNION
        SELECT a.pk_CompetenceAreaID FROM d JOIN Orh_Com_CompetenceArea a ON a.fk_CompetenceAreaParentID = d.pk_CompetenceAreaID)
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, c.fk_CompetenceAreaID AS AreaID
    FROM Orh_Com_Competence c JOIN d ON d.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    WHERE EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID)
       OR EXISTS (SELECT 1 FROM R_Job_Competence jc WHERE jc.fk_JobCompetenceCompetenceID = c.pk_CompetenceID)
    ORDER BY c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_Competences_CalculateGapsInfo
GO
CREATE PROCEDURE I_Competences_CalculateGapsInfo()
BEGIN
    CALL I_Competences_CalculateGapsInfoSecondVersion();
END
GO
DROP PROCEDURE IF EXISTS I_Competences_CalculateGapsInfoSecondVersion
GO
CREATE PROCEDURE I_Competences_CalculateGapsInfoSecondVersion()
BEGIN
    -- Per competence asked by the current jobs of active employees: how many people it is asked
    -- of, how many fall short and by how much (gaps of 1, 2 and 3 or more levels), the levels
    -- held and asked, and the development plans of the current year that treat it.
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS ComName, c.`Status` AS ComStatus,
           COALESCE(pa.`Name`, a.`Name`) AS SectorName, a.`Name` AS ActivityName,
           CAST(COUNT(DISTINCT x.empID) AS SIGNED) AS PeopleWhoRequireComp,
           CAST(SUM(x.gap > 0) AS SIGNED) AS PeopleWithGap,
           CAST(SUM(GREATEST(x.gap, 0)) AS DOUBLE) AS NumGaps,
           CAST(SUM(x.own) AS DOUBLE) AS TotalLevelsOwned,
           CAST(SUM(x.req) AS DOUBLE) AS TotalLevelsRequired,
           CAST(SUM(x.gap > 0 AND x.gap <= 1) AS SIGNED) AS PeopleWithMediumGaps,
           CAST(SUM(x.gap > 1 AND x.gap <= 2) AS SIGNED) AS PeopleWithAdvancedGaps,
           CAST(SUM(x.gap > 2) AS SIGNED) AS PeopleWithExpertGaps,
           CAST((SELECT COUNT(*) FROM Orh_Dev_DevelopmentPlanDalbetro dp WHERE dp.fk_DevelopmentPlanDalbetroCompetenceID = c.pk_CompetenceID
                AND dp.Period = YEAR(NOW())) AS SIGNED) AS NumDevelopmentPlans
    FROM (SELECT r.fk_EmpJobEmpID AS empID, jc.fk_JobCompetenceCompetenceID AS compID,
                 MAX(COALESCE(jc.BasicLevel, 0)) AS req,
                 MAX(COALESCE(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), 0)) AS own,
                 MAX(COALESCE(jc.BasicLevel, 0)) - MAX(COALESCE(CAST(NULLIF(ec.`Level`, '') AS DOUBLE), 0)) AS gap
          FROM R_Employee_Job r
          JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
          JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID
          LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = r.fk_EmpJobEmpID AND ec.fk_EmployeeCompetenceCompId = jc.fk_JobCompetenceCompetenceID
          WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
          GROUP BY r.fk_EmpJobEmpID, jc.fk_JobCompetenceCompetenceID) x
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = x.compID
    LEFT JOIN Orh_Com_CompetenceArea a ON a.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    LEFT JOIN Orh_Com_CompetenceArea pa ON pa.pk_CompetenceAreaID = a.fk_CompetenceAreaParentID
    GROUP BY c.pk_CompetenceID, c.`Name`, c.`Status`, pa.`Name`, a.`Name`
    ORDER BY SectorName, ActivityName, c.`Name`;
END
GO
-- ===================== Development plans =====================
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_GetPeriods
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_GetPeriods()
BEGIN
    SELECT DISTINCT Period FROM Orh_Dev_DevelopmentPlanDalbetro WHERE Period IS NOT NULL ORDER BY Period DESC;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_ListByPeriod
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_ListByPeriod(IN p_year INT)
BEGIN
    SELECT d.pk_DevelopmentPlanDalbetroID AS PlanID, d.Period, d.`Date`, d.CourseInfoRequestDate,
           c.pk_CompetenceID AS CompID, c.`Name` AS CompName, c.Remarks AS CompRemarks, c.IsLateral AS CompIsLateral,
           e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           d.EmpLevel, (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(d.EmpLevel) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS EmpLevelName,
           d.JobLevel, (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(d.JobLevel) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS JobLevelName,
           d.JobName, d.Description, d.ExpectedResults, d.ObtainedResults, d.EmpLevelAfterPlan,
           CAST(EXISTS (SELECT 1 FROM R_Employee_Competence ec WHERE ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID
                AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID) AS SIGNED) AS CompInPersonProfile,
           CAST(EXISTS (SELECT 1 FROM R_Employee_Job r JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID
                WHERE r.fk_EmpJobEmpID = e.pk_EmpID AND jc.fk_JobCompetenceCompetenceID = c.pk_CompetenceID AND r.pk_EmpJobType = 'EO'
                  AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())) AS SIGNED) AS CompInEmpJobsProfile
    FROM Orh_Dev_DevelopmentPlanDalbetro d
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = d.fk_DevelopmentPlanDalbetroEmployeeID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = d.fk_DevelopmentPlanDalbetroCompetenceID
    WHERE d.Period = p_year
    ORDER BY c.`Name`, e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_ListByPeriodByFilterJob
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_ListByPeriodByFilterJob(IN p_compID INT, IN p_period INT, IN p_filterJob INT)
BEGIN
    -- The plans of one competence and period; with a job filter (> 0), only those of the job's current employees.
    SELECT d.pk_DevelopmentPlanDalbetroID AS PlanID, e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee, d.JobName,
           d.EmpLevel, (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = p_compID
                AND l.Number = ROUND(d.EmpLevel) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS EmpLevelName,
           d.JobLevel, (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = p_compID
                AND l.Number = ROUND(d.JobLevel) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS JobLevelName,
           d.Description, d.ExpectedResults, d.ObtainedResults, d.EmpLevelAfterPlan, d.`Date`
    FROM Orh_Dev_DevelopmentPlanDalbetro d
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = d.fk_DevelopmentPlanDalbetroEmployeeID
    WHERE d.fk_DevelopmentPlanDalbetroCompetenceID = p_compID AND d.Period = p_period
      AND (p_filterJob IS NULL OR p_filterJob <= 0 OR EXISTS (SELECT 1 FROM R_Employee_Job r WHERE r.fk_EmpJobEmpID = e.pk_EmpID
          AND r.fk_EmpJobJobID = p_filterJob AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
          AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())))
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_Report
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_Report(IN p_key VARCHAR(255))
BEGIN
    SELECT d.pk_DevelopmentPlanDalbetroID AS PlanID, d.Period, d.`Date`, c.pk_CompetenceID AS CompID, c.`Name` AS CompName,
           e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, d.JobName, w.`Name` AS WorkCenter,
           d.EmpLevel, d.JobLevel, d.Description, d.ExpectedResults, d.ObtainedResults, d.EmpLevelAfterPlan
    FROM Orh_Dev_DevelopmentPlanDalbetro d
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = d.fk_DevelopmentPlanDalbetroEmployeeID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = d.fk_DevelopmentPlanDalbetroCompetenceID
    LEFT JOIN Gen_AdministrationItem w ON w.pk_AdmID = e.fk_EmpWorkCenterID
    ORDER BY d.Period DESC, e.Surname, e.`Name`, c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_UpdateRequestDateCurrentPeriod
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_UpdateRequestDateCurrentPeriod(IN p_requestDate DATETIME)
BEGIN
    UPDATE Orh_Dev_DevelopmentPlanDalbetro SET CourseInfoRequestDate = p_requestDate
    WHERE Period = YEAR(NOW()) AND CourseInfoRequestDate IS NULL;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_GetSummaryByPeriod
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_GetSummaryByPeriod(IN p_year INT)
BEGIN
    -- Each active employee with each competence of his current jobs' profiles: his level, the
    -- job's level, whether he has it, and the plan of the period for it if there is one.
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           c.pk_CompetenceID AS CompID, c.`Name` AS CompName,
           CAST(NULLIF(ec.`Level`, '') AS DOUBLE) AS EmpLevel, MAX(jc.BasicLevel) AS JobLevel,
           CAST(ec.fk_EmployeeCompetenceEmpId IS NOT NULL AS SIGNED) AS CompInPersonProfile,
           CAST(d.pk_DevelopmentPlanDalbetroID IS NOT NULL AS SIGNED) AS InDevelopmentPlan,
           d.pk_DevelopmentPlanDalbetroID AS PlanID, d.EmpLevel AS DevPlanEmpLevel, d.JobLevel AS DevPlanJobLevel
    FROM R_Employee_Job r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID AND c.`Status` = 'A'
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID
    LEFT JOIN Orh_Dev_DevelopmentPlanDalbetro d ON d.fk_DevelopmentPlanDalbetroEmployeeID = e.pk_EmpID
        AND d.fk_DevelopmentPlanDalbetroCompetenceID = c.pk_CompetenceID AND d.Period = p_year
    WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    GROUP BY e.pk_EmpID, e.`Name`, e.Surname, c.pk_CompetenceID, c.`Name`, ec.`Level`, ec.fk_EmployeeCompetenceEmpId,
             d.pk_DevelopmentPlanDalbetroID, d.EmpLevel, d.JobLevel
    ORDER BY e.Surname, e.`Name`, c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_GetCompsUsedInProfiles
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_GetCompsUsedInProfiles()
BEGIN
    -- The active competences in the profiles of active jobs: how many current employees need
    -- them, how many have them, and how many plans of the current year treat them.
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS CompName, a.`Name` AS AreaName, COALESCE(pa.`Name`, a.`Name`) AS ActivityName,
           CAST((SELECT COUNT(DISTINCT r.fk_EmpJobEmpID) FROM R_Employee_Job r JOIN R_Job_Competence jc2 ON jc2.fk_JobCompetenceJobID = r.fk_EmpJobJobID
                JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
                WHERE jc2.fk_JobCompetenceCompetenceID = c.pk_CompetenceID AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0
                  AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())) AS SIGNED) AS PeopleWhoRequireComp,
           CAST((SELECT COUNT(*) FROM R_Employee_Competence ec JOIN Orh_Emp_Employee e ON e.pk_EmpID = ec.fk_EmployeeCompetenceEmpId AND e.`Status` = 'A'
                WHERE ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID) AS SIGNED) AS numEmpsUseComp,
           CAST((SELECT COUNT(*) FROM Orh_Dev_DevelopmentPlanDalbetro d WHERE d.fk_DevelopmentPlanDalbetroCompetenceID = c.pk_CompetenceID
                AND d.Period = YEAR(NOW())) AS SIGNED) AS NumDevelopmentPlans
    FROM Orh_Com_Competence c
    LEFT JOIN Orh_Com_CompetenceArea a ON a.pk_CompetenceAreaID = c.fk_CompetenceAreaID
    LEFT JOIN Orh_Com_CompetenceArea pa ON pa.pk_CompetenceAreaID = a.fk_CompetenceAreaParentID
    WHERE c.`Status` = 'A' AND EXISTS (SELECT 1 FROM R_Job_Competence jc JOIN Orh_Job_Job j ON j.pk_JobID = jc.fk_JobCompetenceJobID AND j.`Status` = 'A'
        WHERE jc.fk_JobCompetenceCompetenceID = c.pk_CompetenceID)
    ORDER BY c.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_GetSelectTrainingInfo
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_GetSelectTrainingInfo(IN p_compIDs TEXT)
BEGIN
    -- For each listed competence, the current employees whose jobs ask it, with their level, the
    -- job's level and how many plans they already had for it.
    SELECT c.pk_CompetenceID AS CompID, c.`Name` AS CompName, e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CAST(NULLIF(ec.`Level`, '') AS DOUBLE) AS EmpLevel, CAST(NULLIF(ec.`Level`, '') AS DOUBLE) AS EmpCompLevel,
           (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(CAST(NULLIF(ec.`Level`, '') AS DOUBLE)) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS EmpLevelName,
           MAX(jc.BasicLevel) AS JobLevel,
           (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(MAX(jc.BasicLevel)) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS JobLevelName,
           CAST((SELECT COUNT(*) FROM Orh_Dev_DevelopmentPlanDalbetro d WHERE d.fk_DevelopmentPlanDalbetroEmployeeID = e.pk_EmpID
                AND d.fk_DevelopmentPlanDalbetroCompetenceID = c.pk_CompetenceID) AS SIGNED) AS numTimesInDevelopmentPlan
    FROM R_Employee_Job r
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmpJobEmpID AND e.`Status` = 'A'
    JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = jc.fk_JobCompetenceCompetenceID
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID
    WHERE FIND_IN_SET(c.pk_CompetenceID, REPLACE(p_compIDs, ' ', '')) > 0
      AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
    GROUP BY c.pk_CompetenceID, c.`Name`, e.pk_EmpID, e.`Name`, e.Surname, ec.`Level`
    ORDER BY c.`Name`, e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetro_GetLevelsInfoByEmpIdsByCompetence
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetro_GetLevelsInfoByEmpIdsByCompetence(IN p_compID INT, IN p_empIDs TEXT)
BEGIN
    -- For each listed employee: his level in the competence, the level his current jobs ask, and
    -- his plan of the current year for it if there is one.
    SELECT e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS Employee,
           c.pk_CompetenceID AS CompID, c.`Name` AS CompName,
           CAST(NULLIF(ec.`Level`, '') AS DOUBLE) AS EmpLevel,
           (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(CAST(NULLIF(ec.`Level`, '') AS DOUBLE)) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS EmpLevelName,
           j.lvl AS JobLevel,
           (SELECT l.`Name` FROM Orh_Com_CompetenceLevel l WHERE l.fk_CompetenceLevelCompetenceID = c.pk_CompetenceID
                AND l.Number = ROUND(j.lvl) AND COALESCE(l.IsEnglish, 0) = 0 LIMIT 1) AS JobLevelName,
           j.jobName AS JobName, d.pk_DevelopmentPlanDalbetroID AS PlanID, d.Description, d.ExpectedResults
    FROM Orh_Emp_Employee e
    JOIN Orh_Com_Competence c ON c.pk_CompetenceID = p_compID
    LEFT JOIN R_Employee_Competence ec ON ec.fk_EmployeeCompetenceEmpId = e.pk_EmpID AND ec.fk_EmployeeCompetenceCompId = c.pk_CompetenceID
    LEFT JOIN (SELECT r.fk_EmpJobEmpID AS empID, MAX(jc.BasicLevel) AS lvl, MAX(jb.`Name`) AS jobName FROM R_Employee_Job r
            JOIN Orh_Job_Job jb ON jb.pk_JobID = r.fk_EmpJobJobID
            LEFT JOIN R_Job_Competence jc ON jc.fk_JobCompetenceJobID = r.fk_EmpJobJobID AND jc.fk_JobCompetenceCompetenceID = p_compID
            WHERE r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW())
            GROUP BY r.fk_EmpJobEmpID) j ON j.empID = e.pk_EmpID
    LEFT JOIN Orh_Dev_DevelopmentPlanDalbetro d ON d.fk_DevelopmentPlanDalbetroEmployeeID = e.pk_EmpID
        AND d.fk_DevelopmentPlanDalbetroCompetenceID = c.pk_CompetenceID AND d.Period = YEAR(NOW())
    WHERE FIND_IN_SET(e.pk_EmpID, REPLACE(p_empIDs, ' ', '')) > 0
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriod
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriod(IN p_compID INT, IN p_period INT)
BEGIN
    DELETE FROM Orh_Dev_DevelopmentPlanDalbetroHistoric
    WHERE fk_DevelopmentPlanDalbetroHistoricCompetenceID = p_compID AND Period = p_period;
END
GO
DROP PROCEDURE IF EXISTS I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriodByEmp
GO
CREATE PROCEDURE I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriodByEmp(IN p_compID INT, IN p_period INT, IN p_empID INT)
BEGIN
    DELETE FROM Orh_Dev_DevelopmentPlanDalbetroHistoric
    WHERE fk_DevelopmentPlanDalbetroHistoricCompetenceID = p_compID AND Period = p_period AND fk_DevelopmentPlanDalbetroHistoricEmployeeID = p_empID;
END
GO
-- ===================== Training appraisals =====================
-- An appraisal is pending for the employee until EmployeeStatus is 'F' and for the responsible
-- until ResponsibleStatus is 'F'; only active ('A') appraisals count.
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByJob
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByJob(IN p_jobID INT, IN p_employeeID INT, IN p_level INT)
BEGIN
    -- The current employees of the jobs under the job (down p_level levels; all when 0 or less)
    -- with their appraisals: total, pending, and pending with the given employee as responsible.
    WITH RECURSIVE d AS (
        SELECT pk_JobID, 1 AS depth FROM Orh_Job_Job WHERE fk_JobParentID = p_jobID AND `Status` = 'A'
        UNION ALL
        SELECT j.pk_JobID, d.depth + 1 FROM d JOIN Orh_Job_Job j ON j.fk_JobParentID = d.pk_JobID AND j.`Status` = 'A'
        WHERE p_level <= 0 OR d.depth < p_level)
    SELECT e.pk_EmpID AS empID, CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS empName,
           CAST(COUNT(t.pk_TrainingAppraisalsZALVAVIAID) AS SIGNED) AS total,
           CAST(COALESCE(SUM(t.EmployeeStatus IS NULL OR t.EmployeeStatus <> 'F'), 0) AS SIGNED) AS pending,
           CAST(COALESCE(SUM(t.fk_TrainingAppraisalsZALVAVIAResponsibleID = p_employeeID AND (t.ResponsibleStatus IS NULL OR t.ResponsibleStatus <> 'F')), 0) AS SIGNED) AS responsible
    FROM Orh_Emp_Employee e
    LEFT JOIN Orh_Tra_TrainingAppraisalsZALVAVIA t ON t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId = e.pk_EmpID AND t.`Status` = 'A'
    WHERE e.`Status` = 'A' AND e.pk_EmpID IN (SELECT r.fk_EmpJobEmpID FROM d JOIN R_Employee_Job r ON r.fk_EmpJobJobID = d.pk_JobID
        AND r.pk_EmpJobType = 'EO' AND r.pk_EmpJobIsNotConsolidated = 0 AND r.pk_EmpJobBeginDate <= NOW() AND (r.EndDate IS NULL OR r.EndDate > NOW()))
    GROUP BY e.pk_EmpID, e.Surname, e.`Name`
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByEmpl_308e986c
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListCollaboratorsInfoByEmpl_308e986c(IN p_employeeID INT, IN p_search VARCHAR(255))
BEGIN
    -- The employees with appraisals whose responsible is the given employee, by name or surname.
    SELECT e.pk_EmpID AS empID, CONCAT(COALESCE(e.Surname, ''), ', ', COALESCE(e.`Name`, '')) AS empName,
           CAST(COUNT(*) AS SIGNED) AS total,
           CAST(SUM(t.EmployeeStatus IS NULL OR t.EmployeeStatus <> 'F') AS SIGNED) AS pending
    FROM Orh_Tra_TrainingAppraisalsZALVAVIA t JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId
    WHERE t.fk_TrainingAppraisalsZALVAVIAResponsibleID = p_employeeID AND t.`Status` = 'A'
      AND (COALESCE(p_search, '') = '' OR e.`Name` LIKE CONCAT('%', p_search, '%') OR e.Surname LIKE CONCAT('%', p_search, '%'))
    GROUP BY e.pk_EmpID, e.Surname, e.`Name`
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListPendingByEmployee
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListPendingByEmployee(IN p_employeeID INT)
BEGIN
    SELECT t.pk_TrainingAppraisalsZALVAVIAID AS ID, t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId AS EmpID,
           t.fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId AS TrainingGroupID, g.`Name` AS TrainingGroupName,
           t.EmployeeStatus, t.EmployeeBeginDate, t.EmployeeEndDate, t.fk_TrainingAppraisalsZALVAVIAResponsibleID AS ResponsibleID
    FROM Orh_Tra_TrainingAppraisalsZALVAVIA t
    LEFT JOIN Orh_Tra_TrainingGroup g ON g.pk_TrainingGroupID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId
    WHERE t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId = p_employeeID AND t.`Status` = 'A'
      AND (t.EmployeeStatus IS NULL OR t.EmployeeStatus <> 'F')
    ORDER BY t.EmployeeEndDate, g.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListPendingByResponsible
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListPendingByResponsible(IN p_responsibleID INT)
BEGIN
    -- Responsible 0: the pending appraisals of every responsible.
    SELECT t.pk_TrainingAppraisalsZALVAVIAID AS ID, t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId AS EmpID,
           e.`Name` AS EmpName, e.Surname AS EmpSurname,
           t.fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId AS TrainingGroupID, g.`Name` AS TrainingGroupName,
           t.ResponsibleStatus, t.ResponsibleBeginDate, t.ResponsibleEndDate, t.fk_TrainingAppraisalsZALVAVIAResponsibleID AS ResponsibleID
    FROM Orh_Tra_TrainingAppraisalsZALVAVIA t
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId
    LEFT JOIN Orh_Tra_TrainingGroup g ON g.pk_TrainingGroupID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId
    WHERE (p_responsibleID = 0 OR t.fk_TrainingAppraisalsZALVAVIAResponsibleID = p_responsibleID) AND t.`Status` = 'A'
      AND (t.ResponsibleStatus IS NULL OR t.ResponsibleStatus <> 'F')
    ORDER BY t.ResponsibleEndDate, e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListPendingAssistantByCompromiseDate
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListPendingAssistantByCompromiseDate(IN p_date DATETIME)
BEGIN
    -- Employees whose appraisal, still pending, was due on the date.
    SELECT t.pk_TrainingAppraisalsZALVAVIAID AS ID, e.pk_EmpID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname, e.Email,
           t.fk_TrainingAppraisalsZALVAVIAResponsibleID AS ResponsibleID, g.`Name` AS TrainingGroupName, t.EmployeeEndDate
    FROM Orh_Tra_TrainingAppraisalsZALVAVIA t
    JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpEmpId
    LEFT JOIN Orh_Tra_TrainingGroup g ON g.pk_TrainingGroupID = t.fk_TrainingAppraisalsZALVAVIATraGrEmpTrainingGroupId
    WHERE t.`Status` = 'A' AND (t.EmployeeStatus IS NULL OR t.EmployeeStatus <> 'F') AND DATE(t.EmployeeEndDate) = DATE(p_date)
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_TrainingAppraisalZALVAVIA_ListPendingResponsibleByCom_882af489
GO
CREATE PROCEDURE I_TrainingAppraisalZALVAVIA_ListPendingResponsibleByCom_882af489(IN p_date DATETIME)
BEGIN
    -- Responsibles with an appraisal, still pending, due on the date.
    SELECT DISTINCT r.pk_EmpID AS ResponsibleID, r.`Name` AS ResponsibleName, r.Surname AS ResponsibleSurname, r.Email
    FROM Orh_Tra_TrainingAppraisalsZALVAVIA t
    JOIN Orh_Emp_Employee r ON r.pk_EmpID = t.fk_TrainingAppraisalsZALVAVIAResponsibleID
    WHERE t.`Status` = 'A' AND (t.ResponsibleStatus IS NULL OR t.ResponsibleStatus <> 'F') AND DATE(t.ResponsibleEndDate) = DATE(p_date)
    ORDER BY r.Surname, r.`Name`;
END
GO
-- ===================== Salary review =====================
DROP PROCEDURE IF EXISTS I_RALRINIASalaryReviewInstance_ListByGroupDescendantDataTable
GO
CREATE PROCEDURE I_RALRINIASalaryReviewInstance_ListByGroupDescendantDataTable(IN p_groupID INT, IN p_key VARCHAR(255), IN p_undefinedText VARCHAR(255))
BEGIN
    -- The salary review instances of the group and the groups under it; a missing job reads as the given text.
    WITH RECURSIVE g AS (
        SELECT pk_RecompenceGroupID FROM RALRINIA_Orh_Rec_RecompenceGroup WHERE pk_RecompenceGroupID = p_groupID
        UNION ALL
        SELECT c.pk_RecompenceGroupID FROM g JOIN RALRINIA_Orh_Rec_RecompenceGroup c ON c.fk_RecompenceGroupParentID = g.pk_RecompenceGroupID)
    SELECT i.pk_SalaryReviewInstanceID, i.fk_SalaryReviewInstanceEmployeeID AS EmpID, e.`Name` AS EmpName, e.Surname AS EmpSurname,
           COALESCE(j.`Name`, p_undefinedText) AS JobName, grp.`Name` AS GroupName, i.QuantityPercentage, i.WorkingDayPercentage,
           i.Communicated, i.IsBlocked, i.CommunicationDate, i.RemarksDirector, i.RemarksRRHH, i.RemarksManagement, i.LastUpdateDate, i.LastUpdateEmployee
    FROM RALRINIA_Orh_Rec_SalaryReviewInstance i JOIN g ON g.pk_RecompenceGroupID = i.fk_SalaryReviewInstanceRecompenceGroupID
    JOIN RALRINIA_Orh_Rec_RecompenceGroup grp ON grp.pk_RecompenceGroupID = i.fk_SalaryReviewInstanceRecompenceGroupID
    LEFT JOIN Orh_Emp_Employee e ON e.pk_EmpID = i.fk_SalaryReviewInstanceEmployeeID
    LEFT JOIN Orh_Job_Job j ON j.pk_JobID = i.fk_SalaryReviewInstanceJobID
    ORDER BY e.Surname, e.`Name`;
END
GO
DROP PROCEDURE IF EXISTS I_RALRINIASalaryReviewInstance_ListDataByInstance
GO
CREATE PROCEDURE I_RALRINIASalaryReviewInstance_ListDataByInstance(IN p_instanceID INT, IN p_key VARCHAR(255))
BEGIN
    -- The instance with the employee's latest recompence data.
    SELECT i.pk_SalaryReviewInstanceID, i.fk_SalaryReviewInstanceEmployeeID AS EmpID, i.QuantityPercentage, i.WorkingDayPercentage,
           d.pk_EmployeeRecompenceDataDate AS RecompenceDataDate, d.GrossSalary, d.EarnedSalary, d.Plus, d.Plus2,
           CAST(d.GrossSalary * COALESCE(i.QuantityPercentage, 0) / 100 AS DOUBLE) AS Quantity
    FROM RALRINIA_Orh_Rec_SalaryReviewInstance i
    LEFT JOIN RALRINIA_Orh_Emp_EmployeeRecompenceData d ON d.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID
        AND d.pk_EmployeeRecompenceDataDate = (SELECT MAX(x.pk_EmployeeRecompenceDataDate) FROM RALRINIA_Orh_Emp_EmployeeRecompenceData x
            WHERE x.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID)
    WHERE i.pk_SalaryReviewInstanceID = p_instanceID;
END
GO
DROP PROCEDURE IF EXISTS I_RALRINIASalaryReviewInstance_GetTotalBudgetForSalaryReview
GO
CREATE PROCEDURE I_RALRINIASalaryReviewInstance_GetTotalBudgetForSalaryReview(IN p_groupID INT, IN p_key VARCHAR(255))
BEGIN
    -- The latest gross salaries of the employees under review in the group tree, raised by the
    -- mean salary increment of the recompence data.
    WITH RECURSIVE g AS (
        SELECT pk_RecompenceGroupID FROM RALRINIA_Orh_Rec_RecompenceGroup WHERE pk_RecompenceGroupID = p_groupID
        UNION ALL
        SELECT c.pk_RecompenceGroupID FROM g JOIN RALRINIA_Orh_Rec_RecompenceGroup c ON c.fk_RecompenceGroupParentID = g.pk_RecompenceGroupID)
    SELECT CAST(SUM(d.GrossSalary) * COALESCE((SELECT MAX(SalaryMediumPercentageIncrement) FROM RALRINIA_Orh_Rec_RecompenceData), 0) / 100 AS DOUBLE) AS TotalBudget
    FROM RALRINIA_Orh_Rec_SalaryReviewInstance i JOIN g ON g.pk_RecompenceGroupID = i.fk_SalaryReviewInstanceRecompenceGroupID
    JOIN RALRINIA_Orh_Emp_EmployeeRecompenceData d ON d.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID
        AND d.pk_EmployeeRecompenceDataDate = (SELECT MAX(x.pk_EmployeeRecompenceDataDate) FROM RALRINIA_Orh_Emp_EmployeeRecompenceData x
            WHERE x.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID);
END
GO
DROP PROCEDURE IF EXISTS I_RALRINIASalaryReviewInstance_GetUsedBudgetForSalaryReview
GO
CREATE PROCEDURE I_RALRINIASalaryReviewInstance_GetUsedBudgetForSalaryReview(IN p_groupID INT, IN p_key VARCHAR(255))
BEGIN
    -- The increments given in the group tree: each instance's percentage of the employee's latest gross salary.
    WITH RECURSIVE g AS (
        SELECT pk_RecompenceGroupID FROM RALRINIA_Orh_Rec_RecompenceGroup WHERE pk_RecompenceGroupID = p_groupID
        UNION ALL
        SELECT c.pk_RecompenceGroupID FROM g JOIN RALRINIA_Orh_Rec_RecompenceGroup c ON c.fk_RecompenceGroupParentID = g.pk_RecompenceGroupID)
    SELECT CAST(SUM(d.GrossSalary * COALESCE(i.QuantityPercentage, 0) / 100) AS DOUBLE) AS UsedBudget
    FROM RALRINIA_Orh_Rec_SalaryReviewInstance i JOIN g ON g.pk_RecompenceGroupID = i.fk_SalaryReviewInstanceRecompenceGroupID
    JOIN RALRINIA_Orh_Emp_EmployeeRecompenceData d ON d.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID
        AND d.pk_EmployeeRecompenceDataDate = (SELECT MAX(x.pk_EmployeeRecompenceDataDate) FROM RALRINIA_Orh_Emp_EmployeeRecompenceData x
            WHERE x.fk_EmployeeRecompenceDataEmployeeID = i.fk_SalaryReviewInstanceEmployeeID);
END
GO

-- Time management stored procedures (scheduling, presence control, extra hours, working
-- calendars, holiday requests, employee in/out), called through integradbaccess.util.SqlHelper.
-- MariaDB names are at most 64 characters: a longer name the DAO calls is created as its first
-- 55 characters, '_' and 8 hex digits of its MD5, as the SQL Server stand-in looks it up.
-- Conventions used below:
--   * Shift times travel as DATETIME on 1900-01-01 (only the time of day counts); requests and
--     realities keep Start/End that way and DayDate holds the day.
--   * Request status 'P' is planned. Reality and extra-hours status: 'C' in progress, 'E' sent
--     to human resources, 'V' verified by human resources.
--   * A scheduling period is closed by a row of Orh_Sch_SchedulingCalendarValidity with Status
--     'C' and opened again by one with Status 'O'; for a day the latest row covering it decides.
--   * Lists of ids (employees, requests, work centres, weeks) come as comma separated text and
--     are read with FIND_IN_SET; the forms' lists of employees to add and of moved requests
--     carry a day with each id ("id-day", the day as the client's short date).
--   * Warning tables: WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate, shift columns,
--     the shift asked for (ScheduleShiftStart/End), centre and employee names. Codes: 0
--     authorised holiday request, 1 same shift already planned, 3 the employee has an
--     overlapping schedule that day, 5 holiday in the calendar, 10 closed period.
GO
DROP FUNCTION IF EXISTS I_Sch_IsClosedDay
GO
CREATE FUNCTION I_Sch_IsClosedDay(p_calendarID INT, p_day DATETIME) RETURNS INT
READS SQL DATA
BEGIN
    DECLARE v_status CHAR(1) DEFAULT NULL;
    SELECT v.Status INTO v_status FROM Orh_Sch_SchedulingCalendarValidity v
     WHERE v.fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
       AND DATE(p_day) BETWEEN DATE(v.BeginDate) AND DATE(v.EndDate)
     ORDER BY v.pk_SchedulingCalendarValidityID DESC LIMIT 1;
    RETURN IF(v_status = 'C', 1, 0);
END
GO
DROP FUNCTION IF EXISTS I_Sch_CalendarWorkCenter
GO
CREATE FUNCTION I_Sch_CalendarWorkCenter(p_calendarID INT) RETURNS INT
READS SQL DATA
BEGIN
    RETURN (SELECT MIN(r.fk_HolWorkingCalendarWorkCenterWorkCenterID) FROM R_Hol_WorkingCalendar_WorkCenter r
             WHERE r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = p_calendarID);
END
GO
DROP FUNCTION IF EXISTS I_Sch_TimeOf
GO
CREATE FUNCTION I_Sch_TimeOf(p_value DATETIME) RETURNS DATETIME
DETERMINISTIC
BEGIN
    RETURN IF(p_value IS NULL, NULL, TIMESTAMP('1900-01-01', TIME(p_value)));
END
GO
DROP FUNCTION IF EXISTS I_Sch_DayMatches
GO
CREATE FUNCTION I_Sch_DayMatches(p_day DATETIME, p_mon BOOLEAN, p_tue BOOLEAN, p_wed BOOLEAN, p_thu BOOLEAN,
    p_fri BOOLEAN, p_sat BOOLEAN, p_sun BOOLEAN) RETURNS INT
DETERMINISTIC
BEGIN
    RETURN CASE DAYOFWEEK(p_day) WHEN 1 THEN p_sun WHEN 2 THEN p_mon WHEN 3 THEN p_tue WHEN 4 THEN p_wed
        WHEN 5 THEN p_thu WHEN 6 THEN p_fri ELSE p_sat END;
END
GO
DROP FUNCTION IF EXISTS I_Sch_DayOfText
GO
-- A day as the client writes its short date in the lists it sends: yyyy-mm-dd, or
-- day/month/year (month/day/year when the second number cannot be a month).
CREATE FUNCTION I_Sch_DayOfText(p_text TEXT) RETURNS DATE
DETERMINISTIC
BEGIN
    DECLARE v_text TEXT DEFAULT TRIM(p_text);
    IF v_text LIKE '____-%' THEN RETURN STR_TO_DATE(v_text, '%Y-%m-%d'); END IF;
    RETURN STR_TO_DATE(v_text, IF(CAST(SUBSTRING_INDEX(SUBSTRING_INDEX(v_text, '/', 2), '/', -1) AS UNSIGNED) <= 12,
        '%d/%m/%Y', '%m/%d/%Y'));
END
GO
DROP FUNCTION IF EXISTS I_Sch_NightMinutes
GO
-- Minutes of a shift that fall after the night start of the calendar's work centre.
CREATE FUNCTION I_Sch_NightMinutes(p_calendarID INT, p_day DATETIME, p_start DATETIME, p_end DATETIME) RETURNS INT
READS SQL DATA
BEGIN
    DECLARE v_night DATETIME DEFAULT NULL;
    SELECT I_Sch_TimeOf(n.Start) INTO v_night FROM Orh_Sch_NightHour n
     WHERE n.fk_NightHourWorkCenterID = I_Sch_CalendarWorkCenter(p_calendarID)
       AND DATE(p_day) BETWEEN DATE(n.BeginDate) AND DATE(n.EndDate)
     ORDER BY n.pk_NightHourID DESC LIMIT 1;
    IF v_night IS NULL OR p_start IS NULL OR p_end IS NULL THEN RETURN 0; END IF;
    RETURN GREATEST(0, TIMESTAMPDIFF(MINUTE, GREATEST(I_Sch_TimeOf(p_start), v_night), I_Sch_TimeOf(p_end)));
END
GO
DROP FUNCTION IF EXISTS I_Sch_TypeOfDay
GO
-- 'O' holiday in the calendar, 'W' weekend, 'L' working day.
CREATE FUNCTION I_Sch_TypeOfDay(p_calendarID INT, p_day DATETIME) RETURNS CHAR(1)
READS SQL DATA
BEGIN
    IF EXISTS (SELECT 1 FROM Orh_Hol_WorkingCalendarsDay d WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
                AND d.IsHoliday = 1 AND DATE(p_day) BETWEEN DATE(d.BeginDay) AND DATE(d.EndDay)) THEN
        RETURN 'O';
    END IF;
    RETURN IF(DAYOFWEEK(p_day) IN (1, 7), 'W', 'L');
END
GO
DROP FUNCTION IF EXISTS I_Sch_GenericJobName
GO
CREATE FUNCTION I_Sch_GenericJobName(p_empID INT) RETURNS TEXT
READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(g.Name, j.Name) FROM R_Employee_Job ej
              JOIN Orh_Job_Job j ON j.pk_JobID = ej.fk_EmpJobJobID
              LEFT JOIN Orh_Job_Job g ON g.pk_JobID = j.fk_JobGenericJobID
             WHERE ej.fk_EmpJobEmpID = p_empID AND ej.EndDate IS NULL
             ORDER BY ej.pk_EmpJobBeginDate DESC LIMIT 1);
END
GO
DROP FUNCTION IF EXISTS I_Sch_ContractHours
GO
-- Hours of the calendar between two days, weighted by the employee's daily percent.
CREATE FUNCTION I_Sch_ContractHours(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME) RETURNS DOUBLE
READS SQL DATA
BEGIN
    DECLARE v_percent DOUBLE DEFAULT NULL;
    SELECT io.DailyPercent INTO v_percent FROM Orh_Emp_EmployeeInOut io
     WHERE io.fk_EmployeeInOutEmployeeId = p_empID AND io.pk_EmployeeInOutInDate <= p_end
       AND (io.OutDate IS NULL OR io.OutDate >= p_begin)
     ORDER BY io.pk_EmployeeInOutInDate DESC LIMIT 1;
    RETURN COALESCE((SELECT SUM(COALESCE(d.Hours, 0)) FROM Orh_Hol_WorkingCalendarsDay d
                      WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
                        AND DATE(d.BeginDay) BETWEEN DATE(p_begin) AND DATE(p_end)), 0)
           * COALESCE(v_percent, 100) / 100;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_CollectRequestWarnings
GO
-- Adds to tmp_sch_warnings the warnings of planning one shift for one employee on one day.
CREATE PROCEDURE I_Sch_CollectRequestWarnings(p_calendarID INT, p_day DATETIME, p_start DATETIME, p_end DATETIME,
    p_empID INT, p_ignoreRequestID INT)
BEGIN
    IF I_Sch_IsClosedDay(p_calendarID, p_day) = 1 THEN
        INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
        VALUES (p_empID, 10, DATE(p_day), DATE(p_day), DATE(p_day));
    END IF;
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT p_empID, 5, d.BeginDay, d.EndDay, DATE(p_day) FROM Orh_Hol_WorkingCalendarsDay d
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID AND d.IsHoliday = 1
       AND DATE(p_day) BETWEEN DATE(d.BeginDay) AND DATE(d.EndDay) LIMIT 1;
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT p_empID, 0, h.BeginDate, h.EndDate, DATE(p_day) FROM Orh_Hol_HolidaysRequest h
     WHERE h.fk_HolidaysRequestEmployeeID = p_empID AND h.Status = 5
       AND DATE(p_day) BETWEEN DATE(h.BeginDate) AND DATE(h.EndDate);
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate,
        WarningShift1Begin, WarningShift1End, WarningWorkCenterName, WarningCenterID, WarningRequestID)
    SELECT p_empID, IF(r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
                       AND r.Start = I_Sch_TimeOf(p_start) AND r.`End` = I_Sch_TimeOf(p_end), 1, 3),
           r.Start, r.`End`, DATE(p_day), r.Start, r.`End`, wc.Name, wc.pk_AdmID, r.pk_EmployeeScheduleRequestID
      FROM Orh_Sch_EmployeeScheduleRequest r
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID)
     WHERE r.fk_EmployeeScheduleRequestEmployeeID = p_empID AND DATE(r.DayDate) = DATE(p_day)
       AND r.pk_EmployeeScheduleRequestID <> COALESCE(p_ignoreRequestID, 0)
       AND r.Start < I_Sch_TimeOf(p_end) AND r.`End` > I_Sch_TimeOf(p_start);
    -- The shift asked for, on the warnings just added.
    UPDATE tmp_sch_warnings SET ScheduleShiftStart = I_Sch_TimeOf(p_start), ScheduleShiftEnd = I_Sch_TimeOf(p_end)
     WHERE ScheduleShiftStart IS NULL AND WarningEmpID = p_empID AND WarningDate = DATE(p_day);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_NewWarningsTable
GO
CREATE PROCEDURE I_Sch_NewWarningsTable()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_warnings;
    CREATE TEMPORARY TABLE tmp_sch_warnings (
        WarningEmpID INT NULL, CodeID INT NULL, WarningStart DATETIME NULL, WarningEnd DATETIME NULL,
        WarningDate DATETIME NULL, WarningShift1Begin DATETIME NULL, WarningShift1End DATETIME NULL,
        WarningShift2Begin DATETIME NULL, WarningShift2End DATETIME NULL, WarningWorkCenterName TEXT NULL,
        WarningCenterID INT NULL, WarningRequestID INT NULL, ScheduleShiftStart DATETIME NULL, ScheduleShiftEnd DATETIME NULL);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_SelectWarnings
GO
CREATE PROCEDURE I_Sch_SelectWarnings()
BEGIN
    SELECT w.WarningEmpID, w.CodeID, w.WarningStart, w.WarningEnd, w.WarningDate,
           w.WarningShift1Begin, w.WarningShift1End, w.WarningShift2Begin, w.WarningShift2End,
           w.WarningWorkCenterName, e.Name AS WarningEmpName, e.Surname AS WarningEmpSurname,
           w.WarningCenterID, w.WarningShift1Begin AS WarningShiftBegin, w.WarningShift1End AS WarningShiftEnd,
           w.ScheduleShiftStart, w.ScheduleShiftEnd
      FROM tmp_sch_warnings w LEFT JOIN Orh_Emp_Employee e ON e.pk_EmpID = w.WarningEmpID
     ORDER BY w.WarningDate, w.WarningEmpID, w.CodeID;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_MassiveRequests
GO
-- Plans (or checks) the massive schedule: p_mode 0 only collects warnings, 1 inserts the
-- shifts of the employee days without warnings, 2 deletes the overlapping requests and inserts
-- wherever the day is open and not a holiday. p_employees NULL means nobody.
CREATE PROCEDURE I_Sch_MassiveRequests(p_mode INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME,
    p_mon BOOLEAN, p_tue BOOLEAN, p_wed BOOLEAN, p_thu BOOLEAN, p_fri BOOLEAN, p_sat BOOLEAN, p_sun BOOLEAN,
    p_s1Start DATETIME, p_s1End DATETIME, p_s2Start DATETIME, p_s2End DATETIME, p_employees TEXT)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_rest TEXT;
    DECLARE v_emp INT;
    DECLARE v_shift INT;
    DECLARE v_start DATETIME;
    DECLARE v_end DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_day <= DATE(p_end) DO
        IF I_Sch_DayMatches(v_day, p_mon, p_tue, p_wed, p_thu, p_fri, p_sat, p_sun) = 1 THEN
            SET v_rest = p_employees;
            WHILE v_rest IS NOT NULL AND v_rest <> '' DO
                SET v_emp = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
                SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
                SET v_shift = 1;
                WHILE v_shift <= 2 DO
                    SET v_start = IF(v_shift = 1, p_s1Start, p_s2Start);
                    SET v_end = IF(v_shift = 1, p_s1End, p_s2End);
                    IF v_start IS NOT NULL AND v_end IS NOT NULL AND I_Sch_TimeOf(v_start) < I_Sch_TimeOf(v_end) THEN
                        SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
                        CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_end, v_emp, NULL);
                        IF p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings THEN
                            INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                                fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                            VALUES (v_day, I_Sch_TimeOf(v_start), I_Sch_TimeOf(v_end), 'P', v_emp, p_calendarID);
                        ELSEIF p_mode = 2 AND NOT EXISTS (SELECT 1 FROM tmp_sch_warnings w
                                WHERE w.WarningEmpID = v_emp AND w.WarningDate = v_day AND w.CodeID IN (5, 10)) THEN
                            DELETE FROM Orh_Sch_EmployeeScheduleRequest
                             WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = v_day
                               AND Start < I_Sch_TimeOf(v_end) AND `End` > I_Sch_TimeOf(v_start);
                            INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                                fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                            VALUES (v_day, I_Sch_TimeOf(v_start), I_Sch_TimeOf(v_end), 'P', v_emp, p_calendarID);
                        END IF;
                    END IF;
                    SET v_shift = v_shift + 1;
                END WHILE;
            END WHILE;
        END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
END
GO
-- ===================================================================== scheduling periods
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_IsClosedSchedulingByDate
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_IsClosedSchedulingByDate(p_calendarID INT, p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_dateBegin);
    DECLARE v_closed INT DEFAULT 0;
    WHILE v_day <= DATE(p_dateEnd) AND v_closed = 0 DO
        SET v_closed = I_Sch_IsClosedDay(p_calendarID, v_day);
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT v_closed AS IsClosed;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_IsClosedSchedulingByMultipleWeekDates
GO
-- 0 every day open, 1 every day closed; some open and some closed: 2 when the selected day is
-- open, 3 when it is closed (as the scheduling form reads it).
CREATE PROCEDURE I_EmployeeScheduleRequest_IsClosedSchedulingByMultipleWeekDates(p_calendarID INT, p_begin DATETIME,
    p_end DATETIME, p_selectedDay DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_open INT DEFAULT 0;
    DECLARE v_closed INT DEFAULT 0;
    WHILE v_day <= DATE(p_end) DO
        IF I_Sch_IsClosedDay(p_calendarID, v_day) = 1 THEN SET v_closed = v_closed + 1; ELSE SET v_open = v_open + 1; END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT CASE WHEN v_closed = 0 THEN 0 WHEN v_open = 0 THEN 1
        WHEN I_Sch_IsClosedDay(p_calendarID, p_selectedDay) = 1 THEN 3 ELSE 2 END AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_OpenSchedulingByDates
GO
-- Opens the weeks of the range. Returns one row per week that could not be opened (result 1:
-- realities already sent to or verified by human resources); no rows when all was opened.
CREATE PROCEDURE I_EmployeeScheduleRequest_OpenSchedulingByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_open;
    CREATE TEMPORARY TABLE tmp_sch_open (result INT, beginWeek DATETIME, endWeek DATETIME, dateToDelete DATETIME);
    INSERT INTO tmp_sch_open (result, beginWeek, endWeek, dateToDelete)
    SELECT 1, DATE(p_begin), DATE(p_end), MIN(r.DayDate) FROM Orh_Sch_EmployeeScheduleReality r
     WHERE r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND r.Status IN ('E', 'V')
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
    HAVING COUNT(*) > 0;
    IF (SELECT COUNT(*) FROM tmp_sch_open) = 0 THEN
        DELETE FROM Orh_Sch_SchedulingCalendarValidity
         WHERE fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
           AND DATE(BeginDate) >= DATE(p_begin) AND DATE(EndDate) <= DATE(p_end);
        INSERT INTO Orh_Sch_SchedulingCalendarValidity (BeginDate, EndDate, Status, fk_SchedulingCalendarValidityWorkingCalendarID)
        VALUES (DATE(p_begin), DATE(p_end), 'O', p_calendarID);
    END IF;
    SELECT result, beginWeek, endWeek, dateToDelete FROM tmp_sch_open;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CloseSchedulingByDates
GO
-- Closes the range. Returns one row per week that could not be closed (result 1: it is
-- already closed); no rows when the period was closed.
CREATE PROCEDURE I_EmployeeScheduleRequest_CloseSchedulingByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DECLARE v_closed INT DEFAULT 1;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_close;
    CREATE TEMPORARY TABLE tmp_sch_close (result INT, beginWeek DATETIME, endWeek DATETIME, dateToDelete DATETIME);
    WHILE v_day <= DATE(p_end) AND v_closed = 1 DO
        SET v_closed = I_Sch_IsClosedDay(p_calendarID, v_day);
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    IF v_closed = 1 THEN
        INSERT INTO tmp_sch_close VALUES (1, DATE(p_begin), DATE(p_end), NULL);
    ELSE
        DELETE FROM Orh_Sch_SchedulingCalendarValidity
         WHERE fk_SchedulingCalendarValidityWorkingCalendarID = p_calendarID
           AND DATE(BeginDate) >= DATE(p_begin) AND DATE(EndDate) <= DATE(p_end);
        INSERT INTO Orh_Sch_SchedulingCalendarValidity (BeginDate, EndDate, Status, fk_SchedulingCalendarValidityWorkingCalendarID)
        VALUES (DATE(p_begin), DATE(p_end), 'C', p_calendarID);
    END IF;
    SELECT result, beginWeek, endWeek, dateToDelete FROM tmp_sch_close;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetClosedInfoTableByDates
GO
-- One row per day of the range: DateBegin, DateEnd (the same day, end of day) and IsClosed.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetClosedInfoTableByDates(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_begin);
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_closedinfo;
    CREATE TEMPORARY TABLE tmp_sch_closedinfo (DateBegin DATETIME, DateEnd DATETIME, IsClosed VARCHAR(5));
    WHILE v_day <= DATE(p_end) DO
        INSERT INTO tmp_sch_closedinfo VALUES (v_day, TIMESTAMP(v_day, '23:59:59'),
            IF(I_Sch_IsClosedDay(p_calendarID, v_day) = 1, 'True', 'False'));
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
    SELECT DateBegin, DateEnd, IsClosed FROM tmp_sch_closedinfo ORDER BY DateBegin;
END
GO
-- ===================================================================== massive planning
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(1, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsAddingMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsAddingMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(0, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassiveCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassiveCheckingWarnings(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(1, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    SELECT CAST(1 AS SIGNED INTEGER) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddMassiveDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddMassiveDeletingIncidences(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME,
    p_shift2End DATETIME, p_employees TEXT)
BEGIN
    CALL I_Sch_MassiveRequests(2, p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays, p_allWednesdays,
        p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End, p_employees);
    SELECT CAST(1 AS SIGNED INTEGER) AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_DeleteMassiveByEmpList
GO
-- Deletes the listed employees' requests on the chosen weekdays of open days; returns the
-- days that were skipped because they are closed (CodeID 10).
CREATE PROCEDURE I_EmployeeScheduleRequest_DeleteMassiveByEmpList(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_employees TEXT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT DISTINCT r.fk_EmployeeScheduleRequestEmployeeID, 10, DATE(r.DayDate), DATE(r.DayDate), DATE(r.DayDate)
      FROM Orh_Sch_EmployeeScheduleRequest r
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_beginDate) AND DATE(p_endDate)
       AND (p_employees IS NULL OR FIND_IN_SET(r.fk_EmployeeScheduleRequestEmployeeID, p_employees) > 0)
       AND I_Sch_DayMatches(r.DayDate, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1
       AND I_Sch_IsClosedDay(p_calendarID, r.DayDate) = 1;
    DELETE FROM Orh_Sch_EmployeeScheduleRequest
     WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(DayDate) BETWEEN DATE(p_beginDate) AND DATE(p_endDate)
       AND (p_employees IS NULL OR FIND_IN_SET(fk_EmployeeScheduleRequestEmployeeID, p_employees) > 0)
       AND I_Sch_DayMatches(DayDate, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1
       AND I_Sch_IsClosedDay(p_calendarID, DayDate) = 0;
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_DeleteMassive
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_DeleteMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN)
BEGIN
    CALL I_EmployeeScheduleRequest_DeleteMassiveByEmpList(p_calendarID, p_beginDate, p_endDate, p_allMondays, p_allTuesdays,
        p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays, NULL);
END
GO
-- ===================================================================== individual planning
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsAddingEmpIndivid_4a5a7cd4
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsAddingEmpIndivid_4a5a7cd4(p_calendarID INT, p_date DATETIME,
    p_shift1Start DATETIME, p_shift1End DATETIME, p_empID INT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    CALL I_Sch_CollectRequestWarnings(p_calendarID, p_date, p_shift1Start, p_shift1End, p_empID, NULL);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddEmpIndividualScheduleCheck_0eaa010e
GO
-- Plans the shift unless the day is closed or a holiday; requests that overlap it are replaced.
CREATE PROCEDURE I_EmployeeScheduleRequest_AddEmpIndividualScheduleCheck_0eaa010e(p_calendarID INT, p_date DATETIME,
    p_shift1Start DATETIME, p_shift1End DATETIME, p_empID INT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    CALL I_Sch_CollectRequestWarnings(p_calendarID, p_date, p_shift1Start, p_shift1End, p_empID, NULL);
    IF NOT EXISTS (SELECT 1 FROM tmp_sch_warnings WHERE CodeID IN (5, 10)) THEN
        DELETE FROM Orh_Sch_EmployeeScheduleRequest
         WHERE fk_EmployeeScheduleRequestEmployeeID = p_empID AND fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
           AND DATE(DayDate) = DATE(p_date) AND Start < I_Sch_TimeOf(p_shift1End) AND `End` > I_Sch_TimeOf(p_shift1Start);
        INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
            fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
        VALUES (DATE(p_date), I_Sch_TimeOf(p_shift1Start), I_Sch_TimeOf(p_shift1End), 'P', p_empID, p_calendarID);
    END IF;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsEditingIndividualSchedule
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsEditingIndividualSchedule(p_calendarID INT, p_requestID INT,
    p_startHour DATETIME, p_endHour DATETIME, p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate INTO v_emp, v_day
      FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = p_requestID;
    CALL I_Sch_NewWarningsTable();
    IF v_emp IS NOT NULL THEN
        CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, p_startHour, p_endHour, v_emp, p_requestID);
    END IF;
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditIndividualScheduleCheckinWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditIndividualScheduleCheckinWarnings(p_calendarID INT, p_requestID INT,
    p_startHour DATETIME, p_endHour DATETIME, p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate INTO v_emp, v_day
      FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = p_requestID;
    IF v_emp IS NOT NULL AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0 THEN
        DELETE FROM Orh_Sch_EmployeeScheduleRequest
         WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
           AND DATE(DayDate) = DATE(v_day) AND pk_EmployeeScheduleRequestID <> p_requestID
           AND Start < I_Sch_TimeOf(p_endHour) AND `End` > I_Sch_TimeOf(p_startHour);
        UPDATE Orh_Sch_EmployeeScheduleRequest SET Start = I_Sch_TimeOf(p_startHour), `End` = I_Sch_TimeOf(p_endHour)
         WHERE pk_EmployeeScheduleRequestID = p_requestID;
    END IF;
END
GO
-- ===================================================================== multiple edition
DROP PROCEDURE IF EXISTS I_Sch_EditMultiple
GO
-- listOfRequests: "requestID-day" items separated by commas, as the planning form sends the
-- appointments it moved (the day as the client's short date): each request moves to its day
-- keeping its shift. p_mode 0 checks, 1 moves the requests without warnings, 2 moves all open
-- ones deleting the requests they overlap.
CREATE PROCEDURE I_Sch_EditMultiple(p_mode INT, p_calendarID INT, p_list TEXT, p_begin DATETIME, p_end DATETIME)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_list;
    DECLARE v_item TEXT;
    DECLARE v_id INT;
    DECLARE v_newDay DATE;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_emp INT;
    DECLARE v_day DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_item = SUBSTRING_INDEX(v_rest, ',', 1);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_id = TRIM(SUBSTRING_INDEX(v_item, '-', 1));
        SET v_newDay = IF(LOCATE('-', v_item) > 0, I_Sch_DayOfText(SUBSTRING(v_item, LOCATE('-', v_item) + 1)), NULL);
        SET v_emp = NULL;
        SELECT fk_EmployeeScheduleRequestEmployeeID, COALESCE(v_newDay, DayDate), Start, `End`
          INTO v_emp, v_day, v_start, v_endt
          FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = v_id;
        IF v_emp IS NOT NULL THEN
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, v_emp, v_id);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = DATE(v_day)
                       AND pk_EmployeeScheduleRequestID <> v_id
                       AND Start < I_Sch_TimeOf(v_endt) AND `End` > I_Sch_TimeOf(v_start);
                END IF;
                UPDATE Orh_Sch_EmployeeScheduleRequest SET DayDate = DATE(v_day) WHERE pk_EmployeeScheduleRequestID = v_id;
            END IF;
        END IF;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsEditingMultipleSchedules
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsEditingMultipleSchedules(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(0, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditMultipleSchedulesCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditMultipleSchedulesCheckingWarnings(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(1, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_EditMultipleSchedulesDeletingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_EditMultipleSchedulesDeletingWarnings(p_calendarID INT, p_listOfRequests TEXT,
    p_beginOfWeek DATETIME, p_endOfWeek DATETIME)
BEGIN
    CALL I_Sch_EditMultiple(2, p_calendarID, p_listOfRequests, p_beginOfWeek, p_endOfWeek);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== replacing an employee
DROP PROCEDURE IF EXISTS I_Sch_ReplaceEmployee
GO
-- requestsToReplace: request ids separated by commas. p_mode 0 checks, 1 replaces the
-- requests without warnings, 2 replaces all open ones deleting the substitute's overlaps.
CREATE PROCEDURE I_Sch_ReplaceEmployee(p_mode INT, p_calendarID INT, p_requests TEXT, p_substituteID INT)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_requests;
    DECLARE v_id INT;
    DECLARE v_day DATETIME;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_warnings INT;
    CALL I_Sch_NewWarningsTable();
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_id = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_day = NULL;
        SELECT DayDate, Start, `End` INTO v_day, v_start, v_endt
          FROM Orh_Sch_EmployeeScheduleRequest WHERE pk_EmployeeScheduleRequestID = v_id;
        IF v_day IS NOT NULL THEN
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, p_substituteID, v_id);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = p_substituteID AND DATE(DayDate) = DATE(v_day)
                       AND Start < v_endt AND `End` > v_start;
                END IF;
                UPDATE Orh_Sch_EmployeeScheduleRequest SET fk_EmployeeScheduleRequestEmployeeID = p_substituteID
                 WHERE pk_EmployeeScheduleRequestID = v_id;
            END IF;
        END IF;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsReplacingEmployee
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsReplacingEmployee(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(0, p_calendarID, p_requestsToReplace, p_sustituteID);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_ReplaceEmployeeCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_ReplaceEmployeeCheckingWarnings(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(1, p_calendarID, p_requestsToReplace, p_sustituteID);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_ReplaceEmployeeDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_ReplaceEmployeeDeletingIncidences(p_calendarID INT, p_requestsToReplace TEXT, p_sustituteID INT)
BEGIN
    CALL I_Sch_ReplaceEmployee(2, p_calendarID, p_requestsToReplace, p_sustituteID);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== copying weeks
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_WeekScheduleInfo
GO
-- One row per week from firstDay: WeekNumber, firstDay, lastDay, hasSchedule, isClosed.
CREATE PROCEDURE I_EmployeeScheduleRequest_WeekScheduleInfo(p_firstDay DATETIME, p_numWeeks INT, p_calendarID INT)
BEGIN
    DECLARE v_week INT DEFAULT 0;
    DECLARE v_begin DATE;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_weeks;
    CREATE TEMPORARY TABLE tmp_sch_weeks (WeekNumber INT, firstDay DATETIME, lastDay DATETIME, hasSchedule VARCHAR(5), isClosed VARCHAR(5));
    WHILE v_week < p_numWeeks DO
        SET v_begin = DATE(p_firstDay) + INTERVAL (7 * v_week) DAY;
        INSERT INTO tmp_sch_weeks VALUES (WEEK(v_begin, 3), v_begin, v_begin + INTERVAL 6 DAY,
            IF(EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleRequest r WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
                        AND DATE(r.DayDate) BETWEEN v_begin AND v_begin + INTERVAL 6 DAY), 'True', 'False'),
            IF(I_Sch_IsClosedDay(p_calendarID, v_begin) = 1, 'True', 'False'));
        SET v_week = v_week + 1;
    END WHILE;
    SELECT WeekNumber, firstDay, lastDay, hasSchedule, isClosed FROM tmp_sch_weeks ORDER BY firstDay;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_CopyWeek
GO
-- Copies the requests of week p_weekToCopy to each listed week (week numbers counted from
-- p_firstWeekNumber, which starts on p_firstDate). p_mode 0 checks, 1 copies the shifts
-- without warnings, 2 copies onto the open days deleting the overlapped requests.
CREATE PROCEDURE I_Sch_CopyWeek(p_mode INT, p_calendarID INT, p_weekToCopy INT, p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_weeks;
    DECLARE v_target INT;
    DECLARE v_source DATE DEFAULT DATE(p_firstDate) + INTERVAL (7 * (p_weekToCopy - p_firstWeekNumber)) DAY;
    DECLARE v_offset INT;
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_emp INT;
    DECLARE v_day DATE;
    DECLARE v_start DATETIME;
    DECLARE v_endt DATETIME;
    DECLARE v_warnings INT;
    DECLARE c_source CURSOR FOR SELECT fk_EmployeeScheduleRequestEmployeeID, DATE(DayDate), Start, `End` FROM tmp_sch_source;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CALL I_Sch_NewWarningsTable();
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_source;
    CREATE TEMPORARY TABLE tmp_sch_source AS
    SELECT fk_EmployeeScheduleRequestEmployeeID, DayDate, Start, `End` FROM Orh_Sch_EmployeeScheduleRequest
     WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(DayDate) BETWEEN v_source AND v_source + INTERVAL 6 DAY;
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_target = CAST(TRIM(SUBSTRING_INDEX(v_rest, ',', 1)) AS SIGNED);
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_offset = 7 * (v_target - p_weekToCopy);
        SET v_done = 0;
        OPEN c_source;
        copying: LOOP
            FETCH c_source INTO v_emp, v_day, v_start, v_endt;
            IF v_done = 1 THEN LEAVE copying; END IF;
            SET v_day = v_day + INTERVAL v_offset DAY;
            SET v_warnings = (SELECT COUNT(*) FROM tmp_sch_warnings);
            CALL I_Sch_CollectRequestWarnings(p_calendarID, v_day, v_start, v_endt, v_emp, NULL);
            IF (p_mode = 1 AND (SELECT COUNT(*) FROM tmp_sch_warnings) = v_warnings)
               OR (p_mode = 2 AND I_Sch_IsClosedDay(p_calendarID, v_day) = 0) THEN
                IF p_mode = 2 THEN
                    DELETE FROM Orh_Sch_EmployeeScheduleRequest
                     WHERE fk_EmployeeScheduleRequestEmployeeID = v_emp AND DATE(DayDate) = v_day
                       AND Start < v_endt AND `End` > v_start;
                END IF;
                INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
                    fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
                VALUES (v_day, v_start, v_endt, 'P', v_emp, p_calendarID);
            END IF;
        END LOOP;
        CLOSE c_source;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_CheckWarningsCopyingWeekSchedule
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_CheckWarningsCopyingWeekSchedule(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(0, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddWeekScheduleCheckingWarnings
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddWeekScheduleCheckingWarnings(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(1, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    SELECT 1 AS Result;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddWeekScheduleDeletingIncidences
GO
CREATE PROCEDURE I_EmployeeScheduleRequest_AddWeekScheduleDeletingIncidences(p_calendarID INT, p_weekToCopyNumber INT,
    p_weeks TEXT, p_firstDate DATETIME, p_firstWeekNumber INT)
BEGIN
    CALL I_Sch_CopyWeek(2, p_calendarID, p_weekToCopyNumber, p_weeks, p_firstDate, p_firstWeekNumber);
    SELECT 1 AS Result;
END
GO
-- ===================================================================== employees from a list
DROP PROCEDURE IF EXISTS I_Sch_EmpDaysOfList
GO
-- Fills tmp_sch_empdays from a list the forms send: items separated by commas, each
-- "employeeID-day" (the day as the client's short date) or a bare employee id, which stands for
-- each day from p_from to p_to, or for any day (DayDate NULL) when p_from is NULL.
CREATE PROCEDURE I_Sch_EmpDaysOfList(p_list TEXT, p_from DATETIME, p_to DATETIME)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_list;
    DECLARE v_item TEXT;
    DECLARE v_emp INT;
    DECLARE v_day DATE;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_empdays;
    CREATE TEMPORARY TABLE tmp_sch_empdays (EmpID INT, DayDate DATE NULL);
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_item = TRIM(SUBSTRING_INDEX(v_rest, ',', 1));
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        IF v_item <> '' THEN
            SET v_emp = TRIM(SUBSTRING_INDEX(v_item, '-', 1));
            IF LOCATE('-', v_item) > 0 THEN
                INSERT INTO tmp_sch_empdays VALUES (v_emp, I_Sch_DayOfText(SUBSTRING(v_item, LOCATE('-', v_item) + 1)));
            ELSEIF p_from IS NULL THEN
                INSERT INTO tmp_sch_empdays VALUES (v_emp, NULL);
            ELSE
                SET v_day = DATE(p_from);
                WHILE v_day <= DATE(p_to) DO
                    INSERT INTO tmp_sch_empdays VALUES (v_emp, v_day);
                    SET v_day = v_day + INTERVAL 1 DAY;
                END WHILE;
            END IF;
        END IF;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_AddEmployeesFromListCheckingWarnings
GO
-- Gives each listed employee day with no request in the calendar an empty (00:00-00:00) planned
-- row when the day is open, so the employee shows in the planning.
CREATE PROCEDURE I_EmployeeScheduleRequest_AddEmployeesFromListCheckingWarnings(p_emps TEXT, p_calendarID INT, p_from DATETIME, p_to DATETIME)
BEGIN
    CALL I_Sch_EmpDaysOfList(p_emps, p_from, p_to);
    INSERT INTO Orh_Sch_EmployeeScheduleRequest (DayDate, Start, `End`, Status,
        fk_EmployeeScheduleRequestEmployeeID, fk_EmployeeScheduleRequestWorkingCalendarID)
    SELECT DISTINCT t.DayDate, '1900-01-01', '1900-01-01', 'P', e.pk_EmpID, p_calendarID
      FROM tmp_sch_empdays t JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.EmpID
     WHERE I_Sch_IsClosedDay(p_calendarID, t.DayDate) = 0
       AND NOT EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleRequest r WHERE r.fk_EmployeeScheduleRequestEmployeeID = e.pk_EmpID
                         AND r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(r.DayDate) = t.DayDate);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequests_ClearEmptyRequestsFromList
GO
CREATE PROCEDURE I_EmployeeScheduleRequests_ClearEmptyRequestsFromList(p_emps TEXT, p_calendarID INT)
BEGIN
    CALL I_Sch_EmpDaysOfList(p_emps, NULL, NULL);
    DELETE r FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN tmp_sch_empdays t ON t.EmpID = r.fk_EmployeeScheduleRequestEmployeeID AND (t.DayDate IS NULL OR t.DayDate = DATE(r.DayDate))
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND r.Start = r.`End`;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequests_ClearEmptyRequestsByCalendar
GO
CREATE PROCEDURE I_EmployeeScheduleRequests_ClearEmptyRequestsByCalendar(p_calendarID INT)
BEGIN
    DELETE FROM Orh_Sch_EmployeeScheduleRequest WHERE fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND Start = `End`;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetEmployeesOfOtherCentersUsedByDates
GO
-- Employees of other work centres planned on this calendar in the range.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetEmployeesOfOtherCentersUsedByDates(p_calendarID INT, p_workCenterID INT,
    p_begin DATETIME, p_end DATETIME, p_setupDate DATETIME)
BEGIN
    SELECT DISTINCT e.pk_EmpID, e.Name AS EmpName, e.Surname AS EmpSurname, e.fk_EmpWorkCenterID AS EmpWorkCenter, wc.Name AS WorkCenterName
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND COALESCE(e.fk_EmpWorkCenterID, 0) <> p_workCenterID
     ORDER BY e.Surname, e.Name;
END
GO
-- ===================================================================== planning summaries
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetSummary
GO
-- One row per week, employee, calendar and type of day: worked and night time (as a time span
-- from 1900-01-01), hours in contract, generic job and the employee's own centre.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT WEEK(r.DayDate, 3) AS WeekNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY,
                               MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY + INTERVAL 6 DAY) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRequestWorkingCalendarID IS NOT NULL))
     GROUP BY WEEK(r.DayDate, 3), e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID,
              r.fk_EmployeeScheduleRequestWorkingCalendarID, I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY WeekNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetGroupedSummary
GO
-- Same figures as GetSummary for the whole range, one row per employee, calendar and type of day.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetGroupedSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, p_begin, p_end) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRequestWorkingCalendarID IS NOT NULL))
     GROUP BY e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID, r.fk_EmployeeScheduleRequestWorkingCalendarID,
              I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetSummaryByUser
GO
-- GetSummary over the calendars of the work centres the user manages (the user's employee
-- record's centre and the centres below it).
CREATE PROCEDURE I_EmployeeScheduleRequest_GetSummaryByUser(p_userID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT WEEK(r.DayDate, 3) AS WeekNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, r.fk_EmployeeScheduleRequestWorkingCalendarID, MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY,
                               MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY + INTERVAL 6 DAY) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRequestWorkingCalendarID) IN (
             SELECT c.pk_AdmID FROM Gen_AdministrationItem c JOIN Gen_User u ON u.pk_UserID = p_userID
              JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
             WHERE c.pk_AdmID = ue.fk_EmpWorkCenterID OR c.fk_AdmParentID = ue.fk_EmpWorkCenterID)
     GROUP BY WEEK(r.DayDate, 3), e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID,
              r.fk_EmployeeScheduleRequestWorkingCalendarID, I_Sch_TypeOfDay(r.fk_EmployeeScheduleRequestWorkingCalendarID, r.DayDate)
     ORDER BY WeekNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetScheduleInfo
GO
-- The requests of the calendar in the range, one row each, for the schedule grid; p_type 1
-- keeps only the calendar's own work centre employees, any other value all of them.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetScheduleInfo(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT, p_type INT)
BEGIN
    SELECT r.pk_EmployeeScheduleRequestID AS RequestID, r.fk_EmployeeScheduleRequestWorkingCalendarID AS CalendarID,
           WEEK(r.DayDate, 3) AS WeekNumber, r.DayDate, r.Start, r.`End`, r.Status, r.Remarks,
           e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname, I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName
      FROM Orh_Sch_EmployeeScheduleRequest r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRequestEmployeeID
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (p_type <> 1 OR e.fk_EmpWorkCenterID = p_workCenterID)
     ORDER BY e.Surname, e.Name, r.DayDate, r.Start;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleRequest_GetHomePageInfo
GO
-- Per work centre of the user (the user's employee record's centre, whose parentCenterID is
-- left empty, and the centres below it), for the start page: the days of its calendars in the
-- range by scheduling type (numLdays, numWdays, numOdays, numHdays), the last planned day and
-- the last reality day in progress, sent and validated. The key parameter is accepted for the
-- call's shape; names are stored as they are.
CREATE PROCEDURE I_EmployeeScheduleRequest_GetHomePageInfo(p_userID INT, p_today DATETIME, p_firstDate DATETIME, p_lastDate DATETIME, p_key TEXT)
BEGIN
    SELECT c.pk_AdmID AS centerID, IF(c.pk_AdmID = ue.fk_EmpWorkCenterID, NULL, c.fk_AdmParentID) AS parentCenterID,
           c.Name AS centerName,
           (SELECT CAST(SUM(IF(d.SchedulingType = 'L', DATEDIFF(LEAST(DATE(d.EndDay), DATE(p_lastDate)), GREATEST(DATE(d.BeginDay), DATE(p_firstDate))) + 1, 0)) AS SIGNED)
              FROM Orh_Hol_WorkingCalendarsDay d JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID
               AND DATE(d.BeginDay) <= DATE(p_lastDate) AND DATE(d.EndDay) >= DATE(p_firstDate)) AS numLdays,
           (SELECT CAST(SUM(IF(d.SchedulingType = 'W', DATEDIFF(LEAST(DATE(d.EndDay), DATE(p_lastDate)), GREATEST(DATE(d.BeginDay), DATE(p_firstDate))) + 1, 0)) AS SIGNED)
              FROM Orh_Hol_WorkingCalendarsDay d JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID
               AND DATE(d.BeginDay) <= DATE(p_lastDate) AND DATE(d.EndDay) >= DATE(p_firstDate)) AS numWdays,
           (SELECT CAST(SUM(IF(d.SchedulingType = 'O', DATEDIFF(LEAST(DATE(d.EndDay), DATE(p_lastDate)), GREATEST(DATE(d.BeginDay), DATE(p_firstDate))) + 1, 0)) AS SIGNED)
              FROM Orh_Hol_WorkingCalendarsDay d JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID
               AND DATE(d.BeginDay) <= DATE(p_lastDate) AND DATE(d.EndDay) >= DATE(p_firstDate)) AS numOdays,
           (SELECT CAST(SUM(IF(d.SchedulingType = 'H', DATEDIFF(LEAST(DATE(d.EndDay), DATE(p_lastDate)), GREATEST(DATE(d.BeginDay), DATE(p_firstDate))) + 1, 0)) AS SIGNED)
              FROM Orh_Hol_WorkingCalendarsDay d JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID
               AND DATE(d.BeginDay) <= DATE(p_lastDate) AND DATE(d.EndDay) >= DATE(p_firstDate)) AS numHdays,
           (SELECT MAX(r.DayDate) FROM Orh_Sch_EmployeeScheduleRequest r JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = r.fk_EmployeeScheduleRequestWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID) AS lastScheduleCreated,
           (SELECT MAX(IF(a.Status = 'C', a.DayDate, NULL)) FROM Orh_Sch_EmployeeScheduleReality a JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = a.fk_EmployeeScheduleRealityWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID) AS lastRealityInCourse,
           (SELECT MAX(IF(a.Status = 'E', a.DayDate, NULL)) FROM Orh_Sch_EmployeeScheduleReality a JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = a.fk_EmployeeScheduleRealityWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID) AS lastRealitySended,
           (SELECT MAX(IF(a.Status = 'V', a.DayDate, NULL)) FROM Orh_Sch_EmployeeScheduleReality a JOIN R_Hol_WorkingCalendar_WorkCenter rc
                ON rc.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = a.fk_EmployeeScheduleRealityWorkingCalendarID
             WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID) AS lastRealityValidated
      FROM Gen_AdministrationItem c
      JOIN Gen_User u ON u.pk_UserID = p_userID
      JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
     WHERE (c.pk_AdmID = ue.fk_EmpWorkCenterID OR c.fk_AdmParentID = ue.fk_EmpWorkCenterID)
       AND EXISTS (SELECT 1 FROM R_Hol_WorkingCalendar_WorkCenter rc WHERE rc.fk_HolWorkingCalendarWorkCenterWorkCenterID = c.pk_AdmID)
     ORDER BY c.Name;
END

GO
-- ===================================================================== presence control (realities)
DROP PROCEDURE IF EXISTS I_Sch_RecomputeExtraHours
GO
-- Extra hours to pay of one employee, calendar and day: the reality's day and night hours
-- beyond the planned ones. The day's row is replaced while it is still in progress.
CREATE PROCEDURE I_Sch_RecomputeExtraHours(p_empID INT, p_calendarID INT, p_day DATETIME)
BEGIN
    DECLARE v_realDay INT;
    DECLARE v_realNight INT;
    DECLARE v_planDay INT;
    DECLARE v_planNight INT;
    SELECT COALESCE(SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, Start, `End`))), 0),
           COALESCE(SUM(I_Sch_NightMinutes(p_calendarID, DayDate, Start, `End`)), 0) INTO v_realDay, v_realNight
      FROM Orh_Sch_EmployeeScheduleReality WHERE fk_EmployeeScheduleRealityEmployeeID = p_empID
       AND fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND DATE(DayDate) = DATE(p_day);
    SELECT COALESCE(SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, Start, `End`))), 0),
           COALESCE(SUM(I_Sch_NightMinutes(p_calendarID, DayDate, Start, `End`)), 0) INTO v_planDay, v_planNight
      FROM Orh_Sch_EmployeeScheduleRequest WHERE fk_EmployeeScheduleRequestEmployeeID = p_empID
       AND fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(DayDate) = DATE(p_day);
    DELETE FROM Orh_Sch_ExtraHoursToPay WHERE fk_ExtraHoursToPayEmployeeID = p_empID
       AND fk_ExtraHoursToPayWorkingCalendarID = p_calendarID AND DATE(DayDate) = DATE(p_day) AND Status = 'C';
    IF (v_realDay - v_realNight) > (v_planDay - v_planNight) OR v_realNight > v_planNight THEN
        INSERT INTO Orh_Sch_ExtraHoursToPay (DayDate, DayHoursToPay, NightHoursToPay, Status,
            fk_ExtraHoursToPayEmployeeID, fk_ExtraHoursToPayWorkingCalendarID)
        VALUES (DATE(p_day), GREATEST(0, (v_realDay - v_realNight) - (v_planDay - v_planNight)) / 60.0,
                GREATEST(0, v_realNight - v_planNight) / 60.0, 'C', p_empID, p_calendarID);
    END IF;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_AddReality
GO
-- Records (or edits when p_realityID is given) one reality unless it clashes with a reality of
-- the employee in another centre (CodeID 1) or the day is closed (CodeID 10); returns the warnings,
-- or one row with CodeID 0 for a reality recorded (the presence control reads no row as a failure).
CREATE PROCEDURE I_Sch_AddReality(p_calendarID INT, p_date DATETIME, p_start DATETIME, p_end DATETIME, p_empID INT,
    p_status CHAR(1), p_realityID INT)
BEGIN
    CALL I_Sch_NewWarningsTable();
    IF I_Sch_IsClosedDay(p_calendarID, p_date) = 1 THEN
        INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
        VALUES (p_empID, 10, DATE(p_date), DATE(p_date), DATE(p_date));
    END IF;
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate, WarningShift1Begin,
        WarningShift1End, WarningWorkCenterName, WarningCenterID, WarningRequestID)
    SELECT p_empID, 1, r.Start, r.`End`, DATE(p_date), r.Start, r.`End`, wc.Name,
           I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRealityWorkingCalendarID), r.pk_EmployeeScheduleRealityID
      FROM Orh_Sch_EmployeeScheduleReality r
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRealityWorkingCalendarID)
     WHERE r.fk_EmployeeScheduleRealityEmployeeID = p_empID AND DATE(r.DayDate) = DATE(p_date)
       AND r.fk_EmployeeScheduleRealityWorkingCalendarID <> p_calendarID
       AND r.Start < I_Sch_TimeOf(p_end) AND r.`End` > I_Sch_TimeOf(p_start);
    IF NOT EXISTS (SELECT 1 FROM tmp_sch_warnings) THEN
        IF p_realityID IS NULL THEN
            INSERT INTO Orh_Sch_EmployeeScheduleReality (DayDate, Start, `End`, Status,
                fk_EmployeeScheduleRealityEmployeeID, fk_EmployeeScheduleRealityWorkingCalendarID, DateVerified)
            VALUES (DATE(p_date), I_Sch_TimeOf(p_start), I_Sch_TimeOf(p_end), p_status, p_empID, p_calendarID,
                    IF(p_status = 'V', NOW(), NULL));
        ELSE
            UPDATE Orh_Sch_EmployeeScheduleReality SET Start = I_Sch_TimeOf(p_start), `End` = I_Sch_TimeOf(p_end)
             WHERE pk_EmployeeScheduleRealityID = p_realityID;
        END IF;
        CALL I_Sch_RecomputeExtraHours(p_empID, p_calendarID, p_date);
        INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningDate) VALUES (p_empID, 0, DATE(p_date));
    END IF;
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_AddEmpIndividualRealityChecki_4a09466d
GO
-- Without a status the reality is recorded in progress ('C').
CREATE PROCEDURE I_EmployeeScheduleReality_AddEmpIndividualRealityChecki_4a09466d(p_calendarID INT, p_date DATETIME,
    p_start DATETIME, p_end DATETIME, p_empID INT)
BEGIN
    CALL I_Sch_AddReality(p_calendarID, p_date, p_start, p_end, p_empID, 'C', NULL);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_AddEmpIndividualRealityChecki_db8e3b04
GO
CREATE PROCEDURE I_EmployeeScheduleReality_AddEmpIndividualRealityChecki_db8e3b04(p_calendarID INT, p_date DATETIME,
    p_start DATETIME, p_end DATETIME, p_empID INT, p_status CHAR(1))
BEGIN
    CALL I_Sch_AddReality(p_calendarID, p_date, p_start, p_end, p_empID, p_status, NULL);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_EditEmpIndividualRealityCheck_ae49eaf3
GO
CREATE PROCEDURE I_EmployeeScheduleReality_EditEmpIndividualRealityCheck_ae49eaf3(p_calendarID INT, p_date DATETIME,
    p_start DATETIME, p_end DATETIME, p_empID INT, p_realityToEditID INT)
BEGIN
    CALL I_Sch_AddReality(p_calendarID, p_date, p_start, p_end, p_empID, 'C', p_realityToEditID);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_ApplyRequests
GO
-- Copies the planned shifts to realities for the days where the employee has none in the
-- calendar yet; returns the employee days skipped because a reality exists (CodeID 1) or the
-- realities were already sent (CodeID 2).
CREATE PROCEDURE I_Sch_ApplyRequests(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME, p_status CHAR(1))
BEGIN
    CALL I_Sch_NewWarningsTable();
    INSERT INTO tmp_sch_warnings (WarningEmpID, CodeID, WarningStart, WarningEnd, WarningDate)
    SELECT DISTINCT a.fk_EmployeeScheduleRealityEmployeeID, IF(a.Status = 'C', 1, 2), DATE(a.DayDate), DATE(a.DayDate), DATE(a.DayDate)
      FROM Orh_Sch_EmployeeScheduleReality a
     WHERE a.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID
       AND (p_empID IS NULL OR a.fk_EmployeeScheduleRealityEmployeeID = p_empID)
       AND DATE(a.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleRequest q WHERE q.fk_EmployeeScheduleRequestEmployeeID = a.fk_EmployeeScheduleRealityEmployeeID
                    AND q.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(q.DayDate) = DATE(a.DayDate));
    INSERT INTO Orh_Sch_EmployeeScheduleReality (DayDate, Start, `End`, Remarks, Status, DateVerified,
        fk_EmployeeScheduleRealityEmployeeID, fk_EmployeeScheduleRealityWorkingCalendarID)
    SELECT q.DayDate, q.Start, q.`End`, q.Remarks, p_status, IF(p_status = 'V', NOW(), NULL),
           q.fk_EmployeeScheduleRequestEmployeeID, p_calendarID
      FROM Orh_Sch_EmployeeScheduleRequest q
     WHERE q.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID
       AND (p_empID IS NULL OR q.fk_EmployeeScheduleRequestEmployeeID = p_empID)
       AND DATE(q.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end) AND q.Start < q.`End`
       AND NOT EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleReality a WHERE a.fk_EmployeeScheduleRealityEmployeeID = q.fk_EmployeeScheduleRequestEmployeeID
                        AND a.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND DATE(a.DayDate) = DATE(q.DayDate));
    CALL I_Sch_SelectWarnings();
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ApplyScheduleRequestsToReality
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ApplyScheduleRequestsToReality(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ApplyRequests(p_empID, p_calendarID, p_begin, p_end, 'C');
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ApplyAllScheduleRequestsToReality
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ApplyAllScheduleRequestsToReality(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ApplyRequests(NULL, p_calendarID, p_begin, p_end, 'C');
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ApplyScheduleRequestsToRealit_160f4937
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ApplyScheduleRequestsToRealit_160f4937(p_empID INT, p_calendarID INT,
    p_begin DATETIME, p_end DATETIME, p_status CHAR(1))
BEGIN
    CALL I_Sch_ApplyRequests(p_empID, p_calendarID, p_begin, p_end, p_status);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ApplyAllScheduleRequestsToRea_7426db47
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ApplyAllScheduleRequestsToRea_7426db47(p_calendarID INT, p_begin DATETIME,
    p_end DATETIME, p_status CHAR(1))
BEGIN
    CALL I_Sch_ApplyRequests(NULL, p_calendarID, p_begin, p_end, p_status);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_DeleteMassiveByEmpList
GO
CREATE PROCEDURE I_EmployeeScheduleReality_DeleteMassiveByEmpList(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_employees TEXT)
BEGIN
    DELETE FROM Orh_Sch_EmployeeScheduleReality
     WHERE fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND Status = 'C'
       AND DATE(DayDate) BETWEEN DATE(p_beginDate) AND DATE(p_endDate)
       AND FIND_IN_SET(fk_EmployeeScheduleRealityEmployeeID, p_employees) > 0
       AND I_Sch_DayMatches(DayDate, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_ChangeRealityStatus
GO
-- p_action 'E' sends the in-progress realities, 'V' validates the sent ones, 'R' rejects the
-- sent ones back to in progress. The extra hours to pay of those days follow.
CREATE PROCEDURE I_Sch_ChangeRealityStatus(p_action CHAR(1), p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    UPDATE Orh_Sch_EmployeeScheduleReality
       SET Status = IF(p_action = 'R', 'C', p_action),
           DateSended = IF(p_action = 'E', NOW(), DateSended),
           DateVerified = IF(p_action = 'V', NOW(), NULL)
     WHERE fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID
       AND (p_empID IS NULL OR fk_EmployeeScheduleRealityEmployeeID = p_empID)
       AND DATE(DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND Status = IF(p_action = 'E', 'C', 'E');
    UPDATE Orh_Sch_ExtraHoursToPay
       SET Status = IF(p_action = 'R', 'C', p_action),
           DateSended = IF(p_action = 'E', NOW(), DateSended),
           DateVerified = IF(p_action = 'V', NOW(), NULL)
     WHERE fk_ExtraHoursToPayWorkingCalendarID = p_calendarID
       AND (p_empID IS NULL OR fk_ExtraHoursToPayEmployeeID = p_empID)
       AND DATE(DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND Status = IF(p_action = 'E', 'C', 'E');
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_SendRealitiesToHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_SendRealitiesToHumanResources(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('E', p_empID, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_SendAllRealitiesToHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_SendAllRealitiesToHumanResources(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('E', NULL, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ValidateRealitiesByHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ValidateRealitiesByHumanResources(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('V', p_empID, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ValidateAllRealitiesByHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ValidateAllRealitiesByHumanResources(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('V', NULL, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_RejectRealitiesByHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_RejectRealitiesByHumanResources(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('R', p_empID, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_RejectAllRealitiesByHumanResources
GO
CREATE PROCEDURE I_EmployeeScheduleReality_RejectAllRealitiesByHumanResources(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangeRealityStatus('R', NULL, p_calendarID, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_AddEmployeesFromListCheckingWarnings
GO
-- Gives each listed employee day without a reality in the calendar an empty (00:00-00:00) one
-- when the day is open, so the employee shows in presence control.
CREATE PROCEDURE I_EmployeeScheduleReality_AddEmployeesFromListCheckingWarnings(p_emps TEXT, p_calendarID INT, p_from DATETIME, p_to DATETIME)
BEGIN
    CALL I_EmployeeScheduleReality_AddEmployeesFromListCheckingW_f0dfe6b8(p_emps, p_calendarID, p_from, p_to, 'C');
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_AddEmployeesFromListCheckingW_f0dfe6b8
GO
CREATE PROCEDURE I_EmployeeScheduleReality_AddEmployeesFromListCheckingW_f0dfe6b8(p_emps TEXT, p_calendarID INT,
    p_from DATETIME, p_to DATETIME, p_status CHAR(1))
BEGIN
    CALL I_Sch_EmpDaysOfList(p_emps, p_from, p_to);
    INSERT INTO Orh_Sch_EmployeeScheduleReality (DayDate, Start, `End`, Status,
        fk_EmployeeScheduleRealityEmployeeID, fk_EmployeeScheduleRealityWorkingCalendarID)
    SELECT DISTINCT t.DayDate, '1900-01-01', '1900-01-01', p_status, e.pk_EmpID, p_calendarID
      FROM tmp_sch_empdays t JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.EmpID
     WHERE I_Sch_IsClosedDay(p_calendarID, t.DayDate) = 0
       AND NOT EXISTS (SELECT 1 FROM Orh_Sch_EmployeeScheduleReality r WHERE r.fk_EmployeeScheduleRealityEmployeeID = e.pk_EmpID
                         AND r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND DATE(r.DayDate) = t.DayDate);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_ClearEmptyRealitiesFromList
GO
CREATE PROCEDURE I_EmployeeScheduleReality_ClearEmptyRealitiesFromList(p_emps TEXT, p_calendarID INT)
BEGIN
    CALL I_Sch_EmpDaysOfList(p_emps, NULL, NULL);
    DELETE r FROM Orh_Sch_EmployeeScheduleReality r
      JOIN tmp_sch_empdays t ON t.EmpID = r.fk_EmployeeScheduleRealityEmployeeID AND (t.DayDate IS NULL OR t.DayDate = DATE(r.DayDate))
     WHERE r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND r.Start = r.`End`;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_GetSummary
GO
-- The request GetSummary's rows, from the realities.
CREATE PROCEDURE I_EmployeeScheduleReality_GetSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT WEEK(r.DayDate, 3) AS WeekNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_GenericJobName(e.pk_EmpID) AS GenericJobName,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY,
                               MIN(r.DayDate) - INTERVAL WEEKDAY(MIN(r.DayDate)) DAY + INTERVAL 6 DAY) AS NumTotalHoursInContract,
           COALESCE(e.fk_EmpWorkCenterID, 0) AS EmpWorkCenter,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRealityWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleReality r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRealityEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRealityWorkingCalendarID IS NOT NULL))
     GROUP BY WEEK(r.DayDate, 3), e.pk_EmpID, e.Name, e.Surname, e.fk_EmpWorkCenterID,
              r.fk_EmployeeScheduleRealityWorkingCalendarID, I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate)
     ORDER BY WeekNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_GetExtraHoursSummary
GO
-- The realities of the range per employee, calendar and type of day, with the extra hours
-- already paid to the employee on this calendar in the months of the range.
CREATE PROCEDURE I_EmployeeScheduleReality_GetExtraHoursSummary(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT e.pk_EmpID AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           I_Sch_ContractHours(e.pk_EmpID, p_calendarID, p_begin, p_end) AS NumTotalHoursInContract,
           (SELECT SUM(p.HoursPayed) FROM Orh_Sch_ExtraHoursPayed p WHERE p.fk_ExtraHoursPayedEmployeeID = e.pk_EmpID
              AND p.fk_ExtraHoursPayedWorkingCalendarID = p_calendarID
              AND DATE(p.Month) BETWEEN DATE(p_begin) - INTERVAL (DAY(p_begin) - 1) DAY AND DATE(p_end)) AS ExtraHoursPayed,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRealityWorkingCalendarID), 0) AS workCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleReality r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRealityEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRealityWorkingCalendarID IS NOT NULL))
     GROUP BY e.pk_EmpID, e.Name, e.Surname, r.fk_EmployeeScheduleRealityWorkingCalendarID,
              I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate)
     ORDER BY e.Surname, e.Name;
END
GO
-- ===================================================================== extra hours by month
DROP PROCEDURE IF EXISTS I_Sch_ExtraHoursByMonth
GO
-- Extra hours to pay per employee, calendar and month of the range (working, weekend, holiday
-- and night hours), what is already paid that month and what is left to pay that month and
-- from the beginning. p_calendarID NULL means every calendar.
CREATE PROCEDURE I_Sch_ExtraHoursByMonth(p_begin DATETIME, p_end DATETIME, p_calendarID INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_months;
    CREATE TEMPORARY TABLE tmp_sch_months AS
    SELECT t.fk_ExtraHoursToPayEmployeeID AS EmpID, t.fk_ExtraHoursToPayWorkingCalendarID AS CalendarID,
           MONTH(t.DayDate) AS MonthNumber, YEAR(t.DayDate) AS YearNumber,
           SUM(IF(I_Sch_TypeOfDay(t.fk_ExtraHoursToPayWorkingCalendarID, t.DayDate) = 'L', COALESCE(t.DayHoursToPay, 0), 0)) AS HExtraLab,
           SUM(IF(I_Sch_TypeOfDay(t.fk_ExtraHoursToPayWorkingCalendarID, t.DayDate) = 'W', COALESCE(t.DayHoursToPay, 0), 0)) AS HExtraWeekEnd,
           SUM(IF(I_Sch_TypeOfDay(t.fk_ExtraHoursToPayWorkingCalendarID, t.DayDate) = 'O', COALESCE(t.DayHoursToPay, 0), 0)) AS HExtraFest,
           SUM(COALESCE(t.NightHoursToPay, 0)) AS HExtraNight
      FROM Orh_Sch_ExtraHoursToPay t
     WHERE DATE(t.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (p_calendarID IS NULL OR t.fk_ExtraHoursToPayWorkingCalendarID = p_calendarID)
     GROUP BY t.fk_ExtraHoursToPayEmployeeID, t.fk_ExtraHoursToPayWorkingCalendarID, YEAR(t.DayDate), MONTH(t.DayDate);
    SELECT m.MonthNumber, m.YearNumber, m.EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           COALESCE(I_Sch_CalendarWorkCenter(m.CalendarID), 0) AS WorkCenterID, wc.Name AS WorkCenterName, m.CalendarID,
           m.HExtraLab, m.HExtraWeekEnd, m.HExtraFest, m.HExtraNight,
           COALESCE(p.HExtraPayed, 0) AS HExtraPayed, COALESCE(p.HExtraQuantityPayed, 0) AS HExtraQuantityPayed,
           COALESCE(p.StatusOfPayment, '') AS StatusOfPayment, COALESCE(p.HoursPayedID, 0) AS HoursPayedID,
           m.HExtraLab + m.HExtraWeekEnd + m.HExtraFest + m.HExtraNight - COALESCE(p.HExtraPayed, 0) AS HExtraMustPayThisMonth,
           COALESCE((SELECT SUM(COALESCE(a.DayHoursToPay, 0) + COALESCE(a.NightHoursToPay, 0)) FROM Orh_Sch_ExtraHoursToPay a
                      WHERE a.fk_ExtraHoursToPayEmployeeID = m.EmpID AND a.fk_ExtraHoursToPayWorkingCalendarID = m.CalendarID
                        AND a.DayDate < MAKEDATE(m.YearNumber, 1) + INTERVAL m.MonthNumber MONTH), 0)
           - COALESCE((SELECT SUM(b.HoursPayed) FROM Orh_Sch_ExtraHoursPayed b
                      WHERE b.fk_ExtraHoursPayedEmployeeID = m.EmpID AND b.fk_ExtraHoursPayedWorkingCalendarID = m.CalendarID
                        AND b.Month < MAKEDATE(m.YearNumber, 1) + INTERVAL m.MonthNumber MONTH), 0) AS HExtraMustPayAcum
      FROM tmp_sch_months m
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = m.EmpID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(m.CalendarID)
      LEFT JOIN (SELECT fk_ExtraHoursPayedEmployeeID AS EmpID, fk_ExtraHoursPayedWorkingCalendarID AS CalendarID,
                        YEAR(Month) AS YearNumber, MONTH(Month) AS MonthNumber, SUM(HoursPayed) AS HExtraPayed,
                        SUM(COALESCE(QuantityPayed, 0)) AS HExtraQuantityPayed, MAX(pk_ExtraHoursPayedID) AS HoursPayedID,
                        SUBSTRING(MAX(CONCAT(LPAD(pk_ExtraHoursPayedID, 11, '0'), Status)), 12) AS StatusOfPayment
                   FROM Orh_Sch_ExtraHoursPayed GROUP BY 1, 2, 3, 4) p
             ON p.EmpID = m.EmpID AND p.CalendarID = m.CalendarID AND p.YearNumber = m.YearNumber AND p.MonthNumber = m.MonthNumber
     ORDER BY WorkCenterName, m.YearNumber, m.MonthNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursToPay_GetSummary
GO
CREATE PROCEDURE I_ExtraHoursToPay_GetSummary(p_begin DATETIME, p_end DATETIME, p_calendarID INT, p_workCenterID INT)
BEGIN
    CALL I_Sch_ExtraHoursByMonth(p_begin, p_end, p_calendarID);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursToPay_GetSummaryAllCenters
GO
CREATE PROCEDURE I_ExtraHoursToPay_GetSummaryAllCenters(p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ExtraHoursByMonth(p_begin, p_end, NULL);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_RealityByMonth
GO
-- The realities of the range per month, employee, calendar and type of day: worked and night
-- time (as a time span from 1900-01-01) and the month's hours in contract, for the extra hours
-- view. p_calendarID NULL means every calendar.
CREATE PROCEDURE I_Sch_RealityByMonth(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    SELECT MONTH(r.DayDate) AS MonthNumber, YEAR(r.DayDate) AS YearNumber, e.pk_EmpID AS EmpID, e.Name AS EmpName,
           e.Surname AS EmpSurname,
           I_Sch_ContractHours(e.pk_EmpID, r.fk_EmployeeScheduleRealityWorkingCalendarID,
                               MIN(r.DayDate) - INTERVAL (DAY(MIN(r.DayDate)) - 1) DAY, LAST_DAY(MIN(r.DayDate))) AS NumTotalHoursInContract,
           COALESCE(I_Sch_CalendarWorkCenter(r.fk_EmployeeScheduleRealityWorkingCalendarID), 0) AS WorkCenterID,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(GREATEST(0, TIMESTAMPDIFF(MINUTE, r.Start, r.`End`))) MINUTE AS WorkTime,
           TIMESTAMP('1900-01-01') + INTERVAL SUM(I_Sch_NightMinutes(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate, r.Start, r.`End`)) MINUTE AS NightTime,
           I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate) AS TypeOfDay
      FROM Orh_Sch_EmployeeScheduleReality r
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = r.fk_EmployeeScheduleRealityEmployeeID
     WHERE DATE(r.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND (p_calendarID IS NULL OR r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID
            OR (e.fk_EmpWorkCenterID = p_workCenterID AND r.fk_EmployeeScheduleRealityWorkingCalendarID IS NOT NULL))
     GROUP BY YEAR(r.DayDate), MONTH(r.DayDate), e.pk_EmpID, e.Name, e.Surname, r.fk_EmployeeScheduleRealityWorkingCalendarID,
              I_Sch_TypeOfDay(r.fk_EmployeeScheduleRealityWorkingCalendarID, r.DayDate)
     ORDER BY YearNumber, MonthNumber, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_GetRealAndContractSummaryByMonth
GO
CREATE PROCEDURE I_EmployeeScheduleReality_GetRealAndContractSummaryByMonth(p_begin DATETIME, p_end DATETIME, p_workCenterID INT, p_calendarID INT)
BEGIN
    CALL I_Sch_RealityByMonth(p_begin, p_end, p_workCenterID, p_calendarID);
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeScheduleReality_GetRealAndContractSummaryByMo_7ba343a0
GO
CREATE PROCEDURE I_EmployeeScheduleReality_GetRealAndContractSummaryByMo_7ba343a0(p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_RealityByMonth(p_begin, p_end, NULL, NULL);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummary
GO
-- Hours the work centre's employees have to be paid on calendars of other centres, per month.
CREATE PROCEDURE I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummary(p_begin DATETIME, p_end DATETIME, p_calendarID INT, p_workCenterID INT)
BEGIN
    SELECT t.fk_ExtraHoursToPayEmployeeID AS EmployeeID, MONTH(t.DayDate) AS MonthNum,
           SUM(COALESCE(t.DayHoursToPay, 0)) AS DayHours, SUM(COALESCE(t.NightHoursToPay, 0)) AS NightHours,
           wc.Name AS CenterName, p_workCenterID AS ThisWorkCenterID
      FROM Orh_Sch_ExtraHoursToPay t
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.fk_ExtraHoursToPayEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(t.fk_ExtraHoursToPayWorkingCalendarID)
     WHERE DATE(t.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND t.fk_ExtraHoursToPayWorkingCalendarID <> p_calendarID AND e.fk_EmpWorkCenterID = p_workCenterID
     GROUP BY t.fk_ExtraHoursToPayEmployeeID, MONTH(t.DayDate), wc.Name;
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummaryFor_520bf01d
GO
CREATE PROCEDURE I_ExtraHoursToPay_GetExtraHoursInOtherCentersSummaryFor_520bf01d(p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT t.fk_ExtraHoursToPayEmployeeID AS EmployeeID, MONTH(t.DayDate) AS MonthNum,
           SUM(COALESCE(t.DayHoursToPay, 0)) AS DayHours, SUM(COALESCE(t.NightHoursToPay, 0)) AS NightHours,
           wc.Name AS CenterName, e.fk_EmpWorkCenterID AS ThisWorkCenterID
      FROM Orh_Sch_ExtraHoursToPay t
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = t.fk_ExtraHoursToPayEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = I_Sch_CalendarWorkCenter(t.fk_ExtraHoursToPayWorkingCalendarID)
     WHERE DATE(t.DayDate) BETWEEN DATE(p_begin) AND DATE(p_end)
       AND COALESCE(I_Sch_CalendarWorkCenter(t.fk_ExtraHoursToPayWorkingCalendarID), 0) <> COALESCE(e.fk_EmpWorkCenterID, 0)
     GROUP BY t.fk_ExtraHoursToPayEmployeeID, MONTH(t.DayDate), wc.Name, e.fk_EmpWorkCenterID;
END
GO
-- ===================================================================== extra hours paid
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_GetSummary
GO
-- Columns by position: employee, name, month, hours paid.
CREATE PROCEDURE I_ExtraHoursPayed_GetSummary(p_begin DATETIME, p_end DATETIME, p_calendarID INT)
BEGIN
    SELECT p.fk_ExtraHoursPayedEmployeeID AS EmployeeID, CONCAT(e.Surname, ', ', e.Name) AS EmpName, p.Month AS Date,
           p.HoursPayed, p.QuantityPayed, p.Status, p.pk_ExtraHoursPayedID
      FROM Orh_Sch_ExtraHoursPayed p JOIN Orh_Emp_Employee e ON e.pk_EmpID = p.fk_ExtraHoursPayedEmployeeID
     WHERE p.fk_ExtraHoursPayedWorkingCalendarID = p_calendarID AND DATE(p.Month) BETWEEN DATE(p_begin) AND DATE(p_end)
     ORDER BY e.Surname, e.Name, p.Month;
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_GetExtraHoursReportAllCenters
GO
CREATE PROCEDURE I_ExtraHoursPayed_GetExtraHoursReportAllCenters(p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT p.Month AS MonthPayed, c.CalendarName AS WorkingCalendar, p.fk_ExtraHoursPayedEmployeeID AS EmployeeID,
           CONCAT(e.Surname, ', ', e.Name) AS EmpName, p.HoursPayed, p.QuantityPayed, p.DateVerified
      FROM Orh_Sch_ExtraHoursPayed p
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = p.fk_ExtraHoursPayedEmployeeID
      LEFT JOIN Orh_Hol_WorkingCalendar c ON c.pk_WorkingCalendarID = p.fk_ExtraHoursPayedWorkingCalendarID
     WHERE DATE(p.Month) BETWEEN DATE(p_begin) AND DATE(p_end)
     ORDER BY p.Month, c.CalendarName, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_ChangePayedStatus
GO
-- p_action 'V' validates, 'R' rejects (back to in progress) the payments sent to human
-- resources: one payment by id, or those of the months in the range.
CREATE PROCEDURE I_Sch_ChangePayedStatus(p_action CHAR(1), p_empID INT, p_calendarID INT, p_payedID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    UPDATE Orh_Sch_ExtraHoursPayed
       SET Status = IF(p_action = 'V', 'V', 'C'), DateVerified = IF(p_action = 'V', NOW(), NULL)
     WHERE fk_ExtraHoursPayedWorkingCalendarID = p_calendarID AND Status = 'E'
       AND (p_empID IS NULL OR fk_ExtraHoursPayedEmployeeID = p_empID)
       AND (p_payedID IS NULL OR pk_ExtraHoursPayedID = p_payedID)
       AND (p_begin IS NULL OR DATE(Month) BETWEEN DATE(p_begin) - INTERVAL (DAY(p_begin) - 1) DAY AND DATE(p_end));
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResources
GO
CREATE PROCEDURE I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResources(p_empID INT, p_calendarID INT, p_extraHoursPayedID INT)
BEGIN
    CALL I_Sch_ChangePayedStatus('V', p_empID, p_calendarID, p_extraHoursPayedID, NULL, NULL);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResourcesByDates
GO
CREATE PROCEDURE I_ExtraHoursPayed_ValidateExtraHoursPayedByHumanResourcesByDates(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangePayedStatus('V', p_empID, p_calendarID, NULL, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_ValidateAllExtraHoursPayedByHumanResources
GO
CREATE PROCEDURE I_ExtraHoursPayed_ValidateAllExtraHoursPayedByHumanResources(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangePayedStatus('V', NULL, p_calendarID, NULL, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResources
GO
CREATE PROCEDURE I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResources(p_empID INT, p_calendarID INT, p_extraHoursPayedID INT)
BEGIN
    CALL I_Sch_ChangePayedStatus('R', p_empID, p_calendarID, p_extraHoursPayedID, NULL, NULL);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResourcesByDates
GO
CREATE PROCEDURE I_ExtraHoursPayed_RejectExtraHoursPayedByHumanResourcesByDates(p_empID INT, p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangePayedStatus('R', p_empID, p_calendarID, NULL, p_begin, p_end);
END
GO
DROP PROCEDURE IF EXISTS I_ExtraHoursPayed_RejectAllExtraHoursPayedByHumanResources
GO
CREATE PROCEDURE I_ExtraHoursPayed_RejectAllExtraHoursPayedByHumanResources(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    CALL I_Sch_ChangePayedStatus('R', NULL, p_calendarID, NULL, p_begin, p_end);
END
GO
-- ===================================================================== working calendar days
DROP PROCEDURE IF EXISTS I_Sch_SetCalendarDay
GO
-- Replaces the calendar's row of one day: SchedulingType is the day type, IsHoliday the
-- exceptional flag, Hours the length of both shifts.
CREATE PROCEDURE I_Sch_SetCalendarDay(p_calendarID INT, p_day DATETIME, p_dayType CHAR(1), p_isExceptional BOOLEAN,
    p_s1Start DATETIME, p_s1End DATETIME, p_s2Start DATETIME, p_s2End DATETIME)
BEGIN
    DELETE FROM Orh_Hol_WorkingCalendarsDay WHERE fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(BeginDay) = DATE(p_day) AND DATE(EndDay) = DATE(p_day);
    INSERT INTO Orh_Hol_WorkingCalendarsDay (BeginDay, EndDay, IsHoliday, Hours, Shift1Start, Shift1End, Shift2Start, Shift2End,
        SchedulingType, fk_WorkingCalendarsDayWorkingCalendarID)
    VALUES (DATE(p_day), DATE(p_day), COALESCE(p_isExceptional, 0),
            (COALESCE(TIMESTAMPDIFF(MINUTE, I_Sch_TimeOf(p_s1Start), I_Sch_TimeOf(p_s1End)), 0)
             + COALESCE(TIMESTAMPDIFF(MINUTE, I_Sch_TimeOf(p_s2Start), I_Sch_TimeOf(p_s2End)), 0)) / 60.0,
            I_Sch_TimeOf(p_s1Start), I_Sch_TimeOf(p_s1End), I_Sch_TimeOf(p_s2Start), I_Sch_TimeOf(p_s2End), p_dayType, p_calendarID);
END
GO
DROP PROCEDURE IF EXISTS I_Sch_SelectCalendarDays
GO
CREATE PROCEDURE I_Sch_SelectCalendarDays(p_calendarID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT d.pk_WorkingCalendarsDayID, d.BeginDay, d.EndDay, d.IsHoliday, d.Hours, d.Shift1Start, d.Shift1End,
           d.Shift2Start, d.Shift2End, d.SchedulingType, d.fk_WorkingCalendarsDayWorkingCalendarID
      FROM Orh_Hol_WorkingCalendarsDay d
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID AND DATE(d.BeginDay) BETWEEN DATE(p_begin) AND DATE(p_end)
     ORDER BY d.BeginDay;
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_AddScheduling
GO
CREATE PROCEDURE I_WorkingCalendarDay_AddScheduling(p_calendarID INT, p_date DATETIME, p_dayType CHAR(1), p_isExceptional BOOLEAN,
    p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME, p_shift2End DATETIME)
BEGIN
    CALL I_Sch_SetCalendarDay(p_calendarID, p_date, p_dayType, p_isExceptional, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End);
    CALL I_Sch_SelectCalendarDays(p_calendarID, p_date, p_date);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_AddSchedulingMassive
GO
-- 'H' and 'O' day types are exceptional (holidays), as the DAO's single-day call sends them.
CREATE PROCEDURE I_WorkingCalendarDay_AddSchedulingMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME,
    p_allMondays BOOLEAN, p_allTuesdays BOOLEAN, p_allWednesdays BOOLEAN, p_allThursdays BOOLEAN, p_allFridays BOOLEAN,
    p_allSaturdays BOOLEAN, p_allSundays BOOLEAN, p_dayType CHAR(1), p_shift1Start DATETIME, p_shift1End DATETIME,
    p_shift2Start DATETIME, p_shift2End DATETIME)
BEGIN
    DECLARE v_day DATE DEFAULT DATE(p_beginDate);
    WHILE v_day <= DATE(p_endDate) DO
        IF I_Sch_DayMatches(v_day, p_allMondays, p_allTuesdays, p_allWednesdays, p_allThursdays, p_allFridays, p_allSaturdays, p_allSundays) = 1 THEN
            CALL I_Sch_SetCalendarDay(p_calendarID, v_day, p_dayType, p_dayType IN ('H', 'O'), p_shift1Start, p_shift1End, p_shift2Start, p_shift2End);
        END IF;
        SET v_day = v_day + INTERVAL 1 DAY;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_Sch_ForEachDateOfList
GO
-- Fills tmp_sch_dates with the days of strDatesRanges: items separated by commas, each a day
-- (yyyy-mm-dd) or a range of two days joined by '|'.
CREATE PROCEDURE I_Sch_ForEachDateOfList(p_ranges TEXT)
BEGIN
    DECLARE v_rest TEXT DEFAULT p_ranges;
    DECLARE v_item TEXT;
    DECLARE v_day DATE;
    DECLARE v_last DATE;
    DROP TEMPORARY TABLE IF EXISTS tmp_sch_dates;
    CREATE TEMPORARY TABLE tmp_sch_dates (DayDate DATE);
    WHILE v_rest IS NOT NULL AND v_rest <> '' DO
        SET v_item = TRIM(SUBSTRING_INDEX(v_rest, ',', 1));
        SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
        SET v_day = CAST(TRIM(SUBSTRING_INDEX(v_item, '|', 1)) AS DATE);
        SET v_last = CAST(TRIM(SUBSTRING_INDEX(v_item, '|', -1)) AS DATE);
        WHILE v_day IS NOT NULL AND v_day <= v_last DO
            INSERT INTO tmp_sch_dates VALUES (v_day);
            SET v_day = v_day + INTERVAL 1 DAY;
        END WHILE;
    END WHILE;
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_AddSchedulingMassiveFromDatesList
GO
CREATE PROCEDURE I_WorkingCalendarDay_AddSchedulingMassiveFromDatesList(p_calendarID INT, p_datesRanges TEXT, p_dayType CHAR(1),
    p_isExceptional BOOLEAN, p_shift1Start DATETIME, p_shift1End DATETIME, p_shift2Start DATETIME, p_shift2End DATETIME)
BEGIN
    DECLARE v_done INT DEFAULT 0;
    DECLARE v_day DATE;
    DECLARE c_days CURSOR FOR SELECT DayDate FROM tmp_sch_dates ORDER BY DayDate;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
    CALL I_Sch_ForEachDateOfList(p_datesRanges);
    OPEN c_days;
    days: LOOP
        FETCH c_days INTO v_day;
        IF v_done = 1 THEN LEAVE days; END IF;
        CALL I_Sch_SetCalendarDay(p_calendarID, v_day, p_dayType, p_isExceptional, p_shift1Start, p_shift1End, p_shift2Start, p_shift2End);
    END LOOP;
    CLOSE c_days;
    SELECT d.pk_WorkingCalendarsDayID, d.BeginDay, d.EndDay, d.IsHoliday, d.Hours, d.Shift1Start, d.Shift1End,
           d.Shift2Start, d.Shift2End, d.SchedulingType, d.fk_WorkingCalendarsDayWorkingCalendarID
      FROM Orh_Hol_WorkingCalendarsDay d
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID AND DATE(d.BeginDay) IN (SELECT DayDate FROM tmp_sch_dates)
     ORDER BY d.BeginDay;
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_DeleteScheduling
GO
-- Removes the day's scheduling and returns the planned requests of that day, which keep no
-- calendar day.
CREATE PROCEDURE I_WorkingCalendarDay_DeleteScheduling(p_calendarID INT, p_date DATETIME)
BEGIN
    DELETE FROM Orh_Hol_WorkingCalendarsDay WHERE fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(BeginDay) = DATE(p_date) AND DATE(EndDay) = DATE(p_date);
    SELECT r.pk_EmployeeScheduleRequestID, r.DayDate, r.Start, r.`End`, r.fk_EmployeeScheduleRequestEmployeeID AS EmpID
      FROM Orh_Sch_EmployeeScheduleRequest r
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(r.DayDate) = DATE(p_date);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_DeleteSchedulingMassive
GO
CREATE PROCEDURE I_WorkingCalendarDay_DeleteSchedulingMassive(p_calendarID INT, p_beginDate DATETIME, p_endDate DATETIME)
BEGIN
    DELETE FROM Orh_Hol_WorkingCalendarsDay WHERE fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(BeginDay) >= DATE(p_beginDate) AND DATE(EndDay) <= DATE(p_endDate);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_DeleteSchedulingMassiveFromDatesList
GO
CREATE PROCEDURE I_WorkingCalendarDay_DeleteSchedulingMassiveFromDatesList(p_calendarID INT, p_datesRanges TEXT)
BEGIN
    CALL I_Sch_ForEachDateOfList(p_datesRanges);
    DELETE FROM Orh_Hol_WorkingCalendarsDay WHERE fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(BeginDay) = DATE(EndDay) AND DATE(BeginDay) IN (SELECT DayDate FROM tmp_sch_dates);
    SELECT r.pk_EmployeeScheduleRequestID, r.DayDate, r.Start, r.`End`, r.fk_EmployeeScheduleRequestEmployeeID AS EmpID
      FROM Orh_Sch_EmployeeScheduleRequest r
     WHERE r.fk_EmployeeScheduleRequestWorkingCalendarID = p_calendarID AND DATE(r.DayDate) IN (SELECT DayDate FROM tmp_sch_dates);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarDay_CopyCalendarToWorkCenters
GO
-- Copies the calendar's days of the range onto the calendars of the listed work centres
-- (ids separated by commas), replacing their days of the range.
CREATE PROCEDURE I_WorkingCalendarDay_CopyCalendarToWorkCenters(p_calendarID INT, p_workCenters TEXT, p_beginDate DATETIME, p_endDate DATETIME)
BEGIN
    DELETE d FROM Orh_Hol_WorkingCalendarsDay d
      JOIN R_Hol_WorkingCalendar_WorkCenter r ON r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
     WHERE FIND_IN_SET(r.fk_HolWorkingCalendarWorkCenterWorkCenterID, p_workCenters) > 0
       AND r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID <> p_calendarID
       AND DATE(d.BeginDay) >= DATE(p_beginDate) AND DATE(d.EndDay) <= DATE(p_endDate);
    INSERT INTO Orh_Hol_WorkingCalendarsDay (BeginDay, EndDay, Description, Remarks, IsHoliday, Hours, Shift1Start, Shift1End,
        Shift2Start, Shift2End, SchedulingType, fk_WorkingCalendarsDayTypeID, fk_WorkingCalendarsDayWorkingCalendarID)
    SELECT d.BeginDay, d.EndDay, d.Description, d.Remarks, d.IsHoliday, d.Hours, d.Shift1Start, d.Shift1End, d.Shift2Start,
           d.Shift2End, d.SchedulingType, d.fk_WorkingCalendarsDayTypeID, r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID
      FROM Orh_Hol_WorkingCalendarsDay d
      JOIN R_Hol_WorkingCalendar_WorkCenter r ON FIND_IN_SET(r.fk_HolWorkingCalendarWorkCenterWorkCenterID, p_workCenters) > 0
            AND r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID <> p_calendarID
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(d.BeginDay) >= DATE(p_beginDate) AND DATE(d.EndDay) <= DATE(p_endDate);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarsDays_GetOpenningLimitsByDates
GO
-- Earliest shift starts and latest shift ends of the calendar days in the range.
CREATE PROCEDURE I_WorkingCalendarsDays_GetOpenningLimitsByDates(p_calendarID INT, p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    SELECT MIN(d.Shift1Start) AS minBegin1, MAX(d.Shift1End) AS maxEnd1, MIN(d.Shift2Start) AS minBegin2, MAX(d.Shift2End) AS maxEnd2
      FROM Orh_Hol_WorkingCalendarsDay d
     WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
       AND DATE(d.BeginDay) <= DATE(p_dateEnd) AND DATE(d.EndDay) >= DATE(p_dateBegin);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarsDays_GetOpenningLimitsForAllCentersByDates
GO
CREATE PROCEDURE I_WorkingCalendarsDays_GetOpenningLimitsForAllCentersByDates(p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    SELECT MIN(d.Shift1Start) AS minBegin1, MAX(d.Shift1End) AS maxEnd1, MIN(d.Shift2Start) AS minBegin2, MAX(d.Shift2End) AS maxEnd2
      FROM Orh_Hol_WorkingCalendarsDay d
     WHERE DATE(d.BeginDay) <= DATE(p_dateEnd) AND DATE(d.EndDay) >= DATE(p_dateBegin);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarsDays_GetOpenningLimitsByDatesForAllUserCenters
GO
-- Over the calendars of the user's work centre and the centres below it.
CREATE PROCEDURE I_WorkingCalendarsDays_GetOpenningLimitsByDatesForAllUserCenters(p_userID INT, p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    SELECT MIN(d.Shift1Start) AS minBegin1, MAX(d.Shift1End) AS maxEnd1, MIN(d.Shift2Start) AS minBegin2, MAX(d.Shift2End) AS maxEnd2
      FROM Orh_Hol_WorkingCalendarsDay d
      JOIN R_Hol_WorkingCalendar_WorkCenter r ON r.fk_HolWorkingCalendarWorkCenterWorkingCalendarID = d.fk_WorkingCalendarsDayWorkingCalendarID
      JOIN Gen_AdministrationItem c ON c.pk_AdmID = r.fk_HolWorkingCalendarWorkCenterWorkCenterID
      JOIN Gen_User u ON u.pk_UserID = p_userID
      JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
     WHERE (c.pk_AdmID = ue.fk_EmpWorkCenterID OR c.fk_AdmParentID = ue.fk_EmpWorkCenterID)
       AND DATE(d.BeginDay) <= DATE(p_dateEnd) AND DATE(d.EndDay) >= DATE(p_dateBegin);
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDates
GO
-- The opening limits widened by the realities recorded on the calendar in the range.
CREATE PROCEDURE I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDates(p_calendarID INT, p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    SELECT LEAST(COALESCE(MIN(l.b1), '9999-12-31'), COALESCE(MIN(l.rb), '9999-12-31')) AS minBegin1,
           NULLIF(GREATEST(COALESCE(MAX(l.e1), '1000-01-01'), COALESCE(MAX(l.re), '1000-01-01')), '1000-01-01') AS maxEnd1,
           MIN(l.b2) AS minBegin2, MAX(l.e2) AS maxEnd2
      FROM (SELECT d.Shift1Start AS b1, d.Shift1End AS e1, d.Shift2Start AS b2, d.Shift2End AS e2, NULL AS rb, NULL AS re
              FROM Orh_Hol_WorkingCalendarsDay d
             WHERE d.fk_WorkingCalendarsDayWorkingCalendarID = p_calendarID
               AND DATE(d.BeginDay) <= DATE(p_dateEnd) AND DATE(d.EndDay) >= DATE(p_dateBegin)
            UNION ALL
            SELECT NULL, NULL, NULL, NULL, r.Start, r.`End` FROM Orh_Sch_EmployeeScheduleReality r
             WHERE r.fk_EmployeeScheduleRealityWorkingCalendarID = p_calendarID AND r.Start < r.`End`
               AND DATE(r.DayDate) BETWEEN DATE(p_dateBegin) AND DATE(p_dateEnd)) l
    HAVING COUNT(*) > 0;
END
GO
DROP PROCEDURE IF EXISTS I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDat_108e885e
GO
CREATE PROCEDURE I_WorkingCalendarsDays_GetOpenningAndRealityLimitsByDat_108e885e(p_dateBegin DATETIME, p_dateEnd DATETIME)
BEGIN
    SELECT LEAST(COALESCE(MIN(l.b1), '9999-12-31'), COALESCE(MIN(l.rb), '9999-12-31')) AS minBegin1,
           NULLIF(GREATEST(COALESCE(MAX(l.e1), '1000-01-01'), COALESCE(MAX(l.re), '1000-01-01')), '1000-01-01') AS maxEnd1,
           MIN(l.b2) AS minBegin2, MAX(l.e2) AS maxEnd2
      FROM (SELECT d.Shift1Start AS b1, d.Shift1End AS e1, d.Shift2Start AS b2, d.Shift2End AS e2, NULL AS rb, NULL AS re
              FROM Orh_Hol_WorkingCalendarsDay d
             WHERE DATE(d.BeginDay) <= DATE(p_dateEnd) AND DATE(d.EndDay) >= DATE(p_dateBegin)
            UNION ALL
            SELECT NULL, NULL, NULL, NULL, r.Start, r.`End` FROM Orh_Sch_EmployeeScheduleReality r
             WHERE r.Start < r.`End` AND DATE(r.DayDate) BETWEEN DATE(p_dateBegin) AND DATE(p_dateEnd)) l
    HAVING COUNT(*) > 0;
END
GO
-- ===================================================================== holiday requests
DROP PROCEDURE IF EXISTS I_HolidayRequests_GetAbsenceTable
GO
-- Authorised (status 5) holiday and absence requests overlapping the range, of the employees of
-- the work centre and the centres below it. HolidayRequestType 1 is an absence measured in
-- hours, 2 a holiday.
CREATE PROCEDURE I_HolidayRequests_GetAbsenceTable(p_begin DATETIME, p_end DATETIME, p_workCenterID INT)
BEGIN
    SELECT h.pk_HolidaysRequestID, h.fk_HolidaysRequestEmployeeID AS EmployeeID, h.BeginDate, h.EndDate,
           IF(h.TimeMeasureUnit = 'H', 1, 2) AS HolidayRequestType, e.Name AS EmployeeName, e.Surname AS EmployeeSurname,
           wc.pk_AdmID AS WorkCenterID, wc.Name AS WorkCenterName
      FROM Orh_Hol_HolidaysRequest h
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = h.fk_HolidaysRequestEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
     WHERE h.Status = 5 AND DATE(h.BeginDate) <= DATE(p_end) AND DATE(h.EndDate) >= DATE(p_begin)
       AND (e.fk_EmpWorkCenterID = p_workCenterID OR wc.fk_AdmParentID = p_workCenterID)
     ORDER BY e.Surname, e.Name, h.BeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_HolidayRequests_GetAllCentersAbsenceTable
GO
CREATE PROCEDURE I_HolidayRequests_GetAllCentersAbsenceTable(p_from DATETIME, p_to DATETIME)
BEGIN
    SELECT h.pk_HolidaysRequestID, h.fk_HolidaysRequestEmployeeID AS EmployeeID, h.BeginDate, h.EndDate,
           IF(h.TimeMeasureUnit = 'H', 1, 2) AS HolidayRequestType, e.Name AS EmployeeName, e.Surname AS EmployeeSurname,
           wc.pk_AdmID AS WorkCenterID, wc.Name AS WorkCenterName
      FROM Orh_Hol_HolidaysRequest h
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = h.fk_HolidaysRequestEmployeeID
      LEFT JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
     WHERE h.Status = 5 AND DATE(h.BeginDate) <= DATE(p_to) AND DATE(h.EndDate) >= DATE(p_from)
     ORDER BY wc.Name, e.Surname, e.Name, h.BeginDate;
END
GO
DROP PROCEDURE IF EXISTS I_HolidayRequests_GetAllUserCentersAbsenceTable
GO
CREATE PROCEDURE I_HolidayRequests_GetAllUserCentersAbsenceTable(p_userID INT, p_from DATETIME, p_to DATETIME)
BEGIN
    SELECT h.pk_HolidaysRequestID, h.fk_HolidaysRequestEmployeeID AS EmployeeID, h.BeginDate, h.EndDate,
           IF(h.TimeMeasureUnit = 'H', 1, 2) AS HolidayRequestType, e.Name AS EmployeeName, e.Surname AS EmployeeSurname,
           wc.pk_AdmID AS WorkCenterID, wc.Name AS WorkCenterName
      FROM Orh_Hol_HolidaysRequest h
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = h.fk_HolidaysRequestEmployeeID
      JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = e.fk_EmpWorkCenterID
      JOIN Gen_User u ON u.pk_UserID = p_userID
      JOIN Orh_Emp_Employee ue ON ue.pk_EmpID = u.fk_UserEmployeeID
     WHERE h.Status = 5 AND DATE(h.BeginDate) <= DATE(p_to) AND DATE(h.EndDate) >= DATE(p_from)
       AND (wc.pk_AdmID = ue.fk_EmpWorkCenterID OR wc.fk_AdmParentID = ue.fk_EmpWorkCenterID)
     ORDER BY wc.Name, e.Surname, e.Name, h.BeginDate;
END
GO
-- ===================================================================== employee in/out
DROP PROCEDURE IF EXISTS I_EmployeeInOut_ListByWorkCenter
GO
-- Working percentage of the employees contracted at the work centre and still in.
CREATE PROCEDURE I_EmployeeInOut_ListByWorkCenter(p_workCenterID INT)
BEGIN
    SELECT io.fk_EmployeeInOutEmployeeId AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           io.pk_EmployeeInOutInDate AS InDate, io.OutDate, io.DailyPercent
      FROM Orh_Emp_EmployeeInOut io JOIN Orh_Emp_Employee e ON e.pk_EmpID = io.fk_EmployeeInOutEmployeeId
     WHERE io.fk_EmployeeInOutEmpContractCenterID = p_workCenterID AND io.OutDate IS NULL
     ORDER BY e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeInOut_ListByWorkCenterByDates
GO
CREATE PROCEDURE I_EmployeeInOut_ListByWorkCenterByDates(p_workCenterID INT, p_begin DATETIME, p_end DATETIME)
BEGIN
    SELECT io.fk_EmployeeInOutEmployeeId AS EmpID, e.Name AS EmpName, e.Surname AS EmpSurname,
           io.pk_EmployeeInOutInDate AS InDate, io.OutDate, io.DailyPercent
      FROM Orh_Emp_EmployeeInOut io JOIN Orh_Emp_Employee e ON e.pk_EmpID = io.fk_EmployeeInOutEmployeeId
     WHERE io.fk_EmployeeInOutEmpContractCenterID = p_workCenterID
       AND io.pk_EmployeeInOutInDate <= p_end AND (io.OutDate IS NULL OR io.OutDate >= p_begin)
     ORDER BY e.Surname, e.Name, io.pk_EmployeeInOutInDate;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeInOut_GetInfoForAllCentersEmployeesTree
GO
-- Employees in during the range, by contract work centre, for the tree. The key parameter is
-- accepted for the call's shape; names are stored as they are.
CREATE PROCEDURE I_EmployeeInOut_GetInfoForAllCentersEmployeesTree(p_begin DATETIME, p_end DATETIME, p_key TEXT)
BEGIN
    SELECT io.fk_EmployeeInOutEmpContractCenterID AS WorkCenterID, wc.Name AS WorkCenterName,
           io.fk_EmployeeInOutEmployeeId AS EmployeeID, e.Name AS EmployeeName, e.Surname AS EmployeeSurname,
           io.pk_EmployeeInOutInDate AS InDate
      FROM Orh_Emp_EmployeeInOut io
      JOIN Orh_Emp_Employee e ON e.pk_EmpID = io.fk_EmployeeInOutEmployeeId
      JOIN Gen_AdministrationItem wc ON wc.pk_AdmID = io.fk_EmployeeInOutEmpContractCenterID
     WHERE io.pk_EmployeeInOutInDate <= p_end AND (io.OutDate IS NULL OR io.OutDate >= p_begin)
     ORDER BY io.fk_EmployeeInOutEmpContractCenterID, e.Surname, e.Name;
END
GO
DROP PROCEDURE IF EXISTS I_EmployeeInOut_GetInfoByEmployeeStatus
GO
CREATE PROCEDURE I_EmployeeInOut_GetInfoByEmployeeStatus(p_empStatus CHAR(1), p_key TEXT)
BEGIN
    SELECT e.pk_EmpID, e.Name AS EmpName, e.Surname AS EmpSurname, ir.Name AS InReasonName, orr.Name AS OutReasonName,
           ct.Name AS ContractTypeName, cc.Name AS ContractCenterName, io.DailyPercent,
           io.pk_EmployeeInOutInDate AS InDate, io.OutDate
      FROM Orh_Emp_Employee e
      JOIN Orh_Emp_EmployeeInOut io ON io.fk_EmployeeInOutEmployeeId = e.pk_EmpID
      LEFT JOIN Gen_AdministrationItem ir ON ir.pk_AdmID = io.fk_EmployeeInOutInReasonID
      LEFT JOIN Gen_AdministrationItem orr ON orr.pk_AdmID = io.fk_EmployeeInOutOutReasonID
      LEFT JOIN Gen_AdministrationItem ct ON ct.pk_AdmID = io.fk_EmployeeInOutEmpContractTypeID
      LEFT JOIN Gen_AdministrationItem cc ON cc.pk_AdmID = io.fk_EmployeeInOutEmpContractCenterID
     WHERE e.Status = p_empStatus
     ORDER BY e.Surname, e.Name, io.pk_EmployeeInOutInDate;
END
GO
-- The administration item types the code names (Gen_AdministrationItem.Constants).
INSERT IGNORE INTO Gen_AdministrationParameterType (pk_AdministrationParameterTypeID, `Name`) VALUES
('IA', 'INTERESTAREA'),
('FA', 'KNOWLEDGE_AREA'),
('ES', 'QUALIFICATION'),
('SC', 'ENTERPRISESECTOR'),
('LA', 'PROFESSIONALAREA'),
('FP', 'PROFESSIONALFUNCTION'),
('CT', 'WORKCENTER'),
('LL', 'LANGUAGELEVELS'),
('RO', 'RESULTOBJETIVE'),
('RA', 'RESULTTRAININGPLANACTION'),
('RE', 'RESULTGLOBALEVALUATION'),
('AF', 'FUNCTIONALAREA'),
('TI', 'PAYTYPE'),
('NC', 'NACIONALITY'),
('LF', 'LANGUAGESOURCE'),
('DE', 'GEOGRAPHICDESTINATION'),
('AP', 'PERIODOFDISPONIBILITY'),
('WL', 'LEVEL'),
('AR', 'RESPONSABILITYAREA'),
('DF', 'CRITERIA'),
('OC', 'OFFICIALCERTIFICATE'),
('SD', 'SUBDIVISION'),
('TT', 'TRAININGTYPE'),
('PF', 'TRAININGPROGRAM'),
('ET', 'EMPQUALIFICATIONSTATE'),
('RL', 'ROL'),
('BU', 'DIVISION'),
('DR', 'COUNTRYDR'),
('PG', 'PROFESSIONALGROUP'),
('PJ', 'PROJECTTYPE'),
('CV', 'CONVOCATORYTYPE'),
('GR', 'RESPONSABILITYLEVEL'),
('CB', 'PUBLICATIONCATEGORY'),
('PB', 'PUBLICATIONTYPE'),
('PP', 'PUBLICATIONCOUNTRY'),
('CG', 'CONFERENCETYPE'),
('PA', 'PARTICIPATIONTYPE'),
('UH', 'USUALHOLIDAYS'),
('OH', 'OTHERHOLIDAYS'),
('WD', 'WORKINGCALENDARDAYS'),
('RC', 'RECRUITMENTCONTRACT'),
('RJ', 'RECRUITMENTWORKINGDAY'),
('OL', 'RECRUITMENTOFFERLOCATION'),
('OG', 'RECRUITMENTCATEGORY'),
('OE', 'RECRUITMENTMINQUALIFICATION'),
('OX', 'RECRUITMENTMINEXPERIENCETIME'),
('OT', 'RECRUITMENTLEVEL'),
('OR', 'RECRUITMENTOTHERREQUIREMENTS'),
('SP', 'RECRUITMENTSPECIALITY'),
('CI', 'DOMAININTERESTS'),
('LO', 'LOCALIZATION'),
('DL', 'DRIVINGLICENSE'),
('AL', 'CONTRACTHIREREASONS'),
('BA', 'CONTRACTFIREREASONS'),
('TC', 'CONTRACTTYPES'),
('CC', 'COSTCENTER'),
('GC', 'CATEGORYGROUP'),
('CP', 'PROFESIONALCATEGORY'),
('TD', 'DOCUMENTTYPE'),
('II', 'PROJECTINDICATORINCOMES'),
('IE', 'PROJECTINDICATOREXPENSES'),
('IP', 'PROJECTINDICATOROUTOFBUDGET'),
('IC', 'PROJECTINDICATORINCOMESCLIENT'),
('ID', 'PROJECTINDICATOREXPENSESCLIENT'),
('IF', 'PROJECTINDICATOROUTOFBUDGETCLIENT'),
('BE', 'BUDGETENTRY'),
('CD', 'CAREERDEVELOPMENTPROCESS'),
('SV', 'SALARYCONCEPT_VARIABLE'),
('SF', 'SALARYCONCEPT_FIXED'),
('ADMITEM_SALARY_GROSS', 'ADMITEM_SALARY_GROSS'),
('ADMITEM_SALARY_BASE', 'ADMITEM_SALARY_BASE'),
('ADMITEM_SALARY_EARNED', 'ADMITEM_SALARY_EARNED'),
('ADMITEM_SALARY_EMPLOYEESS', 'ADMITEM_SALARY_EMPLOYEESS'),
('ADMITEM_SALARY_COMPANYSS', 'ADMITEM_SALARY_COMPANYSS'),
('ADMITEM_SALARY_EMPLOYEEIRPF', 'ADMITEM_SALARY_EMPLOYEEIRPF'),
('ADMITEM_SALARY_SALARYCOSTCOMPANY', 'ADMITEM_SALARY_SALARYCOSTCOMPANY'),
('ADMITEM_SALARY_VARIABLE', 'ADMITEM_SALARY_VARIABLE'),
('ADMITEM_SALARY_VARIABLE_BONUS', 'ADMITEM_SALARY_VARIABLE_BONUS'),
('ADMITEM_SALARY_VARIABLE_INSURANCE', 'ADMITEM_SALARY_VARIABLE_INSURANCE'),
('ADMITEM_SALARY_VARIABLE_OTHERS1', 'ADMITEM_SALARY_VARIABLE_OTHERS1'),
('ADMITEM_SALARY_VARIABLE_OTHERS2', 'ADMITEM_SALARY_VARIABLE_OTHERS2'),
('EC', 'DALBETRO_COUNTRY'),
('EP', 'DALBETRO_PROVINCE'),
('JOBOFFERTARGETGROUP', 'JOBOFFERTARGETGROUP'),
('SG', 'CALNERENGROUPS'),
('MM', 'MOBILITYMOTIVATIONS'),
('LR', 'LANGUAGELVEL'),
('MR', 'MOBILITYREJECTIONMOTIVE'),
('PT', 'PROJECT_TYPE_SYREREN'),
('PS', 'PROJECT_SCOPE_TYPE_SYREREN'),
('PC', 'PROJECT_NOTIFICATION_TYPE_SYREREN'),
('PM', 'PROJECT_PARTICIPATION_TYPE_SYREREN'),
('PD', 'PROJECT_CENTER_SYREREN'),
('TR', 'ROL_PARTICIPANT_SYREREN'),
('ER', 'PROJECT_ACCOUNTINGTYPES_SYREREN'),
('SE', 'PROJECT_ACCOUNTINGSUBFAMILY_SYREREN');
GO
