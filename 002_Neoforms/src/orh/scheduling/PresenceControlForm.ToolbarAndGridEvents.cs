using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Infragistics.Win.Misc;

namespace Neo.forms.orh.scheduling {
  public partial class PresenceControlForm : Form {

    private void ultraToolbarsManager1_ToolClick( object sender, ToolClickEventArgs e ) {
      Log.Write( "PresenceControlForm.ultraToolbarsManager1_ToolClick()" );
      int workcenterID = 0;
      switch(e.Tool.Key) {
        case "btnRefresh":
          //Refresh the table view
          RefreshData();
          break;
        case "btnAdd":
          //Add new employee
          AddEmployeeByDates( this._beginWeekDate, this._endWeekDate );
          break;
        case "btnPresenceControlView":
          this._expandAll = true;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Visible = true;
          this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = true;
          if(this._selectedView != ALL_MY_CENTERS_VIEW && this._selectedView != ALL_CENTERS_VIEW) {
            if(!String.IsNullOrEmpty( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value.ToString() )) {
              workcenterID = Convert.ToInt32( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value );
            }
            if(workcenterID == 0) {
              this._selectedView = ALL_MY_CENTERS_VIEW;
              this.neoListBoxGroupBy.Visible = false;
              this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 150 ) );
              this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
            }
            else {
              this._selectedView = TABLE_VIEW; //Presence Control view is selected
              this.neoListBoxGroupBy.Visible = true;
              this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 300 ) );
              this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = true;
            }
          }
          else {
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
          }
          this.ultraTabControlRight.Visible = true;
          this.ultraDockManager1.Visible = true;
          RefreshList();
          break;
        case "btnWeeklySummaryView":
          this._expandAll = true;
          this.ultraTabControlRight.Visible = true;
          this.ultraDockManager1.Visible = true;
          if(!String.IsNullOrEmpty( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value.ToString() )) {
            workcenterID = Convert.ToInt32( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value );
          }
          if(workcenterID == 0) {
            NeoUtils.NeoMessage.ShowInfo( "", this.PresenceControlForm_str_strNotAllowedViewForAllCenters );
            _selectedView = ALL_MY_CENTERS_VIEW;
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = true;
            this.neoListBoxGroupBy.Visible = false;
            this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 150 ) );
          }
          else {
            this._selectedView = TABLE_SUMMARY_VIEW;
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = true;
            this.neoListBoxGroupBy.Visible = true;
            this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 300 ) );
          }
          RefreshList();
          break;
        case "btnExtraHoursView":
          _selectedView = TABLE_EXTRA_HOURS_VIEW; //Extra hours view is selected
          this.ultraTabControlRight.Visible = false;
          this.ultraDockManager1.Visible = false;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Visible = false;
          this.RefreshList();
          break;
        case "btnViewExtraPayments":
          _selectedView = TABLE_EXTRA_PAYMENTS_VIEW; //View Extra Payments is selected
          this.ultraTabControlRight.Visible = false;
          this.ultraDockManager1.Visible = false;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Visible = false;
          this.RefreshList();
          break;
        case "btnAllCentersView":
          _selectedView = ALL_CENTERS_VIEW; // All centers View is selected
          this._expandAll = true;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
          this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = false;
          this.neoListBoxGroupBy.Visible = false;
          this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 150 ) );
          this.RefreshList();
          break;
        case "btnNewExtraHoursView":
          //New Extra Hours View button was clicked
          int workCenterValueToCompare = 0;
          if(!String.IsNullOrEmpty( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value.ToString() )) {
            workCenterValueToCompare = Convert.ToInt32( ( (ComboBoxTool)this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ] ).Value );
          }
          if(workCenterValueToCompare == 0) { //It's for all the centers
            this._selectedView = TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS;// New extra Hours View - all centers
          }
          else {//It's for a work center
            this._selectedView = TABLE_NEW_EXTRA_HOURS_VIEW;// New extra Hours
          }
          this.ultraTabControlRight.Visible = false;
          this.ultraDockManager1.Visible = false;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
          this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = true;
          this.RefreshList();
          break;
        case "btnNewExtraHoursViewAllCenters":
          this._selectedView = TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS;// New extra Hours View - all centers
          this.ultraTabControlRight.Visible = false;
          this.ultraDockManager1.Visible = false;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
          this.RefreshList();
          break;
        case "btnNewReportExtraHours":
          //New extra hours
          _selectedView = TABLE_NEW_REPORT_EXTRA_HOURS;
          this.ultraTabControlRight.Visible = false;
          this.ultraDockManager1.Visible = false;
          this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
          this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = false;
          RefreshList();
          break;
        case "btnHoursSummaryView":
          //Hours summary Work Month
          if(_workCenter != null) {
            _selectedView = HOURS_SUMMARY_VIEW;// Hours summary View
            this._expandAll = true;
            this.ultraTabControlRight.Visible = true;
            this.ultraDockManager1.Visible = true;
            this.ultraToolbarsManager1.Tools[ "btnAdd" ].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools[ "cmbWorkCenter" ].SharedProps.Enabled = true;
            this.neoListBoxGroupBy.Visible = false;
            this.ultraGridBagLayoutPanel5.SetPreferredSize( this.ultraGroupBoxFilter, new Size( 250, 150 ) );
            this.RefreshList();
          }
          else {
            NeoUtils.NeoMessage.ShowInfo( "", this.PresenceControlForm_lbl_lblViewNotAllowed );
          }
          break;
      }
    }

    private void btnApply_Click( object sender, EventArgs e ) {
      Log.Write( "PresenceControlForm.btnApply_Click()" );
      if(this.neoDatePickerFrom.Value > this.neoDatePickerTo.Value) {
        NeoMessage.ShowInfo( "", this.PresenceControlForm_str_strErrorInDateRanges );
        return;
      }
      RefreshList();
    }

    private void cbGroupedSummary_CheckedChanged( object sender, EventArgs e ) {
      Log.Write( "PresenceControlForm.cbGroupedSummary_CheckedChanged()" );
      if( this.cbGroupedSummary.CheckState == CheckState.Checked) {
        this.cbGroupByJob.CheckState = CheckState.Unchecked;
      }
    }//cbGroupedSummary_CheckedChanged

    private void cbGroupByJob_CheckedChanged( object sender, EventArgs e ) {
      Log.Write( "PresenceControlForm.cbGroupByJob_CheckedChanged()" );
      if(this.cbGroupByJob.CheckState == CheckState.Checked) {
        this.cbGroupedSummary.CheckState = CheckState.Unchecked;
      }
    }//cbGroupByJob_CheckedChanged

    private void Grid_BeforeRowExpanded(object sender, CancelableRowEventArgs e) { 
      if(_tableView_ExpandedRowsList != null && _tableView_ExpandedRowsList.Count > 0 && _tableView_ExpandedRowsList.Count > e.Row.Index) {
        _tableView_ExpandedRowsList[e.Row.Index] = true;
      }
    }

    private void Grid_BeforeRowCollapsed(object sender, CancelableRowEventArgs e) {
      if(_tableView_ExpandedRowsList != null && _tableView_ExpandedRowsList.Count > 0 && _tableView_ExpandedRowsList.Count > e.Row.Index) {
        _tableView_ExpandedRowsList[e.Row.Index] = false;
      }
    }
    
  }
}
