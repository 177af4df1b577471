/*
 * Moves the employee header fields between _empleado and the header controls. SetHeaderData fills
 * the name, surname and code boxes, the photo, the last update and approval labels, and the
 * handicap controls. It holds _settingHeaderInfoData up meanwhile, so SetHeaderInfoModified
 * ignores the changes it causes. UpdateHeaderInfo copies the controls back, turning list
 * selections into administration item references. SetHeaderInfoModified is the one method here
 * that sets _headerInfoModified and calls SetModified.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZalnoTra;

using IntegraDBAccess;
using IntegraDBAccess.Core;  // must import DomainObject.
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using NeoUtils;



using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        private void SetHeaderData()
        {
            Log.Write("EmployeeForm.SetHeaderData");
            // Raised before any control is written, since each assignment below can fire change
            // handlers that reach SetHeaderInfoModified. It is lowered only at the very end.
            _settingHeaderInfoData = true;

            // Configuration of textbox maximum lengths for the database.
            neoTxtSurname.MaxLength = 80;
            neoTxtName.MaxLength = 50;
            neoTxtCode.MaxLength = 8;

            neoTxtSurname.Text = _empleado.Surname;
            neoTxtName.Text = _empleado.Name;
            neoTxtCode.Text = _empleado.Code;

            // we display the photo of the employee or a generic photo if unavailable.
            Orh_Emp_EmployeePhoto photo = null;
            // The photo is read while an NHSession is open. The session is disposed before the
            // bytes are decoded, so decoding works only on the loaded array.
            using (new NHSession())
            {
                photo = new Orh_Emp_EmployeePhotoDao().Load(_empleado.ID);
            }

            if (photo != null && photo.Image != null)
            {
                MemoryStream ms = new MemoryStream(photo.Image, 0, photo.Image.Length);
                // Convert byte [] to Image.
                ms.Write(photo.Image, 0, photo.Image.Length);
                // Write leaves the position at the end of the stream, so rewinding to 0 lets
                // Image.FromStream read from the first byte. The stream stays open because GDI+
                // needs it for the life of the image.
                ms.Position = 0;
                pictureBox1.Image = Image.FromStream(ms, true);
            }
            else
            {
                // With no photo record, or a record without bytes, a fixed image file under the
                // startup folder is shown instead.
                pictureBox1.ImageLocation = Application.StartupPath + "\\html\\employees\\00000000.jpg";
            }

            // Each label is its fixed caption followed by the date, or by the undefined text when
            // the value is null.
            lblModified.Text = EmployeeForm_lbl_lblModified +
                (_empleado.LastUserUpdate.HasValue ?
                    _empleado.LastUserUpdate.Value.ToString() : EmployeeForm_lbl_lblUndefined);

            lblConsolidated.Text = EmployeeForm_lbl_lblConsolidated +
                (_empleado.LastApproval.HasValue ?
                    _empleado.LastApproval.Value.ToString() : EmployeeForm_lbl_lblUndefined);

            // Set the maximum and minimum values of the NeoNumericBox handicapped.
            neoNumericBoxHandicapped.MaxValue = 99;
            neoNumericBoxHandicapped.MinValue = 1;

            // Show or not the field of percentage of handicape.
            if ((_empleado.IsHandicapped != null) && (_empleado.IsHandicapped == true))
            {
                cbIsHandicapped.Checked = true;
                neoNumericBoxHandicapped.Visible = true;
                if (_empleado.HandicapPercentage != null)
                {
                    neoNumericBoxHandicapped.Value = _empleado.HandicapPercentage;
                }
                else
                {
                    neoNumericBoxHandicapped.Value = null;
                }
            }
            else
            {
                cbIsHandicapped.Checked = false;
                neoNumericBoxHandicapped.Visible = false;
            }
            _settingHeaderInfoData = false;
        }

        private void UpdateHeaderInfo()
        {
            Log.Write("EmployeeForm.UpdateHeaderInfo");

            _empleado.Name = neoTxtName.Text;
            _empleado.Surname = neoTxtSurname.Text;
            _empleado.Code = neoTxtCode.Text;
            // neoTxtCardID is also copied, trimmed, by UpdatePersonalInfo. Whichever of the two
            // runs later decides the stored value.
            _empleado.CardID = neoTxtCardID.Text;

            // Save the center of work and subdivision work.
            if (neoLstbxaWorkCenter.SelectedAdminItem > 0)
            {
                _empleado.WorkCenter = new Gen_AdministrationItem(neoLstbxaWorkCenter.SelectedAdminItem);
            }
            else
            {
                _empleado.WorkCenter = null;
            }

            if (neoLstbxaArea.SelectedAdminItem > 0)
            {
                _empleado.WorkSubdivision = new Gen_AdministrationItem(neoLstbxaArea.SelectedAdminItem);
            }
            else
            {
                _empleado.WorkSubdivision = null;
            }

            _empleado.IsHandicapped = cbIsHandicapped.Checked;

            int percentage = 0;
            if (neoNumericBoxHandicapped.Value != null)
            {
                // TryParse leaves 0 on text that is not a whole number, and only a positive result
                // is stored. So 0, or a value such as 35.5, leaves HandicapPercentage as it was,
                // while 35 is stored as 35f. The percentage is written from the box whether or not
                // the checkbox is ticked.
                int.TryParse(neoNumericBoxHandicapped.Value.ToString(), out percentage);
                if (percentage > 0)
                {
                    _empleado.HandicapPercentage = (float?)percentage;
                }
            }
        }

        /// <summary>
        /// Protection access to the external code when it changes the information.
        /// </summary>
        private void SetHeaderInfoModified()
        {
            Log.Write("EmployeeForm.SetHeaderInfoModified");
            // While SetHeaderData is filling the controls this does nothing, so loading an
            // employee does not mark the form as changed.
            if (!_settingHeaderInfoData)
            {
                _headerInfoModified = true;
                SetModified();
            }
        }
    }
}
