/*
 * Binds a GraphicContainer of content to a diagram view: it paints and hit-tests that content
 * under the view's transform, forwards the container's child invalidations to the view as
 * rectangles, and raises ContentChanged with the old and new content when content is replaced or
 * disposed. The view comes only from SetView, and until it is set, invalidation, painting and hit
 * testing return without effect. Active and AllowOptimizedScrolling are only stored.
 */
namespace ILOG.Diagrammer {
  using System;
  using System.ComponentModel;
  using System.Drawing.Drawing2D;
  internal class GraphicLayer {
    private bool _active = true;
    private bool _visible = true;
    private bool _optimizedScrolling = true;
    /// <summary>
    /// Pairs a hit object with the layer it was found in.
    /// </summary>
    internal struct HitTestInfo {
      internal GraphicObject _object;
      internal GraphicLayer _layer;
      internal HitTestInfo(GraphicLayer layer,GraphicObject obj) {
        this._layer = layer;
        this._object = obj;
      }
      public GraphicLayer GraphicLayer {
        get {
          return this._layer;
        }
      }
      public GraphicObject GraphicObject {
        get {
          return this._object;
        }
      }
    }
    private GraphicContainer _content;
    private IDiagramView _view;
    public event ContentChangeEventHandler ContentChanged;
    public GraphicContainer Content {
      get {
        return this._content;
      }
      set {
        // Reference comparison makes reassigning the same container a no-op, with no
        // resubscription, event or repaint.
        if (!Object.ReferenceEquals(this._content,value)) {
          GraphicContainer oldValue = this._content;
          // The old container is unhooked before the swap so its invalidations and disposal no
          // longer reach this layer.
          if (this._content != null) {
            this._content.ChildInvalidated -= new GraphicObjectInvalidatedEventHandler(this._contents_RegionInvalidated);
            this._content.Disposed -= new EventHandler(this._contents_Disposed);
          }
          this._content = value;
          if (this._content != null) {
            this._content.ChildInvalidated += new GraphicObjectInvalidatedEventHandler(this._contents_RegionInvalidated);
            this._content.Disposed += new EventHandler(this._contents_Disposed);
          }
          this.OnContentChanged(new ContentChangeEventArgs(oldValue,this._content));
          if (this.Visible) {
            this.Invalidate();
          }
        }
      }
    }
    protected virtual void OnContentChanged(ContentChangeEventArgs args) {
      if (this.ContentChanged != null) {
        this.ContentChanged(this,args);
      }
    }
    [ Browsable(false)]
    public IDiagramView View {
      get {
        return this._view;
      }
    }
    protected internal virtual void SetView(IDiagramView view) {
      this._view = view;
    }
    [ DefaultValue(true)]
    public virtual bool Active {
      get {
        return this._active;
      }
      set {
        this._active = value;
      }
    }
    [ DefaultValue(true)]
    public virtual bool Visible {
      get {
        return this._visible;
      }
      set {
        if (this._visible != value) {
          // Both hiding and showing change what the whole view shows, so the full view is
          // invalidated.
          this._visible = value;
          this.Invalidate();
        }
      }
    }
    [ DefaultValue(true)]
    public virtual bool AllowOptimizedScrolling {
      get {
        return this._optimizedScrolling;
      }
      set {
        if (this._optimizedScrolling != value) {
          this._optimizedScrolling = value;
        }
      }
    }
    private void _contents_Disposed(object source,EventArgs args) {
      GraphicContainer oldValue = this._content;
      // The disposed container is dropped and reported as the old content, with null as the new
      // content.
      this._content = null;
      this.OnContentChanged(new ContentChangeEventArgs(oldValue,this._content));
      if ((!this.Visible) || (this.View == null)) {
        return ;
      }
      this.Invalidate();
    }
    private void _contents_RegionInvalidated(object source,GraphicObjectInvalidatedEventArgs args) {
      if ((!this.Visible) || (this.View == null)) {
        return ;
      }
      // The args compute the invalidated area for this layer; an empty rectangle means there is
      // nothing to repaint.
      Rectangle2D rect2D = args.GetInvalidatedBounds(this);
      if (rect2D.IsEmpty) {
        return ;
      }
      this.Invalidate(rect2D);
    }
    protected void Invalidate() {
      if (this._view == null) {
        return ;
      }
      // Covers the whole view with a rectangle from the origin at the view's size.
      this.Invalidate(new Rectangle2D(Point2D.Empty,this.View.ViewSize));
    }
    protected virtual void Invalidate(Rectangle2D rect) {
      if ((this._view == null) || (rect.IsEmpty)) {
        return ;
      }
      this.View.Invalidate(rect);
    }
    public virtual void Paint(DrawingContext context) {
      if ((this._content == null) || (this.View == null)) {
        return ;
      }
      // Content is painted under the view transform; the finally pops it even if painting throws,
      // so the context's transform stack stays balanced.
      context.PushTransform(this.View.Transform);
      try {
        this._content.PaintContent(context);
      }
      finally {
        context.PopTransform();
      }
    }
    public virtual GraphicObject HitTest(Point2D point,DrawingContext context) {
      if ((this._content == null) || (this.View == null)) {
        return null;
      }
      Transform toViewTransform = this.View.Transform;
      // The view-space point is mapped back into content space with the inverse transform, while
      // the context gets the forward transform as in Paint; with a view transform scaling by 2,
      // view point (100, 50) is tested at (50, 25).
      point = toViewTransform.Inverse().TransformPoint(point);
      context.PushTransform(this.View.Transform);
      GraphicObject toReturn;
      try {
        toReturn = this._content.HitTestContent(point,context);
      }
      finally {
        context.PopTransform();
      }
      return toReturn;
    }
    public virtual Transform GetTransformToView(GraphicContainer container) {
      if ((this._view == null) || (this._content == null) || (container == null)) {
        throw new NullReferenceException("Cannot compute Transform to View");
      }
      // Combines the container's transform to the layer's content with the view's transform,
      // giving a mapping from the container into view space.
      Transform t0 = container.GetTransformToContainer(this._content);
      t0 *= this._view.Transform;
      return t0;
    }
    public Rectangle2D GetRenderBounds(GraphicObject obj) {
      if ((obj == null) || (obj.Parent == null)) {
        // With no object or no parent there is no container to map from, so the whole view area is
        // returned.
        return new Rectangle2D(new Point2D(),this.View.ViewSize);
      }
      return obj.GetRenderBounds(this.GetTransformToView(obj.Parent));
    }
  }
}
