/*
 * Event data naming a graphic object and its container, plus a helper that turns them into the
 * rectangle to repaint in a layer's view.
 */
using System;

namespace ILOG.Diagrammer
{
  public class GraphicObjectInvalidatedEventArgs : System.EventArgs
  {
    private GraphicContainer _container;
    private GraphicObject _object;

    /// <summary>
    /// Leaves both fields null, so GetInvalidatedBounds yields the whole view.
    /// </summary>
    internal GraphicObjectInvalidatedEventArgs()
    { }
    internal GraphicObjectInvalidatedEventArgs(GraphicContainer container, GraphicObject obj)
    {
      _object = obj;
      _container = container;
    }
    public GraphicObject GraphicObject
    {
      get { return _object; }
    }
    public GraphicContainer GraphicContainer
    {
      get { return _container; }
    }
    /// <summary>
    /// Returns empty without a view, the full view rectangle when no container was given, and
    /// otherwise the layer's render bounds of the object.
    /// </summary>
    internal Rectangle2D GetInvalidatedBounds(GraphicLayer layer)
    {
      if (layer.View == null)
      {
        return Rectangle2D.Empty;
      }
      if (_container == null)
      {
        return new Rectangle2D(default(Point2D), layer.View.ViewSize);
      }
      return layer.GetRenderBounds(_object);
    }
  }
}
