/*
 * Handles cell edits in the family information grid. Before a value is committed, the DNI column
 * is checked against every other row, and the edit is cancelled if the value is repeated. After a
 * value is committed in one of the listed data columns, the row is marked as updated and the
 * family data is flagged as modified. Both handlers share the _settingFamilyInfoData guard. It is
 * raised while a handler runs, so a cell write made inside a handler is not handled a second time.
 */
using System;
using System.Windows.Forms;

using IntegraDBAccess;
using IntegraDBAccess.Core;  // must import DomainObject.
using IntegraDBAccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using ZalnoTra;
using NeoUtils;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm
    {
        private void neoUltraGridFamilyInfo_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Because of cell.value will change when update it, recurrence problems could arise.
            Log.Write("EmployeeForm.neoUltraGridFamilyInfo_afterCellUpdateEvent: " +
                "Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString());

            // The guard stops re-entry. Writing the Flag cell below can raise this event again,
            // and that nested call finds the flag set and does nothing.
            if (!_settingFamilyInfoData)
            {
                _settingFamilyInfoData = true;
                switch (e.Cell.Column.Key)
                {
                    // Only these data columns count as edits. Any other key, Flag included, falls
                    // to default and changes nothing.
                    case "Type":
                    case "Name":
                    case "Surname":
                    case "Nacionality2":
                    case "DNI":
                    case "Gender":
                    case "BirthDate":
                    case "BirthPlace":
                    case "BirthCountry":
                    case "AdoptionDate":
                    case "Handicap":
                    case "IRPF":
                    case "Nacionality1":

                        // An empty Flag marks a row with no pending change, and only then is it
                        // set to "U" and given the modified image. A row that already carries
                        // another flag value keeps it. The modified state is raised for every
                        // listed column either way.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFamilyInfo.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetFamilyInfoModified();
                        break;

                    default:
                        break;
                }
                _settingFamilyInfoData = false;
            }
        }

        private void neoUltraGridFamilyInfo_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            // Because of cell.value will change when update it, recurrence problems could arise.
            Log.Write("EmployeeForm.neoUltraGridFamilyInfo_beforeCellUpdateEvent: " +
                "OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString());

            if (!_settingFamilyInfoData)
            {
                _settingFamilyInfoData = true;
                switch (e.Cell.Column.Key)
                {
                    case "DNI":
                        // Checks that a DNI (already typed) does not exist already in the grid.
                        if (!e.NewValue.ToString().Equals(""))
                        {
                            // Empty values are skipped, so several rows may leave the DNI blank.
                            // Each other row is compared by its displayed text, and the edited row
                            // is excluded by index. For example, typing a value already shown in
                            // row 2 while editing row 0 shows the warning and cancels, so the cell
                            // keeps its original value.
                            foreach (UltraGridRow r in neoUltraGridFamilyInfo.Rows)
                            {
                                // Row compares in the grid.
                                if ((e.Cell.Row.Index != r.Index) && (e.NewValue.ToString() == r.Cells["DNI"].Text))
                                {
                                    // DNI already exists, the change is cancelled.
                                    NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "",
                                        EmployeeForm_uGrid_neoUltraGridFamilyInfo_EmailAlreadyExistsMessage,
                                        this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                    e.Cancel = true;
                                    Log.Write("EmployeeForm.neoUltraGridFamilyInfo_beforeCellUpdateEvent: Message email already exists" + r.Cells["DNI"].Text);

                                }
                            }
                        }
                        break;

                    default:
                        break;
                }
                // The guard is reset whichever branch ran, so the next edit is handled again.
                _settingFamilyInfoData = false;
            }
        }
    }
}
