/*
 * Adds a diagram tab to a page setup dialog, where the user picks the part of a diagram to print
 * and how it is spread across pages. Initialize copies the document's print settings into private
 * fields, and UpdateDialog pushes those fields into the controls. Each control handler writes its
 * value back to a field and calls UpdateDialog again; the _updatingDialog flag stops the handlers
 * from re-entering while controls are set in code. The print range is drawn as a rectangle over a
 * layer that shows the document contents, and dragging that rectangle updates the four range
 * fields. SetUpDocument writes the control values back to the document.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using System.ComponentModel;
using System.ComponentModel.Design;

using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Windows.Forms;
using ILOG.Diagrammer.Printing;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Windows.Forms
{
	/// <summary>
	/// A standard page setup dialog editing paper and printer options of a diagram document.
	///
	/// <para>Note that a <c>DiagramPageSetupDialog</c> accepts any document
	/// of type <c>DocumentPrintDocument</c>.
	/// To use such a dialog safely with a document of another sub-type,
	/// create a sub-type of <c>DiagramPageSetupDialog</c> with a <c>SetupDocument</c>
	/// method also dealing with the properties of the other type of document.</para>
	/// </summary>
	[LocalizedDescription("DiagramPageSetupDialog_Description")]
	[Designer("ILOG.Diagrammer.Design.DialogDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
	[ToolboxItem(true), DesignTimeVisible(true)]
	public class DiagramPageSetupDialog : DocumentPageSetupDialog
	{

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _dateRangeGroupBox;
		private System.Windows.Forms.NumericUpDown _columnsUpDown;
		private System.Windows.Forms.RadioButton _printRangeAreaRadio;
		private System.Windows.Forms.RadioButton _printRangeAllRadio;
		private System.Windows.Forms.HelpProvider helpProvider;
		private TabPage diagramPage;
		private GroupBox groupBox1;
		private NumericUpDown _rowsUpDown;
		private Label label1;
		private DiagramView diagramView;
		private NumericUpDown _rangeLeft;
		private Label label2;
		private NumericUpDown _rangeBottom;
		private NumericUpDown _rangeRight;
		private NumericUpDown _rangeTop;
		private Label label5;
		private Label label4;
		private Label label3;
		private Button button4;
		private Button button3;
		private Button button2;
		private GroupBox groupBox2;
		private RadioButton _zoomRadioButton;
		private RadioButton _columnsRadioButton;
		private NumericUpDown _zoomUpDown;
		/// <summary>
		/// Inactive layer inserted first in the view's layer list; it shows the document's content,
		/// which Initialize and OnShown attach and OnClosed and Dispose detach.
		/// </summary>
		private GraphicLayer _layer;
		/// <summary>
		/// Rectangle that mirrors _contentsPrintArea in the view; its Changed event feeds edits
		/// made with the interactor back into the fields.
		/// </summary>
		private Rect _printAreaObject;
		private bool _printAll;
		private Rectangle2D _contentsPrintArea;
		/// <summary>
		/// Zoom is kept as a factor (1.0), while _zoomUpDown shows a percentage (100).
		/// </summary>
		private float _zoom = 1.0f;
		private int _rows;
		private int _columns;
		private Label label6;
		private Label label7;
		private ComboBox _alignmentComboBox;
		private Label label8;
		private ToolTip toolTip1;
		/// <summary>
		/// True when the columns/rows radio button is chosen; false when a fixed zoom is used.
		/// </summary>
		private System.Boolean _autoZoom;
		private System.Drawing.ContentAlignment _contentsAlignment;

		public DiagramPageSetupDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Move buttons after GroupBox
			Button acceptButton = (Button)AcceptButton;
			Button cancelButton = (Button)CancelButton;
			int margin = 10;
			int spacing = 10;
            // Places the two buttons at the bottom right. For example, with a client width of 400
            // and buttons 75 wide, OK lands at x = 400-75-75-10-10 = 230 and Cancel at x =
            // 400-75-10 = 315.
            acceptButton.Location = new Point((ClientSize.Width - acceptButton.Width - cancelButton.Width - margin - spacing), (ClientSize.Height - spacing - acceptButton.Height));
            cancelButton.Location = new Point((ClientSize.Width - cancelButton.Width - margin), (ClientSize.Height - spacing - cancelButton.Height));

			// The page order can be specified.
			CanSpecifyPageOrder = true;

			// And a print area objects that shows the current print range.
			_printAreaObject = new Rect();
			// Rotation is turned off so that the object's bounds match the left, top, right and
			// bottom fields exactly.
			_printAreaObject.CanRotate = false;
			_printAreaObject.Fill = new SolidFill(Color.Blue, 0.3f);
			_printAreaObject.Stroke = null;
			// Lets edits made by dragging in the view reach _contentsPrintArea.
			_printAreaObject.Changed += new GraphicChangeEventHandler(_printAreaObject_Changed);

			// A layer that displays the document contents
			_layer = new GraphicLayer();
			_layer.Active = false;
			diagramView.Layers.Insert(0, _layer);

			// The interactor helps adjust the print area
			diagramView.Interactor = new PageSetupSelectInteractor(_printAreaObject);

			// Fill diagram view with objects to paint
			Group group = new Group();
			group.Objects.Add(_printAreaObject);
			// The content group holds only the print area rectangle; the diagram itself is reached
			// through _layer.
			diagramView.Content = group;

			// Set up scroll bars
			diagramView.HScrollBar = ScrollBarVisibility.Visible;
			diagramView.VScrollBar = ScrollBarVisibility.Visible;

			// Allow zoom to fit
			diagramView.MinimumZoom = 0.1f;
			diagramView.MaximumZoom = 100000.0f;

			this.Name = "";
		}

		/// <summary>
		/// Removes the layer's link to the document content before the components are disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				_layer.Content = null;

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiagramPageSetupDialog));
            diagramView = new DiagramView();
            diagramPage = new TabPage();
            groupBox1 = new GroupBox();
            _alignmentComboBox = new ComboBox();
            _rowsUpDown = new NumericUpDown();
            _zoomRadioButton = new RadioButton();
            _columnsRadioButton = new RadioButton();
            _zoomUpDown = new NumericUpDown();
            _columnsUpDown = new NumericUpDown();
            label8 = new Label();
            label7 = new Label();
            label1 = new Label();
            label6 = new Label();
            _dateRangeGroupBox = new GroupBox();
            groupBox2 = new GroupBox();
            button4 = new Button();
            button2 = new Button();
            button3 = new Button();
            _printRangeAreaRadio = new RadioButton();
            _rangeBottom = new NumericUpDown();
            _rangeRight = new NumericUpDown();
            _rangeTop = new NumericUpDown();
            _rangeLeft = new NumericUpDown();
            _printRangeAllRadio = new RadioButton();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            helpProvider = new HelpProvider();
            toolTip1 = new ToolTip(this.components);
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagramView)).BeginInit();
            this.diagramPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rowsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._zoomUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._columnsUpDown)).BeginInit();
            this._dateRangeGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rangeBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeLeft)).BeginInit();
            this.SuspendLayout();
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.diagramPage);
            helpProvider.SetShowHelp(this.tabControl, ((bool)(resources.GetObject("tabControl.ShowHelp"))));
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.SetChildIndex(this.diagramPage, 0);
            //
            // diagramView
            //
            resources.ApplyResources(this.diagramView, "diagramView");
            this.diagramView.Cursor = Cursors.Cross;
            helpProvider.SetHelpString(this.diagramView, resources.GetString("diagramView.HelpString"));
            this.diagramView.Name = "diagramView";
            helpProvider.SetShowHelp(this.diagramView, ((bool)(resources.GetObject("diagramView.ShowHelp"))));
            this.diagramView.TabStop = false;
            this.diagramView.CreateSelectionGraphic += new CreateSelectionGraphicEventHandler(diagramView_CreateSelectionGraphic);
            //
            // diagramPage
            //
            this.diagramPage.Controls.Add(this.groupBox1);
            this.diagramPage.Controls.Add(this._dateRangeGroupBox);
            resources.ApplyResources(this.diagramPage, "diagramPage");
            this.diagramPage.Name = "diagramPage";
            helpProvider.SetShowHelp(this.diagramPage, ((bool)(resources.GetObject("diagramPage.ShowHelp"))));
            this.diagramPage.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this._alignmentComboBox);
            this.groupBox1.Controls.Add(this._rowsUpDown);
            this.groupBox1.Controls.Add(this._zoomRadioButton);
            this.groupBox1.Controls.Add(this._columnsRadioButton);
            this.groupBox1.Controls.Add(this._zoomUpDown);
            this.groupBox1.Controls.Add(this._columnsUpDown);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Name = "groupBox1";
            helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            //
            // _alignmentComboBox
            //
            this._alignmentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this._alignmentComboBox.FormattingEnabled = true;
            helpProvider.SetHelpString(this._alignmentComboBox, resources.GetString("_alignmentComboBox.HelpString"));
            this._alignmentComboBox.Items.AddRange(new object[] {
				resources.GetString("_alignmentComboBox.Items"),
				resources.GetString("_alignmentComboBox.Items1"),
				resources.GetString("_alignmentComboBox.Items2"),
				resources.GetString("_alignmentComboBox.Items3"),
				resources.GetString("_alignmentComboBox.Items4"),
				resources.GetString("_alignmentComboBox.Items5"),
				resources.GetString("_alignmentComboBox.Items6"),
				resources.GetString("_alignmentComboBox.Items7"),
				resources.GetString("_alignmentComboBox.Items8")});
            resources.ApplyResources(this._alignmentComboBox, "_alignmentComboBox");
            this._alignmentComboBox.Name = "_alignmentComboBox";
            helpProvider.SetShowHelp(this._alignmentComboBox, ((bool)(resources.GetObject("_alignmentComboBox.ShowHelp"))));
            //
            // _rowsUpDown
            //
            helpProvider.SetHelpString(this._rowsUpDown, resources.GetString("_rowsUpDown.HelpString"));
            resources.ApplyResources(this._rowsUpDown, "_rowsUpDown");
            this._rowsUpDown.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
            this._rowsUpDown.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rowsUpDown.Name = "_rowsUpDown";
            helpProvider.SetShowHelp(this._rowsUpDown, ((bool)(resources.GetObject("_rowsUpDown.ShowHelp"))));
            this._rowsUpDown.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rowsUpDown.ValueChanged += new EventHandler(Rows_ValueChanged);
            //
            // _zoomRadioButton
            //
            resources.ApplyResources(this._zoomRadioButton, "_zoomRadioButton");
            this._zoomRadioButton.BackColor = Color.Transparent;
            helpProvider.SetHelpString(this._zoomRadioButton, resources.GetString("_zoomRadioButton.HelpString"));
            this._zoomRadioButton.Name = "_zoomRadioButton";
            helpProvider.SetShowHelp(this._zoomRadioButton, ((bool)(resources.GetObject("_zoomRadioButton.ShowHelp"))));
            this._zoomRadioButton.UseVisualStyleBackColor = false;
            this._zoomRadioButton.CheckedChanged += new EventHandler(PrintZoomControl_ValueChanged);
            //
            // _columnsRadioButton
            //
            resources.ApplyResources(this._columnsRadioButton, "_columnsRadioButton");
            this._columnsRadioButton.BackColor = Color.Transparent;
            this._columnsRadioButton.Checked = true;
            helpProvider.SetHelpString(this._columnsRadioButton, resources.GetString("_columnsRadioButton.HelpString"));
            this._columnsRadioButton.Name = "_columnsRadioButton";
            helpProvider.SetShowHelp(this._columnsRadioButton, ((bool)(resources.GetObject("_columnsRadioButton.ShowHelp"))));
            this._columnsRadioButton.TabStop = true;
            this._columnsRadioButton.UseVisualStyleBackColor = false;
            this._columnsRadioButton.CheckedChanged += new EventHandler(PrintZoomControl_ValueChanged);
            //
            // _zoomUpDown
            //
            helpProvider.SetHelpString(this._zoomUpDown, resources.GetString("_zoomUpDown.HelpString"));
            this._zoomUpDown.Increment = new decimal(new int[] {
				25,
				0,
				0,
				0});
            resources.ApplyResources(this._zoomUpDown, "_zoomUpDown");
            this._zoomUpDown.Maximum = new decimal(new int[] {
				10000,
				0,
				0,
				0});
            this._zoomUpDown.Minimum = new decimal(new int[] {
				10,
				0,
				0,
				0});
            this._zoomUpDown.Name = "_zoomUpDown";
            helpProvider.SetShowHelp(this._zoomUpDown, ((bool)(resources.GetObject("_zoomUpDown.ShowHelp"))));
            this._zoomUpDown.Value = new decimal(new int[] {
				100,
				0,
				0,
				0});
            this._zoomUpDown.ValueChanged += new EventHandler(Zoom_ValueChanged);
            //
            // _columnsUpDown
            //
            helpProvider.SetHelpString(this._columnsUpDown, resources.GetString("_columnsUpDown.HelpString"));
            resources.ApplyResources(this._columnsUpDown, "_columnsUpDown");
            this._columnsUpDown.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
            this._columnsUpDown.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._columnsUpDown.Name = "_columnsUpDown";
            helpProvider.SetShowHelp(this._columnsUpDown, ((bool)(resources.GetObject("_columnsUpDown.ShowHelp"))));
            this._columnsUpDown.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._columnsUpDown.ValueChanged += new EventHandler(Columns_ValueChanged);
            //
            // label8
            //
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = Color.Transparent;
            this.label8.Name = "label8";
            helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            //
            // label7
            //
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = Color.Transparent;
            this.label7.Name = "label7";
            helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = Color.Transparent;
            this.label6.Name = "label6";
            helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            //
            // _dateRangeGroupBox
            //
            resources.ApplyResources(this._dateRangeGroupBox, "_dateRangeGroupBox");
            this._dateRangeGroupBox.BackColor = Color.Transparent;
            this._dateRangeGroupBox.Controls.Add(this.groupBox2);
            this._dateRangeGroupBox.Controls.Add(this._printRangeAreaRadio);
            this._dateRangeGroupBox.Controls.Add(this._rangeBottom);
            this._dateRangeGroupBox.Controls.Add(this._rangeRight);
            this._dateRangeGroupBox.Controls.Add(this._rangeTop);
            this._dateRangeGroupBox.Controls.Add(this._rangeLeft);
            this._dateRangeGroupBox.Controls.Add(this._printRangeAllRadio);
            this._dateRangeGroupBox.Controls.Add(this.label5);
            this._dateRangeGroupBox.Controls.Add(this.label4);
            this._dateRangeGroupBox.Controls.Add(this.label3);
            this._dateRangeGroupBox.Controls.Add(this.label2);
            this._dateRangeGroupBox.Name = "_dateRangeGroupBox";
            helpProvider.SetShowHelp(this._dateRangeGroupBox, ((bool)(resources.GetObject("_dateRangeGroupBox.ShowHelp"))));
            this._dateRangeGroupBox.TabStop = false;
            //
            // groupBox2
            //
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.diagramView);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Name = "groupBox2";
            helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            //
            // button4
            //
            this.button4.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.button4, "button4");
            helpProvider.SetHelpString(this.button4, resources.GetString("button4.HelpString"));
            this.button4.Image = ILOG.Diagrammer.Properties.Resources.ZoomOut;
            this.button4.Name = "button4";
            helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.button4.TabStop = false;
            this.toolTip1.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(button4_Click);
            //
            // button2
            //
            this.button2.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.button2, "button2");
            helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.button2.Image = ILOG.Diagrammer.Properties.Resources.ZoomToFit;
            this.button2.Name = "button2";
            helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.button2.TabStop = false;
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(button2_Click);
            //
            // button3
            //
            this.button3.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.button3, "button3");
            helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
            this.button3.Image = ILOG.Diagrammer.Properties.Resources.ZoomIn;
            this.button3.Name = "button3";
            helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.button3.TabStop = false;
            this.toolTip1.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(button3_Click);
            //
            // _printRangeAreaRadio
            //
            resources.ApplyResources(this._printRangeAreaRadio, "_printRangeAreaRadio");
            this._printRangeAreaRadio.BackColor = Color.Transparent;
            helpProvider.SetHelpString(this._printRangeAreaRadio, resources.GetString("_printRangeAreaRadio.HelpString"));
            this._printRangeAreaRadio.Name = "_printRangeAreaRadio";
            helpProvider.SetShowHelp(this._printRangeAreaRadio, ((bool)(resources.GetObject("_printRangeAreaRadio.ShowHelp"))));
            this._printRangeAreaRadio.UseVisualStyleBackColor = false;
            this._printRangeAreaRadio.CheckedChanged += new EventHandler(PrintRangeControl_ValueChanged);
            //
            // _rangeBottom
            //
            this._rangeBottom.DecimalPlaces = 1;
            helpProvider.SetHelpString(this._rangeBottom, resources.GetString("_rangeBottom.HelpString"));
            resources.ApplyResources(this._rangeBottom, "_rangeBottom");
            this._rangeBottom.Maximum = new decimal(new int[] {
				10000000,
				0,
				0,
				0});
            this._rangeBottom.Minimum = new decimal(new int[] {
				10000000,
				0,
				0,
				-2147483648});
            this._rangeBottom.Name = "_rangeBottom";
            helpProvider.SetShowHelp(this._rangeBottom, ((bool)(resources.GetObject("_rangeBottom.ShowHelp"))));
            this._rangeBottom.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rangeBottom.ValueChanged += new EventHandler(Range_ValueChanged);
            //
            // _rangeRight
            //
            this._rangeRight.DecimalPlaces = 1;
            helpProvider.SetHelpString(this._rangeRight, resources.GetString("_rangeRight.HelpString"));
            resources.ApplyResources(this._rangeRight, "_rangeRight");
            this._rangeRight.Maximum = new decimal(new int[] {
				10000000,
				0,
				0,
				0});
            this._rangeRight.Minimum = new decimal(new int[] {
				10000000,
				0,
				0,
				-2147483648});
            this._rangeRight.Name = "_rangeRight";
            helpProvider.SetShowHelp(this._rangeRight, ((bool)(resources.GetObject("_rangeRight.ShowHelp"))));
            this._rangeRight.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rangeRight.ValueChanged += new EventHandler(Range_ValueChanged);
            //
            // _rangeTop
            //
            this._rangeTop.DecimalPlaces = 1;
            helpProvider.SetHelpString(this._rangeTop, resources.GetString("_rangeTop.HelpString"));
            resources.ApplyResources(this._rangeTop, "_rangeTop");
            this._rangeTop.Maximum = new decimal(new int[] {
				10000000,
				0,
				0,
				0});
            this._rangeTop.Minimum = new decimal(new int[] {
				10000000,
				0,
				0,
				-2147483648});
            this._rangeTop.Name = "_rangeTop";
            helpProvider.SetShowHelp(this._rangeTop, ((bool)(resources.GetObject("_rangeTop.ShowHelp"))));
            this._rangeTop.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rangeTop.ValueChanged += new EventHandler(Range_ValueChanged);
            //
            // _rangeLeft
            //
            this._rangeLeft.DecimalPlaces = 1;
            helpProvider.SetHelpString(this._rangeLeft, resources.GetString("_rangeLeft.HelpString"));
            resources.ApplyResources(this._rangeLeft, "_rangeLeft");
            this._rangeLeft.Maximum = new decimal(new int[] {
				10000000,
				0,
				0,
				0});
            this._rangeLeft.Minimum = new decimal(new int[] {
				10000000,
				0,
				0,
				-2147483648});
            this._rangeLeft.Name = "_rangeLeft";
            helpProvider.SetShowHelp(this._rangeLeft, ((bool)(resources.GetObject("_rangeLeft.ShowHelp"))));
            this._rangeLeft.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
            this._rangeLeft.ValueChanged += new EventHandler(Range_ValueChanged);
            //
            // _printRangeAllRadio
            //
            resources.ApplyResources(this._printRangeAllRadio, "_printRangeAllRadio");
            this._printRangeAllRadio.BackColor = Color.Transparent;
            this._printRangeAllRadio.Checked = true;
            helpProvider.SetHelpString(this._printRangeAllRadio, resources.GetString("_printRangeAllRadio.HelpString"));
            this._printRangeAllRadio.Name = "_printRangeAllRadio";
            helpProvider.SetShowHelp(this._printRangeAllRadio, ((bool)(resources.GetObject("_printRangeAllRadio.ShowHelp"))));
            this._printRangeAllRadio.TabStop = true;
            this._printRangeAllRadio.UseVisualStyleBackColor = false;
            this._printRangeAllRadio.CheckedChanged += new EventHandler(PrintRangeControl_ValueChanged);
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = Color.Transparent;
            this.label5.Name = "label5";
            helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.Name = "label4";
            helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.Name = "label3";
            helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.Name = "label2";
            helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            //
            // DiagramPageSetupDialog
            //
            resources.ApplyResources(this, "$this");
            this.Name = "DiagramPageSetupDialog";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagramView)).EndInit();
            this.diagramPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rowsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._zoomUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._columnsUpDown)).EndInit();
            this._dateRangeGroupBox.ResumeLayout(false);
            this._dateRangeGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._rangeBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rangeLeft)).EndInit();
            this.ResumeLayout(false);

        }

        public new Size ClientSize {
            get {
                return base.ClientSize;
            }
            set {
                base.ClientSize = value;
            }
        }

        /// <summary>
        /// The designer serializes ClientSize only when it differs from the size stored in the
        /// "$this.ClientSize" resource.
        /// </summary>
        private bool ShouldSerializeClientSize() {
            // Return 'true' in case the value differs from the default value.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagramPageSetupDialog));
            return !this.ClientSize.Equals(((System.Drawing.Size)(resources.GetObject("$this.ClientSize"))));
        }

		#endregion

        /// <summary>
        /// Hidden from the property grid; ShouldSerializeAutoScaleBaseSize returns false, so the
        /// designer never writes it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Size AutoScaleBaseSize {
            get {
                return base.AutoScaleBaseSize;
            }
            set {
                base.AutoScaleBaseSize = value;
            }
        }

        private bool ShouldSerializeAutoScaleBaseSize() {
            // Return 'true' in case the value differs from the default value.
            return false;
        }

        [Browsable(true)]
        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// The designer serializes Text only when it differs from the localized "$this.Text"
        /// resource string.
        /// </summary>
        private bool ShouldSerializeText() {
            // Return 'true' in case the value differs from the default value.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagramPageSetupDialog));
            return ((Text.Equals(resources.GetString("$this.Text"))) == false);
        }

        [Category("Data"),
        LocalizedDescription("DiagramPageSetupDialog_DocumentDescription"),
        Browsable(true),
        DefaultValue((string)null)]
        new public DiagramPrintDocument Document 
        {
            get
            {
                // Casts the base document; if the base holds a document of another type, the cast
                // throws InvalidCastException.
                return (DiagramPrintDocument)base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

		// Set up the dialog for the specified document
		protected override void Initialize()
		{
			// The base setup runs first; the diagram settings below need both a document and its
			// content, or a NullReferenceException is thrown.
			base.Initialize();

			// Get diagram document
			if (Document == null || Document.Content == null)
				throw new NullReferenceException("Document cannot be null !");

			// Load layout
			_layer.Content = Document.Content;
			// Giving the view the content bounds lets ShowAll fit the whole diagram into the view.
			diagramView.ContentBounds = Document.Content.Bounds;
			diagramView.ShowAll();

			// Initialize print range
			_printAll = Document.PrintAll;
			// The settings are copied into fields, so the document stays unchanged until
			// SetUpDocument runs.
			_contentsPrintArea = Document.ContentPrintArea;

			// Initialize print layout
			_rows = Document.Rows;
			_columns = Document.Columns;
			_autoZoom = Document.AutoZoom;
			_zoom = Document.Zoom;
			_contentsAlignment = Document.ContentAlignment;

			// Display settings
			UpdateDialog();
		}

		/// <summary>
		/// Detaching the content on close and attaching it again in OnShown lets the same dialog be
		/// shown again for the same or another document.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Set off diagram on page setup objects once closed
			_layer.Content = null;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);
			if (Document == null || Document.Content == null)
				throw new NullReferenceException("Document cannot be null !");
			// Load layout
			_layer.Content = Document.Content;
			diagramView.ContentBounds = Document.Content.Bounds;
		}

		protected override void SetUpDocument()
		{
			// The base saves its own settings first, then the diagram settings are written.
			base.SetUpDocument();
			// Save settings
			UpdateDocument();
		}

		/// <summary>
		/// Reads the controls rather than the fields; the two are kept equal by the handlers and
		/// UpdateDialog.
		/// </summary>
		private void UpdateDocument()
		{
			// Save print layout
			Document.Columns = (int)_columnsUpDown.Value;
			Document.Rows = (int)_rowsUpDown.Value;
			Document.ContentPrintArea = GetContentPrintAreaFromFields();
			Document.PrintAll = _printRangeAllRadio.Checked;
			Document.AutoZoom = _columnsRadioButton.Checked;
			// Converts the percentage to a factor, so 150 becomes 1.5.
			Document.Zoom = (float)(_zoomUpDown.Value / 100);
			Document.ContentAlignment = GetAlignmentFromIndex(_alignmentComboBox.SelectedIndex);
		}

		// Tell which settings are active in dialog
		void UpdateDialog()
		{
			// Setting control values in code raises their ValueChanged and CheckedChanged events.
			// The flag makes those handlers return at once, so they do not overwrite fields with
			// half-updated values. The finally block clears the flag even if an update throws.
			if (_updatingDialog)
				return;
			_updatingDialog = true;
			try
			{
				UpdatePrintRangeFields();
				UpdatePrintZoomFields();
			}
			finally
			{
				_updatingDialog = false;
			}
		}

		private void UpdatePrintRangeFields()
		{
			_printRangeAllRadio.Checked = _printAll;
			_printRangeAreaRadio.Checked = !_printAll;

			// Update range fields
			try
			{
				// A Value outside the control's range of ±10,000,000, or a coordinate that cannot
				// convert to decimal, throws; the empty catch then skips the remaining fields.
				_rangeLeft.Value = (decimal)_contentsPrintArea.Left;
				_rangeTop.Value = (decimal)_contentsPrintArea.Top;
				_rangeRight.Value = (decimal)_contentsPrintArea.Right;
				_rangeBottom.Value = (decimal)_contentsPrintArea.Bottom;
			}
			catch (System.Exception)
			{
			}

			// Update print area object
			_printAreaObject.Bounds = _contentsPrintArea;
			// The rectangle is hidden when everything is printed or when the area has no size.
			_printAreaObject.Visibility
				= (_printAll || _contentsPrintArea.IsEmpty)
				? Visibility.Hidden : Visibility.Visible;

			// Update selection object
			diagramView.Selection.SetSelectedObjects(new GraphicObject[] { _printAreaObject });

			// Enable ZOOM buttons
			button2.Enabled = !_printAll;
			button3.Enabled = !_printAll;
			button4.Enabled = !_printAll;

			// Update range fields
			_rangeLeft.Enabled = !_printAll;
			_rangeTop.Enabled = !_printAll;
			_rangeRight.Enabled = !_printAll;
			_rangeBottom.Enabled = !_printAll;
			diagramView.Enabled = !_printAll;
		}

		/// <summary>
		/// Maps an alignment to its list position in reading order: top row 0–2, middle row 3–5,
		/// bottom row 6–8. Any value not listed, including BottomRight, gives 8.
		/// </summary>
		private static int GetIndexFromAlignment(System.Drawing.ContentAlignment alignment)
		{
			switch (alignment)
			{
				case System.Drawing.ContentAlignment.TopLeft: return 0;
				case System.Drawing.ContentAlignment.TopCenter: return 1;
				case System.Drawing.ContentAlignment.TopRight: return 2;
				case System.Drawing.ContentAlignment.MiddleLeft: return 3;
				case System.Drawing.ContentAlignment.MiddleCenter: return 4;
				case System.Drawing.ContentAlignment.MiddleRight: return 5;
				case System.Drawing.ContentAlignment.BottomLeft: return 6;
				case System.Drawing.ContentAlignment.BottomCenter: return 7;
				default: return 8;
			}
		}

		/// <summary>
		/// Inverse of GetIndexFromAlignment. Any index outside 0–7, including -1 when nothing is
		/// selected, gives BottomRight.
		/// </summary>
		private static System.Drawing.ContentAlignment GetAlignmentFromIndex(int index)
		{
			switch (index)
			{
				case 0: return System.Drawing.ContentAlignment.TopLeft;
				case 1: return System.Drawing.ContentAlignment.TopCenter;
				case 2: return System.Drawing.ContentAlignment.TopRight;
				case 3: return System.Drawing.ContentAlignment.MiddleLeft;
				case 4: return System.Drawing.ContentAlignment.MiddleCenter;
				case 5: return System.Drawing.ContentAlignment.MiddleRight;
				case 6: return System.Drawing.ContentAlignment.BottomLeft;
				case 7: return System.Drawing.ContentAlignment.BottomCenter;
				default: return System.Drawing.ContentAlignment.BottomRight;
			}
		}

		private void UpdatePrintZoomFields()
		{
			// Update columns ... fields
			_columnsUpDown.Value = (decimal)_columns;
			_rowsUpDown.Value = (decimal)_rows;
			// Converts the factor to a percentage, so 1.5 becomes 150.
			_zoomUpDown.Value = (decimal)(_zoom * 100.0f);
			_zoomRadioButton.Checked = !_autoZoom;
			_columnsRadioButton.Checked = _autoZoom;
			// In fixed-zoom mode only the zoom field is active; in columns/rows mode only the
			// columns and rows fields are active.
			_zoomUpDown.Enabled = !_autoZoom;
			_columnsUpDown.Enabled = _autoZoom;
			_rowsUpDown.Enabled = _autoZoom;
			_alignmentComboBox.SelectedIndex = GetIndexFromAlignment(_contentsAlignment);
		}

		// Enumerate GUI event handlers

		// Manage print range
		private Rectangle2D GetContentPrintAreaFromFields()
		{
			float left = (float)_rangeLeft.Value;
			float top = (float)_rangeTop.Value;
			float right = (float)_rangeRight.Value;
			float bottom = (float)_rangeBottom.Value;
			// Negative extents are clamped to zero. For example, left 50 and right 30 give a width
			// of 0, which hides the rectangle through IsEmpty.
			float width = System.Math.Max(0.0f, right - left);
			float height = System.Math.Max(0.0f, bottom - top);
			Rectangle2D b = new Rectangle2D(left, top, width, height);
			
			return b;
		}

		/// <summary>
		/// Both zoom-mode radio buttons are wired here, so one click can raise this handler twice.
		/// Each call reads the same Checked state, so the second call changes nothing.
		/// </summary>
		private void PrintZoomControl_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;

			// Set flags
			_autoZoom = _columnsRadioButton.Checked;
			UpdateDialog();
		}

		private void PrintRangeControl_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;

            // Set flags
            _printAll = _printRangeAllRadio.Checked;
			// ShowAll runs after the view has been disabled, so the whole document is displayed
			// while print-all is chosen.
			UpdateDialog();
            if (_printAll)
            {
                // Force to display whole document
                diagramView.ShowAll();
            }
		}

		private void _printAreaObject_Changed(object sender, GraphicChangeEventArgs arg)
		{
			if (_updatingDialog)
				return;
			// Only geometry changes are copied; other changes are ignored, and changes made inside
			// UpdateDialog are already filtered out by the guard.
			if (arg.IsGeometryChangeEvent)
			{
				// Changed with interactor
				_contentsPrintArea = _printAreaObject.Bounds;
				UpdateDialog();
			}
		}

		private void Range_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;
			// All four fields are read again, so changing a single field rebuilds the whole
			// rectangle.
			_contentsPrintArea = GetContentPrintAreaFromFields();
			UpdateDialog();
		}

		private void Columns_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;
			_columns = (int)_columnsUpDown.Value;
			UpdateDialog();
		}

		private void Rows_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;
			_rows = (int)_rowsUpDown.Value;
			UpdateDialog();
		}

		private void Zoom_ValueChanged(object sender, EventArgs e)
		{
			if (_updatingDialog)
				return;
			// Converts the percentage to a factor, so 250 becomes 2.5.
			_zoom = (float)_zoomUpDown.Value / 100.0f;
			UpdateDialog();
		}

		private void diagramView_CreateSelectionGraphic(object sender, CreateSelectionGraphicEventArgs e)
		{
			// Replaces the default selection graphic of the print area rectangle with a
			// PrintPreviewSelectionGraphic.
			e.SelectionGraphic = new PrintPreviewSelectionGraphic(e.GraphicObject);
		}

		/// <summary>
		/// This button shows the ZoomToFit image and fits the whole content into the view.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			diagramView.ShowAll();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			diagramView.ZoomIn();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			diagramView.ZoomOut();
		}

		/// <summary>
		/// Set only while UpdateDialog runs; every handler checks it so that changes made in code
		/// are not echoed back.
		/// </summary>
		bool _updatingDialog;
	}

}
