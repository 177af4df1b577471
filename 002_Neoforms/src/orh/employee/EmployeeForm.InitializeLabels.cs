/*
 * Reads the employee form's display strings from a resource set named "labels" in a separate
 * assembly and stores each one in a field of the partial EmployeeForm class. The strings cover
 * toolbar captions and tooltips, field labels, tab titles, grid headers, column captions, list
 * literals and message texts. InitializeLabels loads that assembly by name, wraps it in a
 * ResourceManager kept in the rm field, then makes one GetString call per field. It sets no
 * control property itself, so any code that shows these texts depends on this method having run
 * first.
 */
namespace Neo.forms.orh.employee
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinTabControl;
	using integradbaccess.util;
    using Neo.forms;
    using Neo;
using System.Reflection;
using System.Data;

	public partial class EmployeeForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Fills the label and message fields in one pass and returns nothing. It needs the
        /// "labels" assembly to be loadable and to carry resources the manager can find. If either
        /// is missing, an exception leaves the method early: a load failure happens before any
        /// field is assigned, and a lookup failure stops at the first GetString call. Calling it
        /// again loads the assembly by name, replaces rm with a new manager and reassigns the
        /// fields. Because each lookup reads the current UI culture at call time, a re-run picks up
        /// texts for a culture that has changed since.
        /// </summary>
        private void InitializeLabels()
        {
            // The method name goes to Log.Write as a literal string together with Log.DEBUG, so it
            // must be edited by hand if the method is renamed. The call sits before the assembly
            // load, so it is made even when the load or a later lookup throws.
            Log.Write("EmployeeForm.InitializeLabels", Log.DEBUG);
            // Assembly.Load resolves "labels" as an assembly display name through the runtime's
            // normal binding rules, not as a file path. It does not return null. A missing,
            // unloadable or invalid assembly raises FileNotFoundException, FileLoadException or
            // BadImageFormatException. None of these is caught here, so the exception reaches the
            // caller and no label field is touched. The local RM only hands the loaded assembly to
            // the ResourceManager constructor.
            Assembly RM = Assembly.Load("labels");
            // With the base name "labels", the manager looks for a manifest resource called
            // "labels.resources" in that assembly, and for culture-specific sets in satellite
            // assemblies. Construction reads nothing yet; resources are located on the first
            // GetString call. With a current UI culture of es-ES, that call tries es-ES, then es,
            // then the neutral set. It throws MissingManifestResourceException only when no set in
            // that chain can be found. The manager is stored in the rm field, replacing any
            // earlier one.
            rm = new System.Resources.ResourceManager("labels", RM);
            // All lookups sit inside this block and share the one manager. Each lookup stands
            // alone. When the sets exist but none in the fallback chain holds a given name,
            // GetString returns null for that name without throwing. Only that field is left null,
            // and the calls after it still run. Names are matched case-sensitively, since no
            // IgnoreCase setting is made here. Each key in this method is spelled the same as the
            // field it fills.
            if (rm != null)
            {
                //Tab Toolbar
                this.EmployeeForm_ultraToolbarsManager_lblRefresh=rm.GetString("EmployeeForm_ultraToolbarsManager_lblRefresh");
                // Toolbar texts come in pairs: a caption key and the same key with a _ToolTip
                // suffix. The two are separate resource entries. A set that holds only the caption
                // still leaves the tooltip to fall back to a parent set, or to null if no set has
                // it; it never copies the caption.
                this.EmployeeForm_ultraToolbarsManager_lblRefresh_ToolTip = rm.GetString("EmployeeForm_ultraToolbarsManager_lblRefresh_ToolTip");
                // The save caption and tooltip follow the same pairing. A name missing from a
                // culture-specific set falls back to the neutral entry, so only the neutral set
                // has to hold every key, and other sets need only the names they translate.
                this.EmployeeForm_ultraToolbarsManager_lblSave=rm.GetString("EmployeeForm_ultraToolbarsManager_lblSave");
                this.EmployeeForm_ultraToolbarsManager_lblSave_ToolTip = rm.GetString("EmployeeForm_ultraToolbarsManager_lblSave_ToolTip");
                // Photo is the third toolbar pair read here. Like the others, its texts land only
                // in fields; nothing in this method copies them onto toolbar tools.
                this.EmployeeForm_ultraToolbarsManager_lblPhoto = rm.GetString("EmployeeForm_ultraToolbarsManager_lblPhoto");
                this.EmployeeForm_ultraToolbarsManager_lblPhoto_ToolTip = rm.GetString("EmployeeForm_ultraToolbarsManager_lblPhoto_ToolTip");
				
                //Tab Personal
                this.EmployeeForm_ultraGroupBoxHeader_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxHeader_lblTitle");
                // The Personal group reads label captions whose keys put an _Label suffix after
                // the control name, as in neoTxtName_Label. The field names repeat that suffix
                // exactly.
                this.EmployeeForm_lbl_neoTxtName_Label = rm.GetString("EmployeeForm_lbl_neoTxtName_Label");
                this.EmployeeForm_lbl_neoTxtSurname_Label = rm.GetString("EmployeeForm_lbl_neoTxtSurname_Label");
                // The work center key is spelled neoLstbxaWorkCenter, with an extra a, while the
                // area key just below uses neoLstbxArea. Lookups are exact, so the resource
                // entries must keep these spellings character for character.
                this.EmployeeForm_lbl_neoLstbxaWorkCenter_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaWorkCenter_Label");
                this.EmployeeForm_lbl_neoLstbxArea_Label = rm.GetString("EmployeeForm_lbl_neoLstbxArea_Label");
                // The code label is read with the same _Label pattern as name and surname. Its
                // position among them has no effect, since each assignment depends only on the
                // manager and its own key.
                this.EmployeeForm_lbl_neoTxtCode_Label = rm.GetString("EmployeeForm_lbl_neoTxtCode_Label");
                // This key has neither the lbl_ part nor the _Label suffix. It holds a message
                // text that is stored next to the Personal labels and fetched the same way.
                this.EmployeeForm_strFillNameOrSurname = rm.GetString("EmployeeForm_strFillNameOrSurname");
				
                //Handicap
                this.EmployeeForm_lbl_lblHandicappedPercentage = rm.GetString("EmployeeForm_lbl_lblHandicappedPercentage");
                // The handicap group mixes a label key with the lbl_ prefix and a check box key
                // with the cb_ prefix. The prefix is simply part of the resource name and does not
                // change how the string is fetched.
                this.EmployeeForm_cb_cbIsHandicapped = rm.GetString("EmployeeForm_cb_cbIsHandicapped");
				
                //messageNoWorkCenterDefined
                this.MDIMain_str_strNoWorkCenterDefined = rm.GetString("MDIMain_str_strNoWorkCenterDefined");
				
				
                //Tab Order
                this.EmployeeForm_lnk_lnkPersonalInfo = rm.GetString("EmployeeForm_lnk_lnkPersonalInfo");
                // Link captions are read in the order Personal, CV, Professional, Competence,
                // Salary. Their tooltips are read as Competence, CV, Personal, Professional,
                // Salary. The order has no effect, since each call only reads the shared manager
                // and writes its own field.
                this.EmployeeForm_lnk_lnkCVInfo = rm.GetString("EmployeeForm_lnk_lnkCVInfo");
                this.EmployeeForm_lnk_lnkProfessionalInfo = rm.GetString("EmployeeForm_lnk_lnkProfessionalInfo");
                this.EmployeeForm_lnk_lnkCompetenceInfo = rm.GetString("EmployeeForm_lnk_lnkCompetenceInfo");
                this.EmployeeForm_lnk_lnkSalaryInfo = rm.GetString("EmployeeForm_lnk_lnkSalaryInfo");
                // Each link tooltip uses the _ToolTip suffix, with a capital T, after the same
                // base name as its caption.
                this.EmployeeForm_lnk_lnkCompetenceInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkCompetenceInfo_ToolTip");
                this.EmployeeForm_lnk_lnkCVInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkCVInfo_ToolTip");
                this.EmployeeForm_lnk_lnkPersonalInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkPersonalInfo_ToolTip");
                this.EmployeeForm_lnk_lnkProfessionalInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkProfessionalInfo_ToolTip");
                this.EmployeeForm_lnk_lnkSalaryInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkSalaryInfo_ToolTip");
				
                //Tab salary
                this.EmployeeForm_lnk_lnkCostsInfo = rm.GetString("EmployeeForm_lnk_lnkCostsInfo");
                // The costs link and its tooltip follow the caption-plus-_ToolTip pattern of the
                // links above, but sit under their own heading.
                this.EmployeeForm_lnk_lnkCostsInfo_ToolTip = rm.GetString("EmployeeForm_lnk_lnkCostsInfo_ToolTip");

				
                //Personal Data
                this.EmployeeForm_ultraGroupBoxPersonalData_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxPersonalData_lblTitle");
                // Two group box titles for contact data are read with distinct keys:
                // PersonalContactData here and PersonalContact just below. Each fills its own
                // field, so each needs its own resource entry, and neither one falls back to the
                // other.
                this.EmployeeForm_ultraGroupBoxPersonalContactData_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxPersonalContactData_lblTitle");

                this.EmployeeForm_ultraGroupBoxPersonalContact_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxPersonalContact_lblTitle");
                // Identity labels follow. The card ID and health ID keys differ only in their
                // middle word, so a mistyped key leaves its field null rather than picking up the
                // other text.
                this.EmployeeForm_lbl_neoTxtCardID_Label = rm.GetString("EmployeeForm_lbl_neoTxtCardID_Label");
                this.EmployeeForm_lbl_neoTxtHealthID_Label = rm.GetString("EmployeeForm_lbl_neoTxtHealthID_Label");
                this.EmployeeForm_lbl_neoLstbxCivilState_Label = rm.GetString("EmployeeForm_lbl_neoLstbxCivilState_Label");
                this.EmployeeForm_lbl_neoLstbxSex_Label = rm.GetString("EmployeeForm_lbl_neoLstbxSex_Label");
                this.EmployeeForm_lbl_neoDatepickerBirth_Label = rm.GetString("EmployeeForm_lbl_neoDatepickerBirth_Label");
                // Nac1 and Nac2 are two independent keys for two list box labels. Neither value is
                // derived from the other, and either may be null on its own.
                this.EmployeeForm_lbl_neoLstbxaNac1_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaNac1_Label");
                this.EmployeeForm_lbl_neoLstbxaNac2_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaNac2_Label");

                //Personal Contact Data
                this.EmployeeForm_lbl_neoTxtPersonalPhone_Label = rm.GetString("EmployeeForm_lbl_neoTxtPersonalPhone_Label");
                this.EmployeeForm_lbl_neoTxtPersonalMobile_Label = rm.GetString("EmployeeForm_lbl_neoTxtPersonalMobile_Label");
                this.EmployeeForm_lbl_neoTxtPersonalEmail_Label = rm.GetString("EmployeeForm_lbl_neoTxtPersonalEmail_Label");
                // A button caption with the btn_ prefix sits among the contact labels. Like its
                // key, its field name has no _Label suffix.
                this.EmployeeForm_btn_btnEmailPersonal = rm.GetString("EmployeeForm_btn_btnEmailPersonal");
                this.EmployeeForm_lbl_neoTxtAddress_Label = rm.GetString("EmployeeForm_lbl_neoTxtAddress_Label");
                this.EmployeeForm_lbl_neoTxtCity_Label = rm.GetString("EmployeeForm_lbl_neoTxtCity_Label");
                // The address block labels for city, region and postal code are plain _Label
                // lookups with no ordering dependency between them.
                this.EmployeeForm_lbl_neoTxtRegion_Label = rm.GetString("EmployeeForm_lbl_neoTxtRegion_Label");
                this.EmployeeForm_lbl_neoTxtPostal_Label = rm.GetString("EmployeeForm_lbl_neoTxtPostal_Label");

                // This message is fetched along with the labels but under a str_ key. It is a full
                // text rather than a caption and, like the rest, follows the current UI culture in
                // effect at the moment of the call.
                this.EmployeeForm_str_strEmailNotValid = rm.GetString("EmployeeForm_str_strEmailNotValid");

                //Professional Data
                this.EmployeeForm_ultraGroupBoxProfessionalData_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxProfessionalData_lblTitle");
                // Professional data reads two group box titles back to back. Then come list box
                // labels whose keys mostly use the neoLstbxa prefix.
                this.EmployeeForm_ultraGroupBoxProfessionalContact_lblTitle = rm.GetString("EmployeeForm_ultraGroupBoxProfessionalContact_lblTitle");

                this.EmployeeForm_lbl_neoLstbxaIntCat_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaIntCat_Label");
                this.EmployeeForm_lbl_neoLstbxaCostCenter_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaCostCenter_Label");
                this.EmployeeForm_lbl_neoLstbxaLevel_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaLevel_Label");
                this.EmployeeForm_lbl_neoLstbxaContract_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaContract_Label");
                // Contribution, category, group and potential labels are single lookups each. A
                // missing entry nulls only the field it belongs to.
                this.EmployeeForm_lbl_neoLstbxaContribution_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaContribution_Label");
                this.EmployeeForm_lbl_neoLstbxaProfCat_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaProfCat_Label");
                this.EmployeeForm_lbl_neoLstbxaProfGroup_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaProfGroup_Label");
                this.EmployeeForm_lbl_neoLstbxaPotential_Label = rm.GetString("EmployeeForm_lbl_neoLstbxaPotential_Label");
                // The professional phone, extension, mobile, fax and email labels mirror the
                // personal contact ones but use their own keys. The two sets can therefore hold
                // different texts.
                this.EmployeeForm_lbl_neoTxtProfessionalPhone_Label = rm.GetString("EmployeeForm_lbl_neoTxtProfessionalPhone_Label");
                this.EmployeeForm_lbl_neoTxtExtension_Label = rm.GetString("EmployeeForm_lbl_neoTxtExtension_Label");
                this.EmployeeForm_lbl_neoTxtProfessionalMobile_Label = rm.GetString("EmployeeForm_lbl_neoTxtProfessionalMobile_Label");
                this.EmployeeForm_lbl_neoTxtFax_Label = rm.GetString("EmployeeForm_lbl_neoTxtFax_Label");
                this.EmployeeForm_lbl_neoTxtProfessionalEmail_Label = rm.GetString("EmployeeForm_lbl_neoTxtProfessionalEmail_Label");
                // This professional email button caption pairs with the personal email button read
                // earlier. Both use the btn_ prefix with no _Label suffix.
                this.EmployeeForm_btn_btnEmailProfessional = rm.GetString("EmployeeForm_btn_btnEmailProfessional");


				
                //Jobs
                this.EmployeeForm_lbl_messageJobsOnlyOneActiveJobAllowed = rm.GetString("EmployeeForm_lbl_messageJobsOnlyOneActiveJobAllowed");
				
                //messageNoNacionalityCenterDefined
                this.MDIMain_str_strNoNacionalityCenterDefined = rm.GetString("MDIMain_str_strNoNacionalityCenterDefined");
				
                //Tab messages
                this.MDIMain_str_strNoInternalCategoryDefined = rm.GetString("MDIMain_str_strNoInternalCategoryDefined");
                // These message keys start with MDIMain_, yet they are read into this form's
                // fields. The prefix is only part of the name in the shared labels set, and this
                // form holds a field of its own for each text.
                this.MDIMain_str_strNoCostCenterDefined = rm.GetString("MDIMain_str_strNoCostCenterDefined");
                this.MDIMain_str_strNoLevelsDefined = rm.GetString("MDIMain_str_strNoLevelsDefined");
                this.MDIMain_str_strNoCotizationGroupDefined = rm.GetString("MDIMain_str_strNoCotizationGroupDefined");
                this.MDIMain_str_strNoProfCatDefined = rm.GetString("MDIMain_str_strNoProfCatDefined");
                // The group closes with the professional category and professional group messages,
                // which are read the same way as the internal category, cost center, levels and
                // contribution group ones before them.
                this.MDIMain_str_strNoProfGroupDefined = rm.GetString("MDIMain_str_strNoProfGroupDefined");
				
				
                //Status
                this.EmployeeForm_lbl_lblModified = rm.GetString("EmployeeForm_lbl_lblModified");
                // Three status texts (modified, consolidated, undefined) are read as plain labels.
                // This method reads all three unconditionally and chooses none of them.
                this.EmployeeForm_lbl_lblConsolidated = rm.GetString("EmployeeForm_lbl_lblConsolidated");
                this.EmployeeForm_lbl_lblUndefined = rm.GetString("EmployeeForm_lbl_lblUndefined");
				
                //messages tabs


			    //Personal
                this.EmployeeForm_ultraTabControl_tabPersonalInfo_title = rm.GetString("EmployeeForm_ultraTabControl_tabPersonalInfo_title");
			    //Professional
                this.EmployeeForm_ultraTabControl_tabProfessionalInfo_title = rm.GetString("EmployeeForm_ultraTabControl_tabProfessionalInfo_title");
			    //Family
                this.EmployeeForm_ultraTabControl_tabFamilyInfo_title = rm.GetString("EmployeeForm_ultraTabControl_tabFamilyInfo_title");
			    //Qualifications
                this.EmployeeForm_ultraTabControl_tabQualifications_title = rm.GetString("EmployeeForm_ultraTabControl_tabQualifications_title");
			    //Languages
                this.EmployeeForm_ultraTabControl_tabLanguages_title = rm.GetString("EmployeeForm_ultraTabControl_tabLanguages_title");
			    //ExtTraining 
                this.EmployeeForm_ultraTabControl_tabExtTraining_title = rm.GetString("EmployeeForm_ultraTabControl_tabExtTraining_title");
			    //ExtExperience
                this.EmployeeForm_ultraTabControl_tabExtExperience_title = rm.GetString("EmployeeForm_ultraTabControl_tabExtExperience_title");
			    //Remarks
                this.EmployeeForm_ultraTabControl_tabRemarks_title = rm.GetString("EmployeeForm_ultraTabControl_tabRemarks_title");
			    //Jobs
                this.EmployeeForm_ultraTabControl_tabJobHistory_title = rm.GetString("EmployeeForm_ultraTabControl_tabJobHistory_title");
			    //Files 
                this.EmployeeForm_ultraTabControl_tabFiles_title = rm.GetString("EmployeeForm_ultraTabControl_tabFiles_title");
			    //Contracts
                this.EmployeeForm_ultraTabControl_tabContracts_title = rm.GetString("EmployeeForm_ultraTabControl_tabContracts_title");
			    //Competences
                this.EmployeeForm_ultraTabControl_tabCompetences_title = rm.GetString("EmployeeForm_ultraTabControl_tabCompetences_title");
			    //Salary
                this.EmployeeForm_ultraTabControl_tabSalary_title = rm.GetString("EmployeeForm_ultraTabControl_tabSalary_title");
			    //SalaryChart
                this.EmployeeForm_ultraTabControl_tabSalaryChart_title = rm.GetString("EmployeeForm_ultraTabControl_tabSalaryChart_title");
                //CompetencesChart
                this.EmployeeForm_ultraTabControl_tabCompetencesChart_title = rm.GetString("EmployeeForm_ultraTabControl_tabCompetencesChart_title");
                //Costs
                this.EmployeeForm_ultraTabControl_tabCosts_title = rm.GetString("EmployeeForm_ultraTabControl_tabCosts_title");

				
                //Family 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_Header");
				
                // The family grid reads one key per column, each ending in _column_ and an
                // upper-case column name such as _column_TYPE. Thirteen column captions are read
                // here, from TYPE to IRPF. The grid header key was read just before them.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_TYPE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_TYPE");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAME");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SURNAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SURNAME");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC1 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC1");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC2 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC2");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_CARDID = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_CARDID");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SEX = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SEX");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHDATE");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHPLACE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHPLACE");
                // The adoption date and birth country keys sit between birthplace and handicap.
                // This order mirrors the assignments only; it does not place the columns anywhere.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_ADOPTIONDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_ADOPTIONDATE");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHCOUNTRY = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHCOUNTRY");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_HANDICAP = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_HANDICAP");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_IRPF = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_IRPF");
				
                //grid messages family
                this.EmployeeForm_uGrid_confirmRefreshFamilyInfoMessage = rm.GetString("EmployeeForm_uGrid_confirmRefreshFamilyInfoMessage");
				
                // This message key also carries the neoUltraGridFamilyInfo prefix and is fetched
                // exactly like the column captions above it.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_EmailAlreadyExistsMessage = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_EmailAlreadyExistsMessage");

                //Literals
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeBrother = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeBrother");
                // The family type literals are seven separate entries, from TypeBrother to
                // TypeMother, read in alphabetical order of their suffix. Any list built from them
                // has to arrange them itself.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildren = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildren");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildrenCompanion = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildrenCompanion");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCompanion = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCompanion");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCouple = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCouple");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeFather = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeFather");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeMother = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeMother");
				
                // The two gender literals are independent entries. A missing one leaves only its
                // own field null.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderMale = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderMale");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderFemale = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderFemale");
				
                // The handicap literals are four keys whose suffixes are the numbers 0, 33, 65 and
                // 133 as written. Each is an ordinary text lookup, and the numbers are just part
                // of the key.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap0 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap0");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap33 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap33");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap65 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap65");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap133 = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap133");
				
                // The IRPF literals are three keys, NotImportant, Medium and Entire, read as plain
                // texts with no value attached.
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfNotImportant = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfNotImportant");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfMedium = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfMedium");
                this.EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfEntire = rm.GetString("EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfEntire");
				
                // Seven civil status texts follow. Their keys use str_civilStatus_ and lack the
                // family grid prefix used by the literals above.
                this.EmployeeForm_str_civilStatus_Married = rm.GetString("EmployeeForm_str_civilStatus_Married");
                this.EmployeeForm_str_civilStatus_Single = rm.GetString("EmployeeForm_str_civilStatus_Single");
                this.EmployeeForm_str_civilStatus_Divorced = rm.GetString("EmployeeForm_str_civilStatus_Divorced");
                this.EmployeeForm_str_civilStatus_Separated = rm.GetString("EmployeeForm_str_civilStatus_Separated");
                this.EmployeeForm_str_civilStatus_Widow = rm.GetString("EmployeeForm_str_civilStatus_Widow");
                this.EmployeeForm_str_civilStatus_Partners = rm.GetString("EmployeeForm_str_civilStatus_Partners");
                this.EmployeeForm_str_civilStatus_Cohabiting = rm.GetString("EmployeeForm_str_civilStatus_Cohabiting");
				
				
                //Qualifications 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridQualifications_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_NAME");
                // The Qualifications grid reads six column keys, NAME through REMARKS. Its CENTER
                // key is spelled with -ER, which matters because the Contracts grid below uses
                // CENTRE.
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_CENTER = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_CENTER");
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_BEGINDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_BEGINDATE");
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_ENDDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_ENDDATE");
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_STATUS = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_STATUS");
                this.EmployeeForm_uGrid_neoUltraGridQualifications_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridQualifications_column_REMARKS");
				
                //grid messages qualifications
                this.EmployeeForm_uGrid_confirmRefreshQualificationsMessage = rm.GetString("EmployeeForm_uGrid_confirmRefreshQualificationsMessage");
				
				
                //Languages 
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridLanguage_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_column_NAME");
                // In the Languages grid the columns are read before the header, unlike the other
                // grids. The order makes no difference because no lookup depends on another.
                this.EmployeeForm_uGrid_neoUltraGridLanguage_column_READ = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_column_READ");
                this.EmployeeForm_uGrid_neoUltraGridLanguage_column_WRITE = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_column_WRITE");
                this.EmployeeForm_uGrid_neoUltraGridLanguage_column_SPEAK = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_column_SPEAK");
                this.EmployeeForm_uGrid_neoUltraGridLanguage_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_column_REMARKS");
				//Header
                this.EmployeeForm_uGrid_neoUltraGridLanguage_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_Header");
				//grid messages languages
                this.EmployeeForm_uGrid_neoUltraGridLanguage_LanguageAlreadyExists = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_LanguageAlreadyExists");
                // Two language messages close the group. Their keys end in a message name appended
                // to the grid prefix, with no str_ marker.
                this.EmployeeForm_uGrid_neoUltraGridLanguage_NoMoreLanguagesAvailables = rm.GetString("EmployeeForm_uGrid_neoUltraGridLanguage_NoMoreLanguagesAvailables");
				
				
                //ExtTraining 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_NAME");
                // The ExtTraining grid reads six column keys, NAME through REMARKS, after its
                // header.
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_COURSE = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_COURSE");
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_CENTER = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_CENTER");
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_DATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_DATE");
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_HOURS = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_HOURS");
                this.EmployeeForm_uGrid_neoUltraGridExtTraining_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtTraining_column_REMARKS");


                //ExtExperience 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_NAME");
                // The ExtExperience grid reads nine column keys: NAME, SECTOR, COMPANY, FUNCTION,
                // JOB, BEGINDATE, ENDDATE, COUNTRY and REMARKS.
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_SECTOR = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_SECTOR");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_COMPANY = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_COMPANY");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_FUNCTION = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_FUNCTION");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_JOB = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_JOB");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_BEGINDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_BEGINDATE");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_ENDDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_ENDDATE");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_COUNTRY = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_COUNTRY");
                this.EmployeeForm_uGrid_neoUltraGridExtExperience_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridExtExperience_column_REMARKS");


                //Remarks 
				//Label
                this.EmployeeForm_lbl_lblRRHHremarks = rm.GetString("EmployeeForm_lbl_lblRRHHremarks");
                // The two remark labels, lblRRHHremarks above and lblEmployeeRemarks here, are
                // plain lookups whose keys keep their exact spelling and casing.
                this.EmployeeForm_lbl_lblEmployeeRemarks = rm.GetString("EmployeeForm_lbl_lblEmployeeRemarks");


                //Jobs
				//Header
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_Header");
                // Job history column keys drop the _column_ part used by the other grids; for
                // example, the key is _JOBNAME, not _column_JOBNAME. The field names drop it too,
                // so the resource entries must use that shorter form. Eight such keys are read
                // here.
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE");
                // The OCUPATION key is matched exactly as spelled. A resource entry with any other
                // spelling would not be found.
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT");
				//grid messages jobs
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob");
                // The job history messages use a str prefix after the grid name. They are read as
                // whole texts and do not depend on the column captions above.
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob");
                // The job form title key uses the lbl_ prefix without the grid name, although it
                // is read among the job history messages.
                this.EmployeeForm_lbl_lblJobFormTitle = rm.GetString("EmployeeForm_lbl_lblJobFormTitle");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob");
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate");
                // The invalid dates message here is a separate key from the one read later for the
                // Contracts grid. Each grid gets its own text.
                this.EmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates = rm.GetString("EmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates");



                //Files 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridFiles_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_Header");
				//String
                this.EmployeeForm_uGrid_neoUltraGridFiles_lblPublic = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_lblPublic");
                // The Files grid reads public and private labels before its columns. They are two
                // independent keys.
                this.EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridFiles_column_NAME = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_column_NAME");
                // Five file column keys are read, NAME through STATUS. The message that follows
                // keeps the grid prefix and a str marker.
                this.EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION");
                this.EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE");
                this.EmployeeForm_uGrid_neoUltraGridFiles_column_DATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_column_DATE");
                this.EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS");
                this.EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile = rm.GetString("EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile");
				
				
                //Contracts 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridContracts_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_INDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_INDATE");
                // The Contracts grid reads eight column keys, INDATE through REMARKS. Its CENTRE
                // key uses -RE and is a different entry from the CENTER keys of other grids.
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_INREASON = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_INREASON");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON");
                this.EmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS");

				//grid messages contracts
                this.EmployeeForm_lbl_ContractStartDateAlreadyExistsMessage = rm.GetString("EmployeeForm_lbl_ContractStartDateAlreadyExistsMessage");
                // Of the three contract messages, two use the lbl_ prefix with no grid name and
                // the last keeps the grid prefix. All three are plain lookups.
                this.EmployeeForm_lbl_ContractOpenAlreadyExists = rm.GetString("EmployeeForm_lbl_ContractOpenAlreadyExists");
                this.EmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates = rm.GetString("EmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates");
                

                //Competences 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridCompetences_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_GROUP = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_GROUP");
                // The Competences grid reads seven column keys, GROUP through REMARKS. LEVEL and
                // LEVELS are distinct entries, so each needs its own text.
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_SUBGROUP = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_SUBGROUP");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_COMPETENCE = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_COMPETENCE");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_ISCOMPULSORY = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_ISCOMPULSORY");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVEL = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVEL");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVELS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVELS");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_column_REMARKS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_column_REMARKS");
                // This competence label is fetched after the columns with the lbl_ marker in its
                // key.
                this.EmployeeForm_uGrid_neoUltraGridCompetences_lbl_MaxLevelPassed = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_lbl_MaxLevelPassed");
				
                // There are five competence level texts, Level0 to Level4, and each is its own
                // entry. Adding a sixth would need both a new field and a new resource entry.
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0 = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1 = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2 = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3 = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4 = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4");
                // This click-on-stars text carries the Competences grid prefix. A second key with
                // the same ending but only the EmployeeForm_str_ prefix is read further down into
                // a different field.
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel");
                // The yes and no texts are separate entries stored under the Competences grid
                // prefix.
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strYes = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strYes");
                this.EmployeeForm_uGrid_neoUltraGridCompetences_strNo = rm.GetString("EmployeeForm_uGrid_neoUltraGridCompetences_strNo");
				
                //Salary 
				//Header
                this.EmployeeForm_uGrid_neoUltraGridSalary_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_Header");
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_BEGINDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_BEGINDATE");
                // The Salary grid reads ten column keys in this run, BEGINDATE through Year. Year
                // keeps mixed case in both its key and its field.
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_ENDDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_ENDDATE");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_GROSSSALARY = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_GROSSSALARY");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_BASESALARY = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_BASESALARY");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_EARNEDSALARY = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_EARNEDSALARY");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEESS = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEESS");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_COMPANYSS = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_COMPANYSS");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEEIRPF = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEEIRPF");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_SALARYCOSTCOMPANY = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_SALARYCOSTCOMPANY");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_Year = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_Year");
				
                //Salary messages
                this.EmployeeForm_lbl_messageSalaryActiveEmployeeMustHaveOnlyOneOpen = rm.GetString("EmployeeForm_lbl_messageSalaryActiveEmployeeMustHaveOnlyOneOpen");
                // These salary rule messages use lbl_ keys without the grid prefix. Each is
                // fetched on its own.
                this.EmployeeForm_lbl_messageSalaryHistoricEmployeeMustHaveAllClosed = rm.GetString("EmployeeForm_lbl_messageSalaryHistoricEmployeeMustHaveAllClosed");
                this.EmployeeForm_lbl_messageSalaryBeginDateAlreadyExist = rm.GetString("EmployeeForm_lbl_messageSalaryBeginDateAlreadyExist");

                this.EmployeeForm_lbl_messageSalaryDatesOverride = rm.GetString("EmployeeForm_lbl_messageSalaryDatesOverride");
                this.EmployeeForm_lbl_messageSalaryDatesOverride = rm.GetString("EmployeeForm_lbl_messageSalaryDatesOverride");
                // The remaining salary column keys (TOTAL2, OTHERS2, OTHERS1, INSURANCE, BONUS,
                // TOTAL1 and VARIABLE) come after the messages and in no column order. Their place
                // here has no bearing on where any column appears.
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL2 = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL2");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS2 = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS2");

                this.EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS1 = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS1");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_INSURANCE = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_INSURANCE");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_BONUS = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_BONUS");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL1 = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL1");
                this.EmployeeForm_uGrid_neoUltraGridSalary_column_VARIABLE = rm.GetString("EmployeeForm_uGrid_neoUltraGridSalary_column_VARIABLE");


                //Salary chart messages
                this.EmployeeForm_salaryChart_chartTitle = rm.GetString("EmployeeForm_salaryChart_chartTitle");
                // The salary chart strings cover a title, two axis texts and two series names. All
                // are plain lookups that this method does not apply to any chart.
                this.EmployeeForm_salaryChart_chartAxisX = rm.GetString("EmployeeForm_salaryChart_chartAxisX");
                this.EmployeeForm_salaryChart_chartAxisY = rm.GetString("EmployeeForm_salaryChart_chartAxisY");
                this.EmployeeForm_salaryChart_chartSerieName_Employee = rm.GetString("EmployeeForm_salaryChart_chartSerieName_Employee");
                this.EmployeeForm_salaryChart_chartSerieName_EmployeeSameLevel = rm.GetString("EmployeeForm_salaryChart_chartSerieName_EmployeeSameLevel");
                // The chart button tooltip keys end in _Tooltip with a lower-case t, unlike the
                // _ToolTip keys elsewhere. Because lookups are case-sensitive, the entries must
                // use this exact casing.
                this.EmployeeForm_btn_btnSalaryChartFilter = rm.GetString("EmployeeForm_btn_btnSalaryChartFilter");
                this.EmployeeForm_btn_btnSalaryChartExportImage = rm.GetString("EmployeeForm_btn_btnSalaryChartExportImage");
                this.EmployeeForm_btn_btnSalaryChartExportImage_Tooltip = rm.GetString("EmployeeForm_btn_btnSalaryChartExportImage_Tooltip");
                this.EmployeeForm_btn_btnSalaryChartFilter_Tooltip = rm.GetString("EmployeeForm_btn_btnSalaryChartFilter_Tooltip");
                // The export success and failure messages are two separate keys, OK and FAIL, in
                // upper case.
                this.EmployeeForm_salaryChart_msgExportToImageOK = rm.GetString("EmployeeForm_salaryChart_msgExportToImageOK");
                this.EmployeeForm_salaryChart_msgExportToImageFAIL = rm.GetString("EmployeeForm_salaryChart_msgExportToImageFAIL");

                this.EmployeeForm_lbl_messageSalaryEndDateOpenAlreadyExists = rm.GetString("EmployeeForm_lbl_messageSalaryEndDateOpenAlreadyExists");
                // This chart prompt key uses msgconfirm with a lower-case c. It is a different
                // entry from the grid-level confirmOpenExcelFile key read later.
                this.EmployeeForm_salaryChart_msgconfirmOpenExcelFile = rm.GetString("EmployeeForm_salaryChart_msgconfirmOpenExcelFile");

                //Competences chart messages
                this.EmployeeForm_competencesChart_LegendEmployeeLevel = rm.GetString("EmployeeForm_competencesChart_LegendEmployeeLevel");
                // The competences chart reads legend texts for employee and job level, then labels
                // and button texts, all under the competencesChart or btn_ names.
                this.EmployeeForm_competencesChart_LegendJobLevel = rm.GetString("EmployeeForm_competencesChart_LegendJobLevel");
                this.EmployeeForm_competencesChart_lbl_lblCompetenceChartSelectJob = rm.GetString("EmployeeForm_competencesChart_lbl_lblCompetenceChartSelectJob");
                this.EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory = rm.GetString("EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory");
                this.EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory_Tooltip = rm.GetString("EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory_Tooltip");
                this.EmployeeForm_lbl_lblCompetencesChartCompetences = rm.GetString("EmployeeForm_lbl_lblCompetencesChartCompetences");
                this.EmployeeForm_lbl_lblCompetencesChartScore = rm.GetString("EmployeeForm_lbl_lblCompetencesChartScore");
                // This full-screen button tooltip uses the _ToolTip casing and is read before its
                // caption, which has no effect on either value.
                this.EmployeeForm_btn_btnShowCompChartFullScreen_ToolTip = rm.GetString("EmployeeForm_btn_btnShowCompChartFullScreen_ToolTip");
                this.EmployeeForm_btn_btnShowCompChartFullScreen = rm.GetString("EmployeeForm_btn_btnShowCompChartFullScreen");
							
                //development plan
                this.EmployeeForm_ultraTabControl_tabDevelopmentPlan_title = rm.GetString("EmployeeForm_ultraTabControl_tabDevelopmentPlan_title");
                // The development plan reads its tab title, then column keys with the _column_
                // part, starting with PERIOD.
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_PERIOD = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_PERIOD");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_COMPETENCE = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_COMPETENCE");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOB = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOB");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMPLEVEL = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMPLEVEL");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOBLEVEL = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOBLEVEL");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DESCRIPTION = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DESCRIPTION");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EXPECTEDRESULTS = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EXPECTEDRESULTS");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_OBTAINEDRESULTS = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_OBTAINEDRESULTS");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMLEVELAFTERPLAN = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMLEVELAFTERPLAN");
                // Four level literals, Basic to Expert, belong to the development plan. They are
                // separate from the five competence level texts read earlier.
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Basic = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Basic");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Medium = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Medium");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Advanced = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Advanced");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Expert = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Expert");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DATE");
                // UPDATEPROFILE has a caption key and a _Tooltip key with a lower-case t, as with
                // the salary chart buttons.
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE_Tooltip = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE_Tooltip");

                // These development plan messages carry the grid prefix and a message name. The
                // DETAILS column key after them is read the same way despite its position.
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSaveDevTab = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSaveDevTab");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageEnterEmpLevelAfterPlan = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageEnterEmpLevelAfterPlan");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSureToUpdateProfile = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSureToUpdateProfile");
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DETAILS = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DETAILS");

                // These two str_ keys lack a grid prefix. strClickOnStarsToChangeLevel here is not
                // the Competences grid key of the same ending.
                this.EmployeeForm_str_strIsACompromise = rm.GetString("EmployeeForm_str_strIsACompromise");
                this.EmployeeForm_str_strClickOnStarsToChangeLevel = rm.GetString("EmployeeForm_str_strClickOnStarsToChangeLevel");
                // The columnNoEdit key has no underscore between column and NoEdit and must be
                // matched exactly.
                this.EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit = rm.GetString("EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit");



                //Costs 
				//Columns
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_Year = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_Year");
                // The Costs grid reads twelve column keys, Year through TOTAL. Its header is read
                // after them, at the end of the group.
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_BEGINDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_BEGINDATE");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_ENDDATE = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_ENDDATE");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_GROSS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_GROSS");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_VARIABLE = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_VARIABLE");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_SOCIALSECURITY = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_SOCIALSECURITY");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_ACCIDENTS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_ACCIDENTS");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_TRAINING = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_TRAINING");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_BONUS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_BONUS");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_MEDICALINSURANCE = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_MEDICALINSURANCE");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_OTHERS = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_OTHERS");
                this.EmployeeForm_uGrid_neoUltraGridCosts_column_TOTAL = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_column_TOTAL");
                this.EmployeeForm_uGrid_neoUltraGridCosts_Header = rm.GetString("EmployeeForm_uGrid_neoUltraGridCosts_Header");

                //Costs message
                this.EmployeeForm_lbl_messageCostsEndDateOpenAlreadyExists = rm.GetString("EmployeeForm_lbl_messageCostsEndDateOpenAlreadyExists");

                // The costs rule messages mirror the salary ones but use their own keys. Changing
                // one set of texts does not affect the other.
                this.EmployeeForm_lbl_messageCostsActiveEmployeeMustHaveOnlyOneOpen = rm.GetString("EmployeeForm_lbl_messageCostsActiveEmployeeMustHaveOnlyOneOpen");
                this.EmployeeForm_lbl_messageCostsBeginDateAlreadyExist = rm.GetString("EmployeeForm_lbl_messageCostsBeginDateAlreadyExist");
                this.EmployeeForm_lbl_messageCostsHistoricEmployeeMustHaveAllClosed = rm.GetString("EmployeeForm_lbl_messageCostsHistoricEmployeeMustHaveAllClosed");



                //Common string
                this.EmployeeForm_str_wrongData = rm.GetString("EmployeeForm_str_wrongData");

                //EmployeeForm messages
                this.EmployeeForm_lbl_SaveChangesMessage = rm.GetString("EmployeeForm_lbl_SaveChangesMessage");
                // The save confirmation, success and error messages are three independent lookups
                // shared by the whole form.
                this.EmployeeForm_lbl_ChangesSavedOkMessage = rm.GetString("EmployeeForm_lbl_ChangesSavedOkMessage");
                this.EmployeeForm_lbl_messageSaveError = rm.GetString("EmployeeForm_lbl_messageSaveError");
				
                //GRID messages
				//Delete
                this.EmployeeForm_uGrid_confirmDeleteMessage = rm.GetString("EmployeeForm_uGrid_confirmDeleteMessage");
                // This grid-level Excel prompt sits among the delete and undo confirmations. Its
                // key differs from the salary chart's msgconfirmOpenExcelFile.
                this.EmployeeForm_uGrid_confirmOpenExcelFile = rm.GetString("EmployeeForm_uGrid_confirmOpenExcelFile");
				//Undo
                this.EmployeeForm_uGrid_confirmUndoMessage = rm.GetString("EmployeeForm_uGrid_confirmUndoMessage");
                ////Check records
                this.EmployeeForm_lbl_StartDateGreaterEndDateMessage = rm.GetString("EmployeeForm_lbl_StartDateGreaterEndDateMessage");
				
                //Labels
                this.EmployeeForm_uGrid_groupByLabel = rm.GetString("EmployeeForm_uGrid_groupByLabel");
				
                // Export to Excel messages
                this.EmployeeForm_saveDlg_saveExcelDialog_Title = rm.GetString("EmployeeForm_saveDlg_saveExcelDialog_Title");
                // The two Excel error messages follow the save dialog title. Their keys have no
                // lbl_ or str_ marker.
                this.EmployeeForm_strErrorExportToExcel = rm.GetString("EmployeeForm_strErrorExportToExcel");
                this.EmployeeForm_strErrorOpenExcel = rm.GetString("EmployeeForm_strErrorOpenExcel");

                //files grid open column button
                this.EmployeeForm_gridFiles_btn_btnViewFile_Text = rm.GetString("EmployeeForm_gridFiles_btn_btnViewFile_Text");
                // The view-file button texts use _Text and _ToolTipText suffixes, unlike the
                // _ToolTip pairs used elsewhere. The entries must match these suffixes.
                this.EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText = rm.GetString("EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText");

                // Photo.
                this.EmployeeForm_str_strEmpPhotoSizeExceeded = rm.GetString("EmployeeForm_str_strEmpPhotoSizeExceeded");

                //  Exp. Extra.
                this.EmployeeForm_str_strMustDefineExtExpAdmItems = rm.GetString("EmployeeForm_str_strMustDefineExtExpAdmItems");

                //  Qualification.
                this.EmployeeForm_str_strMustDefineQualificationsAdmItems = rm.GetString("EmployeeForm_str_strMustDefineQualificationsAdmItems");

                // Code. 
                this.EmployeeForm_msg_msgCodeAlreadyUsed = rm.GetString("EmployeeForm_msg_msgCodeAlreadyUsed");
                // The code messages use a msg_ marker, and the photo format message read next uses
                // str_. The marker is only part of each key.
                this.EmployeeForm_msg_msgQuestionSaveSameCode = rm.GetString("EmployeeForm_msg_msgQuestionSaveSameCode");
                this.EmployeeForm_str_strEmpPhotoBadFormat = rm.GetString("EmployeeForm_str_strEmpPhotoBadFormat");


                // This key spells neoultraGridFiles with a lower-case u, while the other Files
                // keys use neoUltraGridFiles. Since lookups are case-sensitive, the resource entry
                // must keep the lower-case form to be found.
                this.EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen = rm.GetString("EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen");
            }
        }

    }
}
