/*
 * Sets up a working-hours scheduling window that opens in the weekly view. Both constructors
 * follow the same order: progress bar, loading flag, designer components and icon, then hiding the
 * month and all-centers toolbar buttons, then labels, translations and a grid with auto-resize
 * off, and finally InitializeForm. The user-type constructor also sets the toolbar buttons by user
 * type and formats the calendar. It then clears empty employee schedule requests for the working
 * calendar inside a database session. _loading is true only while a constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Neo;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.Properties;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        List<int> _listEmpIds = new List<int>();

        private int _selectedView = 3;
        /// <summary>
        /// Columns 9 through 32 inclusive make 24 columns.
        /// </summary>
        private int _first_column = 9;
        private int _last_column = 32;
        private int _last_hour = 23;
        private bool _needToReload = true;

        private List<bool> _tableView_ExpandedRowsList = new List<bool>();
        private List<String> _tableView_HiddenColumnsByCenterScheduleList = new List<String>();
        private List<String> _tableView_HiddenColumnsByUserList = new List<String>();
        private List<String> _tableView_VisibleColumnsByUserList = new List<String>();



        public WorkingHoursSchedulingForm()
        {
            Program.SetProgressBarValue(0.1);
            _loading = true;

            // Replaces the field's initial value of 3 with the weekly view.
            _selectedView = (int)SchedulesViewEnum.WeeklyView;

            InitializeComponent();
            this.Icon = Resources._16_MONTH_ICO;

            // Both buttons start hidden, and the user-type constructor may show the all-centers
            // button again.
            ultraToolbarsManager1.Tools["btnMonthView"].SharedProps.Visible = false;
            ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = false;
            
            InitializeLabels();
            LoadI18N();

            neoUltraGrid1.AutoResizeColumns = false;
            
            InitializeForm();

            _loading = false;
        }

        public WorkingHoursSchedulingForm(int typeOfUser)
        {
            Program.SetProgressBarValue(0.1);
            _loading = true;

            // Stays true only until the end of construction and is reset just before _loading.
            _expandAll = true;
            _typeOfUser = typeOfUser;  // 0 - Normal / 1 - EmpSch

            _selectedView = (int)SchedulesViewEnum.WeeklyView;

            InitializeComponent();
            this.Icon = Resources._16_MONTH_ICO;

            ultraToolbarsManager1.Tools["btnMonthView"].SharedProps.Visible = false;
            ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = false;

            InitializeLabels();
            LoadI18N();

            neoUltraGrid1.AutoResizeColumns = false;

            // Any value other than 1 takes the else branch and hides all three buttons.
            if (_typeOfUser == 1)
            {
                ultraToolbarsManager1.Tools["btnOpenScheduling"].SharedProps.Visible = true;
                ultraToolbarsManager1.Tools["btnCloseScheduling"].SharedProps.Visible = true;
                ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = true;
            }
            else
            {
                ultraToolbarsManager1.Tools["btnOpenScheduling"].SharedProps.Visible = false;
                ultraToolbarsManager1.Tools["btnCloseScheduling"].SharedProps.Visible = false;
                ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = false;
            }
            
            FormatCalendarLook();            

            InitializeForm();
            
            // Skipped when no working calendar is set, because the clear call needs its ID.
            if (_workingCalendar != null) { 
                using (new NHSession())
                {
                    Orh_Sch_EmployeeScheduleRequestDao emplyRequestDao = new Orh_Sch_EmployeeScheduleRequestDao();
                    // clear the employee schedules requests that were not inserted!!! 
                    emplyRequestDao.ClearEmptyRequests(_workingCalendar.ID);
                }
            }

            _expandAll = false;
            
            _loading = false;
        }
   
    }
}
