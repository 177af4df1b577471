/*
 * Restricts selection in a page-setup view to one fixed graphic object. Any mouse press selects
 * it, and a double click also zooms onto it. Dragging a rectangle of at least 10 by 10 screen
 * pixels moves and resizes the object to the dragged area, then selects it and zooms. Scrolling,
 * text editing, copying and reparenting are turned off.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Animations;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Select interactor for page setup diagram
    /// </summary>
    internal class PageSetupSelectInteractor : SelectInteractor
    {
        private GraphicObject _obj;

        /// <summary>
        /// Creates a new interactor.
        /// </summary>
        /// <param name="obj"></param>
        public PageSetupSelectInteractor(GraphicObject obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Scrolling is disabled.
        /// </summary>
        protected override bool CanScroll
        {
            get { return false; }
        }

        /// <summary>
        /// Text editing is disabled.
        /// </summary>
        protected override bool CanEditText
        {
            get { return false; }
        }

        /// <summary>
        /// Copy is disabled.
        /// </summary>
        protected override bool CanCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Reparenting is disabled.
        /// </summary>
        protected override bool CanReparent
        {
            get { return false; }
        }

        protected internal override void OnMouseDown(
            System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectObject();
        }

        protected internal override void OnMouseDoubleClick(
            System.Windows.Forms.MouseEventArgs e)
        {
            SelectObject();
            Zoom();
            base.OnMouseDoubleClick(e);
        }

        protected override void DoIt()
        {
            Rectangle2D r = DragRectangle;
            if (r.Width < 10 || DragRectangle.Height < 10)
                return;
            
            // The drag rectangle is in screen space, so the inverse view transform maps it back to
            // content coordinates before it becomes the bounds.
            _obj.Bounds = View.Transform.Inverse().TransformRectangle(DragRectangle);
            SelectObject();
            Zoom();
        }

        private void SelectObject()
        {
            View.Selection.SetSelectedObjects(new GraphicObject[] { _obj });
        }

        /// <summary>
        /// Animates the view transform over 0.3 seconds so that the object fills the view, keeping
        /// aspect ratio, with 10 pixels left free on each side. For example, a 400 by 300 view fits
        /// the object into 380 by 280.
        /// </summary>
        private void Zoom()
        {
            System.Drawing.Rectangle viewRect = View.ViewRectangle;
            Rectangle2D r = _obj.Bounds;
            // This check uses content coordinates, unlike the screen-space check on the drag
            // rectangle.
            if (r.Width < 10 || r.Height < 10)
                return;

            viewRect.Inflate(-10, -10);
            Transform t = new Transform(r, viewRect, true);

            TransformAnimation anim = new TransformAnimation(
                View, "Transform",
                View.Transform, t, TimeSpan.FromSeconds(0.3));
            anim.Start();
        }

    }

}
