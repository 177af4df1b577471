/*
 * Saves a project entered on the new-project form, then turns the same form into an edit form for
 * the stored project. SaveNewProjectForm validates the header inside a database session, copies
 * each modified tab into a fresh project entity, derives a code when none was typed, and inserts
 * the project with its fixed indicators. Tabs handled after the insert work with the stored
 * project's ID. SetUnmodified then clears the tab flags and "* " markers. The wait cursor raised
 * at the start is lowered on both early returns and at the normal end.
 */
namespace Neo.forms.orh.project {
	public partial class ProjectForm : System.Windows.Forms.Form {

		// ------------------------------------------
		// Form initialization and general procedures
		// ------------------------------------------

		// If IsModified set all taps to unmodified
		private void SetUnmodified() {
			_settingHeaderInfoData = false;
			_headerInfoModified = false;
			_projectFormModified = false;
			_settingFeaturesInfoData = false;
			_featuresInfoTabModified = false;
			_settingResourcesInfoData = false;
			_resourcesInfoTabModified = false;
			_settingPlaningInfoData = false;
			_planingInfoTabModified = false;
			_settingOutputsInfoData = false;
			_OutputsTabModified = false;
			_settingDescriptionInfoData = false;
			_DescriptionTabModified = false;
			_settingMetodologyInfoData = false;
			_MetodologyTabModified = false;
			_checkingTabModified = false;
			_settingCheckingData = false;
			_settingCheckingInfoData = false;

			// Only the tab flags reset above lose their "* " marker; the two indicator tabs keep
			// their own state.
			foreach (Infragistics.Win.UltraWinTabControl.UltraTab utab in ultraTabControl1.Tabs) {
				if (utab.Key != TAB_OTHER_INDICATORS && utab.Key != TAB_CLIENT_INDICATORS) {
				    utab.Text = utab.Text.Replace("* ", "");
				}
			}

			// If either indicator tab is still modified, the title keeps its "* " and the form
			// stays flagged as modified.
			if (!_clientIndicatorsTabModified && !_otherIndicatorsTabModified) {
				if ((this.Text.Contains("* "))) {
					this.Text = this.Text.Replace("* ", "");
				}
			} else {
				_projectFormModified = true;
			}
 		}

		private void SaveNewProjectForm() {
			Program.IncWaitCursor();
			// Set when any tab is saved; together with _errorCatch it decides whether the form
			// switches to edit mode at the end.
			bool FormModified = false;

			// Creates entities
			_proj = new integradbaccess.Domain.Prj_ActionPlanItem();
			_actionProj = new integradbaccess.Domain.Prj_ActionPlanAction();

			integradbaccess.Domain.Gen_AdministrationItem center;
			integradbaccess.Domain.Prj_ActionPlanArea area = new integradbaccess.Domain.Prj_ActionPlanArea();

			using (new IntegraDBAccess.Core.NHSession()) {
				if (_headerInfoModified) {
					// Check if the current code already exits on the DB

					if (neoTextBoxCode.Text.Trim() != "") {
						// Spaces and dots become underscores, so " A.b c " is checked as "A_b_c".
						string _checkedCode = neoTextBoxCode.Text.Trim().Replace(" ", "_").Replace(".", "_").Trim();
						bool result = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().CheckExistProjectWithSameCode(_checkedCode);
						// A false result shows the code-already-exists message, writes the
						// normalized code back to the box and stops before anything is stored.
						if (!result) {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, ProjectForm_msg_NewCodeReallyExist.Replace("$1", _checkedCode));
							neoTextBoxCode.Text = _checkedCode;
							Program.DecWaitCursor();
							return;
						}
					}

					// Check that the parent area exists in the DB
					if (_parentID != null) {
						// The parent area must load; otherwise the save stops with a load-error
						// warning.
						area = new integradbaccess.DataAccess.Prj_ActionPlanAreaDao().Load((int)_parentID);

						if (area == null) {
							NeoUtils.NeoMessage.ShowWarning(Program.AppName, ProjectForm_msg_ErrorLoadData);
							Program.DecWaitCursor();
							return;
						}
					}

					UpdateHeaderInfo();

					FormModified = true;
				}
			}

