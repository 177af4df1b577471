/*
 * Drives the personal information tab. InitializePersonalInfoTab fills the nationality, gender and
 * civil status lists and sets the birth date limits. SetPersonalInfoTabData then shows one
 * employee's values, and UpdatePersonalInfo reads them back into _empleado. Both fill methods
 * raise _settingPersonalInfoData so personalInfoTab_Modified ignores the control changes they
 * cause, while edits outside them mark the tab and the form as modified. The nationality
 * drop-downs show a hint when no more than one entry is available, and the email button hands the
 * address to the system mail handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using Infragistics.Win.UltraWinToolTip;

using integradbaccess.util;
using integradbaccess.Domain;

using ZalnoTra;
using NeoUtils;


namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm
    {
        private void personalInfoTab_Modified(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.personalInfoTab_Modified");
            // Shared change handler for the tab's controls. It stays silent while either fill
            // method runs.
            if (!_settingPersonalInfoData)
            {
                SetPersonalInfoTabModified();
            }
        }

        #region Nationality methods and events
        private void neoLstbxaNac1_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            // AutoPopDelay is set on the shared manager, so the 8000 ms (8 second) display time
            // applies to every tooltip that manager shows, not just this one.
            ultraToolTipManager1.AutoPopDelay = 8000;
            // Each "$" in the resource text becomes a line break.
            toolTip.ToolTipText = MDIMain_str_strNoNacionalityCenterDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaNac1, toolTip);

            // A count of 0 or 1 means the list holds at most the blank entry added in
            // InitializePersonalInfoTab, so the hint is shown at once. With more items, the
            // tooltip is only attached.
            if (neoLstbxaNac1.Items.Count == 0 || neoLstbxaNac1.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaNac1, true);
            }
        }

        private void neoLstbxaNac2_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoNacionalityCenterDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaNac2, toolTip);

            // Same rule and text as for the first nationality list.
            if (neoLstbxaNac2.Items.Count == 0 || neoLstbxaNac2.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaNac2, true);
            }
        }
        #endregion

        private void InitializePersonalInfoTab()
        {
            Log.Write("EmployeeForm.InitializePersonalInfoTab");

            _settingPersonalInfoData = true;

            //Add the reseteable nullable to combos
            neoLstbxaNac1.AddItem("", "");
            neoLstbxaNac1.Initialize("NC", _nacionalityItems, 0);

            neoLstbxaNac2.AddItem("", "");
            neoLstbxaNac2.Initialize("NC", _nacionalityItems, 0);

            // Fill the gender suppliers.
            neoLstbxSex.AddItem("", "");
            // The tags "hombre" and "mujer" are the keys that SetPersonalInfoTabData and
            // UpdatePersonalInfo map to the Gender codes 'M' and 'F'. The blank tag maps to null.
            neoLstbxSex.AddItem(EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderMale, "hombre"); // "Hombre"
            neoLstbxSex.AddItem(EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderFemale, "mujer"); // "Mujer"

            // Fill the civil status suppliers.
            neoLstbxCivilState.AddItem("", "");
            // Text and tag are the same string. SetPersonalInfoTabData selects by text while
            // UpdatePersonalInfo reads the tag, so a stored CivilStatus comes back unchanged.
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Married, EmployeeForm_str_civilStatus_Married); // "Casado/a"
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Single, EmployeeForm_str_civilStatus_Single); // "Soltero/a");
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Divorced, EmployeeForm_str_civilStatus_Divorced); // "Divorciado/a");
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Separated, EmployeeForm_str_civilStatus_Separated); // "Separado/a");
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Widow, EmployeeForm_str_civilStatus_Widow); // "Viudo/a");
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Partners, EmployeeForm_str_civilStatus_Partners); // "Pareja profesional");
            neoLstbxCivilState.AddItem(EmployeeForm_str_civilStatus_Cohabiting, EmployeeForm_str_civilStatus_Cohabiting); // "Pareja de hecho");

            // Limits of dates on calendars.
            neoDatePickerInfragistics1.MinDate = Program.MINDATE;
            neoDatePickerInfragistics1.MaxDate = Program.MAXDATE;

            _settingPersonalInfoData = false;
        }

        private void SetPersonalInfoTabData()
        {
            Log.Write("EmployeeForm.SetPersonalInfoData");
            _settingPersonalInfoData = true;

            // Max length of field values in database.
            neoTxtHealthID.MaxLength = 30;
            neoTxtCardID.MaxLength = 30;
            neoTxtAddress.MaxLength = 120;
            neoTxtCity.MaxLength = 40;
            neoTxtRegion.MaxLength = 30;
            neoTxtPostal.MaxLength = 10;
            neoTxtPersonalPhone.MaxLength = 20;
            neoTxtPersonalMobile.MaxLength = 20;
            neoTxtPersonalEmail.MaxLength = 70;

            neoTxtHealthID.Text = _empleado.HealthID;
            neoTxtCardID.Text = _empleado.CardID;

            if (_empleado.BirthDate != null)
            {
                neoDatePickerInfragistics1.Value = _empleado.BirthDate.Value;
            }
            else
            {
                neoDatePickerInfragistics1.Value = null;
            }

            // Any Gender other than 'M' or 'F', null included, selects the blank entry.
            if (_empleado.Gender == 'M')
            {
                neoLstbxSex.SelectedItemTag = "hombre";
            }
            else if (_empleado.Gender == 'F')
            {
                neoLstbxSex.SelectedItemTag = "mujer";
            }
            else
            {
                neoLstbxSex.SelectedItemTag = "";
            }

            neoLstbxCivilState.SelectedItemText = _empleado.CivilStatus;
            // A missing nationality reference selects 0.
            neoLstbxaNac1.SelectedAdminItem = (_empleado.Nacionality1 == null) ? 0 : _empleado.Nacionality1.ID;
            neoLstbxaNac2.SelectedAdminItem = (_empleado.Nacionality2 == null) ? 0 : _empleado.Nacionality2.ID;

            neoTxtAddress.Text = _empleado.Address;
            neoTxtCity.Text = _empleado.City;
            neoTxtRegion.Text = _empleado.Region;
            neoTxtPostal.Text = _empleado.PostalCode;
            neoTxtPersonalPhone.Text = _empleado.PersonalPhoneNumber;
            neoTxtPersonalMobile.Text = _empleado.PersonalMobilePhoneNumber;
            neoTxtPersonalEmail.Text = _empleado.PersonalEmail;

            _settingPersonalInfoData = false;
        }

        private void SetPersonalInfoTabModified()
        {
            Log.Write("EmployeeForm.SetGeneralInfoTabModified");
            _personalInfoTabModified = true;

            // The tab caption is marked and SetModified is called only when the tab control has
            // tabs. _personalInfoTabModified is set either way.
            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(ultraTabControl1.Tabs["PERSONALINFO"]);
                SetModified();
            }
        }

        private void UpdatePersonalInfo()
        {
            Log.Write("EmployeeForm.UpdateGeneralInfo");

            // Text fields are trimmed before storing, so surrounding spaces do not reach
            // _empleado.
            _empleado.HealthID = neoTxtHealthID.Text.Trim();
            _empleado.CardID = neoTxtCardID.Text.Trim();
            // CivilStatus takes the tag, which for the entries added in InitializePersonalInfoTab
            // equals the shown text.
            _empleado.CivilStatus = neoLstbxCivilState.SelectedItemTag;

            if (neoLstbxSex.SelectedItemTag.Equals("hombre"))
            {
                _empleado.Gender = 'M';
            }
            else if (neoLstbxSex.SelectedItemTag.Equals("mujer"))
            {
                _empleado.Gender = 'F';
            }
            else
            {
                _empleado.Gender = null;
            }

            // Both a null value and a value whose text is empty count as no birth date and store
            // null. Anything else goes through Convert.ToDateTime.
            if (neoDatePickerInfragistics1.Value != null && neoDatePickerInfragistics1.Value.ToString() != "")
            {
                _empleado.BirthDate = Convert.ToDateTime(neoDatePickerInfragistics1.Value);
            }
            else
            {
                _empleado.BirthDate = null;
            }

            // Same mapping as the work center in UpdateHeaderInfo: a positive selection becomes a
            // new item holding only that ID, and anything else becomes null.
            if (neoLstbxaNac1.SelectedAdminItem > 0)
            {
                _empleado.Nacionality1 = new Gen_AdministrationItem(neoLstbxaNac1.SelectedAdminItem);
            }
            else
            {
                _empleado.Nacionality1 = null;
            }
            if (neoLstbxaNac2.SelectedAdminItem > 0)
            {
                _empleado.Nacionality2 = new Gen_AdministrationItem(neoLstbxaNac2.SelectedAdminItem);
            }
            else
            {
                _empleado.Nacionality2 = null;
            }

            _empleado.PersonalMobilePhoneNumber = neoTxtPersonalMobile.Text.Trim();
            _empleado.PersonalPhoneNumber = neoTxtPersonalPhone.Text.Trim();
            _empleado.PersonalEmail = neoTxtPersonalEmail.Text.Trim();
            _empleado.Address = neoTxtAddress.Text.Trim();
            _empleado.City = neoTxtCity.Text.Trim();
            _empleado.Region = neoTxtRegion.Text.Trim();
            _empleado.PostalCode = neoTxtPostal.Text.Trim();
        }

        private void btnEmailPersonal_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnEmailPersonal_Click");

            // Only null or empty text is refused with a message. Any other text is passed on as
            // typed.
            if (String.IsNullOrEmpty(neoTxtPersonalEmail.Text))
            {
                MessageBox.Show(EmployeeForm_str_strEmailNotValid, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); // "No se ha registrado ningún correo electrónico"
                return;
            }
            // Starting a mailto: address opens the system's default mail handler with the address
            // filled in.
            System.Diagnostics.Process.Start("mailto:" + neoTxtPersonalEmail.Text);
        }
    }
}
