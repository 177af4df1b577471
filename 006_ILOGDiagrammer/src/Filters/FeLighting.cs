/*
 * Shared base for the lighting filters. It holds the surface scale and a light source, relays the
 * light's Changing and Changed events as appearance changes of the filter, and serializes both
 * values. Its region methods widen a rectangle by three device pixels on each side, converted to
 * user units with scale factors from the paint transform, then clip it to the filter's user-space
 * bounds. Clone gives each copy its own light source. The designer attributes hide the Inputs
 * collection and expose the single In input instead.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Resources = ILOG.Diagrammer.Properties.Resources;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Base class for lighting filter effect.
    /// </summary>
    [Serializable]
    public abstract partial class FeLighting : FilterEffect
    {
        /// <summary>
        /// Internal so derived filters can read it directly; change events are raised only when it
        /// is set through SurfaceScale.
        /// </summary>
        internal float _surfaceScale;
        /// <summary>
        /// Apply in the derived filters reads its colour, its IsConstant flag and its vector.
        /// </summary>
        internal LightSource _light;

        /// <summary>
        /// The light is routed through the LightSource setter, so the filter subscribes to the
        /// light's change events from the start.
        /// </summary>
        protected FeLighting(float surfaceScale, LightSource light)
        {
            SurfaceScale = surfaceScale;
            // Checked here to throw ArgumentNullException with the parameter name, rather than the
            // setter's ArgumentException.
            if (light == null)
            {
                throw new ArgumentNullException("light");
            }
            LightSource = light;
        }

        /// <summary>
        /// Deserialization constructor: both fields are assigned directly, without raising change
        /// events.
        /// </summary>
        internal FeLighting(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            _surfaceScale = info.GetSingle("surfaceScale");
            // Read back as a LightSource under the same key GetObjectData uses.
            _light = (LightSource)info.GetValue("light", typeof(LightSource));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These key names must match those read by the deserialization constructor.
            info.AddValue("surfaceScale", _surfaceScale);
            info.AddValue("light", _light);
        }

        /// <summary>
        /// Returns or sets the height of the surface when the value of the
        /// heightness is 100%. The height of the surface for intermediate values
        /// is linearly interpolated between 0 and the <see cref="SurfaceScale"/>.
        /// </summary>
        /// <value>A float specifiying the height of the surface at maximum
        /// heightness. Default value is 1.</value>
        [
        ILOG.Diagrammer.Design.LocalizedCategory("Appearance"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeLighting_SurfaceScaleDescription"),
        DefaultValue(1f)
        ]
        public float SurfaceScale
        {
            get
            {
                return _surfaceScale;
            }
            set
            {
                // Unchanged values raise no events, and no range check is applied, so any float is
                // accepted.
                if (value != _surfaceScale)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _surfaceScale = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns or sets the light source used to produce light effect.
        /// </summary>
        /// <value>A LightSource object. Default value is DistantLight.</value>
        [
        ILOG.Diagrammer.Design.LocalizedCategory("Appearance"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeLighting_LightSourceDescription"),
        TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public LightSource LightSource
        {
            get
            {
                return _light;
            }
            set
            {
                // Null is refused, which keeps _light usable in Apply and Clone.
                if (value == null)
                {
                    throw new System.ArgumentException("value cannot be null");
                }
                // Compared as object references, so an equal but distinct light instance still
                // counts as a new value.
                if ((object)_light != (object)value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    // Detaches from the previous light so its later edits stop notifying this
                    // filter; the null test covers the first assignment, made from the
                    // constructor.
                    if (_light != null)
                    {
                        _light.Changed -= new System.EventHandler(OnLightChanged);
                        _light.Changing -= new System.EventHandler(OnLightChanging);
                    }
                    _light = value;
                    // After the swap, edits to the new light raise Changing and Changed on this
                    // filter as appearance changes.
                    value.Changing += new EventHandler(OnLightChanging);
                    value.Changed += new System.EventHandler(OnLightChanged);
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Relays an edit of the light source as an appearance change of this filter.
        /// </summary>
        void OnLightChanged(object sender, System.EventArgs e)
        {
            OnChanged(StyleChangeType.Appearance);
        }

        void OnLightChanging(object sender, System.EventArgs e)
        {
            OnChanging(StyleChangeType.Appearance);
        }

        /// <summary>
        /// Expands the changed output area by three pixels on each side, dividing each 3 by the
        /// axis scale to get user units. With dX = 2, the left edge moves out by 1.5 and the width
        /// grows by 3. The result is then intersected with the user-space bounds.
        /// </summary>
        internal override Rectangle2D GetDirtyRegion(FilterPaintContext context, Rectangle2D outRegion)
        {
            // Same per-axis scale factors as in Apply: the x factor comes from elements 0 and 2,
            // the y factor from elements 3 and 1.
            Matrix t = context.Transform;
            double xScale = t.Elements[0];
            double xx = t.Elements[3];
            double yx = t.Elements[1];
            double yScale = t.Elements[2];
            float dX = (float)Math.Sqrt(xScale * xScale + yScale * yScale);
            float dY = (float)Math.Sqrt(xx * xx + yx * yx);
            outRegion = new Rectangle2D(outRegion.X - 3 / dX, outRegion.Y -
                3 / dY, outRegion.Width + 6 / dX, outRegion.Height + 6 / dY);
            outRegion.Intersect(GetUserSpaceBounds(context));
            return outRegion;
        }

        /// <summary>
        /// Computes the input area needed for an output area, using the same three-pixel margin and
        /// clipping as GetDirtyRegion; index is not used.
        /// </summary>
        internal override Rectangle2D GetDependencyRegion(FilterPaintContext context, Rectangle2D outRegion, int index)
        {
            Matrix t = context.Transform;
            double xScale = t.Elements[0];
            double xx = t.Elements[3];
            double yx = t.Elements[1];
            double yScale = t.Elements[2];
            float dX = (float)Math.Sqrt(xScale * xScale + yScale * yScale);
            float dY = (float)Math.Sqrt(xx * xx + yx * yx);
            outRegion = new Rectangle2D(outRegion.X - 3 / dX, outRegion.Y -
                3 / dY, outRegion.Width + 6 / dX, outRegion.Height + 6 / dY);
            outRegion.Intersect(GetUserSpaceBounds(context));
            return outRegion;
        }

        /// <summary>
        /// The light is cloned rather than shared, so editing the copy's light does not alter this
        /// filter; a Changed handler on the clone notifies the copy.
        /// </summary>
        public override object Clone()
        {
            FeLighting copy = (FeLighting)base.Clone();
            copy._light = (LightSource)_light.Clone();
            copy._light.Changed += new System.EventHandler(copy.OnLightChanged);
            return copy;
        }

        /// <summary>
        /// Hidden from the designer and the property grid; lighting filters are wired through In
        /// instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Browsable(false)]
        public override ILOG.Diagrammer.Util.Collection<FilterEffect> Inputs
        {
            get
            {
                return base.Inputs;
            }
        }

        /// <summary>
        /// Only the attributes differ from the base; get and set pass straight through to base.In.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        ILOG.Diagrammer.Design.LocalizedCategory("Inputs"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeLighting_InDescription"),
        Browsable(true),
        Editor("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))
        ]
        public override FilterEffect In
        {
            get
            {
                return base.In;
            }
            set
            {
                base.In = value;
            }
        }
    }
}
