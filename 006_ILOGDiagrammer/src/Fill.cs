using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Util;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer 
{
	/// <summary>
	/// Base class of all fill objects.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(FillConverter))]
	[Editor("ILOG.Diagrammer.Design.FillEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
	[DesignerSerializer(typeof(FillSerializer), typeof(ObjectXmlSerializerBase))]
	public abstract class Fill : StyleBase, ISerializable
	{
		/// <summary>
		/// Returns a brush that can fill the specified path.
		/// </summary>
		/// <param name="rect">the bounds of the target</param>
		/// <param name="path">the path</param>
		/// <returns>the brush</returns>
        public abstract Brush GetBrush(Rectangle2D rect, GraphicsPath path);

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected Fill() : this(1.0f) { }

		/// <summary>
		/// The unit square that GetRelativeBBoxTransform maps onto a target box.
		/// </summary>
		internal static readonly Rectangle2D _defaultBounds = new Rectangle2D(0, 0, 1, 1);

        private float _opacity = 1.0f;
		
		/// <summary>
		/// Creates a new object with the specified opacity.
		/// </summary>
		/// <param name="opacity">the opacity</param>
		protected Fill(float opacity)
		{
			_opacity = opacity;
		}

		/// <summary>
		/// Gets or sets the opacity.
		/// </summary>
		[Localizable(true)]
		[LocalizedDescription("Fill_OpacityDescription")]
		[TypeConverter(typeof(OpacityConverter))]
		[LocalizedCategory("Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(1.0f)]
		public float Opacity 
		{
			get 
			{ 
				return _opacity; 
			}
			set 
			{ 
				// Throws InvalidOperationException on a frozen fill before any event is raised.
				CheckMutable();
				// The comparison uses the raw value but the stored value is clamped, so setting
				// 1.5 when already 1.0 still raises both events though nothing changes.
				if (_opacity != value)
				{
					StyleChangeEventArgs ea = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(ea);
					// Clamped to [0, 1]: 1.5 stores 1.0 and -0.2 stores 0.0. The constructor does
					// not clamp.
					_opacity = Math.Max(0.0f, Math.Min(1.0f, value));
					OnChanged(ea);
				}
			}
		}
		
		/// <summary>
		/// Performs an hit test on the specified point with the specified graphics path.
		/// </summary>
		/// <param name="point">the point</param>
		/// <param name="path">the path</param>
		/// <param name="context">the rendering context</param>
		/// <returns>the result of the test</returns>
		internal bool HitTest(Point2D point, GraphicsPath path, DrawingContext context)
		{
			return HitTest(point, path, context, 0.0f);
		}

		/// <summary>
		/// Performs an hit test of this object. 
		/// </summary>
		/// <param name="point">The point</param>
		/// <param name="path">the path</param>
		/// <param name="context">the rendering context</param>
        /// <returns>true if the test is positive; otherwise false</returns>
        internal bool HitTestPolygon(Point2D point, GraphicsPath path, DrawingContext context) 
        {
            return HitTestPolygon(point, path, context, 0.0f);
        }

        /// <summary>
        /// Performs an hit test of this object. 
        /// </summary>
        /// <param name="point">The point</param>
        /// <param name="path">the path</param>
        /// <param name="context">the rendering context</param>
        /// <param name="inflate">the margin in column pixel to inflate the path</param>
        /// <returns>true if the test is positive; otherwise false</returns>
        internal bool HitTestPolygon(Point2D point, GraphicsPath path, DrawingContext context, float inflate)
        {
            // The transform's matrix is a GDI+ object owned here, so it is disposed in finally
            // even if the hit test throws.
            Matrix m = context.Transform.ToMatrix();
            try 
            {
                return GeometryUtil.HitTestPolygon(
                    point, path, null,
                    m, context.Graphics.VisibleClipBounds, inflate);
            }
            finally 
            {
                if (m != null) { m.Dispose(); }
            }
        }		

		/// <summary>
		/// Performs an hit test of this object. 
		/// </summary>
		/// <param name="point">The point</param>
		/// <param name="path">the path</param>
		/// <param name="context">the rendering context</param>
		/// <param name="inflate">the margin in column pixel to inflate the path</param>
		/// <returns>true if the test is positive; otherwise false</returns>
		internal bool HitTest(Point2D point, GraphicsPath path, DrawingContext context, float inflate)
		{
			Matrix m = context.Transform.ToMatrix();
			try 
			{
				return GeometryUtil.HitTest(
					point, path, m, context.Graphics.VisibleClipBounds, inflate);
			}
			finally 
			{
				if (m != null) { m.Dispose(); }
			}
		}

		/// <summary>
		/// Returns a brush that can fill the specified rectangle.
		/// </summary>
		/// <param name="rect">the rectangle</param>
		/// <returns>the brush</returns>
		public Brush GetBrush(Rectangle2D rect)
		{
			return GetBrush(rect, null);
		}
		
		/// <summary>
		/// Returns a transparent color according to the object opacity.
		/// </summary>
		/// <param name="c">a color</param>
		/// <returns>a transparent color</returns>
		internal Color GetTransparentColor(Color c)
		{
            // Scales the colour's own alpha, e.g. alpha 200 at opacity 0.5 gives 100; the cast
            // truncates, so 255 at 0.5 gives 127.
            return _opacity == 1.0f ? c : Color.FromArgb((int)(c.A * _opacity), c);
		}

		/// <summary>
		/// Returns the transform relative to a bounds.
		/// </summary>
		/// <param name="bbox">the bounds</param>
		/// <returns></returns>
		internal static Transform GetRelativeBBoxTransform(Rectangle2D bbox)
		{
			return new Transform(_defaultBounds, bbox);
		}

		/// <summary>
		/// Only opacity is hashed; equal fills have equal opacity, so this stays consistent with
		/// Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return _opacity.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Exact type match, so a subclass never equals its base or a sibling fill type.
			if (obj.GetType() != GetType()) 
				return false;
											
			// A frozen fill never equals a mutable one with the same opacity.
			return Mutable == ((Fill)obj).Mutable 
				&& _opacity == ((Fill)obj)._opacity;
		}

        #region ISerializable Members

        internal Fill(SerializationInfo info, StreamingContext context) : base(info, context)	
        {
            // Opacity is read back as stored, with no clamping.
            _opacity = info.GetSingle("opacity");
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
			info.AddValue("opacity", _opacity);
		}

        #endregion

    }
}
