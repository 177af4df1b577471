/*
 * Selection graphic for Panel objects. Unless the selected object's resize mode is Zoom, it reads
 * and writes the panel's Rectangle directly instead of using the base class's bounds handling. The
 * bounds query and the resize both branch on the same mode, so they stay consistent.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;
    using ILOG.Diagrammer.Util;

    /// <summary>
    /// A <see cref="SelectionGraphic"/> for panels.
    /// </summary>
    public class PanelSelectionGraphic : ControlSelectionGraphic
    {
        /// <summary>
        /// Creates a new instance of <see cref="PanelSelectionGraphic"/>.
        /// </summary>
        /// <param name="obj">The edited object.</param>
        public PanelSelectionGraphic(GraphicObject obj) : base(obj)
        {
        }

        internal Panel Panel
        {
            get
            {
                // Yields null when the edited object is not a Panel; IsTypeSupported limits this
                // graphic to Panel and its subclasses.
                return EditedObject as Panel;
            }
        }

        /// <see cref="ResizeHandleSelectionGraphic.ShowMoveHandle"/>
        protected override bool ShowMoveHandle
        {
            get
            {
                // The move handle is hidden while HasSmallSize is true.
                return !HasSmallSize;
            }
        }

        /// <see cref="ResizeHandleSelectionGraphic.IsTypeSupported"/>
        protected override bool IsTypeSupported(Type type)
        {
            return typeof(Panel).IsAssignableFrom(type);
        }

        /// <see cref="ResizeHandleSelectionGraphic.GetSelectedObjectDefinitionBounds"/>
        protected override Rectangle2D GetSelectedObjectDefinitionBounds()
        {
            // In Zoom mode the base class handles the bounds; otherwise the bounds come from the
            // same Rectangle that DoResize writes.
            if (SelectedObjectResizeMode == ILOG.Diagrammer.ResizeMode.Zoom)
            {
                return base.GetSelectedObjectDefinitionBounds();
            }
            return Panel.Rectangle;
        }

        /// <see cref="ResizeHandleSelectionGraphic.DoResize"/>
        protected override void DoResize(Rectangle2D rect)
        {
            // In Zoom mode the base class resizes; otherwise the new rectangle is assigned to the
            // panel's Rectangle itself.
            if (SelectedObjectResizeMode == ILOG.Diagrammer.ResizeMode.Zoom)
            {
                base.DoResize(rect);
                return;
            }
            Panel.Rectangle = rect;
        }
    }
}
