using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Provides advanced graphic functions and management to handle <see cref="ILOG.Diagrammer.TextOnPath"/> .NET Framework objects.
    /// </summary>
    public class TextOnPathSelectionGraphic : PathSelectionGraphic
    {
        /// <summary>
        /// Constructs a selection graphic for a <see cref="ILOG.Diagrammer.TextOnPath"/> as a graphic object.
        /// </summary>
        /// <param name="obj">The graphic object to display.</param>
        public TextOnPathSelectionGraphic(GraphicObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Evaluates if a given type is supported.
        /// </summary>
        /// <returns>True if the type is supported.</returns>
        protected override bool IsTypeSupported(System.Type type)
        {
            return typeof(TextOnPath).IsAssignableFrom(type);
        }

        /// <summary>
        /// Returns the resize mode to use while resizing the selected object.
        /// </summary>
        protected override ResizeMode SelectedObjectResizeMode
        {
            get { return ResizeMode.Zoom; }
        }

        /// <summary>
        /// Tells if aspect ratio should be kept while resizing the selected object.
        /// </summary>
        /// <value>True to keep aspect ratio constant while resizing.</value>
        protected override bool KeepAspectRatio
        {
            // Aspect ratio is kept when either the base rule or the selected object asks for it.
            get { return base.KeepAspectRatio || ((TextOnPath)SelectedObject).KeepAspectRatio; }
        }

        /// <summary>
        /// Indicates whether the middle handles are shown.
        /// </summary>
        /// <value>True to show middle handles.</value>
        protected override bool ShowMiddleHandles
        {
            // Middle handles would stretch one axis only, so they are hidden whenever the object
            // keeps its aspect ratio.
            get { return !((TextOnPath)SelectedObject).KeepAspectRatio; }
        }

        /// <summary>
        /// Notifies all objects displaying the selected object that its path is going to change.
        /// </summary>
        protected override void RaisePathDataChanging()
        {
            // The member name "Path" is what designers and undo listeners receive; it must match
            // the paired changed notification.
            RaiseComponentChanging("Path");
        }

        /// <summary>
        /// Notifies all objects displaying the selected object that its path changed.
        /// </summary>
        protected override void RaisePathDataChanged()
        {
            RaiseComponentChanged("Path");
        }

        #region Graphic management

        /// <summary>
        /// Renders the graphic as a control.
        /// </summary>
        /// <param name="context">The drawing context to use.</param>
        protected override void PaintCore(DrawingContext context)
        {
            //	draw curve edit points
            if (EditPointsVisible)
            {
                // Only TextOnPath objects reach this graphic (see IsTypeSupported), so the cast is
                // expected to succeed.
                TextOnPath selectedObject = SelectedObject as TextOnPath;
                using (GraphicsPath path = new GraphicsPath())
                {
                    // A fresh GraphicsPath is filled on every paint and disposed afterwards, so
                    // the object's own path is never transformed in place.
                    selectedObject.Path.AddToGraphicsPath(path);
                    using (Pen pen = new Pen(ForeColor))
                    {
                        pen.DashStyle = this.DashStyle;
                        Transform viewTransform = GetSelectedObjectToViewTransform();
                        // The path is built in the selected object's coordinates, so it is mapped
                        // to view coordinates before drawing; without this the curve would not
                        // line up with the handles.
                        using (Matrix matrix = viewTransform.ToMatrix())
                        {
                            path.Transform(matrix);
                            context.Graphics.DrawPath(pen, path);
                        }
                    }
                }
            }
            // The curve is drawn first so the base selection graphic, including its handles,
            // paints on top of it.
            base.PaintCore(context);
        }
        #endregion
    }
}
