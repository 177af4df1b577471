using System;

using System.ComponentModel;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic 
{
	/// <summary>
	/// The <see cref="Line"/> class defines a shape that draws a line between two
	/// points, <see cref="StartPoint"/> and <see cref="EndPoint"/>. 
	/// <para>Example:</para>
	/// <code>
	/// Line line = new Line();
	/// line.StartPoint = new Point2D(0, 0);
	/// line.EndPoint = new Point2D(50, 50);
	/// line.PenColor = Color.Green;
	/// diagraph.Graphics.Add(line);
	/// </code>
	/// </summary>
	///
	/// <remarks><para><b>Interactors</b>:</para>
	/// <para>The interactive way to create a <see cref="Line"/> is by using
	/// the <see cref="Windows.Forms.CreateLineInteractor"/>.</para>
	/// </remarks>
	[
	Designer(
	"ILOG.Diagrammer.Design.LineDesigner, " +
	"ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, " +
	"PublicKeyToken=7906592bc7cc7340",
	typeof(System.ComponentModel.Design.IDesigner)), 
	LocalizedDescription("LineDescription"),
	CreateObjectInteractor(
	"ILOG.Diagrammer.Windows.Forms.CreateLineInteractor, " +
	"ILOG.Diagrammer, Version=1.6.0.0, Culture=neutral, " +
	"PublicKeyToken=7906592bc7cc7340"),
	SelectionGraphic(typeof(LineSelectionGraphic))
	]
	public class Line : Polyline, ILineShape
	{
		/// <summary>
		/// Constructs a Line with start- and endpoints (0, 0).
		/// </summary>
		public Line()
			: this(Point2D.Empty, Point2D.Empty)
		{ }

		/// <summary>
		/// Constructs a Line with the given startpoint (x1, y1) and endpoint (x2, y2)
		/// </summary>
		/// <param name="x1">x-coordinate of the startpoint</param>
		/// <param name="y1">y-coordinate of the startpoint</param>
		/// <param name="x2">x-coordinate of the endpoint</param>
		/// <param name="y2">y-coordinate of the endpoint</param>
		public Line(float x1, float y1, float x2, float y2)
			: this(new Point2D(x1, y1), new Point2D(x2, y2))
		{ }

		/// <summary>
		/// Constructs a Line with the points p1 and p2.
		/// </summary>
		/// <param name="p1">The line start point</param>
		/// <param name="p2">The line end point</param>
		public Line(Point2D p1, Point2D p2)
			: base(new Point2D[] { p1, p2 })
		{ }
		/// <summary>
		/// Gets or sets the start point of the line.
		/// </summary>
		[
		LocalizedCategory("Geometry"),
		Localizable(true),
		LocalizedDescription("Line_P1Description")
		]
		public Point2D StartPoint
		{
			// Index 0 always exists here, since every constructor passes exactly two points to the
			// base.
			set { base.Points[0] = value; }
			get { return base.Points[0]; }
		}
		/// <summary>
		/// Gets or sets the end point of the line.
		/// </summary>
		[
		LocalizedCategory("Geometry"),
		Localizable(true),
		LocalizedDescription("Line_P2Description")
		]
		public Point2D EndPoint
		{
			// Index 1 holds the end point, for the same two-point reason.
			set { base.Points[1] = value; }
			get { return base.Points[1]; }
		}
		/// <summary>
		/// Hidden from designers, since a <see cref="Line"/> doesn't have any fill.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override Fill Fill
		{
			// Fill still reaches the base unchanged; only the property grid and serialization stop
			// seeing it.
			get { return base.Fill; }
			set { base.Fill = value; }
		}
		/// <summary>
		/// Gets a Collection of points to be filled in by the shape. In this case
		/// the start point and end point of the Line.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public new Collection<Point2D> Points
		{
			// This hides the base member only from designers and editors; callers still get the
			// same collection as the base.
			get { return base.Points; }
		}
		/// <summary>
		/// This override demonstrates that the shape has a fixed number of points,
		/// e.g. the line always will consist of two points.
		/// </summary>
		public override bool HasFixedNumberOfPoints
		{
			get { return true; }
		}

		/// <summary>
		/// Retrieves the bounding rectangle of this line after a specified
		/// transformation.
		/// </summary>
		/// <param name="t">The given transformation</param>
		/// <returns>The bounding rectangle of this line</returns>
		public override Rectangle2D GetBounds(Transform t)
		{
			// A fresh array is transformed, so the line's stored points are left unchanged; t must
			// not be null, since it is dereferenced below.
			Point2D[] points = new Point2D[] 
				{ StartPoint, EndPoint };

			// Transforming the two endpoints before taking their box keeps it tight. A line from
			// (0,0) to (10,10) rotated by 45 degrees lies along an axis, so its box is about 14.14
			// by 0, while the rotated 10 by 10 box would be about 14.14 wide.
			t.TransformPoints(points);

			return GeometryUtil.GetRectangleFromPoints(points);
		}

		/// <summary>
		/// Gets false, since the width isn't well-defined for a Line.
		/// </summary>
		public override bool HasPreferredWidth
		{
			get { return false; }
		}
		/// <summary>
		/// Gets false, since the height isn't well-defined for a Line.
		/// </summary>
		public override bool HasPreferredHeight
		{
			get { return false; }
		}
	}
}
