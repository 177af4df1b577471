using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// Represents a label with text displayed along a path.
	/// </summary>
	/// <seealso cref="TextGraphic"/>
	[
	DefaultProperty("Text"),
	SelectionGraphicAttribute(typeof(TextOnPathSelectionGraphic)),
	LocalizedDescription("TextOnPathDescription"),
	Designer(
"ILOG.Diagrammer.Design.TextOnPathDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", 
typeof(System.ComponentModel.Design.IDesigner))
	]
	public class TextOnPath : TextBase, IQueryGraphicsPath, IQueryOutlinePath, IPathDataShape
	{
		#region Constructors and Destructor

		/// <summary>
		/// Initializes a new instance of the field <see cref="TextOnPath"/> class 
		/// with default settings.
		/// </summary>
		public TextOnPath()
		{
			// The handlers registered here keep the cached glyph path in step with edits to the
			// path. Dispose removes the same handlers.
			_pathDefinition = new PathData();
			// Register to path changes
			_pathDefinition.Changing += new EventHandler(this.PathIsChanging);
			_pathDefinition.Changed += new EventHandler(this.PathHasChanged);
			
			// The horizontal alignment is set explicitly in the constructor so that text starts at
			// the path's beginning by default.
			HorizontalAlignment = HorizontalTextAlignment.Left;
		}

		/// <summary>
		/// Initializes a new instance of the field <see cref="TextOnPath"/> class 
		/// with the specified path.
		/// </summary>
		/// <param name="path">The path that holds the definitions of the figure.</param>
		public TextOnPath(PathData path)
			: this()
		{
			// A null path is allowed and leaves the definition empty. The segments are copied into
			// the owned PathData rather than the object being adopted.
			if (path != null)
			{
				_pathDefinition.AddPath(path);
			}
		}

		/// <summary>
		/// Initializes a new instance of the field <see cref="TextOnPath"/> class 
		/// with the specified path and specified text string.
		/// </summary>
		/// <param name="path">The path that holds the definitions of the figure.</param>
		/// <param name="text">The text displayed on the path.</param>
		public TextOnPath(PathData path, string text)
			: this(path)
		{
			Text = text;
		}

		/// <summary>
		/// Releases the resources used by this object.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed
		/// and unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The base takes the text out of its parent, which asks its bounds, so it runs while the glyph path is there.
			base.Dispose(disposing);
			if (disposing)
			{
				// Unregister from path changes
				_pathDefinition.Changing -= new EventHandler(this.PathIsChanging);
				_pathDefinition.Changed -= new EventHandler(this.PathHasChanged);
				if (_glyphPath != null)
				{
					_glyphPath.Dispose();
					_glyphPath = null;
				}
				if (_visualBounds != null)
				{
					_visualBounds.Dispose();
					_visualBounds = null;
				}
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets the <see cref="PathData"/> object that represents
		/// the path along which to display text.
		/// </summary>
		/// <value>
		/// The path definition of this object.
		/// </value>
		[
		LocalizedCategory("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("TextOnPath_PathDescription"),
		Localizable(false)
		]
		public PathData Path
		{
			get { return _pathDefinition; }
		}

		/// <summary>
		/// Raises the <b>GraphicChanging</b> event.
		/// This method is fired internally before the path is changed.
		/// </summary>
		/// <remarks>
		/// Handles the firing of the <b>GraphicChanging</b> event.
		/// </remarks>
		/// <param name="sender">The <see cref="PathData"/> object holding the path.</param>
		/// <param name="e">An <see cref="System.EventArgs"/> containing the event data.</param>
		private void PathIsChanging(object sender, EventArgs e)
		{
			// Notifying before the change lets listeners capture the old geometry bounds.
			OnGraphicChanging(GraphicChange.GeometryBounds);
		}

		/// <summary>
		/// Called internally to raise the <see cref="PathChanged"/> event.
		/// </summary>
		/// <remarks>
		/// Invalidates the shape's cached bounds.
		/// </remarks>
		/// <param name="sender">The <see cref="PathData"/> object holding the path.</param>
		/// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
		private void PathHasChanged(object sender, EventArgs e)
		{
			OnPathChanged();
			OnGraphicChanged(GraphicChange.GeometryBounds);
		}

		/// <summary>
		/// Called when the <see cref="Path"/>property has changed.
		/// </summary>
		/// <remarks>
		/// Handles the firing of the <see cref="PathChanged"/> event.
		/// </remarks>
		protected virtual void OnPathChanged()
		{
			// Invalidate the cached styled bounds
			InvalidateStyledBounds();

			InvalidateGlyphPath();

			FireEvent(EventPathChanged, System.EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the path changed. 
		/// </summary>
		/// <remarks>
		/// This event is fired each time a part of the path
		/// has been added, deleted, or modified.
		/// </remarks>
		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("TextOnPath_PathChangedDescription"),
		]
		public event EventHandler PathChanged
		{
			add
			{
				Events.AddHandler(EventPathChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventPathChanged, value);
			}
		}

		/// <summary>
		/// Sets and retrieves the letter spacing factor.
		/// </summary>
		/// <value>
		/// A value that specifies how much space must be added or removed
		/// between each character relatively to their typographical size.
		/// If the value is positive, the space between each character
		/// will be expanded, whereas if it is negative they will be compressed.
		/// The default value is 0.
		/// </value>
		[
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f),
		LocalizedDescription("TextOnPath_LetterSpacingDescription"),
		Localizable(true)
		]
		public float LetterSpacing
		{
			get { return _letterSpacing; }
			set 
			{
				if (_letterSpacing != value)
				{
					float oldValue = _letterSpacing;
					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "LetterSpacing");
					OnGraphicChanging(args);
					_letterSpacing = value;
					OnLetterSpacingChanged(value, oldValue);
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// Called internally to notify the text on path that the letter spacing has changed.
		/// </summary>
		/// <param name="newvalue">Specifies the new letter spacing value.</param>
		/// <param name="oldvalue">Specifies the old letter spacing value.</param>
		/// <remarks>
		/// Firing the <see cref="LetterSpacingChanged"/> event is handled by this method.
		/// </remarks>
		protected virtual void OnLetterSpacingChanged(float newvalue, float oldvalue)
		{
			// Invalidate the cached styled bounds
			InvalidateStyledBounds();
			// Invalidate the glyph path
			InvalidateGlyphPath();

			FireEvent(EventLetterSpacingChanged, System.EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the letter spacing has changed.
		/// </summary>
		/// <seealso cref="LetterSpacing"/>
		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("TextOnPath_LetterSpacingChangedDescription"),
		]
		public event System.EventHandler LetterSpacingChanged
		{
			add
			{
				Events.AddHandler(EventLetterSpacingChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventLetterSpacingChanged, value);
			}
		}

		/// <summary>
		/// Sets and retrieves the start offset, expressed as a distance.
		/// </summary>
		/// <value>
		/// The starting position from which to display the text. A positive value is
		/// the distance from the beginning of the path.
		/// The default value is 0.
		/// </value>
		[
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f),
		LocalizedDescription("TextOnPath_StartOffsetDescription"),
		Localizable(true),
		]
		public float StartOffset
		{
			get { return _startOffset; }
			set 
			{
				// Negative offsets are rejected before any change event, so an invalid value
				// leaves the state and events untouched.
				if (value < 0.0f)
				{
					throw new ArgumentException("StartOffset must be a positive value");
				}

				if (_startOffset != value)
				{
					float oldValue = _startOffset;
					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "StartOffset");
					OnGraphicChanging(args);
					_startOffset = value;
					OnStartOffsetChanged(value, oldValue);
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// Called internally to notify the text on path that the start offset has changed.
		/// </summary>
		/// <param name="newvalue">Specifies the new start offset value.</param>
		/// <param name="oldvalue">Specifies the old start offset value.</param>
		/// <remarks>
		/// Firing the <see cref="StartOffsetChanged"/> event is handled by this method.
		/// </remarks>
		protected virtual void OnStartOffsetChanged(float newvalue, float oldvalue)
		{
			// Invalidate the cached styled bounds
			InvalidateStyledBounds();
			// Invalidate the glyph path
			InvalidateGlyphPath();

			FireEvent(EventStartOffsetChanged, System.EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the start offset has changed.
		/// </summary>
		/// <seealso cref="StartOffset"/>
		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("TextOnPath_StartOffsetChangedDescription"),
		]
		public event System.EventHandler StartOffsetChanged
		{
			add
			{
				Events.AddHandler(EventStartOffsetChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventStartOffsetChanged, value);
			}
		}

		/// <summary>
		/// Gets the position on the path right after the last character of the text.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Point2D EndPoint
		{
			get
			{
				EnsuresGlyphsPathValid();
				return _endPoint;
			}
		}
		#endregion

		#region Rendering public methods

		/// <summary>
		/// Draws this shape in the given context.
		/// </summary>
		/// <remarks>
		/// This method performs the rendering of the shape.
		/// This method should not be called directly. Instead use the <see cref="GraphicObject.Paint(DrawingContext)"/>
		/// method.
		/// </remarks>
		/// <param name="context">A <see cref="DrawingContext"/> object that specifies
		/// the drawing settings to use, as well as the transformation matrix.</param>
		protected override void PaintCore(DrawingContext context)
		{
			// Make sure that glyph path and path are valid
			EnsuresGlyphsPathValid();

			GraphicsPath glyphsPath = _glyphPath;

			if (Fill != null)
			{
				// The brush is sized from GeometryBounds, which calls EnsuresGlyphsPathValid. The
				// cache is already valid at this point, so it is not rebuilt.
				using (Brush brush = Fill.GetBrush(GeometryBounds, glyphsPath))
				{
					context.Graphics.FillPath(brush, glyphsPath);
				}
			}
			if (Stroke != null)
			{
				Rectangle2D strokeBounds = GetBoundsForStroke(Stroke, context.Transform);
				using (Pen pen = Stroke.GetPen(strokeBounds, glyphsPath, context.Transform))
				{
					context.Graphics.DrawPath(pen, glyphsPath);
				}
			}
		}

		protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
		{
			// Make sure that glyph path and path are valid
			EnsuresGlyphsPathValid();

			GraphicsPath glyphsPath = _glyphPath;

			// The fill hit test is given 2.0 as an extra argument, which lets the thin glyph
			// outlines be hit near their edges.
			if (Fill != null && Fill.HitTest(point, glyphsPath, context, 2.0f))
			{
				return this;
			}
			if (Stroke != null && Stroke.HitTest(point, glyphsPath, context))
			{
				return this;
			}
			return null;
		}

		protected override bool IntersectsCore(Region region, DrawingContext context)
		{
			using (GraphicsPath ps = ((IQueryOutlinePath)this).GetOutlinePath(context.Transform))
			{
				// An empty outline, for example when there is no text or no fill or stroke, cannot
				// intersect anything. Returning early avoids the region work.
				if (ps.PointCount == 0)
				{
					return false;
				}

				// The region is cloned so that transforming and intersecting it do not change the
				// caller's Region. Only the clone is disposed.
				using (region = region.Clone())
				{
					// Transforms the area to the global coordinates system
					context.Transform.TransformRegion(region);

					// Intersects with the outline path
					region.Intersect(ps);

					// Checks if the region is empty
					return !GeometryUtil.IsRegionEmpty(region, context.Graphics);
				}
			}
		}
		#endregion

		#region Bounds

		protected override Rectangle2D GetGeometryBounds()
		{
			EnsuresGlyphsPathValid();
			return GeometryUtil.GetBounds(_glyphPath);
		}

		/// <summary>
		/// Gets the bounding rectangle of this shape,
		/// after the specified transformation was applied.
		/// </summary>
		/// <param name="t">The transformation to use to compute the bounds.</param>
		/// <returns>A new <see cref="Rectangle2D"/>.</returns>
		public override Rectangle2D GetBounds(Transform t)
		{
			EnsuresGlyphsPathValid();

			if (t.IsIdentity)
			{
				return GeometryUtil.GetBounds(_glyphPath);
			}
			using (Matrix ctm = t.ToMatrix())
			{
				return GeometryUtil.GetBounds(_glyphPath, null, ctm);
			}
		}

		protected override Rectangle2D ComputeStyledBounds(Transform t)
		{
			EnsuresGlyphsPathValid();

			Pen stylePen = (Stroke != null) ? Stroke.GetPenForBounds(t) : null;
			
			// With an identity transform, ctm stays null and no matrix is created. Both GDI+
			// objects are disposed in finally even if computing the bounds throws.
			Matrix ctm = !t.IsIdentity ? t.ToMatrix() : null;
			try
			{
				return GeometryUtil.GetBounds(_glyphPath, stylePen, ctm);
			}
			finally
			{
				if (stylePen != null) stylePen.Dispose();
				if (ctm != null) ctm.Dispose();
			}
		}

		/// <summary>
		/// Sets the bounds of this <tt>QueryPath</tt> using the specified transformation.
		/// </summary>
		/// <param name="t">The transformation to use for computing bounds.</param>
		/// <param name="rect">The new bounds.</param>
		public override void SetBounds(Transform t, Rectangle2D rect)
		{
			// The current bounds are read under the same transform before the new ones are
			// checked, because the resize maps from the old rectangle to the new one.
			Rectangle2D rectOrig = GetBounds(t);

			// Checks if the value is correct.
			rect = CheckBounds(rect);

			SetBoundsWithTransform(t, rectOrig, rect);
		}

		protected override void SetGeometryBounds(Rectangle2D rect)
		{
			SetBounds(Transform.Identity, rect);
		}
		#endregion

		#region Text property/Appearance properties

		protected override void OnTextChanged(string newvalue, string oldvalue)
		{
			base.OnTextChanged(newvalue, oldvalue);
			InvalidateGlyphPath();
		}

		protected override void OnHorizontalAlignmentChanged(HorizontalTextAlignment newvalue, HorizontalTextAlignment oldvalue)
		{
			base.OnHorizontalAlignmentChanged(newvalue, oldvalue);
			InvalidateGlyphPath();
		}

		protected override void OnVerticalAlignmentChanged(VerticalTextAlignment newvalue, VerticalTextAlignment oldvalue)
		{
			base.OnVerticalAlignmentChanged(newvalue, oldvalue);
			InvalidateGlyphPath();
		}

		protected override void OnFontChanged(Font newvalue, Font oldvalue)
		{
			base.OnFontChanged(newvalue, oldvalue);
			InvalidateGlyphPath();
		}
		#endregion

		#region Computing glyph path

		/// <summary>
		/// Computes the size of a starting and trailing space
		/// with respect to the font characters.
		/// This method works fine only with a font
		/// that has constant as largest vertical glyph size (as
		/// capital letters).
		/// </summary>
		/// <param name="font"></param>
		/// <param name="format"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		private static float ComputeWhiteSpaceSize(Font font, StringFormat format, float size)
		{
			Point2D p = new Point2D(0.0f, 0.0f);

			using (GraphicsPath sp = new GraphicsPath())
			{
				// Layouts two 'M' and measures the whitespace
				sp.AddString("M M",
					font.FontFamily, (int)font.Style, size, (PointF)p, format);

				float s;
				using (GraphicsPath mp = new GraphicsPath())
				{
					// Layouts two 'M'
					mp.AddString("MM",
						font.FontFamily, (int)font.Style, size, (PointF)p, format);

					// Computes x-axis positions
					RectangleF rs = mp.GetBounds();
					RectangleF rb = sp.GetBounds();
					// Then remove the width of the two 'M'
					s = (float)Math.Abs(rs.Width - rb.Width);
				}
				
				return s;
			}
		}

		/// <summary>
		/// Recomputes the glyphs path for the whole represented string.
		/// </summary>
		private void EnsuresGlyphsPathValid()
		{
			if (_glyphPathValid)
			{
				// Nothing to do
				return;
			}
			// The flag is set before the paths are built, so a return partway through for empty
			// text or an empty path still counts as a finished computation and is not retried on
			// every call.
			_glyphPathValid = true;
			PathData.PathPosition position;
			_glyphPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
			_visualBounds = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

			string s = Text;

			// An empty Text leaves both cached paths empty but still marked valid, so paint, hit
			// testing and bounds work on an empty path until something invalidates it.
			if (s.Length == 0)
			{
				return;
			}

			// Retrieve the initial position on path.
			position = _pathDefinition.GetPathPosition();
			if (position.PointsCount == 0)
			{
				return;
			}

			StringFormat format = StringFormat.GenericTypographic;
			Font f = Font;
			FontFamily fam = f.FontFamily;

			// Computes the font metrics to know the height,
			// the ascent and the descent of the font.
			int ascentH = fam.GetCellAscent(f.Style);
			int descentH = fam.GetCellDescent(f.Style);

			// Apply a resolution of 96 (not 72) - this fixes vertical alignment issues
			float sizeH = f.SizeInPoints * 96.0f / 72.0f;
			int emHeight = fam.GetEmHeight(f.Style);
			// The cell ascent and descent are in font design units, so they are scaled by sizeH /
			// emHeight. With an em height of 2048, an ascent of 1854 and a sizeH of 16, the ascent
			// is about 14.5.
			float ascent = (sizeH * ascentH) / emHeight;
			float descent = (sizeH * descentH) / emHeight;
			float height = ascent + descent;

			// Computes the size of a whitespace.
			float whiteSpace = ComputeWhiteSpaceSize(f, format, sizeH);
			VerticalTextAlignment alignment = VerticalAlignment;

			// Adjust starting offset considering the horizontal alignment
			float startOffset = _startOffset;
			// For Right, startOffset shrinks by the whole text width, and for Center by half of it.
			// The offset moves back along the path so the text ends or centres at the offset.
			if (HorizontalAlignment != HorizontalTextAlignment.Left)
			{
				using (GraphicsPath tmp = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding))
				{
					tmp.AddString(s, f.FontFamily, (int)f.Style, sizeH, new Point(0, 0), format);
					if (HorizontalAlignment == HorizontalTextAlignment.Right)
					{
						startOffset -= tmp.GetBounds().Width;
					}
					else
					{
						startOffset -= tmp.GetBounds().Width / 2.0f;
					}
				}
			}

			// The path is moved to the start of the first character before the loop, so every
			// advance inside the loop is relative to this point.
			position.MoveOnPath(startOffset);

			int length = s.Length;
			for (int i = 0; i < length; ++i)
			{
				char ch = s[i];
				string sch = new string(ch, 1);

				bool isWhiteSpace = Char.IsWhiteSpace(ch);
				GraphicsPath chPath = null;
				GraphicsPath rPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
				try
				{
					float charwidth;
					float charspace = 0.0f;
					if (!isWhiteSpace)
					{
						// Layouts the texts as-is
						chPath = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
						chPath.AddString(sch,
							f.FontFamily, (int)f.Style,	sizeH, new Point(0, 0), format);

						// Computes x-axis positions
						RectangleF rc = chPath.GetBounds();
						charwidth = rc.Width;
						// The left side bearing rc.X is counted twice to approximate both
						// bearings, then LetterSpacing is added. For example, with rc.X = 1 and a
						// spacing of 0.5, the gap after the glyph is 2.5. Whitespace gets no
						// bearing and no letter spacing.
						charspace = 2 * rc.X + _letterSpacing;
					}
					else
					{
						charwidth = whiteSpace;
					}

					// rPath is a box the size of one character cell. It is transformed together
					// with the glyph and collected into _visualBounds.
					rPath.AddRectangle(new RectangleF(0.0f, 0.0f, charwidth, height));

					// Compute the transformation and move to the starting position
					// of the next character
					Point2D oldPos = position.MoveOnPath(charwidth / 2);
						
					// Compute the position
					Point2D pos = oldPos;
					// _endPoint is rewritten for every character, so after the loop it holds the
					// last character's centre shifted by half its width along X only. The rotation
					// is not applied to it.
					_endPoint = pos;
					_endPoint.X += charwidth/2;
					// The glyph is laid out with its top at Y = 0, so the shift up from the path
					// point decides which line of the text sits on the path. Baseline shifts by
					// the ascent, Center by half the height, Top by the full height, and Bottom
					// not at all.
					switch (alignment)
					{
						case VerticalTextAlignment.Baseline:
							pos.Y -= ascent;
							break;
						case VerticalTextAlignment.Center:
							pos.Y -= height / 2.0f;
							break;
						case VerticalTextAlignment.Top:
							pos.Y -= height;
							break;
						case VerticalTextAlignment.Bottom:
							break;
					}
					// The character is shifted left by half its width so that its horizontal
					// centre lands on the path point reached above.
					pos.X -= charwidth / 2f;
						
					// Compute positionning transformation
					Transform tf = new Transform(pos);

					// The translation must come before the rotation, because the rotation is
					// computed around oldPos, the point on the path.
					if (!isWhiteSpace)
					{
						// Position the letter
						tf.TransformGraphicsPath(chPath);
					}
					// Position the bounds
					tf.TransformGraphicsPath(rPath);

					// Compute rotation transformation
					Transform rt = position.ComputeRotationTransform(oldPos);

					if (!isWhiteSpace)
					{
						// Rotates the letter
						rt.TransformGraphicsPath(chPath);
					}
					// Rotates the bounds
					rt.TransformGraphicsPath(rPath);

					// Moves to the next character
					position.MoveOnPath(charwidth / 2 + charspace);

					// Keeps the visual bounds
					_visualBounds.AddPath(rPath, false);
				    // Whitespace adds only its box to _visualBounds and no glyph outline, so
				    // spaces cannot be painted or hit.
				    if (!isWhiteSpace)
				    {
				        // Adds the shape
				        _glyphPath.AddPath(chPath, false);
				    }

				}
				finally
				{
					// The temporary paths are disposed in finally, so a failure in AddString or in
					// a transform does not leak GDI+ handles.
					rPath.Dispose();
					if (chPath != null)
						chPath.Dispose();
				}
			}
		}

		/// <summary>
		/// Disposing and clearing the cached paths here forces EnsuresGlyphsPathValid to rebuild
		/// them on the next use. Every change that affects the layout must call this method.
		/// </summary>
		private void InvalidateGlyphPath()
		{
			_glyphPathValid = false;
			if (_glyphPath != null)
			{
				_glyphPath.Dispose();
				_glyphPath = null;
			}
			if (_visualBounds != null)
			{
				_visualBounds.Dispose();
				_visualBounds = null;
			}
		}
		#endregion

		#region Path length

		/// <summary>
		/// Returns the length of the path along which the text is displayed.
		/// </summary>
		/// <returns>The length of the path.</returns>
		public float GetPathLength()
		{
			return _pathDefinition.GetPathPosition().PathLength;
		}
		#endregion

		#region IQueryGraphicsPath Members

		GraphicsPath IQueryGraphicsPath.GetGraphicsPath(Transform t)
		{
			EnsuresGlyphsPathValid();
			// A clone is returned because the cached path is disposed whenever the cache is
			// invalidated, and callers own what they receive.
			return (GraphicsPath)_glyphPath.Clone();
		}

		#endregion

		#region IQueryOutlinePath/Overlapping shape Members

		GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
		{
			EnsuresGlyphsPathValid();
			return GeometryUtil.GetOutlinePath(_glyphPath, Stroke, Fill != null, t);
		}

		#endregion

		#region IPathDataShape Members

		PathData IPathDataShape.PathData
		{
			get { return _pathDefinition; }
		}
		#endregion

		#region Private fields
		private static readonly object EventPathChanged				= new object();
		private static readonly object EventLetterSpacingChanged	= new object();
		private static readonly object EventStartOffsetChanged		= new object();

		// The glyph path is dynamically generated when needed
		private GraphicsPath _glyphPath;
		private GraphicsPath _visualBounds;

		private float _letterSpacing;
		private Point2D _endPoint;
		private float _startOffset;
		private bool _glyphPathValid;
		private PathData _pathDefinition;
		#endregion
	}
}