			// Each tab step below adds 0.5 to the value sent to the progress bar.
			double _progressValue = 0;
			double _unit = 0.5;
			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);

			if (_featuresInfoTabModified) {
				UpdateFeaturesInfo();
				FormModified = true;
			}

			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);

			if (_resourcesInfoTabModified) {
				UpdateResourcesInfo();
				FormModified = true;
			}

			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);
			if (_planingInfoTabModified) {
				UpdatePlaningInfo();
				FormModified = true;
			} else {
				// With the planning tab untouched, the dates still come from the pickers, and the
				// end is moved to 23:59:00 of the chosen day, whatever time the picker held.
				System.DateTime _endTime = System.Convert.ToDateTime(neoDatePickerInfragisticsEndDate.Value.ToString());
				_proj.PlannedStart = System.Convert.ToDateTime(neoDatePickerInfragisticsStarDate.Value);
				_proj.PlannedEnd = new System.DateTime(_endTime.Year, _endTime.Month, _endTime.Day, 23, 59, 0);
			}
			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);

			if (_OutputsTabModified) {
				UpdateOutputInfo();
				FormModified = true;
			}

			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);

			if (_MetodologyTabModified) {
				UpdateMetodologyInfo();
				FormModified = true;
			}

			_progressValue = _progressValue + _unit;
			Program.SetProgressBarValue(_progressValue);

			if (_DescriptionTabModified) {
				UpdateDescriptionInfo();
				FormModified = true;
			}

			// With no typed code, a new one is built from the selected center and the current year
			// and month.
			if (neoTextBoxCode.Text.Trim() == "") {
				using (new IntegraDBAccess.Core.NHSession()) {
					// Getting center
					System.Collections.Generic.Dictionary<string, object> filter = new System.Collections.Generic.Dictionary<string, object>();
					filter.Add("ID", neoListBoxCenter.SelectedAdminItem);
					center = new integradbaccess.DataAccess.Gen_AdministrationItemDao().Load(filter);

					// Setting Code
					System.DateTime _d = System.DateTime.Now;
					// The prefix is the center's ItemCode, "_", the last two digits of the year,
					// the month padded to two digits (3 becomes "03", 11 stays "11") and "_";
					// GetNextUpperCode produces the full code from it.
					_proj.Code = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetNextUpperCode(center.ItemCode.ToString() + "_" + _d.Year.ToString().Substring(2) + (_d.Month < 10 ? "0" : "") + _d.Month + "_");
					neoTextBoxCode.Text = _proj.Code;
				}
			} else {
				// A typed code is normalized the same way as in the duplicate check.
				neoTextBoxCode.Text = neoTextBoxCode.Text.Replace(" ", "_").Replace(".", "_").Trim();
			}

			_proj.State = _state;
			// New projects from this form are always stored with type 'P'.
			_proj.Type = 'P';
			System.DateTime _n = System.DateTime.Now;
			_proj.CreationDate = _n;
			_proj.LastUpdate = _n;

			// Setting parent
			if (_parentID != null) {
				// Only the parent ID is set here, on a new area object, not the area loaded during
				// validation.
				_proj.Area = new integradbaccess.Domain.Prj_ActionPlanArea((int)_parentID);
			} else {
				_proj.Area = null;
			}

			Program.SetProgressBarValue(0.99);

			using (new IntegraDBAccess.Core.NHSession()) {
				// The inserted entity replaces _proj, so later steps use the stored project and
				// its ID.
				_proj = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().Insert(_proj);

				// The creator name is "Surname, Name" when the user has an employee record,
				// otherwise the login.
				string _name = "";
				if (Program.User.Employee != null) {
					_name = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
				} else {
					_name = Program.User.User.Login;
				}

				new integradbaccess.DataAccess.Prj_ActionPlanItemDao().CreateFixedIndicatorsByProject(_proj, _name);

			}

			if (_resourcesInfoTabModified) {
				// In state 'E', participant rows flagged "A" or "X" lead to a prompt offering to
				// mail the people in _listMailEmployee.
				if (_proj.State.Equals('E')) {
					bool hayIncorporaciones = false;

					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.neoUltraGridParticipants.Rows) {
						if ((row.Cells["Flag"].Value as string) == "A" || (row.Cells["Flag"].Value as string) == "X") {
							hayIncorporaciones = true;
							break;
						}
					}

					// Se envia correo a las personas que se han incorporado en el proyecto
					if (hayIncorporaciones && NeoUtils.NeoMessage.Show(2, Program.AppName, "", ProjectForm_str_InformParticipantsNewRelation, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
						Neo.forms.application.homepage.HomePageDetailsForm frm = new application.homepage.HomePageDetailsForm(_listMailEmployee, Neo.forms.application.homepage.HomePageDetailsForm.Type.EmployeesCheckedOnly);
						frm.ShowDialog();
					}
				}

				UpdateGridParticipants();
				FormModified = true;

				// After the participant grid is saved, the mail list is emptied and
				// _participantsTable is reloaded for the new project and its descendants.
				_listMailEmployee.Clear();

				// Load participants
				using (new IntegraDBAccess.Core.NHSession()) {
					// Loading data
					_participantsTable = new integradbaccess.DataAccess.R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(System.Convert.ToInt32(_proj.ID));
				}
			}

			if (_filesInfoTabModified) {
				UpdateFilesInfo();
				FormModified = true;
			}

			if (_indicatorsTabModified) {
				// Indicator tabs count as a saved change only when their update method returns
				// true.
				if (UpdateIndicators()) {
					FormModified = true;
				}
			}

			if (_otherIndicatorsTabModified) {
				if (UpdateOtherIndicators()) {
					FormModified = true;
				}
			}

			if (_clientIndicatorsTabModified) {
				if (UpdateClientIndicators()) {
					FormModified = true;
				}
			}

			// Flags are cleared before rebinding the participants grid, whether or not anything
			// was saved.
			SetUnmodified();

			BindGridParticipants(_participantsTable);

			// The switch to edit mode happens only when something was saved and no step set
			// _errorCatch.
			if (FormModified && !_errorCatch) {
				foreach (System.Windows.Forms.Form form in ParentForm.MdiChildren) {
					// The project navigator window is found by its Tag, and its tree is refreshed
					// with the new project.
					if (form.Tag.ToString() == "NAV_PROYECTS") {
						((projectStruct)form).RefreshTree(_proj);
						break;
					}
				}

				// Set header text
				string _projHeaderName = _proj.Name;
				// Titles over 50 characters are cut to 50 plus "...", so a 60-character name shows
				// as 53.
				if (_projHeaderName.Length > 50) {
					_projHeaderName = _projHeaderName.Remove(50);
					_projHeaderName += "...";
				}
				//
				// Change Form parameters to mark it as an edit form
				//

				this.Text = _projHeaderName;
				// The Tag and TAG_STATE now identify this window as the edit form of the stored
				// project.
				this.Tag = "Edit-" + _proj.ID;
				TAG_STATE = EDIT;

				// Real dates become editable, and the creation-only required fields are no longer
				// enforced.
				neoDateStartPickerInfragisticsStartDateReal.Enabled = true;
				neoDateEndPickerInfragisticsEndDateReal.Enabled = true;

				neoTextBoxAcronim.IsRequired = false;
				neoListBoxCenter.IsRequired = false;
				neoTextBoxObjective.IsRequired = false;
				neoTextBoxName.IsRequired = false;

				neoDatePickerInfragisticsEndDate.ContentColor = System.Drawing.Color.White;
				neoDatePickerInfragisticsStarDate.ContentColor = System.Drawing.Color.White;

				if (Program.CompanyName == "SYREREN") {
					ultraToolbarsManager1.Tools["btnReport"].SharedProps.Enabled = true;
				}

				// Set all tabs as unloaded
				foreach (Infragistics.Win.UltraWinTabControl.UltraTab utab in ultraTabControl1.Tabs) {
					// Every tab except the active one is tagged as unloaded.
					if (ultraTabControl1.ActiveTab.Key != utab.Key)
						utab.Tag = TAB_IS_UNLOADED;
				}

				Program.SetProgressBarValue(1);
			}

			Program.DecWaitCursor();
			// _errorCatch is reset so the next save starts without a prior error.
			_errorCatch = false;
		}

	}
}
