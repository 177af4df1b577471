namespace ILOG.Diagrammer.Filters
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using ILOG.Diagrammer.Design;
	using ILOG.Diagrammer.Util;

	/// <summary>
	/// Implements a Flood of color filter
	/// </summary>
	[Serializable]
	public sealed class FeFlood : FilterEffect
	{
		private Color _color;

		/// <summary>
		/// Creates a FeFlood with the default color (black)
		/// </summary>
		public FeFlood()
			: this(Color.Black)
		{
		}
		/// <summary>
		/// Creates a FeFlood filter with the given color.
		/// </summary>
		/// <param name="color"></param>
		public FeFlood(Color color)
		{
			_color = color;
		}

        internal FeFlood(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written by GetObjectData.
            _color = (Color)info.GetValue("color", typeof(Color));
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("color", this._color);
        }

		/// <summary>
		/// The color that will be used as base color in the filter
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		[ILOG.Diagrammer.Design.LocalizedCategory("Appearance")]
		[LocalizedDescription("FeFlood_ColorDescription")]
		public Color Color
		{
			get
			{
				return this._color;
			}
			set
			{
				// Notifications fire only when the colour actually changes.
				if (_color != value)
				{
					this.OnChanging(StyleChangeType.Appearance);
					this._color = value;
					this.OnChanged(StyleChangeType.Appearance);
				}
			}
		}
		/// <summary>
		/// Returns a string representing this filter effect
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Flood (" + this._color + ")";
		}


		/// <summary>
		/// Overridden to hide.
		/// FeFlood filter has no inputs.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Collection<FilterEffect> Inputs
		{
			get
			{
				return base.Inputs;
			}
		}

		internal override bool HasValidInputCount()
		{
			return true;
		}

		/// <summary>
		/// No inputs: the output depends only on the colour and the region.
		/// </summary>
		internal override int InputCount
		{
			get
			{
				return 0;
			}
		}

		internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
		{
			Rectangle rect = GetRegionOfInterest(context);
			// An empty region yields null rather than a zero-sized bitmap.
			if (rect.Width == 0 || rect.Height == 0)
				return null;
			// Premultiplied 32bpp; the whole bitmap is cleared to one colour.
			Bitmap result = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppPArgb);

			Graphics g = Graphics.FromImage(result);
			// The fill uses the linear-RGB form of _color, not the value as set.
			Color color = ColorSpaceUtil.SRGBToLinearRGB(_color);
			g.Clear(color);
			// The Graphics is released once the clear is done, and only the bitmap goes to the
			// caller.
			g.Dispose();

			return result;
		}

	}
}
