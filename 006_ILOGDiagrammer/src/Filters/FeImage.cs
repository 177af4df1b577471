using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Net;
using System.IO;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Filters {
    /// <summary>An <c>FeImage</c> filter effect.</summary>
    [Serializable()]
    public sealed class FeImage : FilterEffect {
        
        /// <summary>
        /// When true, the image is scaled to cover the whole target and may be cropped. When false,
        /// it is scaled to fit inside the target.
        /// </summary>
        private bool _slice; 
        private Image _image;
        private GraphicObject _graphic;
        private AspectRatioAlignment _aspectRatio = AspectRatioAlignment.XMidYMid;
        
        public FeImage() {}

        /// <summary>Creates a new <c>FeImage</c> filter effect from a bitmap.</summary>
        /// <remarks>Because image colors are assumed to be in the sRGB color space, you must call the 
        /// <see cref="ColorSpaceUtil.SRGBToLinearRGB(Bitmap)"/> class on the image before passing 
        /// it in this constructor.</remarks>
        /// <param name="image">The image.</param>
        public FeImage(Bitmap image) {
            _image = image;
        }
        
        /// <summary>Creates a new <c>FeImage</c> filter effect from a diagram graphic.</summary>
        /// <param name="obj">The diagram graphic.</param>
        public FeImage(GraphicObject obj) {
            _graphic = obj;
            if (_graphic != null) {
                _graphic.Changed += new GraphicChangeEventHandler(OnGraphicChanged);
                _graphic.Changing += new GraphicChangeEventHandler(OnGraphicChanging);
            }
        }

        /// <summary>Creates a new <c>FeImage</c> filter effect by loading an URI.</summary>
        /// <param name="uri">The URI.</param>
        /// <remarks>You can use this constructor to load an image over the network.</remarks>
        public FeImage(Uri uri) {
            // If the request, download or decoding throws, _image stays null. Apply then paints
            // from Graphic if one is set, otherwise it returns a transparent bitmap.
            try {
                WebRequest request = WebRequest.Create(uri);
                WebResponse response = request.GetResponse();
                Stream stream = response.GetResponseStream(); 
                // Passing true lets the decoder use color management data embedded in the stream.
                _image = new Bitmap(stream, true);
                stream.Close();
                // Because Windows assumes the image color space to be unknown, we need to reinterpret its
                // colors as being in the linear RGB color space
                ColorSpaceUtil.SRGBToLinearRGB((Bitmap) _image);
            } catch (System.Exception)  {
            }
        }
           
        /// <summary>
        /// The key names read here must match the ones written in GetObjectData.
        /// </summary>
        internal FeImage(SerializationInfo info, StreamingContext context) : base(info, context) {
            _aspectRatio = (AspectRatioAlignment)info.GetValue("aspectRatio", typeof(AspectRatioAlignment));
            _slice = info.GetBoolean("slice");
            _image = (Image) info.GetValue("image", typeof(Image));
        }
        
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // These keys must stay in step with the serialization constructor.
            info.AddValue("aspectRatio", _aspectRatio);
            info.AddValue("slice", _slice);
            info.AddValue("image", _image);
        }
        
        /// <summary>Gets or sets the diagram graphic used as the source for this filter.</summary>
        /// <value>The diagram graphic used as the source for this filter.</value>
        /// <remarks>If set to a non-null value, this overrides the <see cref="Image"/> property.</remarks>
        [LocalizedCategory("Appearance")]
        [DefaultValue(null)]
        public GraphicObject Graphic {
            get {
                return _graphic;
            }
            set {
                // Skipping an equal value avoids sending Changing/Changed notifications for
                // nothing.
                if (_graphic != value) {
                    OnChanging(StyleChangeType.Appearance);
                    // Unhook the old graphic first, so later edits to it no longer mark this
                    // filter as changed.
                    if (_graphic != null) {
                        _graphic.Changed -= new GraphicChangeEventHandler(OnGraphicChanged);
                        _graphic.Changing -= new GraphicChangeEventHandler(OnGraphicChanging);
                    }
                    _graphic = value;
                    if (_graphic != null)  {
                        _graphic.Changed += new GraphicChangeEventHandler(OnGraphicChanged);
                        _graphic.Changing += new GraphicChangeEventHandler(OnGraphicChanging);
                    }
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }
        
        /// <summary>
        /// Edits to the source graphic are passed on as appearance changes of this filter, so
        /// listeners repaint.
        /// </summary>
        private void OnGraphicChanging(object sender, GraphicChangeEventArgs arg) {
            OnChanging(StyleChangeType.Appearance);
        }

        private void OnGraphicChanged(object sender, GraphicChangeEventArgs arg) {
            OnChanged(StyleChangeType.Appearance);
        }
        
        /// <summary>Gets or sets the image used as the source for this filter.</summary>
        /// <value>The image used as the source for this filter.</value>
        /// <remarks>This property is ignored if the <see cref="Graphic"/> property is set to a non-null
        /// value.</remarks>
        [LocalizedDescription("FeImage_ImageDescription")]
        [LocalizedCategory("Appearance")]
        [DefaultValue(null)]
        public Image Image {
            get {
                return _image;
            }
            set {
                if (_image != value) {
                    OnChanging(StyleChangeType.Appearance);
                    _image = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the aspect ratio of the image is preserved and how.
        /// </summary>
        /// <value>
        /// Whether the aspect ratio of the image is preserved and how.
        /// </value>
        [LocalizedDescription("FeImage_KeepAspectRatioDescription")]
        [LocalizedCategory("Stretch")]
        [DefaultValue(AspectRatioAlignment.XMidYMid)]
        public AspectRatioAlignment KeepAspectRatio {
            get {
                return _aspectRatio;
            }
            set {
                if (_aspectRatio != value) {
                    OnChanging(StyleChangeType.Appearance);
                    _aspectRatio = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the image may be cropped if the aspect ratio of the image and the 
        /// picture it is drawn into differ.
        /// </summary>
        /// <value>
        /// Whether the image may be cropped if the aspect ratio of the image and the 
        /// picture it is drawn into differ.
        /// </value>
        [LocalizedDescription("FeImage_SliceDescription")]
        [LocalizedCategory("Stretch")]
        [DefaultValue(false)]
        public bool Slice {
            get {
                return _slice;
            }
            set {
                if (_slice != value) {
                    OnChanging(StyleChangeType.Appearance);
                    _slice = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// The result covers only the region of interest, in device pixels. A non-null Image wins
        /// over Graphic. The method returns null when the region or the target area has zero size.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources) {
            Rectangle roi = GetRegionOfInterest(context);
            
            Rectangle2D graphBounds = GetBounds(context);

            if (roi.Width == 0 || roi.Height == 0) {
                return null;
            }
            
            // A new bitmap starts fully transparent, so pixels left unpainted stay clear.
            Bitmap result = new Bitmap(roi.Width, roi.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            if (_image != null) {
                using (Graphics g = Graphics.FromImage(result)) {
                    Rectangle2D source = new Rectangle2D(0, 0, _image.Width, _image.Height);
                    Rectangle2D target = context.GetUserSpaceBounds(this);
                    
                    if (target.Width == 0 || target.Height == 0) {
                        return null;
                    }

                    // Maps the image's pixel rectangle onto the filter's user-space bounds,
                    // honouring aspect ratio and slice. Example: a 100x50 image into a 200x200
                    // target with XMidYMid and no slice is scaled by 2 to 200x100 and shifted down
                    // 50.
                    Transform transform = new Transform(source, target, _aspectRatio, _slice);
                    
                    // Because the bitmap is created for a portion of the image, we shift
                    // the origin to compensate
                    g.TranslateTransform(-roi.X, -roi.Y);
                    // MultiplyTransform prepends, so a point goes through the image matrix, then
                    // the context transform, then the region-of-interest shift. Reordering these
                    // calls changes that sequence.
                    g.MultiplyTransform(context.Transform);
                    using (Matrix matrix = transform.ToMatrix()) {
                        g.MultiplyTransform(matrix);
                        g.DrawImage(_image, 0, 0, _image.Width, _image.Height);
                    }
                }
            } else {
                if (_graphic != null) {
                    using (Graphics g = Graphics.FromImage(result)) {
                        // Bounds are measured under the current context transform. When they are
                        // empty, nothing is painted, but the bitmap is still converted below.
                        Rectangle2D renderBounds = _graphic.GetRenderBounds(Transform.FromMatrix(context.Transform));
                        if (renderBounds.Width != 0 && renderBounds.Height != 0) {
                            Rectangle2D rect = context.GetUserSpaceBounds(this);
                            // This is a pure translation. The graphic keeps its own size and is
                            // only moved to the corner of the filter area, not scaled to fit.
                            Transform t = new Transform(1, 0, 0, 1, rect.X, rect.Y);

                            g.SmoothingMode = context.SmoothingMode;

                            // Because the bitmap is created for a portion of the image, we shift
                            // the origin to compensate
                            g.TranslateTransform(-roi.X, -roi.Y);
                            g.MultiplyTransform(context.Transform);
                            using (Matrix matrix = t.ToMatrix()) {
                                g.MultiplyTransform(matrix);
                            }
                            using (DrawingContext ctx = new DrawingContext(g)) {
                                _graphic.Paint(ctx);
                            }
                        }                           
                    }
                    // The graphic paints in sRGB, so the result is converted to linear RGB to
                    // match images loaded from a Uri.
                    ColorSpaceUtil.SRGBToLinearRGB(result);
                }
            }
            return result;
        }

        /// <summary>Copies this <c>FeImage</c> object.</summary>
        /// <seealso cref="Object.MemberwiseClone()"/>
        public override object Clone() {
            // The base clone copies fields as they are. Graphic and image are cloned so the copy
            // does not share mutable sources with this filter.
            FeImage copy = (FeImage) base.Clone();
            if (_graphic != null) {
                copy._graphic = _graphic.Clone();
                copy._graphic.Changed += new GraphicChangeEventHandler(copy.OnGraphicChanged);
                copy._graphic.Changing += new GraphicChangeEventHandler(copy.OnGraphicChanging);
            }
            if (_image != null) {
                copy._image = (Bitmap)_image.Clone();
            }
            return copy;
        }

        /// <summary>Returns a string that represents this object.</summary>
        /// <returns>A string that represents this object.</returns>
        public override string ToString() {
            return "Image";
        }

        /// <summary>Gets the collection of inputs to this filter effect.</summary>
        /// <value>The collection of inputs to this filter effect.</value>
        /// <remarks>This property always returns an empty collection because an <c>FeImage</c>
        /// filter effect uses its own data as an input.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Collection<FilterEffect> Inputs {
            get {
                return base.Inputs;
            }
        }

        /// <summary>
        /// There are no inputs to count, so any input state is accepted.
        /// </summary>
        internal override bool HasValidInputCount() {
            return true;
        }

        internal override int InputCount {
            get {
                return 0;
            }
        }
    }
}
