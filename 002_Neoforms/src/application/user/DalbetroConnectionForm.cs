/*
 * Shows a fixed-size dialog that collects account credentials, company details and one contact
 * person. It registers or updates that account through DalbetroIntegration and then saves every
 * value as a system option in the local database. The constructor builds the controls, loads
 * localized text from the "labels" resource assembly, fills the sector and country lists and, in
 * edit mode, preloads the saved options. Changing the country refills the province list from
 * _provinceList. btnAccept_Click runs a chain of local checks, then the remote checks, then the
 * local writes. _isFirstRegistry decides between registering and editing. _closeWithoutAsk lets a
 * successful save close the form without the confirmation that FormClosing otherwise asks for
 * during a first registration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Neo.classes.integration;

namespace Neo.forms.application.user
{
    public partial class DalbetroConnectionForm : Form
    {
        #region LabelValues
        /// <summary>
        /// ResourceManager over the assembly named "labels". InitializeLabels creates it and is the
        /// only method in this class that reads from it.
        /// </summary>
        private System.Resources.ResourceManager rm;

        //TITULOS
        String DalbetroConnectionForm_title;
        /// <summary>
        /// Caption and tooltip for the save button. LoadI18N puts this caption on btnAccept, and
        /// the constructor swaps it for DalbetroConnectionForm_btn_btnRegister when the form opens
        /// for a first registration.
        /// </summary>
        String DalbetroConnectionForm_btn_btnSave;
        String DalbetroConnectionForm_btn_btnSave_Tooltip;
        String DalbetroConnectionForm_btn_btnCancel;
        String DalbetroConnectionForm_btn_btnCancel_Tooltip;

        String DalbetroConnectionForm_neotitle_Subtitle;

        String DalbetroConnectionForm_strError;
        String DalbetroConnectionForm_strSucces;
        
        /// <summary>
        /// Field captions. LoadI18N copies them into the Label property of the matching NeoTextBox
        /// or NeoListBox, replacing the placeholder captions the designer sets, such as "lblLogin".
        /// </summary>
        String DalbetroConnectionForm_lbl_lblUser;
        String DalbetroConnectionForm_lbl_lblPasswd;
        String DalbetroConnectionForm_lbl_lblCompany;
        String DalbetroConnectionForm_lbl_lblNumEmployees;
        String DalbetroConnectionForm_lbl_lblSector;
        String DalbetroConnectionForm_lbl_lblCIF;
        String DalbetroConnectionForm_lbl_lblRegMercantil;
        String DalbetroConnectionForm_lbl_lblAddress;
        String DalbetroConnectionForm_lbl_lblCity;
        String DalbetroConnectionForm_lbl_lblPostalCode;
        String DalbetroConnectionForm_lbl_lblPhone;
        String DalbetroConnectionForm_lbl_lblFax;

        /// <summary>
        /// Titles for the three group boxes (credentials, company, contact person), assigned in
        /// LoadI18N.
        /// </summary>
        String DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials;
        String DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative;
        String DalbetroConnectionForm_lbl_lblultraGroupBoxContact;

        /// <summary>
        /// Validation messages. Each failing check in btnAccept_Click shows one of these through
        /// NeoUtils.NeoMessage.ShowInfo and returns before anything is sent or stored.
        /// </summary>
        String DalbetroConnectionForm_str_strFillCompulsoryFields;
        String DalbetroConnectionForm_str_strNumEmployeesMustBeANumber;
        String DalbetroConnectionForm_str_strWrongUserOrPass;
        String DalbetroConnectionForm_str_strEmailNotValid;
        /// <summary>
        /// Shown when insertUserEmpresa returns Status -1.
        /// </summary>
        String DalbetroConnectionForm_str_strPassDontMachUser;
        /// <summary>
        /// Generic failure text. It is used when the edit-mode credential check returns -1, and for
        /// any negative insert status that has no message of its own.
        /// </summary>
        String DalbetroConnectionForm_str_strCantCompleteOperation;
        String DalbetroConnectionForm_str_strPassAndConfirmDontMatch;
        /// <summary>
        /// Used both as the caption of tbPasswdConfirm and as the text of label1 in the credentials
        /// box.
        /// </summary>
        String DalbetroConnectionForm_lbl_lblPassConfirm;

        String DalbetroConnectionForm_btn_btnDelete;
        String DalbetroConnectionForm_btn_btnDelete_Tooltip;
        String DalbetroConnectionForm_str_strDeleteConfirm;
        /// <summary>
        /// Shown during a first registration when the login address already exists remotely and the
        /// typed password does not match it.
        /// </summary>
        String DalbetroConnectionForm_str_strMailAlreadyExists;
        String DalbetroConnectionForm_str_SaveOK;

        String CompetenceForm_lbl_lblPrivacyContent;

        String DalbetroConnectionForm_lbl_lblName;
        String DalbetroConnectionForm_lbl_lblSurname;
        String DalbetroConnectionForm_lbl_lblJob;
        String DalbetroConnectionForm_lbl_lblEmail;

        String DalbetroConnectionForm_lbl_lblPerson1;
        String DalbetroConnectionForm_lbl_lblPerson2;
        String DalbetroConnectionForm_lbl_lblInfoSupport;

        /// <summary>
        /// These two messages are chosen between after userMailExists returns -1, depending on
        /// whether a plain web request succeeds.
        /// </summary>
        String DalbetroConnectionForm_str_strInternetNotAvailable;
        String DalbetroConnectionForm_str_strDalbetroNotAvailable;

        String DalbetroConnectionForm_lbl_tab1;
        String DalbetroConnectionForm_lbl_tab2;
        String DalbetroConnectionForm_lbl_tab3;
        String DalbetroConnectionForm_lbl_lblCompulsory;
        String DalbetroConnectionForm_cb_cbRecieveBonusInfo;
        String DalbetroConnectionForm_lbl_lblInfoAboutCompany;
        String DalbetroConnectionForm_lbl_lblContactPersonData;
        String DalbetroConnectionForm_lbl_lblContactPersonJob;
        String DalbetroConnectionForm_lbl_lblJobInfoExample;
        String DalbetroConnectionForm_lbl_lblWebPage;
        String DalbetroConnectionForm_lbl_lblCountry;

        /// <summary>
        /// Tooltip texts. In the resource text a '$' marks a line break; LoadI18N replaces it
        /// before attaching the text to controls through ultraToolTipManager1.
        /// </summary>
        String DalbetroConnectionForm_UltraToolTipInfo_tbLogin;
        String DalbetroConnectionForm_UltraToolTipInfo_tbPasswd;
        String DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm;
        String DalbetroConnectionForm_UltraToolTipInfo_tbCompany;
        String DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps;
        String DalbetroConnectionForm_UltraToolTipInfo_cmbSector;
        String DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters;
        String DalbetroConnectionForm_UltraToolTipInfo_tbCIF;
        String DalbetroConnectionForm_UltraToolTipInfo_tbAddress;
        String DalbetroConnectionForm_UltraToolTipInfo_tbCity;
        String DalbetroConnectionForm_UltraToolTipInfo_tbPostal;
        String DalbetroConnectionForm_UltraToolTipInfo_tbCountry;
        String DalbetroConnectionForm_UltraToolTipInfo_tbWebPage;
        String DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson;
        String DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob;
        String DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone;
        String DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail;

        /// <summary>
        /// Initial text for tbContactPersonJob. In edit mode the stored job value overwrites it.
        /// </summary>
        String DalbetroConnectionForm_str_JobDefault;
        String DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber;
        String DalbetroConnectionForm_btn_btnRegister;
        /// <summary>
        /// Question asked by DalbetroConnectionForm_FormClosing when the user tries to close a
        /// first registration before it has been saved.
        /// </summary>
        String DalbetroConnectionForm_str_strClose;

        /// <summary>
        /// Shown when the contact email fails the email pattern. A bad login address uses
        /// DalbetroConnectionForm_str_strEmailNotValid instead.
        /// </summary>
        String DalbetroConnectionForm_str_strContactPersonEmailNotValid;
        String DalbetroConnectionForm_str_strPhoneNotValid;

        String DalbetroConnectionForm_str_strGeneralManager;
        String DalbetroConnectionForm_str_strGeneralManagerLowerCase;
        String DalbetroConnectionForm_str_strCIFNotValid;
        /// <summary>
        /// Shown when the contact name or surname contains a comma. The comma separates the two
        /// parts in the stored contact-person option.
        /// </summary>
        String DalbetroConnectionForm_str_strCommaCharacterNotAllowed;
        String DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname;

        String DalbetroConnectionForm_lbl_lblProvince;
        String DalbetroConnectionForm_UltraToolTipInfo_cmbProvince;

        /// <summary>
        /// Loads the "labels" assembly and reads each string by a key equal to its field name.
        /// ResourceManager.GetString returns null for a key the resources lack, so a missing entry
        /// leaves that field null. LoadI18N calls this method first, because every text it assigns
        /// comes from these fields.
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the resources
            System.Reflection.Assembly theLabels = System.Reflection.Assembly.Load("labels");
            // GetString looks up resources with base name "labels" inside the loaded assembly,
            // using the current UI culture.
            rm = new System.Resources.ResourceManager("labels", theLabels);
            //TITULOS
            if (rm != null)
            {
                DalbetroConnectionForm_title = rm.GetString("DalbetroConnectionForm_title");
                DalbetroConnectionForm_btn_btnSave = rm.GetString("DalbetroConnectionForm_btn_btnSave");
                DalbetroConnectionForm_btn_btnSave_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnSave_Tooltip");
                DalbetroConnectionForm_btn_btnCancel = rm.GetString("DalbetroConnectionForm_btn_btnCancel");
                DalbetroConnectionForm_btn_btnCancel_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnCancel_Tooltip");

                DalbetroConnectionForm_neotitle_Subtitle = rm.GetString("DalbetroConnectionForm_neotitle_Subtitle");

                DalbetroConnectionForm_strError = rm.GetString("DalbetroConnectionForm_strError");
                DalbetroConnectionForm_strSucces = rm.GetString("DalbetroConnectionForm_strSucces");

                DalbetroConnectionForm_lbl_lblUser = rm.GetString("DalbetroConnectionForm_lbl_lblUser");
                DalbetroConnectionForm_lbl_lblPasswd = rm.GetString("DalbetroConnectionForm_lbl_lblPasswd");
                DalbetroConnectionForm_lbl_lblCompany = rm.GetString("DalbetroConnectionForm_lbl_lblCompany");
                DalbetroConnectionForm_lbl_lblNumEmployees = rm.GetString("DalbetroConnectionForm_lbl_lblNumEmployees");
                DalbetroConnectionForm_lbl_lblSector = rm.GetString("DalbetroConnectionForm_lbl_lblSector");
                DalbetroConnectionForm_lbl_lblCIF = rm.GetString("DalbetroConnectionForm_lbl_lblCIF");
                DalbetroConnectionForm_lbl_lblRegMercantil = rm.GetString("DalbetroConnectionForm_lbl_lblRegMercantil");
                DalbetroConnectionForm_lbl_lblAddress = rm.GetString("DalbetroConnectionForm_lbl_lblAddress");
                DalbetroConnectionForm_lbl_lblCity = rm.GetString("DalbetroConnectionForm_lbl_lblCity");
                DalbetroConnectionForm_lbl_lblPostalCode = rm.GetString("DalbetroConnectionForm_lbl_lblPostalCode");
                DalbetroConnectionForm_lbl_lblPhone = rm.GetString("DalbetroConnectionForm_lbl_lblPhone");
                DalbetroConnectionForm_lbl_lblFax = rm.GetString("DalbetroConnectionForm_lbl_lblFax");

                DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials");
                DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative");
                DalbetroConnectionForm_lbl_lblultraGroupBoxContact = rm.GetString("DalbetroConnectionForm_lbl_lblultraGroupBoxContact");

                DalbetroConnectionForm_str_strFillCompulsoryFields = rm.GetString("DalbetroConnectionForm_str_strFillCompulsoryFields");
                DalbetroConnectionForm_str_strNumEmployeesMustBeANumber = rm.GetString("DalbetroConnectionForm_str_strNumEmployeesMustBeANumber");
                DalbetroConnectionForm_str_strWrongUserOrPass = rm.GetString("DalbetroConnectionForm_str_strWrongUserOrPass");
                DalbetroConnectionForm_str_strEmailNotValid = rm.GetString("DalbetroConnectionForm_str_strEmailNotValid");
                DalbetroConnectionForm_str_strPassDontMachUser = rm.GetString("DalbetroConnectionForm_str_strPassDontMachUser");
                DalbetroConnectionForm_str_strCantCompleteOperation = rm.GetString("DalbetroConnectionForm_str_strCantCompleteOperation");
                DalbetroConnectionForm_str_strPassAndConfirmDontMatch = rm.GetString("DalbetroConnectionForm_str_strPassAndConfirmDontMatch");
                DalbetroConnectionForm_lbl_lblPassConfirm = rm.GetString("DalbetroConnectionForm_lbl_lblPassConfirm");
                DalbetroConnectionForm_btn_btnDelete = rm.GetString("DalbetroConnectionForm_btn_btnDelete");
                DalbetroConnectionForm_btn_btnDelete_Tooltip = rm.GetString("DalbetroConnectionForm_btn_btnDelete_Tooltip");
                DalbetroConnectionForm_str_strDeleteConfirm = rm.GetString("DalbetroConnectionForm_str_strDeleteConfirm");
                DalbetroConnectionForm_str_strMailAlreadyExists = rm.GetString("DalbetroConnectionForm_str_strMailAlreadyExists");

                DalbetroConnectionForm_str_SaveOK = rm.GetString("DalbetroConnectionForm_str_SaveOK");

                // This key carries another form's prefix. It is read from the same resource set as
                // the rest.
                CompetenceForm_lbl_lblPrivacyContent = rm.GetString("CompetenceForm_lbl_lblPrivacyContent");

                DalbetroConnectionForm_lbl_lblName = rm.GetString("DalbetroConnectionForm_lbl_lblName");
                DalbetroConnectionForm_lbl_lblSurname = rm.GetString("DalbetroConnectionForm_lbl_lblSurname");
                DalbetroConnectionForm_lbl_lblJob = rm.GetString("DalbetroConnectionForm_lbl_lblJob");
                DalbetroConnectionForm_lbl_lblEmail = rm.GetString("DalbetroConnectionForm_lbl_lblEmail");
                DalbetroConnectionForm_lbl_lblPerson1 = rm.GetString("DalbetroConnectionForm_lbl_lblPerson1");
                DalbetroConnectionForm_lbl_lblPerson2 = rm.GetString("DalbetroConnectionForm_lbl_lblPerson2");

                DalbetroConnectionForm_str_strInternetNotAvailable = rm.GetString("DalbetroConnectionForm_str_strInternetNotAvailable");
                DalbetroConnectionForm_str_strDalbetroNotAvailable = rm.GetString("DalbetroConnectionForm_str_strDalbetroNotAvailable");

                DalbetroConnectionForm_lbl_tab1 = rm.GetString("DalbetroConnectionForm_lbl_tab1");
                DalbetroConnectionForm_lbl_tab2 = rm.GetString("DalbetroConnectionForm_lbl_tab2");
                DalbetroConnectionForm_lbl_tab3 = rm.GetString("DalbetroConnectionForm_lbl_tab3");
                DalbetroConnectionForm_lbl_lblCompulsory = rm.GetString("DalbetroConnectionForm_lbl_lblCompulsory");
                DalbetroConnectionForm_cb_cbRecieveBonusInfo = rm.GetString("DalbetroConnectionForm_cb_cbRecieveBonusInfo");
                DalbetroConnectionForm_lbl_lblInfoAboutCompany = rm.GetString("DalbetroConnectionForm_lbl_lblInfoAboutCompany");
                DalbetroConnectionForm_lbl_lblContactPersonData = rm.GetString("DalbetroConnectionForm_lbl_lblContactPersonData");
                DalbetroConnectionForm_lbl_lblContactPersonJob = rm.GetString("DalbetroConnectionForm_lbl_lblContactPersonJob");
                DalbetroConnectionForm_lbl_lblJobInfoExample = rm.GetString("DalbetroConnectionForm_lbl_lblJobInfoExample");
                DalbetroConnectionForm_lbl_lblInfoSupport = rm.GetString("DalbetroConnectionForm_lbl_lblInfoSupport");
                DalbetroConnectionForm_lbl_lblWebPage = rm.GetString("DalbetroConnectionForm_lbl_lblWebPage");
                DalbetroConnectionForm_lbl_lblCountry = rm.GetString("DalbetroConnectionForm_lbl_lblCountry");

                DalbetroConnectionForm_UltraToolTipInfo_tbLogin = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbLogin");
                DalbetroConnectionForm_UltraToolTipInfo_tbPasswd = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPasswd");
                DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm");
                DalbetroConnectionForm_UltraToolTipInfo_tbCompany = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCompany");
                DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps");
                DalbetroConnectionForm_UltraToolTipInfo_cmbSector = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_cmbSector");
                DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters");
                DalbetroConnectionForm_UltraToolTipInfo_tbCIF = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCIF");
                DalbetroConnectionForm_UltraToolTipInfo_tbAddress = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbAddress");
                DalbetroConnectionForm_UltraToolTipInfo_tbCity = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCity");
                DalbetroConnectionForm_UltraToolTipInfo_tbPostal = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbPostal");
                DalbetroConnectionForm_UltraToolTipInfo_tbCountry = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbCountry");
                DalbetroConnectionForm_UltraToolTipInfo_tbWebPage = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbWebPage");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone");
                DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail");

                DalbetroConnectionForm_str_JobDefault = rm.GetString("DalbetroConnectionForm_str_JobDefault");
                DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber = rm.GetString("DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber");
                DalbetroConnectionForm_btn_btnRegister = rm.GetString("DalbetroConnectionForm_btn_btnRegister");
                DalbetroConnectionForm_str_strClose = rm.GetString("DalbetroConnectionForm_str_strClose");

                DalbetroConnectionForm_str_strContactPersonEmailNotValid = rm.GetString("DalbetroConnectionForm_str_strContactPersonEmailNotValid");
                DalbetroConnectionForm_str_strPhoneNotValid = rm.GetString("DalbetroConnectionForm_str_strPhoneNotValid");

                DalbetroConnectionForm_str_strGeneralManager = rm.GetString("DalbetroConnectionForm_str_strGeneralManager");
                DalbetroConnectionForm_str_strGeneralManagerLowerCase = rm.GetString("DalbetroConnectionForm_str_strGeneralManagerLowerCase");
                DalbetroConnectionForm_str_strCIFNotValid = rm.GetString("DalbetroConnectionForm_str_strCIFNotValid");
                 DalbetroConnectionForm_str_strCommaCharacterNotAllowed= rm.GetString("DalbetroConnectionForm_str_strCommaCharacterNotAllowed");
                 DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname");

                 DalbetroConnectionForm_lbl_lblProvince = rm.GetString("DalbetroConnectionForm_lbl_lblProvince");
                 DalbetroConnectionForm_UltraToolTipInfo_cmbProvince = rm.GetString("DalbetroConnectionForm_UltraToolTipInfo_cmbProvince");
                    
            }
        }

        /// <summary>
        /// Applies the localized strings to the window title, the button, the field captions, the
        /// group titles and the tooltips. It writes to controls created in InitializeComponent, so
        /// the constructor calls it only after that method.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();
            this.Text = DalbetroConnectionForm_title;
            // The constructor later replaces this caption with the register caption when
            // _isFirstRegistry is true.
            btnAccept.Text = DalbetroConnectionForm_btn_btnSave;
            tbLogin.Label = DalbetroConnectionForm_lbl_lblUser;
            tbCompany.Label = DalbetroConnectionForm_lbl_lblCompany;
            tbNumEmployees.Label = DalbetroConnectionForm_lbl_lblNumEmployees;
            cmbSector.Label = DalbetroConnectionForm_lbl_lblSector;
            tbCIF.Label = DalbetroConnectionForm_lbl_lblCIF;
            tbAddress.Label = DalbetroConnectionForm_lbl_lblAddress;
            tbCity.Label = DalbetroConnectionForm_lbl_lblCity;
            tbPostalCode.Label = DalbetroConnectionForm_lbl_lblPostalCode;
            tbContactPersonPhone.Label = DalbetroConnectionForm_lbl_lblPhone;
            lblCompulsory.Text = DalbetroConnectionForm_lbl_lblCompulsory;

            tbContactPersonDataName.Label = DalbetroConnectionForm_lbl_lblName;
            tbContactPersonDataSurname.Label = DalbetroConnectionForm_lbl_lblSurname;
            lblInfoSupport.Text = DalbetroConnectionForm_lbl_lblInfoSupport;

            cbRecieveBonusInfo.Text = DalbetroConnectionForm_cb_cbRecieveBonusInfo;
            lblInfoAboutCompany.Text = DalbetroConnectionForm_lbl_lblInfoAboutCompany;
            tbContactPersonJob.Label = DalbetroConnectionForm_lbl_lblContactPersonJob;
            tbWebPage.Label = DalbetroConnectionForm_lbl_lblWebPage;
            cmbCountry.Label = DalbetroConnectionForm_lbl_lblCountry;
            cmbProvince.Label = DalbetroConnectionForm_lbl_lblProvince;
            tbContactPersonEmail.Label = DalbetroConnectionForm_lbl_lblEmail;

            ultraGroupBoxCredentials.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxCredentials;
            ultraGroupBoxAdministrative.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxAdministrative;
            ultraGroupBoxPersonContact.Text = DalbetroConnectionForm_lbl_lblultraGroupBoxContact;


            tbPasswd.Label = DalbetroConnectionForm_lbl_lblPasswd;
            tbPasswdConfirm.Label = DalbetroConnectionForm_lbl_lblPassConfirm;
            // label1 sits beside the confirm box with designer-fixed text, so it is given the same
            // localized caption as the box.
            label1.Text = DalbetroConnectionForm_lbl_lblPassConfirm;

            // btnAccept uses the standard WinForms ToolTip, which appears on hover. The fields use
            // ultraToolTipManager1, whose tips the Entered handlers open explicitly on focus.
            toolTip1.SetToolTip(this.btnAccept, DalbetroConnectionForm_btn_btnSave_Tooltip);
            // Each tooltip text has '$' turned into Environment.NewLine; for example
            // "first$second" is shown on two lines.
            ultraToolTipManager1.SetUltraToolTip(this.tbLogin, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbLogin.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbPasswd, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbPasswd.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbPasswdConfirm, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbPasswdConfirm.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbCompany, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCompany.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbNumEmployees, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbNumEmps.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.cmbSector, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_cmbSector.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbNumWorkCenters, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbNumWorkCenters.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbCIF, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCIF.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbAddress, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbAddress.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbCity, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCity.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbPostalCode, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbPostal.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.cmbCountry, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbCountry.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.cmbProvince, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_cmbProvince.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbWebPage, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbWebPage.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbContactPersonDataName, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPerson.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbContactPersonDataSurname, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonSurname.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbContactPersonJob, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonJob.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbContactPersonPhone, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonPhone.Replace("$", Environment.NewLine) });
            ultraToolTipManager1.SetUltraToolTip(this.tbContactPersonEmail, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo { ToolTipText = DalbetroConnectionForm_UltraToolTipInfo_tbContactPersonEmail.Replace("$", Environment.NewLine) });


            // Prefills the job field. Because this runs before the constructor's edit-mode load, a
            // stored job replaces it. On a first registration the prefilled text also meets the
            // non-empty job check in btnAccept_Click unless the user clears it.
            tbContactPersonJob.Text = DalbetroConnectionForm_str_JobDefault;
        }
        #endregion


        /// <summary>
        /// Country items of type "EC", filled by BindCountry. cmbCountry_SelectionChanged searches
        /// this list to turn the selected tag (an ItemCode) into the country's ID.
        /// </summary>
        List<integradbaccess.Domain.Gen_AdministrationItem> _countryList = new List<integradbaccess.Domain.Gen_AdministrationItem>();
        /// <summary>
        /// All items of type "EP", filled by BindCountry. cmbCountry_SelectionChanged filters them
        /// by Parent.ID to build the province choices.
        /// </summary>
        List<integradbaccess.Domain.Gen_AdministrationItem> _provinceList = new List<integradbaccess.Domain.Gen_AdministrationItem>();

        /// <summary>
        /// isFirstRegistry true opens the form for a new registration; false opens it to edit the
        /// saved account. The order is: build controls, localize, set an AutoPopDelay of 200000 ms
        /// (200 seconds) so that focus-opened tooltips stay up, fill the lists, then load the
        /// stored values.
        /// </summary>
        public DalbetroConnectionForm(bool isFirstRegistry)
        {
            InitializeComponent();
            LoadI18N();

            //Para que no se cierre el tooltip con el mensaje, ponemos un tiempo que se puede considerar infinito para el autopop del tooltip
            ultraToolTipManager1.AutoPopDelay = 200000;
            // Read later by btnAccept_Click, to choose the register or update path, and by
            // DalbetroConnectionForm_FormClosing, to decide whether to ask before closing.
            _isFirstRegistry = isFirstRegistry;
            // Form icon taken from the project's resources.
            Icon = Neo.Properties.Resources._16_E2_ICO;
            // Both lists are filled before the stored tags are assigned below, so the sector and
            // country tags name items that already exist in those boxes.
            BindSectors();
            BindCountry();
            if(_isFirstRegistry)
            {
                btnAccept.Text = DalbetroConnectionForm_btn_btnRegister;
            }
            // Edit mode. Values are preloaded only when the stored user ID option is non-empty.
            // Otherwise the fields stay blank apart from the job default, and the login box stays
            // enabled.
            if(!_isFirstRegistry)
            {
                // The NHSession wraps all the option reads and is disposed when the using block
                // ends.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    //Si el usuario está registrado en Dalbetro, cargamos cargamos cada uno de los todos los datos, en caso contrario, no cargamos nada
                    integradbaccess.Domain.Gen_SystemOption _UserID = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                    if ((!string.IsNullOrEmpty(_UserID.Value)))
                    {
                        // Each option is loaded by its own key; btnAccept_Click later rewrites the
                        // same keys.
                        integradbaccess.Domain.Gen_SystemOption _Email = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_LOGIN");
                        integradbaccess.Domain.Gen_SystemOption _Passwd = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");
                        integradbaccess.Domain.Gen_SystemOption _RecieveBonusInfo = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_RECIEVETRAININGBONUSINFO");
                        integradbaccess.Domain.Gen_SystemOption _Company = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_COMPANY");
                        integradbaccess.Domain.Gen_SystemOption _NumEmployees = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_NUMEMPLOYEES");
                        integradbaccess.Domain.Gen_SystemOption _SectorID = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_SECTORID");
                        integradbaccess.Domain.Gen_SystemOption _NumWorkCenters = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_NUMWORKCENTERS");
                        integradbaccess.Domain.Gen_SystemOption _CIF = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CIF");
                        integradbaccess.Domain.Gen_SystemOption _Address = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ADDRESS");
                        integradbaccess.Domain.Gen_SystemOption _City = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CITY");
                        integradbaccess.Domain.Gen_SystemOption _PostalCode = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_POSTALCODE");
                        integradbaccess.Domain.Gen_SystemOption _Country = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_COUNTRY");
                        integradbaccess.Domain.Gen_SystemOption _WebPage = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_WEBPAGE");
                        integradbaccess.Domain.Gen_SystemOption _ContactPersonData = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONDATA");
                        integradbaccess.Domain.Gen_SystemOption _ContactPersonJob = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONJOB");
                        integradbaccess.Domain.Gen_SystemOption _ContactPersonPhone = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONPHONE");
                        integradbaccess.Domain.Gen_SystemOption _ContactPersonEmail = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONEMAIL");
                        integradbaccess.Domain.Gen_SystemOption _Province = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PROVINCE");
                        
                        tbLogin.Text = _Email.Value;
                        // The stored password is decrypted with RijndaelMethod and placed in both
                        // password boxes. This way the password/confirm comparison in
                        // btnAccept_Click passes unless the user edits one of them.
                        tbPasswd.Text = integradbaccess.util.RijndaelMethod.Decrypt(_Passwd.Value, "ENCRYPTION_KEY_PLACEHOLDER");
                        tbPasswdConfirm.Text = integradbaccess.util.RijndaelMethod.Decrypt(_Passwd.Value, "ENCRYPTION_KEY_PLACEHOLDER");
                        tbCompany.Text = _Company.Value;
                        tbNumEmployees.Text = _NumEmployees.Value;
                        // A null or empty stored value becomes the "" tag, which matches the blank
                        // first item that BindSectors adds. btnAccept_Click rejects that blank
                        // item until a sector is chosen.
                        cmbSector.SelectedItemTag = string.IsNullOrEmpty(_SectorID.Value) ? "" : _SectorID.Value;
                        tbNumWorkCenters.Text = _NumWorkCenters.Value;
                        tbCIF.Text = _CIF.Value;
                        tbAddress.Text = _Address.Value;
                        tbCity.Text = _City.Value;
                        tbPostalCode.Text = _PostalCode.Value;
                        // Same rule for country; the "" tag selects the blank entry added by
                        // BindCountry.
                        cmbCountry.SelectedItemTag = string.IsNullOrEmpty(_Country.Value) ? "" : _Country.Value;
                        // cmbProvince holds only its blank entry until cmbCountry_SelectionChanged
                        // fills it for a country. This assignment therefore relies on the country
                        // selection above having populated the province list.
                        cmbProvince.SelectedItemTag = string.IsNullOrEmpty(_Province.Value) ? "" : _Province.Value;

                        tbWebPage.Text = _WebPage.Value;
                        // btnAccept_Click stores the contact person as "name,surname". For
                        // example, "First,Last" is split into "First" for the name box and "Last"
                        // for the surname box.
                        tbContactPersonDataName.Text = _ContactPersonData.Value.Split(',')[0];
                        tbContactPersonDataSurname.Text = _ContactPersonData.Value.Split(',')[1];
                        tbContactPersonPhone.Text = _ContactPersonPhone.Value;
                        tbContactPersonJob.Text = _ContactPersonJob.Value;
                        tbContactPersonEmail.Text = _ContactPersonEmail.Value;
                        // The flag is stored as "1" or "0"; any value other than "1" unchecks the
                        // box. The designer makes the box checked by default, so a first
                        // registration starts with it ticked.
                        if (_RecieveBonusInfo.Value == "1")
                        {
                            cbRecieveBonusInfo.Checked = true;
                        }
                        else
                        {
                            cbRecieveBonusInfo.Checked = false;
                        }
                        // The login is locked in edit mode. btnAccept_Click uses this text to find
                        // the local Gen_User by login, so it stays the saved address.
                        tbLogin.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills cmbSector with a blank item followed by every top-level competence area except the
        /// one named "Competencias". Each item's tag is the area's ID as text. The query runs in
        /// its own NHSession, and the list is used after the session closes.
        /// </summary>
        private void BindSectors()
        {

            List<integradbaccess.Domain.Orh_Com_CompetenceArea> list;
            
            using (new IntegraDBAccess.Core.NHSession())
            {
                Dictionary<string, object> atribs = new Dictionary<string, object>();
                // The only filter passed to ListByProperties maps "Parent" to null.
                atribs.Add("Parent", null);
                list = new integradbaccess.DataAccess.Orh_Com_CompetenceAreaDao().ListByProperties(atribs);
            }

            // Blank first item with "" for both text and tag; the required-field check in
            // btnAccept_Click treats this tag as "no sector".
            cmbSector.AddItem("", "");
            foreach (integradbaccess.Domain.Orh_Com_CompetenceArea comArea in list)
               {
                   // Exact, case-sensitive name comparison.
                   if (comArea.Name != "Competencias")
                   {
                       this.cmbSector.AddItem(comArea.Name, comArea.ID.ToString());
                   }
               }

               // Starts on the blank item, so a new form begins with no sector chosen.
               cmbSector.SelectedItemIndex = 0;
        }


        /// <summary>
        /// Loads countries and provinces in one NHSession. It fills cmbCountry with a blank item
        /// followed by each country (text Name, tag ItemCode). cmbProvince gets only its blank item
        /// here; its real entries come from cmbCountry_SelectionChanged.
        /// </summary>
        private void BindCountry()
        {
            using (new IntegraDBAccess.Core.NHSession())
            {
                _countryList = new integradbaccess.DataAccess.Gen_AdministrationItemDao().ListByType("EC");
                _provinceList = new integradbaccess.DataAccess.Gen_AdministrationItemDao().ListByType("EP");
            }

            // Blank entries with a "" tag, which btnAccept_Click treats as "not chosen" for both
            // country and province.
            cmbCountry.AddItem("", "");

            cmbProvince.AddItem("", "");

            foreach (integradbaccess.Domain.Gen_AdministrationItem comArea in _countryList)
            {
                this.cmbCountry.AddItem(comArea.Name, comArea.ItemCode);
            }

            // Starts on the blank country.
            cmbCountry.SelectedItemIndex = 0;
         }



        #region acciones ventana
        /// <summary>
        /// Runs the checks in order, and each check shows a message and returns at its first
        /// failure. Next come the remote checks and the insertUserEmpresa call. Only when the
        /// returned Status is 1 or 2 are the options and the local user written. The form then
        /// closes with DialogResult.Yes.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("DalbetroConnectionForm.btnAccept_Click", integradbaccess.util.Log.DEBUG);
            // Required fields: login, company, city, sector, country, password, contact name,
            // surname, job, phone, contact email and province. Text is trimmed, so spaces alone
            // count as empty. CIF, address, postal code, both counts and web page are optional at
            // this point.
            if (string.IsNullOrEmpty(tbLogin.Text.Trim()) ||
                string.IsNullOrEmpty(tbCompany.Text.Trim()) ||
                string.IsNullOrEmpty(tbCity.Text.Trim()) ||
                cmbSector.SelectedItemTag == "" ||
                cmbCountry.SelectedItemTag == "" ||
                string.IsNullOrEmpty(tbPasswd.Text.Trim()) ||
                string.IsNullOrEmpty(tbContactPersonDataName.Text.Trim()) ||
                string.IsNullOrEmpty(tbContactPersonDataSurname.Text.Trim()) ||
                string.IsNullOrEmpty(tbContactPersonJob.Text.Trim()) ||
                string.IsNullOrEmpty(tbContactPersonPhone.Text.Trim()) ||
                string.IsNullOrEmpty(tbContactPersonEmail.Text.Trim()) ||
                cmbProvince.SelectedItemTag == "" 
                )
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strFillCompulsoryFields);
                return;
            }

            // Name and surname are saved as one option joined by a comma, and the constructor
            // splits on commas when reloading. A comma inside either part would move text into the
            // wrong box.
            if(tbContactPersonDataName.Text.Trim().Contains(",") || tbContactPersonDataSurname.Text.Trim().Contains(","))
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCommaCharacterNotAllowed);
                return;
            }

            // Email pattern. It is applied to the login address and, separately, to the contact
            // email.
            string strRegex = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
            // The login must look like an email address because it is the account address that
            // userMailExists and the insert call receive.
            if (!re.IsMatch(tbLogin.Text.Trim()))
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strEmailNotValid);
                return;
            }

            // The contact email is checked with the same pattern but reports its own message.
            if (tbContactPersonEmail.Text.Trim() != "")
            {
                
                re = new System.Text.RegularExpressions.Regex(strRegex);
                if (!re.IsMatch(tbContactPersonEmail.Text.Trim()))
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strContactPersonEmailNotValid);
                    return;
                }
            }

            // Phone pattern: an optional leading '+' followed by digits.
            strRegex = @"[+]{0,1}\d+";
            // Hyphens, spaces and parentheses are removed before the check. This stripped value is
            // what gets sent and stored: "(91) 234-56-78" becomes "912345678".
            string phone = tbContactPersonPhone.Text.Trim().Replace("-", "");
            phone = phone.Replace(" ", "");
            phone = phone.Replace("(", "");
            phone = phone.Trim().Replace(")", "");

            re = new System.Text.RegularExpressions.Regex(strRegex);
            if (!re.IsMatch(phone))
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPhoneNotValid);
                return;
            }

            // Extra rule when the selected country's display text is exactly "España": the
            // stripped phone must be 9 characters long and start with 9, 6 or 8. "912345678"
            // passes, "+34912345678" fails on length (12), and "712345678" fails on its first
            // digit.
            if (cmbCountry.SelectedItemText == "España")
            {
                if (phone.Length != 9 || (!phone.StartsWith("9") && !phone.StartsWith("6") && !phone.StartsWith("8")))
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPhoneNotValid);
                    return;
                }
            }


            // CIF stays "" unless that country is selected. For any other country the typed CIF is
            // neither validated nor sent nor stored, because both the insert call and _CIF.Value
            // use this variable.
            string CIF="";
            if (cmbCountry.SelectedItemText == "España")
            {
                CIF = tbCIF.Text.Trim();
                // An empty CIF is accepted; a non-empty one must pass ValidateCIF.
                if (CIF != "" && !ValidateCIF(CIF))
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCIFNotValid);
                    return;
                }
            }

            //comprobar que el número de empleados es un número
            int empleados = 0;
            // The employee count is optional, and empty text leaves empleados at 0. Text that is
            // not an integer, such as "12a", fails TryParse and shows the message. The designer
            // caps typing at 4 characters.
            if (!string.IsNullOrEmpty(tbNumEmployees.Text.Trim()) && !int.TryParse(tbNumEmployees.Text.Trim(), out empleados ))
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strNumEmployeesMustBeANumber);
                return;
            }
            // A negative value such as "-5" parses but is rejected with the same message. The
            // trimmed text, not the parsed number, is what is later sent and stored.
            if (empleados < 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strNumEmployeesMustBeANumber);
                return;
            }

            int centros = 0;
            // Same rules for the work-centre count, which the designer caps at 5 characters.
            if (!string.IsNullOrEmpty(tbNumWorkCenters.Text.Trim()) && !int.TryParse(tbNumWorkCenters.Text.Trim(), out centros))
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber);
                return;
            }
            if (centros < 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strNumWorkCentersMustBeANumber);
                return;
            }
         
           
            //comprobar que la password y la confirmación sean iguales
            if (tbPasswd.Text.Trim() != tbPasswdConfirm.Text.Trim())
            {
                // Both boxes are compared after trimming. The trimmed password is what is sent and
                // encrypted later, so leading or trailing spaces are never kept.
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPassAndConfirmDontMatch);
                return;
            }

            // One integration object serves every remote call below.
            DalbetroIntegration dalbetroIntegration = new DalbetroIntegration();

            // First registration only: check whether the login address already exists remotely.
            // Edit mode skips this and instead verifies the stored credentials inside the session
            // below.
            if (_isFirstRegistry)
            {

                // A status of -1 means the check itself failed rather than giving an answer about
                // the address.
                int status = dalbetroIntegration.userMailExists(tbLogin.Text.Trim());

                if (status == -1)
                {
                    //Si se ha producido un error en la comprobación, comprovamos si el fallo es por falta de acceso a internet, o a dalbetro
                    System.Net.HttpWebRequest request;
                    // After a failed check, a request to a fixed external web address decides
                    // which message is shown. If GetResponse throws any exception, the internet
                    // message is shown; if it succeeds, the service message is shown. Either way
                    // the method returns.
                    request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.google.es");
                    try
                    {
                        System.Net.HttpWebResponse response;
                        // The response content is never read; only whether GetResponse throws
                        // matters.
                        response = (System.Net.HttpWebResponse)request.GetResponse();
                    }
                    catch (Exception)
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strInternetNotAvailable);
                        return;
                    }

                    // Reached only when the test request succeeded, so the failure is reported as
                    // the remote service being unavailable.
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strDalbetroNotAvailable);
                    return;

                }


                //status == 1 mail ya existe, comprobar password.
                //status == 0 mail no existe
                if (status == 1)
                {
                    // An address that already exists is accepted only when the typed password
                    // matches it remotely; the flow then continues to insertUserEmpresa for that
                    // address. Any status other than -1 and 1 goes straight on.
                    if(!dalbetroIntegration.checkUserPasswordByMail(tbLogin.Text.Trim(), tbPasswd.Text.Trim()))
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strMailAlreadyExists);
                        return;
                    }
                }
            }
                // The option reads, the edit-mode credential check, the insert call and all the
                // writes run inside this one NHSession.
                using (new IntegraDBAccess.Core.NHSession())
                {

                    // This single DAO instance performs every Update call below, while each Load
                    // uses a fresh instance.
                    integradbaccess.DataAccess.Gen_SystemOptionDao _SystemOptionDao = new integradbaccess.DataAccess.Gen_SystemOptionDao();

                    // The same option keys the constructor reads. Their values are replaced only
                    // after a successful insert status.
                    integradbaccess.Domain.Gen_SystemOption _UserID = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                    integradbaccess.Domain.Gen_SystemOption _Email = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_LOGIN");
                    integradbaccess.Domain.Gen_SystemOption _Passwd = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");
                    integradbaccess.Domain.Gen_SystemOption _RecieveBonusInfo = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_RECIEVETRAININGBONUSINFO");
                    integradbaccess.Domain.Gen_SystemOption _Company = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_COMPANY");
                    integradbaccess.Domain.Gen_SystemOption _NumEmployees = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_NUMEMPLOYEES");
                    integradbaccess.Domain.Gen_SystemOption _SectorID = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_SECTORID");
                    integradbaccess.Domain.Gen_SystemOption _NumWorkCenters = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_NUMWORKCENTERS");
                    integradbaccess.Domain.Gen_SystemOption _CIF = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CIF");
                    integradbaccess.Domain.Gen_SystemOption _Address = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ADDRESS");
                    integradbaccess.Domain.Gen_SystemOption _City = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CITY");
                    integradbaccess.Domain.Gen_SystemOption _PostalCode = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_POSTALCODE");
                    integradbaccess.Domain.Gen_SystemOption _Country = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_COUNTRY");
                    integradbaccess.Domain.Gen_SystemOption _WebPage = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_WEBPAGE");
                    integradbaccess.Domain.Gen_SystemOption _ContactPersonData = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONDATA");
                    integradbaccess.Domain.Gen_SystemOption _ContactPersonJob = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONJOB");
                    integradbaccess.Domain.Gen_SystemOption _ContactPersonPhone = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONPHONE");
                    integradbaccess.Domain.Gen_SystemOption _ContactPersonEmail = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_CONTACTPERSONEMAIL");
                    integradbaccess.Domain.Gen_SystemOption _Province = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PROVINCE");

                 
                    // Installation code option, sent with the insert call.
                    integradbaccess.Domain.Gen_SystemOption _InstallationCode = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("CALNEREN_INSTALLATIONCODE");

                
                    //metodo para comprobar si el usuario que intenta editar es de dalbetro
                    int db_status = 0;
                    // Edit mode checks the stored user ID and the decrypted stored password
                    // remotely before anything changes. A result of -1 shows the generic failure,
                    // 0 shows the wrong-credentials message, and any other value continues.
                    if (!_isFirstRegistry)
                    {
                        db_status = dalbetroIntegration.checkUserPasswordByIdUser(_UserID.Value, integradbaccess.util.RijndaelMethod.Decrypt(_Passwd.Value, "ENCRYPTION_KEY_PLACEHOLDER"));

                        if (db_status == -1)
                        {
                            NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCantCompleteOperation);
                            return;
                        }

                        //status == 1 -> usuario y clave ok
                        //status == 0 -> usuario o clave incorrecta
                        if (db_status == 0)
                        {
                            NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strWrongUserOrPass);
                            return;
                        }
                    }


                    // This initial instance is replaced by the return value of insertUserEmpresa
                    // in both branches below.
                    DalbetroIntegration.DalbetroUser dalbetroUser = new DalbetroIntegration.DalbetroUser();

                    // Defaults to "001" when the option is missing or empty; otherwise the stored
                    // value is decrypted with RijndaelMethod.
                    String strInstallationCode = "001";
                    if ((_InstallationCode != null) && (!string.IsNullOrEmpty(_InstallationCode.Value)))
                    {
                        strInstallationCode = integradbaccess.util.RijndaelMethod.Decrypt(_InstallationCode.Value, "ENCRYPTION_KEY_PLACEHOLDER");
                    }
                    
                    // A first registration sends the typed password. The contact person is sent as
                    // "name surname" with a space, unlike the comma used when storing it locally.
                    // The phone sent is the stripped value.
                    if (_isFirstRegistry)
                    {
                        dalbetroUser = dalbetroIntegration.insertUserEmpresa(tbLogin.Text.Trim(), tbPasswd.Text.Trim(),
                            (cbRecieveBonusInfo.Checked) ? "1" : "0",
                            tbCompany.Text.Trim(), tbNumEmployees.Text.Trim(),
                            cmbSector.SelectedItemTag,
                            tbNumWorkCenters.Text.Trim(), CIF, tbAddress.Text.Trim(), tbCity.Text.Trim(), tbPostalCode.Text.Trim(),
                            cmbCountry.SelectedItemTag,

                            tbWebPage.Text.Trim(),
                            tbContactPersonDataName.Text.Trim() + " " + tbContactPersonDataSurname.Text.Trim(),
                            tbContactPersonJob.Text.Trim(), phone, tbContactPersonEmail.Text.Trim(), cmbProvince.SelectedItemTag, strInstallationCode
                            );
                    }
                    else
                    {
                        // Edit mode sends the decrypted stored password, trimmed, rather than the
                        // password boxes. All other arguments match the first-registration call.
                        dalbetroUser = dalbetroIntegration.insertUserEmpresa(tbLogin.Text.Trim(), integradbaccess.util.RijndaelMethod.Decrypt(_Passwd.Value, "ENCRYPTION_KEY_PLACEHOLDER").Trim(),
                            (cbRecieveBonusInfo.Checked) ? "1" : "0",
                            tbCompany.Text.Trim(), tbNumEmployees.Text.Trim(),
                            cmbSector.SelectedItemTag,
                            tbNumWorkCenters.Text.Trim(), CIF, tbAddress.Text.Trim(), tbCity.Text.Trim(), tbPostalCode.Text.Trim(),
                            cmbCountry.SelectedItemTag,

                            tbWebPage.Text.Trim(),
                            tbContactPersonDataName.Text.Trim() + " " + tbContactPersonDataSurname.Text.Trim(),
                            tbContactPersonJob.Text.Trim(), phone, tbContactPersonEmail.Text.Trim(), cmbProvince.SelectedItemTag, strInstallationCode
                            );
                    }


                    // Each non-success status maps to its own message and ends the method without
                    // writing any option.
                    if (dalbetroUser.Status == -1)
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strPassDontMachUser);
                        return;
                    }

                    if (dalbetroUser.Status == -2)
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strEmailNotValid);
                        return;
                    }

                    // Status -99 carries the service's own text, which is shown unchanged.
                    if (dalbetroUser.Status == -99)
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, dalbetroUser.Message);
                        return; 
                    }

                    // Any other negative status shows the generic failure message.
                    if (dalbetroUser.Status < 0)
                    {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_strCantCompleteOperation);
                        return;
                    }
                    

                    // Only status 1 or 2 leads to saving. A status of 0, or one above 2, falls
                    // through with no message, and the form stays open.
                    if (dalbetroUser.Status == 1 || dalbetroUser.Status == 2) //status==1 => está todo correcto
                    {
                            //Todo ha ido bien
                            //hay que guardar todos los datos en la tabla system_options
                            _UserID.Value = dalbetroUser.UserID;
                            // The values written back mirror what was sent: trimmed texts, list
                            // tags, the stripped phone, and the CIF variable (which is "" outside
                            // Spain).
                            _Email.Value = tbLogin.Text.Trim();

                            // The password option is rewritten, encrypted, only on a first
                            // registration. Edit mode keeps the encrypted password already stored.
                            if (_isFirstRegistry)
                            {
                                _Passwd.Value = integradbaccess.util.RijndaelMethod.Encrypt( tbPasswd.Text.Trim(),"ENCRYPTION_KEY_PLACEHOLDER");
                            }

                            _RecieveBonusInfo.Value= (cbRecieveBonusInfo.Checked) ? "1" : "0";
                            _Company.Value= tbCompany.Text.Trim() ;
                            _NumEmployees.Value= tbNumEmployees.Text.Trim() ;
                            _SectorID.Value= cmbSector.SelectedItemTag;                            
                            _NumWorkCenters.Value=  tbNumWorkCenters.Text.Trim();
                            _CIF.Value= CIF;
                            _Address.Value=   tbAddress.Text.Trim();
                            _City.Value= tbCity.Text.Trim();
                            _PostalCode.Value=  tbPostalCode.Text.Trim() ;
                            _Country.Value= cmbCountry.SelectedItemTag;
                            _WebPage.Value= tbWebPage.Text.Trim();
                            // Stored as "name,surname", the format the constructor splits on
                            // commas when reloading.
                            _ContactPersonData.Value= tbContactPersonDataName.Text.Trim() +"," +tbContactPersonDataSurname.Text.Trim() ;
                            _ContactPersonJob.Value= tbContactPersonJob.Text.Trim() ;
                            _ContactPersonPhone.Value= phone;
                            _ContactPersonEmail.Value= tbContactPersonEmail.Text.Trim() ;
                            _Province.Value = cmbProvince.SelectedItemTag;

                            // Each option is persisted by its own Update call. The password update
                            // is skipped in edit mode, matching the assignment above.
                            _SystemOptionDao.Update(_UserID);
                            _SystemOptionDao.Update(_Email);

                            if (_isFirstRegistry)
                            {
                                _SystemOptionDao.Update(_Passwd);
                            }
                            _SystemOptionDao.Update(_RecieveBonusInfo);
                            _SystemOptionDao.Update(_Company);
                            _SystemOptionDao.Update(_NumEmployees);
                            _SystemOptionDao.Update(_SectorID);
                            _SystemOptionDao.Update(_NumWorkCenters);
                            _SystemOptionDao.Update(_CIF);
                            _SystemOptionDao.Update(_Address);
                            _SystemOptionDao.Update(_City);
                            _SystemOptionDao.Update(_PostalCode);
                            _SystemOptionDao.Update(_Country);
                            _SystemOptionDao.Update(_WebPage);
                            _SystemOptionDao.Update(_ContactPersonData);
                            _SystemOptionDao.Update(_ContactPersonJob);
                            _SystemOptionDao.Update(_ContactPersonPhone);
                            _SystemOptionDao.Update(_ContactPersonEmail);
                            _SystemOptionDao.Update(_Province);

                            //Se actualiza la tabla Gen_User, el usuario se añade si no existe, en caso de que exista, solo se actualiza la password
                            if (_isFirstRegistry)
                            {
                                // First registration: a new Gen_User is inserted with the login
                                // and typed password. The object returned by Insert carries the ID
                                // that the following UpdatePassword call uses.
                                integradbaccess.Domain.Gen_User _user = new integradbaccess.Domain.Gen_User();
                                _user.Login = tbLogin.Text.Trim();
                                _user.Password = tbPasswd.Text.Trim();
                                _user= new integradbaccess.DataAccess.Gen_UserDao().Insert(_user);
                                new integradbaccess.DataAccess.Gen_UserDao().UpdatePassword(_user.ID, tbPasswd.Text.Trim());
                            }
                            else
                            {
                                // Edit mode finds the user by the locked login and sets its
                                // password from the password box. Here the typed password is used,
                                // whereas the remote call and the password option above kept the
                                // stored one.
                                integradbaccess.Domain.Gen_User _user = new integradbaccess.DataAccess.Gen_UserDao().LoadByLogin(tbLogin.Text.Trim());
                                new integradbaccess.DataAccess.Gen_UserDao().UpdatePassword(_user.ID, tbPasswd.Text.Trim());
                            }

                            // Success path: show the message, set DialogResult.Yes for the caller,
                            // then set _closeWithoutAsk before Close so that DialogResult.Yes
                            // reaches the caller without a confirmation question.
                            NeoUtils.NeoMessage.ShowInfo(Program.AppName, DalbetroConnectionForm_str_SaveOK);
                            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                            _closeWithoutAsk = true;
                            this.Close();
                    }
                }
        }


        /// <summary>
        /// Logs, then closes the form. The close passes through DalbetroConnectionForm_FormClosing,
        /// which may ask for confirmation during a first registration.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("DalbetroConnectionForm.btnCancel_Click", integradbaccess.util.Log.DEBUG);
            this.Close();
        }
        #endregion


        

        /// <summary>
        /// Each focus handler maps its field's Bounds to screen coordinates through the form and
        /// opens that field's Infragistics tooltip at a nearby point. The login and password fields
        /// use the bottom-right corner of the mapped rectangle with no offset.
        /// </summary>
        private void  tbLogin_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
               this.RectangleToScreen(this.tbLogin.Bounds);
            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom);

                this.ultraToolTipManager1.ShowToolTip(this.tbLogin, true,p);
        }

        /// <summary>
        /// Same placement as the login field: the bottom-right corner of the mapped bounds.
        /// </summary>
        private void tbPasswd_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
               this.RectangleToScreen(this.tbPasswd.Bounds);
            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom);
            this.ultraToolTipManager1.ShowToolTip(this.tbPasswd, true, p);   
        }

        /// <summary>
        /// Same placement for the confirm box.
        /// </summary>
        private void tbPasswdConfirm_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
               this.RectangleToScreen(this.tbPasswdConfirm.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom);

            this.ultraToolTipManager1.ShowToolTip(this.tbPasswdConfirm, true, p);   
        }

        /// <summary>
        /// Company-section fields place the tooltip 100 pixels below the mapped bottom edge.
        /// </summary>
        private void tbCompany_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbCompany.Bounds);

            // Worked example: the designer gives tbCompany Bounds (16, 50, 250, 23), so Right is
            // 266 and Bottom is 73. RectangleToScreen shifts both by the form's client origin on
            // screen, and the tip opens 100 pixels below that bottom.
            Point p = new Point(controlBoundsInScreenCoordinates.Right , controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbCompany, true, p);   
        }

        /// <summary>
        /// Same +100 offset below the employee-count field.
        /// </summary>
        private void tbNumEmployees_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbNumEmployees.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbNumEmployees, true, p);   
        }

        /// <summary>
        /// Sector list, same +100 placement.
        /// </summary>
        private void cmbSector_Enter(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.cmbSector.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.cmbSector, true, p);   
        }

        /// <summary>
        /// Work-centre field, same +100 placement.
        /// </summary>
        private void tbNumWorkCenters_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbNumWorkCenters.Bounds);


            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);
            this.ultraToolTipManager1.ShowToolTip(this.tbNumWorkCenters, true, p);   
        }

        /// <summary>
        /// CIF field, same +100 placement.
        /// </summary>
        private void tbCIF_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbCIF.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbCIF, true, p);   
        }

        /// <summary>
        /// Address field, same +100 placement.
        /// </summary>
        private void tbAddress_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbAddress.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbAddress, true, p);   
        }

        /// <summary>
        /// City field, same +100 placement.
        /// </summary>
        private void tbCity_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbCity.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbCity, true, p);   
        }

        /// <summary>
        /// Postal-code field, same +100 placement.
        /// </summary>
        private void tbPostalCode_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbPostalCode.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbPostalCode, true, p);   
        }

        /// <summary>
        /// Web-page field, same +100 placement.
        /// </summary>
        private void tbWebPage_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbWebPage.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.tbWebPage, true, p);   
        }

        /// <summary>
        /// Wired to cmbCountry's Enter event; same +100 placement.
        /// </summary>
        private void cmbCountry_Enter(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.cmbCountry.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.cmbCountry, true, p);
        }

        /// <summary>
        /// Wired to cmbProvince's Enter event; same +100 placement.
        /// </summary>
        private void cmbProvince_Enter(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.cmbProvince.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Bottom + 100);

            this.ultraToolTipManager1.ShowToolTip(this.cmbProvince, true, p);
        }

        /// <summary>
        /// Wired to tbContactPersonDataName's Entered event. Contact-section fields measure from
        /// the top edge plus 400 pixels rather than from the bottom.
        /// </summary>
        private void tbContactPersonData_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbContactPersonDataName.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Top + 400);

            this.ultraToolTipManager1.ShowToolTip(this.tbContactPersonDataName, true, p);   
        }

        /// <summary>
        /// Wired to the surname box's Entered event despite the _Enter suffix; same Top + 400
        /// placement.
        /// </summary>
        private void tbContactPersonDataSurname_Enter(object sender, System.EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbContactPersonDataSurname.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Top + 400);

            this.ultraToolTipManager1.ShowToolTip(this.tbContactPersonDataSurname, true, p);
        }
        /// <summary>
        /// Job field, same Top + 400 placement.
        /// </summary>
        private void tbContactPersonJob_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbContactPersonJob.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Top + 400);

            this.ultraToolTipManager1.ShowToolTip(this.tbContactPersonJob, true, p);   
        }

        /// <summary>
        /// Phone field, same Top + 400 placement.
        /// </summary>
        private void tbContactPersonPhone_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbContactPersonPhone.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Top + 400);

            this.ultraToolTipManager1.ShowToolTip(this.tbContactPersonPhone, true, p);   
        }

        /// <summary>
        /// Contact-email field, same Top + 400 placement.
        /// </summary>
        private void tbContactPersonEmail_Entered(object sender, EventArgs e)
        {
            Rectangle controlBoundsInScreenCoordinates =
                this.RectangleToScreen(this.tbContactPersonEmail.Bounds);

            Point p = new Point(controlBoundsInScreenCoordinates.Right, controlBoundsInScreenCoordinates.Top + 400);

            this.ultraToolTipManager1.ShowToolTip(this.tbContactPersonEmail, true, p);   
        }

        //FirstRegistry es true si es la primera vez que se registra, en caso contrario false
        private bool _isFirstRegistry;


        //Para que no pregunte cuando se cierra el formulario al esta siendo accedido por primera vez
        private bool _closeWithoutAsk;
        /// <summary>
        /// Asks for confirmation only when all of these hold: this is a first registration, the
        /// save has not set _closeWithoutAsk, and the close reason is UserClosing. Any answer other
        /// than Yes cancels the close. Edit mode and other close reasons never ask.
        /// </summary>
        private void DalbetroConnectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((_isFirstRegistry)&&(!_closeWithoutAsk))
            {
                if(e.CloseReason==System.Windows.Forms.CloseReason.UserClosing)
                {
                    if (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, DalbetroConnectionForm_str_strClose) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        #region VALIDACIONES

        /// <summary>
        /// Expects 9 characters: a letter, seven digits and a control character. Par is the sum of
        /// digits 2, 4 and 6; Non adds the digit sums of digits 1, 3, 5 and 7 each doubled; n = 10
        /// - (Par + Non) % 10, with 10 treated as 0. Worked example "B12345674": Par = 2+4+6 = 12,
        /// Non = 2+6+1+5 = 14, sum 26, n = 4, so the control must be "4" for a B.
        /// </summary>
        private bool ValidateCIF(string CIF)
        {
            // Letter forms of the control value, indexed by n; for example n = 4 gives 'D'.
            String control = "JABCDEFGHI";
            if (CIF.Length != 9)
            {
                return false;
            }

            // The first letter is compared exactly as typed while the control character is
            // upper-cased. A lowercase first letter matches none of the listed letters and lands
            // in the final branch.
            String Letter = CIF.Substring(0, 1);
            String Num = CIF.Substring(1, 7);
            String Control = (CIF.Substring(8, 1)).ToUpper();

            int Par, Non, Suma;
            try
            {
                // Convert.ToInt32 throws on a non-digit such as the 'X' in "B12X45674"; the catch
                // below turns that into false.
                Par = Convert.ToInt32(Num.Substring(1, 1)) + Convert.ToInt32(Num.Substring(3, 1)) + Convert.ToInt32(Num.Substring(5, 1));
                Non = (SumaDigitos(Convert.ToInt32(Num.Substring(0, 1)) * 2)) +
                    (SumaDigitos(Convert.ToInt32(Num.Substring(2, 1)) * 2)) +
                    (SumaDigitos(Convert.ToInt32(Num.Substring(4, 1)) * 2)) +
                    (SumaDigitos(Convert.ToInt32(Num.Substring(6, 1)) * 2));
            }
            catch (Exception)
            {
                return false;
            }


            Suma = Par + Non;
            // Example: a sum of 30 gives 10 - 0 = 10, which is reset to 0 so that it can index the
            // control letters and match a "0" control digit.
            int n = 10 - (Suma % 10);
            if (n == 10)
            {
                n = 0;
            }
            String nStr = n.ToString();
            String ControlStr = control[n].ToString();

            // First letters K, P, Q and S need the letter form of the control. A, B, E and H need
            // the digit form. Any other first letter accepts either form.
            if ("K".CompareTo(Letter) == 0 || "P".CompareTo(Letter) == 0 || "Q".CompareTo(Letter) == 0 || "S".CompareTo(Letter) == 0)
            {
                return (Control.CompareTo(ControlStr) == 0);
            }
            else if ("A".CompareTo(Letter) == 0 || "B".CompareTo(Letter) == 0 || "E".CompareTo(Letter) == 0 || "H".CompareTo(Letter) == 0)
            {
                return Control.CompareTo(nStr) == 0;
            }
            else
            {
                if (Control.CompareTo(nStr) != 0)
                {
                    return (Control.CompareTo(ControlStr) == 0);
                }
                else
                {
                    return true;
                }
            }

        }
        /// <summary>
        /// Recursively adds the decimal digits: 14 becomes SumaDigitos(1) + 4 = 5. ValidateCIF only
        /// passes doubled single digits (0 to 18), so results here run from 0 to 9.
        /// </summary>
        private int SumaDigitos(int n)
        {
            if (n < 10)
            {
                return n;
            }
            else
            {
                return SumaDigitos(n / 10) + (n % 10);
            }
        }

        /// <summary>
        /// Upper-cases and trims the text, checks it against one optional letter, 1 to 8 digits and
        /// a final letter, then checks the final letter against the number modulo 23. Worked
        /// example "12345678Z": 12345678 % 23 = 14, and letterStr[14] is 'Z', so the result is
        /// true.
        /// </summary>
        private bool ValidateNIF(string nif)
        {
            String basicOperation;
            String stringToMatch = nif.Trim().ToUpper();

            basicOperation = @"[A-Z]?\d{1,8}[A-Z]";
            String letterStr = @"TRWAGMYFPDXBNJZSQVHLCKE";

            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(basicOperation);
            if (!re.IsMatch(stringToMatch))
            {
                return false;
            }


            //comprobación de la certeza de la letra
            int value;
            // A leading letter makes characters 1 to 8 the number; otherwise characters 0 to 7 are
            // used.
            System.Text.RegularExpressions.Regex re2 = new System.Text.RegularExpressions.Regex(@"[A-Z]");
            if (re2.IsMatch(stringToMatch[0].ToString()))
            {
                value = Convert.ToInt32(stringToMatch.Substring(1, 8));
            }
            else
            {
                value = Convert.ToInt32(stringToMatch.Substring(0, 8));
            }

            // value % 23 always falls between 0 and 22, a valid index into the 23-letter table.
            char letter = letterStr[value % 23];

            return (letter == stringToMatch[stringToMatch.Length - 1]);

        }


        /// <summary>
        /// Returns true when the trimmed text matches the pattern, which accepts digits,
        /// parentheses, hyphens, spaces and '+'. IsMatch succeeds when such a run appears anywhere
        /// in the text.
        /// </summary>
        private bool ValidatePhone(string phone)
        {
            String basicOperation = @"([0-9]|[(]|[)]|[-]|[ ]|[+])+";
           

            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(basicOperation);
            if (!re.IsMatch(phone.Trim()))
            {
                return false;
            }
            
            return true;

        }
        #endregion

        /// <summary>
        /// Rebuilds the province choices for the selected country. The loop finds the ID of the
        /// country whose ItemCode equals the selected tag, and the last match wins. When the blank
        /// country is selected, tmpCountryID stays 0, so only provinces whose parent ID is 0 would
        /// be listed.
        /// </summary>
        private void cmbCountry_SelectionChanged(object sender, EventArgs e)
        {
            int tmpCountryID = 0;

            foreach (integradbaccess.Domain.Gen_AdministrationItem comArea in _countryList)
            {
                if (cmbCountry.SelectedItemTag == comArea.ItemCode)
                {
                    tmpCountryID = comArea.ID;
                }
            }


            // Clearing first removes the previous country's provinces and the earlier selection.
            // The province must then be chosen again before the required-field check in
            // btnAccept_Click passes.
            cmbProvince.ClearItems();
            cmbProvince.AddItem("", "");
            foreach (integradbaccess.Domain.Gen_AdministrationItem comArea in _provinceList)
            {
                // Provinces with no Parent are skipped; the others are added with Name as text and
                // ItemCode as tag.
                if ((comArea.Parent!=null)&&(comArea.Parent.ID == tmpCountryID))
                {
                    this.cmbProvince.AddItem(comArea.Name, comArea.ItemCode.ToString());
                }
            }

            

        }

        /// <summary>
        /// Focus-opened tooltips stay up for up to 200 seconds, so reaching the Accept button
        /// closes whichever one is showing.
        /// </summary>
        private void btnAccept_Enter(object sender, EventArgs e)
        {
            ultraToolTipManager1.HideToolTip();
        }


    }
}
