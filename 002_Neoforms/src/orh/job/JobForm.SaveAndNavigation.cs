/*
 * Saves a job record and drives the tab-based editing of it. Each tab's contents are loaded the
 * first time the tab is selected. Edits set per-section dirty flags and put a "* " marker on the
 * window and tab captions. The Save tool, the Refresh tool and closing the form all lead to
 * UpdateJobForm. UpdateJobForm reloads the job, writes each changed section and the job row,
 * clears the flags, and refreshes the job list child window that matches the job's status. Lock
 * settings are saved by comparing three checkboxes with the stored locked-field rows, then
 * inserting or deleting rows so the two agree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ZalnoTra;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;


namespace Neo.forms.orh.job
{
	public partial class JobForm : Form
	{
		#region Database methods

		/// <summary>
		/// Makes the stored locked-field rows for _job match the three lock checkboxes: MI follows
		/// the mission box, RE the responsibilities box and P4 the competences box.
		/// </summary>
		private void UpdateLocksInfo()
		{
			
			// Rows are read in their own short session, so each later insert or delete opens a
			// separate session.
			List<Orh_Job_LockedField> locks = null;
			using ( new IntegraDBAccess.Core.NHSession() )
			{
				Dictionary<string,object> htCriteria = new Dictionary<string,object>();
				htCriteria.Add("ID.GenericJob", _job);
				locks = new Orh_Job_LockedFieldDao().ListByProperties(htCriteria);
			}
			// With no stored rows there is nothing to delete, so each checked box only adds its
			// code.
			if ( locks.Count == 0 )
			{
				if ( chckBxLockMission.Checked )
					InsertLockedField( _job.ID , "MI" );
				if ( chckBxLockResp.Checked )
					InsertLockedField( _job.ID , "RE" );
				if ( chckBxLockComp.Checked )
					InsertLockedField( _job.ID , "P4" );
			}
			else
			{
				bool missionInDB = false;
				bool respInDB = false;
				bool compInDB = false;
				// Records which of the three codes already exist. Any other stored code is logged
				// and left in place, and it is never deleted here.
				foreach ( Orh_Job_LockedField jobField in locks )
				{
					switch ( jobField.ID.LockedField )
					{
						case "MI":
							missionInDB = true;
							break;
						case "RE":
							respInDB = true;
							break;
						case "P4":
							compInDB = true;
							break;
						default:
							Log.Write("JobForm.UpdateLocksInfo: Incorrect fieldName in BD: " + jobField.ID.LockedField, Log.ERROR);
							break;
					}
				}
				// For each code: checked and missing inserts a row, unchecked and present deletes
				// it, and the other two cases change nothing, so saving twice adds no duplicates.
				if ( chckBxLockMission.Checked )
				{
					if ( ! missionInDB )
						InsertLockedField( _job.ID , "MI" );
				}
				else if ( missionInDB )
				{
					using ( new IntegraDBAccess.Core.NHSession() )
					{
						// The row's key is the job plus the code, so it is loaded by that
						// composite key and then deleted.
						Orh_Job_LockedField.DomainObjectID lockedFieldID = new Orh_Job_LockedField.DomainObjectID(_job,"MI");	
						Orh_Job_LockedField lockedField = new Orh_Job_LockedFieldDao().Load(lockedFieldID);
						new Orh_Job_LockedFieldDao().Delete(lockedField);
					}
				}
				if ( chckBxLockResp.Checked )
				{
					if ( !respInDB )
						InsertLockedField( _job.ID , "RE" );
				}
				else if ( respInDB )
				{
					using ( new IntegraDBAccess.Core.NHSession() )
					{
						Orh_Job_LockedField.DomainObjectID lockedFieldID = new Orh_Job_LockedField.DomainObjectID(_job,"RE");	
						Orh_Job_LockedField lockedField = new Orh_Job_LockedFieldDao().Load(lockedFieldID);
						new Orh_Job_LockedFieldDao().Delete(lockedField);
					}
				}
				if ( chckBxLockComp.Checked )
				{
					if ( !compInDB )
						InsertLockedField( _job.ID , "P4" );
				}
				else if ( compInDB )
				{
					using ( new IntegraDBAccess.Core.NHSession() )
					{
						Orh_Job_LockedField.DomainObjectID lockedFieldID = new Orh_Job_LockedField.DomainObjectID(_job,"P4");	
						Orh_Job_LockedField lockedField = new Orh_Job_LockedFieldDao().Load(lockedFieldID);
						new Orh_Job_LockedFieldDao().Delete(lockedField);
					}
				}
			}
		}

		/// <summary>
		/// Inserts one locked-field row keyed by _job and the given code. The key is built from the
		/// _job field, not from the jobID argument. A code other than MI, RE or P4 is only logged,
		/// and nothing is inserted.
		/// </summary>
		private void InsertLockedField( int jobID , string fieldName)
		{
			using ( new IntegraDBAccess.Core.NHSession() )
			{
				switch (fieldName)
				{
					case "MI":
						Orh_Job_LockedField.DomainObjectID lockedFieldIDMI = new Orh_Job_LockedField.DomainObjectID(_job,"MI");	
						Orh_Job_LockedField lockedFieldMI = new Orh_Job_LockedField(lockedFieldIDMI);
						new Orh_Job_LockedFieldDao().Insert(lockedFieldMI);
						break;
					case "RE":
						Orh_Job_LockedField.DomainObjectID lockedFieldIDRE = new Orh_Job_LockedField.DomainObjectID(_job,"RE");	
						Orh_Job_LockedField lockedFieldRE = new Orh_Job_LockedField(lockedFieldIDRE);
						new Orh_Job_LockedFieldDao().Insert(lockedFieldRE);
						break;
					case "P4":
						Orh_Job_LockedField.DomainObjectID lockedFieldIDP4 = new Orh_Job_LockedField.DomainObjectID(_job,"P4");	
						Orh_Job_LockedField lockedFieldP4 = new Orh_Job_LockedField(lockedFieldIDP4);
						new Orh_Job_LockedFieldDao().Insert(lockedFieldP4);
						break;
					default:
						Log.Write("JobForm.InsertLockedField: Incorrect fieldName: " + fieldName, Log.ERROR);
						break;
				}
			}
		}

		#endregion

		#region Form methods
		/// <summary>
		/// Marks the locks tab as changed, so the next UpdateJobForm call runs UpdateLocksInfo, and
		/// puts the change marker on the tab and the window caption.
		/// </summary>
		private void SetLocksModified()
		{
			Log.Write("JobForm.SetLocksModified", Log.DEBUG);
			_locksTabModified = true;
			SetTabNameModified( ultraTabControl1.Tabs[ "LOCKS" ] );
			this.SetModified();
		}

		/// <summary>
		/// Tabs load lazily. A tab whose Tag still holds TAB_IS_UNLOADED has its data filled the
		/// first time it is selected. It is then tagged loaded, so later selections keep whatever
		/// the user has edited.
		/// </summary>
		private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if ( ((string)e.Tab.Tag).Equals( TAB_IS_UNLOADED ) )
			{
				// Must stay paired with DecWaitCursor below. If a fill method throws, the
				// decrement is skipped.
				Program.IncWaitCursor();
				
				switch ( e.Tab.Key )
				{
					case "MISSION":
						SetMissionInfoTabData();
						break;
					case "RESPONSABILITIES":
						SetResponsabilitiesTabData();
						break;
					case "COMPETENCES":
						SetCompetencesTabData();
						break;
					case "QUALIFICATIONS":
						SetQualificationsTabData();
						break;
					case "PROFESSIONALEXP":
						SetProfessionalExpTabData();
						break;
					case "LANGUAGES":
						SetLanguagesTabData();
						break;
					case "EXTTRAINING":
						SetExtTrainingTabData();
						break;
					case "TRAINING":
						SetTrainingTabData();
						break;
					case "LOCKS":
						SetLocksTabData();
						break;
					case "REQUIREMENTS":
						SetRequirementsTabData();
						break;
					case "FILES":
						SetFilesTabData();
						break;
					case "REMARKS":
						SetRemarksTabData();
						break;
				}
				
				e.Tab.Tag = TAB_IS_LOADED;
				Program.DecWaitCursor();
			}
		}

		/// <summary>
		/// Closing through an application exit call skips the prompt. Any other close reason with
		/// unsaved changes asks Yes/No/Cancel: Yes saves and then closes, No closes and discards
		/// the changes, and Cancel keeps the form open.
		/// </summary>
		private void JobForm_FormClosing(object sender,FormClosingEventArgs e)
		{
			switch ( e.CloseReason )
			{
				case CloseReason.ApplicationExitCall:
					break;
				default:
					if ( _jobFormModified )
					{
						DialogResult dr = NeoMessage.Show( NeoMessage.QUESTION_BOX, Program.AppName, "", JobForm_lbl_SaveChangesMessage.Replace( "$1", _job.Name ) , this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1 );
						if ( dr == DialogResult.Yes )
						{
							UpdateJobForm();
						}
						else if ( dr == DialogResult.Cancel )
						{
							e.Cancel = true;
						}
					} 
					break;
			}
		}
		#endregion

		#region Auxiliar methods
		/// <summary>
		/// Sets the default tab set: the first three tabs are shown and the other requirement tabs
		/// are hidden. Requirements, files and remarks are hidden only for one configured
		/// Program.CompanyName value. The locks tab is shown only when the job's status is 'G'.
		/// </summary>
		public void InitializeTabs()
		{
			ultraTabControl1.Tabs["MISSION"].Visible = true;
			ultraTabControl1.Tabs["RESPONSABILITIES"].Visible = true;
			ultraTabControl1.Tabs["COMPETENCES"].Visible = true;
			ultraTabControl1.Tabs["QUALIFICATIONS"].Visible = false;
			ultraTabControl1.Tabs["PROFESSIONALEXP"].Visible = false;
			ultraTabControl1.Tabs["LANGUAGES"].Visible = false;
			ultraTabControl1.Tabs["EXTTRAINING"].Visible = false;
			ultraTabControl1.Tabs["TRAINING"].Visible = false;
            ultraTabControl1.Tabs["REQUIREMENTS"].Visible = Program.CompanyName != "CALNEREN";
            ultraTabControl1.Tabs["FILES"].Visible = Program.CompanyName != "CALNEREN";
            ultraTabControl1.Tabs["REMARKS"].Visible = Program.CompanyName != "CALNEREN";
            ultraTabControl1.Tabs["LOCKS"].Visible = _job.Status == 'G';
		}
		#endregion

		#region Control's event methods
		/// <summary>
		/// Does nothing unless the form is marked modified. Each section is written only if its own
		/// flag, or an editor-content comparison, shows a change.
		/// </summary>
		public void UpdateJobForm()
		{
			bool actualiza = false;
			if ( _jobFormModified )
			{
				double progressBarValue = 0;
				// Each step moves the bar by one share of the combined tab count of both tab
				// controls. For example, with 12 and 5 tabs each step adds 1/17 ≈ 0.059, so the
				// nine steps reach about 0.53 before the bar is set to 1 at the end.
				double progressTabValue = 1.0 / ( ultraTabControl1.Tabs.Count + ultraTabControlRequirements.Tabs.Count );
				Program.SetProgressBarValue( progressBarValue );

				using ( new IntegraDBAccess.Core.NHSession() )
				{
					// Reloads the job first, so the section updates act on the current database
					// state. The final Update then writes this same instance.
					_job = new Orh_Job_JobDao().Load(_job.ID);
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				// Mission and responsibilities are detected by comparing the editor HTML with the
				// baseline captured in timer1_Tick, not by a dirty flag.
				if ( _missionTxt != neoHTMLEditorMission.HtmlContent )
				{
					UpdateMissionInfo();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _responsabilitiesTxt != neoHTMLEditorResp.HtmlContent )
				{
					UpdateResponsabilitiesInfo();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _competencesTabModified ) 
				{
					UpdateCompetences();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _locksTabModified ) 
				{
					UpdateLocksInfo();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _headerInfoModified ) 
				{
					UpdateHeaderInfo();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				// Any one of the five requirement-related flags causes all requirements to be
				// written together.
				if ( _reqCompetencesTabModified || _reqProfessionalExpModified || _externalTrainingModified || _reqTrainingModified || _reqCompetencesModified ) 
				{
					UpdateRequirements();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _remarksTabModified )
				{
					UpdateRemarks();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				if ( _jobFilesTabModified ) 
				{
					UpdateJobFiles();
					actualiza = true;
				}
				progressBarValue += progressTabValue;
				Program.SetProgressBarValue( progressBarValue );

				using ( new IntegraDBAccess.Core.NHSession() )
				{
					new Orh_Job_JobDao().Update(_job);
				}

				// Flags are cleared only after the job row is written, so a failure before this
				// point leaves the form still marked modified.
				this.SetUnmodified();

				// When anything was written, the job is reloaded to get its current status. The
				// status picks the Tag of the job list window to refresh: 'A'→N0201, 'H'→N0202,
				// 'G'→N0203. Any other status leaves the code empty.
				if ( actualiza )
				{
                    if (Program.CompanyName == "CALNEREN")
                    {
                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobForm_lbl_ChangesSavedOkMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }

					using ( new IntegraDBAccess.Core.NHSession() )
					{
						_job = new Orh_Job_JobDao().Load(_job.ID);
					}
					string code = "";
					switch (_job.Status) 
					{
						case 'A':
							code = "N0201";
							break;
						case 'H':
							code = "N0202";
							break;
						case 'G':
							code = "N0203";
							break;
					}
					// Only the first MDI child whose Tag matches is cast to JobStruct and
					// refreshed.
					foreach (Form form in this.ParentForm.MdiChildren)
					{
						if (form.Tag.ToString() == code)
						{
							((JobStruct)form).RefreshTree();
							((JobStruct)form).RefreshList();
							break;
						}
					}
				}

				// Resetting the caption to the job name also removes the "* " marker that
				// SetModified added.
				this.Text = _job.Name;
				Program.SetProgressBarValue( (double)1 );
			}
		}

		/// <summary>
		/// Resets the listed dirty flags and removes the "* " marker from every tab in both tab
		/// controls. The window caption is reset by the callers.
		/// </summary>
		public void SetUnmodified()
		{
			_jobFormModified = false;
			_headerInfoModified = false;
			_missionTabModified = false;
			_responsabilitiesTabModified = false;
			_competencesTabModified = false;
			_reqCompetencesTabModified = false;
			_reqProfessionalExpModified = false;
			_externalTrainingModified = false;
			_reqTrainingModified = false;
			_reqCompetencesModified = false;

			foreach ( UltraTab tab in ultraTabControl1.Tabs )
			{
				tab.Text = tab.Text.Replace( "* " , String.Empty );
			}
			foreach ( UltraTab tab in ultraTabControlRequirements.Tabs )
			{
				tab.Text = tab.Text.Replace( "* " , String.Empty );
			}
		}

		public void SetModified()
		{
			_jobFormModified = true;
			// The marker is added only once, however many edits happen.
			if ( ! this.Text.Contains( "* " ) )
				this.Text = "* "+this.Text;
		}

		/// <summary>
		/// The check looks for "*" anywhere in the tab text. When the marker is added, the matching
		/// navigation toolbar caption is marked too. The five requirement sub-tabs all share the
		/// btnOtherRequirements button.
		/// </summary>
		public void SetTabNameModified(UltraTab tab)
		{
			if (tab.Text.IndexOf("*") == -1)
			{
				tab.Text = "* " + tab.Text ;
				switch (tab.Key)
				{
					case "MISSION":
						ultraToolbarsManagerNavigation.Tools[ "btnMission" ].SharedProps.Caption = "* " + JobForm_lnk_lnkMissionInfo;
						break;
					case "RESPONSABILITIES":
						ultraToolbarsManagerNavigation.Tools[ "btnResponsabilities" ].SharedProps.Caption = "* " + JobForm_lnk_lnkResponsabilitiesInfo;
						break;
					case "COMPETENCES":
						ultraToolbarsManagerNavigation.Tools[ "btnCompetences" ].SharedProps.Caption = "* " + JobForm_lnk_lnkCompetencesInfo;
						break;
					case "QUALIFICATIONS":
					case "PROFESSIONALEXP":
					case "LANGUAGES":
					case "EXTTRAINING":
					case "TRAINING":
						ultraToolbarsManagerNavigation.Tools[ "btnOtherRequirements" ].SharedProps.Caption = "* " + JobForm_lnk_lnkOtherRequirementsInfo;
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Each tick refills the mission and responsibilities tabs and clears their flags. When
		/// _timerTick equals 1, the timer stops and the current editor HTML becomes the baseline
		/// that later decides whether those two sections changed.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if ( _timerTick == 1 )
			{
				timer1.Enabled = false;
				_missionTxt = neoHTMLEditorMission.HtmlContent;
				_responsabilitiesTxt = neoHTMLEditorResp.HtmlContent;
			}
			SetMissionInfoTabData();
			SetResponsabilitiesTabData();
			_responsabilitiesTabModified = false;
			_missionTabModified = false;
			_timerTick++;
			Program.SetProgressBarValue( (double)1 );
		}

		/// <summary>
		/// Performs the same refill as timer1_Tick without capturing a baseline, and it disables
		/// timer1.
		/// </summary>
		private void timer0_Tick(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			SetMissionInfoTabData();
			SetResponsabilitiesTabData();
			_responsabilitiesTabModified = false;
			_missionTabModified = false;
			Program.SetProgressBarValue( (double)1 );
		}

		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			Log.Write( "JobForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.Key , Log.DEBUG );
			// HTML editors do not raise the dirty flags themselves, so each toolbar click compares
			// their content with the baseline before acting.
			if ( _missionTxt != neoHTMLEditorMission.HtmlContent )
			{
				_jobFormModified = true;
				_missionTabModified = true;
			}
			if ( _responsabilitiesTxt != neoHTMLEditorResp.HtmlContent )
			{
				_jobFormModified = true;
				_responsabilitiesTabModified = true;
			}

			switch (e.Tool.Key)
			{
				// With changes pending, Refresh asks Yes/No/Cancel: Yes saves without reloading,
				// No reloads and discards the changes, and Cancel does nothing. With no changes it
				// reloads directly.
				case "Refresh":
					if ( _jobFormModified )
					{
						DialogResult dr = NeoMessage.Show( NeoMessage.QUESTION_BOX, Program.AppName, "", JobForm_lbl_SaveChangesMessage.Replace( "$1", _job.Name ) , this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1 );
						if ( dr == DialogResult.Yes )
						{
							this.UpdateJobForm();
							break;
						}
						else if ( dr == DialogResult.No )
						{
							RefreshData();
							break;
						}
					}
					else
					{
						RefreshData();
						break;
					}
					break;
				case "Save":
					// Moving focus away first lets the control being edited run its Leave and
					// validation handlers before the fields are read.
					ultraGroupBoxHeader.Focus();

					if (neoTxtName.Text == null || neoTxtName.Text == "")
					{
						NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobForm_ultraToolbarsManager_ToolClick_lbl_NoName, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					}
					else
					{

						// A new job is inserted with its name and code before anything else,
						// because UpdateJobForm reloads the job by ID and needs the row to exist.
						if (_newJob)
						{
							_job.Name = neoTxtName.Text;
							_job.Code = neoTxtCode.Text;

							using ( new IntegraDBAccess.Core.NHSession() )
							{
								Orh_Job_JobDao jobDao = new Orh_Job_JobDao();
								jobDao.Insert(_job);
							}
							_newJob = false;
						}

						// The save prompt appears only when there are changes. Declining it leaves
						// the changes pending.
						if ( _jobFormModified && DialogResult.Yes == NeoMessage.Show( NeoMessage.QUESTION_BOX, Program.AppName, "", JobForm_lbl_SaveChangesMessage.Replace( "$1", _job.Name ) , this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1 ) )
							this.UpdateJobForm();
					}
					break;
			}
		}

		/// <summary>
		/// Actualiza el formulario con los datos almacenados en la BD.
		/// </summary>
		public void RefreshData()
		{
			// Reloads the job and header, marks every tab unloaded so each reloads when next
			// selected, fills only the selected tab now, and then clears the dirty state.
			Program.IncWaitCursor();
			Program.SetProgressBarValue( 0 );

			using ( new IntegraDBAccess.Core.NHSession() )
			{
				_job = new Orh_Job_JobDao().Load(_job.ID);
			}
			Program.SetProgressBarValue( 0.2 );

			SetHeaderData();
			this.Text = _job.Name;
			Program.SetProgressBarValue( 0.4 );

			foreach ( UltraTab tab in ultraTabControl1.Tabs )
			{
				tab.Tag = TAB_IS_UNLOADED;
			}
			Program.SetProgressBarValue( 0.6 );

				switch ( ultraTabControl1.SelectedTab.Key )
				{
					case "MISSION":
						SetMissionInfoTabData();
						break;
					case "RESPONSABILITIES":
						SetResponsabilitiesTabData();
						break;
					case "COMPETENCES":
						SetCompetencesTabData();
						break;
					case "LOCKS":
						SetLocksTabData();
						break;
					case "REQUIREMENTS":
						SetRequirementsTabData();
						break;
					case "FILES":
						SetFilesTabData();
						break;
					case "REMARKS":
						SetRemarksTabData();
						break;
				}

			// The selected tab is tagged loaded here, because selecting it again would not raise
			// SelectedTabChanged.
			ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;
			Program.SetProgressBarValue( 0.8 );

			this.SetUnmodified();
			Program.SetProgressBarValue( 1 );
			Program.DecWaitCursor();
		}
		
		/// <summary>
		/// Shows and selects only the mission tab and hides every other tab, including ones that
		/// InitializeTabs had made visible.
		/// </summary>
		private void ultraToolbarsManagerNavigation_btnMissionInfo_Click()
		{
			ultraTabControl1.Tabs[ "MISSION" ].Visible = true;
			ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[ "MISSION" ];
			foreach ( UltraTab tab in ultraTabControl1.Tabs )
			{
				if ( tab.Key != "MISSION" )
				{
					tab.Visible = false;
				}
			}
		}
		
		/// <summary>
		/// Shows and selects the responsibilities tab and hides every other tab.
		/// </summary>
		private void ultraToolbarsManagerNavigation_btnResponsabilitiesInfo_Click()
		{
			ultraTabControl1.Tabs[ "RESPONSABILITIES" ].Visible = true;
			ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[ "RESPONSABILITIES" ];
			foreach ( UltraTab tab in ultraTabControl1.Tabs )
			{
				if ( tab.Key != "RESPONSABILITIES" )
				{
					tab.Visible = false;
				}
			}
		}
		
		/// <summary>
		/// Shows and selects the competences tab and hides every other tab.
		/// </summary>
		private void ultraToolbarsManagerNavigation_btnCompetencesInfo_Click()
		{
			ultraTabControl1.Tabs[ "COMPETENCES" ].Visible = true;
			ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[ "COMPETENCES" ];
			foreach ( UltraTab tab in ultraTabControl1.Tabs )
			{
				if ( tab.Key != "COMPETENCES" )
				{
					tab.Visible = false;
				}
			}
		}
	}
}
