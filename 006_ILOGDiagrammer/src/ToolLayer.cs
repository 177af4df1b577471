/*
 * A layer whose content always spans the whole view. The content's bounds are reset to the origin
 * and the view size when a view is attached, when the view resizes and when the content changes.
 * Hit testing and painting go straight to the content. The layer allows optimized scrolling only
 * when it has no content or is hidden.
 */
using System;
using ILOG.Diagrammer;

namespace ILOG.Diagrammer
{
  internal class ToolLayer : GraphicLayer
  {
    #region Constructor

    public ToolLayer()
      : base()
    {
    }
    #endregion

    #region Public Properties

    public override bool AllowOptimizedScrolling
    {
      get
      {
        // The getter ignores whatever the setter stored in the base.
        if (Content == null || !Visible)
        {
          return true;
        }
        return false;
      }
      set
      {
        base.AllowOptimizedScrolling = value;
      }
    }
    #endregion

    #region Implementation

    protected internal override void SetView(IDiagramView view)
    {
      // The handler is unhooked from the old view before the base switches views and hooked onto
      // the new one, so exactly one view drives resizing.
      if (View != null)
      {
        View.ViewSizeChanged -= new EventHandler(View_ViewSizeChanged);
      }
      base.SetView(view);
      if (View != null)
      {
        View.ViewSizeChanged += new EventHandler(View_ViewSizeChanged);
      }
      // Runs after the switch so the new view's size is used; a null view leaves the bounds as
      // they are.
      UpdateBounds();
    }
    protected override void OnContentChanged(ContentChangeEventArgs args)
    {
      base.OnContentChanged(args);
      // Runs after the base handler, so content is sized to the view again once it changes.
      UpdateBounds();
    }
    private void View_ViewSizeChanged(object sender, EventArgs e)
    {
      UpdateBounds();
    }
    private void UpdateBounds()
    {
      if (View != null && Content != null)
      {
        Content.Bounds = new Rectangle2D(Point2D.Empty, View.ViewSize);
      }
    }
    #endregion

    #region Overrides
    public override GraphicObject HitTest(Point2D point, DrawingContext context)
    {
      if (Content != null)
      {
        return Content.HitTestContent(point, context);
      }
      return null;
    }
    public override void Paint(DrawingContext context)
    {
      if (Content != null)
      {
        Content.PaintContent(context);
      }
    }
    public override Transform GetTransformToView(GraphicContainer container)
    {
      if (Content == null || container == null)
      {
        // Both a container and content are required.
        throw new NullReferenceException("Cannot compute Transform to View");
      }
      return container.GetTransformToContainer(Content);
    }
    #endregion
  }
}
