/*
 * Sets up the assistant form at startup and handles the events of its people section. The
 * constructor builds the designer controls, loads labels and translations, and picks a logo
 * layout. That layout depends on a logo file in the startup folder, or else on the installation
 * code; in demo mode the demo button is also hidden. Six collapsible groups are stacked
 * vertically, and each expand or collapse handler slides every group below it, with that group's
 * number and percentage labels, by one shared offset, so the stack keeps its spacing. Each link
 * handler fetches a table of employees missing some kind of data, shows it in a modal details
 * form, and on a Yes result activates another tab of the parent MDI window.
 */
namespace Neo.forms.application.assistant {
	public partial class AssistantForm : System.Windows.Forms.Form {
		private System.Drawing.Color _selectedHeaderColor = System.Drawing.Color.FromArgb(247, 162, 55);
		private System.Drawing.Color _selectedHeaderLabelColor = System.Drawing.Color.Black;
		private System.Drawing.Color _notSelectedHeaderColor = System.Drawing.Color.SteelBlue;
		private System.Drawing.Color _notSelectedHeaderLabelColor = System.Drawing.Color.WhiteSmoke;
		/// <summary>
		/// Holds today's date at midnight. The current time is formatted as a short date string in
		/// the current culture and parsed back, which drops the time part: at 14:35 on any day it
		/// holds that same day at 00:00. The value is fixed when the form is created, so the
		/// contracts, salary and costs queries below keep using that date for as long as this form
		/// stays open, even past midnight.
		/// </summary>
		private System.DateTime _now = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString());

		public AssistantForm (bool saveAssistantPercentagesInDB) {
			// Esta llamada es necesaria para el diseñador.
			InitializeComponent();

			// Agregar cualquier constructor después de la llamada a InitializeComponent()
			InitializeLabels();
			LoadI18N();
			_saveAssistantPercentagesInDB = saveAssistantPercentagesInDB;

			// Obtenemos las opciones del asistente
			Program.GetAppSettingsValue(ASSISTANT_SHOWINTRO);
			// The don't-show-again box starts unchecked and the intro tab is selected, so each new
			// assistant form opens on its introduction page.
			cbDontShowAssistantAgain.Checked = false;
			lblTraining_Percentage.Tabs["tabIntro"].Selected = true;
			// The arrows panel starts hidden.
			panelArrows.Visible = false;

			// The window takes its icon from the application's embedded resources and shows an
			// empty title.
			this.Icon = Neo.Properties.Resources._16_INFORMATION_ICO;
			this.Text = "";

			// This label and all three extra pictures start hidden. The branches below re-show
			// only those the chosen layout needs, so without this reset the visibility set in the
			// designer would remain.
			this.label9.Visible = false;
			this.pictureBoxBCN.Visible = false;
			this.pictureBoxCCZ.Visible = false;
			this.pictureBoxGarnerexFooter.Visible = false;

			// A logo.jpg in the application's startup folder takes priority over the
			// installation-code check. When the file is present it replaces the header image and
			// the else branch is never reached.
			if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\logo.jpg")) {
				// ImageLocation loads the picture from that path. The box is fixed at 90 by 40
				// with StretchImage, so any logo is scaled to fill exactly that size whatever its
				// own proportions; a 300 by 100 image is squeezed to 90 by 40.
				this.pictureBoxGarnerex.ImageLocation = System.Windows.Forms.Application.StartupPath + @"\logo.jpg";
				this.pictureBoxGarnerex.Size = new System.Drawing.Size(90, 40);
				// A disabled control receives no mouse clicks, so the custom logo does not respond
				// to clicks, and its cursor is set back to the default arrow.
				this.pictureBoxGarnerex.Enabled = false;
				this.pictureBoxGarnerex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				this.pictureBoxGarnerex.Cursor = System.Windows.Forms.Cursors.Default;
				// The footer picture is shown alongside the custom logo.
				this.pictureBoxGarnerexFooter.Visible = true;
			} else {
				// Without a logo file, only this one installation code changes the layout. Any
				// other code leaves the header picture box as designed and keeps every footer and
				// alternate picture hidden.
				if (Program.GetInstallationCode() == "002") {
					// For this installation the alternate picture replaces the header picture, and
					// the footer picture is shown.
					this.pictureBoxCCZ.Visible = true;
					this.pictureBoxGarnerex.Visible = false;
					this.pictureBoxGarnerexFooter.Visible = true;

					// The intro label and four numbered labels are recoloured to dark red, RGB
					// 192, 0, 0, only in this branch; other layouts keep the designer colours.
					this.lblIntro1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
					this.label3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
					this.label5.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
					this.label6.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
					this.label7.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				}
			}

