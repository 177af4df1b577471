/*
 * Copies the working calendar of one work center, picked in the combo, onto the work centers
 * checked in the list view, over a chosen date range. Construction loads localized strings from
 * the "labels" resource assembly and applies them to the controls. It then fills the combo and the
 * checked list in the same order, from either a caller-supplied DataTable or the "CT"
 * administration items. Changing the combo selection clears all checks and disables the source
 * center's own entry. Accepting validates the input, refuses targets that already have schedule
 * requests, creates a calendar and its link for targets that lack one, asks for confirmation and
 * then calls CopyCalendarToWorkCenter with the comma-joined target keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using IntegraDBAccess.Core;

using Infragistics.Win.UltraWinListView;

using NeoUtils;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkCenterCopyCalendarsForm : Form
    {
        /// <summary>
        /// Resource manager over the "labels" assembly, created by InitializeLabels and read only
        /// there.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized texts filled by InitializeLabels. ResourceManager.GetString returns null for a
        /// missing key, so that field stays null. Strings holding $CENTER$, $CENTERNAME$, $BEGIN$
        /// or $END$ are templates that btnAccept_Click fills in with String.Replace.
        /// </summary>
        private string WorkCenterCopyCalendarsForm_btn_btnAccept;
        private string WorkCenterCopyCalendarsForm_btn_btnAccept_Tooltip;
        private string WorkCenterCopyCalendarsForm_btn_btnCancel;
        private string WorkCenterCopyCalendarsForm_btn_btnCancel_Tooltip;
        private string WorkCenterCopyCalendarsForm_lbl_lblBeginDate;
        private string WorkCenterCopyCalendarsForm_lbl_lblEndDate;
        private string WorkCenterCopyCalendarsForm_lbl_lblultragroupbox1;
        private string WorkCenterCopyCalendarsForm_lbl_lblultragroupbox2;
        private string WorkCenterCopyCalendarsForm_lbl_lblWorkCenter;
        private string WorkCenterCopyCalendarsForm_str_strBeginDateMustBeLowerEndDate;
        private string WorkCenterCopyCalendarsForm_str_strCheckAWorkCenter;
        private string WorkCenterCopyCalendarsForm_str_strSureToImport1;
        private string WorkCenterCopyCalendarsForm_str_strSureToImport2;
        private string WorkCenterCopyCalendarsForm_Title;
        private string WorkCenterCopyCalendarsForm_str_strCenterAlreadyScheduled;
        private string WorkCenterCopyCalendarsForm_str_strActionNotAllowed;
        private string WorkCenterCopyCalendarsForm_str_strCenterAlreadyCalendar;
        private string WorkCenterCopyCalendarsForm_str_strSureToImport;
        private string WorkCenterCopyCalendarsForm_str_strSuccesfulAction;
        private string WorkCenterCopyCalendarsForm_str_strErrorFound;
        private string WorkCenterCopyCalendarsForm_str_strErrorCreatingNewCalendar;

        #region Labels del Form
        /// <summary>
        /// Reads every localized string into its field once per form. LoadI18N and btnAccept_Click
        /// read these fields, so this must run before either of them.
        /// </summary>
        private void InitializeLabels()
        {
            Log.Write("WorkCenterCopyCalendarsForm.InitializeLabels()", Log.DEBUG);

            // Assembly.Load throws if the "labels" assembly cannot be resolved, and then the
            // constructor fails before any control gets its text.
            System.Reflection.Assembly rmAssembly = System.Reflection.Assembly.Load("labels");

            rm = new System.Resources.ResourceManager("labels", rmAssembly);

            if (null != rm)
            {
                WorkCenterCopyCalendarsForm_btn_btnAccept = rm.GetString("WorkCenterCopyCalendarsForm_btn_btnAccept");
                WorkCenterCopyCalendarsForm_btn_btnAccept_Tooltip = rm.GetString("WorkCenterCopyCalendarsForm_btn_btnAccept_Tooltip");
                WorkCenterCopyCalendarsForm_btn_btnCancel = rm.GetString("WorkCenterCopyCalendarsForm_btn_btnCancel");
                WorkCenterCopyCalendarsForm_btn_btnCancel_Tooltip = rm.GetString("WorkCenterCopyCalendarsForm_btn_btnCancel_Tooltip");
                WorkCenterCopyCalendarsForm_lbl_lblBeginDate = rm.GetString("WorkCenterCopyCalendarsForm_lbl_lblBeginDate");
                WorkCenterCopyCalendarsForm_lbl_lblEndDate = rm.GetString("WorkCenterCopyCalendarsForm_lbl_lblEndDate");
                WorkCenterCopyCalendarsForm_lbl_lblultragroupbox1 = rm.GetString("WorkCenterCopyCalendarsForm_lbl_lblultragroupbox1");
                WorkCenterCopyCalendarsForm_lbl_lblultragroupbox2 = rm.GetString("WorkCenterCopyCalendarsForm_lbl_lblultragroupbox2");
                WorkCenterCopyCalendarsForm_lbl_lblWorkCenter = rm.GetString("WorkCenterCopyCalendarsForm_lbl_lblWorkCenter");
                WorkCenterCopyCalendarsForm_str_strBeginDateMustBeLowerEndDate = rm.GetString("WorkCenterCopyCalendarsForm_str_strBeginDateMustBeLowerEndDate");
                WorkCenterCopyCalendarsForm_str_strCheckAWorkCenter = rm.GetString("WorkCenterCopyCalendarsForm_str_strCheckAWorkCenter");
                WorkCenterCopyCalendarsForm_str_strSureToImport1 = rm.GetString("WorkCenterCopyCalendarsForm_str_strSureToImport1");
                WorkCenterCopyCalendarsForm_str_strSureToImport2 = rm.GetString("WorkCenterCopyCalendarsForm_str_strSureToImport2");
                WorkCenterCopyCalendarsForm_Title = rm.GetString("WorkCenterCopyCalendarsForm_Title");
                WorkCenterCopyCalendarsForm_str_strCenterAlreadyScheduled = rm.GetString("WorkCenterCopyCalendarsForm_str_strCenterAlreadyScheduled");     
                WorkCenterCopyCalendarsForm_str_strActionNotAllowed = rm.GetString("WorkCenterCopyCalendarsForm_str_strActionNotAllowed");                 
                WorkCenterCopyCalendarsForm_str_strCenterAlreadyCalendar= rm.GetString("WorkCenterCopyCalendarsForm_str_strCenterAlreadyCalendar");                 
                WorkCenterCopyCalendarsForm_str_strSureToImport= rm.GetString("WorkCenterCopyCalendarsForm_str_strSureToImport");                 
                WorkCenterCopyCalendarsForm_str_strSuccesfulAction =rm.GetString("WorkCenterCopyCalendarsForm_str_strSuccesfulAction");
                WorkCenterCopyCalendarsForm_str_strErrorFound = rm.GetString("WorkCenterCopyCalendarsForm_str_strErrorFound");
                WorkCenterCopyCalendarsForm_str_strErrorCreatingNewCalendar = rm.GetString("WorkCenterCopyCalendarsForm_str_strErrorCreatingNewCalendar");
            }

        }
        #endregion

        #region LoadI18N
        /// <summary>
        /// Pushes the strings loaded by InitializeLabels onto the designer-created controls. It
        /// therefore needs both InitializeComponent and InitializeLabels to have run, or the
        /// controls are missing or the texts are null.
        /// </summary>
        private void LoadI18N()
        {
            Log.Write("WorkCenterCopyCalendarsForm.LoadI18N", Log.DEBUG);

            this.Text = WorkCenterCopyCalendarsForm_Title;

            //  buttom
            btnAccept.Text = WorkCenterCopyCalendarsForm_btn_btnAccept;
            btnCancel.Text = WorkCenterCopyCalendarsForm_btn_btnCancel;
            beginDate.Label = WorkCenterCopyCalendarsForm_lbl_lblBeginDate;
            cmbWorkCenter.Label = WorkCenterCopyCalendarsForm_lbl_lblWorkCenter;
            EndDate.Label = WorkCenterCopyCalendarsForm_lbl_lblEndDate;
            ultraGroupBox1.Text = WorkCenterCopyCalendarsForm_lbl_lblultragroupbox1;

            //  ToolTip
            toolTip1.SetToolTip(this.btnAccept, WorkCenterCopyCalendarsForm_btn_btnAccept_Tooltip);
            toolTip1.SetToolTip(this.btnCancel, WorkCenterCopyCalendarsForm_btn_btnCancel_Tooltip);
        }
        #endregion

        /// <summary>
        /// Necesario para el inicio del Windows Form Designer
        /// </summary>
        public WorkCenterCopyCalendarsForm()
        {
            // Leaves _workCentersTable null, so both binding methods load work centers from the
            // database. The date pickers keep the fixed values set in the designer.
            Log.Write("WorkCenterCopyCalendarsForm Constructor", Log.DEBUG);
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            // The combo is filled before the list view. If setting the combo's first selection
            // raises SelectionChanged, the handler finds the list still empty and skips its work
            // because of its Count guard.
            BindWorkCenters();
            BindWorkCentersCheckedList();
            
        }

        /// <summary>
        /// Optional caller-supplied centers with columns CenterID, CenterName and ParentCenterID.
        /// Null makes both binding methods query the "CT" administration items instead.
        /// </summary>
        private DataTable _workCentersTable;

        public WorkCenterCopyCalendarsForm(DataTable workCentersTable)
        {
            Log.Write("WorkCenterCopyCalendarsForm Constructor", Log.DEBUG);
            _workCentersTable = workCentersTable;
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            BindWorkCenters();
            BindWorkCentersCheckedList();
            // Both pickers start on today, which replaces the designer's fixed timestamps. The
            // begin and end dates are therefore equal until the user changes them.
            beginDate.Value = DateTime.Today;
            EndDate.Value = DateTime.Today;
           
        }


        /// <summary>
        /// Fills the combo with text = center name and tag = center ID string. The tag is later
        /// matched against list-view keys and parsed as the source center ID.
        /// </summary>
        private void BindWorkCenters()
        {
           Log.Write("WorkCenterSchedulingForm.BindWorkCenters()", Log.DEBUG);
            cmbWorkCenter.ClearItems();
            if (_workCentersTable == null)
            {
                List<Gen_AdministrationItem> admins = new List<Gen_AdministrationItem>();
                // The NHSession scope wraps the DAO query, so the list is fully loaded before the
                // session ends.
                using (new NHSession())
                {
                    admins = new Gen_AdministrationItemDao().ListByType("CT");
                }                
                foreach (Gen_AdministrationItem an in admins)
                {
                    cmbWorkCenter.AddItem(an.Name, an.ID.ToString());
                }
                #region seteo seleccion inicial
                // Preselects the first center only when at least one was loaded; with an empty
                // result the combo stays without a selection.
                if (admins.Count > 0)
                {
                    cmbWorkCenter.SelectedItemIndex = 0;
                } 
                #endregion
            }
            else
            {
                // Only root rows are walked, and each root is followed directly by its direct
                // children. A row whose parent is not a root, or whose parent ID matches no row,
                // never appears.
                foreach (DataRow row in _workCentersTable.Rows)
                {
                    // Convert.ToInt32 throws on a non-numeric CenterID, which aborts the
                    // constructor.
                    int centerId = Convert.ToInt32(row["CenterID"].ToString());
                    string centerName = row["CenterName"].ToString();
                    string parentCenterId = row["ParentCenterID"].ToString();
                    // A DBNull ParentCenterID converts to "", so it counts as a root just like an
                    // empty string.
                    if (string.IsNullOrEmpty(parentCenterId))
                    {
                        cmbWorkCenter.AddItem(centerName, centerId.ToString());
                        // For a root with CenterID 12 the filter is "ParentCenterID = 12", which
                        // selects exactly the rows whose parent is center 12.
                        string filter = "ParentCenterID = " + centerId;
                        // Filtering a copy leaves the DefaultView of the caller's table untouched.
                        // The filtered rows are materialized by ToTable.
                        DataTable dt = _workCentersTable.Copy();
                        dt.DefaultView.RowFilter = filter;
                        DataTable children = dt.DefaultView.ToTable();
                        if (children != null && children.Rows.Count > 0)
                        {
                            foreach (DataRow row2 in children.Rows)
                            {
                                int childrenCenterId = Convert.ToInt32(row2["CenterID"].ToString());
                                string childrenCenterName = row2["CenterName"].ToString();
                                // The five leading spaces only indent children visually in the
                                // combo. The tag stays the plain ID, so matching against list keys
                                // is unaffected.
                                cmbWorkCenter.AddItem("     " + childrenCenterName, childrenCenterId.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the target list in the same order as BindWorkCenters, with key = center ID string
        /// and text = name without indentation. Keys feed the SelectionChanged lookup,
        /// Convert.ToInt32 in btnAccept_Click and the comma-joined ID list passed to the copy.
        /// </summary>
        private void BindWorkCentersCheckedList()
        {
            Log.Write("WorkCenterSchedulingForm.BindWorkCentersCheckedList()", Log.DEBUG);

            ultraListView.View = UltraListViewStyle.List;
            ultraListView.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.CheckBox;
            ultraListView.Items.Clear();


            // Same source choice as BindWorkCenters: null table means a database query for "CT"
            // items, otherwise the root/child walk over the table.
            if (_workCentersTable == null)
            {
                List<Gen_AdministrationItem> admins = new List<Gen_AdministrationItem>();
                using (new NHSession())
                {
                    admins = new Gen_AdministrationItemDao().ListByType("CT");
                }
                foreach (Gen_AdministrationItem an in admins)
                {
                    ultraListView.Items.Add(an.ID.ToString(), an.Name);
                    this.ultraListView.ViewSettingsList.ImageSize = Size.Empty;
                }
            }
            else
            {
                foreach (DataRow row in _workCentersTable.Rows)
                {
                    int centerId = Convert.ToInt32(row["CenterID"].ToString());
                    string centerName = row["CenterName"].ToString();
                    string parentCenterId = row["ParentCenterID"].ToString();
                    if (string.IsNullOrEmpty(parentCenterId))
                    {

                        ultraListView.Items.Add(centerId.ToString(), centerName);
                        this.ultraListView.ViewSettingsList.ImageSize = Size.Empty;

                        string filter = "ParentCenterID = " + centerId;
                        DataTable dt = _workCentersTable.Copy();
                        dt.DefaultView.RowFilter = filter;
                        DataTable children = dt.DefaultView.ToTable();
                        if (children != null && children.Rows.Count > 0)
                        {
                            foreach (DataRow row2 in children.Rows)
                            {
                                int childrenCenterId = Convert.ToInt32(row2["CenterID"].ToString());
                                string childrenCenterName = row2["CenterName"].ToString();
                                

                                ultraListView.Items.Add(childrenCenterId.ToString(), childrenCenterName);
                                this.ultraListView.ViewSettingsList.ImageSize = Size.Empty;
                            }
                        }
                    }
                }
            }

            // Disables the first entry, which is built in the same position as the combo's first
            // item. In the database branch that is the item selected by SelectedItemIndex = 0, so
            // the source cannot be checked as its own target.
            if (ultraListView != null && ultraListView.Items.Count > 0)
            {
                ultraListView.Items[0].Enabled = false;
            }

        }

        /// <summary>
        /// Runs checks in order, and each failing check returns early. The checks are: date order,
        /// at least one target, a non-empty combo, the source not among the targets, and no target
        /// with real schedule requests. It then prepares calendars for the targets, asks for
        /// confirmation and performs the copy with the source center's single linked calendar.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Compares full DateTime values including the time of day, while the queries below use
            // only .Date. Equal values are allowed and give a one-day range.
            if (beginDate.Value > EndDate.Value)
            {
                NeoMessage.ShowInfo("", WorkCenterCopyCalendarsForm_str_strBeginDateMustBeLowerEndDate);
                return;
            }
            if (ultraListView.CheckedItems.Count==0)
            {
                NeoMessage.ShowInfo("", WorkCenterCopyCalendarsForm_str_strCheckAWorkCenter);
                return;
            }
            // An empty combo ends the click without any message.
            if (this.cmbWorkCenter.ItemCount() == 0)
            {  
                return;
            }
            else
            {
                // Leaves silently if the source center's tag equals a checked key.
                // SelectionChanged normally prevents this by disabling that entry.
                foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListView.CheckedItems)
                {
                    if (cmbWorkCenter.SelectedItemTag.ToString() == item.Key.ToString())
                        return;
                }

                String strMsg = "";
                List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> requests = null;
                bool err = false;
                // First pass: any checked target with schedule requests in the range blocks the
                // whole operation.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListView.CheckedItems)
                    {
                        err = false;
                        requests = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(Convert.ToInt32(item.Key), beginDate.Value.Date, EndDate.Value.Date);
                        if (requests != null && requests.Count > 0)
                        {
                            foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest request in requests)
                            {
                                // Only requests whose Start differs from End count. A request with
                                // Start = End = 08:00 is ignored, while 08:00–16:00 marks the
                                // center as already scheduled.
                                if (request.Start != request.End)
                                {
                                    err = true;
                                    break;
                                }
                            }
                            if (err)
                            {
                                strMsg += WorkCenterCopyCalendarsForm_str_strCenterAlreadyScheduled;
                                // Replace runs over the whole accumulated text. Earlier lines
                                // already had their $CENTER$ substituted, so only the line just
                                // appended changes.
                                strMsg = strMsg.Replace("$CENTER$", item.Text);
                                strMsg += "\n";
                            }
                        }
                    }
                }
                // Any scheduled target aborts the copy; the collected lines plus the "not allowed"
                // text are shown together.
                if (strMsg.Length > 0)
                {
                    strMsg += WorkCenterCopyCalendarsForm_str_strActionNotAllowed;
                    NeoMessage.ShowInfo("", strMsg);
                    return;
                }

                // Second pass: targets that already have calendar days in the range are only
                // reported and do not stop the copy. Targets without days get a calendar created
                // if they have no calendar link yet.
                List<integradbaccess.Domain.Orh_Hol_WorkingCalendarsDay> days = null;
                strMsg = "";
                using (new IntegraDBAccess.Core.NHSession())
                {
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListView.CheckedItems)
                    {
                        days = new integradbaccess.DataAccess.Orh_Hol_WorkingCalendarsDayDao().ListByDates(Convert.ToInt32(item.Key), beginDate.Value.Date, EndDate.Value.Date);
                        // A null day list leaves that center untouched, neither reported nor given
                        // a calendar.
                        if (days != null)
                        {
                            if (days.Count > 0)
                            {
                                strMsg += WorkCenterCopyCalendarsForm_str_strCenterAlreadyCalendar;
                                strMsg = strMsg.Replace("$CENTER$", item.Text);
                                strMsg += "\n";
                            }
                            else
                            {
                                Dictionary<string, object> props = new Dictionary<string, object>();
                                props.Add("ID.WorkCenterID", Convert.ToInt32(item.Key));
                                // Looks up existing calendar links by the composite-key property
                                // ID.WorkCenterID. A new calendar is made only when the center has
                                // none.
                                List<integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter> rWorkCalendarWorkCenters = new integradbaccess.DataAccess.R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(props);
                                if (rWorkCalendarWorkCenters.Count == 0)
                                {
                                    integradbaccess.Domain.Orh_Hol_WorkingCalendar workCalendar = new integradbaccess.Domain.Orh_Hol_WorkingCalendar();
                                    workCalendar.CalendarName = item.Text;
                                    // A null return from Insert is treated as failure: the error
                                    // is shown and the loop moves on to the next center.
                                    if (new integradbaccess.DataAccess.Orh_Hol_WorkingCalendarDao().Insert(workCalendar) == null)
                                    {
                                        NeoMessage.Show(1, "", "", WorkCenterCopyCalendarsForm_str_strErrorCreatingNewCalendar, this);
                                    }
                                    else
                                    {
                                        // The link's composite ID pairs workCalendar.ID, read
                                        // after Insert, with the target center ID.
                                        integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter.DomainObjectID domainId = new integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter.DomainObjectID(workCalendar.ID, Convert.ToInt32(item.Key));
                                        integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter rWorkCalendarWC = new integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter(domainId);
                                        if (new integradbaccess.DataAccess.R_Hol_WorkingCalendar_WorkCenterDao().Insert(rWorkCalendarWC) == null)
                                        {
                                            NeoMessage.Show(1, "", "", WorkCenterCopyCalendarsForm_str_strErrorCreatingNewCalendar, this);
                                            // When the link insert fails, the calendar just
                                            // inserted is deleted, so no calendar remains without
                                            // a work center.
                                            new integradbaccess.DataAccess.Orh_Hol_WorkingCalendarDao().Delete(workCalendar);
                                        }
                                        
                                    }
                                    
                                }
                                
                            }

                        }
                    }
                }
                // Drops the trailing "\n" before showing the report. The flow then continues to
                // the confirmation regardless.
                if (strMsg.Length > 0)
                {
                    strMsg = strMsg.Remove(strMsg.Length - 1);
                    NeoMessage.ShowInfo("", strMsg);
                }
                string msgSureToImport1 = "";
                string msgSureToImport2 = "";
                // Fills $CENTERNAME$ with the combo text and $BEGIN$/$END$ with short-date strings
                // of the pickers.
                msgSureToImport1 = WorkCenterCopyCalendarsForm_str_strSureToImport1.Replace("$CENTERNAME$", cmbWorkCenter.SelectedItemText);
                msgSureToImport1 = msgSureToImport1.Replace("$BEGIN$", beginDate.Value.ToShortDateString());
                msgSureToImport1 = msgSureToImport1.Replace("$END$", EndDate.Value.ToShortDateString());
                msgSureToImport2 += "\n" + WorkCenterCopyCalendarsForm_str_strSureToImport2.Replace("$CENTERNAME$", cmbWorkCenter.SelectedItemText);
                msgSureToImport2 += "\n\n" + WorkCenterCopyCalendarsForm_str_strSureToImport;
                strMsg = "";
                // Joins the checked keys with commas; for checked keys "4" and "7" the result is
                // "4,7" once the trailing comma is removed below.
                foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListView.CheckedItems)
                {
                    // Only items whose CheckState is exactly Checked are added to the list.
                    if (item.CheckState == CheckState.Checked)
                    {
                        strMsg = strMsg + item.Key + ",";
                    }
                }
                if (strMsg.Length > 0)
                    strMsg = strMsg.Remove(strMsg.Length - 1);
                bool result;
                // Yes is the default button; answering No ends the click with nothing copied,
                // though calendars created above stay in place.
                if (DialogResult.Yes == NeoMessage.Show(2, "", "", msgSureToImport1 + Environment.NewLine + msgSureToImport2, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    using (new NHSession())
                    {
                        //Obtengo id de calendario
                        Dictionary<string, object> props = new Dictionary<string, object>();
                        // The source center ID comes from the combo's tag, the same ID string used
                        // as list-view keys.
                        props.Add("ID.WorkCenterID", Convert.ToInt32(cmbWorkCenter.SelectedItemTag));
                        List<integradbaccess.Domain.R_Hol_WorkingCalendar_WorkCenter> rWorkCalendarWorkCenters = new integradbaccess.DataAccess.R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(props);
                        // The copy needs exactly one calendar linked to the source center; zero or
                        // several links set result to false without calling the copy.
                        if (rWorkCalendarWorkCenters.Count != 0)
                        {
                            if (rWorkCalendarWorkCenters.Count == 1)
                            {
                                // Copies the source calendar's days between the two dates onto
                                // every center ID in the comma-separated list.
                                result = new integradbaccess.DataAccess.Orh_Hol_WorkingCalendarsDayDao().CopyCalendarToWorkCenter(rWorkCalendarWorkCenters[0].WorkingCalendarID, strMsg, beginDate.Value.Date, EndDate.Value.Date);
                            }
                            else
                            {
                                //hay mas de un calendario para el centro, error en la base de datos
                                result = false;
                            }
                        }
                        else
                        {
                            //No hay calendario para el centro, error en la base de datos
                            result = false;
                        }
                        
                    }

                    // The form closes only on success; on failure it stays open so the user can
                    // change the input and retry.
                    if (result)
                    {
                        NeoMessage.ShowInfo("", WorkCenterCopyCalendarsForm_str_strSuccesfulAction);
                        this.Close();
                    }
                    else
                    {
                        NeoMessage.ShowInfo("", WorkCenterCopyCalendarsForm_str_strErrorFound);
                    }
                }
                else
                {
                    return;
                }
            }

        }

        /// <summary>
        /// Closes without saving anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the target list consistent with the source choice by re-enabling and unchecking
        /// every item, then disabling the source's own entry. Any earlier choice of targets is lost
        /// on each selection change.
        /// </summary>
        private void cmbWorkCenter_SelectionChanged(object sender, EventArgs e)
        {
            if (ultraListView != null && ultraListView.Items.Count > 0)
            {
                foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in this.ultraListView.Items)
                {
                    item.Enabled = true;
                    item.CheckState = CheckState.Unchecked;
                }
                // Looks up the list item whose key equals the combo tag. With source tag "12" the
                // entry keyed "12" becomes disabled and cannot be checked.
                int i = this.ultraListView.Items.IndexOf(cmbWorkCenter.SelectedItemTag);
                ultraListView.Items[i].Enabled = false;
            }
        }
    }
}
