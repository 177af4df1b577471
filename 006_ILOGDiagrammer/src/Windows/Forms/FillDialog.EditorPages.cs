using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ILOG.Diagrammer.Windows.Forms;
using Properties = ILOG.Diagrammer.Properties;
using System.Security.Permissions;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A tab page to edit a Fill.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class FillEditorPage : TabPage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the page.</param>
        /// <param name="type">The type of the fill.</param>
        protected FillEditorPage(string name, Type type)
            : base(name)
        {
            _name = name;
            _fill = null;
            // With this constructor the page starts with no fill until Fill is set.
            _FillType = type;
            this.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the page.</param>
        /// <param name="fill">The fill.</param>
        protected FillEditorPage(string name, Fill fill)
            : base(name)
        {
            _name = name;
            _fill = fill;
            // The page's fill type is the runtime type of the given fill, so a subclass instance
            // narrows what later assignments accept; a null fill throws here.
            _FillType = fill.GetType();
            this.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Gets the name of this page.
        /// </summary>
        [Browsable(false)]
        public string FillName
        {
            get{return _name;}
        }

        /// <summary>
        /// Gets the fill type associated to this page.
        /// </summary>
        [Browsable(false)]
        public Type FillType
        {
            get { return _FillType; }
        }

        /// <summary>
        /// Gets or sets the fill associated to this page.
        /// </summary>
        /// <remarks>
        /// Note that you can not set this property with a fill of a different type.
        /// </remarks>
        [Browsable(false)]
        public Fill Fill
        {
            get{return _fill;}
            set
            {
                // IsInstanceOfType accepts subclasses of the page's fill type and returns false
                // for null, so a null fill is rejected here with an InvalidCastException rather
                // than stored.
                if (_FillType.IsInstanceOfType(value))
                {
                    _fill = value;
                    // Raised only after the new fill is stored, so overrides that read Fill see
                    // the new value.
                    OnFillChanged(EventArgs.Empty);
                }
                else
                    throw new InvalidCastException("Bad Fill Type !");
            }
        }

        internal Fill _fill;
        private string _name;
        private Type _FillType;

        /// <summary>Called when the fill of this page has changed.</summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnFillChanged(EventArgs e)
        {
        }
    }

    /// <summary>
    /// A FillEditorPage to edit an SolidFill
    /// </summary>
    [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
    class SolidFillEditorPage : FillEditorPage
    {
        /// <summary>
        /// The page starts on a solid black fill.
        /// </summary>
        public SolidFillEditorPage() :
            this(new SolidFill(Color.Black))
        {
        }

        public SolidFillEditorPage(SolidFill fill)
            : base(Properties.Resources.FillDialogSolidPage, fill)
        {
            _colorChooser.CurrentColor = GenericColor.FromColor(fill.Color);
            _colorChooser.ColorChanged += new EventHandler(this.ColorChanged);
            _colorChooser.Dock = DockStyle.Fill;
            this.Controls.Add(_colorChooser);
        }

        protected void ColorChanged(object sender, EventArgs args)
        {
            // The chooser and the page notify each other; this flag stops a chooser change that
            // sets Fill from being echoed back into the chooser, and the reverse.
            if (!_updating)
            {
                _updating = true;
                // A new SolidFill is built for every colour change instead of changing the current
                // one.
                this.Fill = new SolidFill(_colorChooser.NewColor);
                _updating = false;
            }
        }

        /// <summary>
        /// Runs when Fill is set from outside; pushes the new colour into the chooser unless the
        /// change came from the chooser itself.
        /// </summary>
        protected override void OnFillChanged(EventArgs e)
        {
            if (!_updating)
            {
                _updating = true;
                // The cast holds because the Fill setter only accepts instances of the type taken
                // from the constructor's fill.
                _colorChooser.CurrentColor = GenericColor.FromColor(((SolidFill)this.Fill).Color);
                _updating = false;
            }
        }

        private bool _updating;
        private CustomColorChooser _colorChooser = new CustomColorChooser();
    }

    /// <summary>
    /// A FillEditorPage to edit an PatternFill
    /// </summary>
    [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
    class PatternFillEditorPage : FillEditorPage
    {
        /// <summary>
        /// The page starts on a black-on-gray cross hatch.
        /// </summary>
        public PatternFillEditorPage() :
            this(new HatchFill(System.Drawing.Drawing2D.HatchStyle.Cross, Color.Black, Color.Gray))
        {
        }

        public PatternFillEditorPage(HatchFill fill)
            : base(Properties.Resources.FillDialogPatternPage, fill)
        {
            _patternChooser.Fill = fill;
            _patternChooser.Dock = DockStyle.Fill;
            _patternChooser.PatternChanged += new EventHandler(this.PatternChanged);
            this.Controls.Add(_patternChooser);
        }

        protected void PatternChanged(object sender, EventArgs args)
        {
            if (!_updating)
            {
                _updating = true;
                // The chooser's own fill object is stored, so the page and the chooser share it
                // after this call.
                this.Fill = _patternChooser.Fill;
                _updating = false;
            }
        }

        protected override void OnFillChanged(EventArgs e)
        {
            // Skipped while the change comes from the chooser, so its fill is not assigned back to
            // it.
            if (!_updating)
            {
                _updating = true;
                // The cast holds because the Fill setter only accepts HatchFill instances here.
                _patternChooser.Fill = (HatchFill)this.Fill;
                _updating = false;
            }
        }

        private bool _updating;
        private PatternChooser _patternChooser = new PatternChooser();
    }

    /// <summary>
    /// A FillEditorPage to edit an TextureFill
    /// </summary>
    [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
    class TextureFillEditorPage : FillEditorPage
    {
        public TextureFillEditorPage(TextureFill fill)
            : base(Properties.Resources.FillDialogTexturePage, fill)
        {
            _textureChooser.Fill = fill;
            _textureChooser.Dock = DockStyle.Fill;
            _textureChooser.FillChanged += new EventHandler(this.TextureChanged);
            this.Controls.Add(_textureChooser);
        }

        /// <summary>
        /// The page starts on a texture built from the chips1 resource image.
        /// </summary>
        public TextureFillEditorPage() : 
            this(new TextureFill(Properties.Resources.chips1))
        {
        }
     
        protected void TextureChanged(object sender, EventArgs args)
        {
            if (!_updating)
            {
                _updating = true;
                this.Fill = _textureChooser.Fill;
                _updating = false;
            }
        }

        protected override void OnFillChanged(EventArgs e)
        {
            if (!_updating)
            {
                _updating = true;
                // The cast holds because the Fill setter only accepts TextureFill instances here.
                _textureChooser.Fill = (TextureFill)this.Fill;
                _updating = false;
            }
        }

        private bool _updating;
        private TextureChooser _textureChooser = new TextureChooser(true);
    }
}
