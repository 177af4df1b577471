namespace ILOG.Diagrammer
{
	/// <summary>
	/// Names the resize handles of a <see cref="ReshapeSelectionGraphic"/> by their place on the
	/// selected object; each value is the handle index that the selection graphic uses.
	/// </summary>
	public enum SelectionHandleIndex
	{
		TopLeftCorner = ReshapeSelectionGraphic.ResizeTopLeftHandleIndex,
		TopRightCorner = ReshapeSelectionGraphic.ResizeTopRightHandleIndex,
		BottomRightCorner = ReshapeSelectionGraphic.ResizeBottomRightHandleIndex,
		BottomLeftCorner = ReshapeSelectionGraphic.ResizeBottomLeftHandleIndex,
		TopCenter = ReshapeSelectionGraphic.ResizeTopCenterHandleIndex,
		RightCenter = ReshapeSelectionGraphic.ResizeMiddleRightHandleIndex,
		BottomCenter = ReshapeSelectionGraphic.ResizeBottomCenterHandleIndex,
		LeftCenter = ReshapeSelectionGraphic.ResizeMiddleLeftHandleIndex
	}
}
