using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
internal class TranslateUtil
{
#if CLIENT_LIBRARY
#pragma warning disable 618
#endif

	public const float NEAR_ZERO_FLOAT = 1e-20f;

#region Empty methods
	public static void Noop() {
		// This function does nothing
	}
	
	public static void TemporaryNoop() {
		
	}
#endregion
	


#region Array Functions
    public static Array ToArray(ICollection c, object[] a) {
		if (c.Count > a.Length) {
			Array.Resize(ref a, c.Count);
		}
		c.CopyTo(a, 0);
		return a;
    }
#endregion



#region Contract Functions
	public static void AddRect(ref Rectangle2D rect1, Rectangle2D rect2) {
		float x1 = rect1.X;
		float w1 = rect1.Width;
		float x2 = rect2.X;
		float w2 = rect2.Width;
        float x, y, yinit, h;

		float x_calc = x1, xw_calc = (x1+w1);
		float x2_calc = x2, x2w_calc = (x2+w2);
        x = (x_calc < x2_calc ? x_calc : x2_calc);
		xw_calc = (xw_calc > x2w_calc ? xw_calc : x2w_calc);

        y = rect1.Y;
		h = rect1.Height;
		yinit = rect2.Y;
		float hinit = rect2.Height;

		float y_calc = y, yh_calc = (y+h);
		float yinit_calc = yinit, yinith_calc = (yinit+hinit);
        y = (y_calc < yinit_calc ? y_calc : yinit_calc);
		yh_calc = (yh_calc > yinith_calc ? yh_calc : yinith_calc);
        
        rect1.X = x;
        rect1.Y = y;
        rect1.Width = xw_calc - x;
        rect1.Height = yh_calc - y;
	}

	public static bool IntersectsWith(ref Rectangle2D rect1, Rectangle2D rect2) {
		float w1 = rect1.Width;
		float h1 = rect1.Height;
		float w2 = rect2.Width;
		float h2 = rect2.Height;
        if (w1 <= 0 || h1 <= 0 || w2 < 0 || h2 < 0) {
			return false;
        }
		
		return rect1.IntersectsWith(rect2);
    }
#endregion /* Contract Functions */



#region Collection utilities
	public static bool Remove(ArrayList list, Object obj) {
		if (null == list) return false;
		int len = list.Count;
		list.Remove(obj);
		return list.Count != len;
	}
#endregion /* Collection utilities */



#region Enumeration utilities
	/** Obtain a JavaStyleEnumerator for the given collection. */
	public static IJavaStyleEnumerator Collection2JavaStyleEnum(ICollection coll) {
		return new JavaStyleEnumerator(coll);
	}
	
	/** Obtain a JavaStyleEnumerator for the given enumerator. */
	public static IJavaStyleEnumerator Enumerator2JavaStyleEnum(IEnumerator enumerator) {
		return new JavaStyleEnumerator(enumerator);
	}
	
	/**
	 * Returns a <c>List</c> from a <c>IJavaStyleEnumerator</c>.
	 * Tries to return the underlying collection when applicable.
	 */
	public static ICollection JavaStyleEnum2Collection(IJavaStyleEnumerator ijse) {
		if (null == ijse)
			return null;
		if (ijse is JavaStyleEnumerator) {
			JavaStyleEnumerator jse = (JavaStyleEnumerator)ijse;
			if (jse.IsCreatedFromCollection()) {
				return jse.GetCollection();
			}
		}
		ArrayList list = new ArrayList();
		
		while (ijse.HasMoreElements())
			list.Add(ijse.NextElement());
		
		return list;
	}

	private static ICollection _void = new Object[0];

	public static ICollection GetEmptyCollection() {
		return _void;
	}
#endregion /* Enumeration utilities */


#region Conversion functions
	public static InternalPoint Point2D2InternalPoint(Point2D point) {
		return (point.Equals(Point2D.Invalid)) ? null : new InternalPoint(point);
	}
	
	public static Point2D InternalPoint2Point2D(InternalPoint point) {
		return (null == point) ? Point2D.Invalid : new Point2D(point.X, point.Y);
	}
	
	public static InternalRect Rectangle2D2InternalRect(Rectangle2D rect) {
		return (rect.Equals(Rectangle2D.Invalid)) ? null : new InternalRect(rect);
	}
	
	public static Rectangle2D InternalRect2Rectangle2D(InternalRect rect) {
		return (null == rect) ? Rectangle2D.Invalid
					: new Rectangle2D(rect.X, rect.Y, rect.Width, rect.Height);
	}
#endregion /* Conversion functions */



#region Node box provider wrapper
	public static InternalRect GetBox(INodeBoxProvider boxProvider, IGraphModel graphModel, Object node) {
		Rectangle2D rect = boxProvider.GetBox(graphModel, node);
		return new InternalRect(rect.X, rect.Y, rect.Width, rect.Height);
	}
#endregion /* Node box provider wrapper */



#region Link connection box provider wrapper
	// Code to access the member GetTangentialOffset(...) from the box provider
	public static float GetTangentialOffset(ILinkConnectionBoxProvider provider,
											IGraphModel graphModel, Object node, int nodeSide) {
		return provider.GetTangentialOffset(graphModel, node, (NodeSide) nodeSide);
	}

	public static float GetTangentialOffset(ILinkConnectionBoxProvider provider,
											IGraphModel graphModel, Object node, Direction nodeSide) {
		return provider.GetTangentialOffset(graphModel, node, (NodeSide) nodeSide);
	}

	public static float GetTangentialOffset(ILinkConnectionBoxProvider provider,
											IGraphModel graphModel, Object node, NodeSide nodeSide) {
		return provider.GetTangentialOffset(graphModel, node, nodeSide);
	}
#endregion /* Link connection box provider wrapper */



#region Long link termination point filter wrapper
	// Code to access the member GetPenalty(...) from the LongLinkTerminationPointFilter.
	public static int GetPenalty(ILongLinkTerminationPointFilter filter, IGraphModel graphModel,
								 Object link, bool origin, Object node,
								 InternalPoint point, NodeSide side,  int proposedPenalty) {
		return filter.GetPenalty(graphModel, link, origin,
								node, new Point2D(point.X, point.Y), side, proposedPenalty);
	}
#endregion /* Long link termination point filter wrapper */



#region Time
	
	public static long CurrentTimeMillis() {
		int time = Environment.TickCount;
		if (time < _lastTime) {
			_currentTimeBase += 0xFFFFFFFFL;
		}
		_lastTime = time;
		return _currentTimeBase + time;
	}
	
	
	private static int _lastTime = 0;
	private static long _currentTimeBase = 0L;
#endregion // Time

#if CLIENT_LIBRARY
	#pragma warning restore 618
#endif
}

}
