/*
 * Abstract base for one step in a bitmap filter graph. Each effect holds an ordered list of input
 * effects, a link to its owning Filter and an optional user-space region, and subclasses turn
 * source bitmaps into an output bitmap through Apply. Region queries get user-space bounds from
 * the FilterPaintContext, transform them by the context's transform and round them outward to
 * whole pixels. Changes are passed on to the owning Filter when there is one. Deserialization
 * keeps the SerializationInfo from the constructor and reads it only in OnDeserialization, so that
 * callback must run after construction.
 */
namespace ILOG.Diagrammer {
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

/// <include file='Doc/FilterEffect.xml' path='FilterEffect/Class/*' />
[Serializable]
[TypeConverter(typeof(FilterEffectConverter))]
public abstract class FilterEffect : ICloneable, ISerializable, IDeserializationCallback {

	
	/// <summary>
	/// Owning filter; while it is null, change notifications are dropped.
	/// </summary>
	private Filter _filter;
	private int _index;
	/// <summary>
	/// The collection is created with this effect as its owner.
	/// </summary>
	private FilterEffectCollection _inputs;	
	/// <summary>
	/// Set by the serialization constructor and cleared once OnDeserialization has read it.
	/// </summary>
	private SerializationInfo _serialInfo;
	/// <summary>
	/// Empty means no region has been set.
	/// </summary>
	private Rectangle2D _filterEffectRegion = Rectangle2D.Empty;

	internal abstract Bitmap Apply(FilterPaintContext context, Bitmap[] sources);

	/// <include file='Doc/FilterEffect.xml' path='FilterEffect/FilterEffect/*' />
	protected FilterEffect() : base() {
		_inputs = new FilterEffectCollection(this);
		}

	internal FilterEffect(SerializationInfo info, StreamingContext context) : base() { 
  	 	_inputs = new FilterEffectCollection(this);
  	 	// Nothing is read here; reading waits for the deserialization callback, when the other
  	 	// objects in the graph are available.
  	 	_serialInfo = info;
		}

	void IDeserializationCallback.OnDeserialization(Object sender) {
		// Null here means the object was not built by the serialization constructor, or the
		// callback already ran and cleared the field.
		if (_serialInfo == null) {
			throw new SerializationException("error on deserializing a FilterEffect object");
			}
		_filterEffectRegion = (Rectangle2D)_serialInfo.GetValue("filterEffectRegion", typeof(Rectangle2D));
		FilterEffect[] inputs = (FilterEffect[])_serialInfo.GetValue("inputs", typeof(FilterEffect[]));
		// A filter that is not mutable is made mutable around the adds, then set back, so its
		// earlier state is kept.
		bool wasImmutable = (_filter != null) && (!_filter.Mutable);
		if (wasImmutable) {
			_filter.Mutable = true;
			}
		foreach (FilterEffect e in inputs) {
  			Inputs.Add(e);
  			}
		if (wasImmutable) {
			_filter.Mutable = false;
			}
		_serialInfo = null;
		}

  	[Browsable(false)]
  	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	internal Filter Filter { 
		get {
			return _filter;
			}
		set { 
			_filter = value;
			}
		}

	internal int Index { 
		get {
			return _index;
			}
		set { 
			_index = value;
			}
		}

