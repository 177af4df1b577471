/*
 * Selection adornment for sub-diagrams: rotation is disabled, the move handle is hidden when the
 * object is small, and handles are hidden while an expanded sub-diagram sizes itself.
 */
namespace ILOG.Diagrammer.Graphic
{
    internal class SubDiagramSelectionGraphic : UserSymbolSelectionGraphic
    {
        public SubDiagramSelectionGraphic(GraphicObject obj)
            : base(obj)
        {
        }

        protected override bool ShowMoveHandle
        {
            get { return !HasSmallSize; }
        }

        protected override bool CanRotateSelectedObject
        {
            get { return false; }
        }

        protected override bool ShowHandles
        {
            get
            {
                // The cast requires the selected object to be a SubDiagram; AutoBounds together
                // with Expanded hides the handles.
                SubDiagram sub = (SubDiagram)SelectedObject;
                if (sub.AutoBounds && sub.Expanded)
                    return false;
                else
                    return base.ShowHandles;
            }
        }
    }
}
