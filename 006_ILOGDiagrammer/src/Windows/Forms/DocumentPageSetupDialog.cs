/*
 * Implements a modal page setup dialog that edits a print document's paper size, paper source,
 * orientation, margins, page order and header and footer text. Setting Document, or loading the
 * form for the first time, copies the document's page settings, header, footer and page order into
 * local clones. The controls edit those clones, and only the OK button copies them back to the
 * document. UpdateFields refills the controls from the clones. While it runs, _updatingFields and
 * _areCombosInitialized stop the events fired by repopulating the controls from overwriting the
 * local values. Header and footer previews are painted on demand from the local copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Printing;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Windows.Forms
{
	/// <summary>
	/// Dialog for editing the print specification for an <see cref="ExtendedPrintDocument"></see>.
	/// </summary>
	[LocalizedDescription("DocumentPageSetupDialog_Description"),
	  	Designer ("ILOG.Diagrammer.Design.DialogDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340"),
		DesignTimeVisible(true),
		ToolboxItem(true)]
	[System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true),
	System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true),
	System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true)]

	public class DocumentPageSetupDialog : Form {

		/// <summary>
		/// Backs CanSpecifyPageOrder. It is read only in UpdatePageSettingsField, so a change shows
		/// only the next time the fields are refilled.
		/// </summary>
		private bool _isPageOrderVisible = true;

		/// <summary>
		/// Predefined footers, kept at the same indices as the footer combo items so that a
		/// selected index maps straight to an entry. A null entry stands for no footer.
		/// </summary>
		private readonly List<HeaderFooter> _defaultFooters =
			new List<HeaderFooter>();

		/// <summary>
		/// Predefined headers, kept parallel to the header combo items in the same way as the
		/// footer list.
		/// </summary>
		private readonly List<HeaderFooter> _defaultHeaders =
			new List<HeaderFooter>();

		private ImageList _pageOrderImageList;

		/// <summary>
		/// False while the size and source combos are being rebound, so their selection events do
		/// not write into the local page settings.
		/// </summary>
		private bool _areCombosInitialized;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _paperGroupBox;
		private System.Windows.Forms.Label _sizeLabel;
		private System.Windows.Forms.Label _sourceLlabel;
		private System.Windows.Forms.GroupBox _orientationGroupBox;
		private System.Windows.Forms.RadioButton _portraitRadioButton;
		private System.Windows.Forms.RadioButton _landscapeRadioButton;
		private System.Windows.Forms.GroupBox _marginGroupBox;
		private System.Windows.Forms.ComboBox _sourceComboBox;
		private System.Windows.Forms.ComboBox _sizeComboBox;
		private System.Windows.Forms.TextBox _leftMarginTextBox;
		private System.Windows.Forms.TextBox _rightMarginTextBox;
		private System.Windows.Forms.TextBox _topMarginTextBox;
		private System.Windows.Forms.TextBox _bottomMarginTextBox;
		private System.Windows.Forms.GroupBox _pageOrderGroupBox;
		private System.Windows.Forms.PictureBox _pageOrderPictureBox;
		private System.Windows.Forms.RadioButton _pageOrderOverRadioButton;
		private System.Windows.Forms.RadioButton _pageOrderDownRadioButton;
		private System.Windows.Forms.GroupBox _headerGroupBox;
		private System.Windows.Forms.Button _headerCustomButton;
		private System.Windows.Forms.ComboBox _headerComboBox;
		private System.Windows.Forms.Panel _headerPanel;
		private System.Windows.Forms.GroupBox _footerGroupBox;
		private System.Windows.Forms.Panel _footerPanel;
		private System.Windows.Forms.Button _footerCustomButton;
		private System.Windows.Forms.ComboBox _footerComboBox;
		private System.Windows.Forms.Label _bottomLabel;
		private System.Windows.Forms.Label _rightLabel;
		private System.Windows.Forms.Label _topLabel;
		private System.Windows.Forms.Label _leftLabel;
		private HelpProvider helpProvider;
		private System.Windows.Forms.Button _CancelButton;
		private System.Windows.Forms.TabPage pageTab;
		private System.Windows.Forms.TabPage headerFooterTab;
		private System.Windows.Forms.Button _OKButton;

		/// <summary>
		/// The tab control holding the pages of the dialog.
		/// </summary>
		protected System.Windows.Forms.TabControl tabControl;

		/// <summary>
		/// The document being edited. It is read when the dialog is filled and written only by
		/// SetUpDocument.
		/// </summary>
		private ExtendedPrintDocument _document;
		/// <summary>
		/// Working copies edited by the combos and the customize dialogs. A null value means no
		/// header or footer.
		/// </summary>
		private HeaderFooter _localHeader;
		private HeaderFooter _localFooter;
		private bool _localIsOverThenDownOrder;
		/// <summary>
		/// Set once Initialize has completed, so the Load event does not reinitialize a dialog
		/// whose Document was already assigned.
		/// </summary>
		private bool _isInitialized;
		private bool _updatingFields;
		/// <summary>
		/// Clone of the document's default page settings, which receives the size, source,
		/// orientation and margin edits.
		/// </summary>
		private PageSettings _localPageSettings;
		/// <summary>
		/// Combo text shown when the local header or footer is null.
		/// </summary>
		private static readonly string NONE = Resources.Printing_none;

		/// <summary>
		///Default constructor.
		/// </summary>
		public DocumentPageSetupDialog() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Name = String.Empty;
			// The margin group caption holds a "%s" placeholder. It is replaced with the unit of
			// the current region, which is the same unit UpdatePageSettingsField displays and
			// ComputeMargin parses.
			RegionInfo ri = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
			String x = _marginGroupBox.Text;
			_marginGroupBox.Text = x.Replace("%s", (ri.IsMetric == true) ?
				"mm" : "inches");
		}

		/// <summary>
		/// Rebuilds the header candidates from what the document offers. There are three fixed
		/// entries, three more when it has a name, three more when it has a file, then two entries
		/// that use the author if present and the date otherwise. For example, a document with a
		/// name and an author but no file gives 3 + 3 + 2 = 8 entries; one with none of these gives
		/// 5. Each entry's text, rendered against Document, becomes the combo item at the same
		/// index.
		/// </summary>
		private void InitHeaderCombo(ExtendedPrintDocument document) {
			List<HeaderFooter> headers = _defaultHeaders;
			headers.Clear();
			string buf = Resources.Printing_pageX;
			headers.Add(new HeaderFooter());
			headers.Add(new HeaderFooter(null, buf, null));
			headers.Add(new HeaderFooter(null, Resources.Printing_pageXofY, null));
			if (document != null && document.DocumentName != null
				&& document.DocumentName.Length != 0) {
				headers.Add(new HeaderFooter(
					null, HeaderFooter.DocumentPattern, null));
				headers.Add(new HeaderFooter(
					null, buf, HeaderFooter.DocumentPattern));
				headers.Add(new HeaderFooter(
					HeaderFooter.DocumentPattern, HeaderFooter.DatePattern, buf));
			}
			if (document != null && document.File != null
				&& document.File.Length != 0) {
				headers.Add(new HeaderFooter(
					null, HeaderFooter.FileNamePattern, null));
				headers.Add(new HeaderFooter(
					null, buf, HeaderFooter.FileNamePattern));
				headers.Add(new HeaderFooter(
					HeaderFooter.FileNamePattern, HeaderFooter.DatePattern, buf));
			}
			if (document != null && document.Author != null
				&& document.Author.Length != 0) {
				headers.Add(new HeaderFooter(
					HeaderFooter.AuthorPattern, buf, HeaderFooter.DatePattern));
				headers.Add(new HeaderFooter(
					null, Resources.Printing_preparedBy, buf));
			}
			else {
				headers.Add(new HeaderFooter(
					null, buf, HeaderFooter.DatePattern));
				headers.Add(new HeaderFooter(
					null, HeaderFooter.DatePattern, buf));
			}

			// Clearing and refilling the items can fire selection events. UpdateFields raises
			// _updatingFields around this call so the local header is not replaced.
			_headerComboBox.Items.Clear();
			foreach (HeaderFooter header in headers) {
				_headerComboBox.Items.Add((header == null) ? NONE : header.ToString(this.Document));
			}
		}

		/// <summary>
		/// Builds the same candidates as the header list, except that the first entry is null,
		/// which the combo shows as NONE.
		/// </summary>
		private void InitFooterCombo(ExtendedPrintDocument document) {
			List<HeaderFooter> footers = _defaultFooters;
			footers.Clear();
			string buf = Resources.Printing_pageX;
			footers.Add(null);
			footers.Add(new HeaderFooter(null, buf, null));
			footers.Add(new HeaderFooter(null, Resources.Printing_pageXofY, null));
			if (document != null
				&& document.DocumentName != null
				&& document.DocumentName.Length != 0) {
				footers.Add(new HeaderFooter(
					null, HeaderFooter.DocumentPattern, null));
				footers.Add(new HeaderFooter(
					null, buf, HeaderFooter.DocumentPattern));
				footers.Add(new HeaderFooter(
					HeaderFooter.DocumentPattern, HeaderFooter.DatePattern, buf));
			}
			if (document != null
				&& document.File != null
				&& document.File.Length != 0) {
				footers.Add(new HeaderFooter(
					null, HeaderFooter.FileNamePattern, null));
				footers.Add(new HeaderFooter(
					null, buf, HeaderFooter.FileNamePattern));
				footers.Add(new HeaderFooter(
					HeaderFooter.FileNamePattern, HeaderFooter.DatePattern, buf));
			}
			if (document != null
				&& document.Author != null
				&& document.Author.Length != 0) {
				footers.Add(new HeaderFooter(
					HeaderFooter.AuthorPattern, buf, HeaderFooter.DatePattern));
				footers.Add(new HeaderFooter(
					null, Resources.Printing_preparedBy, buf));
			}
			else {
				footers.Add(new HeaderFooter(
					null, buf, HeaderFooter.DatePattern));
				footers.Add(new HeaderFooter(
					null, HeaderFooter.DatePattern, buf));
			}

			_footerComboBox.Items.Clear();
			foreach (HeaderFooter footer in footers) {
				_footerComboBox.Items.Add((footer == null) ? NONE : footer.ToString(this.Document));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components owns the page order image list, which InitializeComponent creates with it
			// as its container.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentPageSetupDialog));
			this._CancelButton = new System.Windows.Forms.Button();
			this._pageOrderImageList = new System.Windows.Forms.ImageList(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.pageTab = new System.Windows.Forms.TabPage();
			this._pageOrderGroupBox = new System.Windows.Forms.GroupBox();
			this._pageOrderPictureBox = new System.Windows.Forms.PictureBox();
			this._pageOrderOverRadioButton = new System.Windows.Forms.RadioButton();
			this._pageOrderDownRadioButton = new System.Windows.Forms.RadioButton();
			this._marginGroupBox = new System.Windows.Forms.GroupBox();
			this._bottomLabel = new System.Windows.Forms.Label();
			this._bottomMarginTextBox = new System.Windows.Forms.TextBox();
			this._topMarginTextBox = new System.Windows.Forms.TextBox();
			this._rightMarginTextBox = new System.Windows.Forms.TextBox();
			this._rightLabel = new System.Windows.Forms.Label();
			this._leftMarginTextBox = new System.Windows.Forms.TextBox();
			this._topLabel = new System.Windows.Forms.Label();
			this._leftLabel = new System.Windows.Forms.Label();
			this._orientationGroupBox = new System.Windows.Forms.GroupBox();
			this._landscapeRadioButton = new System.Windows.Forms.RadioButton();
			this._portraitRadioButton = new System.Windows.Forms.RadioButton();
			this._paperGroupBox = new System.Windows.Forms.GroupBox();
			this._sourceComboBox = new System.Windows.Forms.ComboBox();
			this._sourceLlabel = new System.Windows.Forms.Label();
			this._sizeComboBox = new System.Windows.Forms.ComboBox();
			this._sizeLabel = new System.Windows.Forms.Label();
			this.headerFooterTab = new System.Windows.Forms.TabPage();
			this._headerGroupBox = new System.Windows.Forms.GroupBox();
			this._headerCustomButton = new System.Windows.Forms.Button();
			this._headerComboBox = new System.Windows.Forms.ComboBox();
			this._headerPanel = new System.Windows.Forms.Panel();
			this._footerGroupBox = new System.Windows.Forms.GroupBox();
			this._footerPanel = new System.Windows.Forms.Panel();
			this._footerCustomButton = new System.Windows.Forms.Button();
			this._footerComboBox = new System.Windows.Forms.ComboBox();
			this._OKButton = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tabControl.SuspendLayout();
			this.pageTab.SuspendLayout();
			this._pageOrderGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pageOrderPictureBox)).BeginInit();
			this._marginGroupBox.SuspendLayout();
			this._orientationGroupBox.SuspendLayout();
			this._paperGroupBox.SuspendLayout();
			this.headerFooterTab.SuspendLayout();
			this._headerGroupBox.SuspendLayout();
			this._footerGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// _CancelButton
			// 
			resources.ApplyResources(this._CancelButton, "_CancelButton");
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this._CancelButton, resources.GetString("_CancelButton.HelpString"));
			this._CancelButton.Name = "_CancelButton";
			this.helpProvider.SetShowHelp(this._CancelButton, ((bool)(resources.GetObject("_CancelButton.ShowHelp"))));
			// 
			// _pageOrderImageList
			// 
			this._pageOrderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_pageOrderImageList.ImageStream")));
			this._pageOrderImageList.TransparentColor = System.Drawing.Color.Transparent;
			this._pageOrderImageList.Images.SetKeyName(0, "");
			this._pageOrderImageList.Images.SetKeyName(1, "");
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.pageTab);
			this.tabControl.Controls.Add(this.headerFooterTab);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tabControl, ((bool)(resources.GetObject("tabControl.ShowHelp"))));
			// 
			// pageTab
			// 
			this.pageTab.Controls.Add(this._pageOrderGroupBox);
			this.pageTab.Controls.Add(this._marginGroupBox);
			this.pageTab.Controls.Add(this._orientationGroupBox);
			this.pageTab.Controls.Add(this._paperGroupBox);
			resources.ApplyResources(this.pageTab, "pageTab");
			this.pageTab.Name = "pageTab";
			this.helpProvider.SetShowHelp(this.pageTab, ((bool)(resources.GetObject("pageTab.ShowHelp"))));
			this.pageTab.UseVisualStyleBackColor = true;
			// 
			// _pageOrderGroupBox
			// 
			resources.ApplyResources(this._pageOrderGroupBox, "_pageOrderGroupBox");
			this._pageOrderGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._pageOrderGroupBox.Controls.Add(this._pageOrderPictureBox);
			this._pageOrderGroupBox.Controls.Add(this._pageOrderOverRadioButton);
			this._pageOrderGroupBox.Controls.Add(this._pageOrderDownRadioButton);
			this._pageOrderGroupBox.Name = "_pageOrderGroupBox";
			this.helpProvider.SetShowHelp(this._pageOrderGroupBox, ((bool)(resources.GetObject("_pageOrderGroupBox.ShowHelp"))));
			this._pageOrderGroupBox.TabStop = false;
			// 
			// _pageOrderPictureBox
			// 
			resources.ApplyResources(this._pageOrderPictureBox, "_pageOrderPictureBox");
			this._pageOrderPictureBox.Name = "_pageOrderPictureBox";
			this.helpProvider.SetShowHelp(this._pageOrderPictureBox, ((bool)(resources.GetObject("_pageOrderPictureBox.ShowHelp"))));
			this._pageOrderPictureBox.TabStop = false;
			// 
			// _pageOrderOverRadioButton
			// 
			resources.ApplyResources(this._pageOrderOverRadioButton, "_pageOrderOverRadioButton");
			this._pageOrderOverRadioButton.BackColor = System.Drawing.Color.Transparent;
			this._pageOrderOverRadioButton.Checked = true;
			this.helpProvider.SetHelpKeyword(this._pageOrderOverRadioButton, resources.GetString("_pageOrderOverRadioButton.HelpKeyword"));
			this.helpProvider.SetHelpString(this._pageOrderOverRadioButton, resources.GetString("_pageOrderOverRadioButton.HelpString"));
			this._pageOrderOverRadioButton.Name = "_pageOrderOverRadioButton";
			this.helpProvider.SetShowHelp(this._pageOrderOverRadioButton, ((bool)(resources.GetObject("_pageOrderOverRadioButton.ShowHelp"))));
			this._pageOrderOverRadioButton.TabStop = true;
			this._pageOrderOverRadioButton.UseVisualStyleBackColor = false;
			this._pageOrderOverRadioButton.CheckedChanged += new System.EventHandler(this.PageOrderRadioButton_CheckedChanged);
			// 
			// _pageOrderDownRadioButton
			// 
			resources.ApplyResources(this._pageOrderDownRadioButton, "_pageOrderDownRadioButton");
			this._pageOrderDownRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.helpProvider.SetHelpKeyword(this._pageOrderDownRadioButton, resources.GetString("_pageOrderDownRadioButton.HelpKeyword"));
			this.helpProvider.SetHelpString(this._pageOrderDownRadioButton, resources.GetString("_pageOrderDownRadioButton.HelpString"));
			this._pageOrderDownRadioButton.Name = "_pageOrderDownRadioButton";
			this.helpProvider.SetShowHelp(this._pageOrderDownRadioButton, ((bool)(resources.GetObject("_pageOrderDownRadioButton.ShowHelp"))));
			this._pageOrderDownRadioButton.UseVisualStyleBackColor = false;
			this._pageOrderDownRadioButton.CheckedChanged += new System.EventHandler(this.PageOrderRadioButton_CheckedChanged);
			// 
			// _marginGroupBox
			// 
			resources.ApplyResources(this._marginGroupBox, "_marginGroupBox");
			this._marginGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._marginGroupBox.Controls.Add(this._bottomLabel);
			this._marginGroupBox.Controls.Add(this._bottomMarginTextBox);
			this._marginGroupBox.Controls.Add(this._topMarginTextBox);
			this._marginGroupBox.Controls.Add(this._rightMarginTextBox);
			this._marginGroupBox.Controls.Add(this._rightLabel);
			this._marginGroupBox.Controls.Add(this._leftMarginTextBox);
			this._marginGroupBox.Controls.Add(this._topLabel);
			this._marginGroupBox.Controls.Add(this._leftLabel);
			this._marginGroupBox.Name = "_marginGroupBox";
			this.helpProvider.SetShowHelp(this._marginGroupBox, ((bool)(resources.GetObject("_marginGroupBox.ShowHelp"))));
			this._marginGroupBox.TabStop = false;
			// 
			// _bottomLabel
			// 
			this._bottomLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._bottomLabel, "_bottomLabel");
			this._bottomLabel.Name = "_bottomLabel";
			this.helpProvider.SetShowHelp(this._bottomLabel, ((bool)(resources.GetObject("_bottomLabel.ShowHelp"))));
			// 
			// _bottomMarginTextBox
			// 
			this.helpProvider.SetHelpString(this._bottomMarginTextBox, resources.GetString("_bottomMarginTextBox.HelpString"));
			resources.ApplyResources(this._bottomMarginTextBox, "_bottomMarginTextBox");
			this._bottomMarginTextBox.Name = "_bottomMarginTextBox";
			this.helpProvider.SetShowHelp(this._bottomMarginTextBox, ((bool)(resources.GetObject("_bottomMarginTextBox.ShowHelp"))));
			this._bottomMarginTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MarginsTextBox_OnKeyPress);
			this._bottomMarginTextBox.Validated += new System.EventHandler(this.BottomMarginTextBox_Validated);
			// 
			// _topMarginTextBox
			// 
			this.helpProvider.SetHelpString(this._topMarginTextBox, resources.GetString("_topMarginTextBox.HelpString"));
			resources.ApplyResources(this._topMarginTextBox, "_topMarginTextBox");
			this._topMarginTextBox.Name = "_topMarginTextBox";
			this.helpProvider.SetShowHelp(this._topMarginTextBox, ((bool)(resources.GetObject("_topMarginTextBox.ShowHelp"))));
			this._topMarginTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MarginsTextBox_OnKeyPress);
			this._topMarginTextBox.Validated += new System.EventHandler(this.TopMarginTextBox_Validated);
			// 
			// _rightMarginTextBox
			// 
			this.helpProvider.SetHelpString(this._rightMarginTextBox, resources.GetString("_rightMarginTextBox.HelpString"));
			resources.ApplyResources(this._rightMarginTextBox, "_rightMarginTextBox");
			this._rightMarginTextBox.Name = "_rightMarginTextBox";
			this.helpProvider.SetShowHelp(this._rightMarginTextBox, ((bool)(resources.GetObject("_rightMarginTextBox.ShowHelp"))));
			this._rightMarginTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MarginsTextBox_OnKeyPress);
			this._rightMarginTextBox.Validated += new System.EventHandler(this.RightMarginTextBox_Validated);
			// 
			// _rightLabel
			// 
			this._rightLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._rightLabel, "_rightLabel");
			this._rightLabel.Name = "_rightLabel";
			this.helpProvider.SetShowHelp(this._rightLabel, ((bool)(resources.GetObject("_rightLabel.ShowHelp"))));
			// 
			// _leftMarginTextBox
			// 
			this.helpProvider.SetHelpString(this._leftMarginTextBox, resources.GetString("_leftMarginTextBox.HelpString"));
			resources.ApplyResources(this._leftMarginTextBox, "_leftMarginTextBox");
			this._leftMarginTextBox.Name = "_leftMarginTextBox";
			this.helpProvider.SetShowHelp(this._leftMarginTextBox, ((bool)(resources.GetObject("_leftMarginTextBox.ShowHelp"))));
			this._leftMarginTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MarginsTextBox_OnKeyPress);
			this._leftMarginTextBox.Validated += new System.EventHandler(this.LeftMarginTextBox_Validated);
			// 
			// _topLabel
			// 
			this._topLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._topLabel, "_topLabel");
			this._topLabel.Name = "_topLabel";
			this.helpProvider.SetShowHelp(this._topLabel, ((bool)(resources.GetObject("_topLabel.ShowHelp"))));
			// 
			// _leftLabel
			// 
			this._leftLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._leftLabel, "_leftLabel");
			this._leftLabel.Name = "_leftLabel";
			this.helpProvider.SetShowHelp(this._leftLabel, ((bool)(resources.GetObject("_leftLabel.ShowHelp"))));
			// 
			// _orientationGroupBox
			// 
			this._orientationGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._orientationGroupBox.Controls.Add(this._landscapeRadioButton);
			this._orientationGroupBox.Controls.Add(this._portraitRadioButton);
			resources.ApplyResources(this._orientationGroupBox, "_orientationGroupBox");
			this._orientationGroupBox.Name = "_orientationGroupBox";
			this.helpProvider.SetShowHelp(this._orientationGroupBox, ((bool)(resources.GetObject("_orientationGroupBox.ShowHelp"))));
			this._orientationGroupBox.TabStop = false;
			// 
			// _landscapeRadioButton
			// 
			resources.ApplyResources(this._landscapeRadioButton, "_landscapeRadioButton");
			this._landscapeRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.helpProvider.SetHelpString(this._landscapeRadioButton, resources.GetString("_landscapeRadioButton.HelpString"));
			this._landscapeRadioButton.Name = "_landscapeRadioButton";
			this.helpProvider.SetShowHelp(this._landscapeRadioButton, ((bool)(resources.GetObject("_landscapeRadioButton.ShowHelp"))));
			this._landscapeRadioButton.UseVisualStyleBackColor = false;
			this._landscapeRadioButton.CheckedChanged += new System.EventHandler(this.OrientationRadioButton_CheckedChanged);
			// 
			// _portraitRadioButton
			// 
			resources.ApplyResources(this._portraitRadioButton, "_portraitRadioButton");
			this._portraitRadioButton.BackColor = System.Drawing.Color.Transparent;
			this._portraitRadioButton.Checked = true;
			this.helpProvider.SetHelpString(this._portraitRadioButton, resources.GetString("_portraitRadioButton.HelpString"));
			this._portraitRadioButton.Name = "_portraitRadioButton";
			this.helpProvider.SetShowHelp(this._portraitRadioButton, ((bool)(resources.GetObject("_portraitRadioButton.ShowHelp"))));
			this._portraitRadioButton.TabStop = true;
			this._portraitRadioButton.UseVisualStyleBackColor = false;
			this._portraitRadioButton.CheckedChanged += new System.EventHandler(this.OrientationRadioButton_CheckedChanged);
			// 
			// _paperGroupBox
			// 
			resources.ApplyResources(this._paperGroupBox, "_paperGroupBox");
			this._paperGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._paperGroupBox.Controls.Add(this._sourceComboBox);
			this._paperGroupBox.Controls.Add(this._sourceLlabel);
			this._paperGroupBox.Controls.Add(this._sizeComboBox);
			this._paperGroupBox.Controls.Add(this._sizeLabel);
			this._paperGroupBox.Name = "_paperGroupBox";
			this.helpProvider.SetShowHelp(this._paperGroupBox, ((bool)(resources.GetObject("_paperGroupBox.ShowHelp"))));
			this._paperGroupBox.TabStop = false;
			// 
			// _sourceComboBox
			// 
			resources.ApplyResources(this._sourceComboBox, "_sourceComboBox");
			this._sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this._sourceComboBox, resources.GetString("_sourceComboBox.HelpString"));
			this._sourceComboBox.Name = "_sourceComboBox";
			this.helpProvider.SetShowHelp(this._sourceComboBox, ((bool)(resources.GetObject("_sourceComboBox.ShowHelp"))));
			this._sourceComboBox.SelectedIndexChanged += new System.EventHandler(this.SourceComboBox_SelectedIndexChanged);
			// 
			// _sourceLlabel
			// 
			this._sourceLlabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._sourceLlabel, "_sourceLlabel");
			this._sourceLlabel.Name = "_sourceLlabel";
			this.helpProvider.SetShowHelp(this._sourceLlabel, ((bool)(resources.GetObject("_sourceLlabel.ShowHelp"))));
			// 
			// _sizeComboBox
			// 
			resources.ApplyResources(this._sizeComboBox, "_sizeComboBox");
			this._sizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this._sizeComboBox, resources.GetString("_sizeComboBox.HelpString"));
			this._sizeComboBox.Name = "_sizeComboBox";
			this.helpProvider.SetShowHelp(this._sizeComboBox, ((bool)(resources.GetObject("_sizeComboBox.ShowHelp"))));
			this._sizeComboBox.SelectedIndexChanged += new System.EventHandler(this.SizeComboBox_SelectedIndexChanged);
			// 
			// _sizeLabel
			// 
			this._sizeLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._sizeLabel, "_sizeLabel");
			this._sizeLabel.Name = "_sizeLabel";
			this.helpProvider.SetShowHelp(this._sizeLabel, ((bool)(resources.GetObject("_sizeLabel.ShowHelp"))));
			// 
			// headerFooterTab
			// 
			this.headerFooterTab.Controls.Add(this._headerGroupBox);
			this.headerFooterTab.Controls.Add(this._footerGroupBox);
			resources.ApplyResources(this.headerFooterTab, "headerFooterTab");
			this.headerFooterTab.Name = "headerFooterTab";
			this.helpProvider.SetShowHelp(this.headerFooterTab, ((bool)(resources.GetObject("headerFooterTab.ShowHelp"))));
			this.headerFooterTab.UseVisualStyleBackColor = true;
			// 
			// _headerGroupBox
			// 
			resources.ApplyResources(this._headerGroupBox, "_headerGroupBox");
			this._headerGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._headerGroupBox.Controls.Add(this._headerCustomButton);
			this._headerGroupBox.Controls.Add(this._headerComboBox);
			this._headerGroupBox.Controls.Add(this._headerPanel);
			this._headerGroupBox.Name = "_headerGroupBox";
			this.helpProvider.SetShowHelp(this._headerGroupBox, ((bool)(resources.GetObject("_headerGroupBox.ShowHelp"))));
			this._headerGroupBox.TabStop = false;
			// 
			// _headerCustomButton
			// 
			resources.ApplyResources(this._headerCustomButton, "_headerCustomButton");
			this.helpProvider.SetHelpString(this._headerCustomButton, resources.GetString("_headerCustomButton.HelpString"));
			this._headerCustomButton.Name = "_headerCustomButton";
			this.helpProvider.SetShowHelp(this._headerCustomButton, ((bool)(resources.GetObject("_headerCustomButton.ShowHelp"))));
			this._headerCustomButton.Click += new System.EventHandler(this.HeaderCustomButton_Click);
			// 
			// _headerComboBox
			// 
			resources.ApplyResources(this._headerComboBox, "_headerComboBox");
			this._headerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this._headerComboBox, resources.GetString("_headerComboBox.HelpString"));
			this._headerComboBox.Name = "_headerComboBox";
			this.helpProvider.SetShowHelp(this._headerComboBox, ((bool)(resources.GetObject("_headerComboBox.ShowHelp"))));
			this._headerComboBox.SelectedIndexChanged += new System.EventHandler(this.HeaderComboBox_SelectedIndexChanged);
			this._headerComboBox.SelectedValueChanged += new System.EventHandler(this.HeaderComboBox_SelectedIndexChanged);
			// 
			// _headerPanel
			// 
			resources.ApplyResources(this._headerPanel, "_headerPanel");
			this._headerPanel.BackColor = System.Drawing.SystemColors.Window;
			this._headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this._headerPanel, resources.GetString("_headerPanel.HelpString"));
			this._headerPanel.Name = "_headerPanel";
			this.helpProvider.SetShowHelp(this._headerPanel, ((bool)(resources.GetObject("_headerPanel.ShowHelp"))));
			this._headerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderPanel_Paint);
			// 
			// _footerGroupBox
			// 
			resources.ApplyResources(this._footerGroupBox, "_footerGroupBox");
			this._footerGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._footerGroupBox.Controls.Add(this._footerPanel);
			this._footerGroupBox.Controls.Add(this._footerCustomButton);
			this._footerGroupBox.Controls.Add(this._footerComboBox);
			this._footerGroupBox.Name = "_footerGroupBox";
			this.helpProvider.SetShowHelp(this._footerGroupBox, ((bool)(resources.GetObject("_footerGroupBox.ShowHelp"))));
			this._footerGroupBox.TabStop = false;
			// 
			// _footerPanel
			// 
			resources.ApplyResources(this._footerPanel, "_footerPanel");
			this._footerPanel.BackColor = System.Drawing.SystemColors.Window;
			this._footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this._footerPanel, resources.GetString("_footerPanel.HelpString"));
			this._footerPanel.Name = "_footerPanel";
			this.helpProvider.SetShowHelp(this._footerPanel, ((bool)(resources.GetObject("_footerPanel.ShowHelp"))));
			this._footerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.FooterPanel_Paint);
			// 
			// _footerCustomButton
			// 
			resources.ApplyResources(this._footerCustomButton, "_footerCustomButton");
			this.helpProvider.SetHelpString(this._footerCustomButton, resources.GetString("_footerCustomButton.HelpString"));
			this._footerCustomButton.Name = "_footerCustomButton";
			this.helpProvider.SetShowHelp(this._footerCustomButton, ((bool)(resources.GetObject("_footerCustomButton.ShowHelp"))));
			this._footerCustomButton.Click += new System.EventHandler(this.FooterCustomButton_Click);
			// 
			// _footerComboBox
			// 
			resources.ApplyResources(this._footerComboBox, "_footerComboBox");
			this._footerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this._footerComboBox, resources.GetString("_footerComboBox.HelpString"));
			this._footerComboBox.Name = "_footerComboBox";
			this.helpProvider.SetShowHelp(this._footerComboBox, ((bool)(resources.GetObject("_footerComboBox.ShowHelp"))));
			this._footerComboBox.SelectedIndexChanged += new System.EventHandler(this.FooterComboBox_SelectedIndexChanged);
			// 
			// _OKButton
			// 
			resources.ApplyResources(this._OKButton, "_OKButton");
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this._OKButton, resources.GetString("_OKButton.HelpString"));
			this._OKButton.Name = "_OKButton";
			this.helpProvider.SetShowHelp(this._OKButton, ((bool)(resources.GetObject("_OKButton.ShowHelp"))));
			this._OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// DocumentPageSetupDialog
			// 
			this.AcceptButton = this._OKButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this._CancelButton;
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._OKButton);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DocumentPageSetupDialog";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.DocumentPrintSetupDialog_Load);
			this.tabControl.ResumeLayout(false);
			this.pageTab.ResumeLayout(false);
			this._pageOrderGroupBox.ResumeLayout(false);
			this._pageOrderGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pageOrderPictureBox)).EndInit();
			this._marginGroupBox.ResumeLayout(false);
			this._marginGroupBox.PerformLayout();
			this._orientationGroupBox.ResumeLayout(false);
			this._paperGroupBox.ResumeLayout(false);
			this.headerFooterTab.ResumeLayout(false);
			this._headerGroupBox.ResumeLayout(false);
			this._footerGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Initializes this object.
		/// </summary>
		protected virtual void Initialize() {
			// Because both Load and the Document setter end here, showing the dialog without a
			// document, or setting Document to null outside design mode, raises this exception.
			if (Document == null)
				throw new NullReferenceException("Document not initialized " +
					"(in DocumentPrintSetupDialog)");
			// Working on clones keeps edits away from the document until OK is pressed; Cancel
			// simply drops them.
			_localPageSettings = (PageSettings)Document.DefaultPageSettings.Clone();
			_localHeader = (Document.Header == null) ? null : (HeaderFooter)Document.Header.Clone();
			_localFooter = (Document.Footer == null) ? null : (HeaderFooter)Document.Footer.Clone();
			_localIsOverThenDownOrder = Document.IsOverThenDownOrder;
			UpdateFields();
		}

		/// <summary>
		/// Rebuilds both combos, then sets their text to the local copies' strings. On a drop-down
		/// list combo this selects the item with the same text, if there is one.
		/// </summary>
		private void UpdateHeaderFooterFields() {
			InitFooterCombo(Document);
			InitHeaderCombo(Document);
			_headerComboBox.Text = (_localHeader == null) ? NONE : _localHeader.ToString(Document);
			_footerComboBox.Text = (_localFooter == null) ? NONE : _localFooter.ToString(Document);
		}

		/// <summary>
		/// Rebinds the size and source combos to the printer's lists and selects the entries whose
		/// names match the local settings. It then refills orientation, margins and page order.
		/// Setting the radio buttons fires their handlers, which write the same values back into
		/// the local fields.
		/// </summary>
		private void UpdatePageSettingsField() {
			PrinterSettings ps = _localPageSettings.PrinterSettings;
			// Binding a DataSource selects the first item and fires SelectedIndexChanged. With
			// this flag false, the handlers ignore that event instead of overwriting the paper
			// size or source.
			_areCombosInitialized = false;
			ArrayList sizeList = new ArrayList(ps.PaperSizes);
			string currentSizeName = _localPageSettings.PaperSize.PaperName;
			_sizeComboBox.DisplayMember = "PaperName";
			_sizeComboBox.DataSource = sizeList;
			int index = -1;
			IEnumerator sizes = sizeList.GetEnumerator();
			int i = 0;
			// Linear search by display name that stops at the first match. If nothing matches,
			// index stays -1, the combo keeps whatever the binding selected, and the local setting
			// is left unchanged.
			while (index == -1 && sizes.MoveNext()) {
				PaperSize size = (PaperSize)sizes.Current;
				if (size.PaperName.Equals(currentSizeName)) {
					index = i;
				}
				i++;
			}
			if (index != -1) {
				_sizeComboBox.SelectedIndex = index;
			}
			ArrayList sourceList = new ArrayList(ps.PaperSources);
			string currentSourceName = _localPageSettings.PaperSource.SourceName;
			_sourceComboBox.DisplayMember = "SourceName";
			_sourceComboBox.DataSource = sourceList;
			index = -1;
			IEnumerator sources = sourceList.GetEnumerator();
			i = 0;
			while (index == -1 && sources.MoveNext()) {
				PaperSource source = (PaperSource)sources.Current;
				if (source.SourceName.Equals(currentSourceName)) {
					index = i;
				}
				i++;
			}
			if (index != -1) {
				_sourceComboBox.SelectedIndex = index;
			}
			// Set only after both combos are bound, so that later choices made by the user reach
			// the local settings.
			_areCombosInitialized = true;
			_landscapeRadioButton.Checked = _localPageSettings.Landscape;
			_portraitRadioButton.Checked = !_landscapeRadioButton.Checked;
			RegionInfo ri = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
			//transform hundredths of an inch to millimetres or inches
			double reductionFactor = (ri.IsMetric == true) ? .0254 * 10.0 : .01;
			// Margins are stored in hundredths of an inch. A margin of 100 shows as 25.4 in a
			// metric region (100 × 0.254) and as 1 elsewhere (100 × 0.01). ToString uses the
			// current culture, which matches the double.Parse call in ComputeMargin.
			double t = _localPageSettings.Margins.Left;
			_leftMarginTextBox.Text = (t * reductionFactor).ToString();
			t = _localPageSettings.Margins.Top;

			_topMarginTextBox.Text = (t * reductionFactor).ToString();
			t = _localPageSettings.Margins.Right;

			_rightMarginTextBox.Text = (t * reductionFactor).ToString();
			t = _localPageSettings.Margins.Bottom;

			_bottomMarginTextBox.Text = (t * reductionFactor).ToString();
			_pageOrderOverRadioButton.Checked = _localIsOverThenDownOrder;
			_pageOrderDownRadioButton.Checked = !_localIsOverThenDownOrder;
			if (_localIsOverThenDownOrder)
				_pageOrderPictureBox.Image = _pageOrderImageList.Images[1];
			else
				_pageOrderPictureBox.Image = _pageOrderImageList.Images[0];

			// Shows or hides the whole page order group according to CanSpecifyPageOrder.
			_pageOrderDownRadioButton.Visible = _isPageOrderVisible;
			_pageOrderOverRadioButton.Visible = _isPageOrderVisible;
			_pageOrderGroupBox.Visible = _isPageOrderVisible;
			_pageOrderPictureBox.Visible = _isPageOrderVisible;
		}

		private void UpdateFields() {
			// While this is set, the header and footer combo handlers do not replace _localHeader
			// or _localFooter from the default lists. A custom header or footer therefore survives
			// the combos being rebuilt and refilled.
			_updatingFields = true;
			UpdatePageSettingsField();
			UpdateHeaderFooterFields();
			_updatingFields = false;
		}

		/// <summary>
		/// Updates the document.
		/// </summary>
		protected virtual void SetUpDocument() {
			// Header and footer go back as clones, so later dialog edits do not change the
			// document's objects. The page settings object itself is assigned, so the document and
			// the dialog share it until Initialize clones it again.
			Document.Header = (_localHeader == null) ? null : (HeaderFooter)_localHeader.Clone();
			Document.Footer = (_localFooter == null) ? null : (HeaderFooter)_localFooter.Clone();
			Document.IsOverThenDownOrder = _localIsOverThenDownOrder;
			Document.DefaultPageSettings = _localPageSettings;
		}

		/// <summary>
		/// Called whenever the page settings changes.
		/// </summary>
		protected virtual void PageSettingsChanged() {
		}

		/// <summary>
		/// Invalidates the group box's area on the tab, children included, then asks the group box
		/// to repaint at once. The panel inside it redraws its preview from the current local copy
		/// through its Paint handler.
		/// </summary>
		private void UpdatePanel(GroupBox ctrl) {
			Rectangle r = ctrl.Bounds;
			this.headerFooterTab.Invalidate(r, true);
			ctrl.Update();
		}

		/// <summary>
		/// Copies the chosen predefined entry into the local header or footer. Cloning keeps a
		/// later customize edit from changing the entry held in the default list. With no selection
		/// (-1), the local copy is left as it is.
		/// </summary>
		private void UpdateWithLocalSettings(bool isHeader) {
			if (isHeader) {
				int k = this._headerComboBox.SelectedIndex;
				if (k != -1) {
					HeaderFooter ff = _defaultHeaders[k];
					_localHeader = (ff == null) ? null : (HeaderFooter)ff.Clone();
				}
			}
			else {
				int k = this._footerComboBox.SelectedIndex;
				if (k != -1) {
					HeaderFooter ff = _defaultFooters[k];
					_localFooter = (ff == null) ? null : (HeaderFooter)ff.Clone();
				}
			}
		}

		/// <summary>
		/// On first load this initializes only if Document was never set; DocumentChanged(false)
		/// skips the work otherwise.
		/// </summary>
		private void DocumentPrintSetupDialog_Load(object sender, EventArgs e) {
			DocumentChanged(false);
		}

		private void PrinterButton_Click(object sender, EventArgs e) {
			PrintDialog printDialog = new PrintDialog();
			printDialog.PrinterSettings = _localPageSettings.PrinterSettings;
			DialogResult rep = printDialog.ShowDialog(this);
			if (rep == DialogResult.OK)
				UpdatePageSettingsField();
		}

		/// <summary>
		/// The button's DialogResult closes the form, and this handler commits the local copies
		/// first. The Cancel button has no handler, so cancelling writes nothing.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e) {
			SetUpDocument();
		}

		/// <summary>
		/// Replaces the page count and page number patterns
		/// so that they are not displayed as such in the header and footer previews.
		/// </summary>
		/// <param name="text">The text to normalize.</param>
		/// <returns>The normalized text.</returns>
		private static String NormalizePagesPattern(String text) {
			if (text == null)
				return text;
			// The page count becomes "?" and the page number "1", because the preview has no real
			// page to number.
			return text.Replace(HeaderFooter.PagesPattern, "?").
				Replace(HeaderFooter.PagePattern, "1");
		}

		private void HeaderPanel_Paint(object sender,
			System.Windows.Forms.PaintEventArgs e) {
			// The preview draws the real local header, so its texts are swapped for normalized
			// ones and then restored in the finally block. The stored patterns therefore survive
			// even if Print throws. Nothing is drawn in the designer or when the header or
			// document is null.
			if (!this.DesignMode && _localHeader != null && _document != null) {
				String left = _localHeader.LeftText;
				String center = _localHeader.CenterText;
				String right = _localHeader.RightText;
				try {
					_localHeader.LeftText = NormalizePagesPattern(left);
					_localHeader.RightText = NormalizePagesPattern(right);
					_localHeader.CenterText = NormalizePagesPattern(center);
					_localHeader.Print(e.Graphics, _headerPanel.DisplayRectangle, _document);
				}
				finally {
					_localHeader.LeftText = left;
					_localHeader.CenterText = center;
					_localHeader.RightText = right;
				}
			}
		}
		private void FooterPanel_Paint(object sender,
			System.Windows.Forms.PaintEventArgs e) {
			// Uses the same temporary text swap as the header preview, applied to the local
			// footer.
			if (!this.DesignMode && _localFooter != null && _document != null) {
				String left = _localFooter.LeftText;
				String center = _localFooter.CenterText;
				String right = _localFooter.RightText;
				try {
					_localFooter.LeftText = NormalizePagesPattern(left);
					_localFooter.RightText = NormalizePagesPattern(right);
					_localFooter.CenterText = NormalizePagesPattern(center);
					_localFooter.Print(e.Graphics, _footerPanel.DisplayRectangle, _document);
				}
				finally {
					_localFooter.LeftText = left;
					_localFooter.CenterText = center;
					_localFooter.RightText = right;
				}
			}
		}
		private void HeaderComboBox_SelectedIndexChanged(object sender,
			System.EventArgs e) {
			// Both SelectedIndexChanged and SelectedValueChanged are wired to this handler, so one
			// choice can run it twice; each run just re-clones the same entry.
			if (!_updatingFields) {
				UpdateWithLocalSettings(true);
				UpdatePanel(_headerGroupBox);
			}
		}
		private void HeaderCustomButton_Click(object sender,
			System.EventArgs e) {
			// Repaints only when the user confirmed with OK, by which time the customize dialog
			// has already updated the local header.
			if (ShowCustomizeDialog(true)) {
				UpdatePanel(_headerGroupBox);
			}
		}
		private void FooterComboBox_SelectedIndexChanged(object sender,
			System.EventArgs e) {
			// Ignored while fields are refilled, so a custom footer is not replaced by a default
			// entry.
			if (!_updatingFields) {
				UpdateWithLocalSettings(false);
				UpdatePanel(_footerGroupBox);
			}
		}
		private void FooterCustomButton_Click(object sender,
			System.EventArgs e) {
			if (ShowCustomizeDialog(false)) {
				UpdatePanel(_footerGroupBox);
			}
		}
		private void PageOrderRadioButton_CheckedChanged(object sender,
			System.EventArgs e) {
			// Both radio buttons report here when the choice flips, once for the button that is
			// unchecked and once for the one that is checked. Reading the over button makes both
			// calls agree.
			_localIsOverThenDownOrder = _pageOrderOverRadioButton.Checked;
			if (_localIsOverThenDownOrder)
				this._pageOrderPictureBox.Image = Resources.overdown;
			else
				this._pageOrderPictureBox.Image = Resources.downover;
		}
		private void SizeComboBox_SelectedIndexChanged(object sender,
			System.EventArgs e) {
			// Ignored while UpdatePageSettingsField rebinds the combo. Since no ValueMember is
			// set, SelectedValue is the bound PaperSize object itself.
			if (_areCombosInitialized) {
				_localPageSettings.PaperSize = (PaperSize)_sizeComboBox.SelectedValue;
				PageSettingsChanged();
			}
		}
		private void SourceComboBox_SelectedIndexChanged(object sender,
			System.EventArgs e) {
			// Ignored during rebinding, like the size combo. SelectedValue is the bound
			// PaperSource object itself.
			if (_areCombosInitialized) {
				_localPageSettings.PaperSource = (PaperSource)_sourceComboBox.SelectedValue;
				PageSettingsChanged();
			}
		}
		private void OrientationRadioButton_CheckedChanged(object sender,
			System.EventArgs e) {
			// Runs for both radio buttons on each change, so PageSettingsChanged can be called
			// twice for one click.
			this._localPageSettings.Landscape = _landscapeRadioButton.Checked;
			PageSettingsChanged();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		private void MarginsTextBox_OnKeyPress(object sender,
			System.Windows.Forms.KeyPressEventArgs e) {
			try {
				char c = e.KeyChar;
				// Ctrl+V and Ctrl+X arrive as control characters 22 and 24. Throwing
				// FormatException routes them to the same beep-and-reject path as invalid input.
				if (c == (char)22 || c == (char)0x18) { //Ctrl+V or Ctrl+X
					throw new System.FormatException();
				}
				// A letter or digit is checked by appending it to the current text and passing the
				// result to ComputeMargin. A letter makes double.Parse throw FormatException, and
				// a value beyond Int32 range makes Convert.ToInt32 throw OverflowException; either
				// way the key is dropped with a beep. Other characters, such as the decimal
				// separator or Backspace, are not checked here.
				if (Char.IsLetterOrDigit(c)) {
					string x = (sender as TextBox).Text + c;
					ComputeMargin(x);
				}
			}
			catch (System.FormatException) {
				UnsafeNativeMethods.MessageBeep(1);
				// Marking the event handled keeps the rejected character out of the text box.
				e.Handled = true;
			}
			catch (System.OverflowException) {
				UnsafeNativeMethods.MessageBeep(1);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Stores the parsed value, in hundredths of an inch, in the local left margin. If parsing
		/// fails, or the assignment throws ArgumentException, it beeps and refills every field,
		/// which puts back the last stored margin text. PageSettingsChanged is called whether or
		/// not the value was accepted.
		/// </summary>
		private void LeftMarginTextBox_Validated(object sender, EventArgs e) {
			try {
				_localPageSettings.Margins.Left = ComputeMargin(this._leftMarginTextBox.Text);
			}
			catch (System.FormatException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			catch (System.ArgumentException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			this.PageSettingsChanged();
		}
		/// <summary>
		/// Follows the same parse, store or restore sequence as the left margin, applied to the top
		/// margin.
		/// </summary>
		private void TopMarginTextBox_Validated(object sender, EventArgs e) {
			try {
				_localPageSettings.Margins.Top = ComputeMargin(this._topMarginTextBox.Text);
			}
			catch (System.FormatException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			catch (System.ArgumentException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			this.PageSettingsChanged();
		}
		/// <summary>
		/// Follows the same parse, store or restore sequence as the left margin, applied to the
		/// right margin.
		/// </summary>
		private void RightMarginTextBox_Validated(object sender, EventArgs e) {
			try {
				_localPageSettings.Margins.Right = ComputeMargin(this._rightMarginTextBox.Text);
			}
			catch (System.FormatException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			catch (System.ArgumentException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			this.PageSettingsChanged();
		}
		/// <summary>
		/// Follows the same parse, store or restore sequence as the left margin, applied to the
		/// bottom margin.
		/// </summary>
		private void BottomMarginTextBox_Validated(object sender, EventArgs e) {
			try {
				_localPageSettings.Margins.Bottom = ComputeMargin(this._bottomMarginTextBox.Text);
			}
			catch (System.FormatException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			catch (System.ArgumentException) {
				UnsafeNativeMethods.MessageBeep(1);
				UpdatePageSettingsField();
			}
			this.PageSettingsChanged();
		}

		/// <summary>
		/// Gets/Sets the document to be printed.
		/// </summary>
		[Category("Data"),
		  	LocalizedDescription("DocumentPageSetupDialog_DocumentDescription"),
			Browsable(true)]
		public ExtendedPrintDocument Document {
			get {
				return _document;
			}
			// Every assignment reinitializes the dialog, even with the same document, and any
			// unsaved edits in the dialog are discarded.
			set {
				_document = value;
				DocumentChanged(true);
			}
		}

		/// <summary>
		/// force is true when called from the setter and false when called from Load.
		/// _isInitialized is cleared before Initialize, so if Initialize throws, the next Load
		/// tries again.
		/// </summary>
		private void DocumentChanged(bool force) {
			// In the designer there is no document, so initialization is skipped.
			if (!this.DesignMode) {
				if (force || !_isInitialized) {
					_isInitialized = false;
					Initialize();
					_isInitialized = true;
				}
			}
		}

		/// <summary>
		/// Gets/Sets if we are allowed to view the page order.
		/// </summary>
		protected bool CanSpecifyPageOrder {
			get {
				return _isPageOrderVisible;
			}
			// Takes effect the next time the fields are refilled, for example when Document is
			// assigned.
			set {
				_isPageOrderVisible = value;
			}
		}

		/// <summary>
		/// Performs the inverse of the conversion in UpdatePageSettingsField. In a metric region
		/// "25.4" gives 25.4 / 0.254 = 100, and elsewhere "0.5" gives 0.5 / 0.01 = 50.
		/// Convert.ToInt32 rounds to the nearest integer, with ties to even, so "10" mm gives 39.37
		/// and becomes 39. Parsing uses the current culture; text that is not a number throws
		/// FormatException, and a result outside Int32 range throws OverflowException.
		/// </summary>
		private static int ComputeMargin(string s) {
			RegionInfo ri = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
			//transform millimetres or inches to hundredths of an inch
			double reductionFactor = (ri.IsMetric == true) ? .0254 * 10.0 :
				.01;
			double x = double.Parse(s);
			x = x / reductionFactor;
			return System.Convert.ToInt32(x);
		}

		/// <summary>
		/// Edits the local header or footer in place, or creates one if it was null. Returns true
		/// only when the user confirms with OK. The combo text is then set to the new string, which
		/// usually matches no predefined item; one that does match keeps the edited fonts.
		/// </summary>
		private bool ShowCustomizeDialog(bool isHeader) {
			bool hasChanged = false;
			CustomizeHeaderFooter dialog = new CustomizeHeaderFooter();
			dialog.Text = (isHeader == true) ? _headerGroupBox.Text : _footerGroupBox.Text;
			ComboBox comboBox;
			HeaderFooter currentHeaderFooter;
			if (isHeader == true) {
				comboBox = _headerComboBox;
				currentHeaderFooter = _localHeader;
			}
			else {
				comboBox = _footerComboBox;
				currentHeaderFooter = _localFooter;
			}
			// With no current header or footer, the dialog starts from empty sections in the
			// default control font.
			if (currentHeaderFooter == null) {
				dialog.LeftSection = "";
				dialog.LeftFont = System.Windows.Forms.Control.DefaultFont;
				dialog.CenterSection = "";
				dialog.CenterFont = System.Windows.Forms.Control.DefaultFont;
				dialog.RightSection = "";
				dialog.RightFont = System.Windows.Forms.Control.DefaultFont;
			}
			else {
				dialog.LeftSection = currentHeaderFooter.LeftText;
				dialog.LeftFont = currentHeaderFooter.LeftFont;
				dialog.CenterSection = currentHeaderFooter.CenterText;
				dialog.CenterFont = currentHeaderFooter.CenterFont;
				dialog.RightSection = currentHeaderFooter.RightText;
				dialog.RightFont = currentHeaderFooter.RightFont;
			}
			// On OK, a missing header or footer is created and stored as the local copy, while an
			// existing one is edited in place. Local copies are clones, so neither the document
			// nor the default lists change.
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (currentHeaderFooter == null) {
					currentHeaderFooter = new HeaderFooter();
					if (isHeader == true)
						_localHeader = currentHeaderFooter;
					else
						_localFooter = currentHeaderFooter;
				}
				currentHeaderFooter.LeftText = dialog.LeftSection;
				currentHeaderFooter.CenterText = dialog.CenterSection;
				currentHeaderFooter.RightText = dialog.RightSection;
				currentHeaderFooter.LeftFont = dialog.LeftFont;
				currentHeaderFooter.CenterFont = dialog.CenterFont;
				currentHeaderFooter.RightFont = dialog.RightFont;
				// Setting the combo text can change its selection. The flag stops the combo
				// handler from replacing the edited copy with a default entry.
				_updatingFields = true;
				comboBox.Text = currentHeaderFooter.ToString(Document);
				_updatingFields = false;
				hasChanged = true;
			}
			return hasChanged;
		}

		private void HeaderComboBox_DrawItem(Object sender, DrawItemEventArgs e) {
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics,
				((HeaderFooter)(_headerComboBox.Items[e.Index])).ToString(Document),
				e.Font, e.Bounds, e.ForeColor);
		}

	}
}
