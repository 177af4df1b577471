/*
 * A mutable float rectangle for graph-layout code, stored as origin X, Y plus Width and Height.
 * Most methods change the instance in place: they grow it to take in points or other rectangles,
 * move it, widen it by margins, clip it to another rectangle or snap it to whole units. The tests
 * treat a non-positive Width or Height on this instance as empty, while the argument may have zero
 * size.
 */
using System;
#pragma warning disable 108

namespace ILOG.Diagrammer.GraphLayout.Internal
{
	
internal class InternalRect
{
	public float X;
	public float Y;
	public float Width;
	public float Height;

	public virtual void SetRect(InternalRect rect) {
		this.X = rect.X;
		this.Y = rect.Y;
		this.Width = rect.Width;
		this.Height = rect.Height;
	}
	
	// A simpler implementation of InternalRect.Add
	public void Add(float px, float py) {
		float x1 = this.X;
		if (px < x1) {
			this.Width += x1 - px;
			this.X = px;
		} else if (px > x1 + this.Width)
			this.Width = px - x1;

		float y1 = this.Y;
		if (py < y1) {
			this.Height += y1 - py;
			this.Y = py;
		}
		else if (py > y1 + this.Height)
			this.Height = py - y1;
	}

	// Use double to perform local calculations to avoid internal overflow
	public void Add(InternalRect rect) {
		double x1 = this.X;
		double x2 = rect.X;
		double x = x1 < x2 ? x1 : x2;

		x1 += this.Width;
		x2 += rect.Width;
		double xw = x1 > x2 ? x1 : x2;

		double y1 = this.Y;
		double y2 = rect.Y;
		double y = y1 < y2 ? y1 : y2;

		y1 += this.Height;
		y2 += rect.Height;
		double yh = y1 > y2 ? y1 : y2;

		this.X = (float)x;
		this.Y = (float)y;
		this.Width = (float)(xw - x);
		this.Height = (float)(yh - y);
	}
	
	public void Add(InternalPoint point) {
		this.Add(point.X, point.Y);
	}
	
	public InternalRect(float x, float y, float width, float height)
	{
		this.X = x;
		this.Y = y;
		this.Height = height;
		this.Width = width;
	}
	
	public InternalRect()
	{
	}
	
	public InternalRect(InternalRect rect)
	{
		this.X = rect.X;
		this.Y = rect.Y;
		this.Width = rect.Width;
		this.Height = rect.Height;
	}
	
	public InternalRect(Rectangle2D rect)
	{
		this.X = rect.X;
		this.Y = rect.Y;
		this.Width = rect.Width;
		this.Height = rect.Height;
	}
	
	public bool Inside(float x, float y)
	{
		float _x = X, _y = Y;
		return x >= _x && y >= _y && x <= _x+Width && y <= _y+Height;
	}
	
	// Translation
	
	public void Move(float x, float y) {
		X = x;
		Y = y;
	}
	
	public void Translate(float dx, float dy) {
		X += dx;
		Y += dy;
	}
	
	// Resize
	
	public void Resize(float width, float height) {
		Width = width;
		Height = height;
	}
	
	public void Reshape(float x, float y, float width, float height) {
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}
	
	/// <summary>
	/// A negative delta shrinks the box, and the size is clamped at zero while X and Y still shift.
	/// For example, Width=4 with delta=-3 gives Width 0 and X moved by +3.
	/// </summary>
	public void Expand(float delta) {
		X -= delta;
		Y -= delta;
		Width = Math.Max(Width + 2*delta, 0);
		Height = Math.Max(Height + 2*delta, 0);
	}

	public void Expand(float dx, float dy) {
		X -= dx;
		Y -= dy;
		Width = Math.Max(Width + 2*dx, 0);
		Height = Math.Max(Height + 2*dy, 0);
	}
	
