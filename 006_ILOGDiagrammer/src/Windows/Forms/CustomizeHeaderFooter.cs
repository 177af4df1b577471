/*
 * Shows a modal dialog for editing the left, center and right sections of a printed header or
 * footer, with a font for each section. Callers set the section strings through the properties
 * before showing the form. The Load handler splits each string on '\n' into its text box, and the
 * OK click joins the box lines back into the shared _texts array that the properties return.
 * Cancel skips that copy, so the strings keep their earlier values. The toolbar buttons insert
 * Printing.HeaderFooter patterns into whichever text box was entered last.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms {
	[UIPermissionAttribute(SecurityAction.Assert, Unrestricted=true)]
	internal class CustomizeHeaderFooter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Label _lefstectionLabel;
		private System.Windows.Forms.Label _centerLabel;
		private System.Windows.Forms.Label _rightLabel;
		private System.Windows.Forms.Button _fontButton;
		private System.Windows.Forms.TextBox _leftText;
		private System.Windows.Forms.Button _pageButton;
		private System.Windows.Forms.Button _pagesButton;
		private System.Windows.Forms.Button _dateButton;
		private System.Windows.Forms.Button _timeButton;
		private System.Windows.Forms.Button _documentButton;
		private System.Windows.Forms.Button _fileButton;
		private System.Windows.Forms.TextBox _centerText;
		private System.Windows.Forms.TextBox _rightText;
		private System.Windows.Forms.TextBox _ExplanationText;
		private System.Windows.Forms.TextBox _currentSection;
		private System.Windows.Forms.Button _OKButton;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.ComponentModel.Container components;

		public CustomizeHeaderFooter() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Name = String.Empty;
			// The left box is the default target, so inserts and the font button work before the
			// user has entered any box.
			_currentSection = _leftText;
			// The sections start as empty strings, so Load shows empty boxes unless a caller sets
			// the properties.
			_texts[0] = "";
			_texts[1] = "";
			_texts[2] = "";
		}


		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeHeaderFooter));
			this._OKButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._lefstectionLabel = new System.Windows.Forms.Label();
			this._centerLabel = new System.Windows.Forms.Label();
			this._rightLabel = new System.Windows.Forms.Label();
			this._fontButton = new System.Windows.Forms.Button();
			this._leftText = new System.Windows.Forms.TextBox();
			this._centerText = new System.Windows.Forms.TextBox();
			this._rightText = new System.Windows.Forms.TextBox();
			this._pageButton = new System.Windows.Forms.Button();
			this._pagesButton = new System.Windows.Forms.Button();
			this._dateButton = new System.Windows.Forms.Button();
			this._timeButton = new System.Windows.Forms.Button();
			this._documentButton = new System.Windows.Forms.Button();
			this._fileButton = new System.Windows.Forms.Button();
			this._ExplanationText = new System.Windows.Forms.TextBox();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// _OKButton
			// 
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this._OKButton, "_OKButton");
			this.helpProvider.SetHelpString(this._OKButton, resources.GetString("_OKButton.HelpString"));
			this._OKButton.Name = "_OKButton";
			this.helpProvider.SetShowHelp(this._OKButton, ((bool)(resources.GetObject("_OKButton.ShowHelp"))));
			this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			this.helpProvider.SetHelpString(this._cancelButton, resources.GetString("_cancelButton.HelpString"));
			this._cancelButton.Name = "_cancelButton";
			this.helpProvider.SetShowHelp(this._cancelButton, ((bool)(resources.GetObject("_cancelButton.ShowHelp"))));
			// 
			// _lefstectionLabel
			// 
			resources.ApplyResources(this._lefstectionLabel, "_lefstectionLabel");
			this._lefstectionLabel.Name = "_lefstectionLabel";
			this.helpProvider.SetShowHelp(this._lefstectionLabel, ((bool)(resources.GetObject("_lefstectionLabel.ShowHelp"))));
			// 
			// _centerLabel
			// 
			resources.ApplyResources(this._centerLabel, "_centerLabel");
			this._centerLabel.Name = "_centerLabel";
			this.helpProvider.SetShowHelp(this._centerLabel, ((bool)(resources.GetObject("_centerLabel.ShowHelp"))));
			// 
			// _rightLabel
			// 
			resources.ApplyResources(this._rightLabel, "_rightLabel");
			this._rightLabel.Name = "_rightLabel";
			this.helpProvider.SetShowHelp(this._rightLabel, ((bool)(resources.GetObject("_rightLabel.ShowHelp"))));
			// 
			// _fontButton
			// 
			this.helpProvider.SetHelpString(this._fontButton, resources.GetString("_fontButton.HelpString"));
			this._fontButton.Image = global::ILOG.Diagrammer.Properties.Resources.text;
			resources.ApplyResources(this._fontButton, "_fontButton");
			this._fontButton.Name = "_fontButton";
			this.helpProvider.SetShowHelp(this._fontButton, ((bool)(resources.GetObject("_fontButton.ShowHelp"))));
			this._fontButton.Click += new System.EventHandler(this.FontClick);
			// 
			// _leftText
			// 
			this.helpProvider.SetHelpString(this._leftText, resources.GetString("_leftText.HelpString"));
			resources.ApplyResources(this._leftText, "_leftText");
			this._leftText.Name = "_leftText";
			this.helpProvider.SetShowHelp(this._leftText, ((bool)(resources.GetObject("_leftText.ShowHelp"))));
			this._leftText.Enter += new System.EventHandler(this.BecomeActive);
			// 
			// _centerText
			// 
			this.helpProvider.SetHelpString(this._centerText, resources.GetString("_centerText.HelpString"));
			resources.ApplyResources(this._centerText, "_centerText");
			this._centerText.Name = "_centerText";
			this.helpProvider.SetShowHelp(this._centerText, ((bool)(resources.GetObject("_centerText.ShowHelp"))));
			this._centerText.Enter += new System.EventHandler(this.BecomeActive);
			// 
			// _rightText
			// 
			this.helpProvider.SetHelpString(this._rightText, resources.GetString("_rightText.HelpString"));
			resources.ApplyResources(this._rightText, "_rightText");
			this._rightText.Name = "_rightText";
			this.helpProvider.SetShowHelp(this._rightText, ((bool)(resources.GetObject("_rightText.ShowHelp"))));
			this._rightText.Enter += new System.EventHandler(this.BecomeActive);
			// 
			// _pageButton
			// 
			this.helpProvider.SetHelpString(this._pageButton, resources.GetString("_pageButton.HelpString"));
			this._pageButton.Image = global::ILOG.Diagrammer.Properties.Resources.page;
			resources.ApplyResources(this._pageButton, "_pageButton");
			this._pageButton.Name = "_pageButton";
			this.helpProvider.SetShowHelp(this._pageButton, ((bool)(resources.GetObject("_pageButton.ShowHelp"))));
			this._pageButton.Click += new System.EventHandler(this.PageClick);
			// 
			// _pagesButton
			// 
			this.helpProvider.SetHelpString(this._pagesButton, resources.GetString("_pagesButton.HelpString"));
			this._pagesButton.Image = global::ILOG.Diagrammer.Properties.Resources.pages;
			resources.ApplyResources(this._pagesButton, "_pagesButton");
			this._pagesButton.Name = "_pagesButton";
			this.helpProvider.SetShowHelp(this._pagesButton, ((bool)(resources.GetObject("_pagesButton.ShowHelp"))));
			this._pagesButton.Click += new System.EventHandler(this.PagesClick);
			// 
			// _dateButton
			// 
			this.helpProvider.SetHelpString(this._dateButton, resources.GetString("_dateButton.HelpString"));
			this._dateButton.Image = global::ILOG.Diagrammer.Properties.Resources.date;
			resources.ApplyResources(this._dateButton, "_dateButton");
			this._dateButton.Name = "_dateButton";
			this.helpProvider.SetShowHelp(this._dateButton, ((bool)(resources.GetObject("_dateButton.ShowHelp"))));
			this._dateButton.Click += new System.EventHandler(this.DateClick);
			// 
			// _timeButton
			// 
			this.helpProvider.SetHelpString(this._timeButton, resources.GetString("_timeButton.HelpString"));
			this._timeButton.Image = global::ILOG.Diagrammer.Properties.Resources.time;
			resources.ApplyResources(this._timeButton, "_timeButton");
			this._timeButton.Name = "_timeButton";
			this.helpProvider.SetShowHelp(this._timeButton, ((bool)(resources.GetObject("_timeButton.ShowHelp"))));
			this._timeButton.Click += new System.EventHandler(this.TimeClick);
			// 
			// _documentButton
			// 
			this.helpProvider.SetHelpString(this._documentButton, resources.GetString("_documentButton.HelpString"));
			this._documentButton.Image = global::ILOG.Diagrammer.Properties.Resources.document;
			resources.ApplyResources(this._documentButton, "_documentButton");
			this._documentButton.Name = "_documentButton";
			this.helpProvider.SetShowHelp(this._documentButton, ((bool)(resources.GetObject("_documentButton.ShowHelp"))));
			this._documentButton.Click += new System.EventHandler(this.DocumentClick);
			// 
			// _fileButton
			// 
			this.helpProvider.SetHelpString(this._fileButton, resources.GetString("_fileButton.HelpString"));
			this._fileButton.Image = global::ILOG.Diagrammer.Properties.Resources.file;
			resources.ApplyResources(this._fileButton, "_fileButton");
			this._fileButton.Name = "_fileButton";
			this.helpProvider.SetShowHelp(this._fileButton, ((bool)(resources.GetObject("_fileButton.ShowHelp"))));
			this._fileButton.Click += new System.EventHandler(this.FileClick);
			// 
			// _ExplanationText
			// 
			this._ExplanationText.BackColor = System.Drawing.SystemColors.Control;
			this._ExplanationText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this._ExplanationText, "_ExplanationText");
			this._ExplanationText.Name = "_ExplanationText";
			this._ExplanationText.ReadOnly = true;
			this.helpProvider.SetShowHelp(this._ExplanationText, ((bool)(resources.GetObject("_ExplanationText.ShowHelp"))));
			this._ExplanationText.TabStop = false;
			// 
			// CustomizeHeaderFooter
			// 
			this.AcceptButton = this._OKButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this._cancelButton;
			this.Controls.Add(this._ExplanationText);
			this.Controls.Add(this._rightText);
			this.Controls.Add(this._centerText);
			this.Controls.Add(this._leftText);
			this.Controls.Add(this._fileButton);
			this.Controls.Add(this._documentButton);
			this.Controls.Add(this._timeButton);
			this.Controls.Add(this._dateButton);
			this.Controls.Add(this._pagesButton);
			this.Controls.Add(this._pageButton);
			this.Controls.Add(this._fontButton);
			this.Controls.Add(this._rightLabel);
			this.Controls.Add(this._centerLabel);
			this.Controls.Add(this._lefstectionLabel);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeHeaderFooter";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CustomizeHeaderFooter_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void DateClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.DatePattern);
			_currentSection.Focus();
		}

		private void PagesClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.PagesPattern);
			_currentSection.Focus();
		}

		private void PageClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.PagePattern);
			_currentSection.Focus();
		}

		/// <summary>
		/// The dialog opens with the active box's font, and only an OK result changes that font.
		/// </summary>
		private void FontClick(object sender, System.EventArgs e) {
			System.Windows.Forms.FontDialog fd = new System.Windows.Forms.FontDialog();
			fd.Font = _currentSection.Font;
			if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
				_currentSection.Font = fd.Font;
			}
			_currentSection.Focus();
		}

		private void DocumentClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.DocumentPattern);
			_currentSection.Focus();
		}

		private void FileClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.FileNamePattern);
			_currentSection.Focus();
		}

		private void TimeClick(object sender, System.EventArgs e) {
			Insert(Printing.HeaderFooter.TimePattern);
			_currentSection.Focus();
		}

		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret when
		/// nothing is selected. With the caret after "Page ", the pattern lands right there.
		/// </summary>
		private void Insert(string txt) {
			_currentSection.SelectedText = txt;
			_currentSection.Focus();
		}

		/// <summary>
		/// This handler is wired to Enter on all three text boxes only. Clicking a toolbar button
		/// therefore leaves the last entered box as the target.
		/// </summary>
		private void BecomeActive(object sender, System.EventArgs e) {
			_currentSection = (System.Windows.Forms.TextBox) sender;
		}
		/// <summary>
		/// Index 0 is the left section, 1 the center and 2 the right. The properties, Load and the
		/// OK handler all share this array.
		/// </summary>
		private string[] _texts = new string[3];

		/// <summary>
		/// Lines "A" and "B" are stored as "A\nB".
		/// </summary>
		private void _OKButton_Click(object sender, System.EventArgs e) {
			string s = "\n";
			_texts[0] = String.Join(s, _leftText.Lines);
			_texts[1] = String.Join(s, _centerText.Lines);
			_texts[2] = String.Join(s, _rightText.Lines);
		}

		/// <summary>
		/// A null section gives an empty box. The boxes are filled only when the form first loads,
		/// so properties set after that don't refresh them.
		/// </summary>
		private void CustomizeHeaderFooter_Load(object sender, System.EventArgs e) {
			if (_texts[0] != null)
				_leftText.Lines = _texts[0].Split('\n');
			else
				_leftText.Lines = null;
			if (_texts[1] != null)
				_centerText.Lines = _texts[1].Split('\n');
			else
				_centerText.Lines = null;
			if (_texts[2] != null)
				_rightText.Lines = _texts[2].Split('\n');
			else
				_rightText.Lines = null;
			_currentSection.Focus();
		}

		public string LeftSection {
			get {
				return _texts[0];
			}
			set {
				_texts[0] = value;
			}
		}

		public string CenterSection {
			get {
				return _texts[1];
			}
			set {
				_texts[1] = value;
			}
		}

		public string RightSection {
			get {
				return _texts[2];
			}
			set {
				_texts[2] = value;
			}
		}

		/// <summary>
		/// The font properties read and write the text boxes directly rather than _texts. A font
		/// chosen before Cancel is therefore still returned.
		/// </summary>
		public System.Drawing.Font LeftFont  {
			get {
				return _leftText.Font;
			}
			set {
				_leftText.Font = value;
			} 
		}

		public System.Drawing.Font CenterFont {
			get {
				return _centerText.Font;
			}
			set {
				_centerText.Font = value;
			} 
		}

		public System.Drawing.Font RightFont {
			get {
				return _rightText.Font;
			}
			set {
				_rightText.Font = value;
			} 
		}


	}
}
