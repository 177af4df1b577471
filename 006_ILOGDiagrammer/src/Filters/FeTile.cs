using System.Drawing;
using System.Drawing.Imaging;

namespace ILOG.Diagrammer.Filters
{

	// --------------------------------------------------------------------------
	/// <summary> Fills the filter primitive subregion with the input image
	/// tiled. </summary>
	// --------------------------------------------------------------------------
	[System.Serializable()]
	public sealed class FeTile : FilterEffect
	{

		// ----------------------------------------------------------------------
		/// <summary> Initializes a new instance of the FeTile class. </summary>
		// ----------------------------------------------------------------------
		public FeTile ()
		{
		}

		// ----------------------------------------------------------------------
		/// <summary> Constructor.  </summary>
		internal FeTile (System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) :
			base (info, context)
		{
		}

		// ----------------------------------------------------------------------
		/// <summary> Apply the filter in the given context. </summary>
		/// <param name="sources">The source bitmap provided in the destination
		/// space.  It can be null to indicate that it is transparent black.</param>
		// ----------------------------------------------------------------------
		internal override Bitmap Apply (FilterPaintContext context,
			Bitmap [] sources)
		{

			// Check source
			if (sources == null || sources.Length < 1)
			{
				// Only the first source is used; extra sources are ignored.
				throw new System.ArgumentException ("should have 1 source");
			}

			System.Drawing.Rectangle roi = GetRegionOfInterest (context);

			// An empty region yields no bitmap; null is read as transparent black.
			if (roi.Width == 0 || roi.Height == 0)
			{
				return null;
			}

			// A null source stands for transparent black, and tiling it gives transparent black,
			// so null is returned again.
			if (sources [0] == null)
			{
				return null;
			}

			System.Drawing.Rectangle r = In.GetRegionOfInterest (context);
			Bitmap result = new Bitmap (roi.Width, roi.Height, PixelFormat.Format32bppPArgb);

			TextureBrush brush = new TextureBrush ((Image) sources [0]);
			// Anchor the tiling at the input's own region origin, so one tile sits exactly where
			// the input lies and copies repeat from there in both directions.
			brush.TranslateTransform (r.X, r.Y);

			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage (result);
			// Shift drawing so that the region-of-interest corner lands on pixel 0,0 of the
			// result; with roi at (40, 10), user point (40, 10) is drawn at (0, 0).
			graphics.TranslateTransform (- roi.X, -roi.Y);
			// Parts of the bounds outside the result bitmap are clipped away.
			graphics.FillRectangle (brush, GetBounds (context));
			graphics.Dispose ();
			brush.Dispose ();

			return result;
		}

		// ----------------------------------------------------------------------
		/// <summary> Gets the dependency region.  </summary>
		/// <returns> The dependency region.  </returns>
		// ----------------------------------------------------------------------
		internal override Rectangle2D GetDependencyRegion (FilterPaintContext context,
			Rectangle2D outRegion, int index)
		{

			// Use output user space bounds as the intermediate filter region.
			outRegion = GetUserSpaceBounds (context);

			// Any output pixel can repeat any input pixel, so the whole user-space bounds is
			// requested whatever output region or index is asked for.
			return outRegion;
		}

		// ----------------------------------------------------------------------
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable (false)]
		public override ILOG.Diagrammer.Util.Collection<FilterEffect> Inputs
		{
			get
			{
				return base.Inputs;
			}
		}

		// ----------------------------------------------------------------------
		/// <summary> The input filter effect result.  </summary>
		// ----------------------------------------------------------------------
		[System.ComponentModel.Editor ("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof (System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable (true)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[ILOG.Diagrammer.Design.LocalizedDescription ("FeTile_InDescription")]
		[ILOG.Diagrammer.Design.LocalizedCategory ("Inputs")]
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

		// ----------------------------------------------------------------------
		/// <summary> Create a string representation of this FeTile instance. </summary>
		/// <returns> "Tile"</returns>
		// ----------------------------------------------------------------------
		public override string ToString ()
		{
			return "Tile";
		}
	}
}
