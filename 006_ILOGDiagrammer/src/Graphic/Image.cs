/*
 * A diagram graphic object that shows either a raster System.Drawing.Image or a vector
 * GraphicObject, fitted into the Rectangle according to KeepAspectRatio and Slice. Content arrives
 * through the constructors, the SystemImage, GraphicObject and VectorImage properties, or a Uri
 * given to LoadUri, which tries a vector parse first and falls back to a raster load.
 * InternalSetImage and InternalSetGraphicObject each clear the other kind of content and reset the
 * cached XML string. Painting, hit testing, intersection, bounds and the outline path all build a
 * Transform from the content's natural bounds to the Rectangle. Animatable rasters are registered
 * with ImageAnimator, and that registration is re-evaluated when content, visibility or parent
 * changes and on every paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Net;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Displays an image or a vectorial graphic located through an Uri.
    /// </summary>
    [LocalizedDescription("ImageObjectDescription"),
    Designer(@"ILOG.Diagrammer.Design.ImageDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner)),
    DesignerSerializer(typeof(ImageObjectXmlSerializer), typeof(ObjectXmlSerializerBase))]
    public class Image : GraphicObject, IRectangularShape, IQueryOutlinePath
    {
        /// <summary>
        /// When true, the content is clipped to the Rectangle; the flag is also passed as the slice
        /// argument of every Transform built from natural bounds to the Rectangle.
        /// </summary>
        private bool _slice = false;
        /// <summary>
        /// Records whether Animate(bool) last switched animation on, so that it only registers or
        /// unregisters with ImageAnimator when the requested state differs from this one.
        /// </summary>
        private bool _animating = false;
        /// <summary>
        /// Raster content. After InternalSetImage or InternalSetGraphicObject runs, at most one of
        /// this and _graphicObject is non-null.
        /// </summary>
        private System.Drawing.Image _image = null;
        private InterpolationMode _interpolationMode = InterpolationMode.Default;
        /// <summary>
        /// Vector content. While set through InternalSetGraphicObject, this Image listens to its
        /// Changing and Changed events and, for containers, to ChildInvalidated.
        /// </summary>
        private GraphicObject _graphicObject = null;
        /// <summary>
        /// Source Uri of the content; the SystemImage and GraphicObject setters null it, which is
        /// what lets ShouldSerializeSystemImage and ShouldSerializeVectorImage write the content
        /// itself instead of the Uri.
        /// </summary>
        private Uri _uri = null;
        /// <summary>
        /// Lazily built XML text of _graphicObject for the VectorImage getter; null means not yet
        /// computed, and it is reset whenever the graphic object is replaced or reports a change.
        /// </summary>
        private string _definitionString = null;

        /// <summary>
        /// Creates an image.
        /// </summary>
        public Image()
            : this((System.Drawing.Image)null, BoundedShape._defaultBoundedShapeBounds)
        { }

        /// <summary>
        /// Creates an image with a certain location.
        /// </summary>
        /// <param name="image">The <c>System.Drawing.Image</c>  to display.</param>
        /// <param name="location">The top-left corner of the rectangle in which the image will be fit.</param>
        public Image(System.Drawing.Image image, Point2D location)
            : this(image, new Rectangle2D(location.X, location.Y, image.Width, image.Height))
        { }

        /// <summary>
        /// Alignment passed to every content-to-Rectangle Transform; it decides where the content
        /// sits inside the Rectangle.
        /// </summary>
        private AspectRatioAlignment _aspectRatio = AspectRatioAlignment.XMidYMid;
        /// <summary>
        /// Target rectangle in this object's coordinates; it is also the geometry bounds, and when
        /// it is empty PaintCore draws nothing.
        /// </summary>
        private Rectangle2D _rectangle = Rectangle2D.Empty;

        /// <summary>
        /// Creates an image with a certain image and size.
        /// </summary>
        /// <param name="image">The <c>System.Drawing.Image</c>  to display.</param>
        /// <param name="bounds">The rectangle in which the image content will be fit.</param>
        public Image(System.Drawing.Image image, Rectangle2D bounds)
        {
            // InternalSetImage also clears any graphic object and the XML cache; the default
            // constructor reaches here with a null image, giving an Image with no content and the
            // default bounds.
            InternalSetImage(image);
            _rectangle = bounds;
        }

        /// <summary>
        /// Creates an image with a certain location.
        /// </summary>
        /// <param name="obj">The graphic object to display.</param>
        /// <param name="location">The top-left corner of the rectangle in which the image will be fit.</param>
        public Image(GraphicObject obj, Point2D location)
            : this(obj, new Rectangle2D(location.X, location.Y, obj.Width, obj.Height))
        { }

        /// <summary>
        /// Creates an image with a certain graphic object and size.
        /// </summary>
        /// <param name="obj">The graphic object to display.</param>
        /// <param name="bounds">The rectangle in which the graphic object content will be fit.</param>
        public Image(GraphicObject obj, Rectangle2D bounds)
        {
            // Wires the Changing, Changed and ChildInvalidated handlers on the supplied object so
            // later edits to it repaint or resize this Image.
            InternalSetGraphicObject(obj);
            _rectangle = bounds;
        }

        /// <summary>
        /// Creates an image with a certain Uri and size.
        /// </summary>
        /// <param name="uri">The Uri of the image.</param>
        /// <param name="bounds">The rectangle in which the image content will be fit.</param>
        public Image(Uri uri, Rectangle2D bounds)
        {
            // Only the Uri constructors reject null; a null Uri assigned later through ImageUri is
            // accepted and clears the content.
            if (uri == null)
            {
                throw new ArgumentException("uri should not be null");
            }
            // The rectangle is stored before loading so it is in place even when LoadUri finds
            // nothing; LoadUri swallows load failures, so a bad Uri yields an Image with no
            // content rather than an exception.
            _rectangle = bounds;
            LoadUri(uri);
            // The Uri is kept even when nothing could be loaded from it, so ImageUri still returns
            // it and it remains serializable.
            _uri = uri;
        }

        /// <summary>
        /// Creates an image with a certain Uri and location.
        /// </summary>
        /// <param name="uri">The Uri of the image.</param>
        /// <param name="location">The top-left corner of the rectangle in which the image will be fit.</param>
        public Image(Uri uri, Point2D location)
            : this(uri, new Rectangle2D(location, Size2D.Empty))
        {
            // The base constructor left the size empty, so it is taken from the loaded content: a
            // 64×48 bitmap at location (10,20) gives a rectangle of (10,20,64,48). With no content
            // loaded, the size stays empty.
            if (_image != null)
            {
                _rectangle.Size = new Size2D(_image.Width, _image.Height);
            }
            else if (_graphicObject != null)
            {
                // Vector content is measured by its render bounds under the identity transform,
                // the same natural bounds used by GetImageTransform.
                _rectangle.Size = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity).Size;
            }
        }


        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:Dispose(Boolean)"]/*' />
        protected override void Dispose(bool disposing)
        {
            // The finally guarantees the base class is disposed even if unregistering from
            // ImageAnimator throws.
            try
            {
                if (disposing)
                {
                    // Unregisters OnFrameChange so ImageAnimator stops calling back into a
                    // disposed object.
                    StopAnimate();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Gets or sets the <c>System.Uri</c> of the image.
        /// </summary>
        [LocalizedCategory("Appearance"),
        LocalizedDescription("ImageObject_ImageUriDescription"), Localizable(true),
        Editor(@"ILOG.Diagrammer.Design.ImageUriEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)),
        RefreshProperties(RefreshProperties.All)]
        public Uri ImageUri
        {
            get
            {
                return _uri;
            }

            set
            {
                // Reassigning an equal Uri neither reloads the content nor raises events.
                if (_uri != value)
                {
                    Uri oldvalue = _uri;
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ImageUri");
                    // The changing notification goes out before LoadUri so listeners still see the
                    // old content and bounds.
                    OnGraphicChanging(ev);
                    // LoadUri replaces the content, and _uri is set only afterwards, so the stored
                    // Uri always matches the last load attempt.
                    LoadUri(value);
                    _uri = value;
                    OnImageUriChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }

        private bool ShouldSerializeImageUri()
        {
            // A Uri whose original string is empty is treated like no Uri and is left out of
            // serialization.
            return _uri != null && _uri.OriginalString.Length > 0;
        }

        private void ResetImageUri()
        {
            // Going through the property makes a reset raise the same changing, changed and
            // ImageUriChanged notifications as a normal assignment.
            ImageUri = null;
        }


        /// <summary>
        /// Key object for this event in the Events handler list; each event in the class has its
        /// own key.
        /// </summary>
        static readonly object EventImageUriChanged = new object();
        /// <summary>
        /// Raises an <c>ImageUriChanged</c> event when the <c>ImageUri</c> is modified.
        /// </summary>
        protected virtual void OnImageUriChanged(Uri newvalue, Uri oldvalue)
        {
            FireEvent(EventImageUriChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>ImageUri</c> is modified.
        /// </summary>
        [LocalizedDescription("Image_ImageUriChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler ImageUriChanged
        {
            add
            {
                Events.AddHandler(EventImageUriChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventImageUriChanged, value);
            }
        }


        static readonly object EventSystemImageChanged = new object();
        /// <summary>
        /// Raises an <c>SystemImageChanged</c> event when the <c>SystemImage</c> is modified.
        /// </summary>
        protected virtual void OnSystemImageChanged(System.Drawing.Image newvalue, System.Drawing.Image oldvalue)
        {
            FireEvent(EventSystemImageChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>SystemImage</c> is modified.
        /// </summary>
        [LocalizedDescription("Image_ImageChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler SystemImageChanged
        {
            add
            {
                Events.AddHandler(EventSystemImageChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventSystemImageChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the underlying <c>System.Drawing.Image</c> associated with the image.
        /// </summary>
        [LocalizedCategory("Appearance"),
        LocalizedDescription("ImageObject_ImageDescription"), Localizable(true),
        RefreshProperties(RefreshProperties.All)]
        public System.Drawing.Image SystemImage
        {
            get
            {
                return _image;
            }

            set
            {
                // Reference comparison: assigning the same Image instance is a no-op.
                if (_image != value)
                {
                    System.Drawing.Image oldvalue = _image;
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "SystemImage");
                    OnGraphicChanging(ev);
                    // Clearing the Uri marks the content as set directly, so
                    // ShouldSerializeSystemImage returns true and the bitmap itself is serialized.
                    _uri = null;
                    // InternalSetImage stops animation of the previous image before swapping and
                    // then re-evaluates animation for the new one.
                    InternalSetImage(value);
                    OnSystemImageChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }

        private bool ShouldSerializeSystemImage()
        {
            // The bitmap is serialized only when it did not come from a Uri; Uri-loaded content is
            // serialized through ImageUri instead.
            return _image != null && _uri == null;
        }


        static readonly object EventGraphicObjectChanged = new object();
        /// <summary>
        /// Raises an <c>GraphicObjectChanged</c> event when the <c>GraphicObject</c> is modified.
        /// </summary>
        protected virtual void OnGraphicObjectChanged(GraphicObject newvalue, GraphicObject oldvalue)
        {
            FireEvent(EventGraphicObjectChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>GraphicObject</c> is modified.
        /// </summary>
        [LocalizedDescription("Image_GraphicObjectChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler GraphicObjectChanged
        {
            add
            {
                Events.AddHandler(EventGraphicObjectChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventGraphicObjectChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the underlying <c>ILOG.Diagrammer.GraphicObject</c> associated with the image.
        /// </summary>
        [Browsable(false)]
        public GraphicObject GraphicObject
        {
            get
            {
                return _graphicObject;
            }

            set
            {
                if (_graphicObject != value)
                {
                    GraphicObject oldvalue = _graphicObject;
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "GraphicObject");
                    OnGraphicChanging(ev);
                    // As with SystemImage, clearing the Uri lets the content be serialized through
                    // VectorImage.
                    _uri = null;
                    InternalSetGraphicObject(value);
                    OnGraphicObjectChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }

        private bool ShouldSerializeGraphicObject()
        {
            // The graphic object is never serialized through this property; its XML form is
            // written through VectorImage instead.
            return false;
        }



        /// <summary>
        /// Gets or sets the underlying <c>ILOG.Diagrammer.GraphicObject</c> associated with the image.
        /// </summary>
        [LocalizedCategory("Appearance"),
        LocalizedDescription("Image_VectorImageDescription"), Localizable(true),
        TypeConverter(typeof(VectorImageConverter)),
        Editor(@"ILOG.Diagrammer.Design.VectorImageEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)),
        RefreshProperties(RefreshProperties.All)]
        public string VectorImage
        {
            get
            {
                // The XML is produced only on first read after a change and then reused until
                // InternalSetGraphicObject or _graphicObject_Changed resets it.
                if (_definitionString == null)
                {
                    if (_graphicObject == null)
                    {
                        _definitionString = null;
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            _graphicObject.SaveAsXml(ms);
                            // GetBuffer may return a buffer larger than the data written, so
                            // decoding is limited to ms.Length bytes.
                            _definitionString = System.Text.Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                        }
                    }
                }
                return _definitionString;
            }

            set
            {
                // The comparison goes through the getter, which may serialize the current object;
                // assigning text identical to the current XML does nothing.
                if (value != this.VectorImage)
                {
                    if (value == null)
                    {
                        // Clearing goes through the GraphicObject setter so the change events fire
                        // and the Uri is cleared.
                        this.GraphicObject = null;
                    }
                    else
                    {
                        // The text is encoded as UTF-8, parsed back into a GraphicObject and
                        // assigned through the GraphicObject setter; the setter resets the cache,
                        // so the next read re-serializes the parsed object instead of returning
                        // this exact string.
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
                        using (MemoryStream ms = new MemoryStream(bytes))
                        {
                            GraphicObject g = ILOG.Diagrammer.GraphicObject.FromXmlStream(ms);
                            this.GraphicObject = g;
                        }
                    }
                }
            }
        }

        private bool ShouldSerializeVectorImage()
        {
            // Vector content is serialized as XML only when it did not come from a Uri.
            return _graphicObject != null && _uri == null;
        }

        static readonly object EventInterpolationModeChanged = new object();

        /// <summary>
        /// Raises an <c>InterpolationModeChanged</c> event when the <c>InterpolationMode</c> is modified.
        /// </summary>
        protected virtual void OnInterpolationModeChanged(InterpolationMode newvalue, InterpolationMode oldvalue)
        {
            FireEvent(EventInterpolationModeChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>InterpolationMode</c> is modified.
        /// </summary>
        [LocalizedDescription("Image_InterpolationModeChangedDescription")]
        [LocalizedCategory("PropertyChanged")] 
        public event EventHandler InterpolationModeChanged
        {
            add
            {
                Events.AddHandler(EventInterpolationModeChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventInterpolationModeChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the interpolation mode used when drawing the image.
        /// </summary>
        [DefaultValue(System.Drawing.Drawing2D.InterpolationMode.Default)]
        [LocalizedCategory("Appearance"),
        LocalizedDescription("Image_InterpolationModeDescription")]
        public InterpolationMode InterpolationMode
        {
            get
            {
                return _interpolationMode;
            }

            set
            {
                if (_interpolationMode != value)
                {
                    InterpolationMode oldvalue = _interpolationMode;
                    // Reported as an appearance change rather than a geometry change, since only
                    // the sampling mode changes, not any bounds.
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "InterpolationMode");
                    OnGraphicChanging(ev);
                    _interpolationMode = value;
                    OnInterpolationModeChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }


        static readonly object EventRectangleChanged = new object();
        /// <summary>
        /// Raises an <c>RectangleChanged</c> event when the <c>Rectangle</c> is modified.
        /// </summary>
        protected virtual void OnRectangleChanged(Rectangle2D newvalue, Rectangle2D oldvalue)
        {
            FireEvent(EventRectangleChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>Rectangle</c> is modified.
        /// </summary>
        [LocalizedCategory("PropertyChanged"),
        LocalizedDescription("Image_RectangleChangedDescription")]
        public event EventHandler RectangleChanged
        {
            add
            {
                Events.AddHandler(EventRectangleChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventRectangleChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the rectangle in which the content of the Image is fit into.
        /// </summary>
        [LocalizedCategory("Geometry"),
        LocalizedDescription("ImageObject_RectangleDescription"), Localizable(true)]
        public Rectangle2D Rectangle
        {
            get
            {
                return _rectangle;
            }

            set
            {
                // Only an actual change of the rectangle fires the changing, RectangleChanged and
                // changed notifications.
                if (_rectangle != value)
                {
                    Rectangle2D oldvalue = _rectangle;
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Rectangle");
                    OnGraphicChanging(ev);
                    _rectangle = value;
                    OnRectangleChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }


        static readonly object EventKeepAspectRatioChanged = new object();
        /// <summary>
        /// Raises an <c>KeepAspectRatioChanged</c> event when the <c>KeepAspectRatio</c> is modified.
        /// </summary>
        protected virtual void OnKeepAspectRatioChanged(AspectRatioAlignment newvalue, AspectRatioAlignment oldvalue)
        {
            FireEvent(EventKeepAspectRatioChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>KeepAspectRatio</c> is modified.
        /// </summary>
        [LocalizedDescription("Image_KeepAspectRatioChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler KeepAspectRatioChanged
        {
            add
            {
                Events.AddHandler(EventKeepAspectRatioChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventKeepAspectRatioChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the position and the behavior of the image content in the <c>Rectangle</c>.
        /// </summary>
        [LocalizedDescription("ImageObject_KeepAspectRatioDescription")]
        [DefaultValue(AspectRatioAlignment.XMidYMid), Localizable(true)]
        [LocalizedCategory("Stretch")]
        public AspectRatioAlignment KeepAspectRatio
        {
            get
            {
                return _aspectRatio;
            }
            set
            {
                if (_aspectRatio != value)
                {
                    AspectRatioAlignment oldvalue = _aspectRatio;
                    // Reported as a geometry change because the alignment moves the content within
                    // the Rectangle and so changes the styled bounds.
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "KeepAspectRatio");
                    OnGraphicChanging(ev);
                    _aspectRatio = value;
                    OnKeepAspectRatioChanged(value, oldvalue);
                    OnGraphicChanged(ev);
                }
            }
        }

        static readonly object EventSliceChanged = new object();
        /// <summary>
        /// Raises an <c>SliceChanged</c> event when the <c>Slice</c> is modified.
        /// </summary>
        protected virtual void OnSliceChanged(bool newvalue, bool oldvalue)
        {
            FireEvent(EventSliceChanged, EventArgs.Empty);
        }


        /// <summary>
        /// Occurs when the <c>Slice</c> is modified.
        /// </summary>
        [LocalizedCategory("PropertyChanged"),
        LocalizedDescription("Image_SliceChangedDescription")]
        public event EventHandler SliceChanged
        {
            add
            {
                Events.AddHandler(EventSliceChanged, value);
            }

            remove
            {
                Events.RemoveHandler(EventSliceChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the boolean indicating whether the content of the image is clipped by the <c>Rectangle</c>.
        /// </summary>
        [LocalizedDescription("ImageObject_SliceDescription"),
        DefaultValue(false), Localizable(true)]
        [LocalizedCategory("Stretch")]
        public bool Slice
        {
            get
            {
                return _slice;
            }
            set
            {
                if (_slice != value)
                {
                    // Slice changes the styled bounds through clipping, so it is also reported as
                    // a geometry change.
                    GraphicChangeEventArgs ev = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Slice");
                    OnGraphicChanging(ev);
                    _slice = value;
                    // A bool that changed must have held the opposite value before, so !value is
                    // the old value.
                    OnSliceChanged(value, !value);
                    OnGraphicChanged(ev);
                }
            }
        }


        private static System.Drawing.Image GetImageFromUri(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            System.Drawing.Image img;
            // WebRequest.Create picks the request type from the Uri scheme, so file and web Uris
            // both go through this path.
            WebRequest x = WebRequest.Create(uri);
            WebResponse y = x.GetResponse();
            Stream s = y.GetResponseStream();
            // System.Drawing.Image.FromStream needs its stream to stay open for the image's
            // lifetime, so the decoded image is copied into a new Bitmap before the response
            // stream is closed.
            img = System.Drawing.Image.FromStream(s, true);
            img = img != null ? new Bitmap(img) : null;
            s.Close();
            return img;
        }

        private static GraphicObject GetObjectFromUri(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            // Any parse or access failure here propagates to LoadUri, which uses it as the signal
            // to try a raster load instead.
            return ILOG.Diagrammer.GraphicObject.FromUri(uri);
        }


        private void LoadUri(Uri uri)
        {
            if (uri != null)
            {
                // Vector parsing is tried first; any exception, such as from a PNG that is not
                // diagram XML, falls through to the raster loader.
                try
                {
                    InternalSetGraphicObject(GetObjectFromUri(uri));
                }
                catch (Exception)
                {
                    System.Drawing.Image image = null;

                    try
                    {
                        // A raster load failure is swallowed too, leaving image null.
                        image = GetImageFromUri(uri);
                    }
                    catch (Exception)
                    {
                    }

                    // Called even when both loads failed, so the Image ends with no content rather
                    // than keeping whatever it showed before.
                    InternalSetImage(image);
                }
            }
            else
            {
                // A null Uri leaves the object without content of either kind.
                _image = null;
                _graphicObject = null;
            }
        }

        private void OnFrameChange(Object source, EventArgs e)
        {
            // Called by ImageAnimator when a new frame is due; it only requests a repaint, and the
            // frame itself advances in PaintCore through ImageAnimator.UpdateFrames.
            Invalidate();
        }

        private void Animate(bool animate)
        {
            // Acts only when the requested state differs from _animating; with a null image the
            // flag still changes, so a later call with the same state does nothing.
            if (animate != _animating)
            {
                if (animate)
                {
                    if (_image != null)
                    {
                        // The two EventHandler instances created here and in the stop branch are
                        // separate objects but compare equal, since delegates compare by target
                        // and method.
                        ImageAnimator.Animate(_image, new EventHandler(OnFrameChange));
                    }

                    _animating = true;
                }
                else
                {
                    if (_image != null)
                    {
                        ImageAnimator.StopAnimate(_image, new EventHandler(OnFrameChange));
                    }
                    _animating = false;
                }
            }
        }

        private void InternalSetImage(System.Drawing.Image image)
        {
            // Animation is stopped while _image still refers to the old image, so the old image is
            // the one unregistered.
            StopAnimate();
            _image = image;
            _graphicObject = null;
            _definitionString = null;
            // Re-evaluates animation for the new image under the current visibility, parent and
            // design-mode state.
            Animate();
        }

        private void InternalSetGraphicObject(GraphicObject obj)
        {
            // The raster is cleared even when the same graphic object is assigned again.
            _image = null;
            // Handlers are swapped only for a different object, so reassigning the same object
            // does not subscribe twice.
            if (_graphicObject != obj)
            {
                if (_graphicObject != null)
                {
                    // Detaching from the old object first stops its later edits from repainting or
                    // resizing this Image.
                    _graphicObject.Changing -= new GraphicChangeEventHandler(_graphicObject_Changing);
                    _graphicObject.Changed -= new GraphicChangeEventHandler(_graphicObject_Changed);
                    GraphicContainer c = _graphicObject as GraphicContainer;
                    if (c != null)
                    {
                        c.ChildInvalidated -= new GraphicObjectInvalidatedEventHandler(container_ChildInvalidated);
                    }
                }
                _graphicObject = obj;
                // The cached XML belonged to the previous object and must be rebuilt on the next
                // VectorImage read.
                _definitionString = null;
                if (_graphicObject != null)
                {
                    _graphicObject.Changing += new GraphicChangeEventHandler(_graphicObject_Changing);
                    _graphicObject.Changed += new GraphicChangeEventHandler(_graphicObject_Changed);
                    GraphicContainer c = _graphicObject as GraphicContainer;
                    if (c != null)
                    {
                        // A container reports child repaints through ChildInvalidated rather than
                        // Changed, so this handler is what repaints the Image when only a child is
                        // redrawn.
                        c.ChildInvalidated += new GraphicObjectInvalidatedEventHandler(container_ChildInvalidated);
                    }
                }
            }
        }

        void container_ChildInvalidated(object sender, GraphicObjectInvalidatedEventArgs e)
        {
            Invalidate();
        }

        void _graphicObject_Changing(object sender, GraphicChangeEventArgs e)
        {
            // With AutoSize on, a bounds change in the content also changes this Image's geometry,
            // so it is forwarded as a geometry change; other changes wait for Changed.
            if (AutoSize && e.IsStyledBoundsChangeEvent)
            {
                OnGraphicChanging(GraphicChange.GeometryBounds);
            }
        }

        void _graphicObject_Changed(object sender, GraphicChangeEventArgs e)
        {
            // Any change to the content makes the cached XML stale.
            _definitionString = null;
            if (AutoSize && e.IsStyledBoundsChangeEvent)
            {
                OnGraphicChanged(GraphicChange.GeometryBounds);
            }
            else
            {
                // Changes that do not alter this Image's geometry only need a repaint.
                Invalidate();
            }
        }

        private void Animate()
        {
            // Animation runs only outside design mode, while visible and while attached to a
            // parent; otherwise the callback is unregistered.
            Animate(!DesignMode && IsVisible && Parent != null);
        }

        private void StopAnimate()
        {
            Animate(false);
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:OnVisibilityChanged(Visibility,Visibility)"]/*' />		
        protected override void OnVisibilityChanged(Visibility newvalue, Visibility oldvalue)
        {
            base.OnVisibilityChanged(newvalue, oldvalue);
            // Visibility is one of the inputs to Animate(), so it is re-evaluated after every
            // visibility change.
            Animate();
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:OnParentChanged(GraphicChangeEventArgs,GraphicContainer)"]/*' />
        protected internal override void OnParentChanged(GraphicChangeEventArgs args)
        {
            // Attaching or detaching changes the Parent input to Animate(), so animation is
            // started or stopped here.
            Animate();
            base.OnParentChanged(args);
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="P:SupportsCoreTransparency"]/*' />
        protected internal override bool SupportsCoreTransparency
        {
            get
            {
                // Only a still raster, or no content at all, reports support; for an animatable
                // raster or a graphic object it is false, and PaintCore then skips its own opacity
                // matrix.
                return (_image == null || !ImageAnimator.CanAnimate(_image)) && _graphicObject == null;
            }
        }

        internal Transform GetImageTransform()
        {
            // Invalid marks the case with no content, in which the identity transform is returned.
            Rectangle2D oldBounds = Rectangle2D.Invalid;
            if (_image != null)
            {
                oldBounds = new Rectangle2D(0, 0, _image.Width, _image.Height);
            }
            else if (_graphicObject != null)
            {
                oldBounds = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity);
            }

            if (!oldBounds.IsInvalid)
            {
                // Maps the content's natural bounds, such as (0,0,200,100) for a 200×100 bitmap,
                // onto the Rectangle using the alignment and slice settings.
                return new Transform(oldBounds, Rectangle, KeepAspectRatio, Slice);
            }
            return Diagrammer.Transform.Identity;
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:PaintCore(DrawingContext)"]/*' />
        protected override void PaintCore(DrawingContext context)
        {
            // Re-evaluating on every paint picks up state that changed without a notification to
            // this class; UpdateFrames then moves an animated image to its current frame before
            // drawing.
            Animate();
            ImageAnimator.UpdateFrames();
            // An empty rectangle leaves nothing to fit the content into, so nothing is drawn.
            if (_rectangle.IsEmpty)
            {
                return;
            }
            
            if ((_image != null) || (_graphicObject != null))
            {
                Graphics g = context.Graphics;
                // The interpolation mode is saved here and restored in the finally so the shared
                // Graphics is returned as it was found.
                InterpolationMode oldMode = g.InterpolationMode;
                Transform t = GetImageTransform();
                try
                {
                    // The clip is pushed before the transform, so it is expressed in this object's
                    // coordinates; both are popped in reverse order in the finally.
                    if (Slice)
                    {
                        context.PushClip(this.Rectangle);
                    }
                    context.PushTransform(t);
                    g.InterpolationMode = _interpolationMode;
                    if (_image != null)
                    {
                        // Opacity is applied through a color matrix only when
                        // SupportsCoreTransparency is true; Matrix33 scales alpha, so an Opacity
                        // of 0.5 halves the alpha of every pixel.
                        if (Opacity != 1.0f && SupportsCoreTransparency)
                        {
                            ImageAttributes ia = new ImageAttributes();
                            ColorMatrix matrix = new ColorMatrix();
                            matrix.Matrix33 = Opacity;
                            ia.SetColorMatrix(matrix);
                            // The image is drawn at its natural pixel size in content coordinates;
                            // the pushed transform does the scaling and placement into the
                            // Rectangle.
                            g.DrawImage(_image, new System.Drawing.Rectangle(0, 0, _image.Width, _image.Height), 0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel, ia);
                        }
                        else
                        {
                            g.DrawImage(_image, new System.Drawing.Rectangle(0, 0, _image.Width, _image.Height), 0, 0, _image.Width, _image.Height, GraphicsUnit.Pixel);
                        }
                    }
                    else
                    {
                        // Vector content paints into the same context and so inherits the pushed
                        // transform and clip.
                        _graphicObject.Paint(context);
                    }
                }
                finally
                {
                    context.PopTransform();
                    if (Slice)
                    {
                        context.PopClip();
                    }
                    g.InterpolationMode = oldMode;
                }
            }
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:HitTestCore(Point2D,DrawingContext)"]/*' />
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            // A raster hits anywhere inside its display bounds, with no per-pixel test, so
            // transparent pixels still count.
            if (_image != null)
            {
                if (!GetDisplayBounds().Contains(point))
                {
                    return null;
                }
                return this;
            }
            if (_graphicObject != null)
            {
                Rectangle2D oldBounds = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity);
                Transform t = new Transform(oldBounds, _rectangle, KeepAspectRatio, Slice);
                // A transform that cannot be inverted cannot map the point back into content
                // coordinates, so it is reported as a miss.
                if (!t.IsInvertible)
                {
                    return null;
                }
                if (Slice)
                {
                    context.PushClip(this.Rectangle);
                }
                context.PushTransform(t);
                try
                {
                    // The point is mapped into the content's own coordinates; a hit on any part of
                    // the content returns this Image, not the inner object.
                    point = t.Inverse().TransformPoint(point);
                    return _graphicObject.HitTest(point, context) != null ? this : null;
                }
                finally
                {
                    context.PopTransform();
                    if (Slice)
                    {
                        context.PopClip();
                    }
                }
            }
            return null;
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:IntersectsCore(System.Drawing.Region,DrawingContext)"]/*' />
        protected override bool IntersectsCore(System.Drawing.Region region, DrawingContext context)
        {
            // The region is cloned so the caller's region is never modified, and the clone is
            // disposed when the block exits.
            using(region = region.Clone())
            {
                if (_image != null)
                {
                    // For a raster, the test is whether the region overlaps the display bounds at
                    // all.
                    region.Intersect((RectangleF)GetDisplayBounds());
                    return !ILOG.Diagrammer.Util.GeometryUtil.IsRegionEmpty(region, context.Graphics);
                }
                if (_graphicObject != null)
                {
                    Rectangle2D oldBounds = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity);
                    Transform t = new Transform(oldBounds, _rectangle, KeepAspectRatio, Slice);
                    if (!t.IsInvertible)
                    {
                        return false;
                    }
                    if (Slice)
                    {
                        context.PushClip(this.Rectangle);
                    }
                    context.PushTransform(t);
                    try
                    {
                        // TransformRegion changes the clone in place, mapping it into the
                        // content's coordinates before the content tests it.
                        t.Inverse().TransformRegion(region);
                        return _graphicObject.Intersects(region, context);
                    }
                    finally
                    {
                        context.PopTransform();
                        if (Slice)
                        {
                            context.PopClip();
                        }
                    }
                }
                return false;
            }
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:GetDisplayBounds"]/*' />
        public override Rectangle2D GetDisplayBounds()
        {
            // Display bounds are the styled bounds with no extra transform, so they include the
            // alignment and clipping of the content.
            return GetStyledBounds(ILOG.Diagrammer.Transform.Identity);
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:SetGeometryBounds(Rectangle2D)"]/*' />
        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            // Geometry bounds are the Rectangle, so a resize requested through the base class goes
            // through the Rectangle setter and raises its events.
            Rectangle = rect;
        }


        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:GetGeometryBounds"]/*' />
        protected override Rectangle2D GetGeometryBounds()
        {
            return this.Rectangle;
        }


        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:GetStyledBounds(Transform)"]/*' />
        public override Rectangle2D GetStyledBounds(Transform t)
        {
            // With no content, the styled bounds fall back to the plain bounds.
            if (_image == null && _graphicObject == null)
            {
                return GetBounds(t);
            }

            if (_image != null)
            {
                // The natural pixel rectangle is transformed to where the raster actually lands,
                // which with aspect ratio kept may cover only part of the Rectangle.
                Rectangle2D oldBounds = new Rectangle2D(0, 0, _image.Width, _image.Height);
                Transform trans = new Transform(oldBounds, _rectangle, KeepAspectRatio, Slice);
                oldBounds = trans.TransformRectangle(oldBounds);
                if (Slice)
                {
                    // With Slice, content reaching past the Rectangle is clipped away, so the
                    // bounds are limited to the Rectangle.
                    oldBounds.Intersect(_rectangle);
                }
                // The caller's transform is applied last, after the content has been placed in
                // this object's coordinates.
                return t.TransformRectangle(oldBounds);
            }
            else
            { 
                GetBounds(t);
                Rectangle2D outerBounds = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity);
                Transform trans = new Transform(outerBounds, _rectangle, KeepAspectRatio, Slice);
                // The content's render bounds are computed under the combined transform, which
                // follows its real shape rather than a transformed box.
                outerBounds = _graphicObject.GetRenderBounds(trans * t);
                if (Slice)
                {
                    // With Slice, the result is limited to the transformed plain bounds, mirroring
                    // the clip pushed in PaintCore.
                    outerBounds.Intersect(GetBounds(t));
                }
                return outerBounds;
            }
        }


        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="M:GetPreferredSizeCore(Size2D)"]/*' />
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            Size2D size;
            // The natural size is the raster's pixel size or the vector content's render size;
            // with no content the preferred size is empty.
            if (_image != null)
            {
                size = new Size2D(_image.Width, _image.Height);
            }
            else if (_graphicObject != null)
            {
                size = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity).Size;
            }
            else
            {
                return Size2D.Empty;
            }
            // A zero proposed width and height returns the natural size. A nonzero width always
            // drives the result, and height is used only when width is zero.
            if (proposedSize.Width == 0)
            {
                if (proposedSize.Height != 0)
                {
                    Rectangle2D oldRect = new Rectangle2D(Point2D.Empty, size);
                    Rectangle2D newRect = new Rectangle2D(0, 0, size.Width, proposedSize.Height);
                    // The slice flag is forced when the proposal is at least the natural size on
                    // that axis; for a 100×50 natural size and a proposed (0,200), newRect is
                    // (0,0,100,200), forceSlice is true, the height becomes 200 and the width is
                    // read from the transformed rectangle.
                    bool forceSlice = (proposedSize.Height >= size.Height);
                    Transform t = new Transform(oldRect, newRect, KeepAspectRatio, forceSlice);

                    oldRect = t.TransformRectangle(oldRect);

                    size.Width = oldRect.Width;
                    size.Height = proposedSize.Height;
                }
            }
            else
            {
                Rectangle2D oldRect = new Rectangle2D(Point2D.Empty, size);
                Rectangle2D newRect = new Rectangle2D(0, 0, proposedSize.Width, size.Height);
                // Same derivation with the axes swapped: the proposed width is kept and the height
                // comes from the transformed rectangle.
                bool forceSlice = (proposedSize.Width >= size.Width);
                Transform t = new Transform(oldRect, newRect, KeepAspectRatio, forceSlice);

                oldRect = t.TransformRectangle(oldRect);

                size.Height = oldRect.Height;
                size.Width = proposedSize.Width;
            }
            return size;
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="P:HasPreferredWidth"]/*' />
        public override bool HasPreferredWidth
        {
            // A preferred size is reported only with AutoSize, without Slice and with content to
            // measure.
            get { return AutoSize && !Slice && (_image != null || _graphicObject != null); }
        }

        /// <include file="..\..\Doc\Graphic.xml" path='docs/member[@name="P:HasPreferredHeight"]/*' />
        public override bool HasPreferredHeight
        {
            get { return AutoSize && !Slice && (_image != null || _graphicObject != null); }
        }

        ///<summary>
        /// Gets a list of <see cref="Anchor"/> instances that represent the nine standard anchors.
        /// </summary>
        /// <returns>An <c>ICollection</c> of anchors.</returns>
        public override ICollection<Anchor> GetDefaultAnchors()
        {
            // A ShapeAnchor is appended to the base class's anchors.
            ICollection<Anchor> anchors = base.GetDefaultAnchors();
            anchors.Add(new ShapeAnchor());
            return anchors;
        }

        ///<summary>
        /// Returns the outline path of the rectangular shape transformed by the specified matrix.
        ///</summary>
        ///<param name="t">The transformation that is applied to the outline path before returning it.</param>
        ///<returns>A <c>System.Drawing.Drawing2D.GraphicsPath</c>.</returns>
        System.Drawing.Drawing2D.GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
        {
            if (_image != null)
            {
                // The outline of a raster is the rectangle it actually covers after alignment and
                // optional clipping, then transformed by t.
                Rectangle2D oldBounds = new Rectangle2D(0, 0, _image.Width, _image.Height);
                Transform trans = new Transform(oldBounds, _rectangle, KeepAspectRatio, Slice);
                oldBounds = trans.TransformRectangle(oldBounds);
                if (Slice)
                {
                    oldBounds.Intersect(_rectangle);
                }
                System.Drawing.Drawing2D.GraphicsPath path =  new System.Drawing.Drawing2D.GraphicsPath();
                path.AddRectangle((RectangleF)oldBounds);
                t.TransformGraphicsPath(path);
                return path;
            }
            // Vector content contributes its own outline only when it provides one and Slice is
            // off; the content-to-Rectangle transform is composed ahead of t before delegating.
            if (_graphicObject is IQueryOutlinePath && !Slice)
            {
                Rectangle2D oldBounds = _graphicObject.GetRenderBounds(ILOG.Diagrammer.Transform.Identity);
                Transform t2 = new Transform(oldBounds, _rectangle, KeepAspectRatio, Slice);
                t = t2 * t;
                return ((IQueryOutlinePath)_graphicObject).GetOutlinePath(t);
            }
            // In every other case the outline is an empty path.
            return new System.Drawing.Drawing2D.GraphicsPath();
        }

        private System.Drawing.Bitmap GetToolboxItemBitmap()
        {
            // A toolbox bitmap is created only when there is content; otherwise the result is
            // null.
            if (_image != null || _graphicObject != null)
            {
                return DiagramUtil.CreateToolboxBitmapFromGraphicObject(this);
            }
            return null;
        }
    }
}
