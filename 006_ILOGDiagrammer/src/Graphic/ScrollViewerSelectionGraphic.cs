/*
 * Selects scroll viewers, hiding the move handle at small sizes and telling whether a target is
 * either of the viewer's scroll bars.
 */
namespace ILOG.Diagrammer.Graphic
{
	public class ScrollViewerSelectionGraphic : ControlSelectionGraphic
	{
		public ScrollViewerSelectionGraphic(GraphicObject obj)
			: base(obj)
		{
		}

		protected override bool ShowMoveHandle
		{
			get { return !HasSmallSize; }
		}

		public static bool ShouldDispatchEvents(GraphicObject target, GraphicObject selectable)
		{
			ScrollViewer sv = selectable as ScrollViewer;
			// A null or non-ScrollViewer selectable always yields false.
			return sv != null && (target == sv.HorizontalScrollBar || target == sv.VerticalScrollBar);
		}
	}
}
