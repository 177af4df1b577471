/*
 * Represents one user's privilege entry for NHibernate persistence: a composite key of user id and
 * privilege name, plus an integer privilege value and a reference to the owning Gen_User. The
 * nested DomainObjectID holds the key and defines equality and hashing on both parts. The entity's
 * own GetHashCode reuses that hash, so instances with the same key hash alike. Properties gives
 * string paths to the mapped members for building queries. Constants lists privilege-name values
 * that can be stored in the key, and Constraints records the length limit for those names.
 */
using integradbaccess.Core;
using System;
using integradbaccess.util;
using NHibernate;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Entity keyed by DomainObjectID; its members are virtual because NHibernate needs that to
    /// build lazy-loading proxies.
    /// </summary>
    [Serializable]
    public class R_Gen_User_Privilege : DomainObject<R_Gen_User_Privilege.DomainObjectID>
    {

        /// <summary>
        /// Composite key: equality and hash both use UserId and PrivilegeName together, which
        /// hashed collections and NHibernate rely on to treat two key instances as the same row.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            private int _userId;
            private string _privilegeName;

            /// <summary>
            /// Leaves UserId at 0 and PrivilegeName null so the key can be created empty and filled
            /// through the setters, as NHibernate does when it loads a row.
            /// </summary>
            public DomainObjectID()
            {
            }

            public DomainObjectID(int UserId, string PrivilegeName)
            {
                _userId = UserId;
                _privilegeName = PrivilegeName;
            }

            public int UserId
            {
                get { return _userId; }
                set { _userId = value; }
            }
            public string PrivilegeName
            {
                get { return _privilegeName; }
                set { _privilegeName = value; }
            }
            /// <summary>
            /// Two keys match when both parts match, and the as-cast also accepts derived types.
            /// PrivilegeName is compared with string ==, which is ordinal and case-sensitive, so
            /// "A" and "a" differ while two null names count as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null) return false;
                DomainObjectID id = obj as DomainObjectID;
                if (id == null) return false;
                if (UserId != id.UserId) return false;
                if (PrivilegeName != id.PrivilegeName) return false;
                return true;
            }

            /// <summary>
            /// XOR combines the two hashes, and keys that are equal give equal hashes because
            /// Equals compares the same two fields. Example: UserId 5 hashes to 5, so 5 ^ h changes
            /// only bits 0 and 2 of the name's hash h.
            /// </summary>
            public override int GetHashCode()
            {
                return UserId.GetHashCode()
                    ^ PrivilegeName.GetHashCode()
                ;
            }

        }


        #region Constants

        /// <summary>
        /// Names of mapped members as strings, so query code can refer to them without scattering
        /// literals.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            /// <summary>
            /// Dotted paths that reach the two parts of the composite key stored under ID.
            /// </summary>
            public struct CompositeID
            {
                public const string UserId = "ID.UserId";
                public const string PrivilegeName = "ID.PrivilegeName";
            }
            public const string PrivilegeName = "PrivilegeName";
            public const string PrivilegeValue = "PrivilegeValue";
            public const string User = "User";
        }

        /// <summary>
        /// Privilege names as they are stored in PrivilegeName; matching uses the string value, not
        /// the constant's identifier.
        /// </summary>
        public struct Constants
        {
            public const string WEB_TIMEMANAGEMENT_ADMINISTRATOR = "WEB_TIMEMANAGEMENT_ADMINISTRATOR";
            public const string WEB_TIMEMANAGEMENT_USER = "WEB_TIMEMANAGEMENT_USER";
            public const string WEB_EMPLOYEE_SCHEDULE = "WEB_EMPLOYEE_SCHEDULE";
            public const string WEB_COMPETENCE_360APPRAISAL = "WEB_COMPETENCE_360APPRAISAL";
            public const string WEB_DEVELOPMENT_PLAN = "WEB_DEVELOPMENT_PLAN";
            public const string WEB_DEVELOPMENT_PLAN_ADMINISTRATOR = "WEB_DEVELOPMENT_PLAN_ADMINISTRATOR";
            /// <summary>
            /// The value here differs from the identifier: it has an underscore between DEVELOPMENT
            /// and OBJECTIVES, and that value is what gets compared.
            /// </summary>
            public const string WEB_DEVELOPMENTOBJECTIVES = "WEB_DEVELOPMENT_OBJECTIVES";
            public const string WEB_DEVELOPMENTOBJECTIVES_ADMINISTRATOR = "WEB_DEVELOPMENTOBJECTIVES_ADMINISTRATOR";
            public const string WEB_DEVELOPMENTSKILLS = "WEB_DEVELOPMENTSKILLS";
            public const string WEB_SKILLMATRIX = "WEB_SKILLMATRIX";
            public const string WEB_DEVELOPMENTSKILLS_ADMINISTRATOR = "WEB_DEVELOPMENTSKILLS_ADMINISTRATOR";
            public const string WEB_PERSONALOBJECTIVESTUI = "WEB_PERSONALOBJECTIVESTUI";
            public const string WEB_DEVELOPMENTASSESMENTFILES_ADMIN = "WEB_DEVELOPMENTASSESMENTFILES_ADMIN";
            public const string WEB_RECOMPENCECALIBRATION = "WEB_RECOMPENCECALIBRATION";
            public const string WEB_RECOMPENCEVARIABLEREMUNERATION = "WEB_RECOMPENCEVARIABLEREMUNERATION";
            public const string WEB_RECOMPENCESALARYREVIEW = "WEB_RECOMPENCESALARYREVIEW";
            public const string WEB_RECOMPENCEWORKLEVELCHANGE = "WEB_RECOMPENCEWORKLEVELCHANGE";
            public const string WEB_BUDGETPLANIFICATION = "WEB_BUDGETPLANIFICATION";
            public const string WEB_RECOMPENCE_ADMINISTRATOR = "WEB_RECOMPENCE_ADMINISTRATOR";
            public const string WEB_RECOMPENCE_ADMINISTRATOR_CALIBRATION = "WEB_RECOMPENCE_ADMINISTRATOR_CALIBRATION";
            public const string WEB_RECOMPENCE_ADMINISTRATOR_VARIABLERETRIBUTION = "WEB_RECOMPENCE_ADMINISTRATOR_VARIABLERETRIBUTION";
            public const string WEB_RECOMPENCE_ADMINISTRATOR_SALARYREVIEW = "WEB_RECOMPENCE_ADMINISTRATOR_SALARYREVIEW";
            public const string WEB_RECOMPENCE_ADMINISTRATOR_WORKLEVELCHANGE = "WEB_RECOMPENCE_ADMINISTRATOR_WORKLEVELCHANGE";
            public const string WEB_PERSONALOBJECTIVESTUI_ADMINISTRATOR = "WEB_PERSONALOBJECTIVESTUI_ADMINISTRATOR";
            public const string WEB_INFOREQUEST_ADMINISTRATOR = "WEB_INFOREQUEST_ADMINISTRATOR";
            public const string WEB_ENVIRONMENTPOLL_ADMINISTRATOR = "WEB_ENVIRONMENTPOLL_ADMINISTRATOR";
            public const string WEB_SU_ADMINISTRATOR = "WEB_SU_ADMINISTRATOR";
            public const string WEB_JOB_JOBREVISION = "WEB_JOB_JOBREVISION";
            public const string WEB_JOB_JOBREVISION_ADMINISTRATOR = "WEB_JOB_JOBREVISION_ADMINISTRATOR";
            public const string WEB_ADMIN_CATFLAP = "WEB_ADMIN_CATFLAP";
            public const string WEB_JOB_COMPETENCEPROFILE = "WEB_JOB_COMPETENCEPROFILE";
            public const string WEB_EMPLOYEE_EMPLOYEEDIRECTORY_ADMINISTRATOR = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY_ADMINISTRATOR";
            public const string WEB_EMPLOYEE_EMPLOYEEDIRECTORY_VIEWER = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY_VIEWER";
            public const string WEB_RRHHPOLICIES = "WEB_RRHHPOLICIES";
            public const string WEB_EMPLOYEE_SALARYITEMS = "WEB_EMPLOYEE_SALARYITEMS";
            public const string WEB_EMPLOYEE_SALARYITEMSCOLLABORATORS = "WEB_EMPLOYEE_SALARYITEMSCOLLABORATORS";
            public const string WEB_EMPLOYEE_HOLIDAYREQUEST = "WEB_EMPLOYEE_HOLIDAYREQUEST";
            public const string WEB_EMPLOYEE_COLLABORATORSHOLIDAYREQUEST = "WEB_EMPLOYEE_COLLABORATORSHOLIDAYREQUEST";
            public const string WEB_JOBOFFERS = "WEB_JOBOFFERS";
            public const string WEB_HOLIDAY_WORKINGCALENDAR_ADMINISTRATOR = "WEB_HOLIDAY_WORKINGCALENDAR_ADMINISTRATOR";
            public const string WEB_FLEXIBLE_RETRIBUTION = "WEB_FLEXIBLE_RETRIBUTION";
            public const string WEB_FLEXIBLERECOMPENCETUI = "WEB_FLEXIBLERECOMPENCETUI";
            public const string WEB_PRJMYPROJECTS = "WEB_PRJMYPROJECTS";
            public const string WEB_PRJCOMPANYPROJECTS = "WEB_PRJCOMPANYPROJECTS";
            public const string WEB_PRJPROJECTAPPROVAL = "WEB_PRJPROJECTAPPROVAL";
            public const string WEB_PRJCOMPANYPROJECTSADV = "WEB_PRJCOMPANYPROJECTSADV";
            public const string WEB_PRJRESEARCHOFFICEAPPROVAL = "WEB_PRJRESEARCHOFFICEAPPROVAL";
            public const string WEB_PRJCENTERDIRECTORAPPROVAL = "WEB_PRJCENTERDIRECTORAPPROVAL";
            public const string COM_PROJECTS_ADMIN = "COM_PROJECTS_ADMIN";
            public const string WEB_PRJWORKTIME = "WEB_PRJWORKTIME";
            public const string WEB_PRJACTIONS = "WEB_PRJACTIONS";
            public const string WEB_PRJBUDGET = "WEB_PRJBUDGET";
            public const string WEB_PRJDOCUMENTS = "WEB_PRJDOCUMENTS";
            public const string WEB_PRJORGANIZATIONPROJECTS = "WEB_PRJORGANIZATIONPROJECTS";
            public const string WEB_PRJPROPOSALS = "WEB_PRJPROPOSALS";
            public const string WEB_EMPLOYEE_PERSONALDATA = "WEB_EMPLOYEE_PERSONALDATA";
            public const string WEB_EMPLOYEE_COLLABORATORSDATA = "WEB_EMPLOYEE_COLLABORATORSDATA";
            public const string WEB_JOB_JOBSTRUCTURE = "WEB_JOB_JOBSTRUCTURE";
            public const string WEB_TRAINING_ADMINISTRATOR = "WEB_TRAINING_ADMINISTRATOR";
            public const string WEB_TRAINING_COLLABORATORSTRAININGPLAN = "WEB_TRAINING_COLLABORATORSTRAININGPLAN";
            public const string WEB_TRAINING_CORPORATIVETRAININGPLAN = "WEB_TRAINING_CORPORATIVETRAININGPLAN";
            public const string WEB_TRAINING_EVALUATETRAINING = "WEB_TRAINING_EVALUATETRAINING";
            public const string WEB_TRAINING_MASTERCOURSES = "WEB_TRAINING_MASTERCOURSES";
            public const string WEB_TRAINING_PERSONALTRAININGPLAN = "WEB_TRAINING_PERSONALTRAININGPLAN";
            public const string WEB_TRAINING_PLANOFFER = "WEB_TRAINING_PLANOFFER";
            public const string WEB_TRAINING_TRAININGREQUEST = "WEB_TRAINING_TRAININGREQUEST";
            public const string WEB_EMPLOYEE_ENVIRONMENTPOLL = "WEB_EMPLOYEE_ENVIRONMENTPOLL";
            public const string WEB_EMPLOYEE_ENVIRONMENTPOLLVIEWREPORTS = "WEB_EMPLOYEE_ENVIRONMENTPOLLVIEWREPORTS";
            public const string WEB_EMPLOYEE_INFOREQUEST = "WEB_EMPLOYEE_INFOREQUEST";
            public const string WEB_DOCUMENT_ADMINISTRATOR = "WEB_DOCUMENT_ADMINISTRATOR";
            public const string WEB_DOCUMENT_DOCUMENTLIST = "WEB_DOCUMENT_DOCUMENTLIST";
            public const string WEB_JOB_JOBEMPLOYEESTRUCTURE = "WEB_JOB_JOBEMPLOYEESTRUCTURE";
            public const string WEB_EMPLOYEE_ADMINISTRATOR = "WEB_EMPLOYEE_ADMINISTRATOR";
            public const string WEB_EMPLOYEE_COMPETENCEPROFILE = "WEB_EMPLOYEE_COMPETENCEPROFILE";
            public const string WEB_EMPLOYEE_EMPLOYEEDIRECTORY = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY";
            public const string WEB_COMPETENCE_ADMINISTRATOR = "WEB_COMPETENCE_ADMINISTRATOR";
            public const string WEB_COMPETENCE_COMPETENCELIST = "WEB_COMPETENCE_COMPETENCELIST";
            public const string WEB_COMPETENCE_FORUMS = "WEB_COMPETENCE_FORUMS";
            public const string WEB_COMPETENCE_DEVELOPMENT = "WEB_COMPETENCE_DEVELOPMENT";
            public const string WEB_COMPETENCE_GLOBALAPPRAISAL = "WEB_COMPETENCE_GLOBALAPPRAISAL";
            public const string WEB_COMPETENCE_EVALUATEEMPLOYEE = "WEB_COMPETENCE_EVALUATEEMPLOYEE";
            public const string WEB_COMPETENCE_EVALUATEJOB = "WEB_COMPETENCE_EVALUATEJOB";
            public const string WEB_COMPETENCE_EVALUATEJOBPANELADMINISTRATOR = "WEB_COMPETENCE_EVALUATEJOBPANELADMINISTRATOR";
            public const string WEB_CUSTOM_MAILING = "WEB_CUSTOM_MAILING";
            public const string WEB_CUSTOM_PARAMS = "WEB_CUSTOM_PARAMS";
            public const string WEB_PROJECT_ADMINISTRATOR = "WEB_PROJECT_ADMINISTRATOR";
            public const string WEB_PROJECT_DIARY = "WEB_PROJECT_DIARY";
            public const string WEB_PROJECT_PROJECTLIST = "WEB_PROJECT_PROJECTLIST";
            public const string WEB_PROJECT_TIMETRACK = "WEB_PROJECT_TIMETRACK";
            public const string WEB_RESOURCE_ADMINISTRATOR = "WEB_RESOURCE_ADMINISTRATOR";
            public const string WEB_RESOURCE_RESOURCELIST = "WEB_RESOURCE_RESOURCELIST";
            public const string WEB_EMPLOYEE_EDAPOLL = "WEB_EMPLOYEE_EDAPOLL";
            public const string WEB_PROCESS_ADMINISTRATOR = "WEB_PROCESS_ADMINISTRATOR";
            public const string WEB_PROCESS_LIST = "WEB_PROCESS_LIST";
            public const string WEB_PROCESS_AUTOMATION = "WEB_PROCESS_AUTOMATION";
            public const string WEB_CAREERDEVELOPMENT = "WEB_CAREERDEVELOPMENT";
            public const string WEB_ORGCHART = "WEB_ORGCHART";

            //People Index
            public const string UsrPriv104PeoplePotential = "UsrPriv104PeoplePotential";
            public const string UsrPriv104PeopleSucession = "UsrPriv104PeopleSucession";
            public const string UsrPriv104PeopleAdminWebPhotos = "UsrPriv104PeopleAdminWebPhotos";

        }


        public struct Constraints
        {
            /// <summary>
            /// Upper length limit for a privilege name; for example, the 48-character
            /// WEB_RECOMPENCE_ADMINISTRATOR_VARIABLERETRIBUTION fits within it.
            /// </summary>
            public const int PrivilegeName_MAXLENGTH = 50;
        }

        #endregion

        /// <summary>
        /// Integer stored with the privilege; this class gives no meaning to particular values.
        /// </summary>
        private int _privilegeValue;
        /// <summary>
        /// Owning user, set separately from the key's UserId; nothing in this class ties the two
        /// together.
        /// </summary>
        private Gen_User _user;



        /// <summary>
        /// Parameterless constructor that NHibernate uses to create entities; the key is left to
        /// whatever the base class holds by default.
        /// </summary>
        public R_Gen_User_Privilege()
        {
        }

        /// <summary>
        /// Sets the key through the base ID, which UserId and PrivilegeName then read from.
        /// </summary>
        public R_Gen_User_Privilege(DomainObjectID id)
        {
            base.ID = id;
        }

        /// <summary>
        /// Read-only: the user id lives only in the key, so changing it means building a new
        /// DomainObjectID.
        /// </summary>
        public virtual Int32 UserId
        {
            get { return id.UserId; }
        }
        /// <summary>
        /// Read-only for the same reason as UserId; the name is part of the key and is not a
        /// separate field.
        /// </summary>
        public virtual String PrivilegeName
        {
            get { return id.PrivilegeName; }
        }
        public virtual Int32 PrivilegeValue
        {
            get { return _privilegeValue; }
            set { _privilegeValue = value; }
        }

        public virtual Gen_User User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Hashes by key alone, so two instances for the same user and privilege hash alike
        /// whatever their PrivilegeValue or User.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

    }

}
