/*
 * A two-step dialog copies the employee schedule of one week onto other weeks of a working
 * calendar. On load, a data-access query fills a list of weeks that have a schedule (the source)
 * and a checkbox tree of weeks that are not closed (the targets). Choosing a source disables the
 * same week in the tree. The first Continue click collects the targets and asks the data layer for
 * warnings; if there are none it copies at once. Otherwise the warnings replace the first tab, and
 * a second click copies again, either keeping or deleting the conflicting data. DialogResult
 * reports OK, No or Cancel to the caller.
 */
using NeoUtils;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using NeoUtils;
using Infragistics.Win.UltraWinEditors;
using integradbaccess.DataAccess;
using integradbaccess.Domain;


namespace Neo.forms.orh.scheduling
{
	/// <summary>
	/// Resumen de descripción para CopyEmployeeSchedulingForm.
	/// </summary>
	public class CopyEmployeeSchedulingForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnContinue;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;
		private ZalnoTra.NeoUltraTree neoUltraTree1;
		/// <summary>
		/// Resource set loaded from the assembly named "labels"; InitializeLabels reads every
		/// localized string of this form from it.
		/// </summary>
		private System.Resources.ResourceManager rm = null;
		private ZalnoTra.NeoListBox neoListBoxWeeks;

		//I18N
		private string CopyEmployeeSchedulingForm_lbl_btnCancel = null;
		private string CopyEmployeeSchedulingForm_lbl_btnContinue = null;
		private string CopyEmployeeSchedulingForm_lbl_ultraGroupBoxHeader = null;
		private string CopyEmployeeSchedulingForm_lbl_textBoxHeader = null;

		private string CopyEmployeeSchedulingForm_ultraTabControl1_tab1Label = null;
		private string CopyEmployeeSchedulingForm_ultraTabControl1_tab2Label = null;

		private string CopyEmployeeSchedulingForm_neoListBoxWeeks_label = null;
		private string CopyEmployeeSchedulingForm_neoUltraTree1_headerLabel = null;

		private string CopyEmployeeSchedulingForm_lbl_lblTreeRootNode = null;

		private string CopyEmployeeSchedulingForm_lbl_ultraGroupBoxWarnings = null;
		private string CopyEmployeeSchedulingForm_lbl_lblWeek = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage0 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage1 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage2 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage3 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage4 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage5 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage6 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage7 = null;
		private string CopyEmployeeSchedulingForm_msg_warningMessage8 = null;
        private string CopyEmployeeSchedulingForm_msg_warningMessage9 = null;
        private string CopyEmployeeSchedulingForm_msg_warningMessageNoWeeksSelected = null;
        private string CopyEmployeeSchedulingForm_msg_warningMessageNoOriginWeekSelected = null;
		
        private string CopyEmployeeSchedulingForm_lbl_neoTitleSubTitle = null;

		private string CopyEmployeeSchedulingForm_msg_warningMessage3bis = null;
		private ZalnoTra.NeoTitle neoTitle1;
		private Label lblTxtBoxTitle;
		private TextBox textBoxWarnings;
		private Label label2;
		private Label label1;
		private Label lblExplanation;
		private RadioButton rbDelete;
		private RadioButton rbIgnore;
		private string CopyEmployeeSchedulingForm_lbl_rbDelete = null;
		private string CopyEmployeeSchedulingForm_lbl_rbIgnore = null;
		private string CopyEmployeeSchedulingForm_lbl_rbDeleteExplanation = null;
		private string CopyEmployeeSchedulingForm_lbl_rbIgnoreExplanation = null;
		private string CopyEmployeeSchedulingForm_msg_lblTxtBoxTitle = null;
		private string CopyEmployeeSchedulingForm_lbl_lblExplanation = null;
		private string CopyEmployeeSchedulingForm_lbl_lblMustSelectAnOption;

		//Fin I18N

		private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo _calendarInfo;
		private int _workCenterID;
		private int _workingCalendarID;
		/// <summary>
		/// Switches the meaning of the Continue button: false means the first click runs the
		/// warning check, true means the warnings tab is showing and a radio choice is needed.
		/// </summary>
		private bool _incidencesShown = false;
		/// <summary>
		/// Source week number, parsed from the tag of the selected list item in CopyScheduling and
		/// reused by the copy calls of the second click.
		/// </summary>
		private int _weekToCopyNumber;
        /// <summary>
        /// Target week numbers built by CopyScheduling. ContinueCopying and CopyDeletingIncidences
        /// read the same list later, so it must not be cleared between the two clicks.
        /// </summary>
        private System.Collections.Generic.List<int> _listWeekNumbers = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Reference date for the week range and for every data-access call; it keeps its default
        /// value when the three-argument constructor is used.
        /// </summary>
        private DateTime _setupDate;
        /// <summary>
        /// Passed unchanged to the warning check and the copy calls alongside _setupDate.
        /// </summary>
        private int _setupWeekNumber;
		private Panel panel1;

