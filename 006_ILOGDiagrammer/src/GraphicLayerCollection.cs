/*
 * Keeps an ordered list of graphic layers bound to one diagram view. A change that inserts,
 * replaces, removes or clears layers detaches outgoing layers from the view and attaches incoming
 * ones, then asks the view to repaint its whole area. Painting goes from first to last layer under
 * a clip to the view rectangle, so later layers draw over earlier ones. Hit testing goes from last
 * to first, so the topmost visible, active layer that finds an object wins. Optimized scrolling is
 * allowed only when every layer allows it.
 */
using System;
using System.Collections.ObjectModel;

namespace ILOG.Diagrammer
{
  [Serializable]
  internal class GraphicLayerCollection : Collection<GraphicLayer>
  {
    private IDiagramView _view;

    public GraphicLayerCollection(IDiagramView owner)
    {
      _view = owner;
    }

    internal void Dispose()
    {
      foreach (GraphicLayer gl in this)
      {
        gl.SetView(null);
        // Each layer is detached from the view, and the layers that implement IDisposable are
        // disposed, but all of them stay in the list.
        if (gl is IDisposable) (gl as IDisposable).Dispose();
      }
    }
    private void OnCollectionChanged()
    {
      if (_view != null)
      {
        // The whole view rectangle, from the origin to ViewSize, is invalidated rather than just
        // the changed layer's area.
        _view.Invalidate(new Rectangle2D(Point2D.Empty, _view.ViewSize));
      }
    }

    protected override void ClearItems()
    {
      foreach (GraphicLayer l in this)
      {
        l.SetView(null);
      }
      base.ClearItems();
      OnCollectionChanged();
    }
    protected override void InsertItem(int index, GraphicLayer item)
    {
      base.InsertItem(index, item);
      item.SetView(_view);
      OnCollectionChanged();
    }
    protected override void SetItem(int index, GraphicLayer item)
    {
      // Putting an equal layer back into its own slot returns at once, with no detach, attach or
      // repaint.
      if (object.Equals(item, base[index])) return;
      base[index].SetView(null);
      item.SetView(_view);
      base.SetItem(index, item);
      OnCollectionChanged();
    }
    protected override void RemoveItem(int index)
    {
      base[index].SetView(null);
      base.RemoveItem(index);
      OnCollectionChanged();
    }
    public GraphicLayer.HitTestInfo HitTest(Point2D point, DrawingContext context)
    {
      // Walks from the last layer to the first, because later layers paint on top.
      for (int i = Count - 1; i >= 0; i--)
      {
        GraphicLayer layer = this[i];
        if (layer.Visible && layer.Active)
        {
          GraphicObject obj = layer.HitTest(point, context);
          if (obj != null)
          {
            return new GraphicLayer.HitTestInfo(layer, obj);
          }
        }
      }
      // A miss returns an info with both parts null rather than a null info.
      return new GraphicLayer.HitTestInfo(null, null);
    }
    public void Paint(DrawingContext context)
    {
      Rectangle2D viewRect = new Rectangle2D(Point2D.Empty, _view.ViewSize);
      // push global clipping
      context.PushClip(viewRect);
      try
      {
        for (int i = this.Count, l = 0; l < i; l++)
        {
          GraphicLayer layer = this[l];
          if (layer.Visible)
          {
            // Root is pointed at each layer's content just before that layer paints.
            context.Root = layer.Content;
            layer.Paint(context);
          }
        }
      }
      finally
      {
        // Popping in finally keeps the clip stack balanced even if a layer throws while painting.
        context.PopClip();
      }
    }
    public bool AllowOptimizedScrolling
    {
      get
      {
        // An empty collection allows optimized scrolling.
        for (int i = Count, l = 0; l < i; l++)
        {
          GraphicLayer layer = this[l];
          if (!layer.AllowOptimizedScrolling)
          {
            return false;
          }
        }
        return true;
      }
    }
  }
}
