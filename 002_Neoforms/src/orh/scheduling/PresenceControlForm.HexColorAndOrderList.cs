/*
 * Converts hexadecimal colour text to a Color, and rebuilds the sort and grouping of the presence
 * grid's first band from the current view and the group-by choice. OrderList reads the shared
 * _selectedView field and the selected tag of neoListBoxGroupBy. For most views it clears band 0's
 * sorted columns, adds the plain sort columns, and then adds one group-by column only if the grid
 * has rows. Two views return without touching the grid, and a view matching no branch also leaves
 * it as it was.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Globalization;


using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using integradbaccess;
using integradbaccess.util;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Presence control window
    /// </summary>
	public partial class PresenceControlForm :  System.Windows.Forms.Form
	{
        /// <summary>
        /// Transform hexadecimal color to .NET Color
        /// Eg: #9A9B9E = Color.FromArgb(0x9A,0x9B,0x9E)
        /// </summary>
        /// <param name="hexColor">Hexadecimal color</param>
        /// <returns>.NET color</returns>
        public static System.Drawing.Color HexToColor(string hexColor)
        {
            Log.Write("PresenceControlForm.HexToColor()", Log.DEBUG);

            // Removes every '#', not only a leading one, so "#9A9B9E" becomes "9A9B9E"; a null
            // hexColor throws here.
            if (hexColor.IndexOf('#') != -1)
                hexColor = hexColor.Replace("#", "");

            // The components start at zero, so text of any length other than 6 or 3 after
            // stripping gives black instead of an error.
            int red = 0;
            int green = 0;
            int blue = 0;

            // Each pair of digits is read as base 16: "9A9B9E" gives 0x9A=154, 0x9B=155, 0x9E=158.
            if (hexColor.Length == 6)
            {
                // int.Parse with AllowHexSpecifier throws FormatException when a non-hex character
                // appears in a pair.
                red = int.Parse(hexColor.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                green = int.Parse(hexColor.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                blue = int.Parse(hexColor.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else if (hexColor.Length == 3)
            {
                // The three-digit short form doubles each digit: "F80" becomes "FF", "88", "00",
                // giving 255, 136, 0.
                red = int.Parse(hexColor[0].ToString() + hexColor[0].ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                green = int.Parse(hexColor[1].ToString() + hexColor[1].ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                blue = int.Parse(hexColor[2].ToString() + hexColor[2].ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
            }

            // Two hex digits can never exceed 255, so FromArgb gets values in range and makes the
            // colour fully opaque.
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Sort the items depending on the group by criteria selected
        /// </summary>
        private void OrderList()
        {
            Log.Write("PresenceControlForm.OrderList()", Log.DEBUG);

            //Time keeping view
            if (_selectedView == TABLE_VIEW)
            {
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    // Clearing first drops the previous grouping, so switching group-by choices
                    // does not stack sorts; the Exists guard keeps a key from being added twice.
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                        neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);

                    // The third argument true makes the column a group-by column; it is skipped on
                    // an empty grid, so an empty grid is only sorted.
                    if (neoUltraGrid1.Rows.Count > 0)
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("EmpNameColumn", false, true);
                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                        neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);

                    // When grouping by day, rows inside each day are ordered by employee name and
                    // then by CalendarIDColumn.
                    if (!neoUltraGrid1.Column("CalendarIDColumn").Band.SortedColumns.Exists("CalendarIDColumn"))
                        neoUltraGrid1.Column("CalendarIDColumn").Band.SortedColumns.Add("CalendarIDColumn", false);

                    if (neoUltraGrid1.Rows.Count > 0)
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                        neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);

                    if (neoUltraGrid1.Rows.Count > 0)
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                }

            }
            //Detail work report by month and subject
            else if (_selectedView == TABLE_SUMMARY_VIEW)
            {
                // This view keys employees by EmployeeNameColumn, while the other views use
                // EmpNameColumn.
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("WeekNumberColumn").Band.SortedColumns.Exists("WeekNumberColumn"))
                        neoUltraGrid1.Column("WeekNumberColumn").Band.SortedColumns.Add("WeekNumberColumn", false);

                    if (neoUltraGrid1.Rows.Count > 0)
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("EmployeeNameColumn", false, true);
                }
                else if(neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK || neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("EmployeeNameColumn").Band.SortedColumns.Exists("EmployeeNameColumn"))
                        neoUltraGrid1.Column("EmployeeNameColumn").Band.SortedColumns.Add("EmployeeNameColumn", false);

                    if (neoUltraGrid1.Rows.Count > 0)
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                }
            }
            //Digital signatures report
            else if (_selectedView == TABLE_SUMMARY_GROUPED_VIEW)
            {
                // Returns before any Clear, so whatever sort or grouping the grid already had
                // stays in place.
                return;
            }
            //Signatures detailed report
            else if (_selectedView == TABLE_BY_FUNCTION_VIEW)
            {
                return;
            }
            //Imputations report
            else if (_selectedView == ALL_CENTERS_VIEW)
            {
                // This view ignores the group-by selection: it groups by work center and sorts by
                // date, employee and row type, in that order.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                    neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);

                if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                    neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);

                if (!neoUltraGrid1.Column("TypeOfRowColumn").Band.SortedColumns.Exists("TypeOfRowColumn"))
                    neoUltraGrid1.Column("TypeOfRowColumn").Band.SortedColumns.Add("TypeOfRowColumn", false);

                if (neoUltraGrid1.Rows.Count > 0)
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WorkCenterColumn", false, true);
            }
            else if (_selectedView == ALL_MY_CENTERS_VIEW)
            {
                // Also ignores the group-by selection: it groups by date and sorts by employee,
                // work center and row type.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                    neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);

                if (!neoUltraGrid1.Column("WorkCenterColumn").Band.SortedColumns.Exists("WorkCenterColumn"))
                    neoUltraGrid1.Column("WorkCenterColumn").Band.SortedColumns.Add("WorkCenterColumn", false);

                if (!neoUltraGrid1.Column("TypeOfRowColumn").Band.SortedColumns.Exists("TypeOfRowColumn"))
                    neoUltraGrid1.Column("TypeOfRowColumn").Band.SortedColumns.Add("TypeOfRowColumn", false);

                if (neoUltraGrid1.Rows.Count > 0)
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
            }
            else if (_selectedView == HOURS_SUMMARY_VIEW)
            {
                // Only groups by date, with no plain sort columns, so row order inside each date
                // is left to the grid.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (neoUltraGrid1.Rows.Count > 0)
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
            }
        }
    }
}