	// Contains
	public bool Contains(InternalRect rect)
	{
		float rWidth = rect.Width, rHeight = rect.Height;
		float tw = Width, th = Height;
		// An empty container holds nothing, but a zero-size rect can be contained.
		if (tw <= 0 || th <= 0 || rWidth < 0 || rHeight < 0) {
			return false;
		}
		float rx = rect.X, ry = rect.Y;
		float tx = X, ty = Y;
		
		return (rx >= tx) && (ry >= ty) && ((rx+rWidth) <= tx+Width) && ((ry+rHeight) <= ty+Height);
	}
	
	// IsEmpty
	
	public bool IsEmpty() {
		return (Width <= 0 || Height <= 0);
	}
	
	// Intersects
	public bool Intersects(InternalRect rect) {
		if (Width <= 0 || Height <= 0 || rect.Width < 0 || rect.Height < 0) {
			return false;
		}
		// Uses <=, so rectangles that only share an edge count as intersecting.
		return (X <= rect.X+rect.Width) && (X+Width >= rect.X) && (Y <= rect.Y + rect.Height) && (Y+Height >= rect.Y);
	}
	
	// Intersection
	public void Intersection(InternalRect rect) {
		float px = X, py = Y;
		float px2 = (px + Width), py2 = (py + Height);
		float rx = rect.X, ry = rect.Y;
		float rw = rect.Width, rh = rect.Height;
		float rx2 = rx + rw, ry2 = ry + rh;
		if (rx > px) {
			X = rx;
			Width = (px2 > rx2) ? rw : (px2 - X);
		} else {
			if (px2 > rx2) {
				Width = rx2 - X;
			}
		}
		if (ry > py) {
			Y = ry;
			Height = (py2 > ry2) ? rh : (py2 - Y);
		} else {
			if (py2 > ry2) {
				Height = ry2 - Y;
			}
		}
	}
	
	/// <summary>
	/// Floors both edges, not the size: X=-1.5 with Width=3 gives X=-2 and a right edge at 1, so
	/// Width=3. For positive values, the int cast matches Math.Floor.
	/// </summary>
	public void Floor() {
		float sx = X > 0 ? (int) X : (float) Math.Floor(X);
		float sy = Y > 0 ? (int) Y : (float) Math.Floor(Y);
		float sx2 = X + Width;
		sx2 = sx2 > 0 ? (int) sx2 : (float) Math.Floor(sx2);
        
		float sy2 = Y + Height;
		sy2 = sy2 > 0 ? (int) sy2 : (float) Math.Floor(sy2);
		X = sx;
		Y = sy;
		Width = sx2 - sx;        
		Height = sy2 - sy;
	}
	
	public int XFloor() {
		return (int) (X > 0 ? (int)X : Math.Floor(X));
	}
	
	public int YFloor() {
		return (int) (Y > 0 ? (int)Y : Math.Floor(Y));
	}

  /// <summary>
  /// Gives the width that Floor would produce, without changing the box.
  /// </summary>
  public int WidthFloor() {
		float sx = X > 0 ? (int)X : (float) Math.Floor(X);
		float sx2 = X + Width;
    sx2 = sx2 > 0 ? (int)sx2 : (float) Math.Floor(sx2);
		return (int) (sx2 - sx); 
	}
  
  public int HeightFloor() {
		float sy = Y > 0 ? (int)Y : (float) Math.Floor(Y);
		float sy2 = Y + Height;
    sy2 = sy2 > 0 ? (int)sy2 : (float) Math.Floor(sy2);
		return (int) (sy2 - sy);
	}

	public override string ToString() {
		return String.Format("{{X={0}, Y={1}, Width={2}, Height={3}}}", X, Y, Width, Height);
	}
	
	public override bool Equals(Object obj) {
	    if (obj is InternalRect) {
    		InternalRect r = (InternalRect)obj;
    		return X == r.X && Y == r.Y && Width == r.Width && Height == r.Height;
	    } else {
	        return base.Equals(obj);
	    }
	}
	
	/// <summary>
	/// The hash comes from the object reference, not from the four fields that Equals compares.
	/// </summary>
	public override int GetHashCode() {
	    return base.GetHashCode();
	}
}
}
#pragma warning restore 108
