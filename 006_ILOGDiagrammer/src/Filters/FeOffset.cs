/*
 * Shifts a filter input image by a horizontal and vertical distance given in user units, as one
 * step in a chain of filter effects. Apply converts the offset to filter units and redraws the
 * single source bitmap at the shifted position. When the transform rotates or skews, Apply also
 * clips the drawing to the shifted bounds. GetDependencyRegion runs the same shift backwards to
 * tell which part of the input an output area needs. The two offset floats are read or written by
 * the property setters, the serialization constructor and GetObjectData.
 */
using System;
using System.Drawing;
using Debug = System.Diagnostics.Debug;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace ILOG.Diagrammer.Filters {
	/// <summary>
	/// This effect offset the input by a given SVG user units.
	/// </summary>
	[Serializable]
	public sealed class FeOffset : FilterEffect {
		/// <summary>
		/// Offsets are kept in user units and converted to filter units only when painting.
		/// </summary>
		private float _dx;
		private float _dy;
		/// <summary>
		/// Constructs a default offset.
		/// </summary>
		public FeOffset()
			: this(0, 0) {
		}
		/// <summary>
		/// Constructs an offset.
		/// </summary>
		public FeOffset(float dx, float dy) {
			_dx = dx;
			_dy = dy;
		}
		/// <summary>
		/// Rebuilds the effect from serialized data; the "dx" and "dy" keys must match those
		/// written by GetObjectData.
		/// </summary>
		internal FeOffset(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			_dx = info.GetSingle("dx");
			_dy = info.GetSingle("dy");
		}
		/// <summary>
		/// Gets or sets the horizontal offset.
		/// </summary>
		[LocalizedDescription("FeOffset_DxDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(0f)]
		public float Dx {
			get { return _dx; }
			set {
				// The changing and changed notifications fire only on a real change. They report
				// Bounds because moving the output moves the area the effect covers.
				if (_dx != value) {
					OnChanging(StyleChangeType.Bounds);
					_dx = value;
					OnChanged(StyleChangeType.Bounds);
				}
			}
		}
		/// <summary>
		/// Gets or sets the vertical offset.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("FeOffset_DyDescription")]
		[DefaultValue(0f)]
		public float Dy {
			get { return _dy; }
			set {
				if (_dy != value) {
					OnChanging(StyleChangeType.Bounds);
					_dy = value;
					OnChanged(StyleChangeType.Bounds);
				}
			}
		}
		/// <summary>
		/// See FilterEffect.Apply
		/// </summary>
		internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources) {
			// Apply reads only the first source; any extra sources are ignored.
			if (sources == null || sources.Length < 1)
				throw new ArgumentException("should have 1 source");

			Rectangle outRect = GetRegionOfInterest(context);
			// An empty region of interest means nothing needs painting, so no bitmap is created.
			if (outRect.Width == 0 || outRect.Height == 0)
				return null;
			// At is where the input bitmap sits in filter space, and it anchors the draw position
			// below.
			Rectangle At = In.GetRegionOfInterest(context);
			Rectangle Ao = In.GetBounds(context);
			Rectangle Af = GetBounds(context);

			Bitmap image = sources[0];
			if (image == null)
				return null;
			Bitmap output = new Bitmap(outRect.Width, outRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			Point2D _dxy = context.ToFilterUnits(new Point2D(_dx, _dy));
			// The cast truncates toward zero, so 2.7 filter units become 2 and -2.7 becomes -2.
			int dx = (int)_dxy.X;
			int dy = (int)_dxy.Y;
			Graphics g = Graphics.FromImage(output);
			// A clip is built only for transforms that rotate or skew. The user-space bounds are
			// shifted by the offset, mapped through the transform, then moved by minus the output
			// origin into bitmap coordinates.
			if (!MatrixUtil.IsScaleTranslate(context.Transform)) {
				Rectangle2D r = GetUserSpaceBounds(context);
				r.Offset(_dx, _dy);
				System.Drawing.Drawing2D.GraphicsPath clipPath = new System.Drawing.Drawing2D.GraphicsPath();
				clipPath.AddRectangle(r);
				clipPath.Transform(context.Transform);
				using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, -outRect.X, -outRect.Y)) {
					clipPath.Transform(m);
				}
				Region clipRegion = new Region(clipPath);
				g.Clip = (clipRegion);
			}
			// The source is placed relative to the output origin plus the offset: with At.X 10,
			// outRect.X 5 and dx 3, the image is drawn at x 8.
			g.DrawImageUnscaled(image, At.X - outRect.X + dx, At.Y - outRect.Y + dy);
			g.Dispose();
			return output;
		}
		#region Serialization
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("dx", _dx);
			info.AddValue("dy", _dy);
		}
		#endregion
		/// <summary>
		/// See Object.ToString
		/// </summary>
		public override String ToString() {
			// Float concatenation uses the current culture, so the decimal separator can differ
			// between machines.
			return "Offset(" + _dx + "," + _dy + ")";
		}
		/// <summary>
		/// See FilterEffect.GetDependencyRegion
		/// </summary>
		internal override Rectangle2D GetDependencyRegion(FilterPaintContext context, Rectangle2D outRegion, int index) {
			// This reverses the shift: to produce output at X 20 with Dx 5, input from X 15 is
			// needed. The result is then limited to the effect's user-space bounds.
			outRegion.X -= _dx;
			outRegion.Y -= _dy;
			outRegion.Intersect(GetUserSpaceBounds(context));
			return outRegion;
		}
		/// <summary>
		/// See FilterEffect.Inputs
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Collection<FilterEffect> Inputs {
			get {
				return base.Inputs;
			}
		}
		/// <summary>
		/// See FilterEffect.In
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("Inputs")]
		[LocalizedDescription("FeOffset_InDescription")]
		[Editor("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
		public override FilterEffect In {
			get {
				return base.In;
			}
			set {
				base.In = value;
			}
		}		
	}
}
