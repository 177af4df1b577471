/*
 * Drives the professional information and remarks tabs of the employee form.
 * InitializeProfessionalInfoTab fills seven administration lists, each with a leading blank entry.
 * SetProfessionalInfoTabData shows the employee's selections and work contact fields, and
 * UpdateProfessionalInfo writes them back, where a selection of 0 or less clears the reference.
 * The remarks tab follows the same pattern with SetRemarksData and UpdateRemarks. Each fill method
 * raises its own guard flag so the change handlers ignore what it writes, while other edits mark
 * the tab caption and call SetModified.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using integradbaccess.util;
using integradbaccess.Domain;

using ZalnoTra;
using NeoUtils;


using Infragistics.Win.UltraWinToolTip;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm
    {
        private void professionalInfoTab_Modified(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.professionalInfoTab_Modified");
            // Ignored while InitializeProfessionalInfoTab or SetProfessionalInfoTabData hold
            // _settingProfessionalInfoData up.
            if (!_settingProfessionalInfoData)
            {
                SetProfessionalInfoTabModified();
            }
        }

        #region Professional combos methods and events
        private void neoLstbxaIntCat_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            // The 8000 ms delay is set on the shared tooltip manager, so it affects every tooltip
            // that manager shows.
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoInternalCategoryDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaIntCat, toolTip);

            // 0 or 1 items means only the blank entry from InitializeProfessionalInfoTab is
            // present, so the hint pops up at once. With more items, the tooltip is only attached.
            if (neoLstbxaIntCat.Items.Count == 0 || neoLstbxaIntCat.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaIntCat, true);
            }
        }

        private void neoLstbxaCostCenter_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoCostCenterDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaCostCenter, toolTip);

            // Same rule: the hint is shown at once only when the list holds no more than the blank
            // entry.
            if (neoLstbxaCostCenter.Items.Count == 0 || neoLstbxaCostCenter.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaCostCenter, true);
            }
        }

        private void neoLstbxaLevel_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoLevelsDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaLevel, toolTip);

            if (neoLstbxaLevel.Items.Count == 0 || neoLstbxaLevel.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaLevel, true);
            }
        }

        private void neoLstbxaContribution_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoCotizationGroupDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaContribution, toolTip);

            // Each "$" in the message becomes a line break, and the same 0-or-1 rule decides
            // whether the hint shows.
            if (neoLstbxaContribution.Items.Count == 0 || neoLstbxaContribution.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaContribution, true);
            }
        }

        private void neoLstbxaProfCat_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoProfCatDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaProfCat, toolTip);

            if (neoLstbxaProfCat.Items.Count == 0 || neoLstbxaProfCat.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaProfCat, true);
            }
        }

        private void neoLstbxaProfGroup_BeforeDropDowned(object sender, CancelEventArgs e)
        {
            UltraToolTipInfo toolTip = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            toolTip.ToolTipText = MDIMain_str_strNoProfGroupDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaProfGroup, toolTip);

            if (neoLstbxaProfGroup.Items.Count == 0 || neoLstbxaProfGroup.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaProfGroup, true);
            }
        }
        #endregion


        private void InitializeProfessionalInfoTab()
        {
            Log.Write("EmployeeForm.InitializeProfessionalInfoTab");

            _settingProfessionalInfoData = true;

            //Add the reseteable nullable to combos
            neoLstbxaIntCat.AddItem("", "A0");
            neoLstbxaIntCat.Initialize("TI", _payTypeItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaCostCenter.AddItem("", "A0");
            neoLstbxaCostCenter.Initialize("CC", _costCenterItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaLevel.AddItem("", "A0");
            neoLstbxaLevel.Initialize("WL", _workLevelItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaContract.AddItem("", "A0");
            neoLstbxaContract.Initialize("TC", _contractTypesItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaContribution.AddItem("", "A0");
            neoLstbxaContribution.Initialize("GC", _categoryGroupItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaProfCat.AddItem("", "A0");
            neoLstbxaProfCat.Initialize("CP", _profesionalCategoryItems, 0);

            // Add the reseteable nullable to combos
            neoLstbxaProfGroup.AddItem("", "A0");
            neoLstbxaProfGroup.Initialize("PG", _profesionalGroupItems, 0);

            _settingProfessionalInfoData = false;
        }

        private void SetProfessionalInfoTabData()
        {
            Log.Write("EmployeeForm.SetProfessionalInfoData");
            _settingProfessionalInfoData = true;

            // Each list selects the referenced item's ID, or 0 when the reference is null.
            // Property and list names differ: Type goes to the internal category list, Group to
            // the contribution list and SalaryGroup to the professional category list.
            // UpdateProfessionalInfo uses the same pairs.
            neoLstbxaIntCat.SelectedAdminItem = (_empleado.Type == null) ? 0 : _empleado.Type.ID;
            neoLstbxaCostCenter.SelectedAdminItem = (_empleado.CostCenter == null) ? 0 : _empleado.CostCenter.ID;
            neoLstbxaLevel.SelectedAdminItem = (_empleado.WorkLevel == null) ? 0 : _empleado.WorkLevel.ID;
            neoLstbxaContract.SelectedAdminItem = (_empleado.ContractType == null) ? 0 : _empleado.ContractType.ID;
            neoLstbxaContribution.SelectedAdminItem = (_empleado.Group == null) ? 0 : _empleado.Group.ID;
            neoLstbxaProfCat.SelectedAdminItem = (_empleado.SalaryGroup == null) ? 0 : _empleado.SalaryGroup.ID;
            neoLstbxaProfGroup.SelectedAdminItem = (_empleado.ProfessionalGroup == null) ? 0 : _empleado.ProfessionalGroup.ID;

            // Max length of field values in database.
            neoTxtProfessionalPhone.MaxLength = 20;
            neoTxtExtension.MaxLength = 20;
            neoTxtFax.MaxLength = 20;
            neoTxtProfessionalMobile.MaxLength = 20;
            neoTxtProfessionalEmail.MaxLength = 70;

            neoTxtProfessionalPhone.Text = _empleado.WorkPhoneNumber;
            neoTxtExtension.Text = _empleado.Extension;
            neoTxtFax.Text = _empleado.Fax;
            neoTxtProfessionalMobile.Text = _empleado.WorkMobilePhoneNumber;
            neoTxtProfessionalEmail.Text = _empleado.Email;

            _settingProfessionalInfoData = false;
        }

        private void SetProfessionalInfoTabModified()
        {
            Log.Write("EmployeeForm.SetProfessionalInfoTabModified");
            // The flag, the tab caption and SetModified are set together on each change outside
            // the fill methods.
            _professionalInfoTabModified = true;

            SetTabNameModified(ultraTabControl1.Tabs["PROFESSIONALINFO"]);
            SetModified();
        }

        private void UpdateProfessionalInfo()
        {
            Log.Write("EmployeeForm.UpdateProfessionalInfo");

            // Save categorization.
            if (neoLstbxaIntCat.SelectedAdminItem > 0)
            {
                _empleado.Type = new Gen_AdministrationItem(neoLstbxaIntCat.SelectedAdminItem);
            }
            else
            {
                _empleado.Type = null;
            }

            // Save cost center.
            if (neoLstbxaCostCenter.SelectedAdminItem > 0)
            {
                _empleado.CostCenter = new Gen_AdministrationItem(neoLstbxaCostCenter.SelectedAdminItem);
            }
            else
            {
                _empleado.CostCenter = null;
            }

            // Save work level.
            if (neoLstbxaLevel.SelectedAdminItem > 0)
            {
                _empleado.WorkLevel = new Gen_AdministrationItem(neoLstbxaLevel.SelectedAdminItem);
            }
            else
            {
                _empleado.WorkLevel = null;
            }

            // Save contract type.
            if (neoLstbxaContract.SelectedAdminItem > 0)
            {
                _empleado.ContractType = new Gen_AdministrationItem(neoLstbxaContract.SelectedAdminItem);
            }
            else
            {
                _empleado.ContractType = null;
            }

            // Save contribution group.
            if (neoLstbxaContribution.SelectedAdminItem > 0)
            {
                _empleado.Group = new Gen_AdministrationItem(neoLstbxaContribution.SelectedAdminItem);
            }
            else
            {
                _empleado.Group = null;
            }

            // Save professional category.
            if (neoLstbxaProfCat.SelectedAdminItem > 0)
            {
                _empleado.SalaryGroup = new Gen_AdministrationItem(neoLstbxaProfCat.SelectedAdminItem);
            }
            else
            {
                _empleado.SalaryGroup = null;
            }

            // Save professional group.
            if (neoLstbxaProfGroup.SelectedAdminItem > 0)
            {
                _empleado.ProfessionalGroup = new Gen_AdministrationItem(neoLstbxaProfGroup.SelectedAdminItem);
            }
            else
            {
                _empleado.ProfessionalGroup = null;
            }

            // Save other professional data.
            _empleado.Extension = neoTxtExtension.Text;
            _empleado.Fax = neoTxtFax.Text;
            _empleado.WorkMobilePhoneNumber = neoTxtProfessionalMobile.Text;
            _empleado.WorkPhoneNumber = neoTxtProfessionalPhone.Text;
            _empleado.Email = neoTxtProfessionalEmail.Text;

        }

        private void btnEmailProfessional_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnEmailProfessional_Click");

            // Null or empty text is refused with a message. Otherwise the address is opened
            // through a mailto: link in the default mail handler.
            if (String.IsNullOrEmpty(neoTxtProfessionalEmail.Text))
            {
                MessageBox.Show(EmployeeForm_str_strEmailNotValid, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); // "No se ha registrado ningún correo electrónico"
                return;
            }
            System.Diagnostics.Process.Start("mailto:" + neoTxtProfessionalEmail.Text);
        }

        /// <summary>
        /// Change handler for the remarks text. It ignores changes raised while SetRemarksData
        /// fills the text.
        /// </summary>
        private void remarksTab_Modified(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.remarksTab_Modified");
            // The remarks tab sets its flag and caption directly, with no separate modified
            // method.
            if (!_settingRemarksData)
            {
                _remarksTabModified = true;

                SetTabNameModified(ultraTabControl1.Tabs["REMARKS"]);
                SetModified();
            }
        }

        /// <summary>
        /// The remarks tab shows the internal HR remarks of the employee.
        /// </summary>
        private void SetRemarksData()
        {
            Log.Write("EmployeeForm.SetRemarksData");
            _settingRemarksData = true;

            // The guard is held only around this one assignment, the single write here that can
            // raise remarksTab_Modified.
            txtRemarks.Text = _empleado.Remarks;

            _settingRemarksData = false;
        }

        private void UpdateRemarks()
        {
            Log.Write("EmployeeForm.UpdateRemarks");

            // Remarks are stored exactly as typed, without trimming.
            _empleado.Remarks = txtRemarks.Text;
        }
    }
}
