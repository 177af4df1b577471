/*
 * A modal Windows Forms dialog that edits the style of a diagram link: the stroke's fill, dash,
 * compound array and width, the corner radius, the shape type, and the start and end arrows with
 * their size, fill and stroke. Setting Link stores a private clone, points the property grid at
 * it, and loads the General page controls from it. Each control's ValueChanged handler calls
 * UpdateLink, which writes every control value back onto that same clone. The _canUpdateLink flag
 * blocks these write-backs while controls are being loaded. The caller reads the result with
 * CopyTo.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// These attributes let the dialog be placed from the toolbox with a localized description and
    /// a design-time designer, and they assert UI, reflection and security permissions for its
    /// code.
    /// </summary>
    [
        ToolboxItem(true),
        DesignTimeVisible(true),
        System.ComponentModel.Designer("ILOG.Diagrammer.Design.DialogDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340"),
    LocalizedDescription("FormatLinkDialog_Description"),
    UIPermissionAttribute(SecurityAction.Assert, Unrestricted = true),
    ReflectionPermissionAttribute(SecurityAction.Assert, Unrestricted = true),
    SecurityPermissionAttribute(SecurityAction.Assert, Unrestricted = true)
    ]
    public class FormatLinkDialog : System.Windows.Forms.Form
    {
        ///////////////////////////////////////////////////////////////////////
        //
        // Properties
        //
        ///////////////////////////////////////////////////////////////////////

        [LocalizedCategory("Behavior"),
        DefaultValue(true),
        LocalizedDescription("FormatLinkDialog_ShowAdvancedPageDescription")]
        public bool ShowAdvancedPage
        {
            // Whether the advanced page shows depends on whether its tab is currently in the
            // notebook, not on a stored flag.
            get { return notebook.TabPages.Contains(advancedFillPage); }
            set
            {
                // The tab is added or removed only when the value changes, so the same page is
                // never added twice.
                if (value != ShowAdvancedPage)
                {
                    if (value)
                        notebook.TabPages.Add(advancedFillPage);
                    else
                        notebook.TabPages.Remove(advancedFillPage);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Link Link
        {
            get { return _link; }
            set
            {
                // A null value gives a fresh Link. Any other link is cloned, so the caller's
                // object stays untouched until CopyTo is called.
                if (value == null)
                    value = new Link();
                else
                {
                    value = (Link)value.Clone();
                    if (value.Stroke == null)
                        value.Stroke = (Stroke)Link._defaultStroke.Clone();
                }
                // The stroke is cloned once more, so _link holds a Stroke instance created here.
                // UpdateLink and the property grid then change that instance in place.
                value.Stroke = value.Stroke.Clone() as Stroke;
                _link = value;
                // The grid is bound before the General page is loaded, so both views show the same
                // object.
                propertyGrid1.SelectedObject = _link;
                FillGeneralPage();
            }
        }
        
        ///////////////////////////////////////////////////////////////////////
        //
        // Methods
        //
        ///////////////////////////////////////////////////////////////////////

        public void CopyTo(Link link)
        {
            // Only style properties are copied from the dialog's working copy onto the target
            // link.
            _link.CopyStylePropertiesTo(link);
        }


        ///////////////////////////////////////////////////////////////////////
        //
        // Implementation
        //
        ///////////////////////////////////////////////////////////////////////

        bool _canUpdateLink;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the dialog's working copy, edited by both pages. After the constructor it is
        /// never null, because the Link setter replaces null with a new Link.
        /// </summary>
        Link _link;
        System.Windows.Forms.Button CancelBtn;
        System.Windows.Forms.Button OkBtn;
        System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.TabControl notebook;
        private System.Windows.Forms.TabPage generalPage;
        private System.Windows.Forms.TabPage advancedFillPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private GenericValueEditor dashEditor;
        private GenericValueEditor styleEditor;
        private GenericValueEditor endStyleEditor;
        private GenericValueEditor beginStyleEditor;
        private GenericValueEditor colorEditor;
        private NumericUpDown widthEditor;
        private GroupBox groupBox1;
        private Label label6;
        private GroupBox groupBox2;
        private Label label8;
        private GenericValueEditor shapeEditor;
        private Label label9;
        private GenericValueEditor endSizeEditor;
        private GenericValueEditor beginSizeEditor;
        private Label label11;
        private Label label10;
        private Label label12;
        private NumericUpDown radiusEditor;
        private GenericValueEditor endStrokeEditor;
        private GenericValueEditor endFillEditor;
        private GenericValueEditor beginStrokeEditor;
        private GenericValueEditor beginFillEditor;
        private Label label16;
        private Label label14;
        private Label label15;
        private Label label13;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Each GenericValueEditor gets the type it edits. Most also take the UITypeEditor from the
        /// matching Stroke or Link property descriptor, so their drop-downs behave like the
        /// property grid's. The fill and stroke editors get only their type. _canUpdateLink keeps
        /// its default of false until the end, so UpdateLink ignores value changes while _link is
        /// being set up.
        /// </summary>
        public FormatLinkDialog()
        {
            InitializeComponent();
            this.colorEditor.EditedType = typeof(Fill);
            this.dashEditor.EditedType = typeof(DashStyle);
            this.dashEditor.Editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(Stroke))["DashStyle"].GetEditor(typeof(UITypeEditor));
            this.styleEditor.EditedType = typeof(float[]);
            this.styleEditor.Editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(Stroke))["CompoundArray"].GetEditor(typeof(UITypeEditor));
            this.styleEditor.Converter = new CompoundArrayConverter();
            this.beginStyleEditor.EditedType = typeof(LinkArrow);
            this.beginStyleEditor.Editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(Link))["StartArrow"].GetEditor(typeof(UITypeEditor));
            this.beginStyleEditor.Converter = new LinkArrowConverter();
            this.endStyleEditor.EditedType = typeof(LinkArrow);
            this.endStyleEditor.Editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(Link))["EndArrow"].GetEditor(typeof(UITypeEditor));
            this.endStyleEditor.Converter = new LinkArrowConverter();
            this.shapeEditor.EditedType = typeof(LinkShapeType);
            this.shapeEditor.Editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(Link))["ShapeType"].GetEditor(typeof(UITypeEditor));
            this.shapeEditor.Converter = TypeDescriptor.GetProperties(typeof(Link))["ShapeType"].Converter;
            this.beginSizeEditor.EditedType = typeof(Size2D);
            // The arrow size editors receive the matching style editor, so they can use whichever
            // arrow is chosen there.
            this.beginSizeEditor.Editor = new ArrowSizeEditor(true, this.beginStyleEditor);
            this.beginSizeEditor.Converter = new ArrowSizeConverter();
            this.endSizeEditor.EditedType = typeof(Size2D);
            this.endSizeEditor.Editor = new ArrowSizeEditor(false, this.endStyleEditor);
            this.endSizeEditor.Converter = new ArrowSizeConverter();
            this.beginFillEditor.EditedType = typeof(Fill);
            this.endFillEditor.EditedType = typeof(Fill);
            this.beginStrokeEditor.EditedType = typeof(Stroke);
            this.endStrokeEditor.EditedType = typeof(Stroke);
            this.Link = new Link();
            FillGeneralPage();
            _canUpdateLink = true;
            // The advanced grid lists only properties marked both as style properties and as
            // browsable.
            propertyGrid1.BrowsableAttributes = new AttributeCollection(new Attribute[] { StylePropertyAttribute.Yes, BrowsableAttribute.Yes });
        }


        /// <summary>
        /// The flag is cleared because assigning each control's Value raises ValueChanged. Without
        /// it, UpdateLink would write half-loaded values back onto _link. The finally block
        /// restores the flag even if an assignment throws.
        /// </summary>
        void FillGeneralPage()
        {
            _canUpdateLink = false;
            try
            {
                colorEditor.Value = _link.Stroke.Fill;
                dashEditor.Value = _link.Stroke.DashStyle;
                styleEditor.Value = _link.Stroke.CompoundArray;
                shapeEditor.Value = _link.ShapeType;
                // NumericUpDown rejects values outside its Minimum and Maximum range, so a radius
                // or width above 1000 throws here.
                radiusEditor.Value = (decimal)_link.Radius;
                widthEditor.Value = (decimal)_link.Stroke.Width;
                beginStyleEditor.Value = _link.StartArrow;
                endStyleEditor.Value = _link.EndArrow;
                // The enabled state is set from the arrow choice before the size, fill and stroke
                // editors are filled.
                CheckEditorState();
                if (beginStyleEditor.Value != null)
                {
                    beginSizeEditor.Value = _link.StartArrow.Size;
                    if (_link.StartArrow is ShapeArrow)
                    {
                        beginFillEditor.Value = ((ShapeArrow)_link.StartArrow).Fill;
                        beginStrokeEditor.Value = ((ShapeArrow)_link.StartArrow).Stroke;
                    }
                    else
                    {
                        // A non-shape arrow has no fill or stroke of its own. The editors show the
                        // ShapeArrow defaults instead, ready in case a shape arrow is picked
                        // later.
                        beginFillEditor.Value = ShapeArrow.DefaultFill;
                        beginStrokeEditor.Value = ShapeArrow.DefaultStroke;
                    }
                }
                else
                {
                    // With no start arrow, all three arrow editors fall back to the defaults.
                    beginSizeEditor.Value = LinkArrow.DefaultSize;
                    beginFillEditor.Value = ShapeArrow.DefaultFill;
                    beginStrokeEditor.Value = ShapeArrow.DefaultStroke;
                }
                if (endStyleEditor.Value != null)
                {
                    endSizeEditor.Value = _link.EndArrow.Size;
                    if (_link.EndArrow is ShapeArrow)
                    {
                        endFillEditor.Value = ((ShapeArrow)_link.EndArrow).Fill;
                        endStrokeEditor.Value = ((ShapeArrow)_link.EndArrow).Stroke;
                    }
                    else
                    {
                        endFillEditor.Value = ShapeArrow.DefaultFill;
                        endStrokeEditor.Value = ShapeArrow.DefaultStroke;
                    }
                }
                else
                {
                    endSizeEditor.Value = LinkArrow.DefaultSize;
                    endFillEditor.Value = ShapeArrow.DefaultFill;
                    endStrokeEditor.Value = ShapeArrow.DefaultStroke;
                }
            }
            finally
            {
                _canUpdateLink = true;
            }
        }

        /// <summary>
        /// The size, fill and stroke editors for each end are enabled only while an arrow is chosen
        /// for that end.
        /// </summary>
        void CheckEditorState()
        {
            bool enable1 = beginStyleEditor.Value != null;
            bool enable2 = endStyleEditor.Value != null;
            
            beginSizeEditor.Enabled = enable1;
            endSizeEditor.Enabled = enable2;
            beginFillEditor.Enabled = enable1;
            endFillEditor.Enabled = enable2;
            beginStrokeEditor.Enabled = enable1;
            endStrokeEditor.Enabled = enable2;
        }

        /// <summary>
        /// Every call rebuilds the whole stroke and both arrows from all the controls, not only
        /// from the control that changed.
        /// </summary>
        void UpdateLink()
        {
            if (!_canUpdateLink)
                return;

            // The stroke can be null here if it was cleared through the advanced property grid.
            if (_link.Stroke == null)
                _link.Stroke = (Stroke)Link._defaultStroke.Clone();
            _link.Stroke.Fill = colorEditor.Value as Fill;
            _link.Stroke.DashStyle = (DashStyle)dashEditor.Value;
            _link.Stroke.CompoundArray = styleEditor.Value as float[];
            _link.Stroke.Width = (float)widthEditor.Value;
            _link.Radius = (float)radiusEditor.Value;
            _link.ShapeType = (LinkShapeType)shapeEditor.Value;

            // The style editor's arrow is cloned, so the size, fill and stroke set below change
            // the link's arrow and not the editor's value.
            LinkArrow a = beginStyleEditor.Value as LinkArrow;
            if (a != null)
            {
                _link.StartArrow = (LinkArrow)a.Clone();
                _link.StartArrow.Size = (Size2D)beginSizeEditor.Value;
                // Fill and stroke apply only to ShapeArrow. For other arrow kinds, those editors'
                // values are ignored.
                if (a is ShapeArrow)
                {
                    ((ShapeArrow)_link.StartArrow).Fill = beginFillEditor.Value as Fill;
                    ((ShapeArrow)_link.StartArrow).Stroke = beginStrokeEditor.Value as Stroke;
                }
            }
            else
                _link.StartArrow = null;

            // The end arrow follows the same steps as the start arrow.
            a = endStyleEditor.Value as LinkArrow;
            if (a != null)
            {
                _link.EndArrow = (LinkArrow)a.Clone();
                _link.EndArrow.Size = (Size2D)endSizeEditor.Value;
                if (a is ShapeArrow)
                {
                    ((ShapeArrow)_link.EndArrow).Fill = endFillEditor.Value as Fill;
                    ((ShapeArrow)_link.EndArrow).Stroke = endStrokeEditor.Value as Stroke;
                }
            }
            else
                _link.EndArrow = null;

            // Enabled states are recomputed, because choosing or clearing an arrow changes which
            // editors apply.
            CheckEditorState();
        }

        /// <summary>
        /// This handler is shared by the color, dash, compound, shape and both size editors.
        /// </summary>
        private void colorEditor_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            UpdateLink();
        }

        /// <summary>
        /// Index 0 is the General page. It is reloaded because edits in the property grid may have
        /// changed _link.
        /// </summary>
        private void notebook_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (notebook.SelectedIndex == 0)
                FillGeneralPage();
        }

        /// <summary>
        /// This handler is shared by the width and radius spinners.
        /// </summary>
        private void widthEditor_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateLink();
        }

        /// <summary>
        /// This handler is shared by the arrow style, fill and stroke editors. Both size editors
        /// are redrawn with their children, since their previews depend on the chosen arrows.
        /// </summary>
        private void beginStyleEditor_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            UpdateLink();
            beginSizeEditor.Invalidate(true);
            endSizeEditor.Invalidate(true);
        }

        /// <summary>
        /// The components container is disposed only during explicit disposal, and only if it
        /// exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout applies localized resources to each control and wires each editor to one
        /// of the three handlers above. The numeric editors get their initial Value before their
        /// handler is attached, so that assignment never calls UpdateLink.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatLinkDialog));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.notebook = new System.Windows.Forms.TabControl();
            this.generalPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radiusEditor = new System.Windows.Forms.NumericUpDown();
            this.widthEditor = new System.Windows.Forms.NumericUpDown();
            this.shapeEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.dashEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.styleEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.endStrokeEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.endFillEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.endSizeEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.beginStrokeEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.beginFillEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.endStyleEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.beginSizeEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.beginStyleEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.label12 = new System.Windows.Forms.Label();
            this.colorEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.advancedFillPage = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.notebook.SuspendLayout();
            this.generalPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiusEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthEditor)).BeginInit();
            this.advancedFillPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.AccessibleDescription = null;
            this.CancelBtn.AccessibleName = null;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackgroundImage = null;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Font = null;
            this.helpProvider1.SetHelpKeyword(this.CancelBtn, null);
            this.helpProvider1.SetHelpNavigator(this.CancelBtn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CancelBtn.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.CancelBtn, null);
            this.CancelBtn.Name = "CancelBtn";
            // 
            // OkBtn
            // 
            this.OkBtn.AccessibleDescription = null;
            this.OkBtn.AccessibleName = null;
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.BackgroundImage = null;
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Font = null;
            this.helpProvider1.SetHelpKeyword(this.OkBtn, null);
            this.helpProvider1.SetHelpNavigator(this.OkBtn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("OkBtn.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.OkBtn, null);
            this.OkBtn.Name = "OkBtn";
            //
            // propertyGrid1
            // 
            this.propertyGrid1.AccessibleDescription = null;
            this.propertyGrid1.AccessibleName = null;
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.BackgroundImage = null;
            this.propertyGrid1.CommandsVisibleIfAvailable = false;
            this.propertyGrid1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.propertyGrid1, null);
            this.helpProvider1.SetHelpNavigator(this.propertyGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("propertyGrid1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.propertyGrid1, null);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // notebook
            // 
            this.notebook.AccessibleDescription = null;
            this.notebook.AccessibleName = null;
            resources.ApplyResources(this.notebook, "notebook");
            this.notebook.BackgroundImage = null;
            this.notebook.Controls.Add(this.generalPage);
            this.notebook.Controls.Add(this.advancedFillPage);
            this.notebook.Font = null;
            this.helpProvider1.SetHelpKeyword(this.notebook, null);
            this.helpProvider1.SetHelpNavigator(this.notebook, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("notebook.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.notebook, null);
            this.notebook.Name = "notebook";
            this.notebook.SelectedIndex = 0;
            this.notebook.SelectedIndexChanged += new System.EventHandler(this.notebook_SelectedIndexChanged);
            // 
            // generalPage
            // 
            this.generalPage.AccessibleDescription = null;
            this.generalPage.AccessibleName = null;
            resources.ApplyResources(this.generalPage, "generalPage");
            this.generalPage.BackgroundImage = null;
            this.generalPage.Controls.Add(this.groupBox2);
            this.generalPage.Controls.Add(this.groupBox1);
            this.generalPage.Controls.Add(this.radiusEditor);
            this.generalPage.Controls.Add(this.widthEditor);
            this.generalPage.Controls.Add(this.shapeEditor);
            this.generalPage.Controls.Add(this.dashEditor);
            this.generalPage.Controls.Add(this.styleEditor);
            this.generalPage.Controls.Add(this.endStrokeEditor);
            this.generalPage.Controls.Add(this.endFillEditor);
            this.generalPage.Controls.Add(this.endSizeEditor);
            this.generalPage.Controls.Add(this.beginStrokeEditor);
            this.generalPage.Controls.Add(this.beginFillEditor);
            this.generalPage.Controls.Add(this.endStyleEditor);
            this.generalPage.Controls.Add(this.beginSizeEditor);
            this.generalPage.Controls.Add(this.beginStyleEditor);
            this.generalPage.Controls.Add(this.label12);
            this.generalPage.Controls.Add(this.colorEditor);
            this.generalPage.Controls.Add(this.label9);
            this.generalPage.Controls.Add(this.label2);
            this.generalPage.Controls.Add(this.label4);
            this.generalPage.Controls.Add(this.label16);
            this.generalPage.Controls.Add(this.label14);
            this.generalPage.Controls.Add(this.label3);
            this.generalPage.Controls.Add(this.label11);
            this.generalPage.Controls.Add(this.label15);
            this.generalPage.Controls.Add(this.label13);
            this.generalPage.Controls.Add(this.label7);
            this.generalPage.Controls.Add(this.label10);
            this.generalPage.Controls.Add(this.label5);
            this.generalPage.Controls.Add(this.label8);
            this.generalPage.Controls.Add(this.label6);
            this.generalPage.Controls.Add(this.label1);
            this.generalPage.Font = null;
            this.helpProvider1.SetHelpKeyword(this.generalPage, null);
            this.helpProvider1.SetHelpNavigator(this.generalPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("generalPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.generalPage, null);
            this.generalPage.Name = "generalPage";
            this.generalPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Font = null;
            this.helpProvider1.SetHelpKeyword(this.groupBox2, null);
            this.helpProvider1.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBox2, null);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.groupBox1, null);
            this.helpProvider1.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radiusEditor
            // 
            this.radiusEditor.AccessibleDescription = null;
            this.radiusEditor.AccessibleName = null;
            resources.ApplyResources(this.radiusEditor, "radiusEditor");
            this.radiusEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.radiusEditor, null);
            this.helpProvider1.SetHelpNavigator(this.radiusEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radiusEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radiusEditor, resources.GetString("radiusEditor.HelpString"));
            this.radiusEditor.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.radiusEditor.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.radiusEditor.Name = "radiusEditor";
            this.helpProvider1.SetShowHelp(this.radiusEditor, ((bool)(resources.GetObject("radiusEditor.ShowHelp"))));
            this.radiusEditor.Value = new decimal(new int[] {
            
        25,
        
        0,
        
        0,
        
        131072});
            this.radiusEditor.ValueChanged += new System.EventHandler(this.widthEditor_ValueChanged);
            // 
            // widthEditor
            // 
            this.widthEditor.AccessibleDescription = null;
            this.widthEditor.AccessibleName = null;
            resources.ApplyResources(this.widthEditor, "widthEditor");
            this.widthEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.widthEditor, null);
            this.helpProvider1.SetHelpNavigator(this.widthEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("widthEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.widthEditor, resources.GetString("widthEditor.HelpString"));
            this.widthEditor.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.widthEditor.Name = "widthEditor";
            this.helpProvider1.SetShowHelp(this.widthEditor, ((bool)(resources.GetObject("widthEditor.ShowHelp"))));
            this.widthEditor.Value = new decimal(new int[] {
            
        25,
        
        0,
        
        0,
        
        131072});
            this.widthEditor.ValueChanged += new System.EventHandler(this.widthEditor_ValueChanged);
            // 
            // shapeEditor
            // 
            this.shapeEditor.AccessibleDescription = null;
            this.shapeEditor.AccessibleName = null;
            resources.ApplyResources(this.shapeEditor, "shapeEditor");
            this.shapeEditor.BackgroundImage = null;
            this.shapeEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.shapeEditor, null);
            this.helpProvider1.SetHelpNavigator(this.shapeEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("shapeEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.shapeEditor, resources.GetString("shapeEditor.HelpString"));
            this.shapeEditor.Name = "shapeEditor";
            this.shapeEditor.PaintValueFrame = false;
            this.shapeEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.shapeEditor, ((bool)(resources.GetObject("shapeEditor.ShowHelp"))));
            this.shapeEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // dashEditor
            // 
            this.dashEditor.AccessibleDescription = null;
            this.dashEditor.AccessibleName = null;
            resources.ApplyResources(this.dashEditor, "dashEditor");
            this.dashEditor.BackgroundImage = null;
            this.dashEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.dashEditor, null);
            this.helpProvider1.SetHelpNavigator(this.dashEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dashEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dashEditor, resources.GetString("dashEditor.HelpString"));
            this.dashEditor.Name = "dashEditor";
            this.dashEditor.PaintValueFrame = false;
            this.dashEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.dashEditor, ((bool)(resources.GetObject("dashEditor.ShowHelp"))));
            this.dashEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // styleEditor
            // 
            this.styleEditor.AccessibleDescription = null;
            this.styleEditor.AccessibleName = null;
            resources.ApplyResources(this.styleEditor, "styleEditor");
            this.styleEditor.BackgroundImage = null;
            this.styleEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.styleEditor, null);
            this.helpProvider1.SetHelpNavigator(this.styleEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("styleEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.styleEditor, resources.GetString("styleEditor.HelpString"));
            this.styleEditor.Name = "styleEditor";
            this.styleEditor.PaintValueFrame = false;
            this.styleEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.styleEditor, ((bool)(resources.GetObject("styleEditor.ShowHelp"))));
            this.styleEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // endStrokeEditor
            // 
            this.endStrokeEditor.AccessibleDescription = null;
            this.endStrokeEditor.AccessibleName = null;
            resources.ApplyResources(this.endStrokeEditor, "endStrokeEditor");
            this.endStrokeEditor.BackgroundImage = null;
            this.endStrokeEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.endStrokeEditor, null);
            this.helpProvider1.SetHelpNavigator(this.endStrokeEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("endStrokeEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.endStrokeEditor, resources.GetString("endStrokeEditor.HelpString"));
            this.endStrokeEditor.Name = "endStrokeEditor";
            this.endStrokeEditor.PaintValueFrame = false;
            this.endStrokeEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.endStrokeEditor, ((bool)(resources.GetObject("endStrokeEditor.ShowHelp"))));
            this.endStrokeEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // endFillEditor
            // 
            this.endFillEditor.AccessibleDescription = null;
            this.endFillEditor.AccessibleName = null;
            resources.ApplyResources(this.endFillEditor, "endFillEditor");
            this.endFillEditor.BackgroundImage = null;
            this.endFillEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.endFillEditor, null);
            this.helpProvider1.SetHelpNavigator(this.endFillEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("endFillEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.endFillEditor, resources.GetString("endFillEditor.HelpString"));
            this.endFillEditor.Name = "endFillEditor";
            this.endFillEditor.PaintValueFrame = false;
            this.endFillEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.endFillEditor, ((bool)(resources.GetObject("endFillEditor.ShowHelp"))));
            this.endFillEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // endSizeEditor
            // 
            this.endSizeEditor.AccessibleDescription = null;
            this.endSizeEditor.AccessibleName = null;
            resources.ApplyResources(this.endSizeEditor, "endSizeEditor");
            this.endSizeEditor.BackgroundImage = null;
            this.endSizeEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.endSizeEditor, null);
            this.helpProvider1.SetHelpNavigator(this.endSizeEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("endSizeEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.endSizeEditor, resources.GetString("endSizeEditor.HelpString"));
            this.endSizeEditor.Name = "endSizeEditor";
            this.endSizeEditor.PaintValueFrame = false;
            this.endSizeEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.endSizeEditor, ((bool)(resources.GetObject("endSizeEditor.ShowHelp"))));
            this.endSizeEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // beginStrokeEditor
            // 
            this.beginStrokeEditor.AccessibleDescription = null;
            this.beginStrokeEditor.AccessibleName = null;
            resources.ApplyResources(this.beginStrokeEditor, "beginStrokeEditor");
            this.beginStrokeEditor.BackgroundImage = null;
            this.beginStrokeEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.beginStrokeEditor, null);
            this.helpProvider1.SetHelpNavigator(this.beginStrokeEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("beginStrokeEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.beginStrokeEditor, resources.GetString("beginStrokeEditor.HelpString"));
            this.beginStrokeEditor.Name = "beginStrokeEditor";
            this.beginStrokeEditor.PaintValueFrame = false;
            this.beginStrokeEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.beginStrokeEditor, ((bool)(resources.GetObject("beginStrokeEditor.ShowHelp"))));
            this.beginStrokeEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // beginFillEditor
            // 
            this.beginFillEditor.AccessibleDescription = null;
            this.beginFillEditor.AccessibleName = null;
            resources.ApplyResources(this.beginFillEditor, "beginFillEditor");
            this.beginFillEditor.BackgroundImage = null;
            this.beginFillEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.beginFillEditor, null);
            this.helpProvider1.SetHelpNavigator(this.beginFillEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("beginFillEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.beginFillEditor, resources.GetString("beginFillEditor.HelpString"));
            this.beginFillEditor.Name = "beginFillEditor";
            this.beginFillEditor.PaintValueFrame = false;
            this.beginFillEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.beginFillEditor, ((bool)(resources.GetObject("beginFillEditor.ShowHelp"))));
            this.beginFillEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // endStyleEditor
            // 
            this.endStyleEditor.AccessibleDescription = null;
            this.endStyleEditor.AccessibleName = null;
            resources.ApplyResources(this.endStyleEditor, "endStyleEditor");
            this.endStyleEditor.BackgroundImage = null;
            this.endStyleEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.endStyleEditor, null);
            this.helpProvider1.SetHelpNavigator(this.endStyleEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("endStyleEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.endStyleEditor, resources.GetString("endStyleEditor.HelpString"));
            this.endStyleEditor.Name = "endStyleEditor";
            this.endStyleEditor.PaintValueFrame = false;
            this.endStyleEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.endStyleEditor, ((bool)(resources.GetObject("endStyleEditor.ShowHelp"))));
            this.endStyleEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // beginSizeEditor
            // 
            this.beginSizeEditor.AccessibleDescription = null;
            this.beginSizeEditor.AccessibleName = null;
            resources.ApplyResources(this.beginSizeEditor, "beginSizeEditor");
            this.beginSizeEditor.BackgroundImage = null;
            this.beginSizeEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.beginSizeEditor, null);
            this.helpProvider1.SetHelpNavigator(this.beginSizeEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("beginSizeEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.beginSizeEditor, resources.GetString("beginSizeEditor.HelpString"));
            this.beginSizeEditor.Name = "beginSizeEditor";
            this.beginSizeEditor.PaintValueFrame = false;
            this.beginSizeEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.beginSizeEditor, ((bool)(resources.GetObject("beginSizeEditor.ShowHelp"))));
            this.beginSizeEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // beginStyleEditor
            // 
            this.beginStyleEditor.AccessibleDescription = null;
            this.beginStyleEditor.AccessibleName = null;
            resources.ApplyResources(this.beginStyleEditor, "beginStyleEditor");
            this.beginStyleEditor.BackgroundImage = null;
            this.beginStyleEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.beginStyleEditor, null);
            this.helpProvider1.SetHelpNavigator(this.beginStyleEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("beginStyleEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.beginStyleEditor, resources.GetString("beginStyleEditor.HelpString"));
            this.beginStyleEditor.Name = "beginStyleEditor";
            this.beginStyleEditor.PaintValueFrame = false;
            this.beginStyleEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.beginStyleEditor, ((bool)(resources.GetObject("beginStyleEditor.ShowHelp"))));
            this.beginStyleEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.beginStyleEditor_ValueChanged);
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label12, null);
            this.helpProvider1.SetHelpNavigator(this.label12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label12.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label12, null);
            this.label12.Name = "label12";
            // 
            // colorEditor
            // 
            this.colorEditor.AccessibleDescription = null;
            this.colorEditor.AccessibleName = null;
            resources.ApplyResources(this.colorEditor, "colorEditor");
            this.colorEditor.BackgroundImage = null;
            this.colorEditor.Font = null;
            this.helpProvider1.SetHelpKeyword(this.colorEditor, null);
            this.helpProvider1.SetHelpNavigator(this.colorEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("colorEditor.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.colorEditor, resources.GetString("colorEditor.HelpString"));
            this.colorEditor.Name = "colorEditor";
            this.colorEditor.PaintValueOnly = true;
            this.helpProvider1.SetShowHelp(this.colorEditor, ((bool)(resources.GetObject("colorEditor.ShowHelp"))));
            this.colorEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label9, null);
            this.helpProvider1.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label9, null);
            this.label9.Name = "label9";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label2, null);
            this.helpProvider1.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label2, null);
            this.label2.Name = "label2";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label4, null);
            this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label4, null);
            this.label4.Name = "label4";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label16, null);
            this.helpProvider1.SetHelpNavigator(this.label16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label16.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label16, null);
            this.label16.Name = "label16";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label14, null);
            this.helpProvider1.SetHelpNavigator(this.label14, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label14.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label14, null);
            this.label14.Name = "label14";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label3, null);
            this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label3, null);
            this.label3.Name = "label3";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label11, null);
            this.helpProvider1.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label11, null);
            this.label11.Name = "label11";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label15, null);
            this.helpProvider1.SetHelpNavigator(this.label15, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label15.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label15, null);
            this.label15.Name = "label15";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label13, null);
            this.helpProvider1.SetHelpNavigator(this.label13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label13.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label13, null);
            this.label13.Name = "label13";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label7, null);
            this.helpProvider1.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label7, null);
            this.label7.Name = "label7";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label10, null);
            this.helpProvider1.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label10, null);
            this.label10.Name = "label10";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label5, null);
            this.helpProvider1.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label5, null);
            this.label5.Name = "label5";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.helpProvider1.SetHelpKeyword(this.label8, null);
            this.helpProvider1.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label8, null);
            this.label8.Name = "label8";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.helpProvider1.SetHelpKeyword(this.label6, null);
            this.helpProvider1.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label6, null);
            this.label6.Name = "label6";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label1, null);
            this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label1, null);
            this.label1.Name = "label1";
            // 
            // advancedFillPage
            // 
            this.advancedFillPage.AccessibleDescription = null;
            this.advancedFillPage.AccessibleName = null;
            resources.ApplyResources(this.advancedFillPage, "advancedFillPage");
            this.advancedFillPage.BackgroundImage = null;
            this.advancedFillPage.Controls.Add(this.propertyGrid1);
            this.advancedFillPage.Font = null;
            this.helpProvider1.SetHelpKeyword(this.advancedFillPage, null);
            this.helpProvider1.SetHelpNavigator(this.advancedFillPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("advancedFillPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.advancedFillPage, null);
            this.advancedFillPage.Name = "advancedFillPage";
            this.advancedFillPage.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = null;
            // 
            // FormatLinkDialog
            // 
            this.AcceptButton = this.OkBtn;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.notebook);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider1.SetHelpKeyword(this, null);
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, null);
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatLinkDialog";
            this.ShowInTaskbar = false;
            this.notebook.ResumeLayout(false);
            this.generalPage.ResumeLayout(false);
            this.generalPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiusEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthEditor)).EndInit();
            this.advancedFillPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