	/// <include file='Doc/FilterEffect.xml' path='FilterEffect/Inputs/*' />
	[LocalizedCategory("Inputs")]
	[LocalizedDescription("FilterEffect_InputsDescription")]
	[Editor("ILOG.Diagrammer.Design.FilterInputsEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public virtual Collection<FilterEffect> Inputs {
		get {
			return _inputs;
			}
		}

	/// <include file='Doc/FilterEffect.xml' path='FilterEffect/In/*' />
	[Browsable(false)]
  	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual FilterEffect In {
		get {
			// In is shorthand for the first input, or null when there are no inputs.
			return (_inputs.Count > 0)? _inputs[0] : null;
			}
		set {
			// A non-null value is appended when the list is empty and otherwise replaces index 0;
			// null removes the first input, if any.
			if (value != null) {
				if (_inputs.Count == 0) {
					Inputs.Add(value);
					}
				else {
					_inputs[0] = value;
					}
				}
			else {
				if (_inputs.Count > 0) {
					_inputs.RemoveAt(0);
					}
				}
			}
		}	

	/// <include file='Doc/FilterEffect.xml' path='FilterEffect/FilterEffectRegion/*' />
	[LocalizedCategory("Region")]
	[LocalizedDescription("FilterEffect_FilterEffectRegionDescription")]
	[RefreshProperties(RefreshProperties.All)] 
	public Rectangle2D FilterEffectRegion {
		get {
			return _filterEffectRegion;
			}
		set {
			// Only a real change notifies the filter, as an Appearance change.
			if (_filterEffectRegion != value) {
				_filterEffectRegion = value;
				OnChanged(StyleChangeType.Appearance);
				}
  			}
		}

	/// <summary>
	/// The component model finds this and ResetFilterEffectRegion by name, so the region is
	/// persisted only when it is not empty, and a reset sets it back to Empty.
	/// </summary>
	private bool ShouldSerializeFilterEffectRegion() {
		return !(_filterEffectRegion.IsEmpty);
		}
	
	private void ResetFilterEffectRegion() {
		FilterEffectRegion = Rectangle2D.Empty;
		}
	
	/// <summary>
	/// By default an effect needs at least one input, which matches the InputCount of 1.
	/// </summary>
	internal virtual bool HasValidInputCount() {
		return (_inputs.Count >= 1);
		}	

	internal virtual int InputCount { 
		get {
			return 1;
			}
		}

	internal void OnChanged(StyleChangeType type) {
		if (_filter != null) {
			_filter.FilterEffectChanged(type);
			}
		}

	internal void OnChanging(StyleChangeType type) {
		if (_filter != null) {
			_filter.FilterEffectChanging(type);
			}
		}

	/// <summary>
	/// Device pixel bounds: user-space bounds from the context, transformed by context.Transform,
	/// then rounded outward by CeilingRect.
	/// </summary>
	internal Rectangle GetBounds(FilterPaintContext context) {
		Rectangle2D bounds = GetUserSpaceBounds(context);
  		bounds = MatrixUtil.TransformRect(bounds, context.Transform);
  		return CeilingRect(bounds);
		}	

	internal virtual Rectangle GetRegionOfInterest(FilterPaintContext context) {
		Rectangle2D roi = context.GetRegionOfInterest(this);
  		roi = MatrixUtil.TransformRect(roi, context.Transform);
		Rectangle retVal = CeilingRect(roi);
		// Clipped to the effect's pixel bounds; if the two rectangles do not overlap, Intersect
		// leaves an empty rectangle.
		retVal.Intersect(GetBounds(context));
		return retVal;
		}

	internal Rectangle2D GetUserSpaceBounds(FilterPaintContext context) {
		return context.GetUserSpaceBounds(this);
		}

	internal virtual bool AlphaChannelOptimized { 
		get {
			return false;
			}
		}

	/// <summary>
	/// Returns the region of the source at the specified index that the
	/// specified output region depends on, limited to the bounds of
	/// this FilterEffect.
	/// </summary>
	internal virtual Rectangle2D GetDependencyRegion(FilterPaintContext context, Rectangle2D outRegion, int srcIndex) {
		// Default: each source is needed over the same area as the output, clipped to this
		// effect's user-space bounds, and srcIndex is ignored.
		outRegion.Intersect(GetUserSpaceBounds(context));
		return outRegion;
		}

	/// <summary>
	/// Returns a rectangle that surrounds all the destination pixels of
	/// this FilterEffect that might change when the source pixels within
	/// the specified region change.
	/// </summary>
	internal virtual Rectangle2D GetDirtyRegion(FilterPaintContext context, Rectangle2D outRegion) {
		outRegion.Intersect(GetUserSpaceBounds(context));
		return outRegion;
		}

	/// <summary>
	/// Rounds outward so that no partly covered pixel is lost. For example, X=1.5 and Width=2.2
	/// give X=1, a right edge of ceiling(3.7)=4, and Width=3.
	/// </summary>
	internal static Rectangle CeilingRect(Rectangle2D r) {
		Rectangle rect;
		rect = default(Rectangle);		
		rect.X = (int)System.Math.Floor(r.X);
  		rect.Y = (int)System.Math.Floor(r.Y);
  		rect.Width = (int)System.Math.Ceiling(r.X + r.Width) - rect.X;
  		rect.Height = (int)System.Math.Ceiling(r.Y + r.Height) - rect.Y;
  		return rect;
		}

	/// <summary>
	/// Returns a bitmap that covers dstRect and rewrites srcRect to the area inside that bitmap to
	/// read from.
	/// </summary>
	internal static Bitmap CreateCompatibleBitmap(Bitmap src, ref Rectangle srcRect, Rectangle dstRect) {
		Bitmap dst;
		// With no source or no overlap, the result is a new premultiplied ARGB bitmap of the
		// destination size, and srcRect becomes its full area.
		if (src == null || !srcRect.IntersectsWith(dstRect)) {
			dst = new Bitmap(dstRect.Width, dstRect.Height, PixelFormat.Format32bppPArgb);
			srcRect = new Rectangle(0, 0, dstRect.Width, dstRect.Height);
			}
		else if (srcRect.Contains(dstRect)) {
			// Here the source is reused and srcRect becomes dstRect in source coordinates. For
			// example, srcRect at (10,10) and dstRect (12,15,4,4) give (2,5,4,4).
			dst = src; // optimize to avoid actual working or copying at any time
			Rectangle r = dstRect;
			r.X -= srcRect.X;
			r.Y -= srcRect.Y;
			srcRect = r;
			}
		else {
			// On partial overlap, the source is drawn into a new bitmap at its offset relative to
			// dstRect.
			dst = new Bitmap(dstRect.Width, dstRect.Height, PixelFormat.Format32bppPArgb);
			Graphics g = Graphics.FromImage(dst);
			g.DrawImageUnscaled(src, srcRect.X - dstRect.X, srcRect.Y - dstRect.Y, src.Width, src.Height);
			g.Dispose();
			srcRect = new Rectangle(0, 0, dstRect.Width, dstRect.Height);
			}
		return dst;
		}

	internal static void DisposeCompatibleBitmap(Bitmap toDispose, Bitmap reference) {
		// Pairs with CreateCompatibleBitmap, so the reused source bitmap is never disposed here.
		if (toDispose != null && toDispose != reference) {
			toDispose.Dispose();
			}
		}
		
	internal static unsafe void memset(byte* pDst, byte value, int count) {
		int cc;
		// The byte is repeated into all four bytes so that each int write fills four bytes; the
		// remaining count&3 bytes are written one at a time. For example, count 10 gives two int
		// writes and 2 single bytes.
		cc = value << 24 | value << 16 | value << 8 | value;
		int countDiv4 = count >> 2;
		for (; countDiv4 != 0; countDiv4--) {
			*(int*)pDst = cc;
			pDst += 4;
			}
		count &= 0x3;
		for (; count != 0; count--) {
			*pDst++ = value;
			}
		}

	internal static unsafe void memcpy(byte* pDst, byte* pSrc, int count) {
		// Copies whole ints first, then the remaining count&3 bytes one at a time.
		int countDiv4 = count >> 2;
		for (; countDiv4 != 0; countDiv4--) {
			*(int*)pDst = *(int*)pSrc;
			pDst += 4;
			pSrc += 4;
			}
		count &= 0x3;
		for (; count != 0; count--) {
			*pDst++ = *pSrc++;
			}
		}
		
	/// <summary>
	/// Returns pointer to the beginning of data of row <I>row</I> in a
	/// BitmapData object.
	/// </summary>
	internal static unsafe byte* GetRowStartData(BitmapData data, int row) {
		// Stride can be negative for bottom-up bitmaps, and it is multiplied as a long so the
		// offset does not overflow an int.
		return ((byte*)(void*)data.Scan0 + (long)data.Stride * row);
		}

	/// <include file='Doc/FilterEffect.xml' path='FilterEffect/Clone/*' />
	public virtual object Clone() {
		// MemberwiseClone shares the fields, so the clone is detached from the filter and gets its
		// own empty input list; inputs are not copied, while the region is.
		FilterEffect clone = (FilterEffect)MemberwiseClone();
		clone._filter = null;
		clone._inputs = new FilterEffectCollection(clone);
		return clone;
		}

	[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
	internal virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
		// Writes the two keys that OnDeserialization reads back, with the inputs stored as an
		// array.
		info.AddValue("filterEffectRegion", _filterEffectRegion);
		info.AddValue("inputs", _inputs.ToArray());
		}

	[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
		// Forwards to the internal virtual method so that overrides take part.
		GetObjectData(info, context);
		}	
	}

}
