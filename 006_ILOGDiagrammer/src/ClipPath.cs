using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
	/// <summary>
	/// This class defines a clipping path. A clipping path consists of a
	/// clipping area and a Clipping Mode.
	/// <para>
	/// You can define how a clipping path identifies which pixels used to calculate
	/// the ouput is to be included within the clipping area :
	/// </para>
	/// <para>
	/// EvenOdd : The number of intersections between a ray emanating from the
	/// correspond pixel and the outline of the clipping area is counted. If this
	/// number is odd, the pixel is inside the clipping path.
	/// </para>
	/// <para>
	/// NonZeroWinding : The number of times the clipping path's outline winds around
	/// the pixel is counted. This is done by counting clockwise and
	/// counterclockwise outline. If this number is nonzero, the pixel is inside
	/// the clipping path.
	/// </para>
	/// </summary>
	public class ClipPath : StyleBase
	{
		private PathData _pathData;
		private FillMode _clipMode = FillMode.Winding;

		/// <summary>
		/// Constructs a new uninitialized ClipPath
		/// <para><see cref="ClipPath.Path"/> : property default value is an empty path
		/// </para>
		/// <para><see cref="ClipPath.ClipMode"/> : property default value is Winding
		/// </para>
		/// </summary>
		public ClipPath()
		{
			_pathData = new PathData();
			// The path's change events are re-raised as appearance changes of this clip path, so
			// edits to segments reach the owner.
			_pathData.Changing += new EventHandler(PathDataChanging);
			_pathData.Changed += new EventHandler(PathDataChanged);
		}

		private void PathDataChanged(object sender, EventArgs e)
		{
			OnChanged(StyleChangeType.Appearance);
		}

		private void PathDataChanging(object sender, EventArgs e)
		{
			OnChanging(StyleChangeType.Appearance);
		}

		/// <summary>
		/// Path of the PathData instance
		/// <para>
		/// This property defines the path of a <code>PathData</code> instance. That
		/// is, the path which defines the clipping path. Instance of path should be
		/// read only. You should not replace it with another <code>PathData</code>
		/// instance, although you can modify any of its values and remove or add
		/// any <code>PathSegment instance</code>.
		/// </para>
		/// </summary>
		[LocalizedCategory("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		[LocalizedDescription("ClipPath_PathDescription")]
		public PathData Path { get { return _pathData; } }

		/// <summary>
		/// The path is persisted only when it has segments, which matches ResetPath restoring an
		/// empty path.
		/// </summary>
		private bool ShouldSerializePath()
		{
			return Path.Segments.Count !=0;
		}

		private void ResetPath()
		{
			Path.Segments.Clear();
		}

		/// <summary>
		/// Clipping mode used for determining how pixels are included in the
		/// clipping path.
		/// <para>EvenOdd : The number of intersections between a ray emanating from the
		/// correspond pixel and the outline of the clipping path is counted. If
		/// this number is odd, the pixel is inside the clipping path.
		/// </para>
		/// <para>NonZeroWinding : The number of times the clipping path's outline winds
		/// around the pixel is counted. This is done by counting clockwise and
		/// counterclockwise outline. If this number is nonzero, the pixel is inside
		/// the clipping path.
		/// </para>
		/// </summary>
		[DefaultValue(FillMode.Winding)]
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("ClipPath_ClipModeDescription")]
		public FillMode ClipMode
		{
			get { return _clipMode; }
			set
			{
				if (value != _clipMode)
				{
					OnChanging(StyleChangeType.Appearance);
					_clipMode = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns the Region corresponding to this ClipPath.
		/// </summary>
		/// <returns>The Region corresponding to this ClipPath.</returns>
		public Region GetClipRegion()
		{
			// The fill mode must be chosen when the GraphicsPath is created. The Region takes its
			// own data, so disposing the path afterwards does not affect the returned Region.
			using (GraphicsPath graphicsPath = new GraphicsPath(ClipMode))
			{
				Path.AddToGraphicsPath(graphicsPath);
				return new Region(graphicsPath);
			}
		}

		#region Clonable
		public override object Clone()
		{
			ClipPath result = (ClipPath)base.Clone();
			// The clone gets its own path, and its handlers are wired to the clone so that path
			// edits notify the clone and not the original.
			result._pathData = (PathData)_pathData.Clone();
			result._pathData.Changing += new EventHandler(result.PathDataChanging);
			result._pathData.Changed += new EventHandler(result.PathDataChanged);
			return result;
		}
        #endregion

        #region Object class's methods override
		public override string ToString()
		{
			return "(ClipPath)";
		}
        #endregion
	}
}
