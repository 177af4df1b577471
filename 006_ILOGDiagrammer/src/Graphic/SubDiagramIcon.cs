/*
 * Holds the look of a sub-diagram's expand button or icon and places its graphic object inside a
 * dock panel. The graphic comes from the Image string, which is parsed into GraphicObject, or it
 * is assigned directly. Install attaches the graphic to an owner and panel, wires mouse handlers
 * and docks it; Uninstall detaches it. While installed, the layout property setters re-dock at
 * once; before Install has run they only store values. The shape's fill and stroke take the Color
 * property, else a default color read from the loaded shape, shaded lighter or darker on hover and
 * press. A button click or an icon double-click toggles the owner's expanded state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Serialization;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// The class defining the look of a button or icon of a <see cref="SubDiagram"/>.
    /// </summary>
    ///
    [TypeConverter(typeof(Design.SubDiagramIconConverter))]
    [DesignerSerializer(typeof(Design.SubDiagramIconXmlSerializer), typeof(ObjectXmlSerializerBase))]
    [Editor("ILOG.Diagrammer.Design.SubDiagramIconEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
    public class SubDiagramIcon
    {
        /// <summary>
        /// Owner, panel and isButton are set only by Install; while panel is null, docking and
        /// re-installing are skipped.
        /// </summary>
        private SubDiagram owner;
        private DockPanel panel;
        private string definitionString;
        private GraphicObject graphicObject;
        private bool isButton;
        /// <summary>
        /// Fallback fill used when Color is Empty. It starts as the constructor's color and, after
        /// an Image loads, becomes that image's own shape fill color, or Black.
        /// </summary>
        private Color defaultColor;
        /// <summary>
        /// Set by the Image setter: true when the definition was parsed as inline XML, false when
        /// it was loaded from an absolute URI or when parsing throws.
        /// </summary>
        internal bool inlineIvn;
        private DockStyle dock = DockStyle.Fill;
        private HorizontalAlignment horizontalAlignment = Diagrammer.Graphic.HorizontalAlignment.Center;
        private VerticalAlignment verticalAlignment = Diagrammer.Graphic.VerticalAlignment.Center;
        private Margins margins = new Margins(3.0f);
        /// <summary>
        /// Empty means the graphic keeps its own size; see SetTransform.
        /// </summary>
        private Size2D size = Size2D.Empty;
        private Color color = Color.Empty;
        private bool visible = true;
        /// <summary>
        /// Key under which SetTransform stores each graphic object's size as first seen, so later
        /// calls can return to it.
        /// </summary>
        private static readonly object originalSizeProperty = new Object();

        /// <summary>
        /// Lightness offsets for hover and press. SetButtonColor reads the sign as the direction,
        /// so DARKER is passed negative and negated before ColorUtil.Darker.
        /// </summary>
        private const float LIGHTER = 0.1f;
        private const float DARKER = -0.1f;

        /// <summary>
        /// Initializes an instance of <see cref="SubDiagramIcon"/>.
        /// </summary>
        ///
        public SubDiagramIcon()
        {
            // Used as the button color until an Image replaces it.
            defaultColor = Color.FromArgb(128, 128, 255);
        }

        /// <summary>
        /// Specifies the image to be displayed in place of the <see cref="SubDiagram"/> button or icon.
        /// </summary>
        /// <value>
        /// A graphical image.
        /// </value>
        /// <remarks>
        /// This is a shorthand way to specify the image by its definition (XML string) and should be used
        /// only when setting properties is the only way to specify image properties.
        /// When using the designer, use the <see cref="GraphicObject"/> property instead.
        /// </remarks>
        [Localizable(true)]
        [Editor("ILOG.Diagrammer.Design.SubDiagramIconEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Design.SubDiagramIconImageConverter))]
        [LocalizedDescription("SubDiagramIcon_Image_Description")]
        [DefaultValue(null)]
        [NotifyParentProperty(true)]
        public string Image
        {
            get { return definitionString; }
            set
            {
                // An equal string returns early, so reassigning the same definition does not parse
                // it again.
                if (value != definitionString)
                {
                    definitionString = value;
                    if (definitionString != null)
                    {
                        // defaultColor is cleared during the load so that the SetButtonColor call
                        // in the GraphicObject setter leaves the loaded colors alone unless Color
                        // is set. The saved value is restored only if loading throws.
                        Color defaultColorSave = this.defaultColor;
                        try
                        {
                            this.defaultColor = Color.Empty;
                            inlineIvn = false;
                            Uri uri;
                            // A string that parses as an absolute URI is loaded as an image placed
                            // at the origin; anything else is read as an XML definition from its
                            // UTF-8 bytes.
                            if (Uri.TryCreate(definitionString, UriKind.Absolute, out uri))
                                this.GraphicObject = new Image(uri, Point2D.Empty);
                            else
                            {
                                this.GraphicObject = GraphicObject.FromXmlStream(
                                    new System.IO.MemoryStream(
                                        System.Text.Encoding.UTF8.GetBytes(definitionString)));
                                inlineIvn = true;
                            }
                            // The loaded shape's solid fill becomes the new default, so hover
                            // shading starts from the image's own color; it is Black when there is
                            // no shape with a solid fill.
                            this.defaultColor = GetButtonColor(graphicObject);
                        }
                        catch (Exception)
                        {
                            // Any exception leaves no graphic and the previous default color,
                            // while the string itself stays as assigned.
                            GraphicObject = null;
                            this.defaultColor = defaultColorSave;
                        }
                    }
                    else
                        GraphicObject = null;
                }
            }
        }

        /// <summary>
        /// The <see cref="GraphicObject"/> displayed in place of the <see cref="SubDiagram"/> button or icon.
        /// </summary>
        /// <value>
        /// A graphical object.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicObject GraphicObject
        {
            get
            {
                return graphicObject;
            }
            set
            {
                // Only when installed are the old object pulled out of the panel and its handlers
                // removed before the swap, so a replaced object keeps no handlers.
                if (value != graphicObject)
                {
                    if (graphicObject != null && panel != null)
                        Uninstall(panel);

                    graphicObject = value;

                    if (graphicObject != null)
                    {
                        // Colors the new object's first shape before it is shown; once a panel
                        // exists, the object is installed with the same owner and button mode.
                        SetButtonColor(graphicObject, 0.0f);
                        if (panel != null)
                            Install(owner, panel, isButton);
                    }
                }
            }
        }

        /// <summary>
        /// Stores owner, panel and mode even when there is no graphic, so a graphic assigned later
        /// installs itself through the GraphicObject setter. Call Uninstall before installing
        /// again, because each call adds the mouse handlers.
        /// </summary>
        internal void Install(SubDiagram owner, DockPanel panel, bool isButton)
        {
            this.owner = owner;
            this.panel = panel;
            this.isButton = isButton;

            if (graphicObject != null)
            {
                graphicObject.Visibility = visible ? Visibility.Normal : Visibility.Hidden;

                AddButtonHandlers();

                DockObject();
            }
        }

        /// <summary>
        /// Removes the graphic from the given panel and unhooks the handlers using the current
        /// isButton, which must match the mode used at install time. The stored owner and panel are
        /// kept.
        /// </summary>
        internal void Uninstall(DockPanel panel)
        {
            if (graphicObject != null)
            {
                panel.Objects.Remove(graphicObject);
                RemoveButtonHandlers();
            }
        }

        /// <summary>
        /// The style used to dock the icon's graphic object within the <see cref="SubDiagram"/> panel.
        /// </summary>
        [LocalizedDescription("SubDiagramIcon_Dock_Description")]
        [NotifyParentProperty(true)]
        [DefaultValue(DockStyle.Fill)]
        [Localizable(true)]
        public DockStyle Dock
        {
            get { return dock; }
            set
            {
                if (value != dock)
                {
                    dock = value;
                    DockObject();
                }
            }
        }

        /// <summary>
        /// The horizontal alignment style used to dock the icon's graphic object within the <see cref="SubDiagram"/> panel.
        /// </summary>
        [Localizable(true)]
        [DefaultValue(Diagrammer.Graphic.HorizontalAlignment.Center)]
        [LocalizedDescription("SubDiagramIcon_HorizontalAlignment_Description")]
        [NotifyParentProperty(true)]
        public HorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set
            {
                if (value != horizontalAlignment)
                {
                    horizontalAlignment = value;
                    DockObject();
                }
            }
        }

        /// <summary>
        /// The vertical alignment style used to dock the icon's graphic object within the <see cref="SubDiagram"/> panel.
        /// </summary>
        [LocalizedDescription("SubDiagramIcon_VerticalAlignment_Description")]
        [NotifyParentProperty(true)]
        [DefaultValue(Diagrammer.Graphic.VerticalAlignment.Center)]
        [Localizable(true)]
        public VerticalAlignment VerticalAlignment
        {
            get { return verticalAlignment; }
            set
            {
                if (value != verticalAlignment)
                {
                    verticalAlignment = value;
                    DockObject();
                }
            }
        }

        /// <summary>
        /// The margins used around the icon's graphic object within the <see cref="SubDiagram"/> panel.
        /// </summary>
        [Localizable(true)]
        [DefaultValue(typeof(Margins), "3,3,3,3")]
        [LocalizedDescription("SubDiagramIcon_Margins_Description")]
        [NotifyParentProperty(true)]
        public Margins Margins
        {
            get { return margins; }
            set
            {
                if (value != margins)
                {
                    margins = value;
                    DockObject();
                }
            }
        }

        /// <summary>
        /// The size used to display the icon's graphic object within the <see cref="SubDiagram"/> panel.
        /// </summary>
        /// <value>
        /// A <see cref="Size2D"/>.
        /// </value>
        /// <remarks>
        /// If empty, the size set on the icon's graphic object will be used.
        /// </remarks>
        [LocalizedDescription("SubDiagramIcon_Size_Description")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Size2D), "0,0")]
        [Localizable(true)]
        public Size2D Size
        {
            get { return size; }
            set
            {
                // A change re-runs DockObject, which calls SetTransform again, so a new size takes
                // effect immediately while installed.
                if (value != size)
                {
                    size = value;
                    DockObject();
                }
            }
        }

        /// <summary>
        /// Specifies whether the icon's graphic object should be visible.
        /// </summary>
        /// <remarks>
        /// If the object is not visible, it is not hit tested, and events relating to it are not sent.
        /// </remarks>
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [LocalizedDescription("SubDiagramIcon_Visible_Description")]
        public bool Visible
        {
            get { return visible; }
            set
            {
                // Hiding only switches visibility; the object stays in the panel and keeps its
                // handlers.
                if (value != visible)
                {
                    visible = value;

                    if (graphicObject != null)
                        graphicObject.Visibility = visible ? Visibility.Normal : Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// The color of the icon's background (if applicable for the <see cref="GraphicObject"/>).
        /// </summary>
        [NotifyParentProperty(true)]
        [Localizable(true)]
        [LocalizedDescription("SubDiagramIcon_Color_Description")]
        public Color Color
        {
            get { return color; }
            set
            {
                // Recolors at rest (change 0); setting Color.Empty falls back to defaultColor.
                if (value != color)
                {
                    color = value;
                    if (graphicObject != null)
                        SetButtonColor(graphicObject, 0.0f);
                }
            }
        }

        /// <summary>
        /// By the designer's ShouldSerialize convention, Color is written only when set, since
        /// Empty means use the default.
        /// </summary>
        private bool ShouldSerializeColor()
        {
            return color != Color.Empty;
        }

        /// <summary>
        /// Button mode hooks hover, press and click for shading and toggling; icon mode hooks only
        /// MouseDown to catch double-clicks. RemoveButtonHandlers must mirror this exactly.
        /// </summary>
        private void AddButtonHandlers()
        {
            if (isButton)
            {
                graphicObject.MouseEnter += new ObjectEventHandler(button_MouseEnter);
                graphicObject.MouseLeave += new ObjectEventHandler(button_MouseLeave);
                graphicObject.MouseDown += new ObjectMouseEventHandler(button_MouseDown);
                graphicObject.MouseClick += new ObjectMouseEventHandler(button_MouseClick);
            }
            else
            {
                graphicObject.MouseDown += new ObjectMouseEventHandler(icon_MouseDown);
            }
        }

        private void RemoveButtonHandlers()
        {
            if (isButton)
            {
                // New delegate instances still unsubscribe, because delegate equality compares
                // target and method.
                graphicObject.MouseEnter -= new ObjectEventHandler(button_MouseEnter);
                graphicObject.MouseLeave -= new ObjectEventHandler(button_MouseLeave);
                graphicObject.MouseDown -= new ObjectMouseEventHandler(button_MouseDown);
                graphicObject.MouseClick -= new ObjectMouseEventHandler(button_MouseClick);
            }
            else
            {
                graphicObject.MouseDown -= new ObjectMouseEventHandler(icon_MouseDown);
            }
        }

        /// <summary>
        /// Removing first keeps a re-dock from adding the object twice. The transform and the
        /// panel's dock, alignment and margin settings are then applied before the object goes back
        /// in.
        /// </summary>
        private void DockObject()
        {
            if (graphicObject != null && panel != null)
            {
                panel.Objects.Remove(graphicObject);
                SetTransform();
                panel.SetDock(graphicObject, this.Dock);
                panel.SetHorizontalAlignment(graphicObject, this.HorizontalAlignment);
                panel.SetVerticalAlignment(graphicObject, this.VerticalAlignment);
                panel.SetMargins(graphicObject, this.Margins);
                // Buttons go to the end of the panel's objects, while icons are inserted at index
                // 1, just after the panel's first object, so the panel must already hold at least
                // one object.
                if (isButton)
                    panel.Objects.Add(graphicObject);
                else
                    panel.Objects.Insert(1, graphicObject);
            }
        }

        /// <summary>
        /// The first call records the object's current size and does not resize it; later calls
        /// resize to that recorded size, and a non-empty Size overrides both. For example, a 20x10
        /// graphic with Size 16x16 is reset and resized to 16x16 on every call; with Size empty, it
        /// returns to 20x10 from the second call on. Needs panel to be set.
        /// </summary>
        internal void SetTransform()
        {
            if (graphicObject != null)
            {
                Size2D newSize;
                object prop = graphicObject.Properties[originalSizeProperty];
                if (prop == null)
                {
                    graphicObject.Properties[originalSizeProperty] = graphicObject.Size;
                    newSize = Size2D.Empty;
                }
                else
                {
                    newSize = (Size2D)prop;
                }

                if (!this.Size.IsEmpty)
                    newSize = this.Size;

                // Resetting to identity first keeps resizes and the panel compensation from
                // compounding across calls.
                graphicObject.Transform = Transform.Identity;
                if (!newSize.IsEmpty)
                {
                    graphicObject.Resize(newSize.Width, newSize.Height);
                }

                // Composing the inverse of the panel's transform onto the object's offsets the
                // transform the panel itself carries.
                graphicObject.Transform = graphicObject.Transform * panel.Transform.Inverse();
            }
        }

        /// <summary>
        /// Entering with the left button already held shows the pressed shade; otherwise it shows
        /// the hover shade, with lightness raised by 0.1 and clamped at 1 by ColorUtil.Lighter.
        /// </summary>
        internal void button_MouseEnter(object sender, ObjectEventArgs e)
        {
            if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
                SetButtonColor((GraphicObject)sender, DARKER);
            else
                SetButtonColor((GraphicObject)sender, LIGHTER);
            e.Consumed = true;
        }

        /// <summary>
        /// Leaving restores the resting color, undoing either hover or press shading.
        /// </summary>
        internal void button_MouseLeave(object sender, ObjectEventArgs e)
        {
            SetButtonColor((GraphicObject)sender, 0.0f);
            e.Consumed = true;
        }

        internal void button_MouseDown(object sender, ObjectMouseEventArgs e)
        {
            // Only a left press darkens and is consumed; other buttons pass through.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SetButtonColor((GraphicObject)sender, DARKER);
                e.Consumed = true;
            }
        }

        /// <summary>
        /// Any click toggles. owner is set by Install before this handler is attached.
        /// </summary>
        internal void button_MouseClick(object sender, ObjectMouseEventArgs e)
        {
            SetButtonColor((GraphicObject)sender, 0.0f);
            owner.ToggleExpanded();
            e.Consumed = true;
        }

        internal void icon_MouseDown(object sender, ObjectMouseEventArgs e)
        {
            // A single click on an icon is not consumed; only the second click of a double-click
            // toggles expansion.
            if (e.Clicks == 2)
            {
                owner.ToggleExpanded();
                e.Consumed = true;
            }
        }

        /// <summary>
        /// A positive change lightens, a negative one darkens by its magnitude, and 0 keeps the
        /// base color. The base is Color, else defaultColor, and when both are Empty nothing is
        /// recolored. Example: a base of (128,128,255) with DARKER has its HSL lightness lowered by
        /// 0.1, clamped at 0.
        /// </summary>
        private void SetButtonColor(GraphicObject button, float change)
        {
            Shape buttonShape = GetButtonShape(button);

            if (buttonShape != null)
            {
                Color color = this.color;

                if (color == Color.Empty)
                    color = defaultColor;

                if (color != Color.Empty)
                {
                    if (change > 0)
                    {
                        color = ColorUtil.Lighter(color, change);
                    }
                    else if (change < 0)
                    {
                        color = ColorUtil.Darker(color, -change);
                    }

                    Fill fill = new SolidFill(color);
                    buttonShape.Fill = fill;
                    // The stroke takes the same color so the outline matches the fill, keeping the
                    // old stroke width, or 1 when there was no stroke.
                    buttonShape.Stroke = new Stroke(color, 
                        buttonShape.Stroke != null ? buttonShape.Stroke.Width : 1);
                }
            }
        }

        /// <summary>
        /// Reads the first shape's solid fill; returns Black when there is no shape or its fill is
        /// not a SolidFill.
        /// </summary>
        internal static Color GetButtonColor(GraphicObject button)
        {
            Shape buttonShape = GetButtonShape(button);
            if (buttonShape != null && buttonShape.Fill is SolidFill)
            {
                return ((SolidFill)buttonShape.Fill).Color;
            }
            return Color.Black;
        }

        /// <summary>
        /// Depth-first search for the first Shape. A Shape returns itself, an Image is searched
        /// through its inner graphic, and containers are searched through their children in order.
        /// Anything else, including null, gives null.
        /// </summary>
        private static Shape GetButtonShape(GraphicObject button)
        {
            if (button is Shape)
            {
                return (Shape)button;
            }
            else if (button is Image)
            {
                return GetButtonShape(((Image)button).GraphicObject);
            }
            else if (button is IManageChildren)
            {
                foreach (GraphicObject obj in ((IManageChildren)button).Children)
                {
                    Shape s = GetButtonShape(obj);
                    if (s != null)
                        return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether this icon is equal to another object.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// True if the properties of this object are equal to the corresponding ones of
        /// the specified object, false otherwise.
        /// </returns>
        ///
        public override bool Equals(object obj)
        {
            // Equality covers the definition string and the layout, visibility and color values
            // but not the graphic object, so icons whose graphic was set directly with no Image
            // string compare on the rest alone.
            SubDiagramIcon icon = obj as SubDiagramIcon;
            if (icon == null)
                return false;

            return icon.definitionString == this.definitionString
                && icon.dock == this.dock
                && icon.horizontalAlignment == this.horizontalAlignment
                && icon.verticalAlignment == this.verticalAlignment
                && icon.margins == this.margins
                && icon.size == this.size
                && icon.visible == this.visible
                && icon.color == this.color;
        }

        /// <summary>
        /// Serves as a hash function for this type.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        ///
        public override int GetHashCode()
        {
            // XOR of the same fields that Equals compares, so equal icons hash equally; a null
            // Image contributes 0.
            return (definitionString != null ? definitionString.GetHashCode() : 0)
             ^ dock.GetHashCode()
             ^ horizontalAlignment.GetHashCode()
             ^ verticalAlignment.GetHashCode()
             ^ margins.GetHashCode()
             ^ size.GetHashCode()
             ^ visible.GetHashCode()
             ^ color.GetHashCode();
        }

        /// <summary>
        /// Copies the image, dock, alignments, margins, size, visibility and color; the image is
        /// parsed again, so the copy gets its own graphic object.
        /// </summary>
        internal SubDiagramIcon Copy()
        {
            // Fields are copied directly, skipping the setters' re-docking. Color is set before
            // Image so the GraphicObject setter colors the new graphic with it, and a null string
            // leaves the copy without a graphic. The copy is not installed.
            SubDiagramIcon copy = new SubDiagramIcon();

            copy.dock = this.dock;
            copy.horizontalAlignment = this.horizontalAlignment;
            copy.verticalAlignment = this.verticalAlignment;
            copy.color = this.color;
            copy.margins = this.margins;
            copy.size = this.size;
            copy.visible = this.visible;
            copy.Image = this.definitionString;

            return copy;
        }
    }
}