			//Caso demo
			if (Program.IsDemo) {
				// In demo mode the demo button is hidden. Outside demo mode its visibility stays
				// as the designer set it.
				this.btnDemo.Visible = false;
			}

		}
		/// <summary>
		/// Runs when the personal group opens or closes, the top of the stack. Five groups lie
		/// below it: professional, CV, salary, costs and work centers. Each moves with its number
		/// label and percentage label, fifteen controls in all, by ExpandedSize.Height minus 20.
		/// Example: with an expanded height of 150, each of the fifteen controls moves 130 pixels
		/// down on expand and 130 pixels up on collapse.
		/// </summary>
		private void expgbPeoplePersonal_ExpandedStateChanged (object sender, System.EventArgs e) {
			// The shift is relative to current positions, not absolute. It stays correct only if
			// expand and collapse events alternate and ExpandedSize does not change between them;
			// a missed or doubled event would leave every control below permanently offset.
			if (this.expgbPeoplePersonal.Expanded) {
				// Each group moves together with the number label and percentage label beside it.
				// A control added to one of these rows must also be shifted in every handler for
				// the groups above it, or it would drift away from its group.
				this.expgbPeopleProfesional.Location = new System.Drawing.Point(this.expgbPeopleProfesional.Location.X, this.expgbPeopleProfesional.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeople1_3Number.Location = new System.Drawing.Point(this.lblPeople1_3Number.Location.X, this.lblPeople1_3Number.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeopleProfessional_Percentage.Location = new System.Drawing.Point(this.lblPeopleProfessional_Percentage.Location.X, this.lblPeopleProfessional_Percentage.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);

				this.expgbPeopleCV.Location = new System.Drawing.Point(this.expgbPeopleCV.Location.X, this.expgbPeopleCV.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeople1_4Number.Location = new System.Drawing.Point(this.lblPeople1_4Number.Location.X, this.lblPeople1_4Number.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeopleCV_Percentage.Location = new System.Drawing.Point(this.lblPeopleCV_Percentage.Location.X, this.lblPeopleCV_Percentage.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);

				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);

				// Work centers is the bottom row, so after its group and two labels there is
				// nothing left to move.
				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y + this.expgbPeoplePersonal.ExpandedSize.Height - 20);
			} else {
				// Collapse applies the exact negative of the expand offset, subtracting height
				// minus 20 instead of adding it. This returns each control to its position from
				// before the expand.
				this.expgbPeopleProfesional.Location = new System.Drawing.Point(this.expgbPeopleProfesional.Location.X, this.expgbPeopleProfesional.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeople1_3Number.Location = new System.Drawing.Point(this.lblPeople1_3Number.Location.X, this.lblPeople1_3Number.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeopleProfessional_Percentage.Location = new System.Drawing.Point(this.lblPeopleProfessional_Percentage.Location.X, this.lblPeopleProfessional_Percentage.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);

				this.expgbPeopleCV.Location = new System.Drawing.Point(this.expgbPeopleCV.Location.X, this.expgbPeopleCV.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeople1_4Number.Location = new System.Drawing.Point(this.lblPeople1_4Number.Location.X, this.lblPeople1_4Number.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeopleCV_Percentage.Location = new System.Drawing.Point(this.lblPeopleCV_Percentage.Location.X, this.lblPeopleCV_Percentage.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);

				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y - this.expgbPeoplePersonal.ExpandedSize.Height + 20);
			}
		}

		/// <summary>
		/// The same cascade one level down. The professional group moves only the four groups after
		/// it (CV, salary, costs, work centers) and their labels, twelve controls, and leaves the
		/// personal group above it untouched. Offsets add up: with personal expanded by a 130
		/// offset and professional by an 80 offset, the CV group sits 210 pixels below its starting
		/// place.
		/// </summary>
		private void expgbPeopleProfesional_ExpandedStateChanged (object sender, System.EventArgs e) {
			if (this.expgbPeopleProfesional.Expanded) {
				this.expgbPeopleCV.Location = new System.Drawing.Point(this.expgbPeopleCV.Location.X, this.expgbPeopleCV.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeople1_4Number.Location = new System.Drawing.Point(this.lblPeople1_4Number.Location.X, this.lblPeople1_4Number.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeopleCV_Percentage.Location = new System.Drawing.Point(this.lblPeopleCV_Percentage.Location.X, this.lblPeopleCV_Percentage.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);

				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y + this.expgbPeopleProfesional.ExpandedSize.Height - 20);
			} else {
				// Collapsing undoes only this group's own offset. Any shift already applied by the
				// personal group above stays in place.
				this.expgbPeopleCV.Location = new System.Drawing.Point(this.expgbPeopleCV.Location.X, this.expgbPeopleCV.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeople1_4Number.Location = new System.Drawing.Point(this.lblPeople1_4Number.Location.X, this.lblPeople1_4Number.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeopleCV_Percentage.Location = new System.Drawing.Point(this.lblPeopleCV_Percentage.Location.X, this.lblPeopleCV_Percentage.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);

				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y - this.expgbPeopleProfesional.ExpandedSize.Height + 20);
			}
		}

		/// <summary>
		/// The CV group moves the salary, costs and work centers groups and their labels, nine
		/// controls, by its own ExpandedSize.Height minus 20.
		/// </summary>
		private void expgbPeopleCV_ExpandedStateChanged (object sender, System.EventArgs e) {
			if (this.expgbPeopleCV.Expanded) {
				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y + this.expgbPeopleCV.ExpandedSize.Height - 20);
			} else {
				// Reverses the CV offset on collapse, moving the same nine controls up by the
				// amount they moved down.
				this.expgbPeopleSalary.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbPeopleSalary.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeople1_5Number.Location = new System.Drawing.Point(this.lblPeople1_5Number.Location.X, this.lblPeople1_5Number.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(this.lblPeopleSalary_Percentage.Location.X, this.lblPeopleSalary_Percentage.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);

				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y - this.expgbPeopleCV.ExpandedSize.Height + 20);
			}
		}

		/// <summary>
		/// The salary group moves only the costs and work centers groups and their labels, six
		/// controls.
		/// </summary>
		private void expgbPeopleSalary_ExpandedStateChanged (object sender, System.EventArgs e) {
			if (this.expgbPeopleSalary.Expanded) {
				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y + this.expgbPeopleSalary.ExpandedSize.Height - 20);
			} else {
				// Reverses the salary offset for the same six controls.
				this.expgbCosts.Location = new System.Drawing.Point(this.expgbCosts.Location.X, this.expgbCosts.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);
				this.lblPeople1_6Number.Location = new System.Drawing.Point(this.lblPeople1_6Number.Location.X, this.lblPeople1_6Number.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);
				this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(this.lblPeopleCosts_Percentage.Location.X, this.lblPeopleCosts_Percentage.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);

				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y - this.expgbPeopleSalary.ExpandedSize.Height + 20);
			}
		}

		/// <summary>
		/// The costs group has only the work centers row below it, so just three controls move.
		/// </summary>
		private void expgbCosts_ExpandedStateChanged (object sender, System.EventArgs e) {
			if (this.expgbCosts.Expanded) {
				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y + this.expgbCosts.ExpandedSize.Height - 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y + this.expgbCosts.ExpandedSize.Height - 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y + this.expgbCosts.ExpandedSize.Height - 20);
			} else {
				// Reverses the costs offset for the work centers group and its two labels.
				this.expgbWorkCenters.Location = new System.Drawing.Point(this.expgbPeopleSalary.Location.X, this.expgbWorkCenters.Location.Y - this.expgbCosts.ExpandedSize.Height + 20);
				this.lblPeople1_7Number.Location = new System.Drawing.Point(this.lblPeople1_7Number.Location.X, this.lblPeople1_7Number.Location.Y - this.expgbCosts.ExpandedSize.Height + 20);
				this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(this.lblPeopleWorkCenter_Percentage.Location.X, this.lblPeopleWorkCenter_Percentage.Location.Y - this.expgbCosts.ExpandedSize.Height + 20);
			}
		}

		/// <summary>
		/// No group follows work centers in the stack, so expanding or collapsing it moves nothing.
		/// </summary>
		private void expgbWorkCenters_ExpandedStateChanged (object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Import is blocked only when the company name equals that one value and the program runs
		/// as a demo. Every other company, demo or not, goes straight to the import wizard.
		/// </summary>
		private void lnkPeopleImport_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			//25-02-2011. En caso de ser versión demo no se podrian importar datos.
			if ((Program.CompanyName == "CALNEREN") && (Program.IsDemo)) {
				// The message box uses the application name as its caption and the localized
				// demo-version text as its body.
				NeoUtils.NeoMessage.ShowInfo(Program.AppName, AssistantForm_str_strDemoVersion);
				Program.DecWaitCursor();
				return;
			}

			// The wizard is shown modally, so this handler does not return until the wizard
			// closes. Its dialog result is not checked.
			Neo.forms.application.import.NewImportForm importWizard = new Neo.forms.application.import.NewImportForm();
			importWizard.ShowDialog();
		}

		/// <summary>
		/// Fetches employees whose personal data is incomplete and opens the details form on tab
		/// page 1 with the PERSONALINFO grid. The query runs inside a using block, so the NHSession
		/// is disposed before the modal dialog opens and is not held while the user works in it.
		/// </summary>
		private void lnkPeoplePersonal_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 1;
			string sGridType = "PERSONALINFO";
			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutPersonalDataComplete();
			}

			// A null table means no details form is shown and the click has no effect. An empty
			// but non-null table still opens the form.
			if (dtTable != null) {
				// The details form receives the Employees type, the fetched table, the tab page
				// index and the grid type string. Every link handler below follows this same
				// four-argument pattern and changes only the query, the index and the grid type.
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// Only a Yes result moves focus to another tab. Any other result leaves this
				// form's tab active.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					// The cast requires this form's parent to be an MDIMain. Any other parent type
					// throws InvalidCastException, and a null ParentForm fails at the member
					// access. TabFromForm then finds the tabbed-MDI tab that hosts this form.
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					// GetNextTab(false) may return null, in which case no tab is activated and the
					// assistant stays in front.
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees with incomplete professional data, shown on tab page 2 with the
		/// PROFESSIONALINFO grid. The rest of the flow matches the personal link.
		/// </summary>
		private void lnkPeopleAdministrative_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 2;
			string sGridType = "PROFESSIONALINFO";

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutProfessionalDataComplete();
			}

			// A null table again skips the dialog entirely.
			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					// The same MDIMain parent is required here for the cast to succeed.
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without an open contract on the date held in _now, that is, the day the form
		/// was created. This link shares tab page 2 with the professional link but opens the
		/// CONTRACTS grid.
		/// </summary>
		private void lnkPeopleContracts_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 2;
			string sGridType = "CONTRACTS";

			using (new IntegraDBAccess.Core.NHSession()) {
				// Because _now has no time part, the query is given midnight of that day, not the
				// moment of the click.
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutOpenContract(_now);
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// A Yes result hands focus to the neighbouring MDI tab, as in the links above.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without qualifications, on tab page 3 with the QUALIFICATIONS grid.
		/// </summary>
		private void lnkPeopleQualifications_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 3;
			string sGridType = "QUALIFICATIONS";

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutQualifications();
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// Only Yes triggers tab activation. Closing or cancelling the details form leaves
				// the layout unchanged.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without languages. Tab page 3 is shared with qualifications and experience;
		/// the three differ only in their query and grid type string.
		/// </summary>
		private void lnkPeopleLanguages_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 3;
			string sGridType = "LANGUAGES";

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutLanguages();
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// The details form is modal, so the tab switch happens only after it closes with
				// Yes.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without external experience, on tab page 3 with the EXTEXPERIENCE grid.
		/// </summary>
		private void lnkPeopleExperience_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 3;
			string sGridType = "EXTEXPERIENCE";

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutExternalExperience();
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// A null table or a non-Yes result both leave this form's tab active.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without a salary on the date held in _now, opened on tab page 5 with the
		/// SALARY grid.
		/// </summary>
		private void lnkPeopleSalary_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 5;
			string sGridType = "SALARY";

			using (new IntegraDBAccess.Core.NHSession()) {
				// The session is disposed when the using block ends, before the details form
				// opens.
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutSalary(_now);
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without costs on the date held in _now, opened on tab page 6 with the COSTS
		/// grid. The locals are declared in a different order from the other handlers, but the flow
		/// is the same.
		/// </summary>
		private void lnkPeopleCosts_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			int tabPageIndex = 6;
			string sGridType = "COSTS";
			System.Data.DataTable dtTable = null;

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutCosts(_now);
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// On Yes, focus moves to the neighbouring tab, provided GetNextTab returned one.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Employees without a work center. It opens tab page 1 with the PERSONALINFO grid, the
		/// same index and grid type as the personal link, but the rows come from the work-center
		/// query.
		/// </summary>
		private void lnkPeopleWorkCenter1_LinkClicked (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			System.Data.DataTable dtTable = null;
			int tabPageIndex = 1;
			string sGridType = "PERSONALINFO";

			using (new IntegraDBAccess.Core.NHSession()) {
				dtTable = new IntegraDBAccess.DataAccess.calneren.Assistant().RaldaVoAssistant_GetEmployeesWithoutWorkCenter();
			}

			if (dtTable != null) {
				Neo.forms.application.assistant.AssistantDetailsForm detailsForm = new Neo.forms.application.assistant.AssistantDetailsForm(Neo.forms.application.assistant.AssistantDetailsForm.Type.Employees, dtTable, tabPageIndex, sGridType);
				// As in every link above, a Yes result activates the tab next to this form's tab,
				// when there is one.
				if (detailsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes) {
					Infragistics.Win.UltraWinTabbedMdi.MdiTab thisTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
					Infragistics.Win.UltraWinTabbedMdi.MdiTab previousTab = thisTab.GetNextTab(false);
					if (previousTab != null) {
						previousTab.Activate();
					}
				}
			}
		}
	}
}
