/*
 * Copies the remarks typed in the txtRemarks box onto the form's _employee object, and writes a
 * debug log entry first.
 */
using System.Windows.Forms;
using integradbaccess.util;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {
        private void UpdateRemarks()
        {
            Log.Write("ProjectEmployeeForm.UpdateRemarks", Log.DEBUG);
            _employee.Remarks = txtRemarks.Text;
        }
    }
}
