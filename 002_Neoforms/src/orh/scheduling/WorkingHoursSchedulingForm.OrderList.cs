/*
 * Rebuilds the sort and grouping of the scheduling grid's first band, choosing columns from the
 * view number in _selectedView and the tag selected in neoListBoxGroupBy. Most branches follow the
 * same three steps. They clear the band's sorted columns, add a plain ascending sort on one column
 * if that key is not yet present, and then, only when the grid has rows, add a second column
 * through the three-argument Add whose last argument is true. A view and grouping pair that
 * matches no branch leaves the existing sort untouched. Because the method reads the view, the
 * grouping choice and the row count, it should run after all three are set.
 */
using System.Windows.Forms;
using ZalnoTra;
using NeoUtils;
using integradbaccess.util;

namespace Neo.forms.orh.scheduling
{
	/// <summary>
	/// formulario con el planificador de horas de cada persona
	/// </summary>
	public partial class WorkingHoursSchedulingForm : Form
	{
        /// <summary>
        /// Establece el criterio de ordenación de la lista
        /// </summary>        
        private void OrderList()
        {
            // Logs every call before any sort change, including calls that match no branch.
            Log.Write("WorkingHoursSchedulingForm.OrderList()");

            // Views 3 and TABLE_ALL_REQUESTS_VIEW share one set of rules keyed on the grouping
            // choice. For example, grouping by person sorts by DateColumn and, when rows exist,
            // adds EmpNameColumn with the true flag.
            if (_selectedView == 3 || _selectedView == TABLE_ALL_REQUESTS_VIEW)
            {
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    // Clearing first means each call starts from an empty sort list, so switching
                    // the grouping does not leave columns from the previous choice behind.
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    // The Exists check stops the same key from being added twice to the band that
                    // owns the column. That band is read through the column itself rather than
                    // through Bands[0].
                    if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                    {
                        neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);
                    }

                    // The column with the true third argument is added only when there are rows,
                    // so on an empty grid only the DateColumn sort is set.
                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("EmpNameColumn", false, true);
                    }

                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                    {
                        neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
                    }

                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                    {
                        neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                    }

                }
            }
            else if (_selectedView == 4)
            {
                // View 4 sorts with WeekNumberColumn and EmployeeNameColumn. Weekly and daily
                // grouping share the branch below, and both end with WeekNumberColumn as the
                // flagged column.
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("WeekNumberColumn").Band.SortedColumns.Exists("WeekNumberColumn"))
                    {
                        neoUltraGrid1.Column("WeekNumberColumn").Band.SortedColumns.Add("WeekNumberColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("EmployeeNameColumn", false, true);
                    }

                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK || neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("EmployeeNameColumn").Band.SortedColumns.Exists("EmployeeNameColumn"))
                    {
                        neoUltraGrid1.Column("EmployeeNameColumn").Band.SortedColumns.Add("EmployeeNameColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                    }
                }
            }
            else if (_selectedView == 5)
            {
                // In view 5, person grouping sorts by FunctionColumn. Weekly and daily grouping
                // only add the EmpNameColumn sort and never add a flagged column, even when rows
                // exist.
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("FunctionColumn").Band.SortedColumns.Exists("FunctionColumn"))
                    {
                        neoUltraGrid1.Column("FunctionColumn").Band.SortedColumns.Add("FunctionColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("EmpNameColumn", false, true);
                    }

                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK || neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                    {
                        neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);
                    }
                }
            }
            else if (_selectedView == 6)
            {
                if (neoListBoxGroupBy.SelectedItemTag == GROUPBYPERSON)
                {
                    // Person grouping is refused in view 6. The message is shown and the sort
                    // stays as it was, because this branch does not clear the sorted columns.
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strGroupByEmployeeNotAllowed);
                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYDAY)
                {
                    // In view 6, daily grouping sorts by JobColumn and flags DateColumn, while the
                    // weekly branch below sorts by DateColumn and flags WeekNumberColumn.
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("JobColumn").Band.SortedColumns.Exists("JobColumn"))
                    {
                        neoUltraGrid1.Column("JobColumn").Band.SortedColumns.Add("JobColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
                    }

                }
                else if (neoListBoxGroupBy.SelectedItemTag == GROUPBYWEEK)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                    if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                    {
                        neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);
                    }

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                    }

                }
            }
            else if (_selectedView == 7)
            {
                // View 7 ignores the grouping choice. The two plain sorts are added in order,
                // DateColumn before EmpNameColumn, and WorkCenterColumn is flagged when rows
                // exist.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                {
                    neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);
                }
                if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                {
                    neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);
                }


                // Rows.Count is read after both plain sorts are in place, so an empty grid ends
                // with only those two sorts.
                if (neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WorkCenterColumn", false, true);
                }
            }
            else if (_selectedView == ALL_MY_CENTERS_VIEW)
            {

                // As in view 7, the grouping choice is not read. Here EmpNameColumn is added
                // before WorkCenterColumn, and DateColumn is the flagged column.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Exists("EmpNameColumn"))
                {
                    neoUltraGrid1.Column("EmpNameColumn").Band.SortedColumns.Add("EmpNameColumn", false);
                }

                if (!neoUltraGrid1.Column("WorkCenterColumn").Band.SortedColumns.Exists("WorkCenterColumn"))
                {
                    neoUltraGrid1.Column("WorkCenterColumn").Band.SortedColumns.Add("WorkCenterColumn", false);
                }

                if (neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("DateColumn", false, true);
                }

            }
            else if (_selectedView == HOURS_SUMMARY_VIEW)
            {
                // The hours summary view also ignores the grouping choice, sorting by DateColumn
                // and flagging WeekNumberColumn only when the grid has rows.
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Exists("DateColumn"))
                {
                    neoUltraGrid1.Column("DateColumn").Band.SortedColumns.Add("DateColumn", false);
                }

                if (neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("WeekNumberColumn", false, true);
                }
            }
        }


	}
} 
