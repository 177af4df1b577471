namespace ILOG.Diagrammer
{
    using System;

	/// <summary>Interface of a view that displays a <see cref="ILOG.Diagrammer.GraphicContainer">GraphicContainer</see>.
	/// </summary>
    public interface IDiagramView
    {
        /// <summary>
        /// Raised when Content is replaced.
        /// </summary>
        event ContentChangeEventHandler ContentChanged;

        /// <summary>Gets or sets the content of the view.
        /// </summary>
        /// <value>
        /// The content of this view, i.e., a <see cref="ILOG.Diagrammer.GraphicContainer">GraphicContainer</see> instance.
        /// </value>
        GraphicContainer Content { get; set; }

        /// <summary>
        /// Raised around changes to Transform, before and after the change.
        /// </summary>
        event TransformChangeEventHandler TransformChanging;
        event TransformChangeEventHandler TransformChanged;
        Transform Transform { get; set; }

        /// <summary>Gets and sets the boolean value to inform that the 'Transform' property is adjusting.
        /// </summary>
        bool AdjustingTransform { get; set; }

        /// <summary>
        /// Raised when ViewSize changes.
        /// </summary>
        event System.EventHandler ViewSizeChanged;

        /// <summary>Gets the size of the view.
        /// </summary>
        Size2D ViewSize { get; }

        /// <summary>Gets the bounds of the content.
        /// </summary>
        Rectangle2D ContentBounds { get; }

        /// <summary>
        /// Raised when ContentBounds changes.
        /// </summary>
        event System.EventHandler ContentBoundsChanged;

        /// <summary>
        /// Requests a repaint of the given rectangle.
        /// </summary>
        void Invalidate(Rectangle2D rect);

    }
}
