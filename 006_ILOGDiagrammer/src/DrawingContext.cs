/*
 * Wraps a GDI+ Graphics during rendering and keeps three parallel stacks, for transforms, clip
 * regions and a flag telling whether the current clip already contains a container's bounds, so
 * that nested graphic objects can each apply and then undo their own transform and clip.
 * PushGraphicObject pushes onto all three and PopGraphicObject pops all three, so calls must be
 * paired in nesting order. IsVisible and IsHitTestable use the current transform and clip, plus
 * optional delegates, to skip objects outside the drawing area. Dispose puts the Graphics back to
 * the transform and clip saved by the latest unpopped push, and disposes it only when OwnGraphics
 * is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;

namespace ILOG.Diagrammer
{
	public sealed class DrawingContext : IDisposable
	{
		/// <summary>
		/// Captures the Graphics' current transform and clip as the starting state that later
		/// pushes build on.
		/// </summary>
		public DrawingContext(Graphics g, GraphicContainer root)
		{
			_graphics = g;
			_root = root;
			_transform = new Transform(_graphics.Transform);
			_clip = _graphics.Clip;
		}

		internal bool IsPrinting
		{
			get { return _printing; }
			set { _printing = value; }
		}
		
		internal bool OwnGraphics
		{
			get { return _ownsGraphics; }
			set { _ownsGraphics = value; }
		}

		internal DrawingContext(Graphics g) 
		{
			_graphics = g;
			_transform = new Transform(_graphics.Transform);
			_clip = _graphics.Clip;
		}

		internal void SetVisibilityDelegate(IsObjectVisible visibilityDelegate)
		{
			_visibilityDelegate = visibilityDelegate;
		}

		internal void SetHitTestableDelegate(IsObjectVisible hitTestableDelegate)
		{
			_hitTestableDelegate = hitTestableDelegate;
		}
		
		internal TextRenderingHint TextRenderingHint 
		{
			set 
			{
				// Requests for ClearType, including SystemDefault on a system where ClearType is
				// on, fall back to AntiAlias when CanUseClearType has been turned off.
				if (!CanUseClearType && IsUsingClearType(value))
					value = TextRenderingHint.AntiAlias;
				_graphics.TextRenderingHint = value;
			}
			get 
			{
				return _graphics.TextRenderingHint;
			}
		}

		static private bool IsUsingClearType(TextRenderingHint hint) 
		{
			if (hint == TextRenderingHint.ClearTypeGridFit || (hint == TextRenderingHint.SystemDefault && ILOG.Diagrammer.Util.DrawUtil.HasClearType)) {
				return true;
			}
			return false;
		}

		internal bool CanUseClearType 
		{
			get { return !_cannotUseClearType; }
			set { _cannotUseClearType = !value; }
		}
		
		public Transform Transform
		{
			get { return _transform; }
		}

		internal Region Clip
		{
			get { return _clip; }
		}

		public GraphicContainer Root 
		{
			get { return _root; }
			internal set { _root = value;}
		}

		public Graphics Graphics 
		{
			get 
			{
				return _graphics;
			}
		}

		public bool IsVisible(GraphicObject graphic)
		{
			Rectangle2D clip = _graphics.ClipBounds;
			return IsVisible(graphic,clip);
		}

		public bool IsVisible(GraphicObject graphic,Rectangle2D clip)
		{
			// A visibility delegate, when set, replaces the object's own IsVisible flag.
			bool visible = _visibilityDelegate != null ? _visibilityDelegate(graphic) : graphic.IsVisible;
			if (!visible) 
			{
				return false;
			}
			// When an enclosing container lies fully inside the clip, its children are taken as
			// visible without an intersection test.
			if (_clipContainsBounds)
				return true;
			return graphic.Intersects(clip,Transform);
		}

		public bool IsHitTestable(GraphicObject graphic)
		{
			Rectangle2D clip = _graphics.ClipBounds;
			return IsHitTestable(graphic, clip);
		}

		public bool IsHitTestable(GraphicObject graphic, Rectangle2D clip)
		{
			// An object must pass the hit-test check and then be visible in the clip; the hit-test
			// delegate replaces CanHitTest when set.
			bool testable = _hitTestableDelegate != null ? _hitTestableDelegate(graphic) : graphic.CanHitTest;
			if (testable)
			{
				testable = IsVisible(graphic, clip);
			}
			return testable;
		}


		internal void PushGraphicObject(GraphicObject graphic) 
		{
			ClipPath clip = graphic.Clip;
			if (_clipStack == null)
				_clipStack = new Stack();
			// A null entry records that no clip was applied, so PopClip leaves the clip unchanged
			// for this object while the stack depth still matches.
			if (clip != null)
				_clipStack.Push(_graphics.Clip);
			else
				_clipStack.Push(null);
			PushTransform(graphic.Transform);
			if (clip != null) 
			{
				using (Region region = clip.GetClipRegion()) 
				{
					_graphics.IntersectClip(region);
				}
			}
			_clip = _graphics.Clip;
			if (graphic is GraphicContainer) 
			{
				// Computed after the object's transform and clip are applied; once true it stays
				// true for all nested objects because of the OR.
				bool containsClip = _clipContainsBounds || _graphics.ClipBounds.Contains(graphic.GetRenderBounds(Transform));
				PushClipContainsBounds(containsClip);
			}
			else 
			{
				// Non-containers repeat the current flag so the flag stack grows with every push
				// and PopGraphicObject can pop it unconditionally.
				PushClipContainsBounds(_clipContainsBounds);
			}

		} 

		internal void PopGraphicObject()
		{
			PopTransform();
			PopClipContainsBounds();
			PopClip();
		}

		internal bool ClipContainsBounds 
		{
			get { return _clipContainsBounds; }
			set { _clipContainsBounds = value; }
		}

		internal void PushClipContainsBounds(bool value) 
		{
			if (_clipContainsBoundsStack == null)
				_clipContainsBoundsStack = new Stack();
			// The previous value is saved so the matching PopClipContainsBounds restores it.
			_clipContainsBoundsStack.Push(_clipContainsBounds);
			_clipContainsBounds = value;
		}

		internal void PopClipContainsBounds() 
		{
			bool clip = (bool)_clipContainsBoundsStack.Pop();
			_clipContainsBounds = clip;
		}

		
		public void PushClip(GraphicsPath path) 
		{
			if (_clipStack == null)
				_clipStack = new Stack();
			// The current clip is saved before intersecting, so even a null path pushes an entry
			// and must be paired with PopClip.
			_clipStack.Push(_graphics.Clip);
			if (path != null) 
			{
				using (Region r = new Region(path)) 
				{
					_graphics.IntersectClip(r);
				}
			}
			_clip = _graphics.Clip;
		} 

		
		public void PushClip(Rectangle2D rect) 
		{
			if (_clipStack == null)
				_clipStack = new Stack();
			_clipStack.Push(_graphics.Clip);
			_graphics.IntersectClip(rect);
			_clip = _graphics.Clip;
		} 


		/// <summary>
		/// Restores the previous clip
		/// </summary>
		public void PopClip()
		{
			// Throws if the stack is empty or was never created, so every PopClip needs an earlier
			// push.
			Region clip = (Region)_clipStack.Pop();
			if (clip != null) 
			{
				_graphics.Clip = clip;
				_clip = _graphics.Clip;
				clip.Dispose();
			}
		}

		/// <summary>
		/// Pushes a transform into the drawing context.
		/// This transform is used for all subsequent drawing operations.
		/// Do not forget to call PopTransform.
		/// </summary>
		/// <remarks>
		/// If the transform is not invertible (for example if it's full of 0), this method will raise an exception.
		/// </remarks>
		/// <param name="t">The transform to be pushed</param>
		public void PushTransform(Transform t) 
		{			
			if (_transformStack == null) 
				_transformStack = new Stack();
			
			// The check runs before anything is pushed, so a rejected transform leaves the stack
			// unchanged.
			if (!t.IsInvertible)
				throw new ArgumentException("Cannot invert transformer !");
			
			// The old transform is saved even for an identity push, keeping each PushTransform
			// paired with one PopTransform.
			_transformStack.Push(_transform);
			if (!t.IsIdentity) 
			{
				// The product is set as a whole, as PopTransform does: libgdiplus (Mono) moves the
				// clip the wrong way when a transform is multiplied in under a scale.
				_transform = t * _transform;
				using (Matrix m = _transform.ToMatrix()) 
				{
					_graphics.Transform = m;
				}
			}
		}
		
		/// <summary>
		/// Resets the transform to the previous state, re-applying it to the Graphics.
		/// </summary>
		public void PopTransform() 
		{
			Transform t = (Transform)_transformStack.Pop();
			// After an identity push the saved and current transforms are the same object, so
			// nothing is reapplied to the Graphics.
			if (t != _transform) 
			{
				using (Matrix m = t.ToMatrix()) 
				{
					_graphics.Transform = m;
				}
				_transform = t;
			}
		}

		internal Brush GetBrush(Fill fill, Rectangle2D bounds, GraphicsPath path) 
		{
			return fill.GetBrush(bounds, path);
		}

		internal Pen GetPen(Stroke stroke, Rectangle2D bounds, GraphicsPath path)
		{
			// The current transform is passed so the pen can account for zoom, and arrow caps are
			// then resized for thin lines.
			Pen pen = stroke.GetPen(bounds, path, Transform);
			FixArrowCapsSize(pen,Transform);
			return pen;
		}

		static internal void FixArrowCapsSize(Pen pen, Transform transform) 
		{
			// Any exception while reading or resizing caps is swallowed, leaving the pen as it was
			// at that point.
			try 
			{
				AdjustableArrowCap startCap = pen.StartCap == LineCap.Custom ? pen.CustomStartCap as AdjustableArrowCap : null;
				AdjustableArrowCap endCap = pen.EndCap == LineCap.Custom ? pen.CustomEndCap as AdjustableArrowCap : null;
				if (startCap != null || endCap != null) 
				{
					float zoom = Util.GeometryUtil.GetZoomFactor(transform);
					float actualPenWidth = pen.Width * zoom;
					// Caps shrink in proportion when the pen is thinner than two units after zoom:
					// a pen of width 1 at zoom 1 gives a factor of 0.5, halving both cap width and
					// height.
					if (actualPenWidth < 2.0f) 
					{
						float factor = actualPenWidth / 2;
						if (startCap != null)
						{
							startCap.Width *= factor;
							startCap.Height *= factor;
							// The cap is assigned back to the pen so the resized values take
							// effect.
							pen.CustomStartCap = startCap;
						}
						if (endCap != null)
						{
							endCap.Width *= factor;
							endCap.Height *= factor;
							pen.CustomEndCap = endCap;
						}
					}
				}
			}
			catch (Exception)
			{}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (_transformStack != null && _transformStack.Count > 0) 
				{
					object[] objs = new Object[_transformStack.Count];
					// Stack.CopyTo copies in pop order, so objs[0] is the transform saved by the
					// most recent unpopped push.
					_transformStack.CopyTo(objs,0);
					Transform first = (Transform)objs[0];
					if (first.IsIdentity) 
					{
						_graphics.ResetTransform();
					}
					else 
					{
						using (Matrix m = first.ToMatrix()) 
						{
							_graphics.Transform = m;
						}
					}
				}
				if (_clipStack != null && _clipStack.Count > 0) 
				{
					object[] objs = new Object[_clipStack.Count];
					_clipStack.CopyTo(objs,0);
					// If that top entry is null, the push applied no clip and ResetClip removes
					// any clip instead.
					if (objs[0] is Region) 
					{
						_graphics.Clip = (Region)objs[0];
					}
					else 
					{
						_graphics.ResetClip();
					}
				}
				// The Graphics is disposed only when OwnGraphics was set; otherwise the caller
				// keeps it.
				if (_ownsGraphics) 
				{
					if (_graphics != null)
						_graphics.Dispose();
				}
			}
			// On the finalizer path nothing touches the Graphics; the references are only dropped.
			_graphics = null;
			_transformStack = null;
			_clipStack = null;
		}

		~DrawingContext() 
		{
			Dispose(false);
		}

		#endregion
		private Graphics _graphics;
		private Stack _transformStack;
		/// <summary>
		/// Holds a Region, or null for objects pushed without a clip.
		/// </summary>
		private Stack _clipStack;  
		/// <summary>
		/// True while the clip is known to contain the bounds of the current container, letting
		/// IsVisible skip intersection tests.
		/// </summary>
		private bool _clipContainsBounds;
		private bool _ownsGraphics;
		private Stack _clipContainsBoundsStack;
		private GraphicContainer _root;
		private Transform _transform;
		private IsObjectVisible _visibilityDelegate;
		private IsObjectVisible _hitTestableDelegate;
		private bool _cannotUseClearType;
		private Region _clip;
		private bool _printing;
	}
}
