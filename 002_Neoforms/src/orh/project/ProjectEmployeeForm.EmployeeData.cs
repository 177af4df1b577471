using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {
        /// <summary>
        /// Fills the form from _employee, the reverse of UpdateProjectEmployeeForm, and loads the
        /// job history, contracts and remarks tabs. The constructor raises _settingInfoData around
        /// this call, so the change events fired here are not counted as user edits.
        /// </summary>
        private void SetEmployeeData()
        {
            Log.Write("ProjectEmployeeForm.SetEmployeeData");

            neoTxtName.Text = _employee.Name;
            neoTxtSurname.Text = _employee.Surname;
            neoTxtCode.Text = _employee.Code;
            neoTextBoxCardID.Text = _employee.CardID;
            // A missing administration item selects the empty "A0" entry.
            neoLstbxaCenter.SelectedAdminItem = (_employee.WorkCenter != null) ? _employee.WorkCenter.ID : 0;
            neoLstbxaCostCenter.SelectedAdminItem = (_employee.CostCenter != null) ? _employee.CostCenter.ID : 0;
            neoLstbxaIntCat.SelectedAdminItem = (_employee.Type != null) ? _employee.Type.ID : 0;
            if (_employee.Gender == 'M')
                neoLstBoxSex.SelectedItemTag = ProjectEmployeeForm_lbl_GenderMale;
            else if (_employee.Gender == 'F')
                neoLstBoxSex.SelectedItemTag = ProjectEmployeeForm_lbl_GenderFemale;
            else
                neoLstBoxSex.SelectedItemTag = "";
            neoDatePickerBirth.Value = _employee.BirthDate;
            neoTxtPhone.Text = _employee.WorkPhoneNumber;
            neoTxtBxEmail.Text = _employee.Email;
            if (_employee.CostPerHour != null)
                neoNumericSalary.Value = _employee.CostPerHour.Value;

            // The photo of the employee, or the generic one when there is none.
            Orh_Emp_EmployeePhoto photo = null;
            using (new NHSession())
            {
                photo = new Orh_Emp_EmployeePhotoDao().Load(_employee.ID);
            }
            if (photo != null && photo.Image != null)
            {
                MemoryStream ms = new MemoryStream(photo.Image, 0, photo.Image.Length);
                ms.Write(photo.Image, 0, photo.Image.Length);
                pictureBox1.Image = Image.FromStream(ms, true);
            }
            else
            {
                pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
            }

            SetJobHistoryTabData();
            SetContractsTabData();
            SetRemarksData();
        }
    }
}