		/// <summary>
		/// Only builds the controls: no strings are loaded, the tree stays empty and the root-check
		/// handler is not attached.
		/// </summary>
		public CopyEmployeeSchedulingForm()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}


		/// <summary>
		/// Creates the dialog without a setup date, so _setupDate and _setupWeekNumber keep their
		/// default values in the queries that follow.
		/// </summary>
		public CopyEmployeeSchedulingForm(UltraCalendarInfo calendarInfo, int workCenterID, int workingCalendarID)
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// The label strings must be loaded before LoadI18N and InitializeForm run, because
			// both read them, and the tree root node takes its text from them.
			InitializeLabels();
			LoadI18N();

			// The calendar, centre and dates must be stored before InitializeForm runs, because it
			// queries with them at once.
			_workingCalendarID = workingCalendarID;
			this._calendarInfo = calendarInfo;
			_workCenterID = workCenterID;

			this.InitializeForm();
			// Attached after the tree is filled, so the handler can pass the root node's check
			// state on to the week nodes.
			this.neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);

			// The warnings tab stays hidden until CopyScheduling gets at least one warning row
			// back.
			ultraTabControl1.Tabs["tab2"].Visible = false;

			// Pressing Enter runs the same two-step logic as clicking Continue.
			AcceptButton = btnContinue;
		}


        /// <summary>
        /// Main entry point: it matches the three-argument constructor but also stores the setup
        /// date and week number, which bound the listed weeks and go to every data-access call.
        /// </summary>
        public CopyEmployeeSchedulingForm(UltraCalendarInfo calendarInfo, int workCenterID, int workingCalendarID, DateTime setupDate, int setupweeknumber)
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            // Stored before InitializeForm, which works out the week range from _setupDate.
            _setupDate = setupDate;
            _setupWeekNumber = setupweeknumber;
            _workingCalendarID = workingCalendarID;
            this._calendarInfo = calendarInfo;
            _workCenterID = workCenterID;

            this.InitializeForm();
            this.neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);

            ultraTabControl1.Tabs["tab2"].Visible = false;

            AcceptButton = btnContinue;
        }

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Frees the designer container only for explicit disposal; on the finalizer path the
			// managed components are left alone.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Copies each localized string into its field by matching resource key. A key missing from
		/// the resource set leaves that field null, and the control text assigned from it is then
		/// null.
		/// </summary>
		private void InitializeLabels() {
			// Loads the assembly by name at run time, so constructing the form fails if the
			// "labels" assembly cannot be loaded.
			rm = new ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
			if (rm != null) {
				//I18N 
				CopyEmployeeSchedulingForm_lbl_btnCancel = rm.GetString("CopyEmployeeSchedulingForm_lbl_btnCancel");
				CopyEmployeeSchedulingForm_lbl_btnContinue = rm.GetString("CopyEmployeeSchedulingForm_lbl_btnContinue");
				CopyEmployeeSchedulingForm_lbl_ultraGroupBoxHeader = rm.GetString("CopyEmployeeSchedulingForm_lbl_ultraGroupBoxHeader");
				CopyEmployeeSchedulingForm_lbl_textBoxHeader = rm.GetString("CopyEmployeeSchedulingForm_lbl_textBoxHeader");
				CopyEmployeeSchedulingForm_ultraTabControl1_tab1Label = rm.GetString("CopyEmployeeSchedulingForm_ultraTabControl1_tab1Label");
				CopyEmployeeSchedulingForm_ultraTabControl1_tab2Label = rm.GetString("CopyEmployeeSchedulingForm_ultraTabControl1_tab2Label");
				CopyEmployeeSchedulingForm_neoListBoxWeeks_label = rm.GetString("CopyEmployeeSchedulingForm_neoListBoxWeeks_label");
				CopyEmployeeSchedulingForm_neoUltraTree1_headerLabel = rm.GetString("CopyEmployeeSchedulingForm_neoUltraTree1_headerLabel");
				CopyEmployeeSchedulingForm_lbl_lblTreeRootNode = rm.GetString("CopyEmployeeSchedulingForm_lbl_lblTreeRootNode");
				CopyEmployeeSchedulingForm_lbl_ultraGroupBoxWarnings = rm.GetString("CopyEmployeeSchedulingForm_lbl_ultraGroupBoxWarnings");
				CopyEmployeeSchedulingForm_lbl_lblWeek = rm.GetString("CopyEmployeeSchedulingForm_lbl_lblWeek");
				CopyEmployeeSchedulingForm_msg_warningMessage0 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage0");
				CopyEmployeeSchedulingForm_msg_warningMessage1 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage1");
				CopyEmployeeSchedulingForm_msg_warningMessage2 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage2");
				CopyEmployeeSchedulingForm_msg_warningMessage3 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage3");
				CopyEmployeeSchedulingForm_msg_warningMessage4 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage4");
				CopyEmployeeSchedulingForm_msg_warningMessage5 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage5");
				CopyEmployeeSchedulingForm_msg_warningMessage6 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage6");
				CopyEmployeeSchedulingForm_msg_warningMessage7 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage7");
                CopyEmployeeSchedulingForm_msg_warningMessage8 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage8");
                CopyEmployeeSchedulingForm_msg_warningMessage9 = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage9");
				CopyEmployeeSchedulingForm_msg_warningMessageNoWeeksSelected = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessageNoWeeksSelected");
				CopyEmployeeSchedulingForm_msg_warningMessageNoOriginWeekSelected = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessageNoOriginWeekSelected");
				
                CopyEmployeeSchedulingForm_lbl_neoTitleSubTitle = rm.GetString("CopyEmployeeSchedulingForm_lbl_neoTitleSubTitle");
				CopyEmployeeSchedulingForm_msg_warningMessage3bis = rm.GetString("CopyEmployeeSchedulingForm_msg_warningMessage3bis");
				CopyEmployeeSchedulingForm_lbl_rbDelete = rm.GetString("CopyEmployeeSchedulingForm_lbl_rbDelete");
				CopyEmployeeSchedulingForm_lbl_rbIgnore = rm.GetString("CopyEmployeeSchedulingForm_lbl_rbIgnore");
				CopyEmployeeSchedulingForm_lbl_rbDeleteExplanation = rm.GetString("CopyEmployeeSchedulingForm_lbl_rbDeleteExplanation");
				CopyEmployeeSchedulingForm_lbl_rbIgnoreExplanation = rm.GetString("CopyEmployeeSchedulingForm_lbl_rbIgnoreExplanation");
				CopyEmployeeSchedulingForm_msg_lblTxtBoxTitle = rm.GetString("CopyEmployeeSchedulingForm_msg_lblTxtBoxTitle");
				CopyEmployeeSchedulingForm_lbl_lblExplanation = rm.GetString("CopyEmployeeSchedulingForm_lbl_lblExplanation");
				CopyEmployeeSchedulingForm_lbl_lblMustSelectAnOption = rm.GetString("CopyEmployeeSchedulingForm_lbl_lblMustSelectAnOption");
              
			}
		}

		/// <summary>
		/// Moves the loaded strings onto the controls. It has to run after InitializeComponent has
		/// created them and after InitializeLabels has filled the fields.
		/// </summary>
		private void LoadI18N() {
			// The window title is a literal, not taken from the resource set like the other texts.
			this.Text = "Trasladar planificación";
			
			btnCancel.Text = CopyEmployeeSchedulingForm_lbl_btnCancel;
			btnContinue.Text = CopyEmployeeSchedulingForm_lbl_btnContinue;
			ultraTabControl1.Tabs["tab1"].Text = CopyEmployeeSchedulingForm_ultraTabControl1_tab1Label;
			ultraTabControl1.Tabs["tab2"].Text = CopyEmployeeSchedulingForm_ultraTabControl1_tab2Label;
			neoListBoxWeeks.Label = CopyEmployeeSchedulingForm_neoListBoxWeeks_label;
			
			neoUltraTree1.HeaderLabel = CopyEmployeeSchedulingForm_neoUltraTree1_headerLabel;
			neoTitle1.Title = CopyEmployeeSchedulingForm_lbl_ultraGroupBoxHeader;
			neoTitle1.Subtitle = CopyEmployeeSchedulingForm_lbl_textBoxHeader;
			
			rbDelete.Text = CopyEmployeeSchedulingForm_lbl_rbDelete;
			rbIgnore.Text = CopyEmployeeSchedulingForm_lbl_rbIgnore;
			label2.Text = CopyEmployeeSchedulingForm_lbl_rbDeleteExplanation;
			label1.Text = CopyEmployeeSchedulingForm_lbl_rbIgnoreExplanation;
			lblTxtBoxTitle.Text = CopyEmployeeSchedulingForm_msg_lblTxtBoxTitle;
			lblExplanation.Text = CopyEmployeeSchedulingForm_lbl_lblExplanation;
		}

		/// <summary>
		/// Two-phase handler. Before any warnings exist it validates and copies; once warnings are
		/// shown it needs one of the two radio buttons and sends the copy to the matching
		/// data-access method.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			// The first click ends here unless CopyScheduling found warnings and set
			// _incidencesShown.
			if (!_incidencesShown)
			{
				CopyScheduling();
			}
			else
			{
				// Neither radio button starts checked, so the user has to choose explicitly before
				// the second copy.
				if (rbIgnore.Checked == false && rbDelete.Checked == false)
				{
					NeoUtils.NeoMessage.ShowInfo("", CopyEmployeeSchedulingForm_lbl_lblMustSelectAnOption);
				}
				else
				{
					// Ignore copies while keeping the existing conflicting data; Delete calls the
					// variant that removes it.
					if (rbIgnore.Checked)
						ContinueCopying();
					else if (rbDelete.Checked)
						CopyDeletingIncidences();
				}
			}
			
		}

		/// <summary>
		/// Closes without touching data; the caller sees DialogResult.Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// An empty tag comes from the blank first item added in InitializeForm, so choosing it
		/// clears any source and re-enables every target week.
		/// </summary>
		private void neoListBoxWeeks_SelectionChanged(object sender, EventArgs e)
		{
			// The tag is the week number as text, as stored when the list item was added.
			if (!string.IsNullOrEmpty(neoListBoxWeeks.SelectedItemTag))
			{
				DeleteFromTree(Convert.ToInt32(neoListBoxWeeks.SelectedItemTag.ToString()));
			}
			else
			{
				// Only direct children of the root node are week nodes, so one level is enough
				// here.
				foreach (UltraTreeNode nodeToActive in neoUltraTree1.RootNodes[0].Nodes)
				{
					nodeToActive.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Makes sure a week cannot be both the source and a target: every week node is enabled
		/// again and then only the node whose tag matches the source week is disabled. Example:
		/// switching the source from week 12 to week 15 re-enables 12 and disables 15.
		/// </summary>
		private void DeleteFromTree(int weekNumber)
		{
			foreach (UltraTreeNode nodeToActive in neoUltraTree1.RootNodes[0].Nodes)
			{
				nodeToActive.Enabled = true;
			}
			// Week tags are unique, so the loop stops at the first match.
			foreach (UltraTreeNode nodeToDisable in neoUltraTree1.RootNodes[0].Nodes)
			{
				if (Convert.ToInt32(nodeToDisable.Tag.ToString()) == weekNumber)
				{
					nodeToDisable.Enabled = false;
					break;
				}
			}
		}

		/// <summary>
		/// Builds the root node and, from one data-access query, fills both the source list and the
		/// target tree, so the two controls share the same week texts and tags.
		/// </summary>
		private void InitializeForm()
		{

			// The root checkbox selects or clears all weeks at once through
			// neoUltraTree1_nodeCheck.
			UltraTreeNode nodeRootNode = new UltraTreeNode();
			nodeRootNode.Text = CopyEmployeeSchedulingForm_lbl_lblTreeRootNode;
			nodeRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			// "0-R" is how neoUltraTree1_nodeCheck tells the root apart from week nodes, whose
			// tags are plain week numbers.
			nodeRootNode.Tag = "0-R";
			nodeRootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			nodeRootNode.Expanded = true;
			nodeRootNode.LeftImages.Add(Properties.Resources._16_FOLDER);
			neoUltraTree1.RootNodes.Add(nodeRootNode);
			
			// The calendar's week count minus the week of the setup date gives how many weeks the
			// query may return. Example: 52 weeks and a setup date in week 10 give 42.
			int totalWeeksOfYear = this._calendarInfo.WeeksOfYear.Count;
            
            CultureInfo ci = CultureInfo.CurrentCulture;
            // Week numbers follow the current culture's calendar week rule and first day of week,
            // both here and for each row below, so list labels and tags agree with each other.
            int weekNumber = ci.Calendar.GetWeekOfYear(_setupDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);

            totalWeeksOfYear = totalWeeksOfYear - weekNumber;
            
            DataTable employeeSchedules = null;
			using (NHSession session = new NHSession()) {
                // Each returned row gives a week's first and last day and its hasSchedule and
                // isClosed flags as text.
                employeeSchedules = new Orh_Sch_EmployeeScheduleRequestDao().WeekEmployeeSchedulingInfo(_setupDate, totalWeeksOfYear, _workingCalendarID); 
			}
			if (employeeSchedules != null) {
				if (employeeSchedules.Rows.Count > 0) {
					// Blank first item with an empty tag, so the list can be set back to "no
					// source week".
					neoListBoxWeeks.AddItem("", "");
					foreach (DataRow myRow in employeeSchedules.Rows) {
						string itemText = "";
						int weekNumberTxtBox = 0;

                        string firstDayOfWeek = "";
                        string lastDayOfWeek = "";

                        // Keeps only the part of the text before the first space, dropping the
                        // time portion of the date's string form.
                        if (!string.IsNullOrEmpty(myRow["firstDay"].ToString()))
                            firstDayOfWeek = myRow["firstDay"].ToString().Split(' ')[0];

                        if (!string.IsNullOrEmpty(myRow["lastDay"].ToString()))
                            lastDayOfWeek = myRow["lastDay"].ToString().Split(' ')[0];

                        
                        // The week number comes from the row's first day and becomes both the
                        // visible label number and the tag read back by CopyScheduling and
                        // DeleteFromTree.
                        weekNumber = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(firstDayOfWeek), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                        
                        itemText = CopyEmployeeSchedulingForm_lbl_lblWeek + " " + weekNumber;
						
						if (weekNumberTxtBox < 10)
						    itemText = itemText + ":    ";
						else
							itemText = itemText + ":   ";

                        itemText = itemText + firstDayOfWeek + " - " + lastDayOfWeek;
						// Rows with an empty hasSchedule value produce neither a list item nor a
						// tree node.
						if (!string.IsNullOrEmpty(myRow["hasSchedule"].ToString()))
						{
							bool hasSchedule = Convert.ToBoolean(myRow["hasSchedule"].ToString());
							// Only weeks that already hold a schedule can be copy sources.
							if (hasSchedule)
                                neoListBoxWeeks.AddItem(itemText, weekNumber.ToString());
							// Target eligibility is checked separately: any week not closed
							// becomes a checkable node, whether or not it has a schedule.
							if (!string.IsNullOrEmpty(myRow["isClosed"].ToString()))
							{
								bool isClosed = Convert.ToBoolean(myRow["isClosed"].ToString());
								if (!isClosed)
								{
									UltraTreeNode nodeWeek = new UltraTreeNode();
									nodeWeek.Text = itemText;
                                    nodeWeek.Tag = weekNumber.ToString();
                                    nodeWeek.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
									nodeWeek.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
									nodeWeek.LeftImages.Add(Properties.Resources._16_FOLDER);
									neoUltraTree1.RootNodes[0].Nodes.Add(nodeWeek);
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Only a change on the root node spreads its check state to all week nodes, disabled ones
		/// included; CopyScheduling later skips disabled nodes. Checking a single week does not
		/// change the root.
		/// </summary>
		private void neoUltraTree1_nodeCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (e.TreeNode.Tag.ToString() == "0-R")
			{
				foreach (UltraTreeNode node in e.TreeNode.Nodes)
				{
					node.CheckedState = e.TreeNode.CheckedState;
				}
			}
		}

		/// <summary>
		/// First phase of the copy. It needs a source week and at least one enabled, checked
		/// target. It then asks the data layer for warnings and either shows them on the second tab
		/// or copies straight away and closes.
		/// </summary>
		private void CopyScheduling()
		{
			if (!string.IsNullOrEmpty(neoListBoxWeeks.SelectedItemTag))
			{
				// Stored in a field because the second click copies with this same source week.
				_weekToCopyNumber = Convert.ToInt32(neoListBoxWeeks.SelectedItemTag);
                
				// Cleared so that repeated first-phase clicks after a validation message do not
				// pile up duplicate weeks.
				_listWeekNumbers.Clear();

				// The disabled node is the source week, so it is never added even if the root
				// check ticked it.
				foreach (UltraTreeNode weekNode in neoUltraTree1.RootNodes[0].Nodes)
				{
					if (weekNode.CheckedState == System.Windows.Forms.CheckState.Checked && weekNode.Enabled)
					{
						//Añadir semana a la lista
						_listWeekNumbers.Add(Convert.ToInt32(weekNode.Tag.ToString()));
						// Also takes any checked descendants of a week node into the same list.
						SearchInChildNodes(weekNode);
					}
				}
				
				// True when at least one target week was collected.
				bool isListWeeksEmpty = (_listWeekNumbers.Count > 0);
				if (isListWeeksEmpty)
				{
					DataTable warningsTable;
					using (NHSession sesion = new NHSession()) 
					{
						// Returns one row per conflict the copy would cause; CodeID in each row
						// chooses the message SetWarnings builds.
						warningsTable = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsCopyingWeekSchedule(_workingCalendarID, _weekToCopyNumber, _listWeekNumbers, _setupDate, _setupWeekNumber);
					}
					bool hasInsertWeeksToCopySchedule = false;
					bool dataTableIsEmpty = false;
					if (warningsTable != null)
					{
                        if (warningsTable.Rows != null)
                        {
                            // With warnings the dialog stays open: the source and target tab is
                            // hidden so the selection cannot change, and the next click goes down
                            // the _incidencesShown path.
                            if (warningsTable.Rows.Count > 0)
                            {
                                SetWarnings(warningsTable);
                                neoTitle1.Subtitle = CopyEmployeeSchedulingForm_lbl_neoTitleSubTitle;
                                ultraTabControl1.Tabs["tab2"].Visible = true;
                                ultraTabControl1.Tabs["tab2"].Selected = true;
                                ultraTabControl1.Tabs["tab1"].Visible = false;
                                _incidencesShown = true;
                            }
                            else
                                dataTableIsEmpty = true;
                        }
                        else
                            dataTableIsEmpty = true;
					}
					else
                        dataTableIsEmpty = true;

                    // Reached when the table is null, has no rows collection or has no rows; all
                    // three mean nothing to report.
                    if (dataTableIsEmpty)
					{
						hasInsertWeeksToCopySchedule = new Orh_Sch_EmployeeScheduleRequestDao().AddWeekScheduleCheckingWarnings(_workingCalendarID,
                            _weekToCopyNumber, _listWeekNumbers, _setupDate, _setupWeekNumber);
						// OK means the copy was stored and No means the data layer reported
						// failure; either way the dialog closes.
						if (hasInsertWeeksToCopySchedule)
						{
							DialogResult = DialogResult.OK;
							Close();
						}
						else
						{
							DialogResult = DialogResult.No;
							Close();
						}
					}
				}
				else
				{
					NeoMessage.ShowInfo("", CopyEmployeeSchedulingForm_msg_warningMessageNoWeeksSelected);
				}
			}
			else
			{
				NeoMessage.ShowInfo("", CopyEmployeeSchedulingForm_msg_warningMessageNoOriginWeekSelected);
			}
		}

		/// <summary>
		/// Second phase with Ignore chosen: the same call as the no-warning path, using the source
		/// and targets saved on the first click.
		/// </summary>
		private void ContinueCopying()
		{
			bool hasInsertWeeksToCopySchedule = new Orh_Sch_EmployeeScheduleRequestDao().AddWeekScheduleCheckingWarnings(_workingCalendarID, 
                        _weekToCopyNumber, _listWeekNumbers, _setupDate, _setupWeekNumber);
			if (hasInsertWeeksToCopySchedule)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				DialogResult = DialogResult.No;
				Close();
			}
		}

		/// <summary>
		/// Second phase with Delete chosen: copies through the variant that removes the conflicting
		/// data, with the same saved arguments.
		/// </summary>
		private void CopyDeletingIncidences()
		{
            bool hasInsertWeeksToCopySchedule = new Orh_Sch_EmployeeScheduleRequestDao().AddWeekScheduleDeletingIncidences(_workingCalendarID,
                        _weekToCopyNumber, _listWeekNumbers, _setupDate, _setupWeekNumber);
			if (hasInsertWeeksToCopySchedule)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				DialogResult = DialogResult.No;
				Close();
			}
		}

		/// <summary>
		/// Walks the tree below the given node depth first and adds the tag of each enabled,
		/// checked node. A disabled node is neither added nor descended into, so its whole subtree
		/// is skipped.
		/// </summary>
		private void SearchInChildNodes(UltraTreeNode @node)
		{
			foreach (UltraTreeNode weekNode in @node.Nodes)
			{
				if (weekNode.CheckedState == System.Windows.Forms.CheckState.Checked && weekNode.Enabled)
				{
					// Empty or missing tags are skipped, so only nodes carrying a week number are
					// added.
					if (weekNode.Tag != null && !string.IsNullOrEmpty(weekNode.Tag.ToString()))
					{
						_listWeekNumbers.Add(Convert.ToInt32(weekNode.Tag.ToString()));
					}
				}
				// Recursion happens whether or not this node is checked, so a checked child under
				// an unchecked parent is still collected.
				if (weekNode.Enabled)
				{
					SearchInChildNodes(weekNode);
				}
			}
		}

        /// <summary>
        /// Formats up to two time ranges as text. Whole hours drop the minutes, and minutes are
        /// written without padding. Example: 9:00–14:30 and 16:00–19:00 give "9 - 14:30h. ; 16 -
        /// 19h.". If either end of the first shift is null the result is empty, even when a second
        /// shift is given.
        /// </summary>
        private string FormatShifts(DateTime? shift1begin, DateTime? shift1end,
            DateTime? shift2begin, DateTime? shift2end)
        {
            string schedule1Text = "";
            if (shift1begin != null && shift1end != null)
            {
                schedule1Text = shift1begin.Value.Hour.ToString();
                if (shift1begin.Value.Minute == 0)
                    schedule1Text = schedule1Text + " - ";
                else
                    schedule1Text = schedule1Text + ":" + shift1begin.Value.Minute.ToString() + " - ";

                schedule1Text = schedule1Text + shift1end.Value.Hour.ToString();
                if (shift1end.Value.Minute == 0)
                    schedule1Text = schedule1Text + "h.";
                else
                    schedule1Text = schedule1Text + ":" + shift1end.Value.Minute.ToString() + "h. ";
                
                // The second shift is added only when both ends are present.
                if (shift2begin != null && shift2end != null)
                {
                    // A second shift whose start equals its end has zero length and is left out.
                    if (shift2begin != shift2end)
                    {
                        schedule1Text = schedule1Text + "; " + shift2begin.Value.Hour.ToString();
                        if (shift2begin.Value.Minute == 0)
                            schedule1Text = schedule1Text + " - ";
                        else
                            schedule1Text = schedule1Text + ":" + shift2begin.Value.Minute.ToString() + " - ";

                        schedule1Text = schedule1Text + shift2end.Value.Hour.ToString();
                        if (shift2end.Value.Minute == 0)
                            schedule1Text = schedule1Text + "h.";
                        else
                            schedule1Text = schedule1Text + ":" + shift2end.Value.Minute.ToString() + "h. ";
                    }
                }
            }
            return schedule1Text;
        }

		/// <summary>
		/// Turns each warning row into a numbered, localized message and shows them all in the
		/// warnings text box. Rows with an empty CodeID are skipped and do not use up a number.
		/// $placeholders$ in the templates are replaced with values from the row, and for some
		/// codes with the employee's loaded name.
		/// </summary>
		private void SetWarnings(DataTable warningsTable)
		{
			string txtBoxMessages = "";
			if (warningsTable != null)
			{
				if (warningsTable.Rows != null)
				{
					if (warningsTable.Rows.Count > 0)
					{	
						string warningDate;
						DateTime? warningShift1Begin;
						DateTime? warningShift1End;
						DateTime? warningShift2Begin;
						DateTime? warningShift2End;
						int warningEmpID;
						DateTime? desiredShiftStart;
						DateTime? desiredShiftEnd;
						string warningWorkCenterName = "";
						int nWarnings = 0;

						// The loop variables are reset from each row, so a value never carries
						// over from one warning to the next.
						foreach (DataRow myRow in warningsTable.Rows)
						{
							// A DBNull cell gives an empty string from ToString, so IsNullOrEmpty
							// treats database nulls as missing too.
							if (myRow["CodeID"] != null && !string.IsNullOrEmpty(myRow["CodeID"].ToString()))
							{
								//warningDate
								if (myRow["WarningDate"] != null)
								{
									// Keeps only the text before the first space, the same way
									// InitializeForm trims list dates.
									if (!string.IsNullOrEmpty(myRow["WarningDate"].ToString()))
										warningDate = myRow["WarningDate"].ToString().Split(' ')[0];
									else
										warningDate = "";
								}
								else
									warningDate = "";
								//warningShift1Begin
								if (myRow["WarningShift1Begin"] != null)
								{
									// The shift columns are cast straight to DateTime, so any
									// non-empty value must already be a DateTime, not text.
									if (!string.IsNullOrEmpty(myRow["WarningShift1Begin"].ToString()))
										warningShift1Begin = (DateTime)myRow["WarningShift1Begin"];
									else
										warningShift1Begin = null;
								}
								else
									warningShift1Begin = null;
								//wariningShift1End
								if (myRow["WarningShift1End"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["WarningShift1End"].ToString()))
										warningShift1End = (DateTime)myRow["WarningShift1End"];
									else
										warningShift1End = null;
								}
								else
									warningShift1End = null;
								//warningShift2Begin
								if (myRow["WarningShift2Begin"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["WarningShift2Begin"].ToString()))
										warningShift2Begin = (DateTime)myRow["WarningShift2Begin"];
									else
										warningShift2Begin = null;
								}
								else
									warningShift2Begin = null;
								//warningShift2End
								if (myRow["WarningShift2End"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["WarningShift2End"].ToString()))
										warningShift2End = (DateTime)myRow["WarningShift2End"];
									else
										warningShift2End = null;
								}
								else
									warningShift2End = null;
								//warningEmpID
								if (myRow["WarningEmpID"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["WarningEmpID"].ToString()))
										warningEmpID = Convert.ToInt32(myRow["WarningEmpID"].ToString());
									else
										warningEmpID = 0;
								}
								else
									warningEmpID = 0;

								//desiredShiftStart
								if (myRow["ScheduleShiftStart"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["ScheduleShiftStart"].ToString()))
										desiredShiftStart = (DateTime)myRow["ScheduleShiftStart"];
									else
										desiredShiftStart = null;
								}
								else
									desiredShiftStart = null;
								//desiredShiftEnd
								if (myRow["ScheduleShiftEnd"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["ScheduleShiftEnd"].ToString()))
										desiredShiftEnd = (DateTime)myRow["ScheduleShiftEnd"];
									else
										desiredShiftEnd = null;
								}
								else
									desiredShiftEnd = null;

								if (myRow["WarningWorkCenterName"] != null)
								{
									if (!string.IsNullOrEmpty(myRow["WarningWorkCenterName"].ToString()))
										warningWorkCenterName = myRow["WarningWorkCenterName"].ToString();
									else
										warningWorkCenterName = "";
								}
								else
									warningWorkCenterName = "";

                                // Only the first desired shift is shown, because null is passed
                                // for the second pair; this text and the centre schedule text are
                                // only used by code 0.
                                string desiredSchedule1Text = FormatShifts(desiredShiftStart, desiredShiftEnd, null, null);
							
								// Counts rows that reach the message step, so entries are numbered
								// 1), 2), … in row order.
								nWarnings++;

								string centerScheduleTxt = FormatShifts(warningShift1Begin, warningShift1End, warningShift2Begin, warningShift2End);

								string warningMessage = "";
								// Codes 0 to 8 have their own templates; any other code falls
								// through to warningMessage9 with only the date filled in.
								switch (Convert.ToInt32(myRow["CodeID"].ToString()))
								{
									//WARNING_NO_EMPLOYEE_FOR_THIS_USER
									case 0:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage0;
										warningMessage = warningMessage.Replace("$date$", warningDate);
                                        warningMessage = warningMessage.Replace("$desiredShifts$", desiredSchedule1Text);
										warningMessage = warningMessage.Replace("$centerShifts$", centerScheduleTxt);
										// Each entry begins with a line break, so the text box
										// starts with an empty line and shows one warning per line
										// after it.
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_EMPLOYEE_ALREADY_IN_ANOTHER_CENTER_WITH_SCHEDULE
									case 1:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage1;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_EMPLOYEE_ALREADY_IN_THIS_CENTER_NO_SCHEDULE
									case 2:
										Orh_Emp_Employee employee;
										using (NHSession session = new NHSession()) {
											employee = new Orh_Emp_EmployeeDao().Load(warningEmpID);
										}
										// If no employee is found, warningMessage stays empty and
										// the entry shows only its number.
										if (employee != null)
										{
											warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage2;
											warningMessage = warningMessage.Replace("$date$", warningDate);
											warningMessage = warningMessage.Replace("$empName$", employee.Name + " " + employee.Surname);
										}
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_EMPLOYEE_ALREADY_IN_THIS_CENTER_WITH_SCHEDULE
									case 3:										
                                        using (NHSession session = new NHSession()) { 
                                            employee = new Orh_Emp_EmployeeDao().Load(warningEmpID);
                                        }
										if (employee != null)
										{
                                            // With a centre name the longer template also gets the
                                            // centre and the first shift's hours in the short time
                                            // format of the current culture.
                                            if (!string.IsNullOrEmpty(warningWorkCenterName))
                                            {
                                                warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage3bis;
                                                warningMessage = warningMessage.Replace("$date$", warningDate);
                                                warningMessage = warningMessage.Replace("$empName$", employee.Name + " " + employee.Surname);
                                                warningMessage = warningMessage.Replace("$CENTERNAME$", warningWorkCenterName);
                                                // Reads .Value on both first-shift ends, so this
                                                // path relies on the row having both WarningShift1
                                                // columns filled.
                                                warningMessage = warningMessage.Replace("$HOURS$", warningShift1Begin.Value.ToShortTimeString() + " - " + warningShift1End.Value.ToShortTimeString());
                                            }
                                            else
                                            {
                                                warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage3;
                                                warningMessage = warningMessage.Replace("$date$", warningDate);
                                                warningMessage = warningMessage.Replace("$empName$", employee.Name + " " + employee.Surname);
                                            }
										}
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_NEW_SCHEDULE_OUT_OF_THE_COST_CENTER_CLOSE_HOUR
									case 4:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage4;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_EMPLOYEE_ALREADY_IN_ANOTHER_CENTER_NO_SCHEDULE
									case 5:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage5;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_OLD_SCHEDULE_OUT_OF_THE_COST_CENTER_CLOSE_HOUR
									case 6:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage6;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_NEW_SCHEDULE_OVERLAPPED
									case 7:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage7;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									//WARNING_CHARGE_PERCENTAGE_NOT_MATCH
									case 8:
                                        using (NHSession session = new NHSession())
                                        {
                                            employee = new Orh_Emp_EmployeeDao().Load(warningEmpID);
                                        }
                                        if (employee != null)
                                        {
                                            warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage8;
                                            warningMessage = warningMessage.Replace("$date$", warningDate);
                                            warningMessage = warningMessage.Replace("$empName$", employee.Name + " " + employee.Surname);
                                        }
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
									// Catch-all for codes outside 0 to 8, so an unknown code still
									// shows a numbered entry.
									default:
										warningMessage = CopyEmployeeSchedulingForm_msg_warningMessage9;
										warningMessage = warningMessage.Replace("$date$", warningDate);
										txtBoxMessages = txtBoxMessages + "\r\n" + nWarnings.ToString() + ")  " + warningMessage;
										break;
								}
							}
						}
					}

				}
				// Runs for any non-null table, replacing earlier text, including with an empty
				// string when no row qualifies.
				textBoxWarnings.Text = txtBoxMessages;
			}
		}

        /// <summary>
        /// Designer-built layout: the source list sits above the target tree on the first tab, and
        /// the warnings box with its radio buttons is on the second tab. Equal minimum and maximum
        /// sizes keep the window at a fixed size. Texts assigned here are replaced by LoadI18N.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyEmployeeSchedulingForm));
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.neoListBoxWeeks = new ZalnoTra.NeoListBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTxtBoxTitle = new System.Windows.Forms.Label();
            this.rbDelete = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxWarnings = new System.Windows.Forms.TextBox();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.rbIgnore = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            this.ultraGridBagLayoutPanel2.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanel2);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(698, 353);
            // 
            // ultraGridBagLayoutPanel2
            // 
            this.ultraGridBagLayoutPanel2.Controls.Add(this.neoUltraTree1);
            this.ultraGridBagLayoutPanel2.Controls.Add(this.neoListBoxWeeks);
            this.ultraGridBagLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(698, 353);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTree1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.neoUltraTree1.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTree1.ButtonAddImage")));
            this.neoUltraTree1.ButtonAddToolTip = "Añadir";
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = false;
            this.neoUltraTree1.ButtonFindVisible = false;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.Insets.Bottom = 15;
            gridBagConstraint4.Insets.Left = 10;
            gridBagConstraint4.Insets.Right = 10;
            gridBagConstraint4.Insets.Top = 10;
            gridBagConstraint4.OriginX = 0;
            gridBagConstraint4.OriginY = 1;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.neoUltraTree1, gridBagConstraint4);
            this.neoUltraTree1.HeaderLabel = "lblSelectedWeeks";
            this.neoUltraTree1.HeaderLabelVisible = true;
            this.neoUltraTree1.Location = new System.Drawing.Point(10, 67);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            override1.SelectedNodeAppearance = appearance1;
            override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.Override = override1;
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.neoUltraTree1, new System.Drawing.Size(630, 250));
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.MultiPath;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(678, 271);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTree1.TabIndex = 1;
            this.neoUltraTree1.ToolBarVisible = true;
            // 
            // neoListBoxWeeks
            // 
            this.neoListBoxWeeks.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxWeeks.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxWeeks.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.Insets.Bottom = 10;
            gridBagConstraint3.Insets.Left = 15;
            gridBagConstraint3.Insets.Right = 10;
            gridBagConstraint3.Insets.Top = 20;
            gridBagConstraint3.OriginX = 0;
            gridBagConstraint3.OriginY = 0;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.neoListBoxWeeks, gridBagConstraint3);
            this.neoListBoxWeeks.Label = "lblWeekToCopy";
            this.neoListBoxWeeks.LabelWidth = 200;
            this.neoListBoxWeeks.Location = new System.Drawing.Point(15, 20);
            this.neoListBoxWeeks.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxWeeks.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxWeeks.Name = "neoListBoxWeeks";
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.neoListBoxWeeks, new System.Drawing.Size(625, 23));
            this.neoListBoxWeeks.ReadOnly = false;
            this.neoListBoxWeeks.SelectedItemIndex = -1;
            this.neoListBoxWeeks.SelectedItemTag = "";
            this.neoListBoxWeeks.SelectedItemText = "";
            this.neoListBoxWeeks.Size = new System.Drawing.Size(673, 23);
            this.neoListBoxWeeks.TabIndex = 0;
            this.neoListBoxWeeks.TextEditable = false;
            this.neoListBoxWeeks.SelectionChanged += new System.EventHandler(this.neoListBoxWeeks_SelectionChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.label2);
            this.ultraTabPageControl2.Controls.Add(this.lblTxtBoxTitle);
            this.ultraTabPageControl2.Controls.Add(this.rbDelete);
            this.ultraTabPageControl2.Controls.Add(this.label1);
            this.ultraTabPageControl2.Controls.Add(this.textBoxWarnings);
            this.ultraTabPageControl2.Controls.Add(this.lblExplanation);
            this.ultraTabPageControl2.Controls.Add(this.rbIgnore);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(698, 353);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(35, 325);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "label2";
            // 
            // lblTxtBoxTitle
            // 
            this.lblTxtBoxTitle.AutoSize = true;
            this.lblTxtBoxTitle.Location = new System.Drawing.Point(15, 11);
            this.lblTxtBoxTitle.Name = "lblTxtBoxTitle";
            this.lblTxtBoxTitle.Size = new System.Drawing.Size(70, 13);
            this.lblTxtBoxTitle.TabIndex = 1;
            this.lblTxtBoxTitle.Text = "lblTxtBoxTitle";
            // 
            // rbDelete
            // 
            this.rbDelete.AutoSize = true;
            this.rbDelete.BackColor = System.Drawing.Color.Transparent;
            this.rbDelete.Location = new System.Drawing.Point(19, 305);
            this.rbDelete.Name = "rbDelete";
            this.rbDelete.Size = new System.Drawing.Size(65, 17);
            this.rbDelete.TabIndex = 10;
            this.rbDelete.TabStop = true;
            this.rbDelete.Text = "rbDelete";
            this.rbDelete.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(35, 289);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "label1";
            // 
            // textBoxWarnings
            // 
            this.textBoxWarnings.BackColor = System.Drawing.Color.White;
            this.textBoxWarnings.Location = new System.Drawing.Point(15, 30);
            this.textBoxWarnings.Multiline = true;
            this.textBoxWarnings.Name = "textBoxWarnings";
            this.textBoxWarnings.ReadOnly = true;
            this.textBoxWarnings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWarnings.Size = new System.Drawing.Size(667, 195);
            this.textBoxWarnings.TabIndex = 0;
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSize = true;
            this.lblExplanation.BackColor = System.Drawing.Color.Transparent;
            this.lblExplanation.Location = new System.Drawing.Point(15, 242);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(72, 13);
            this.lblExplanation.TabIndex = 11;
            this.lblExplanation.Text = "lblExplanation";
            // 
            // rbIgnore
            // 
            this.rbIgnore.AutoSize = true;
            this.rbIgnore.BackColor = System.Drawing.Color.Transparent;
            this.rbIgnore.Location = new System.Drawing.Point(19, 269);
            this.rbIgnore.Name = "rbIgnore";
            this.rbIgnore.Size = new System.Drawing.Size(64, 17);
            this.rbIgnore.TabIndex = 9;
            this.rbIgnore.TabStop = true;
            this.rbIgnore.Text = "rbIgnore";
            this.rbIgnore.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.neoTitle1);
            this.panel1.Controls.Add(this.btnContinue);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.ultraTabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(723, 498);
            this.panel1.TabIndex = 4;
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(723, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 4;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            this.neoTitle1.TitleImage = global::Neo.Properties.Resources._48_COPY;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(507, 461);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(95, 23);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(617, 461);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(10, 74);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(702, 376);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.AppOffice2013Basic;
            appearance4.BackColor = System.Drawing.Color.White;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance4;
            this.ultraTabControl1.TabIndex = 0;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowWithSizingBox;
            ultraTab1.Key = "tab1";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.Key = "tab2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(698, 353);
            // 
            // CopyEmployeeSchedulingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(723, 498);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(731, 532);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(731, 532);
            this.Name = "CopyEmployeeSchedulingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CopyEmployeeSchedulingForm";
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            this.ultraGridBagLayoutPanel2.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
