/*
 * Holds an ordered list of filter effects plus the region, unit and resolution settings that
 * control them, and renders a graphic object through that effect graph. Draw finds the filtered
 * bounds, sizes an offscreen bitmap (shrinking it when the bounds exceed the resolution cap) and
 * builds the transform from object space to bitmap pixels. It then evaluates the graph recursively
 * from the last effect, caching each effect's bitmap in the paint context, and blits the result
 * back with the object's opacity and clip. Property setters check mutability and raise change
 * events around each write. Deserialization keeps the SerializationInfo until OnDeserialization
 * restores the fields and effects, and Clone deep-copies the effects and rewires their inputs.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Filters;

namespace ILOG.Diagrammer
{
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.FilterConverter))]
    [Editor("ILOG.Diagrammer.Design.FilterEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
    public sealed class Filter : StyleBase, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Caps the per-axis pixel size of the offscreen bitmap; Draw also uses it whenever
        /// Resolution holds a negative value.
        /// </summary>
        private const int MaxResolution = 1000;
        /// <summary>
        /// Identity color matrix shared by all filters; Draw overwrites its alpha scale (Matrix33)
        /// with the object's opacity before each translucent blit.
        /// </summary>
        private static readonly ColorMatrix _opacityMatrix = new ColorMatrix();
        /// <summary>
        /// Fractions of the object bounds: starts 10% before each edge and spans 120%, so a 100x50
        /// box at (0,0) gives the region (-10,-5,120,60).
        /// </summary>
        private static readonly Rectangle2D _defaultFilterRegion = new Rectangle2D(-0.1f, -0.1f, 1.2f, 1.2f);

        private FilterEffectCollection _filters;
        private CoordinateSpace _filterUnits = CoordinateSpace.ObjectBBox;
        private Rectangle2D _filterRegion = _defaultFilterRegion;
        private CoordinateSpace _primitiveUnits;
        /// <summary>
        /// -1 on an axis means no explicit resolution; Draw treats it as MaxResolution.
        /// </summary>
        private Size _resolution = new Size(-1, -1);

        /// <summary>
        /// Kept only between the deserialization constructor and OnDeserialization, then cleared.
        /// </summary>
        private SerializationInfo _serialInfo = null;

        // Creates a new filter
        public Filter()
        {
            // The collection is given this filter as its owner.
            _filters = new FilterEffectCollection(this);
        }

        // Deserializes a filter
        Filter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _filters = new FilterEffectCollection(this);
            // Fields are not read here; OnDeserialization reads them from this info once the whole
            // object graph is built, so the keys must match those written in GetObjectData.
            _serialInfo = info;
        }

        [ SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true ) ]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("filterRegion", _filterRegion);
            // Effects are stored as a plain array and re-added one by one through Effects on
            // deserialization.
            info.AddValue("filters", _filters.ToArray());
            info.AddValue("filterUnits", _filterUnits);
            info.AddValue("primitiveUnits", _primitiveUnits);
            info.AddValue("resolution", _resolution);
        }

        // The collection of filter effects.
        [Editor("ILOG.Diagrammer.Design.FilterEffectCollectionEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",typeof(System.Drawing.Design.UITypeEditor))]
        [ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
        [ILOG.Diagrammer.Design.LocalizedDescription("Filter_EffectsDescription")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ILOG.Diagrammer.Util.Collection<FilterEffect> Effects
        {
            get { return _filters; }
        }

        // An offset and dimension by which the filter effect must be enlarged to get the filter region
        // (defaults to an enlargement by 10% of the width and the height at each side)
        [ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
        [ILOG.Diagrammer.Design.LocalizedDescription("Filter_FilterRegionDescription")]
        public Rectangle2D FilterRegion
        {
            get { return _filterRegion; }
            set
            {
                // Every setter checks mutability first and brackets the write with
                // OnChanging/OnChanged; a region change is reported as Bounds because it moves the
                // filtered bounds.
                CheckMutable();
                if (value != _filterRegion)
                {
                    OnChanging(StyleChangeType.Bounds);
                    _filterRegion = value;
                    OnChanged(StyleChangeType.Bounds);
                }
            }
        }

        private bool ShouldSerializeFilterRegion()
        {
            // Designer convention: the region is only persisted when it differs from the shared
            // default, and ResetFilterRegion restores that default through the setter so events
            // still fire.
            return _filterRegion != _defaultFilterRegion;
        }

        private void ResetFilterRegion()
        {
            FilterRegion = _defaultFilterRegion;
        }

        // Allows adjustment for primitives with respect to the current user space coordinate system
        // that is in play when the filter effect is actually applied.
        [ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
        [ILOG.Diagrammer.Design.LocalizedDescription("Filter_PrimitiveUnitsDescription")]
        [DefaultValue(CoordinateSpace.UserSpaceOnUse)]
        public CoordinateSpace PrimitiveUnits
        {
            get { return _primitiveUnits; }
            set
            {
                CheckMutable();
                if (_primitiveUnits != value)
                {
                    OnChanging(StyleChangeType.Bounds);
                    _primitiveUnits = value;
                    OnChanged(StyleChangeType.Bounds);
                }
            }
        }

        // Setup of user space for filter region.
        [ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
        [DefaultValue(CoordinateSpace.ObjectBBox)]
        [ILOG.Diagrammer.Design.LocalizedDescription("Filter_FilterUnitsDescription")]
        public CoordinateSpace FilterUnits
        {
            get { return _filterUnits; }
            set
            {
                CheckMutable();
                if (_filterUnits != value)
                {
                    OnChanging(StyleChangeType.Bounds);
                    _filterUnits = value;
                    OnChanged(StyleChangeType.Bounds);
                }
            }
        }

        // The number of sample pixels in x and y axis used to approximate non linear transforms.
        // A dimension equal to zero disables the filter rendering.
        [ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
        [ILOG.Diagrammer.Design.LocalizedDescription("Filter_ResolutionDescription")]
        [DefaultValue(typeof(Size), "-1,-1")]
        public Size Resolution
        {
            get { return _resolution; }
            set
            {
                CheckMutable();
                // Any negative value is normalized to -1, so (-5,20) and (-1,20) compare equal and
                // raise no redundant change; reported as Appearance because only pixel sampling
                // changes, not bounds.
                if (value.Width < 0) value.Width = -1;
                if (value.Height < 0) value.Height = -1;
                if (_resolution != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _resolution = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        internal FilterEffect LastFilterEffect
        {
            get
            {
                // Null on an empty collection; the last effect is the root whose output becomes
                // the filter's output.
                if (_filters.Count > 0)
                    return _filters[_filters.Count - 1];
                else
                    return null;
            }
        }

        // Computes the bounding box of the specified object once processed
        // by this filter. This method must be called only on "well specified"
        // filters (that is most of the time created by the graphical editor).
        public Rectangle2D GetBounds(GraphicObject obj)
        {
            // Region fractions are scaled by the object's filter bounds in ObjectBBox units; other
            // units use the region as absolute user-space coordinates.
            if (obj == null)
                throw new ArgumentException("obj should not be null", "obj");
            Rectangle2D ret;
            Rectangle2D objectBounds = obj.GetBoundsForFilter();
            if (FilterUnits == CoordinateSpace.ObjectBBox)
            {
                Rectangle2D unit = FilterRegion;
                // Example with bounds (20,30,100,50) and the default region: X=20-0.1*100=10,
                // Y=30-0.1*50=25, W=120, H=60.
                ret = new Rectangle2D(objectBounds.X + unit.X * objectBounds.Width,
                                 objectBounds.Y + unit.Y * objectBounds.Height,
                                 unit.Width * objectBounds.Width, unit.Height * objectBounds.Height);
            }
            else
            {
                ret = FilterRegion;
            }
            return ret;
        }

        // Renders the specified graphic object with the filter.
        internal void Draw(GraphicObject obj, DrawingContext context)
        {
            Graphics g = context.Graphics;
            // All early returns below still reach the finally block, which restores the saved
            // transform, clip and interpolation state.
            GraphicsState oldState = g.Save();
            try
            {
                // Objects to process
                FilterEffect lastNode = LastFilterEffect;
                Rectangle2D objBounds = GetBounds(obj);
                // An empty or inverted filter region draws nothing.
                if (objBounds.Width <= 0 || objBounds.Height <= 0)
                    return;

                Rectangle2D clippedObjBounds = objBounds;

                // Takes the global user coordinate space into account (the current transformation matrix)
                using (Matrix transform = g.Transform)
                {
                    using (Matrix graphicObjTransform = obj.Transform.ToMatrix())
                    {
                        // Multiply prepends by default, so object transform is applied first, then
                        // the graphics transform, giving the bounds in device pixels.
                        transform.Multiply(graphicObjTransform);
                    }
                    clippedObjBounds = MatrixUtil.TransformRect(clippedObjBounds, transform);
                }

                // Gets the region of interest of this filter
                Matrix resetMatrix = g.Transform;
                // VisibleClipBounds is read with an identity transform so the clip is in device
                // pixels; the original transform is put back at once.
                g.ResetTransform();
                RectangleF clip = g.VisibleClipBounds;
                g.Transform = resetMatrix;                

                Rectangle2D imageBounds = clippedObjBounds;

                // the transformation to apply to the image
                Matrix transf;

                int resX, resY;
                {
                    Size resolution = Resolution;
                    resX = resolution.Width;
                    resY = resolution.Height;
                    // A zero on either axis disables rendering; negative or too large values
                    // become MaxResolution.
                    if (resX == 0 || resY == 0) return;
                    if (resX < 0) resX = MaxResolution;
                    if (resX > MaxResolution)
                        resX = MaxResolution;
                    if (resY < 0) resY = MaxResolution;
                    if (resY > MaxResolution)
                        resY = MaxResolution;
                }

                bool scaleWellConditioned = true;
                // Shrink to fit the resolution while keeping aspect ratio: device bounds 2000x500
                // with resX 1000 become 1000x250, and the 1:1 pixel mapping no longer holds.
                if (imageBounds.Width > resX)
                {
                    Rectangle2D old = imageBounds;
                    imageBounds.Width = resX;
                    imageBounds.Height = resX * old.Height / old.Width;
                    scaleWellConditioned = false;
                }

                // Tested after the width fit, so both limits hold on exit.
                if (imageBounds.Height > resY)
                {
                    Rectangle2D old = imageBounds;
                    imageBounds.Height = resY;
                    imageBounds.Width = resY * old.Width / old.Height;
                    scaleWellConditioned = false;
                }

                // Computes the image transform
                if (!scaleWellConditioned)
                {
                    // The transform maps the object bounds onto the reduced image.
                    RectangleF r = (RectangleF)clippedObjBounds;
                    // Maps the device bounds' top-left, top-right and bottom-left corners onto
                    // (0,0), (W,0) and (0,H) of the reduced image, scaling as well as translating.
                    transf = new Matrix(r, new PointF[]{ new PointF(), 
                                                         new PointF(imageBounds.Width, 0),
                                                         new PointF(0, imageBounds.Height) }
                                 );
                }
                else
                {
                    // No scaling needed: just move the device bounds' origin to the bitmap origin.
                    transf = new Matrix(1, 0, 0, 1, -clippedObjBounds.X, -clippedObjBounds.Y);
                }
                // Floor of the image must be a integer
                Rectangle ceilRect = FilterEffect.CeilingRect(imageBounds);
                // Prepended shift by the gap between the fractional image origin and the integer
                // rectangle from CeilingRect, so bitmap pixels line up with that rectangle.
                transf.Translate(imageBounds.X - ceilRect.X,imageBounds.Y - ceilRect.Y,
                                 MatrixOrder.Prepend);

                // A rectangle that rounds to no pixels cannot be rendered.
                if (ceilRect.Width<=0||ceilRect.Height<=0)
                    return;

                // Computes the matrix mapping user space to device space
                using (Matrix user2devTransform = new Matrix()) {
                    // Builds object-to-device (object transform, then graphics transform); its
                    // inverse takes the device clip back into the object's user space.
                    user2devTransform.Multiply(g.Transform);
                    Transform objTransform = obj.Transform;
                    using (Matrix m = objTransform.ToMatrix())
                    {
                        user2devTransform.Multiply(m);
                    }

                    // Gets the clip region
                    user2devTransform.Invert();
                    clip = (RectangleF)MatrixUtil.TransformRect((Rectangle2D)clip, user2devTransform);
                }

                // Compute a filter context
                Matrix filterTransform = transf.Clone();
                // Prepending gives object space -> graphics transform -> device -> transf ->
                // bitmap pixels, the mapping the effects render with.
                filterTransform.Multiply(g.Transform);
                {
                    using (Matrix m = obj.Transform.ToMatrix())
                    {
                        filterTransform.Multiply(m);
                    }
                }

                if (!scaleWellConditioned)
                {
                    // When downscaled, the user-space clip is inflated by the extent of a 5x5
                    // bitmap-pixel vector mapped back through the inverse transform, giving
                    // effects a margin of source pixels beyond the visible area.
                    using (Matrix m2 = filterTransform.Clone())
                    {
                        m2.Invert();
                        PointF scale = (PointF)MatrixUtil.ApplyMatrixToVector(m2, (Point2D)new PointF(5, 5));
                        clip.Inflate(Math.Abs(scale.X), Math.Abs(scale.Y));
                    }
                }
                // Region of interest is in user space, filter bounds are the untransformed region
                // from GetBounds.
                FilterPaintContext filterContext = new FilterPaintContext(this, obj);
                filterContext.RegionOfInterest = (Rectangle2D)clip;
                filterContext.FilterBounds = objBounds;
                filterContext.Transform = filterTransform;
                filterContext.SmoothingMode = g.SmoothingMode;

                // Computes the filter graph result
                Bitmap back = ComputeFilterResult(filterContext);
                filterContext.Clean(back);

                if (back != null)
                {
                    ImageAttributes imgAttr = null;

                    if (obj.Opacity != 1)
                    {
                        imgAttr = new ImageAttributes();
                        // Only the alpha term is scaled, so an opacity of 0.5 halves every pixel's
                        // alpha.
                        _opacityMatrix.Matrix33 = obj.Opacity;
                        imgAttr.SetColorMatrix(_opacityMatrix);
                    }

                    // Saved before intersecting with the object's clip, which is first moved by
                    // the object transform into the graphics' world space.
                    Region oldClip = g.Clip;
                    if (obj.Clip != null)
                    {
                        using (Region objClip = obj.Clip.GetClipRegion())
                        {
                            using (Matrix clipGraphicObjTransform = obj.Transform.ToMatrix())
                            {
                                objClip.Transform(clipGraphicObjTransform);
                                g.IntersectClip(objClip);
                            }
                        }
                    }

                    // Replacing the transform by the inverse of transf means drawing in bitmap
                    // pixel coordinates lands on the matching device pixels.
                    g.ResetTransform();

                    // Maps the back bitmap to device coord
                    transf.Invert();
                    g.MultiplyTransform(transf);

                    // renders it
                    Rectangle imageRoi = lastNode.GetRegionOfInterest(filterContext);
                    Rectangle imageBox = lastNode.GetBounds(filterContext);

                    System.Drawing.Image toBlit;
                    Rectangle blitRect;

                    if (!scaleWellConditioned)
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                        // With scaling, the rendered area is copied into a bitmap the size of the
                        // full bounds at offset ROI minus bounds, so bicubic scaling works on the
                        // whole box; the original bitmap is then disposed.
                        if (imageRoi != imageBox)
                        {
                            // recreates a filterresult with actual ROI
                            toBlit = new Bitmap(imageBox.Width, imageBox.Height);
                            Graphics g2 = Graphics.FromImage(toBlit);
                            g2.DrawImageUnscaled(back, imageRoi.X - imageBox.X, imageRoi.Y - imageBox.Y);
                            g2.Dispose();
                            blitRect = imageBox;
                            back.Dispose();
                        }
                        else
                        {
                            toBlit = back;
                            blitRect = imageRoi;
                        }
                    }
                    else
                    {
                        toBlit = back;
                        blitRect = imageRoi;
                    }

                    if (imgAttr != null)
                    {
                        // The source rectangle is the whole bitmap, stretched onto blitRect in the
                        // bitmap pixel space set above.
                        g.DrawImage(toBlit, blitRect, 0, 0, toBlit.Width, toBlit.Height, GraphicsUnit.Pixel, imgAttr);
                        imgAttr.Dispose();
                    }
                    else g.DrawImage(toBlit, blitRect,0,0 ,toBlit.Width, toBlit.Height, GraphicsUnit.Pixel);

                    // Transform and clip are restored before any unfiltered repaint; toBlit is
                    // either back or its replacement, so one dispose covers both paths.
                    g.Transform = resetMatrix;
                    if (oldClip != null) g.Clip = oldClip;
                    toBlit.Dispose();
                }

                // When this holds, the last input of the last effect was skipped during graph
                // evaluation, and the object itself is painted directly with the graphics, clipped
                // to the last effect's region of interest.
                if (filterContext.RenderLastSourceGraphicOnMerge())
                {
                    // renders the object unfiltered
                    Rectangle2D roi = filterContext.GetRegionOfInterest(lastNode);
                    DrawingContext objectContext = new DrawingContext(g);
                    // Nested blocks guarantee the pushed object is popped and the context disposed
                    // even if painting throws.
                    try
                    {
                        objectContext.PushGraphicObject(obj);
                        objectContext.PushClip(roi);
                        try
                        {
                            obj.InternalPaint(objectContext);
                        }
                        finally
                        {
                            objectContext.PopGraphicObject();
                        }
                    }
                    finally
                    {
                        objectContext.Dispose();
                    }

                }
            }
            finally
            {
                g.Restore(oldState);
            }
        }

        /// <summary>
        /// Memoized recursive evaluation: an effect used as input by several others is computed
        /// only once per paint context.
        /// </summary>
        private Bitmap ComputeFilterEffectResult(FilterPaintContext context, FilterEffect fe)
        {
            Bitmap result;
            if (context.GetResult(fe, out result))
                return result;

            // evaluate the inputs
            Bitmap[] inputs = null;
            Collection<FilterEffect> children = fe.Inputs;
            // An effect with no inputs gets a null inputs array.
            int count = children == null ? 0 : children.Count;
            if (count != 0)
            {
                inputs = new Bitmap[count];
                // The last input slot stays null here because Draw paints the source graphic
                // separately after the bitmap.
                if (LastFilterEffect == fe && context.RenderLastSourceGraphicOnMerge())
                    count--; // unless all merges are cached.
                for (int i = 0; i < count; i++)
                {
                    FilterEffect input = children[i];
                    // Alpha extraction is skipped when the consuming effect declares itself
                    // alpha-channel optimized.
                    if (input is FeSourceAlpha)
                    {
                        ((FeSourceAlpha) input).ExtractAlpha = !fe.AlphaChannelOptimized;
                    }
                    inputs[i] = ComputeFilterEffectResult(context, input);
                }
            }

            result = fe.Apply(context, inputs);

            // A transform with rotation or skew turns the effect's user-space rectangle into a
            // non-axis-aligned shape in the bitmap; pixels outside it are cleared.
            if (result != null && !MatrixUtil.IsScaleTranslate(context.Transform))
            {
                Rectangle2D userSpace = fe.GetUserSpaceBounds(context);
                Rectangle roi = fe.GetRegionOfInterest(context);

                // Draws a transparent region around the effect. This is necessary to prevent bad
                // effects when using a non linear screen to user mapping.
                GraphicsPath path = new GraphicsPath();
                // The user-space bounds are taken to bitmap coordinates, then shifted by the
                // region of interest's origin so they match this effect's bitmap.
                path.AddRectangle((RectangleF)userSpace);
                path.Transform(context.Transform);
                using (Matrix m = new Matrix(1f, 0, 0, 1f, (float)(-roi.X),
                                                           (float)(-roi.Y)))
                {
                    path.Transform(m);
                }
                Region area = new Region();
                area.MakeInfinite();
                Region region = new Region(path);
                // Xor with an infinite region leaves everything outside the effect's shape, which
                // is then cleared to transparent.
                region.Xor(area);
                // Clearing is skipped when that outside area does not touch the bitmap.
                if (region.IsVisible(new RectangleF(0f, 0f, result.Width, result.Height)))
                {
                    Graphics g2 = Graphics.FromImage(result);
                    g2.Clip = region;
                    g2.Clear(Color.FromArgb(0));
                    g2.Dispose();
                }
            }

            // Stored so later consumers of this effect hit the cache at the top of this method.
            context.StoreResult(fe, result);
            return result;
        }

        private Bitmap ComputeFilterResult(FilterPaintContext context)
        {
            // Set the region of interest of the top effect filter
            FilterEffect fe = LastFilterEffect;
            // The root effect's region of interest is seeded with the context's user-space clip;
            // inputs derive theirs from it.
            context.SetRegionOfInterest(fe, context.RegionOfInterest);

            // Evaluates the top effect result [recursively evaluating the whole effect graph]
            Bitmap returnedBitmap = ComputeFilterEffectResult(context, fe);

            // Converts the result from "linearRGB" colorspace to "sRGB" colorspace
            if (returnedBitmap != null)
                ColorSpaceUtil.LinearRGBTosRGB(returnedBitmap);

            return returnedBitmap;
        }

        /// <summary>
        /// Relays from owned effects and their collection, turning effect edits into change events
        /// on this filter; only the effect Changing relay checks mutability.
        /// </summary>
        internal void FilterEffectChanged(StyleChangeType type)
        {
            OnChanged(type);
        }

        internal void FilterEffectChanging(StyleChangeType type)
        {
            CheckMutable();
            OnChanging(type);
        }

        internal void FilterEffectCollectionChanged(StyleChangeType type)
        {
            OnChanged(type);
        }

        internal void FilterEffectCollectionChanging(StyleChangeType type)
        {
            OnChanging(type);
        }

        // Checks that all parameters are valid and filter effect are
        // well ordered, that is the input of a filter effect must have a lower
        // index in the collection.
        internal bool IsWellSpecified()
        {
            int count = _filters.Count;
            if (count == 0)
                return false;

            for (int fCpt = 0; fCpt < count; fCpt++)
            {
                FilterEffect fe = _filters[fCpt];
                if (fe == null || !fe.HasValidInputCount()) return false;
                // An effect in this collection owned by another filter breaks the ownership
                // invariant and throws instead of returning false.
                if (fe.Filter != this)
                {
                    throw new InvalidOperationException("Should not happend");
                }
                Collection<FilterEffect> inputs = fe.Inputs;
                int max = inputs.Count;
                for (int iCpt = 0; iCpt < max; iCpt++)
                {
                    FilterEffect input = inputs[iCpt];
                    if (!(input is IStandardInput))
                    {
                        if (input.Filter != this) return false;
                        if (_filters.IndexOf(input) >= fCpt) return false;
                    }
                }
            }
            return true;
        }

        // Clone the Filter.
        public override object Clone()
        {
            // The base clone is given its own collection so the copy never shares effect objects
            // with the original.
            Filter result = (Filter)base.Clone();
            /* Clone the FilterEffect objects */

            result._filters = new FilterEffectCollection(result);

            foreach (FilterEffect fe in _filters)
            {
                result.Effects.Add((FilterEffect)fe.Clone());
            }

            /* Connect clone of FilterEffect object */
            for (int i = 0; i < Effects.Count; i++)
            {
                // Second pass rewires inputs: standard inputs are cloned for each reference, while
                // graph inputs map by their Index to the clone's effect at the same position,
                // keeping the topology.
                FilterEffect Fe = Effects[i];
                FilterEffect fe = result.Effects[i];
                foreach (FilterEffect input in Fe.Inputs)
                {
                    if (input is IStandardInput)
                    {
                        fe.Inputs.Add((FilterEffect)input.Clone());
                    }
                    else
                    {
                        fe.Inputs.Add(result.Effects[input.Index]);
                    }
                }
            }

            return result;
        }

        #region Implementation of IDeserializationCallback

        // Ask for actual user setup deserialization to be resumed
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Throws when no pending info exists, which includes a second call, since the info is
            // cleared at the end.
            if (_serialInfo == null)
            {
                throw new SerializationException("error on deserializing a Filter object");
            }

            _filterRegion = (Rectangle2D)_serialInfo.GetValue("filterRegion", typeof(Rectangle2D));
            FilterEffect[] filters = _serialInfo.GetValue("filters", typeof(FilterEffect[])) as FilterEffect[];
            _filterUnits = (CoordinateSpace)_serialInfo.GetValue("filterUnits", typeof(CoordinateSpace));
            _primitiveUnits = (CoordinateSpace)_serialInfo.GetValue("primitiveUnits", typeof(CoordinateSpace));
            _resolution = (Size)_serialInfo.GetValue("resolution", typeof(Size));

            // Mutability is forced on just while re-adding effects, then put back, so the
            // collection's add path accepts them.
            bool m = Mutable;
            Mutable = true;

            foreach (FilterEffect fe in filters)
            {
                Effects.Add(fe);
            }

            Mutable = m;

            _serialInfo = null;
        }

        #endregion
    }
}
